/*
 * Defines a read-only event object that holds two integers, set once at construction, and a void
 * handler type that receives it.
 */
using TALDENOWettbewerb.data;

namespace MelleNor.data
{
    public delegate void WTBEingabeHandler(WTBEingabeEvent e);

    /// <summary>
    /// Eingabe eines Wertes an einem Platz (Juror) des Eingabegerätes
    /// </summary>
    public class WTBEingabeEvent
    {
        private int platzIndex;
        private int wert;

        /// <summary>
        /// Neither argument is range-checked, so any integers, including negative ones, are stored
        /// and returned unchanged.
        /// </summary>
        public WTBEingabeEvent(int platzIndex, int wert)
        {
            this.platzIndex = platzIndex;
            this.wert = wert;
        }

        public int PlatzIndex
        {
            get { return platzIndex; }
        }

        public int Wert
        {
            get { return wert; }
        }
    }
}
