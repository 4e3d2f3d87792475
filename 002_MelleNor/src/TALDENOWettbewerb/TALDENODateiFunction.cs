using System.IO;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Dateifunktionen der Wettbewerbsausgaben
    /// </summary>
    public class TALDENODateiFunction
    {
        /// <summary>
        /// legt den Exportordner basis\ordner\unterordner an (falls nicht vorhanden) und gibt ihn zurück
        /// </summary>
        public static string createExportFolder(string basis, string ordner, string unterordner)
        {
            string pfad = basis + "\\" + ordner + "\\" + unterordner;
            Directory.CreateDirectory(pfad);
            return pfad;
        }
    }
}
