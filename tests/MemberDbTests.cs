/*
 * Tests the member database TALDENOData and the import of member exports: creating and reopening a
 * database, importing zips built with MemberExportZip, the country, district, group and author
 * tree, birth date and youth rules, author grid sorting, and saving, updating and deleting with
 * dependent rows. Most tests start from Importiert, which writes a fixed set of two German
 * districts and one Austrian district, each with one group and one author, into a new folder.
 * Import runs the import form synchronously and returns the text of its result label. Changed
 * records are built with Kopie, so every column not named keeps the value of the existing row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvaTor;
using Xunit;
using static Tests.MemberExportZip;

namespace Tests
{
    public class MemberDbTests
    {
        /// <summary>
        /// The new row belongs to the same table but is not added to it. Only the named columns are
        /// overwritten through Setzen.
        /// </summary>
        static DataRow Kopie(DataRow vorlage, params object[] nameWert)
        {
            DataRow r = vorlage.Table.NewRow();
            r.ItemArray = vorlage.ItemArray;
            return Setzen(r, nameWert);
        }

        /// <summary>
        /// Neue Datenbank, Mitgliederexport über ImportTALDENODataForm.import eingelesen:
        /// DE (Bezirk 11 Nr 5 / Gruppe 21 Nr 3 / Autor 31 Nr 7, Bezirk 12 Nr 6 / Gruppe 22 Nr 1 / Autor 32 Nr 8),
        /// AT (Bezirk 13 Nr 1 / Gruppe 23 Nr 1 / Autor 33 Nr 2).
        /// </summary>
        static TALDENOData Importiert(out string dbfile)
        {
            string dir = WettbewerbFixture.NeuerOrdner();
            dbfile = Path.Combine(dir, "autoren.db");
            // With true, a new database file is created at this path.
            TALDENOData data = new TALDENOData(dbfile, true);
            // Tabelle creates the columns in the order the import reads them; values not set stay
            // empty.
            DataTable land = Tabelle("land"), bezirk = Tabelle("bezirk"), gruppe = Tabelle("gruppe"), autor = Tabelle("autor");
            Zeile(land, "LND_ID", "DE", "LND_NAME", "Deutschland");
            Zeile(land, "LND_ID", "AT", "LND_NAME", "Oesterreich");
            Zeile(bezirk, "BEZ_ID", 11, "BEZ_LND_ID", "DE", "BEZ_NR", 5, "BEZ_NAME", "Nord");
            Zeile(bezirk, "BEZ_ID", 12, "BEZ_LND_ID", "DE", "BEZ_NR", 6, "BEZ_NAME", "Sued");
            Zeile(bezirk, "BEZ_ID", 13, "BEZ_LND_ID", "AT", "BEZ_NR", 1, "BEZ_NAME", "Wien");
            Zeile(gruppe, "GRP_ID", 21, "GRP_BEZ_ID", 11, "GRP_NR", 3, "GRP_NAME", "Blende");
            Zeile(gruppe, "GRP_ID", 22, "GRP_BEZ_ID", 12, "GRP_NR", 1, "GRP_NAME", "Linse");
            Zeile(gruppe, "GRP_ID", 23, "GRP_BEZ_ID", 13, "GRP_NR", 1, "GRP_NAME", "Prater");
            // Only author 31 has a change date. Dates are text in the form yyyymmdd, and author
            // 33's birth date lies in the future.
            Zeile(autor, "AUT_ID", 31, "AUT_GRP_ID", 21, "AUT_NR", 7, "AUT_NAME1", "Jung", "AUT_CHANGE_DATE", "20240102", "AUT_GEBURTSDATUM", "20080315");
            Zeile(autor, "AUT_ID", 32, "AUT_GRP_ID", 22, "AUT_NR", 8, "AUT_NAME1", "Alt", "AUT_GEBURTSDATUM", "19700101");
            Zeile(autor, "AUT_ID", 33, "AUT_GRP_ID", 23, "AUT_NR", 2, "AUT_NAME1", "Zukunft", "AUT_GEBURTSDATUM", "20990101");
            string zip = Schreiben(dir, land, bezirk, gruppe, autor);
            // The import has to finish successfully before reloading. readTALDENOData is called so
            // that the lookups in the tests see the imported rows.
            Assert.Equal("Import beendet", Import(data, zip));
            data.readTALDENOData();
            return data;
        }

        // Import über das Importfenster; liefert dessen Schlussmeldung
        static string Import(TALDENOData data, string zip)
        {
            using (ImportTALDENODataForm form = new ImportTALDENODataForm(data, new[] { zip }))
            {
                IntPtr handle = form.Handle; // import() meldet sich über panel.Invoke
                // import runs to its end on the test thread. Its result is the text left in
                // labelDatei.
                form.import();
                return form.Controls.Find("labelDatei", true)[0].Text;
            }
        }

        [Fact]
        public void NeueDatenbankWirdAngelegtUndGespeichertesWiederGelesen()
        {
            string file = Path.Combine(WettbewerbFixture.NeuerOrdner(), "autoren.db");
            TALDENOData data = new TALDENOData(file, true);
            // A new database starts with no countries.
            Assert.Empty(data.Laender);
            data.saveLand(new TALDENOLand(Zeile(Tabelle("land"), "LND_ID", "CH", "LND_NAME", "Schweiz")));
            data.saveBezirk(new TALDENOBezirk(Zeile(Tabelle("bezirk"), "BEZ_ID", 14, "BEZ_LND_ID", "CH", "BEZ_NR", 2)));
            data.saveGruppe(new TALDENOGruppe(Zeile(Tabelle("gruppe"), "GRP_ID", 24, "GRP_BEZ_ID", 14, "GRP_NR", 4)));
            // The first instance is closed before a second one opens the same file with false and
            // reads back what was saved.
            data.CloseDB();

            TALDENOData wieder = new TALDENOData(file, false);
            Assert.Equal("Schweiz", wieder.getLandByID("CH").Landname);
            Assert.Equal(new long[] { 14 }, wieder.getLandByID("CH").BezirkeIDs);
            // The lookup takes the country, district number 2 and group number 4, and finds group
            // 24.
            Assert.Equal(24, wieder.getGruppeByNr("CH", 2, 4).ID);
            // eine Datenbank, die sich nicht anlegen lässt, meldet der Konstruktor, statt ohne Verbindung weiterzumachen
            Assert.ThrowsAny<Exception>(() => new TALDENOData(Path.Combine(Path.GetDirectoryName(file), "fehlt", "autoren.db"), true));
            // scheitert das Leeren, erfährt es der Aufrufer
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                // Dropping AUTOREN behind the instance's back makes the reset below fail.
                new SQLiteCommand("drop table AUTOREN", con).ExecuteNonQuery();
            }
            // resetDB is expected to pass the SQLiteException on.
            Assert.ThrowsAny<SQLiteException>(() => wieder.resetDB());
        }

        [Fact]
        public void ExportImportZeigtBaumUndGeburtsdatum()
        {
            TALDENOData data = Importiert(out _);
            // The keys are expected in the order AT, DE.
            Assert.Equal(new[] { "AT", "DE" }, data.Laender.Keys);
            Assert.Equal(new long[] { 11, 12 }, data.getLandByID("DE").BezirkeIDs);
            Assert.Equal(new long[] { 21 }, data.getBezirkByID(11).GruppenIDs);
            Assert.Equal(new long[] { 31 }, data.getGruppeByID(21).AutorenIDs);
            TALDENOAutor jung = data.getAutorByID(31);
            // The readable number is the country, then district 5 and group 3 as two digits each,
            // then author 7 as three digits.
            Assert.Equal("DE 05 03 007", jung.TALDENONummerLesbar);
            Assert.Equal(new DateTime(2008, 3, 15), jung.Geburtsdatum);
            Assert.Equal("20240102", jung.ChangeDateAsString);
            // Jugend bis zum Tag vor dem 18. Geburtstag
            Assert.True(jung.isJugend(new DateTime(2026, 3, 14)));
            Assert.False(jung.isJugend(new DateTime(2026, 3, 15)));
            // ein Geburtsdatum in der Zukunft verwirft der Import: ohne Geburtsdatum nie Jugend
            Assert.False(data.getAutorByID(33).hasGeburtstag);
            Assert.False(data.getAutorByID(33).isJugend(new DateTime(2000, 1, 1)));
            // die Autorenauswahl ohne Jugend-Stichtag zeigt niemanden als Jugend
            using (Form form = new Form())
            {
                AutorSelectCombo auswahl = new AutorSelectCombo(data);
                form.Controls.Add(auswahl);
                form.Show();
                ((ComboBox)auswahl.Controls.Find("comboLand", true)[0]).SelectedItem = "DE";
                ((ComboBox)auswahl.Controls.Find("comboBeznr", true)[0]).SelectedItem = "06";
                ((ComboBox)auswahl.Controls.Find("comboAutor", true)[0]).SelectedIndex = 0;
                // District 06 has only author 32, so index 0 selects that author.
                Assert.Equal(32, auswahl.akAutor.ID);
                Assert.False(auswahl.Controls.Find("labelJugend", true)[0].Visible);
            }
        }

        [Fact]
        public void AbgelehnterExportBlockiertDenBerichtigtenNicht()
        {
            string dir = WettbewerbFixture.NeuerOrdner();
            TALDENOData data = new TALDENOData(Path.Combine(dir, "autoren.db"), true);
            // abgelehnt: Bezirke ohne ihre Spalten, länger als die berichtigte Datei gleichen Namens
            DataTable kaputt = new DataTable("bezirk");
            kaputt.Columns.Add("BEZ_ID");
            // A single 20000-character value in the only column makes the file both invalid and
            // large.
            kaputt.Rows.Add(new string('9', 20000));
            string zip = Schreiben(dir, kaputt);
            Assert.Equal("Beim Importieren ist ein Fehler aufgetreten.", Import(data, zip));
            // After a failed import, the extraction folder named after the zip under temp/bswtmp
            // must be gone.
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "bswtmp", Path.GetFileNameWithoutExtension(zip))));
            // abgebrochener Download: Zip und Zielordner werden trotzdem freigegeben
            string halb = Path.Combine(dir, "halb.zip");
            byte[] inhalt = File.ReadAllBytes(zip);
            // Half of the zip's bytes stand for an interrupted download.
            File.WriteAllBytes(halb, inhalt.Take(inhalt.Length / 2).ToArray());
            Assert.Equal("Beim Importieren ist ein Fehler aufgetreten.", Import(data, halb));
            // Opening with FileShare.None succeeds only once the importer has released the zip.
            File.Open(halb, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "bswtmp", "halb")));

            DataTable land = Tabelle("land"), bezirk = Tabelle("bezirk");
            Zeile(land, "LND_ID", "DE", "LND_NAME", "Deutschland");
            Zeile(bezirk, "BEZ_ID", 11, "BEZ_LND_ID", "DE", "BEZ_NR", 5, "BEZ_NAME", "Nord");
            // The corrected export overwrites the rejected zip under the same name, and its import
            // must now succeed.
            File.Copy(Schreiben(dir, land, bezirk), zip, true);
            Assert.Equal("Import beendet", Import(data, zip));
            data.readTALDENOData();
            Assert.Equal("Nord", data.getBezirkByID(11).Name);
        }

        [Fact]
        public void AutorenlisteSortiertNachNummer()
        {
            TALDENOData data = Importiert(out _);
            using (Form form = new Form())
            {
                TALDENOAutorGrid grid = new TALDENOAutorGrid();
                form.Controls.Add(grid);
                grid.showAutoren(data.getAutorenByLandID("DE"));
                DataGridViewColumn nummer = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Nummer");
                // Sorting descending by the displayed number puts DE 06 01 008 before DE 05 03
                // 007.
                grid.Sort(nummer, ListSortDirection.Descending);
                Assert.Equal(new object[] { "DE 06 01 008", "DE 05 03 007" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[nummer.Index].Value));
                // die nächste Liste folgt der gewählten Sortierung
                grid.showAutoren(data.getAutorenByLandID("DE"));
                Assert.Equal(new object[] { "DE 06 01 008", "DE 05 03 007" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[nummer.Index].Value));
            }
        }

        [Fact]
        public void SpeichernAendernUndSuchen()
        {
            TALDENOData data = Importiert(out string file);
            // The copy of author 31 gets id 34, number 9 and land code D, and keeps 31's group and
            // birth date, as the assertions below show.
            data.saveAutor(new TALDENOAutor(Kopie(data.getAutorByID(31).Row, "AUT_ID", 34, "AUT_NR", 9, "AUT_NAME1", "Neu", "AUT_LAND", "D")));
            Assert.Equal("D", data.getAutorByID(34).Landcode);
            Assert.Equal(34, data.getAutorByNr("DE", 5, 3, 9).ID);
            Assert.Equal(new DateTime(2008, 3, 15), data.getAutorByID(34).Geburtsdatum);
            // An unknown author number returns null rather than throwing.
            Assert.Null(data.getAutorByNr("DE", 5, 3, 10));
            // Both authors of group 21 come before author 32 of group 22.
            Assert.Equal(new long[] { 31, 34, 32 }, data.getAutorenByLandID("DE").Select(a => a.ID));
            // The code is the country followed by the two-digit district number, so DE06 is
            // district 12.
            Assert.Equal(12, data.getBezirkByTALDENOKennung("DE06").ID);

            // Author 34 moves to group 22 and is then found under district 6, group 1, number 9.
            data.updateAutor(new TALDENOAutor(Kopie(data.getAutorByID(34).Row, "AUT_GRP_ID", 22, "AUT_NAME1", "Umgezogen")));
            Assert.Equal("Umgezogen", data.getAutorByNr("DE", 6, 1, 9).Name1);
            data.updateLand(new TALDENOLand(Kopie(data.getLandByID("AT").Row, "LND_NAME", "Austria")));
            data.updateBezirk(new TALDENOBezirk(Kopie(data.getBezirkByID(13).Row, "BEZ_NR", 9)));
            data.updateGruppe(new TALDENOGruppe(Kopie(data.getGruppeByID(23).Row, "GRP_NAME", "Foto")));
            data.deleteAutorByID(32);

            // A fresh instance reads the file, so the assertions check what was written to disk.
            TALDENOData wieder = new TALDENOData(file, false);
            Assert.Equal("Austria", wieder.getLandByID("AT").Landname);
            // District 13 now has number 9, so its code is AT09.
            Assert.Equal(13, wieder.getBezirkByTALDENOKennung("AT09").ID);
            Assert.Equal("Foto", wieder.getGruppeByID(23).Name);
            // After author 32 is deleted, group 22 holds only the author who moved there.
            Assert.Equal(new long[] { 34 }, wieder.getGruppeByID(22).AutorenIDs);
        }

        [Fact]
        public void LoeschenEntferntAbhaengigeDaten()
        {
            TALDENOData data = Importiert(out string file);
            // ein Land, dessen Bezirk inzwischen gelöscht ist: das Löschen scheitert und hält keine Transaktion offen
            data.saveBezirk(new TALDENOBezirk(Zeile(Tabelle("bezirk"), "BEZ_ID", 14, "BEZ_LND_ID", "AT", "BEZ_NR", 2)));
            TALDENOLand veraltet = data.getLandByID("AT");
            // veraltet still lists district 14, which is deleted now.
            data.deleteBezirk(data.getBezirkByID(14));
            // Deleting a country through a stale object has to fail.
            Assert.ThrowsAny<Exception>(() => data.deleteLand(veraltet));
            data.readTALDENOData();
            // After reloading, author 33 is still there, so the failed delete removed nothing from
            // AT.
            Assert.Equal(new long[] { 33 }, data.getGruppeByID(23).AutorenIDs);
            data.deleteLand(data.getLandByID("AT"));
            Assert.Equal(new[] { "DE" }, data.Laender.Keys);
            // letzte Gruppe des Bezirks: Bezirk weg, Land mit weiterem Bezirk bleibt
            data.deleteGruppe(data.getGruppeByID(21));
            Assert.Equal(new long[] { 12 }, data.getLandByID("DE").BezirkeIDs);
            // letzter Bezirk des Landes: Gruppen, Autoren und Land weg
            data.deleteBezirk(data.getBezirkByID(12));
            Assert.Empty(data.Laender);

            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                foreach (string tabelle in new[] { "LAENDER", "BEZIRKE", "GRUPPEN", "AUTOREN" })
                {
                    // count(*) comes back from SQLite as long. All four tables have to be empty in
                    // the file.
                    Assert.Equal(0L, new SQLiteCommand("select count(*) from " + tabelle, con).ExecuteScalar());
                }
            }
        }
    }
}
