/*
 * Main window of the jury program. A single content panel switches between the views for authors,
 * the call for entries, jury groups, judging and statistics. The competition and output menus are
 * enabled only while a competition is open. Opening a .wtb file reads its definition, closes the
 * previous competition's databases, creates any missing jury groups and loads them with their
 * rounds into jurygroups. The judging view rebuilds its rating table on every change of group,
 * round or filter and stores each edited cell in the database at once. Menu and button actions go
 * through mitFehlerprotokoll, which logs exceptions and shows them instead of letting them leave
 * the event handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvvaTor;
using TALDENOWettbewerb;
using MelleNor.data;
using MelleNor.forms.sub;
using MelleNor.ausgaben;
using MelleNor.Properties;

namespace MelleNor.forms
{
    /// <summary>
    /// Hauptfenster des Juryprogramms: Menü und die Ansichten Autoren, Ausschreibung, Jurygruppen, Jurierung und Statistik
    /// </summary>
    public class Hauptfenster : Form
    {
        /// <summary>
        /// Author database, shared by the author view, the imports, the jury groups and the judging
        /// windows.
        /// </summary>
        private TALDENOData taldeno;
        /// <summary>
        /// Null until a competition is opened. menueAktualisieren enables menus based on this
        /// field.
        /// </summary>
        internal Wettbewerb wtb;
        /// <summary>
        /// Kept in the order of the JURYGROUPS query, and cbJurygruppe lists its items in the same
        /// order. A combo index is therefore used directly as an index into this list.
        /// </summary>
        internal List<WTBJuryGroup> jurygroups = new List<WTBJuryGroup>();

        // Einstellungen der Jurierung, solange das Programm läuft
        private JuryParameterClass juryParameter = new JuryParameterClass();
        internal WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        private MenuStrip menu;
        internal ToolStripMenuItem menuDatei;
        private ToolStripMenuItem menuWettbewerb;
        private ToolStripMenuItem menuAusgaben;
        /// <summary>
        /// Menu items for recently opened competitions. They are remembered so they can be removed
        /// before the list is rebuilt.
        /// </summary>
        private List<ToolStripItem> zuletztGeoeffnet = new List<ToolStripItem>();
        internal Panel panelInhalt;
        /// <summary>
        /// The view that was removed when the call for entries was shown. It is restored by
        /// programmEreignis.
        /// </summary>
        private Control vorherigeAnsicht;

        // Autoren
        internal TALDENOTree autorenBaum;
        internal TALDENOAutorGrid autorenGrid;

        // Jurierung
        private ComboBox cbJurygruppe;
        internal ComboBox cbDurchgang;
        internal CheckBox checkNurAnnahmen;
        private Panel panelTabelle;
        internal JuryWertungstabelle tabelle;

        // Statistik
        private WTBStatistik statistik;
        private AutorSelectCombo autorAuswahl;
        internal CheckBox checkClipping;
        internal NumericUpDown numClipping;

        /// <summary>
        /// InitializeComponent must run first, because zuletztGeoeffnetAnzeigen inserts into
        /// menuDatei and menueAktualisieren sets the menus it creates. The second argument of
        /// TALDENOData tells it whether the database file is missing.
        /// </summary>
        public Hauptfenster(string autorenDB)
        {
            InitializeComponent();
            taldeno = new TALDENOData(autorenDB, !File.Exists(autorenDB));
            zuletztGeoeffnetAnzeigen();
            menueAktualisieren();
            zeigeAutoren();
        }

        #region Autoren

        /// <summary>
        /// liest Autorendaten aus Exportdateien (zip) ein; nach dem Schließen des Importfensters werden die Daten neu gelesen
        /// </summary>
        public ImportTALDENODataForm importiereAutorendaten(string[] dateien)
        {
            // Shown non-modal. The author data is read again when the window closes, whether or
            // not the import succeeded.
            ImportTALDENODataForm import = new ImportTALDENODataForm(taldeno, dateien);
            import.FormClosed += delegate { autorendatenNeuLesen(); };
            import.Show(this);
            return import;
        }

        private void autorendatenNeuLesen()
        {
            try
            {
                taldeno.readTALDENOData();
                // The author view may have been replaced, and its controls disposed, while the
                // import ran. In that case only the data is reread.
                if (autorenBaum != null && !autorenBaum.IsDisposed)
                {
                    autorenGrid.clear();
                    autorenBaum.fillTree();
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Einlesen der Autorendaten", ex, true);
            }
        }

        /// <summary>
        /// The grid is added before the tree. WinForms docks controls in reverse order of addition,
        /// so the tree takes its left strip first and the grid fills the rest. fillTree runs only
        /// after the view is placed in the panel.
        /// </summary>
        public void zeigeAutoren()
        {
            Panel ansicht = new Panel();
            autorenGrid = new TALDENOAutorGrid();
            autorenGrid.Dock = DockStyle.Fill;
            autorenGrid.BackgroundColor = Color.WhiteSmoke;
            autorenBaum = new TALDENOTree(taldeno);
            autorenBaum.Dock = DockStyle.Left;
            autorenBaum.Width = 320;
            autorenBaum.BackColor = Color.WhiteSmoke;
            autorenBaum.TALDENOTreeSelectionChangedHandler = new OnTALDENOTreeSelectionChanged(autorenBaum_Auswahl);
            ansicht.Controls.Add(autorenGrid);
            ansicht.Controls.Add(autorenBaum);
            zeigeAnsicht(ansicht);
            autorenBaum.fillTree();
        }

        /// <summary>
        /// The most specific selection wins: group before district before country. If all three are
        /// null the grid stays unchanged.
        /// </summary>
        private void autorenBaum_Auswahl(object sender, TALDENODataEvent e)
        {
            if (e.Gruppe != null)
                autorenGrid.showAutoren(taldeno.getAutorenByGruppenID(e.Gruppe.ID));
            else if (e.Bezirk != null)
                autorenGrid.showAutoren(taldeno.getAutorenByBezirkID(e.Bezirk.ID));
            else if (e.Land != null)
                autorenGrid.showAutoren(taldeno.getAutorenByLandID(e.Land.ID));
        }

        #endregion

        #region Ausschreibung

        /// <summary>
        /// zeigt die Ausschreibung im Hauptfenster; beim Schließen erscheint die vorherige Ansicht wieder
        /// </summary>
        public WTBDefine zeigeAusschreibung()
        {
            vorherigeAnsicht = null;
            if (panelInhalt.Controls.Count > 0)
            {
                // The current view is only removed from the panel, not disposed, so
                // programmEreignis can put it back.
                vorherigeAnsicht = panelInhalt.Controls[0];
                panelInhalt.Controls.Clear();
            }
            WTBDefine define = new WTBDefine(new TALDENOProgrammEventHandler(programmEreignis));
            // TopLevel must be false before the form can be added as a child control of
            // panelInhalt.
            define.TopLevel = false;
            define.WindowState = FormWindowState.Normal;
            define.Dock = DockStyle.Fill;
            panelInhalt.Controls.Add(define);
            define.Show();
            return define;
        }

        /// <summary>
        /// The type of event is not examined. Any program event restores the previous view, or
        /// shows the authors if there was none.
        /// </summary>
        private void programmEreignis(TALDENOProgrammEvent e)
        {
            if (vorherigeAnsicht != null)
                panelInhalt.Controls.Add(vorherigeAnsicht);
            else
                zeigeAutoren();
        }

        #endregion

        #region Wettbewerb und Jurygruppen

        /// <summary>
        /// öffnet den Wettbewerb der .wtb-Datei mit Bilder.db und Bildern ihres Ordners
        /// </summary>
        public void oeffneWettbewerb(string datei)
        {
            // The new definition is read before anything is closed, so a failed read leaves the
            // current competition open.
            Wettbewerb neu = new WTBXml().readDefinition(datei);
            // vorher schließen: oeffnen legt Autoren.db im Wettbewerbsordner neu an
            if (wtb != null)
            {
                wtb.Sqlite.close();
                wtb.LocalTALDENO.CloseDB();
            }
            neu.oeffnen(Path.GetDirectoryName(datei), taldeno);
            wtb = neu;
            Text = "TALDENO Jury - " + wtb.Titel;
            merkeWettbewerb(wtb.Titel, datei);
            // The groups can only be read after oeffnen, because they come from the new
            // competition's database. The menus and the group view follow once jurygroups is
            // filled.
            leseJurygruppen();
            menueAktualisieren();
            zeigeJurygruppen();
        }

        /// <summary>
        /// legt fehlende Jurygruppen an (je Wettbewerbsgruppe, mit Jugend getrennt nach Erwachsenen und Jugend) und liest alle
        /// </summary>
        private void leseJurygruppen()
        {
            // This ordering fixes the order of jurygroups and therefore the meaning of combo
            // indexes in the judging view.
            string sql = "select * from JURYGROUPS order by JURY_GROUPID, JURY_AUTGRP";
            DataTable dt = wtb.Sqlite.executeQuery(sql);
            // With youth entries, each competition group gets two jury groups (adults and youth);
            // otherwise it gets one for all.
            Wettbewerb.Autorgruppe[] autorgruppen = wtb.hasJugend
                ? new Wettbewerb.Autorgruppe[] { Wettbewerb.Autorgruppe.erwachsene, Wettbewerb.Autorgruppe.jugend }
                : new Wettbewerb.Autorgruppe[] { Wettbewerb.Autorgruppe.alle };
            foreach (WTBGruppe g in wtb.WtbGruppen)
            {
                foreach (Wettbewerb.Autorgruppe ag in autorgruppen)
                {
                    // Single quotes are doubled for the DataTable.Select expression: the ID A'1
                    // becomes 'A''1'.
                    string filter = "JURY_GROUPID='" + g.ID.Replace("'", "''") + "'";
                    // Without youth entries only the group ID is compared, so an existing row for
                    // that group counts whatever its author group.
                    if (wtb.hasJugend)
                        filter += " AND JURY_AUTGRP=" + (int)ag;
                    // dt is read once before any insert. Each pair of group and author group is
                    // checked only once per call, so no duplicates are created within the call.
                    if (dt.Select(filter).Length == 0)
                    {
                        WTBJuryGroup neu = new WTBJuryGroup(wtb, taldeno, g.ID);
                        neu.AutorGruppe = ag;
                        neu.save();
                    }
                }
            }
            jurygroups.Clear();
            // The query runs again so that groups saved just above are included. Each group reads
            // its rounds before it is added.
            foreach (DataRow row in wtb.Sqlite.executeQuery(sql).Rows)
            {
                WTBJuryGroup group = new WTBJuryGroup(wtb, taldeno, row);
                group.readLoops();
                jurygroups.Add(group);
            }
        }

        public void zeigeJurygruppen()
        {
            FlowLayoutPanel ansicht = new FlowLayoutPanel();
            ansicht.FlowDirection = FlowDirection.TopDown;
            ansicht.WrapContents = false;
            ansicht.AutoScroll = true;
            ansicht.BackColor = Color.Gainsboro;
            ansicht.Padding = new Padding(10);
            Label titel = neuesLabel(wtb.Titel + " - Jurygruppen und Startnummern");
            titel.Font = new Font(Font, FontStyle.Bold);
            ansicht.Controls.Add(titel);
            foreach (WTBJuryGroup group in jurygroups)
                ansicht.Controls.Add(new JurygroupStartinfo(group, taldeno));
            zeigeAnsicht(ansicht);
        }

        /// <summary>
        /// nimmt den Wettbewerb als ersten in die Liste der zuletzt geöffneten (WTB_NAME1..4, WTB_FILE1..4)
        /// </summary>
        private void merkeWettbewerb(string name, string datei)
        {
            // Builds the new recent list: this competition first, then the old slots 1 to 4,
            // skipping empty slots and the same file. Only the first four entries are written
            // back. Opening the file from slot 3 gives new, old 1, old 2, old 4. A file not yet in
            // the list pushes old slot 4 out.
            Settings s = Settings.Default;
            List<string[]> liste = new List<string[]>();
            liste.Add(new string[] { name, datei });
            for (int i = 1; i <= 4; i++)
            {
                string f = (string)s["WTB_FILE" + i];
                if (f.Length > 0 && f != datei)
                    liste.Add(new string[] { (string)s["WTB_NAME" + i], f });
            }
            for (int i = 1; i <= 4; i++)
            {
                // Slots beyond the list are cleared with empty strings. The settings themselves
                // are saved only when the window closes.
                s["WTB_NAME" + i] = i <= liste.Count ? liste[i - 1][0] : "";
                s["WTB_FILE" + i] = i <= liste.Count ? liste[i - 1][1] : "";
            }
            zuletztGeoeffnetAnzeigen();
        }

        private void zuletztGeoeffnetAnzeigen()
        {
            // The old entries are removed first so the rebuilt entries do not appear twice.
            foreach (ToolStripItem item in zuletztGeoeffnet)
                menuDatei.DropDownItems.Remove(item);
            zuletztGeoeffnet.Clear();
            for (int i = 1; i <= 4; i++)
            {
                string datei = (string)Settings.Default["WTB_FILE" + i];
                if (datei.Length == 0)
                    continue;
                ToolStripMenuItem item = new ToolStripMenuItem(i + " " + Settings.Default["WTB_NAME" + i]);
                item.ToolTipText = datei;
                // datei is declared inside the loop, so each menu item captures its own path.
                item.Click += mitFehlerprotokoll(delegate { oeffneWettbewerb(datei); }, "Fehler beim Öffnen des Wettbewerbs");
                // Index 0 is "Wettbewerb öffnen", so the entries follow it in slot order 1 to 4.
                menuDatei.DropDownItems.Insert(zuletztGeoeffnet.Count + 1, item);
                zuletztGeoeffnet.Add(item);
            }
        }

        #endregion

        #region Jurierung

        private WTBJuryGroup AktiveGruppe
        {
            get { return cbJurygruppe.SelectedIndex < 0 ? null : jurygroups[cbJurygruppe.SelectedIndex]; }
        }

        private WTBJuryLoop AktiverDurchgang
        {
            // The round combo lists AktiveGruppe.Loops in order, so its index maps straight into
            // that list.
            get { return AktiveGruppe == null || cbDurchgang.SelectedIndex < 0 ? null : AktiveGruppe.Loops[cbDurchgang.SelectedIndex]; }
        }

        /// <summary>
        /// Auswahl von Jurygruppe und Durchgang mit der Wertungstabelle des Durchgangs
        /// </summary>
        public void zeigeJurierung()
        {
            Panel ansicht = new Panel();
            cbJurygruppe = new ComboBox();
            cbJurygruppe.DropDownStyle = ComboBoxStyle.DropDownList;
            cbJurygruppe.Width = 240;
            foreach (WTBJuryGroup g in jurygroups)
                cbJurygruppe.Items.Add(g.WtbGruppe.ID + " " + g.WtbGruppe.Name + " " + g.AutorGruppeString);
            cbDurchgang = new ComboBox();
            cbDurchgang.DropDownStyle = ComboBoxStyle.DropDownList;
            checkNurAnnahmen = new CheckBox();
            checkNurAnnahmen.Text = "nur Annahmen";
            checkNurAnnahmen.AutoSize = true;
            FlowLayoutPanel leiste = neueLeiste();
            leiste.Controls.AddRange(new Control[] { neuesLabel("Jurygruppe"), cbJurygruppe, neuesLabel("Durchgang"), cbDurchgang, checkNurAnnahmen,
                neuerButton("Jurieren", delegate { oeffneJurierung(); }),
                neuerButton("Neuer Durchgang", delegate { durchgangAnlegen(); }),
                neuerButton("Startliste", delegate { if (AktiverDurchgang != null) new JuryLoopStartlistePrint(AktiverDurchgang).preview(); }),
                neuerButton("Auswahlliste", delegate { auswahllisteDrucken(); }) });
            panelTabelle = new Panel();
            panelTabelle.Dock = DockStyle.Fill;
            // The panel is added before the toolbar for the same reason as in zeigeAutoren: the
            // toolbar docks to the top first and the table fills the rest.
            ansicht.Controls.Add(panelTabelle);
            ansicht.Controls.Add(leiste);
            // The handlers are attached before the first group is selected, so that selection
            // loads the rounds and the table.
            cbJurygruppe.SelectedIndexChanged += mitFehlerprotokoll(durchgaengeAnzeigen, "Fehler beim Lesen der Durchgänge");
            cbDurchgang.SelectedIndexChanged += mitFehlerprotokoll(zeigeWertungstabelle, "Fehler beim Lesen der Wertungen");
            checkNurAnnahmen.CheckedChanged += mitFehlerprotokoll(zeigeWertungstabelle, "Fehler beim Lesen der Wertungen");
            zeigeAnsicht(ansicht);
            if (jurygroups.Count > 0)
                cbJurygruppe.SelectedIndex = 0;
        }

        /// <summary>
        /// Selecting the last round fires SelectedIndexChanged, which builds the table. If the
        /// group has no rounds, the table is cleared by calling zeigeWertungstabelle directly.
        /// </summary>
        private void durchgaengeAnzeigen()
        {
            cbDurchgang.Items.Clear();
            foreach (WTBJuryLoop loop in AktiveGruppe.Loops)
                cbDurchgang.Items.Add(loop.Nr + ". Durchgang");
            if (cbDurchgang.Items.Count > 0)
                cbDurchgang.SelectedIndex = cbDurchgang.Items.Count - 1;
            else
                zeigeWertungstabelle();
        }

        /// <summary>
        /// zeigt die Wertungen und Auszeichnungen des gewählten Durchgangs zum Bearbeiten
        /// </summary>
        private void zeigeWertungstabelle()
        {
            // Old tables are disposed, not only removed, so their event handlers and resources go
            // with them.
            while (panelTabelle.Controls.Count > 0)
                panelTabelle.Controls[0].Dispose();
            // tabelle stays null while no round is selected.
            tabelle = null;
            WTBJuryLoop loop = AktiverDurchgang;
            if (loop == null)
                return;
            // Auszeichnungen liest die Wertung aus den Bildern der Gruppe
            loop.Jurygroup.readBilder();
            loop.readWertungen();
            // ihr ValuesChangedEventhandler kommt unter Mono nie (kein RowValidated), gespeichert wird bei jeder Zelländerung
            tabelle = new JuryWertungstabelle(wtb, delegate { });
            tabelle.NurAnnahmen = checkNurAnnahmen.Checked;
            tabelle.Dock = DockStyle.Fill;
            tabelle.BackgroundColor = Color.WhiteSmoke;
            // The double-click handler is attached before the table is filled. updateTable does
            // not trigger it, since it needs a user action.
            tabelle.CellDoubleClick += tabelle_CellDoubleClick;
            panelTabelle.Controls.Add(tabelle);
            tabelle.updateTable(loop);
            // nach den Handlern der Tabelle, die die Wertung ändern
            tabelle.CellValueChanged += tabelle_CellValueChanged;
        }

        /// <summary>
        /// speichert die geänderte Wertung (WERTE, im letzten Durchgang mit der Auszeichnung in BILDER.PRAEMIE_ID)
        /// </summary>
        private void tabelle_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Cell 0 of the row holds the image ID. saveSQL writes the round's values and, in the
            // last round, also the award in BILDER.
            try
            {
                wtb.Sqlite.executeCommand(AktiverDurchgang.getWertung((long)tabelle.Rows[e.RowIndex].Cells[0].Value).saveSQL());
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Speichern der Wertung", ex, true);
            }
        }

        private void tabelle_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only read-only columns open the image, so a double click on an editable rating
                // cell stays an edit. A row index below 0 is the header row.
                if (e.RowIndex >= 0 && tabelle.Columns[e.ColumnIndex].ReadOnly)
                    zeigeBild((long)tabelle.Rows[e.RowIndex].Cells[0].Value);
            }
            catch (Exception ex)
            {
                ERR("Fehler bei der Bildanzeige", ex, true);
            }
        }

        internal Bildanzeige zeigeBild(long bildid)
        {
            // The image is looked up in the group currently selected in the combo box.
            WTBBild bild = AktiveGruppe.getBildByID(bildid);
            // Image.FromFile übergibt den Pfad an GDI+, dort gilt MONO_IOMAP nicht
            Bildanzeige anzeige = new Bildanzeige(bild.FullDateiname.Replace('\\', Path.DirectorySeparatorChar), bild.Bildnummer + "  " + bild.Titel, delegate { });
            anzeige.Show(this);
            return anzeige;
        }

        /// <summary>
        /// öffnet die Jurierung des gewählten Durchgangs; nach dem Schließen wird die Wertungstabelle neu gelesen
        /// </summary>
        public JuryPerform oeffneJurierung()
        {
            // Returns null and opens nothing when no round is selected.
            if (AktiverDurchgang == null)
                return null;
            // The same juryParameter object is passed to every judging window, so its settings
            // carry over for as long as the program runs.
            JuryPerform jury = new JuryPerform(juryParameter, AktiverDurchgang, taldeno, new WTBFensterDelegate(jurierungEreignis));
            jury.Show();
            return jury;
        }

        private void jurierungEreignis(WTBFensterEvent ev)
        {
            // Reacts only to closing, and only while the judging view still exists. After a switch
            // to another view, panelTabelle has been disposed.
            if (ev.Fensterereignis == WTBFensterEvent.Fensterevent.closed && !panelTabelle.IsDisposed)
                zeigeWertungstabelle();
        }

        private void durchgangAnlegen()
        {
            // A new round is only offered when a round is already selected in the combo box.
            if (AktiverDurchgang == null)
                return;
            DurchgangDialog dialog = new DurchgangDialog(wtb.JurorZ, true);
            if (dialog.ShowDialog(this) == DialogResult.OK)
                neuerDurchgang(dialog.Mindestsumme, dialog.Mindestwertung);
        }

        /// <summary>
        /// legt für die gewählte Jurygruppe einen neuen Durchgang mit den Werken ab der Mindestsumme an
        /// </summary>
        public WTBJuryLoop neuerDurchgang(long minsumme, long minwertung)
        {
            WTBJuryGroup group = AktiveGruppe;
            // durchgaengeAnzeigen then selects the new last round, which rebuilds the table.
            group.addNewLoop(minsumme, minwertung);
            durchgaengeAnzeigen();
            return group.LastLoop;
        }

        private void auswahllisteDrucken()
        {
            if (AktiverDurchgang == null)
                return;
            // Without the rating field, only the minimum sum is used; it is cast to int for the
            // print.
            DurchgangDialog dialog = new DurchgangDialog(wtb.JurorZ, false);
            if (dialog.ShowDialog(this) == DialogResult.OK)
                new JuryGroupAuswahlstartlistePrint(AktiverDurchgang, (int)dialog.Mindestsumme).preview();
        }

        #endregion

        #region Statistik und Ausgaben

        public void zeigeStatistik()
        {
            // A new statistics object is built on every call, so it reflects the current ratings.
            statistik = new WTBStatistik(wtb);
            // The reference date passed to the author selection is EDatum moved back by JAge
            // years.
            autorAuswahl = new AutorSelectCombo(wtb.LocalTALDENO, wtb.EDatum.AddYears(-wtb.JAge));
            checkClipping = new CheckBox();
            checkClipping.Text = "Gruppenpunkte nur aus den besten";
            checkClipping.AutoSize = true;
            numClipping = new NumericUpDown();
            numClipping.Width = 50;
            // The clipping starts at 5. Its range is the control's default of 0 to 100.
            numClipping.Value = 5;
            FlowLayoutPanel leiste = neueLeiste();
            leiste.Height = 108;
            leiste.WrapContents = true;
            leiste.Controls.AddRange(new Control[] { autorAuswahl, checkClipping, numClipping, neuesLabel("Autoren"),
                neuerButton("Listen exportieren", delegate { new WTBCSVExport(statistik, punkteFilter()); }),
                neuerButton("Tabelle exportieren", delegate { tabelleExportieren(); }) });
            // The author selection takes the whole first row. The checkbox, number and buttons
            // wrap to the next row.
            leiste.SetFlowBreak(autorAuswahl, true);
            StatistikRTF rtf = new StatistikRTF(statistik);
            rtf.ReadOnly = true;
            rtf.BackColor = Color.WhiteSmoke;
            rtf.Dock = DockStyle.Fill;
            Panel ansicht = new Panel();
            ansicht.Controls.Add(rtf);
            ansicht.Controls.Add(leiste);
            zeigeAnsicht(ansicht);
        }

        /// <summary>
        /// Filter für Punktelisten aus Autorenauswahl und Clipping
        /// </summary>
        internal PunkteFilter punkteFilter()
        {
            // An empty string or -1 stands for "no selection" at that level.
            PunkteFilter filter = new PunkteFilter();
            filter.landid = autorAuswahl.akLand != null ? autorAuswahl.akLand.ID : "";
            filter.bezid = autorAuswahl.akBezirk != null ? autorAuswahl.akBezirk.ID : -1;
            filter.grpid = autorAuswahl.akGruppe != null ? autorAuswahl.akGruppe.ID : -1;
            filter.autid = autorAuswahl.akAutor != null ? autorAuswahl.akAutor.ID : -1;
            filter.clipping = checkClipping.Checked;
            filter.clippvalue = (int)numClipping.Value;
            return filter;
        }

        private void tabelleExportieren()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "XML-Tabelle (*.xml)|*.xml";
            dialog.InitialDirectory = wtb.Pfad;
            dialog.FileName = "Statistik.xml";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                exportiereTabelle(dialog.FileName);
        }

        /// <summary>
        /// schreibt Statistik und Ranglisten als eine Tabellen-Arbeitsmappe (XML)
        /// </summary>
        public void exportiereTabelle(string datei)
        {
            // Errors are caught and logged inside XMLWorkbook, so none reach the button handler.
            new XMLWorkbook(statistik, punkteFilter(), datei);
        }

        public PrintformEtiketten zeigeEtiketten()
        {
            // Uses its own statistics object, so labels can be printed without opening the
            // statistics view first.
            PrintformEtiketten etiketten = new PrintformEtiketten(wtb, taldeno, new WTBStatistik(wtb));
            etiketten.Show(this);
            return etiketten;
        }

        #endregion

        #region Fenster

        /// <summary>
        /// The previous view is disposed. Only the call for entries keeps an old view, by removing
        /// it from the panel before this can run.
        /// </summary>
        private void zeigeAnsicht(Control ansicht)
        {
            while (panelInhalt.Controls.Count > 0)
                panelInhalt.Controls[0].Dispose();
            ansicht.Dock = DockStyle.Fill;
            panelInhalt.Controls.Add(ansicht);
        }

        private void menueAktualisieren()
        {
            menuWettbewerb.Enabled = wtb != null;
            menuAusgaben.Enabled = wtb != null;
        }

        /// <summary>
        /// Ereignisbehandlung, die Fehler protokolliert und dem Benutzer zeigt
        /// </summary>
        private EventHandler mitFehlerprotokoll(MethodInvoker aktion, string fehlertext)
        {
            // The returned handler ignores sender and arguments. Its message starts with the given
            // text, followed by the exception message.
            return delegate (object sender, EventArgs e)
            {
                try
                {
                    aktion();
                }
                catch (Exception ex)
                {
                    ERR(fehlertext + "\n" + ex.Message, ex, true);
                }
            };
        }

        private void wettbewerbWaehlen()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Wettbewerb öffnen";
            dialog.Filter = "WTB-Dateien (*.wtb)|*.wtb";
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (dialog.ShowDialog(this) == DialogResult.OK)
                oeffneWettbewerb(dialog.FileName);
        }

        private void autorendatenWaehlen()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Autorendaten importieren";
            dialog.Filter = "Autorendaten (*.zip)|*.zip";
            dialog.Multiselect = true;
            dialog.InitialDirectory = Settings.Default.LastDataImportPath;
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // The folder of the first selected file is remembered and also passed to the EvvaTor
            // settings.
            Settings.Default.LastDataImportPath = Path.GetDirectoryName(dialog.FileNames[0]);
            EvvaTorSettings.setLastDataImportDir(Settings.Default.LastDataImportPath);
            importiereAutorendaten(dialog.FileNames);
        }

        private Label neuesLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Margin = new Padding(6, 8, 3, 0);
            return label;
        }

        private Button neuerButton(string text, MethodInvoker aktion)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.BackColor = Color.WhiteSmoke;
            button.FlatStyle = FlatStyle.Popup;
            button.Click += mitFehlerprotokoll(aktion, "Fehler bei " + text);
            return button;
        }

        private FlowLayoutPanel neueLeiste()
        {
            FlowLayoutPanel leiste = new FlowLayoutPanel();
            leiste.Dock = DockStyle.Top;
            leiste.Height = 36;
            leiste.WrapContents = false;
            leiste.BackColor = Color.Gainsboro;
            leiste.Padding = new Padding(4);
            return leiste;
        }

        private void Hauptfenster_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are written to disk only here, including the recent list and the import
            // folder.
            Settings.Default.Save();
        }

        /// <summary>
        /// The order of the Datei items matters: zuletztGeoeffnetAnzeigen inserts the recent
        /// entries from index 1 onward, directly after the first item.
        /// </summary>
        private void InitializeComponent()
        {
            this.menu = new MenuStrip();
            this.panelInhalt = new Panel();
            this.menuDatei = new ToolStripMenuItem("&Datei");
            this.menuDatei.DropDownItems.Add("Wettbewerb &öffnen ...", null, mitFehlerprotokoll(wettbewerbWaehlen, "Fehler beim Öffnen des Wettbewerbs"));
            this.menuDatei.DropDownItems.Add(new ToolStripSeparator());
            this.menuDatei.DropDownItems.Add("&Autorendaten importieren ...", null, mitFehlerprotokoll(autorendatenWaehlen, "Fehler beim Import der Autorendaten"));
            this.menuDatei.DropDownItems.Add("Jury-Datenbank &konvertieren ...", null, mitFehlerprotokoll(delegate { new WTBConvert().Show(this); }, "Fehler beim Konvertieren"));
            this.menuDatei.DropDownItems.Add(new ToolStripSeparator());
            this.menuDatei.DropDownItems.Add("&Beenden", null, delegate { Close(); });
            ToolStripMenuItem menuAnsicht = new ToolStripMenuItem("&Ansicht");
            menuAnsicht.DropDownItems.Add("&Autoren", null, mitFehlerprotokoll(zeigeAutoren, "Fehler beim Anzeigen der Autoren"));
            menuAnsicht.DropDownItems.Add("Aus&schreibung", null, mitFehlerprotokoll(delegate { zeigeAusschreibung(); }, "Fehler beim Öffnen der Ausschreibung"));
            this.menuWettbewerb = new ToolStripMenuItem("&Wettbewerb");
            this.menuWettbewerb.DropDownItems.Add("&Jurygruppen", null, mitFehlerprotokoll(zeigeJurygruppen, "Fehler beim Anzeigen der Jurygruppen"));
            this.menuWettbewerb.DropDownItems.Add("J&urierung", null, mitFehlerprotokoll(zeigeJurierung, "Fehler beim Anzeigen der Jurierung"));
            this.menuWettbewerb.DropDownItems.Add("&Statistik", null, mitFehlerprotokoll(zeigeStatistik, "Fehler beim Erstellen der Statistik"));
            this.menuAusgaben = new ToolStripMenuItem("A&usgaben");
            this.menuAusgaben.DropDownItems.Add("&Präsentation (HTML)", null, mitFehlerprotokoll(delegate { new WTBPresentationExport(wtb, taldeno); }, "Fehler beim Export"));
            this.menuAusgaben.DropDownItems.Add("&Etiketten drucken", null, mitFehlerprotokoll(delegate { zeigeEtiketten(); }, "Fehler beim Etikettendruck"));
            this.menu.Items.AddRange(new ToolStripItem[] { this.menuDatei, menuAnsicht, this.menuWettbewerb, this.menuAusgaben });
            this.menu.BackColor = Color.Gainsboro;
            this.panelInhalt.Dock = DockStyle.Fill;
            this.panelInhalt.BackColor = Color.Gainsboro;
            this.Controls.Add(this.panelInhalt);
            this.Controls.Add(this.menu);
            this.MainMenuStrip = this.menu;
            this.BackColor = Color.Gainsboro;
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ClientSize = new Size(1100, 720);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TALDENO Jury";
            this.FormClosed += new FormClosedEventHandler(this.Hauptfenster_FormClosed);
        }

        #endregion
    }
}
