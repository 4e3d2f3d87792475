namespace TALDENOWettbewerb
{
    public delegate void TALDENOProgrammEventHandler(TALDENOProgrammEvent e);

    /// <summary>
    /// Ereignis eines Programmteils an das Hauptfenster (z.B. Ausschreibung wird geschlossen)
    /// </summary>
    public class TALDENOProgrammEvent
    {
        public enum Action
        {
            closing
        }

        private Action aktion;

        public TALDENOProgrammEvent(Action aktion)
        {
            this.aktion = aktion;
        }

        public Action Aktion
        {
            get { return aktion; }
        }
    }
}
