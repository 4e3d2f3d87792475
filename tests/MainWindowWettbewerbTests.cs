/*
 * Tests the main window with a test competition opened: opening and remembering the competition
 * file, jury groups, judging rounds, the score grid, statistics and outputs. Each test creates a
 * WettbewerbFixture and gets a shown window from Fenster; the using blocks dispose the window
 * before the fixture. Jurierung has to run before a test reads hf.tabelle or hf.jurygroups,
 * because it builds the start list of the first group and then opens the judging view. Feld,
 * Startinfos and Zelle read private fields, the group controls and single grid cells so that the
 * tests can check state the window does not expose.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelleNor.data;
using MelleNor.forms;
using MelleNor.Properties;
using TALDENOWettbewerb;
using Xunit;
using static Tests.MainWindowTests;

namespace Tests
{
    /// <summary>
    /// Hauptfenster mit geöffnetem Testwettbewerb: Jurygruppen, Jurierung, Wertungstabelle, Statistik und Ausgaben
    /// </summary>
    public class MainWindowWettbewerbTests
    {
        // öffnet den Testwettbewerb (als .wtb in seinem Ordner) im gezeigten Hauptfenster; Fehler als Ausnahme statt MessageBox
        static Hauptfenster Fenster(WettbewerbFixture f, out string datei)
        {
            datei = Path.Combine(f.Ordner, "test.wtb");
            // The definition is written to disk first because oeffneWettbewerb takes a path, and
            // J6 checks that this exact path is remembered.
            new WTBXml().writeDefinition(datei, f.Wtb);
            Hauptfenster hf = new Hauptfenster(Path.Combine(f.Dir, "autoren.db"));
            // ERR is replaced before Show and oeffneWettbewerb, so that errors reported while the
            // window opens already throw.
            hf.ERR = (m, e, s) => { throw new Exception(m, e); };
            hf.Show();
            hf.oeffneWettbewerb(datei);
            return hf;
        }

        static object Feld(object o, string name)
        {
            // GetField returns null for an unknown name, so a missing field ends in a
            // NullReferenceException here instead of a wrong value.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static JurygroupStartinfo[] Startinfos(Hauptfenster hf)
        {
            // Only the first child of panelInhalt is searched. J6 expects the controls in the
            // order A Erw., A Jgd., B Erw., B Jgd.
            return hf.panelInhalt.Controls[0].Controls.OfType<JurygroupStartinfo>().ToArray();
        }

        // Startnummern und ersten Durchgang für Gruppe A Erwachsene (Werke 1-4) über ihre JurygroupStartinfo, dann Jurierung
        static void Jurierung(Hauptfenster hf)
        {
            // Index 0 is group A Erwachsene, the group with four works.
            JurygroupStartinfo info = Startinfos(hf)[0];
            // The main window's ERR is handed on, so that errors while the start list is built
            // throw as well.
            info.ERR = hf.ERR;
            info.createStartliste(WTBJuryGroup.CreateModus.full);
            Menue(hf, "Wettbewerb", "Jurierung");
        }

        static object Zelle(Hauptfenster hf, long bildid, string spalte)
        {
            // Single throws if no row or more than one row holds the id. The cast needs column 0
            // to hold a boxed long.
            return hf.tabelle.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells[0].Value == bildid).Cells[spalte].Value;
        }

        [Fact]
        public void J6_J7_WettbewerbOeffnenMerkenUndJurygruppen()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            using (Hauptfenster hf = Fenster(f, out string datei))
            {
                // Opening stores the path in WTB_FILE1. Entry 1 of the File menu shows it as "1 "
                // followed by the competition name.
                Assert.Equal(datei, Settings.Default.WTB_FILE1);
                ToolStripItem zuletzt = hf.menuDatei.DropDownItems[1];
                Assert.Equal("1 Testwettbewerb", zuletzt.Text);

                // Each text is group ID, author group and picture count. B Jgd. is listed even
                // though it has 0 pictures.
                Assert.Equal(new[] { "A Erw. 4", "A Jgd. 1", "B Erw. 3", "B Jgd. 0" },
                    Startinfos(hf).Select(i => i.group.WtbGruppe.ID + " " + i.group.AutorGruppeString + " " + i.group.AnzahlBilder));

                // Reopening through the recent-file entry still gives four groups and four
                // JURYGROUPS rows, so the groups are not created twice. SQLite count(*) comes back
                // as long, hence 4L.
                zuletzt.PerformClick();
                Assert.Equal(4, Startinfos(hf).Length);
                Assert.Equal(4L, hf.wtb.Sqlite.executeQuery("select count(*) from JURYGROUPS").Rows[0][0]);
            }
        }

        [Fact]
        public void J8_J9_DurchgangJurierenUndNeuerDurchgang()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            using (Hauptfenster hf = Fenster(f, out string datei))
            {
                Jurierung(hf);
                Assert.Equal(new object[] { "1. Durchgang" }, hf.cbDurchgang.Items.Cast<object>());
                WTBJuryLoop loop = hf.jurygroups[0].LastLoop;
                int i = 0;
                // Work i gets the value 5+i from all three jurors, so the sums are 15, 18, 21 and
                // 24. Each Wertung is written with its own saveSQL.
                foreach (WTBWertung w in loop.Werteliste.Values)
                {
                    for (int j = 0; j < 3; j++)
                        w.setWert(5 + i, j);
                    hf.wtb.Sqlite.executeCommand(w.saveSQL());
                    i++;
                }

                // JuryPerform für den gewählten Durchgang; seine Rückmeldung beim Schließen liest die Tabelle neu
                using (JuryPerform jury = hf.oeffneJurierung())
                {
                    Assert.True(jury.Visible);
                    // Assert.Same shows that the dialog works on the loop object the test filled,
                    // not on a copy.
                    Assert.Same(loop, Feld(jury, "loop"));
                    ((WTBFensterDelegate)Feld(jury, "fensterHandler"))(new WTBFensterEvent(WTBFensterEvent.Fensterevent.closed));
                }
                // The sums are sorted because the test does not depend on row order.
                Assert.Equal(new object[] { 15, 18, 21, 24 }, hf.tabelle.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Summe"].Value).OrderBy(s => s));

                // Of the sums 15, 18, 21 and 24, only two are above 20, and two rows are expected.
                // The second argument is read back as Minwertung.
                WTBJuryLoop neu = hf.neuerDurchgang(20, 6);
                Assert.Equal(new object[] { "1. Durchgang", "2. Durchgang" }, hf.cbDurchgang.Items.Cast<object>());
                Assert.Equal(1, hf.cbDurchgang.SelectedIndex);
                Assert.Equal(2, hf.tabelle.Rows.Count);
                Assert.Equal(6, neu.Minwertung);
            }
        }

        [Fact]
        public void J10_WertungstabelleSpeichertWerteUndAuszeichnung()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            using (Hauptfenster hf = Fenster(f, out string datei))
            {
                Jurierung(hf);
                // The id is kept because later lookups go through Zelle by id after the grid has
                // been reloaded.
                long bildid = (long)hf.tabelle.Rows[0].Cells[0].Value;
                // Only juror 2 gets a value, so the stored WERTE string further down is "0;7;0".
                hf.tabelle.Rows[0].Cells["#2"].Value = 7;
                Assert.Equal(" - ", hf.tabelle.Rows[0].Cells["Auszeichnung"].FormattedValue);
                // Auszeichnung über die Combobox der Zelle wählen, wie der Benutzer
                hf.tabelle.CurrentCell = hf.tabelle.Rows[0].Cells["Auszeichnung"];
                // BeginEdit has to succeed before EditingControl is the ComboBox. EndEdit commits
                // the choice, and only then is the database checked.
                Assert.True(hf.tabelle.BeginEdit(true));
                ((ComboBox)hf.tabelle.EditingControl).SelectedItem = "Bronze";
                Assert.True(hf.tabelle.EndEdit());

                DataRow werte = hf.wtb.Sqlite.executeQuery("select WERTE, SUMME from WERTE where BILD_ID=" + bildid).Rows[0];
                Assert.Equal("0;7;0", werte["WERTE"]);
                // The test expects Bronze to be stored as PRAEMIE_ID 3 on the picture.
                Assert.Equal(3L, hf.wtb.Sqlite.executeQuery("select PRAEMIE_ID from BILDER where BILD_ID=" + bildid).Rows[0][0]);

                // Opening Jurierung again rebuilds the grid, so the two checks below read values
                // back rather than the edited cells.
                Menue(hf, "Wettbewerb", "Jurierung");
                Assert.Equal(7, Zelle(hf, bildid, "#2"));
                Assert.Equal("Bronze", Zelle(hf, bildid, "Auszeichnung"));
                // With only acceptances shown, just the work that has the Bronze award remains.
                hf.checkNurAnnahmen.Checked = true;
                Assert.Equal(1, hf.tabelle.Rows.Count);

                using (Bildanzeige anzeige = hf.zeigeBild(bildid))
                {
                    // The caption is group letter, hyphen and id, two spaces, then the title.
                    Assert.Equal("A-" + bildid + "  Titel " + bildid, anzeige.Text);
                }
            }
        }

        [Fact]
        public void J11_J12_J13_StatistikUndAusgaben()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            using (Hauptfenster hf = Fenster(f, out string datei))
            {
                Jurierung(hf);
                // The award is set directly as a cell value, without the combo editor.
                hf.tabelle.Rows[0].Cells["Auszeichnung"].Value = "Gold";

                Menue(hf, "Wettbewerb", "Statistik");
                // The statistics view is a single RichTextBox in the first panel control.
                Assert.Contains("Eingereichte Werke", hf.panelInhalt.Controls[0].Controls.OfType<RichTextBox>().Single().Text);
                hf.checkClipping.Checked = true;
                // With clipping on and 2 chosen, the exported table names the 2 best authors.
                hf.numClipping.Value = 2;
                string tabelle = Path.Combine(f.Dir, "statistik.xml");
                hf.exportiereTabelle(tabelle);
                Assert.Contains("ermittelt aus den Punkten der 2 besten Autoren", File.ReadAllText(tabelle));

                Menue(hf, "Ausgaben", "Präsentation (HTML)");
                // The HTML presentation writes one page per group under Ordner/Export/Web, here
                // A.html.
                Assert.True(File.Exists(Path.Combine(f.Ordner, "Export", "Web", "A.html")));

                Menue(hf, "Ausgaben", "Etiketten drucken");
                // The labels form is owned by the main window and is disposed by the using block.
                using (PrintformEtiketten etiketten = hf.OwnedForms.OfType<PrintformEtiketten>().Single())
                {
                    // The list is expected to offer 2 entries.
                    Assert.Equal(2, ((CheckedListBox)etiketten.Controls.Find("checkedListBox", true)[0]).Items.Count);
                    // ohne gewählte Gruppe genau eine Meldung
                    Assert.Equal(new[] { "Es sind keine Etiketten zu Drucken." }, MitDialogen(((Button)etiketten.Controls.Find("btnPrint", true)[0]).PerformClick));
                }
            }
        }
    }
}
