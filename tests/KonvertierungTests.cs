/*
 * This test checks that an old jury database layout is converted into the current tables,
 * including the rounds, the scores and the awards. It writes the old tables directly with SQLite.
 * It then builds the WTBConvert form without its constructor, which would show a folder dialog,
 * and sets the fields the constructor would set. Next it runs a first conversion that must fail
 * and then the real one through the form's buttons. Finally it reopens the competition and
 * compares the converted rows with sums worked out from the old data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using MelleNor.data;
using MelleNor.forms;
using TALDENOWettbewerb;
using Xunit;

namespace Tests
{
    public class KonvertierungTests
    {
        [Fact]
        public void AlteJuryDatenbankWirdKonvertiert()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                // alte Jury-DB (BILDER erst noch mit, dann ohne PRAEMIE_ID), alte Jurytabellen (nicht gelesene Spalten heißen X..) und WERTUNGEN
                // mit "w;w;w#w;w;w" je Durchgang; Gruppe 7 = Gruppe A Erwachsene (Werke 1-4), Runde 2 ab Summe 15
                string db = Path.Combine(f.Ordner, "Bilder.db");
                // The connection is closed at the end of the using block, before the converter
                // opens the same file.
                using (SQLiteConnection con = new SQLiteConnection("Data Source=" + db))
                {
                    con.Open();
                    // WERTE holds one block per round separated by '#', with the three values
                    // separated by ';'. Work 4 has an empty string and so has no score in any
                    // round.
                    new SQLiteCommand("drop table WERTE; drop table JURYGROUPS; drop table JURYLOOPS; " +
                        "CREATE TABLE JURYGROUPS(JURY_ID integer PRIMARY KEY, X1, X2, JURY_AUTGRP integer, X4, X5, JURY_GROUPID text); " +
                        "CREATE TABLE JURYLOOPS(LOOP_ID integer PRIMARY KEY, LOOP_NR integer, JURY_ID integer, X3, LOOP_MIN_SUMME integer, LOOP_MIN_WERTUNG integer); " +
                        "CREATE TABLE WERTUNGEN(BILD_ID integer, JURY_ID integer, STARTNR integer, X3, PRAEMIE_ID integer, WERTE text); " +
                        "insert into JURYGROUPS values (7, '', '', 1, '', 0, 'A'); " +
                        "insert into JURYLOOPS values (11, 1, 7, 0, 0, 0), (12, 2, 7, 0, 15, 2); " +
                        "insert into WERTUNGEN values (1, 7, 3, 0, 0, '2;3;4'), (2, 7, 1, 0, 5, '6;6;6#9;8;10'), (3, 7, 2, 0, 3, '5;5;5#7;7;6'), (4, 7, 4, 0, 0, ''); " +
                        "update BILDER set JURY_ID=7 where BILD_ID<5", con).ExecuteNonQuery();
                }

                // Formular ohne den Ordnerdialog des Konstruktors, danach wie der Konstruktor nach der Ordnerwahl
                WTBConvert form = (WTBConvert)FormatterServices.GetUninitializedObject(typeof(WTBConvert));
                typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
                Func<string, FieldInfo> feld = n => typeof(WTBConvert).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance);
                Action<string> aufruf = n => typeof(WTBConvert).GetMethod(n, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                List<string> meldungen;
                using (form)
                {
                    aufruf("InitializeComponent");
                    feld("dbfile").SetValue(form, f.Ordner + "\\Bilder.db");
                    feld("sqlite").SetValue(form, new WTBSQLite(f.Ordner + "\\Bilder.db"));
                    feld("tabellen").SetValue(form, new List<string>());
                    // Runs the check the constructor runs after a folder has been chosen.
                    aufruf("checkDB");
                    form.Show();
                    // BILDER hat PRAEMIE_ID schon: Abbruch mit Meldung und normalem Mauszeiger; danach ohne die Spalte
                    Assert.Contains("PRAEMIE_ID", MainWindowTests.MitDialogen(() => aufruf("JuryaltToJuryneu")).Single());
                    // Even after the abort, the cursor has to be back to the default.
                    Assert.Equal(Cursors.Default, form.Cursor);
                    ((WTBSQLite)feld("sqlite").GetValue(form)).executeCommand("drop table WERTE; alter table BILDER drop column PRAEMIE_ID");
                    // jede MessageBox ("Fertig" am Ende, sonst Fehlertexte) merken und schließen
                    meldungen = MainWindowTests.MitDialogen(() =>
                    {
                        ((Button)feld("button1").GetValue(form)).PerformClick();
                        ((Button)feld("button2").GetValue(form)).PerformClick();
                    });
                    Assert.Equal("Neue Jury-DB", ((Label)feld("labelInfo").GetValue(form)).Text);
                    ((WTBSQLite)feld("sqlite").GetValue(form)).close();
                }
                Assert.Equal(new[] { "Fertig" }, meldungen);
                // The conversion keeps the old database as _oldBilder.db.
                Assert.True(File.Exists(Path.Combine(f.Ordner, "_oldBilder.db")));
                // abgebrochene Ordnerwahl: das Formular schließt sich beim Öffnen wieder
                WTBConvert abbruch = null;
                // The real constructor shows the folder dialog, and MitDialogen closes it as
                // cancelled. After Show and one message pass, the form has disposed itself.
                MainWindowTests.MitDialogen(() => { abbruch = new WTBConvert(); abbruch.Show(); Application.DoEvents(); });
                Assert.True(abbruch.IsDisposed);

                f.Wtb.oeffnen(f.Ordner, f.Taldeno);
                Assert.Equal("BILDER JURYGROUPS JURYLOOPS WERTE", string.Join(" ", f.Wtb.Sqlite.executeQuery(
                    "select name from sqlite_master where type='table' order by name").Rows.Cast<DataRow>().Select(r => r[0])));
                // Rows are ordered by round, then by work. Round 1 gives 2+3+4=9 for work 1, 18
                // for work 2 and 15 for work 3; round 2 gives 9+8+10=27 and 7+7+6=20. Work 4 with
                // empty WERTE produces no row.
                Assert.Equal("9 18 15 27 20", string.Join(" ", f.Wtb.Sqlite.executeQuery(
                    "select SUMME from WERTE order by LOOP_ID, BILD_ID").Rows.Cast<DataRow>().Select(r => r[0])));
                DataRow zeile = Assert.Single(f.Wtb.Sqlite.executeQuery("select * from JURYGROUPS").Rows.Cast<DataRow>());
                WTBJuryGroup g = new WTBJuryGroup(f.Wtb, f.Taldeno, zeile);
                Assert.Equal(7, g.ID);
                // The old group keeps its ID 7. JURY_GROUPID 'A' becomes the contest group, and
                // JURY_AUTGRP 1 becomes erwachsene.
                Assert.Equal("A", g.WtbGruppe.ID);
                Assert.Equal(Wettbewerb.Autorgruppe.erwachsene, g.AutorGruppe);
                g.readLoops();
                // je Durchgang: Nr, Mindestsumme, Mindestwertung: Startnummer=Werte/Prämie
                Assert.Equal(new[] { "1 0 0: 1=6;6;6/5 2=5;5;5/3 3=2;3;4/0", "2 15 2: 1=9;8;10/5 2=7;7;6/3" }, g.Loops.Select(l => l.Nr + " " + l.Minsumme + " " +
                    l.Minwertung + ": " + string.Join(" ", l.Werteliste.Select(w => w.Key + "=" + string.Join(";", w.Value.Werte) + "/" + w.Value.PraemieID))));
            }
        }
    }
}
