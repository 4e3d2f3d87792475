/*
 * Runs a complete list export as soon as the object is constructed. The user picks a target folder
 * in a dialog, and the subfolder returned by createExportFolder becomes the destination. Four
 * exports then write into it in turn: acceptance list, all works, point rankings and statistics.
 * Each export has its own try block and reports failures through the error-log delegate, so a
 * failing export does not stop the ones after it. If the dialog is cancelled or the chosen folder
 * does not exist, the constructor ends without writing anything.
 */
using System;
using TALDENOWettbewerb;
using System.IO;
using System.Windows.Forms;
using MelleNor.data;

namespace MelleNor.ausgaben
{
    class WTBCSVExport 
    {
        data.WTBStatistik data = null;

        private string destdir;
        TALDENOWettbewerb.WriteToWTBErrolog ERR = new TALDENOWettbewerb.WriteToWTBErrolog(TALDENOWettbewerb.WTBDelegates.WriteToErrorLog);

        public WTBCSVExport(data.WTBStatistik data, data.PunkteFilter filter)
        {
            this.data = data;
            // The four selection fields of the passed filter are overwritten before any export
            // uses it, so the point lists are built from these reset values rather than from the
            // caller's selection.
            filter.landid = "";
            filter.bezid = -1;
            filter.grpid = -1;
            filter.autid = -1;
          
            try
            {
                FolderBrowserDialog diag = new FolderBrowserDialog();
                diag.SelectedPath = data.wtb.Pfad;
                diag.Description = "Zielverzeichnis für Exportdaten auswählen";
                diag.ShowNewFolderButton = true;
                if (diag.ShowDialog() == DialogResult.OK)
                {
                    destdir = diag.SelectedPath;
                    if (Directory.Exists(destdir))
                    {
                        // destdir is replaced by the path returned here, so every export below
                        // writes into that subfolder instead of the chosen folder itself.
                        destdir = TALDENODateiFunction.createExportFolder(destdir, "Export", "Listen");

                        exportAnnahmeListe();
                        exportAlleWerke();
                        exportPunkte(filter);
                        exportStatistik();
                    }
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Export\n" + ex.Message, ex, true);
            }
        }

        private void exportStatistik()
        {
            try
            {
                new forms.sub.StatistikRTF(data, destdir + "\\Statistik.rtf");

            }
            catch (Exception ex)
            {
                ERR("Fehler beim Export\n" + ex.Message, ex, true);
            }
        }
        private void exportPunkte(PunkteFilter filter)
        {
            try
            {
                new ausgaben.ExportAutorenListeNachPunkten(data, destdir, filter);
                new ausgaben.ExportGruppenlisteNachPunkten(data, destdir, filter);
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Export\n" + ex.Message, ex, true);
            }
        }
        private void exportAnnahmeListe()
        {
            try
            {
                string fn = destdir + @"\Annahmen.csv";
                new ausgaben.ExportAnnahmeliste(data, fn);
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Export\n" + ex.Message, ex, true);
            }
            
        }


        private void exportAlleWerke()
        {
            try
            {
                new ausgaben.ExportAlleWerke(data, destdir);
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Export\n" + ex.Message, ex, true);
            }
        }
    }
}
