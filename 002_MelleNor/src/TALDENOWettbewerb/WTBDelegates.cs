using System;
using System.IO;
using System.Windows.Forms;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Protokollierung von Programmfehlern der Wettbewerbsklassen
    /// </summary>
    public delegate void WriteToWTBErrolog(string msg, Exception ex, bool showForUser);

    public class WTBDelegates
    {
        /// <summary>
        /// schreibt den Fehler in die Datei der Einstellung ERRORLOG und zeigt ihn ggf. dem Benutzer
        /// </summary>
        public static void WriteToErrorLog(string msg, Exception ex, bool showForUser)
        {
            try
            {
                StreamWriter sw = new StreamWriter(MelleNor.Properties.Settings.Default.ERRORLOG, true);

                sw.Write(DateTime.Now.ToString() + " Programm: " +
                           Application.ProductName + " Version: " + Application.ProductVersion.ToString() + "\n");
                sw.Write(msg + "\n" + ex.ToString() + "\n");
                sw.Write("\n--------------------\n");
                sw.Close();

                if (showForUser)
                    MessageBox.Show(msg, "Programmfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
                msg = msg + "\n" + ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace;
                MessageBox.Show(msg, "Programmfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
