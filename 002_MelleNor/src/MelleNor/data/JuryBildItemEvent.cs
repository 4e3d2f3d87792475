namespace MelleNor.forms
{
    public delegate void BildItemEventhandler(JuryBildelement sender, JuryBildItemEvent ev);
}
