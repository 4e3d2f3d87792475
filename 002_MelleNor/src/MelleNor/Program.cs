/*
 * Fills empty settings with paths under the user's Documents folder and hands them to EvvaTor,
 * then builds the main window from the author database and runs it. If the author data cannot be
 * opened, the error is logged, shown to the user, and the program ends without a window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvvaTor;
using MelleNor.forms;
using MelleNor.Properties;

namespace MelleNor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Must run before the main window is built, because the constructor reads AutorenDB
            // from these settings.
            einstellungenSetzen(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            Hauptfenster hauptfenster;
            try
            {
                hauptfenster = new Hauptfenster(Settings.Default.AutorenDB);
            }
            catch (Exception e)
            {
                // ohne lesbare Autorendaten startet das Programm nicht
                EvvaTorDelegates.WriteToErrorLog("Fehler beim Öffnen der Autorendaten " + Settings.Default.AutorenDB + "\n" + e.Message, e, true);
                return;
            }
            Application.Run(hauptfenster);
        }

        /// <summary>
        /// ergänzt leere Einstellungen mit Werten unter dem Dokumentenordner und übergibt sie an EvvaTor
        /// </summary>
        internal static void einstellungenSetzen(string dokumente)
        {
            Settings s = Settings.Default;
            // Only BSWDIR is checked for being rooted; AutorenDB and ERRORLOG keep any value
            // already set, relative or not.
            if (s.BSWDIR.Length == 0 || !Path.IsPathRooted(s.BSWDIR))
                s.BSWDIR = dokumente + "\\TALDENO";
            // Created before the defaults below point files into it; does nothing if the folder
            // already exists.
            Directory.CreateDirectory(s.BSWDIR);
            if (s.AutorenDB.Length == 0)
                s.AutorenDB = s.BSWDIR + "\\Autoren.db";
            if (s.ERRORLOG.Length == 0)
                s.ERRORLOG = s.BSWDIR + "\\Fehlerprotokoll.txt";
            if (s.LastDataImportPath.Length == 0)
                s.LastDataImportPath = dokumente;

            // EvvaTor gets the completed values, so its error log and author database match the
            // program's settings.
            EvvaTorSettings.setTaldenoDir(s.BSWDIR);
            EvvaTorSettings.setAutorenDB(s.AutorenDB);
            EvvaTorSettings.setErrorlog(s.ERRORLOG);
            EvvaTorSettings.setLastDataImportDir(s.LastDataImportPath);
        }
    }
}
