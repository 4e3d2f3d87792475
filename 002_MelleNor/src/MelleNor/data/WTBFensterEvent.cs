/*
 * Defines an event object that carries one fixed window-event kind, and a delegate type that
 * receives it.
 */
namespace MelleNor.forms
{
    /// <summary>
    /// Names the event type in full because it lives in MelleNor.data, not in this namespace.
    /// </summary>
    public delegate void WTBFensterDelegate(MelleNor.data.WTBFensterEvent ev);
}

namespace MelleNor.data
{
    /// <summary>
    /// Ereignis der Anzeigefenster (Bild, Wertung) an das Jury-Fenster
    /// </summary>
    public class WTBFensterEvent
    {
        public enum Fensterevent
        {
            closed,
            closing,
            resized,
            location_changed
        }

        /// <summary>
        /// This is assigned only in the constructor, so each instance reports a single fixed kind.
        /// </summary>
        private Fensterevent ereignis;

        public WTBFensterEvent(Fensterevent ereignis)
        {
            this.ereignis = ereignis;
        }

        public Fensterevent Fensterereignis
        {
            get { return ereignis; }
        }
    }
}
