/*
 * Writes the accepted works of a competition to a CSV file using Windows-1252 encoding, one line
 * per work. Jury groups come in the order given by the group-sorted map. Within a group, the works
 * are sorted best first by WerkPunkteComparer. Title and author name pass through CsvFeld so that
 * semicolons or quotes cannot break a line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MelleNor.data;

namespace MelleNor.ausgaben
{
    /// <summary>
    /// Liste der angenommenen Werke (Werke mit einer Prämie) als CSV, nach Wettbewerbsgruppen, beste Werke zuerst
    /// </summary>
    class ExportAnnahmeliste
    {
        public ExportAnnahmeliste(WTBStatistik data, string filename)
        {
            FileStream stream = null;
            StreamWriter sw = null;
            try
            {
                // FileMode.Create replaces any existing file of that name.
                stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(stream, System.Text.Encoding.GetEncoding(1252));
                sw.WriteLine("Wettbewerbsgruppe;Jugend;Bildnr;Titel;Nummer;Autor;Bezirk;Gruppe;Summe;AZ;Auszeichnung;Datei");
                foreach (List<WTBJuryGroup> gruppen in data.getJurygroupsSortByWTBGroup().Values)
                {
                    foreach (WTBJuryGroup gruppe in gruppen)
                    {
                        List<WTBStatistikWerk> liste = data.getWerkeByJurygroupID(gruppe.ID, true);
                        // Descending order: the highest PraemienWert comes first, and on equal
                        // values the higher jury sum comes first.
                        liste.Sort(new WerkPunkteComparer(true));
                        foreach (WTBStatistikWerk werk in liste)
                        {
                            // The other fields are written without quoting, so they are expected
                            // to contain no semicolon.
                            sw.WriteLine(gruppe.WtbGruppe.WtbGruppennameLang + ";" + werk.Jugend + ";" + werk.Bildnummer + ";" + CsvFeld(werk.Bildtitel) + ";" + werk.TALDENONummer + ";" + CsvFeld(werk.Autorname) + ";" + werk.TALDENOBezirk + ";" + werk.TALDENOGruppe + ";" + werk.Summe + ";" + werk.PraemienWert + ";" + werk.Praemie + ";" + werk.Dateiname);
                        }
                    }
                }
                sw.Flush();
                sw.Close();
                stream.Close();
                sw = null;
                stream = null;
            }
            catch (Exception ex)
            {
                // Closes the writer and the stream, then passes the error on; the file stays as
                // far as it was written.
                if (sw != null) { sw.Close(); }
                if (stream != null) { stream.Close(); }
                stream = null;
                sw = null;
                throw ex;
            }
        }

        /// <summary>
        /// Feld einer CSV-Zeile: mit Semikolon, Anführungszeichen oder Zeilenumbruch in Anführungszeichen, innere verdoppelt
        /// </summary>
        internal static string CsvFeld(string wert)
        {
            // A null value is returned as is and becomes an empty field when concatenated.
            if (wert == null || wert.IndexOfAny(new char[] { ';', '"', '\r', '\n' }) < 0)
                return wert;
            // Example: Ab;"c" becomes "Ab;""c""", with the inner quotes doubled and the whole
            // field quoted.
            return "\"" + wert.Replace("\"", "\"\"") + "\"";
        }
    }
}
