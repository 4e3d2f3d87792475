using System;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Protokollierung von Programmfehlern der Wettbewerbsklassen
    /// </summary>
    public delegate void WriteToWTBErrolog(string msg, Exception ex, bool showForUser);

    public class WTBDelegates
    {
        /// <summary>
        /// schreibt den Fehler wie die Autorendaten in das Fehlerprotokoll (Einstellung ERRORLOG, vom Programm
        /// an EvvaTor übergeben) und zeigt ihn ggf. dem Benutzer
        /// </summary>
        public static void WriteToErrorLog(string msg, Exception ex, bool showForUser)
        {
            EvvaTor.EvvaTorDelegates.WriteToErrorLog(msg, ex, showForUser);
        }
    }
}
