namespace MelleNor.forms
{
    public delegate void WTBFensterDelegate(MelleNor.data.WTBFensterEvent ev);
}
