/*
 * The main window is tested here without an open competition: startup settings and error log,
 * import of author data into tree and grid, and editing, saving and reloading a competition
 * definition. The class also provides Menue and MitDialogen, which the other test classes use to
 * click menu entries and to answer modal dialogs. MitDialogen uses a timer that keeps firing while
 * a dialog's own message loop runs. This way an action that blocks in ShowDialog still has its
 * dialog closed or answered, and the test gets the message texts back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvaTor;
using MelleNor;
using MelleNor.forms;
using MelleNor.Properties;
using Xunit;
using static Tests.MemberExportZip;

namespace Tests
{
    /// <summary>
    /// Hauptfenster: Start, Autorendaten und Ausschreibung (ohne geöffneten Wettbewerb)
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// ruft den Menüeintrag auf, wie der Benutzer ihn wählt (Texte ohne '&amp;')
        /// </summary>
        internal static void Menue(Hauptfenster hf, string menu, string eintrag)
        {
            // Mnemonic '&' characters are removed before comparing. Single throws if the menu or
            // entry is missing or matches more than once.
            ToolStripMenuItem m = hf.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == menu);
            m.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == eintrag).PerformClick();
            // Processes pending messages so the effects of the click are visible before the caller
            // continues.
            Application.DoEvents();
        }

        /// <summary>
        /// führt die Aktion aus; jede modale Meldung wird geschlossen (wie Abbrechen) und ihr Text geliefert,
        /// ein Dateidialog mit dem Pfad datei beantwortet
        /// </summary>
        internal static List<string> MitDialogen(Action aktion, string datei = null)
        {
            // Message texts are collected in the order the dialogs were closed.
            List<string> texte = new List<string>();
            // The text of a message box is read from a non-public field of the WinForms message
            // box form. Other modal forms report their title instead.
            FieldInfo meldung = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // Recursively lists every control below c, children before their own children, so
            // deeply nested combo boxes are found too.
            IEnumerable<Control> Alle(Control c) { return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Alle(k))); }
            // Tick events still fire while a modal dialog runs its own message loop, so every 300
            // ms they reach the dialog even though aktion has not returned. The timer is disposed
            // once aktion returns.
            using (Timer zu = new Timer { Interval = 300 })
            {
                zu.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(m => m.Modal).ToList().ForEach(m =>
                {
                    // A file dialog is recognised by its editable combo box for the file name.
                    ComboBox name = Alle(m).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (datei != null && name != null)
                    {
                        name.Text = datei;
                        ((Button)m.AcceptButton).PerformClick();
                        // An answered file dialog is not added to the returned texts.
                        return;
                    }
                    texte.Add(meldung.DeclaringType.IsInstanceOfType(m) ? (string)meldung.GetValue(m) : m.Text);
                    // Closing without choosing a button counts as cancel.
                    m.Close();
                });
                zu.Start();
                aktion();
            }
            return texte;
        }

        [Fact]
        public void Start_J15_LegtEinstellungenAutorendatenbankUndFehlerprotokollAn()
        {
            string dir = WettbewerbFixture.NeuerOrdner();
            Settings s = Settings.Default;
            // Settings are cleared so that einstellungenSetzen has to derive all of them from the
            // given folder.
            s.BSWDIR = "";
            s.AutorenDB = "";
            s.ERRORLOG = "";
            Program.einstellungenSetzen(dir);
            // The author database and error log are placed in a TALDENO subfolder.
            Assert.Equal(dir + "\\TALDENO\\Autoren.db", s.AutorenDB);
            Assert.Equal(dir + "\\TALDENO\\Fehlerprotokoll.txt", s.ERRORLOG);
            // J15: beide Programmteile schreiben in das Fehlerprotokoll der Einstellung ERRORLOG
            TALDENOWettbewerb.WTBDelegates.WriteToErrorLog("Wettbewerb", new Exception("Fehler A"), false);
            EvvaTorDelegates.WriteToErrorLog("Autoren", new Exception("Fehler B"), false);
            // Both error delegates wrote to the same file named by ERRORLOG.
            string log = File.ReadAllText(s.ERRORLOG);
            Assert.Contains("Fehler A", log);
            Assert.Contains("Fehler B", log);
            using (Hauptfenster hf = new Hauptfenster(s.AutorenDB))
            {
                Assert.True(File.Exists(Path.Combine(dir, "TALDENO", "Autoren.db")));
                // At startup the author tree's container is the only control shown in the content
                // panel.
                Assert.Same(hf.autorenBaum.Parent, hf.panelInhalt.Controls[0]);
            }
        }

        [Fact]
        public void J2_J3_ImportierteAutorenErscheinenInBaumUndListe()
        {
            string dir = WettbewerbFixture.NeuerOrdner();
            // Data: country DE, district 11 with groups 21 and 22, author 31 in group 21 and
            // author 32 in group 22.
            DataTable land = Tabelle("land"), bezirk = Tabelle("bezirk"), gruppe = Tabelle("gruppe"), autor = Tabelle("autor");
            Zeile(land, "LND_ID", "DE", "LND_NAME", "Deutschland");
            Zeile(bezirk, "BEZ_ID", 11, "BEZ_LND_ID", "DE", "BEZ_NR", 5, "BEZ_NAME", "Nord");
            Zeile(gruppe, "GRP_ID", 21, "GRP_BEZ_ID", 11, "GRP_NR", 3, "GRP_NAME", "Blende");
            Zeile(gruppe, "GRP_ID", 22, "GRP_BEZ_ID", 11, "GRP_NR", 4, "GRP_NAME", "Linse");
            Zeile(autor, "AUT_ID", 31, "AUT_GRP_ID", 21, "AUT_NR", 7, "AUT_NAME1", "Berger", "AUT_GEBURTSDATUM", "19700101");
            Zeile(autor, "AUT_ID", 32, "AUT_GRP_ID", 22, "AUT_NR", 8, "AUT_NAME1", "Köhler", "AUT_GEBURTSDATUM", "19800101");
            string zip = Schreiben(dir, land, bezirk, gruppe, autor);

            using (Hauptfenster hf = new Hauptfenster(Path.Combine(dir, "autoren.db")))
            {
                hf.Show();
                ImportTALDENODataForm import = hf.importiereAutorendaten(new[] { zip });
                Control schliessen = import.Controls.Find("btnClose", true)[0];
                DateTime ende = DateTime.Now.AddSeconds(30);
                // Processes messages until the import window shows its close button, for at most
                // 30 seconds. If that time runs out, the test goes on and the asserts below fail.
                while (!schliessen.Visible && DateTime.Now < ende)
                {
                    Application.DoEvents();
                }
                import.Close();
                Application.DoEvents();

                TreeNode de = hf.autorenBaum.Nodes[0];
                Assert.Equal("DE Deutschland", de.Text);
                // Country, then district, then the second group (22), whose only author is Köhler.
                hf.autorenBaum.SelectedNode = de.Nodes[0].Nodes[1];
                Assert.Equal(new[] { "Köhler" }, hf.autorenGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[8].Value));
                hf.autorenBaum.SelectedNode = de.Nodes[0];
                // Selecting the district lists the authors of both its groups.
                Assert.Equal(2, hf.autorenGrid.Rows.Count);
            }
        }

        [Fact]
        public void J5_AusschreibungImHauptfensterUndZurueck()
        {
            using (Hauptfenster hf = new Hauptfenster(Path.Combine(WettbewerbFixture.NeuerOrdner(), "autoren.db")))
            {
                hf.Show();
                // The author panel is kept so the test can check it is shown again after leaving
                // the definition view.
                Control autoren = hf.panelInhalt.Controls[0];
                Menue(hf, "Ansicht", "Ausschreibung");
                WTBDefine define = (WTBDefine)hf.panelInhalt.Controls[0];
                Assert.True(define.Visible);

                // eine Gruppe hinzufügen, speichern und wieder laden
                typeof(WTBDefine).GetField("ERR", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(define, new TALDENOWettbewerb.WriteToWTBErrolog((m, e, s2) => { throw new Exception(m, e); }));
                // Searches the whole control tree by name, so controls inside nested panels are
                // found too.
                Control Feld(Control c, string name) { return c.Controls.Find(name, true)[0]; }
                Feld(define, "tbTitel").Text = "Test";
                Feld(define, "tbKurztitel").Text = "T";
                ((Button)Feld(define, "btnAdd")).PerformClick();
                WTBGruppenPanel panel = Feld(define, "panelGruppen").Controls.OfType<WTBGruppenPanel>().Single();
                Feld(panel, "tbID").Text = "A1";
                Feld(panel, "tbName").Text = "Eisenbahn Datei";
                ((ComboBox)Feld(panel, "comboThema")).SelectedItem = "A";
                Feld(panel, "panelKats").Controls.OfType<CheckBox>().Single(c => c.Text == "3").Checked = true;
                // je Tabelle mehrere neue Zeilen, wie die Bearbeitung sie anlegt: Zeile für neue Einträge aus der letzten Zeile betreten,
                // Zellen bearbeiten, Zeile wechseln; die unvollständige lehnt die Prüfung der Tabelle ab
                void Zeile(string tabelle, params string[] werte)
                {
                    DataGridView dg = (DataGridView)Feld(define, tabelle);
                    dg.CurrentCell = dg[0, dg.NewRowIndex - 1];
                    dg.CurrentCell = dg[0, dg.NewRowIndex];
                    int zeile = dg.CurrentCell.RowIndex;
                    for (int i = 0; i < werte.Length; i++)
                    {
                        dg.CurrentCell = dg[i, zeile];
                        dg.BeginEdit(true);
                        dg.EditingControl.Text = werte[i];
                        dg.EndEdit();
                    }
                    dg.CurrentCell = dg[0, 0];
                }
                string Ids(string tabelle) { return string.Join(",", ((DataGridView)Feld(define, tabelle)).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)); }
                Zeile("dgThemen", "C", "Natur", "2");
                Zeile("dgThemen", "D", "Sport", "3");
                // This topic lacks the count, so it is the incomplete row the table check refuses.
                // It is missing after the reload.
                Zeile("dgThemen", "E", "ohne Anzahl");
                Zeile("dgKats", "6", "Beamer");
                Zeile("dgKats", "7", "Druck");
                Zeile("dgPraemien", "6", "Lob", "6");
                Zeile("dgPraemien", "7", "Sonderpreis", "7");
                string datei = Path.Combine(WettbewerbFixture.NeuerOrdner(), "test.wtb");
                // Saves to the given path directly, without a file dialog.
                typeof(WTBDefine).GetMethod("saveWTB", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(define, new object[] { datei });
                define.ladeDefinition(datei);
                panel = Feld(define, "panelGruppen").Controls.OfType<WTBGruppenPanel>().Single();
                Assert.Equal("A1 Eisenbahn Datei A 3", panel.GruppenID + " " + panel.Gruppenname + " " + panel.ThemaID + " " + string.Join(",", panel.SelectedKatIDs));
                // The trailing comma comes from the empty new-entry row. A and B were already in
                // the definition, C and D were added, and E was rejected.
                Assert.Equal("A,B,C,D,", Ids("dgThemen"));
                Assert.Equal("1,2,3,4,5,6,7,", Ids("dgKats"));
                Assert.Equal("0,1,2,3,4,5,6,7,", Ids("dgPraemien"));
                // After reloading, rows can still be added the same way.
                Zeile("dgThemen", "F", "Makro", "1");
                Assert.Equal("A,B,C,D,F,", Ids("dgThemen"));

                // Speichern mit Fehlern (ohne Kurztitel): nichts geschrieben, die Eingaben bleiben stehen
                Button Knopf(string name) { return (Button)Feld(define, name); }
                Feld(define, "tbTitel").Text = "Geändert";
                Feld(define, "tbKurztitel").Text = "";
                // Saving with an empty short title only shows the error. The file on disk still
                // holds the old title.
                Assert.StartsWith("Fehler in der Ausschreibung:\nKein Kurztitel", MitDialogen(Knopf("btnSave").PerformClick).Single());
                Assert.Equal("Geändert", Feld(define, "tbTitel").Text);
                Assert.Contains("<Titel>Test<", File.ReadAllText(datei));
                // gleicher Dateiname in einem anderen Ordner: dorthin gespeichert, die geladene Datei bleibt
                string kopie = Path.Combine(WettbewerbFixture.NeuerOrdner(), "test.wtb");
                Feld(define, "tbKurztitel").Text = "T";
                // Save As writes to the new folder while the file that was loaded keeps its
                // content.
                MitDialogen(Knopf("btnSaveAs").PerformClick, kopie);
                Assert.Contains("<Titel>Geändert<", File.ReadAllText(kopie));
                Assert.Contains("<Titel>Test<", File.ReadAllText(datei));
                // Speichern unter beginnt im Ordner der Datei; eine ungültige Jurorenzahl wird als 3 gespeichert und angezeigt
                Feld(define, "tbJurorZ").Text = "x";
                string name = Guid.NewGuid() + ".wtb";
                // The dialog gets only a file name, and the file appears in the folder of kopie.
                // This shows that Save As opens in the folder of the current file.
                MitDialogen(Knopf("btnSaveAs").PerformClick, name);
                Assert.Contains("<JurorZ>3<", File.ReadAllText(Path.Combine(Path.GetDirectoryName(kopie), name)));
                Assert.Equal("3", Feld(define, "tbJurorZ").Text);
                // Neu nach dem Laden: Speichern fragt nach der Datei, statt die zuletzt gespeicherte zu überschreiben
                Knopf("btnNew").PerformClick();
                Feld(define, "tbTitel").Text = "Neu";
                Feld(define, "tbKurztitel").Text = "N";
                Knopf("btnAdd").PerformClick();
                panel = Feld(define, "panelGruppen").Controls.OfType<WTBGruppenPanel>().Single();
                Feld(panel, "tbID").Text = "B1";
                Feld(panel, "tbName").Text = "Frei";
                ((ComboBox)Feld(panel, "comboThema")).SelectedItem = "B";
                Feld(panel, "panelKats").Controls.OfType<CheckBox>().Single(c => c.Text == "3").Checked = true;
                string neu = Path.Combine(WettbewerbFixture.NeuerOrdner(), "neu.wtb");
                // After New, Save opens a file dialog. The test answers it with a new path, and
                // kopie keeps its content.
                MitDialogen(Knopf("btnSave").PerformClick, neu);
                Assert.Contains("<Titel>Neu<", File.ReadAllText(neu));
                Assert.Contains("<Titel>Geändert<", File.ReadAllText(kopie));

                ((Button)define.Controls.Find("btnExit", true)[0]).PerformClick();
                // Leaving the definition view brings back the author panel as the only content.
                Assert.Same(autoren, hf.panelInhalt.Controls.Cast<Control>().Single());
            }
        }
    }
}
