/*
 * Exports the authors' point totals from getAlleAutorenPunkte as semicolon-separated CSV files in
 * code page 1252. AutorenPunktenErw.csv is always written; AutorenPunktenJgd.csv is written only
 * when the competition has a youth section. The constructor opens the writers and writes the
 * header, schreibeListe routes each row into one of them, and the constructor then closes them.
 * Rows keep the order of the returned list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EvvaTor;
using MelleNor.data;
using MelleNor.data.statistik;

namespace MelleNor.ausgaben
{
    class ExportAutorenListeNachPunkten
    {
        private System.IO.FileStream fse;
        private System.IO.FileStream fsj;

        private System.IO.StreamWriter swe;
        private System.IO.StreamWriter swj;

        WTBStatistik data;

        public ExportAutorenListeNachPunkten(WTBStatistik data, string exportdir, PunkteFilter filter )
        {
            this.data = data;
            filter.landid = "";

            string exportfileerw = exportdir + "\\AutorenPunktenErw.csv";
            string exportfilejgd = exportdir + "\\AutorenPunktenJgd.csv";

            try
            {
                List<JuryAutorenPunkte> autorenpunkte = data.getAlleAutorenPunkte();

                string titel = "Nummer;Bezirk;Gruppe;Name;Vorname;Punkte";
                fse = new System.IO.FileStream(exportfileerw, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                swe = new System.IO.StreamWriter(fse, System.Text.Encoding.GetEncoding(1252));
                // Without a youth section swj and fsj stay null. This is why schreibeListe checks
                // hasJugend again before using swj, and why the catch block checks every stream
                // for null.
                if (data.wtb.hasJugend)
                {
                    fsj = new System.IO.FileStream(exportfilejgd, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    swj = new System.IO.StreamWriter(fsj, System.Text.Encoding.GetEncoding(1252));
                    swj.WriteLine(titel);
                }
                swe.WriteLine(titel);
                this.schreibeListe(autorenpunkte);

                swe.Close();
                fse.Close();
                if (data.wtb.hasJugend)
                {
                    swj.Close();
                    fsj.Close();
                }
            }
            catch (Exception ex)
            {
                if (swe != null) { swe.Close(); }
                if (fse != null) { fse.Close(); }
                if (swj != null) { swj.Close(); }
                if (fsj != null) { fsj.Close(); }
                throw ex;
            }
        }
        private void schreibeListe(List<JuryAutorenPunkte> autorenpunkte)
        {
            try
            {
                TALDENOAutor autor;
                string zeile;
                foreach (JuryAutorenPunkte jap in autorenpunkte)
                {
                    autor = data.wtb.LocalTALDENO.Autoren[jap.AutorID];
                    // The Nummer column joins land ID, district number, group number and author
                    // number without separators. Name and first name go through CsvFeld.
                    zeile = autor.LandID + autor.BezirkNrAsString + autor.GruppeNrAsString + autor.NummerAsString + ";" + autor.BezirkName + ";" + autor.GruppenName + ";" + ExportAnnahmeliste.CsvFeld(autor.Name1) + ";" + ExportAnnahmeliste.CsvFeld(autor.Vorname) + ";" + jap.Punkte.ToString();
                    // Youth entries go to the adult file when the competition has no youth
                    // section.
                    if (jap.Jugend && data.wtb.hasJugend)
                        swj.WriteLine(zeile);
                    else
                        swe.WriteLine(zeile);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
