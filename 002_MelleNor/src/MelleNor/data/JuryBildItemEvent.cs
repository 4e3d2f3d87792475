namespace MelleNor.forms
{
    /// <summary>
    /// Both argument types carry no members, so handlers receive only the two references.
    /// </summary>
    public delegate void BildItemEventhandler(JuryBildelement sender, JuryBildItemEvent ev);

    // nur vom (nicht verwendeten) Delegaten BildItemEventhandler genannt
    public class JuryBildelement
    {
    }

    public class JuryBildItemEvent
    {
    }
}
