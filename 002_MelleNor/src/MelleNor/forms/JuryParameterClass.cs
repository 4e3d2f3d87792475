/*
 * Keeps the jury settings as plain fields: two display windows with on-flags, positions and sizes,
 * a pause value, and the serial input device with its port name.
 */
using System.Drawing;

namespace MelleNor.forms
{
    /// <summary>
    /// Einstellungen der Jurierung (Anzeigefenster, Pause, Eingabegerät), solange das Programm läuft
    /// </summary>
    internal class JuryParameterClass
    {
        internal bool bildAnzeigeChecked;
        internal Point bildAnzeigeLocation;
        /// <summary>
        /// Both windows start at 1272 by 997 pixels until another size is assigned.
        /// </summary>
        internal Size bildAnzeigeSize = new Size(1272, 997);
        internal bool bildMitWertungChecked;
        internal string comportName = "";
        internal decimal pausevalue;
        internal JurySerialGeraet serialInput;
        internal bool serialInputChecked;
        internal bool wertungsAnzeigeChecked;
        internal Point wertungsAnzeigeLocation;
        internal Size wertungsAnzeigeSize = new Size(1272, 997);
    }
}
