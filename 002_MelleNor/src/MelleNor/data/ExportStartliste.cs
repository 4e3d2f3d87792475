/*
 * The constructor does the whole export. It writes the start list of one jury group as a
 * semicolon-separated CSV file, one line per picture, with author details looked up by author ID.
 * It asks the user for a file name, proposing one in an Export folder below the competition path.
 * Cancelling the dialog leaves without writing anything.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;

using EvvaTor;
using TALDENOWettbewerb;

namespace MelleNor.data
{
    internal class ExportStartliste
    {
        TALDENOData taldeno;
        public ExportStartliste(WTBJuryGroup group, TALDENOData taldeno)
        {
            FileStream f = null;
            StreamWriter s = null;
            this.taldeno = taldeno;
            try
            {
                // The folder is created if it is missing, so the dialog can open in it.
                string pfad = group.wtb.Pfad+"\\Export";
                if (!Directory.Exists(pfad)) { Directory.CreateDirectory(pfad); }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Exportdatei speichern unter";
                sfd.InitialDirectory = pfad; 
                // Proposed name: "Startliste-<group ID>.csv", with "-J" before ".csv" for the
                // youth author group.
                string dn = "Startliste-" + group.WtbGruppe.ID;
                if (group.AutorGruppe == Wettbewerb.Autorgruppe.Jugend) { dn += "-J"; }
                dn += ".csv";
                sfd.FileName = dn;
                sfd.AddExtension = true;
                sfd.DefaultExt = "csv";
                sfd.Filter = "Text-Dateien (*.csv)|*.csv";
                DialogResult res = sfd.ShowDialog();
                // Only Cancel stops the export; FileMode.Create below overwrites an existing file.
                if (res == DialogResult.Cancel) { return; }
                f = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write);
                // The text is written with code page 1252.
                s = new StreamWriter(f, Encoding.GetEncoding(1252));
                DataTable dt = group.wtb.getBilder("where " + group.getBildgruppeSQL());
            
                s.WriteLine("{0};{1};{2};{3};{4};{5};{6};{7}","Startnr.","Bildnummer","Titel","Nachname","Vorname","Bezirk","Gruppe","Autornr.");
                foreach (DataRow row in dt.Rows)
                {
                    string bildnr = row["BILD_NUMMER"].ToString();
                    string titel = row["BILD_TITEL"].ToString();
                    // These direct casts need 64-bit integer values in the table; a null or a
                    // value of another type throws InvalidCastException.
                    long startnr = (long)row["BILD_STARTNR"];
                    long autorid = (long)row["AUT_ID"];
                    TALDENOAutor autor = taldeno.getAutorByID(autorid);

                    s.WriteLine("{0};{1};{2};{3};{4};{5};{6}; {7}", startnr, bildnr, ausgaben.ExportAnnahmeliste.CsvFeld(titel), ausgaben.ExportAnnahmeliste.CsvFeld(autor.Name1), ausgaben.ExportAnnahmeliste.CsvFeld(autor.Vorname), autor.BezirkName, autor.GruppenName, autor.TALDENONummerLesbar);
                }
                // The writer is closed first so its buffered text is flushed before the file
                // stream is closed.
                s.Close();
                f.Close();
            }
            catch (Exception ex)
            {
                // Closes whatever was opened before the failure, then passes the exception on to
                // the caller.
                if (s != null) { s.Close(); }
                if (f != null) { f.Close(); }
                throw (ex);
            }
        }
    }
}
