/*
 * These tests cover three things for jury groups: creating, completing and deleting start numbers,
 * entering scores in the JuryPerform window and reading them back, and building a second round
 * from the works that reach a minimum sum. Each test works on its own temporary competition from
 * WettbewerbFixture and reaches private fields and methods of the forms through reflection. The
 * helpers build on each other: Gruppe saves a group and loads its works, Startinfo creates the
 * start list through the start-info form, and JuryFenster opens the jury window for one round.
 * Every modal message is captured and closed by MainWindowTests.MitDialogen, so no test waits for
 * a user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelleNor.data;
using MelleNor.forms;
using TALDENOWettbewerb;
using Xunit;

namespace Tests
{
    public class JuryTests
    {
        /// <summary>
        /// These flags match only non-public instance members, so public members such as
        /// jp.bildAnzeige are read directly and not through Feld.
        /// </summary>
        const BindingFlags Privat = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Looks the field up on the runtime type of o. A misspelt name makes GetField return null,
        /// and GetValue then throws, so the test fails at once.
        /// </summary>
        static object Feld(object o, string name) { return o.GetType().GetField(name, Privat).GetValue(o); }
        /// <summary>
        /// An exception thrown inside the invoked method reaches the test wrapped in a
        /// TargetInvocationException. Event handlers are called here with a null sender and
        /// EventArgs.Empty.
        /// </summary>
        static void Rufe(object o, string name, params object[] args) { o.GetType().GetMethod(name, Privat).Invoke(o, args); }

        // Fehler der Formulare als Ausnahme statt als MessageBox
        static void OhneDialog(object form)
        {
            // Replaces the form's error delegate with one that throws and keeps the original
            // exception as the inner one. An error the form reports therefore fails the test
            // instead of opening a message box that would block it.
            form.GetType().GetField("ERR", Privat).SetValue(form, new WriteToWTBErrolog((m, e, s) => { throw new Exception(m, e); }));
        }

        /// <summary>
        /// The author group is set before save and readBilder because it decides which works belong
        /// to the group. In J7 two groups with the same ID "A" load 4 adult works and 1 youth work.
        /// </summary>
        static WTBJuryGroup Gruppe(WettbewerbFixture f, string id, Wettbewerb.Autorgruppe ag)
        {
            WTBJuryGroup g = new WTBJuryGroup(f.Wtb, f.Taldeno, id);
            g.AutorGruppe = ag;
            g.save();
            g.readBilder();
            return g;
        }

        // Gruppe mit Startnummern und erstem Durchgang, wie im Programm über JurygroupStartinfo
        static JurygroupStartinfo Startinfo(WettbewerbFixture f, WTBJuryGroup g, WTBJuryGroup.CreateModus modus)
        {
            JurygroupStartinfo info = new JurygroupStartinfo(g, f.Taldeno);
            OhneDialog(info);
            // In full mode every work is numbered again. In partiell mode, as used later in J7,
            // the existing numbers stay and only works without a number get the next free ones.
            info.createStartliste(modus);
            return info;
        }

        /// <summary>
        /// Returns the start numbers of the group's works in ascending order, read through the
        /// group's own SQL filter. A work without a start number shows up as -1.
        /// </summary>
        static long[] Startnummern(WettbewerbFixture f, WTBJuryGroup g)
        {
            return f.Wtb.Sqlite.executeQuery("select BILD_STARTNR from BILDER where " + g.getBildgruppeSQL() + " order by BILD_STARTNR")
                .Rows.Cast<DataRow>().Select(r => (long)r[0]).ToArray();
        }

        // JuryPerform für einen Durchgang, wie Hauptfenster.oeffneJurierung (Parameter mit ihren Vorgaben)
        static JuryPerform JuryFenster(WettbewerbFixture f, WTBJuryLoop loop)
        {
            // The parameter object is built with its non-public parameterless constructor, so
            // every jury parameter keeps its default value.
            object parameter = Activator.CreateInstance(typeof(JuryPerform).Assembly.GetType("MelleNor.forms.JuryParameterClass"), true);
            // The window delegate passed last ignores every call, so the tests do not react to
            // window events.
            return (JuryPerform)Activator.CreateInstance(typeof(JuryPerform), Privat, null,
                new object[] { parameter, loop, f.Taldeno, new WTBFensterDelegate(e => { }) }, null);
        }

        [Fact]
        public void J7_StartnummernErzeugenErgaenzenLoeschen()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                WTBJuryGroup erw = Gruppe(f, "A", Wettbewerb.Autorgruppe.erwachsene);
                WTBJuryGroup jgd = Gruppe(f, "A", Wettbewerb.Autorgruppe.jugend);
                // The fixture holds 4 adult works and 1 youth work under group ID "A".
                Assert.Equal(new[] { 4, 1 }, new[] { erw.AnzahlBilder, jgd.AnzahlBilder });
                erw.checkStartnummerStatus();
                Assert.Equal(WTBJuryGroup.StartnummerStatus.none, erw.StartStatus);

                JurygroupStartinfo info = Startinfo(f, erw, WTBJuryGroup.CreateModus.full);
                // Full creation numbers the works 1 to 4. It also opens the first round, whose
                // score list is keyed by those start numbers.
                Assert.Equal(new long[] { 1, 2, 3, 4 }, Startnummern(f, erw));
                Assert.Equal(new[] { 1, 2, 3, 4 }, erw.LastLoop.Werteliste.Keys);
                // Start numbers are counted per author group, so the youth group with the same ID
                // keeps -1.
                Assert.Equal(new long[] { -1 }, Startnummern(f, jgd));

                f.AddWerk(9, 2, "A", false, false);
                erw.checkStartnummerStatus();
                // A new work without a start number changes the status from created to incomplete.
                Assert.Equal(WTBJuryGroup.StartnummerStatus.incomplete, erw.StartStatus);
                // "Export" bei unvollständigen Startnummern: nur die Meldung, kein Speicherdialog, kein Exportordner
                Assert.Equal(new[] { "Für " + erw.ID + " Erw. wurde noch keine Startliste generiert.\nDie Liste wird nicht exportiert." },
                    MainWindowTests.MitDialogen(() => Rufe(info, "btnExport_Click", null, EventArgs.Empty)));
                // The export stops before any save dialog, so no Export folder is created.
                Assert.False(System.IO.Directory.Exists(System.IO.Path.Combine(f.Ordner, "Export")));
                info.createStartliste(WTBJuryGroup.CreateModus.partiell);
                // The existing numbers 1 to 4 stay, and the new work 9 gets 5.
                Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, Startnummern(f, erw));
                Assert.Equal(5, erw.getBildByID(9).StartNr);
                // Partial creation also adds the new work to the existing round.
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, erw.LastLoop.Werteliste.Keys);
                erw.checkStartnummerStatus();
                Assert.Equal(WTBJuryGroup.StartnummerStatus.created, erw.StartStatus);
                // Export der Startliste: ein Titel mit Semikolon bleibt ein Feld
                f.Wtb.Sqlite.executeCommand("update BILDER set BILD_TITEL='Titel; 1' where BILD_ID=1");
                string csv = System.IO.Path.Combine(f.Dir, "Startliste.csv");
                MainWindowTests.MitDialogen(() => Rufe(info, "btnExport_Click", null, EventArgs.Empty), csv);
                // Windows-1252 is used to read the file. The title containing a semicolon must
                // come out quoted, otherwise it would split into two CSV fields and shift every
                // later column.
                Assert.Contains(";A-1;\"Titel; 1\";Name1;Vorname1;Bezirk 1;Gruppe 1;", System.IO.File.ReadAllText(csv, System.Text.Encoding.GetEncoding(1252)));

                WTBJuryGroup b = Gruppe(f, "B", Wettbewerb.Autorgruppe.erwachsene);
                b.createStartliste();
                // Group B is numbered on its own from 1 upwards.
                Assert.Equal(new long[] { 1, 2, 3 }, Startnummern(f, b));

                // Löschen, die Warnung abgebrochen: Startnummern und Durchgang bleiben
                Assert.Single(MainWindowTests.MitDialogen(() => info.deleteStartListen(true)));
                // MitDialogen closes the single warning as if the user cancelled it, so the start
                // numbers and the one round stay in place.
                Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, Startnummern(f, erw));
                Assert.Equal(1L, f.Wtb.Sqlite.executeQuery("select count(*) from JURYLOOPS where JURY_ID=" + erw.ID).Rows[0][0]);
                // With false no warning is shown. The start numbers go back to -1 and the group's
                // rounds are removed from JURYLOOPS.
                info.deleteStartListen(false);
                Assert.Equal(WTBJuryGroup.StartnummerStatus.none, erw.StartStatus);
                Assert.All(Startnummern(f, erw), n => Assert.Equal(-1, n));
                Assert.Equal(0L, f.Wtb.Sqlite.executeQuery("select count(*) from JURYLOOPS where JURY_ID=" + erw.ID).Rows[0][0]);
            }
        }

        [Fact]
        public void J8_WertungenInJuryPerformEingebenUndGespeichertLesen()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                // Group B of the adults holds three works, so the round has three entries.
                WTBJuryGroup g = Gruppe(f, "B", Wettbewerb.Autorgruppe.erwachsene);
                Startinfo(f, g, WTBJuryGroup.CreateModus.full);
                using (JuryPerform jp = JuryFenster(f, g.LastLoop))
                {
                    OhneDialog(jp);
                    // Wertungs- und Bildanzeige wie der Benutzer über die Häkchen einschalten
                    ((CheckBox)Feld(jp, "checkWertanzeige")).Checked = true;
                    ((CheckBox)Feld(jp, "checkBildanzeige")).Checked = true;
                    // Vorschau: Werte der Eingabegeräte werden nicht übernommen
                    ((CheckBox)Feld(jp, "checkVorschau")).Checked = true;
                    // The first click starts in preview mode. aktualisiereBox feeds the value 8
                    // from each of the three input devices, and because preview is on, the current
                    // score stays 0, 0, 0.
                    Rufe(jp, "btnStart_Click", null, EventArgs.Empty);
                    for (int i = 0; i < 3; i++) Rufe(jp, "aktualisiereBox", i, 8);
                    Assert.Equal(new[] { 0, 0, 0 }, ((WTBWertung)Feld(jp, "akWertung")).Werte);
                    var boxen = (List<TextBox>)Feld(jp, "tbRow");
                    // Writes the texts into the first boxes and then runs the same check the
                    // window runs after typing.
                    Action<string[]> eingabe = werte =>
                    {
                        for (int i = 0; i < werte.Length; i++) boxen[i].Text = werte[i];
                        Rufe(jp, "checkWerteEingabe");
                    };
                    // Stopp und wieder Start, nun wertend
                    Assert.Empty(MainWindowTests.MitDialogen(() =>
                    {
                        // The first click stops the preview run. The second click, with preview
                        // switched off, starts a scoring run; the surrounding MitDialogen call
                        // asserts that no message appears.
                        Rufe(jp, "btnStart_Click", null, EventArgs.Empty);
                        ((CheckBox)Feld(jp, "checkVorschau")).Checked = false;
                        Rufe(jp, "btnStart_Click", null, EventArgs.Empty);
                        // unter Minwertung (1) und über 10 wird nicht übernommen, auch nicht als Korrektur einer gültigen Wertung
                        eingabe(new[] { "", "4", "7" });
                    }));
                    eingabe(new[] { "0", "11", "7" });
                    // The 4 entered earlier does not survive as a correction: the second box is
                    // emptied and its value is 0, because 11 is out of range.
                    Assert.Equal(new[] { "", "", "7" }, boxen.Select(t => t.Text));
                    Assert.Equal(new[] { 0, 0, 7 }, ((WTBWertung)Feld(jp, "akWertung")).Werte);

                    // Each work is scored 8, 9 and 5+i, so the sums are 22, 23 and 24.
                    for (int i = 0; i < 3; i++)
                    {
                        // Autor mit Bezirk und Gruppe; Miniatur mit langer Kante 200, auch für Werk 8 ohne Bilddatei
                        Assert.Matches("^Vorname(\\d) Name\\1$", ((Label)Feld(jp, "labelAutor")).Text);
                        Assert.Matches("^Bezirk (\\d) Gruppe \\1$", ((Label)Feld(jp, "labelTALDENOGruppe")).Text);
                        Image thumb = ((PictureBox)Feld(jp, "pbThumb")).Image;
                        // The thumbnail is scaled so that its longer side is 200 pixels.
                        Assert.Equal(200, Math.Max(thumb.Width, thumb.Height));
                        eingabe(new[] { "8", "9", (5 + i).ToString() });
                        // beide Fenster zeigen das Werk, die Wertungsanzeige auch Wertungen und Summe
                        Application.DoEvents();
                        WTBBild bild = (WTBBild)Feld(jp, "akBild");
                        Assert.Equal(bild.StartNr.ToString(), ((Label)Feld(jp.bildAnzeige, "labelStartnummer")).Text);
                        Assert.Equal("Nr. " + (i + 1) + "    Startnummer " + bild.StartNr, ((Label)Feld(jp.wertungsAnzeige, "labelBildtitel")).Text);
                        // Row 0 of the score display shows the three values followed by their sum,
                        // for example 8, 9, 6 and 23 when i is 1.
                        Assert.Equal(new[] { "8", "9", (5 + i).ToString(), (22 + i).ToString() },
                            ((List<List<Label>>)Feld(jp.wertungsAnzeige, "labelRows"))[0].Select(l => l.Text));
                        // Moves on to the next work in start-number order.
                        Rufe(jp, "btnWeiter_Click", null, EventArgs.Empty);
                    }
                    ((CheckBox)Feld(jp, "checkWertanzeige")).Checked = false;
                    ((CheckBox)Feld(jp, "checkBildanzeige")).Checked = false;
                    // abgewählte Anzeigen öffnet das Schließen der Jurierung nicht wieder
                    jp.Show();
                    // Because both displays were switched off before closing, Close leaves both
                    // references null.
                    jp.Close();
                    Assert.Null(jp.wertungsAnzeige);
                    Assert.Null(jp.bildAnzeige);
                }

                // The round is read again from the database, which confirms that the scores were
                // saved and the round is marked ended.
                g.readLoops();
                WTBJuryLoop gelesen = g.Loops.Single();
                Assert.Equal(WTBJuryLoop.LoopStatus.ended, gelesen.Loopstatus);
                Assert.Equal(new[] { 22, 23, 24 }, gelesen.Werteliste.Values.Select(w => w.Summe));
                // The first work, start number 1, carries the values 8, 9, 5 entered when i was 0.
                Assert.Equal(new[] { 8, 9, 5 }, gelesen.Werteliste.Values[0].Werte);
            }
        }

        [Fact]
        public void J9_NeuerDurchgangNurMitWerkenAbMindestsumme()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                WTBJuryGroup g = Gruppe(f, "A", Wettbewerb.Autorgruppe.erwachsene);
                Startinfo(f, g, WTBJuryGroup.CreateModus.full);
                // Summen 15, 18, 21, 24 für die Werke 1-4
                foreach (WTBWertung w in g.LastLoop.Werteliste.Values)
                {
                    // Each of the three values is set to bildid+4, so work 1 gets 5+5+5=15 and
                    // work 4 gets 8+8+8=24.
                    for (int j = 0; j < 3; j++) w.setWert((int)w.bildid + 4, j);
                    f.Wtb.Sqlite.executeCommand(w.saveSQL());
                }

                // With a minimum sum of 21, works 3 (sum 21) and 4 (sum 24) go through. This shows
                // that a sum equal to the limit qualifies.
                g.addNewLoop(21, 5);
                WTBJuryLoop runde2 = g.LastLoop;
                Assert.Equal(2, runde2.Nr);
                Assert.Equal(new long[] { 3, 4 }, runde2.Werteliste.Values.Select(w => w.bildid).OrderBy(id => id));
                // The new round starts with status neu and no scores entered yet.
                Assert.Equal(WTBJuryLoop.LoopStatus.neu, runde2.Loopstatus);

                // die Prämie wird mit der Wertung des letzten Durchgangs gespeichert
                WTBWertung w4 = runde2.getWertung(4);
                w4.PraemieID = 3;
                for (int j = 0; j < 3; j++) w4.setWert(9, j);
                // The award ID is saved together with the work's score row of round 2.
                f.Wtb.Sqlite.executeCommand(w4.saveSQL());
                g.readBilder();
                g.readLoops();
                // Reading the works and rounds back shows that the award sits on the score of
                // round 2.
                Assert.Equal(3, g.Loops[1].getWertung(4).PraemieID);

                // Jurierung des 1. Durchgangs neben dem 2.: dessen Zeile zeigt die Wertung des Werkes, leer, wenn das Werk nicht in ihm ist
                using (JuryPerform jp = JuryFenster(f, g.Loops[0]))
                {
                    ((CheckBox)Feld(jp, "checkWertanzeige")).Checked = true;
                    // Returns the label texts of one row of a control's labelRows. It is used for
                    // both the jury window and the score display.
                    Func<object, int, IEnumerable<string>> zeile = (o, i) => ((List<List<Label>>)Feld(o, "labelRows"))[i].Select(l => l.Text);
                    // The whole walk through the works runs inside MitDialogen and asserts that no
                    // message appears.
                    Assert.Empty(MainWindowTests.MitDialogen(() =>
                    {
                        Rufe(jp, "btnStart_Click", null, EventArgs.Empty);
                        // Jumps to the first work so the loop visits all four works in order.
                        Rufe(jp, "btnFirst_Click", null, EventArgs.Empty);
                        for (int i = 0; i < 4; i++)
                        {
                            long id = ((WTBBild)Feld(jp, "akBild")).ID;
                            // Work 4 shows its round-2 score 9, 9, 9 with sum 27. Work 3 is in
                            // round 2 but unscored, so it shows zeros. Works 1 and 2 are not in
                            // round 2, so their row is empty.
                            string[] runde2 = id == 4 ? new[] { "9", "9", "9", "27" } : id == 3 ? new[] { "0", "0", "0", "0" } : new[] { "", "", "", "" };
                            Assert.Equal(runde2, zeile(jp, 0));
                            Assert.Equal(runde2, zeile(jp.wertungsAnzeige, 1));
                            // die eigene Wertung steht in den Eingabefeldern
                            Assert.Equal(Enumerable.Repeat((id + 4).ToString(), 3), ((List<TextBox>)Feld(jp, "tbRow")).Select(t => t.Text));
                            Rufe(jp, "btnnext1_Click", null, EventArgs.Empty);
                        }
                    }));
                    ((CheckBox)Feld(jp, "checkWertanzeige")).Checked = false;
                }
            }
        }
    }
}
