/*
 * Writes one semicolon-separated CSV per jury group. Each row is one work with its district, club
 * group, author, image number and title, then the single jury points of its last rating, the sum,
 * award value, award and file name. The constructor walks data.jurygroups, builds each file name
 * and passes that group's works to write. write resolves district, group and author through the
 * competition's local TALDENO data. Any exception from either step ends the loop and is shown in a
 * message box, so groups after the failing one get no file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EvvaTor;
using MelleNor.data;
using static TALDENOWettbewerb.Wettbewerb;

namespace MelleNor.ausgaben
{
    class ExportAlleWerke
    {
        private WTBStatistik data;
        private TALDENOData taldeno;
        private SortedList<string, List<WTBStatistikWerk>> WtbGruppenWerke;

        public ExportAlleWerke(WTBStatistik data,  string exportdir)
        {
            try
            {
                this.data = data;
                this.taldeno = data.wtb.LocalTALDENO;
                WtbGruppenWerke = data.getWerkeProWtbgruppe();

                // Alle Werke strukturiert nach Wettbewerbsgruppen
                List<WTBStatistikWerk> liste;
                foreach (KeyValuePair<long, WTBJuryGroup> elem in data.jurygroups)
                {
                    long key = elem.Key;
                    WTBJuryGroup gruppe = elem.Value;

                    liste = data.getWerkeByJurygroupID(key, false);
                    // The file name is the competition group ID, with -J added for the youth
                    // author group. A group X gives X-AlleWerke.csv or X-J-AlleWerke.csv, and
                    // FileMode.Create in write overwrites an existing file of that name.
                    string dateiname = gruppe.WtbGruppe.ID;
                    if (gruppe.AutorGruppe == Autorgruppe.Jugend)
                        dateiname += "-J";
                    dateiname += "-AlleWerke.csv";
                    write(liste, exportdir + "\\" + dateiname);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "");
            }
        }

        private void write(List<WTBStatistikWerk> liste, string exportfile)
        {
            System.IO.FileStream fs = null;
            System.IO.StreamWriter sw = null;

            fs = new System.IO.FileStream(exportfile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // Code page 1252 is Windows Latin-1, so umlauts in names and titles are written as
            // single bytes.
            sw = new System.IO.StreamWriter(fs, System.Text.Encoding.GetEncoding(1252));

            try
            {
                // The header reserves JurorZ columns for single scores: Punkte plus JurorZ-1 empty
                // headings. For example, JurorZ 3 gives ...;Punkte;;;Summe;...
                string zeile = "Bezirk;Gruppe;Autor;Bildnr;Titel;Punkte";
                int n;
                for (n = 0; n < data.wtb.JurorZ; n++)
                    zeile += ";";
                zeile += "Summe;AZ;Auszeichnung;Datei";
                sw.WriteLine(zeile);

                TALDENOBezirk bezirk;
                TALDENOGruppe gruppe;
                TALDENOAutor autor;
                WTBWertung wertung;

                foreach (WTBStatistikWerk werk in liste)
                {
                    bezirk = taldeno.Bezirke[werk.TaldenoBezirkID];
                    gruppe = taldeno.Gruppen[werk.TaldenoGruppeID];
                    autor = taldeno.Autoren[werk.TaldenoAutorID];
                    wertung = werk.getLastWertung();
                    zeile = bezirk.NummerAsString + " " + werk.TALDENOBezirk + ";" + gruppe.NummerAsString + " " + gruppe.Name + ";" + ExportAnnahmeliste.CsvFeld(autor.Name1 + ", " + autor.Vorname) + ";" + werk.Bildnummer + ";" + ExportAnnahmeliste.CsvFeld(werk.Bildtitel) + ";";
                    if (wertung == null)
                    {
                        // Werk einer Jurygruppe ohne Durchgang: Punkte und Summe bleiben leer
                        zeile += new string(';', data.wtb.JurorZ);
                    }
                    else
                    {
                        // Each score is followed by a separator, so rows line up with the header
                        // only if Werte holds exactly JurorZ values.
                        foreach (int punkte in wertung.Werte)
                        {
                            zeile += punkte.ToString() + ";";
                        }
                        zeile += werk.Summe.ToString();
                    }
                    zeile += ";" + werk.PraemienWert + ";" + werk.Praemie + ";" + werk.Dateiname;
                    sw.WriteLine(zeile);
                }
            }
            finally
            {
                sw.Close();
                fs.Close();
            }

        }

    }
}
