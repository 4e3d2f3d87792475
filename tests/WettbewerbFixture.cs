/*
 * Builds an opened test competition in a fresh temp folder and deletes it again in Dispose. The
 * constructor fills autoren.db through TALDENOData, with Zeile turning column/value pairs into
 * rows shaped like the tables. It then defines the Wettbewerb in memory and writes Bilder.db and
 * the image files through Sql and AddWerk. oeffnen is called only after all of that exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using EvvaTor;
using TALDENOWettbewerb;
using TALDENOWettbewerb.data;

namespace Tests
{
    /// <summary>
    /// Geöffneter Testwettbewerb in einem Temp-Ordner: Autorendaten (Land "NRW", Bezirke 1 bis 3,
    /// Autoren 1-3 erwachsen, Autor 4 jugendlich, Autor 5 in Bezirk 3 ohne Werke) und Bilder.db mit 8 Werken in den Gruppen A und B.
    /// Gruppe A: Werke 1-4 Erwachsene, Werk 5 Jugend (Autor 4); Gruppe B: Werke 6-8.
    /// Bilddateien (60x40) gibt es für alle Werke außer Werk 8 (Datei fehlt).
    /// </summary>
    public class WettbewerbFixture : IDisposable
    {
        public readonly string Dir;
        public readonly string Ordner;
        public readonly TALDENOData Taldeno;
        public readonly Wettbewerb Wtb;

        /// <summary>
        /// legt einen neuen, leeren Ordner im Temp-Verzeichnis an
        /// </summary>
        public static string NeuerOrdner()
        {
            // The GUID in "N" format gives each folder a unique name, so tests running in parallel
            // never share files.
            string dir = Path.Combine(Path.GetTempPath(), "wtb" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public WettbewerbFixture()
        {
            Dir = NeuerOrdner();
            Ordner = Path.Combine(Dir, "Wettbewerb");
            Directory.CreateDirectory(Path.Combine(Ordner, "Bilder"));

            string autorenDb = Path.Combine(Dir, "autoren.db");
            Taldeno = new TALDENOData(autorenDb, true);
            // Zeile reads the column layout of LAENDER from autoren.db, so it can only run after
            // TALDENOData has been constructed on that file.
            Taldeno.saveLand(new TALDENOLand(Zeile(autorenDb, "LAENDER", "LND_ID", "NRW", "LND_NAME", "Nordrhein-Westfalen")));
            for (int b = 1; b <= 3; b++)
            {
                // Each Bezirk b gets exactly one Gruppe with GRP_ID b and GRP_NR 1, so group and
                // district ids coincide.
                Taldeno.saveBezirk(new TALDENOBezirk(Zeile(autorenDb, "BEZIRKE", "BEZ_ID", b, "BEZ_LND_ID", "NRW", "BEZ_NR", b, "BEZ_NAME", "Bezirk " + b)));
                Taldeno.saveGruppe(new TALDENOGruppe(Zeile(autorenDb, "GRUPPEN", "GRP_ID", b, "GRP_BEZ_ID", b, "GRP_NR", 1, "GRP_NAME", "Gruppe " + b)));
            }
            // Twelve years before today keeps author 4 under JAge 18 on any run day; the fixed
            // dates make authors 1-3 and 5 adults.
            string jung = DateTime.Today.AddYears(-12).ToString("yyyyMMdd");
            string[] geburt = { "19600101", "19700101", "19800101", jung, "19900101" };
            for (int a = 1; a <= 5; a++)
            {
                // Group mapping: authors 1 and 2 go to group 1, authors 3 and 4 to group 2, and
                // author 5 to group 3.
                Taldeno.saveAutor(new TALDENOAutor(Zeile(autorenDb, "AUTOREN_VIEW", "AUT_ID", a, "AUT_GRP_ID", a < 3 ? 1 : a < 5 ? 2 : 3, "AUT_NR", a,
                    "AUT_VNAME", "Vorname" + a, "AUT_NAME1", "Name" + a, "AUT_GEBURTSDATUM", geburt[a - 1])));
            }

            Wtb = new Wettbewerb();
            Wtb.Titel = "Testwettbewerb";
            Wtb.JurorZ = 3;
            Wtb.hasJugend = true;
            Wtb.JAge = 18;
            Wtb.Themen.Add(new WTBThema("A", "Natur", 5, new List<WTBKategorie>()));
            Wtb.Kategorien.Add(new WTBKategorie("3", "Datei", true));
            foreach (string g in new[] { "A", "B" })
            {
                WTBGruppe gruppe = new WTBGruppe();
                gruppe.ID = g;
                gruppe.Name = "Gruppe " + g;
                gruppe.ThemaID = "A";
                gruppe.KatIDs = new List<string> { "3" };
                Wtb.WtbGruppen.Add(gruppe);
            }
            // Each prize gets ID and value equal to its index, so Gold counts 5 points and " - "
            // counts 0; the statistics tests add up these values.
            string[] praemien = { " - ", "Annahme", "Urkunde", "Bronze", "Silber", "Gold" };
            for (int p = 0; p < praemien.Length; p++)
            {
                Wtb.WtbPraemien.Add(new WTBPraemie(p, praemien[p], p));
            }

            string bilderDb = Path.Combine(Ordner, "Bilder.db");
            Sql(bilderDb, "CREATE TABLE BILDER (BILD_ID integer PRIMARY KEY, BILD_NUMMER text, AUT_ID integer, BILD_THEMA_ID text, " +
                "BILD_KAT_ID text, BILD_GRUPPE_ID text, BILD_TITEL text, BILD_DATEI text, BILD_JUGEND integer, BILD_STARTNR integer, " +
                "JURY_ID integer, PRAEMIE_ID integer)");
            for (int w = 1; w <= 8; w++)
            {
                // Works 1-8 get authors 1,2,3,1,4,3,1,2: the formula cycles through 1-3, and only
                // work 5 goes to the youth author 4.
                int autor = w == 5 ? 4 : (w - 1) % 3 + 1;
                AddWerk(w, autor, w <= 5 ? "A" : "B", w == 5, w < 8);
            }
            Wtb.oeffnen(Ordner, Taldeno);
        }

        /// <summary>
        /// fügt ein Werk in BILDER ein (Startnummer -1, keine Jurygruppe), auf Wunsch mit Bilddatei "W{id}.jpg"
        /// </summary>
        public void AddWerk(int id, int autor, string gruppe, bool jugend, bool mitDatei)
        {
            // The values are inserted by position and must follow the CREATE TABLE order: id,
            // number "A-id", author, theme A, category 3, group, title, file, youth flag, start
            // number -1, jury -1 and prize 0.
            Sql(Path.Combine(Ordner, "Bilder.db"), "insert into BILDER values (" + id + ", 'A-" + id + "', " + autor + ", 'A', '3', '" + gruppe +
                "', 'Titel " + id + "', 'W" + id + ".jpg', " + (jugend ? 1 : 0) + ", -1, -1, 0)");
            if (mitDatei)
            {
                // A blank 60x40 JPEG is the source of the image sizes checked by the export tests.
                using (Bitmap bmp = new Bitmap(60, 40))
                {
                    bmp.Save(Path.Combine(Ordner, "Bilder", "W" + id + ".jpg"), ImageFormat.Jpeg);
                }
            }
        }

        private static void Sql(string datei, string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + datei))
            {
                con.Open();
                new SQLiteCommand(sql, con).ExecuteNonQuery();
            }
        }

        // leere Zeile mit den Spalten der Tabelle, gefüllt mit den Paaren Spalte, Wert
        internal static DataRow Zeile(string datei, string tabelle, params object[] werte)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + datei))
            {
                // The data adapter opens and closes the connection itself; NewRow then gives a
                // detached row with the columns of the queried table.
                new SQLiteDataAdapter("select * from " + tabelle, con).Fill(dt);
            }
            DataRow row = dt.NewRow();
            // werte alternates column name and value, e.g. "LND_ID", "NRW", "LND_NAME", ...;
            // columns that are not named stay unset.
            for (int i = 0; i < werte.Length; i += 2)
            {
                row[(string)werte[i]] = werte[i + 1];
            }
            return row;
        }

        public void Dispose()
        {
            Wtb.Sqlite.close();
            Taldeno.CloseDB();
            // Clearing the SQLite pools releases pooled file handles so the folder can be deleted;
            // an IOException is ignored so cleanup never fails a test.
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
