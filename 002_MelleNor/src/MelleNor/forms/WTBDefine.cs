/*
 * Edits a competition definition: the title fields, four dates, the juror count and an optional
 * youth age limit, plus three grids bound to the theme, category and award lists and a panel of
 * jury-group panels. Either constructor starts from built-in defaults or a loaded file, and the
 * fill methods bind each grid and attach its handlers exactly once per grid. While the user edits,
 * a per-grid flag marks the single pending user-added row. Changes to themes or categories push
 * the current ID lists into every group panel. Saving copies the controls into wtb, checks them,
 * sorts the lists and writes the file through WTBXml; a plain save then reloads that file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;

using TALDENOWettbewerb;
using EvvaTor;
using MelleNor.forms.sub;
using TALDENOWettbewerb.data;

namespace MelleNor.forms {
    public partial class WTBDefine : Form {

        // Ausprägung
        public enum WtbDefineAction { neu, edit }
        // die Filenamen
        private string wtbfilename = "";    // nur der Filename
        /// <summary>
        /// Empty until a file has been loaded or chosen for saving; btnSave_Click asks for a name
        /// while it is shorter than two characters.
        /// </summary>
        private string wtbfullname = "";    // mit Pfad

        // Errorlog
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog( WTBDelegates.WriteToErrorLog );

        /// <summary>
        /// Receives the closing event from btnExit_Click after the form has been removed from its
        /// parent.
        /// </summary>
        private TALDENOProgrammEventHandler programHandler;

        /// <summary>
        /// Starts a new definition from the built-in defaults. Any exception is passed to ERR
        /// instead of escaping, so the form can still be shown half-initialised.
        /// </summary>
        public WTBDefine( TALDENOProgrammEventHandler programHandler ) {
            try {
                InitializeComponent();

                this.programHandler = programHandler;

                this.alignCenter = new DataGridViewCellStyle();
                this.alignCenter.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.alignRight = new DataGridViewCellStyle();
                this.alignRight.Alignment = DataGridViewContentAlignment.MiddleRight;

                // erst mal Standardwerte
                this.neueAusschreibung();
            }
            catch ( Exception e ) {
                ERR( "Fehler\n" + e.ToString(), e, true );
            }
        }

        /// <summary>
        /// Either loads the defaults or opens the file dialog, depending on action. When the dialog
        /// is cancelled, ladeDefinition returns without creating wtb or the three lists.
        /// </summary>
        public WTBDefine( TALDENOProgrammEventHandler programHandler, WtbDefineAction action ) {
            try {
                InitializeComponent();

                this.programHandler = programHandler;

                this.alignCenter = new DataGridViewCellStyle();
                this.alignCenter.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.alignRight = new DataGridViewCellStyle();
                this.alignRight.Alignment = DataGridViewContentAlignment.MiddleRight;

                // erst mal Standardwerte
                if ( action == WtbDefineAction.neu ) {
                    this.neueAusschreibung();
                }
                else {
                    this.ladeDefinition();
                }
            }
            catch ( Exception e ) {
                ERR( "Fehler\n" + e.ToString(), e, true );
            }
        }

        /// <summary>
        /// Number of categories currently held in the bound list, including a row the user is still
        /// entering.
        /// </summary>
        public int _KatZ {
            get {
                return kats.Count;
            }
        }

        /// <summary>
        /// Number of themes currently held in the bound list.
        /// </summary>
        public int _THZ {
            get {
                return themen.Count;
            }
        }

        /// <summary>
        /// Replaces wtb and all three lists with new objects. A fresh wtb has an empty ID, so the
        /// first save generates one.
        /// </summary>
        public void neueAusschreibung() {
            try {
                wtb = new Wettbewerb();

                // Themen anlegen
                themen = new WTBThemen();
                // Themes are built with an ID, a name, a count and an empty category list. The
                // count of 3 passes the nonzero check that dgThemen_RowValidating applies to new
                // rows.
                themen.Add( new WTBThema( "A", "Eisenbahn", 3, new List<WTBKategorie>() ) );
                themen.Add( new WTBThema( "B", "Frei", 3, new List<WTBKategorie>() ) );

                // Kategorien anlegen
                kats = new WTBKategorien();
                kats.Add( new WTBKategorie( "1", "Papier S/W", false ) );
                kats.Add( new WTBKategorie( "2", "Papier Farbe", false ) );
                // Only the third category sets the flag shown in the grid column headed "Datei!".
                kats.Add( new WTBKategorie( "3", "Datei", true ) );
                kats.Add( new WTBKategorie( "4", "Dia", false ) );
                kats.Add( new WTBKategorie( "5", "Diaporama", false ) );

                // Prämien
                praemien = new WTBPraemien();
                // Award ID 0 is present by default, although dgPraemien_RowValidating rejects ID
                // 0. That check only applies to a row the user is adding, so this entry stays.
                praemien.Add( new WTBPraemie( 0, " - ", 0 ) );
                praemien.Add( new WTBPraemie( 1, "Annahme", 1 ) );
                praemien.Add( new WTBPraemie( 2, "Urkunde", 2 ) );
                praemien.Add( new WTBPraemie( 3, "Bronze", 3 ) );
                praemien.Add( new WTBPraemie( 4, "Silber", 4 ) );
                praemien.Add( new WTBPraemie( 5, "Gold", 5 ) );

                // The grids can only be bound after all three lists exist. fillThemen also hooks
                // ListChanged on the new themen instance.
                fillThemen();
                fillKats();
                fillPraemien();
            }
            catch ( Exception e ) {
                // Rethrows, so each constructor or btnNew_Click reports the failure through ERR.
                throw e;
            }
        }

        /// <summary>
        /// Rebinds dgThemen to themen and sets up its columns and handlers. Detaching first lets
        /// themen.sort reorder the list without the grid reacting to each move.
        /// </summary>
        private void fillThemen() {
            try {

                // updating makes dgThemen_RowValidating return at once while the grid is rebound.
                this.updating = true;

                // tb von den Daten trennen
                this.dgThemen.DataSource = null;
                // sortieren
                this.themen.sort();
                // und auf änderungen achten
                this.themen.ListChanged -= new ListChangedEventHandler( themen_ListChanged );
                // Removing the handler before adding it leaves exactly one subscription, even when
                // the same list is rebound on each load.
                this.themen.ListChanged += new ListChangedEventHandler( themen_ListChanged );

                // jetzt die spalten
                this.dgThemen.AutoGenerateColumns = true;
                // die Daten
                this.dgThemen.DataSource = this.themen;
                // Columns 0 to 2 are generated from the item properties. This code needs at least
                // three of them: ID, name and count.
                this.dgThemen.Columns[0].Width = 40;
                this.dgThemen.Columns[0].HeaderText = "ID";
                this.dgThemen.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
                this.dgThemen.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgThemen.Columns[1].Width = 160;
                this.dgThemen.Columns[2].Width = 50;
                this.dgThemen.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Events, je einmal (die Tabellen werden bei jedem Laden und Neu wieder gefüllt)
                this.dgThemen.Validated -= new EventHandler( dgThemen_Validated );
                // The same remove-then-add pattern as for ListChanged applies here, because
                // fillThemen runs again after every Neu and every load.
                this.dgThemen.UserAddedRow -= new DataGridViewRowEventHandler( dgThemen_UserAddedRow );
                this.dgThemen.UserDeletedRow -= new DataGridViewRowEventHandler( dgThemen_UserDeletedRow );
                this.dgThemen.RowValidated -= new DataGridViewCellEventHandler( dgThemen_RowValidated );
                this.dgThemen.RowValidating -= new DataGridViewCellCancelEventHandler( dgThemen_RowValidating );
                // RowEnter and Leave both go to zeileGewechselt, which runs the row checks itself
                // on each row change and whenever focus leaves the grid.
                this.dgThemen.RowEnter -= new DataGridViewCellEventHandler( dgThemen_ZeileGewechselt );
                this.dgThemen.Leave -= new EventHandler( dgThemen_ZeileGewechselt );
                this.dgThemen.Validated += new EventHandler( dgThemen_Validated );
                this.dgThemen.UserAddedRow += new DataGridViewRowEventHandler( dgThemen_UserAddedRow );
                this.dgThemen.UserDeletedRow += new DataGridViewRowEventHandler( dgThemen_UserDeletedRow );
                this.dgThemen.RowValidated += new DataGridViewCellEventHandler( dgThemen_RowValidated );
                this.dgThemen.RowValidating += new DataGridViewCellCancelEventHandler( dgThemen_RowValidating );
                this.dgThemen.RowEnter += new DataGridViewCellEventHandler( dgThemen_ZeileGewechselt );
                this.dgThemen.Leave += new EventHandler( dgThemen_ZeileGewechselt );
                this.dgThemen.Update();

                // This is only reached when binding succeeded; after an exception the catch logs
                // and updating stays as it was.
                this.updating = false;
            }
            catch ( Exception e ) {
                ERR( "Fehler bei Aufbau der Thementabelle\n" + e.ToString(), e, true );
            }
        }

        /// <summary>
        /// Runs when focus leaves the grid after validation, so the theme combos in every group
        /// panel show the edited IDs.
        /// </summary>
        void dgThemen_Validated( object sender, EventArgs e ) {
            this.updateThemenInJurygruppen();

        }

        /// <summary>
        /// Fires on any change to the themen list, including the Add calls in ladeDefinition. There
        /// panelGruppen has just been cleared, so no panel is updated yet.
        /// </summary>
        void themen_ListChanged( object sender, ListChangedEventArgs e ) {
            try {
                this.updateThemenInJurygruppen();
            }
            catch ( Exception f ) {
                MessageBox.Show( f.ToString() );
            }
        }

        /// <summary>
        /// A pending new theme is rejected while its ID or name is empty or its count is 0. Rows
        /// that were already in the list are never checked here.
        /// </summary>
        void dgThemen_RowValidating( object sender, DataGridViewCellCancelEventArgs e ) {
            if ( this.updating ) {
                return;
            }

            try {
                this.SuspendLayout();

                if ( this.themanew ) {
                    // e.RowIndex indexes themen directly, so the grid row order must match the
                    // list order; fillThemen guarantees this by sorting before binding.
                    if ( this.themen[e.RowIndex].ThemaID.Length == 0 || this.themen[e.RowIndex].Thema.Length == 0
                        || this.themen[e.RowIndex].Anzahl == 0 ) {
                        // Cancelling keeps the user in the row. When zeileGewechselt calls this
                        // instead, a cancelled row is removed from the list.
                        e.Cancel = true;
                    }
                }

            }
            catch ( ArgumentOutOfRangeException ) {
            }
            catch ( Exception f ) {
                // An ArgumentOutOfRangeException, raised by a row index past the end of the list,
                // is ignored and the row passes. Any other error is only shown to the user.
                MessageBox.Show( "RowValidating:\n" + f.ToString() );
            }
            finally {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Only one new theme may be pending: the add row is hidden until dgThemen_RowValidated
        /// clears themanew.
        /// </summary>
        private void dgThemen_UserAddedRow( object sender, DataGridViewRowEventArgs e ) {
            this.themanew = true;
            this.dgThemen.AllowUserToAddRows = false;
        }

        /// <summary>
        /// The first validation after an add ends the pending state and shows the add row again.
        /// The group panels are refreshed for every validated row.
        /// </summary>
        private void dgThemen_RowValidated( object sender, DataGridViewCellEventArgs e ) {
            if ( this.themanew ) {
                this.themanew = false;
                this.neueZeileErlauben( this.dgThemen );
            }
            this.updateThemenInJurygruppen();

        }

        private void dgThemen_ZeileGewechselt( object sender, EventArgs e ) {
            // Passes this grid's own handlers so the shared check in zeileGewechselt uses the
            // theme rules.
            this.zeileGewechselt( this.dgThemen, this.themen, e, this.dgThemen_RowValidating, this.dgThemen_RowValidated );
        }

        /// <summary>
        /// A deleted theme must vanish from the group panels' theme choices.
        /// </summary>
        private void dgThemen_UserDeletedRow( object sender, DataGridViewRowEventArgs e ) {
            this.updateThemenInJurygruppen();
        }

        // Prämienliste
        private void fillPraemien() {
            // Binds the awards grid with the same detach, sort and rebind order as fillThemen.
            // Unlike fillThemen, no list-change handler is attached, because the group panels do
            // not use awards.
            try {

                this.updating = true;

                // tb von den Daten trennen
                this.dgPraemien.DataSource = null;
                // sortieren
                this.praemien.sort();


                // jetzt die spalten
                this.dgPraemien.AutoGenerateColumns = true;
                // die Daten
                this.dgPraemien.DataSource = this.praemien;
                // Column 0 is the numeric award ID, column 1 the name and column 2 a number shown
                // right-aligned.
                this.dgPraemien.Columns[0].Width = 40;
                this.dgPraemien.Columns[0].HeaderText = "Nr.";
                this.dgPraemien.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
                this.dgPraemien.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.dgPraemien.Columns[1].Width = 120;
                this.dgPraemien.Columns[1].HeaderText = "Auszeichnung";
                this.dgPraemien.Columns[2].Width = 40;
                this.dgPraemien.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // Events
                this.dgPraemien.UserAddedRow -= new DataGridViewRowEventHandler( dgPraemien_UserAddedRow );
                this.dgPraemien.RowValidating -= new DataGridViewCellCancelEventHandler( dgPraemien_RowValidating );
                this.dgPraemien.RowValidated -= new DataGridViewCellEventHandler( dgPraemien_RowValidated );
                this.dgPraemien.RowEnter -= new DataGridViewCellEventHandler( dgPraemien_ZeileGewechselt );
                this.dgPraemien.Leave -= new EventHandler( dgPraemien_ZeileGewechselt );
                // Each handler is removed before it is added, so repeated fills never register it
                // twice.
                this.dgPraemien.UserAddedRow += new DataGridViewRowEventHandler( dgPraemien_UserAddedRow );
                this.dgPraemien.RowValidating += new DataGridViewCellCancelEventHandler( dgPraemien_RowValidating );
                this.dgPraemien.RowValidated += new DataGridViewCellEventHandler( dgPraemien_RowValidated );
                this.dgPraemien.RowEnter += new DataGridViewCellEventHandler( dgPraemien_ZeileGewechselt );
                this.dgPraemien.Leave += new EventHandler( dgPraemien_ZeileGewechselt );

                this.dgPraemien.Update();


                this.updating = false;
            }
            catch ( Exception e ) {
                ERR( "Fehler bei Aufbau der Prämientabelle\n" + e.ToString(), e, true );
            }
        }

        /// <summary>
        /// A pending new award is rejected when its ID is 0 or its name is empty. For example, a
        /// row with ID 6 and an empty name is cancelled.
        /// </summary>
        private void dgPraemien_RowValidating( object sender, DataGridViewCellCancelEventArgs e ) {
            if ( this.updating ) {
                return;
            }

            try {
                this.SuspendLayout();

                if ( this.praemienew ) {
                    // e.RowIndex beyond the end of praemien raises ArgumentOutOfRangeException,
                    // which the catch below ignores so the row passes.
                    if ( this.praemien[e.RowIndex].ID == 0 || this.praemien[e.RowIndex].Praemierung.Length == 0 ) {
                        e.Cancel = true;

                    }
                }

            }
            catch ( ArgumentOutOfRangeException ) {
            }
            catch ( Exception f ) {
                MessageBox.Show( "RowValidating:\n" + f.ToString() );
            }
            finally {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Ends the pending state so the user can add the next award.
        /// </summary>
        private void dgPraemien_RowValidated( object sender, DataGridViewCellEventArgs e ) {
            if ( this.praemienew ) {
                this.praemienew = false;
                this.neueZeileErlauben( this.dgPraemien );
            }
        }

        /// <summary>
        /// Awards use the same row-change check as themes and categories, with their own validating
        /// and validated handlers.
        /// </summary>
        private void dgPraemien_ZeileGewechselt( object sender, EventArgs e ) {
            this.zeileGewechselt( this.dgPraemien, this.praemien, e, this.dgPraemien_RowValidating, this.dgPraemien_RowValidated );
        }

        // Mono löst RowValidating und RowValidated nie aus, RowEnter aber bei jedem Zellwechsel: betritt der Benutzer eine andere als
        // die letzte Zeile (nur dort steht eine neue) oder verlässt er die Tabelle, laufen hier die Prüfungen; eine abgelehnte neue Zeile fällt weg
        private void zeileGewechselt( DataGridView dg, IList liste, EventArgs e, DataGridViewCellCancelEventHandler validating, DataGridViewCellEventHandler validated ) {
            // z is null for Leave events; then the checks below always run on the last list row.
            DataGridViewCellEventArgs z = e as DataGridViewCellEventArgs;
            // Example: with 5 items, rows 0 to 4 hold data and row 5 is the add row. Entering row
            // 5 with the current cell already on row 5 clears the current cell.
            if ( z != null && z.RowIndex == dg.NewRowIndex && z.RowIndex == liste.Count && dg.CurrentCell != null && dg.CurrentCell.RowIndex == z.RowIndex ) {
                // Mono ersetzt die betretene Zeile für neue Einträge durch einen neuen Eintrag; ist sie dabei noch die aktuelle Zelle (Enter,
                // Tab oder Pfeil aus der letzten Zeile), legt es zwei an und endet mit einer Ausnahme. Daher vorher keine aktuelle Zelle
                dg.CurrentCell = null;
            }
            // Only the last list item can be an unfinished new entry, so only it is checked.
            int zeile = liste.Count - 1;
            // An empty list has nothing to check. Entering the last item itself (row 4 in the
            // example) is not a row change away from it, so no check runs.
            if ( zeile < 0 || ( z != null && z.RowIndex == zeile ) ) {
                return;
            }
            // Column 0 is used because the validating handlers only read the row index.
            DataGridViewCellCancelEventArgs c = new DataGridViewCellCancelEventArgs( 0, zeile );
            validating( dg, c );
            if ( c.Cancel ) {
                // A rejected new entry is removed from the list instead of keeping the user in it.
                liste.RemoveAt( zeile );
            }
            // Still called after a removal, so the pending flag is reset and the add row comes
            // back.
            validated( dg, new DataGridViewCellEventArgs( 0, zeile ) );
        }

        // Mono: nach UserAddedRow mit AllowUserToAddRows = false bleibt new_row_editing gesetzt, und es zeigt keine Zeile für neue Einträge mehr
        // (zurück setzen es nur CancelEdit und EndEdit auf dieser Zeile, die dabei gleich den nächsten Eintrag anlegen)
        private void neueZeileErlauben( DataGridView dg ) {
            // Looks up the private field by name through reflection. Where the runtime's
            // DataGridView has no such field, f is null and only AllowUserToAddRows is restored.
            FieldInfo f = typeof( DataGridView ).GetField( "new_row_editing", BindingFlags.NonPublic | BindingFlags.Instance );
            if ( f != null ) {
                f.SetValue( dg, false );
            }
            dg.AllowUserToAddRows = true;
        }

        /// <summary>
        /// Marks the award as pending and hides the add row until dgPraemien_RowValidated runs.
        /// </summary>
        private void dgPraemien_UserAddedRow( object sender, DataGridViewRowEventArgs e ) {
            this.praemienew = true;
            this.dgPraemien.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Only controls of exactly type WTBGruppenPanel are updated; each receives the full
        /// current theme ID list.
        /// </summary>
        private void updateThemenInJurygruppen() {
            // der akt. Stand einlesen
            foreach ( object c in this.panelGruppen.Controls ) {
                if ( c.GetType() == typeof( WTBGruppenPanel ) ) {
                    WTBGruppenPanel wtbgp = (WTBGruppenPanel)c;
                    wtbgp.updateThemenCombo( this.themen.IDs );
                }
            }
        }

        /// <summary>
        /// Category counterpart of updateThemenInJurygruppen, passing kats.IDs to every group
        /// panel.
        /// </summary>
        private void updateKatsInJurygruppen() {
            // der akt. Stand einlesen
            foreach ( object c in this.panelGruppen.Controls ) {
                if ( c.GetType() == typeof( WTBGruppenPanel ) ) {
                    WTBGruppenPanel wtbgp = (WTBGruppenPanel)c;
                    wtbgp.updateKats( this.kats.IDs );
                }
            }
        }

        //
        // Kategorien
        //

        private void fillKats() {
            // Binds dgKats directly, without clearing DataSource or sorting first, and without
            // setting the updating flag that the other two fill methods use.
            try {
                this.dgKats.AutoGenerateColumns = true;
                this.dgKats.DataSource = this.kats;
                this.dgKats.AllowUserToAddRows = true;
                this.dgKats.AllowUserToDeleteRows = true;
                this.dgKats.Columns[0].Width = 40;
                this.dgKats.Columns[1].Width = 120;
                this.dgKats.Columns[2].Width = 60;
                this.dgKats.Columns[2].HeaderText = "Datei!";
                // The designer already attaches UserAddedRow and RowValidating once. The first
                // removal here detaches that subscription, so each handler ends up attached
                // exactly once.
                this.dgKats.RowValidating -= new DataGridViewCellCancelEventHandler( dgKats_RowValidating );
                this.dgKats.RowValidated -= new DataGridViewCellEventHandler( dgKats_RowValidated );
                this.dgKats.UserAddedRow -= new DataGridViewRowEventHandler( dgKats_UserAddedRow );
                this.dgKats.UserDeletedRow -= new DataGridViewRowEventHandler( dgKats_UserDeletedRow );
                this.dgKats.RowEnter -= new DataGridViewCellEventHandler( dgKats_ZeileGewechselt );
                this.dgKats.Leave -= new EventHandler( dgKats_ZeileGewechselt );
                this.dgKats.RowValidating += new DataGridViewCellCancelEventHandler( dgKats_RowValidating );
                this.dgKats.RowValidated += new DataGridViewCellEventHandler( dgKats_RowValidated );
                this.dgKats.UserAddedRow += new DataGridViewRowEventHandler( dgKats_UserAddedRow );
                this.dgKats.UserDeletedRow += new DataGridViewRowEventHandler( dgKats_UserDeletedRow );
                this.dgKats.RowEnter += new DataGridViewCellEventHandler( dgKats_ZeileGewechselt );
                this.dgKats.Leave += new EventHandler( dgKats_ZeileGewechselt );
            }
            catch ( Exception e ) {
                throw e;
            }

        }

        /// <summary>
        /// A deleted category must disappear from the category choices in every group panel.
        /// </summary>
        void dgKats_UserDeletedRow( object sender, DataGridViewRowEventArgs e ) {
            updateKatsInJurygruppen();
        }

        /// <summary>
        /// Ends the pending state and refreshes the category lists in the group panels after every
        /// validated row.
        /// </summary>
        void dgKats_RowValidated( object sender, DataGridViewCellEventArgs e ) {
            if ( this.katnew ) {
                this.neueZeileErlauben( this.dgKats );
                this.katnew = false;
            }

            updateKatsInJurygruppen();
        }

        /// <summary>
        /// Uses the shared row-change check with the category rules.
        /// </summary>
        private void dgKats_ZeileGewechselt( object sender, EventArgs e ) {
            this.zeileGewechselt( this.dgKats, this.kats, e, this.dgKats_RowValidating, this.dgKats_RowValidated );
        }

        /// <summary>
        /// Asks for confirmation; choosing Cancel sets e.Cancel, so the row stays.
        /// </summary>
        void dgKats_UserDeletingRow( object sender, DataGridViewRowCancelEventArgs e ) {
            if ( MessageBox.Show( "Wenn diese Kategorie gelöscht wird, werden auch Themen und Juriergruppen auch geändert.", "Achtung", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning ) == DialogResult.Cancel ) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Besides marking the pending row, this already pushes the category IDs to the group
        /// panels, including the new item whose ID may still be empty.
        /// </summary>
        private void dgKats_UserAddedRow( object sender, DataGridViewRowEventArgs e ) {
            try {
                this.katnew = true;
                this.dgKats.AllowUserToAddRows = false;

                // update...
                updateKatsInJurygruppen();
            }
            catch ( Exception f ) {
                MessageBox.Show( f.ToString() );
            }
        }

        /// <summary>
        /// A pending category needs both an ID and a name. Unlike the theme and award checks, there
        /// is no updating guard here.
        /// </summary>
        void dgKats_RowValidating( object sender, DataGridViewCellCancelEventArgs e ) {
            try {
                this.SuspendLayout();

                if ( this.katnew ) {
                    if ( this.kats[e.RowIndex].ID.Length == 0 || this.kats[e.RowIndex].Kategorie.Length == 0 ) {
                        e.Cancel = true;
                    }
                }
                
            }
            catch ( ArgumentOutOfRangeException ) {
                // A row index past the end of kats leaves the row accepted; the finally block
                // still resumes layout.
                return;
            }
            catch ( Exception f ) {
                MessageBox.Show( "RowValidating:\n" + f.ToString() );
            }
            finally {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Switches adding and deleting rows on or off for the category and theme grids together;
        /// the awards grid is not affected.
        /// </summary>
        private void setTableStatus( bool enabled ) {
            if ( enabled ) {
                this.dgKats.AllowUserToAddRows = true;
                this.dgThemen.AllowUserToAddRows = true;
                this.dgKats.AllowUserToDeleteRows = true;
                this.dgThemen.AllowUserToDeleteRows = true;


            }
            else {
                this.dgKats.AllowUserToAddRows = false;
                this.dgThemen.AllowUserToAddRows = false;
                this.dgKats.AllowUserToDeleteRows = false;
                this.dgThemen.AllowUserToDeleteRows = false;


            }
        }

        //
        // Juriergruppen
        //

        private void btnAdd_Click( object sender, EventArgs e ) {
            //Katergoriegruppen dazu...

            WTBGruppenPanel grpdef = new WTBGruppenPanel( this.kats.IDs, this.themen.IDs );

            // The new panel receives the current category and theme IDs, so it offers only choices
            // that exist at this moment.
            this.addWTBGruppenDefine( grpdef );
        }

        /// <summary>
        /// Used both for user-added groups and for groups read from a file.
        /// </summary>
        private void addWTBGruppenDefine( WTBGruppenPanel grpdef ) {
            // Docking to the bottom stacks group panels inside panelGruppen, which grows with its
            // contents because AutoSize is on.
            grpdef.Dock = DockStyle.Bottom;
            this.panelGruppen.Controls.Add( grpdef );
        }

        //
        // Buttons
        private void btnExit_Click( object sender, EventArgs e ) {
            // close
            this.Parent.Controls.Remove( this );
            // The form is hosted as a child control, so it is removed from its parent before the
            // program is told it is closing; Parent must be set at that point.
            this.programHandler( new TALDENOProgrammEvent( TALDENOProgrammEvent.Action.closing ) );

        }

        /// <summary>
        /// Without a usable path, a name is requested first; a cancelled dialog returns "" and
        /// stops the save.
        /// </summary>
        private void btnSave_Click( object sender, EventArgs e ) {
            if ( this.wtbfullname.Length < 2 || this.wtbfullname == string.Empty ) {
                this.wtbfullname = getSaveName();
                if ( this.wtbfullname.Length < 2 ) {
                    return;
                }
            }
            // Reloading after a successful write shows what was stored, including the generated ID
            // and the sorted lists.
            if ( this.saveWTB( wtbfullname ) ) {
                this.ladeDefinition( wtbfullname );
            }
        }

        private void btnSaveAs_Click_1( object sender, EventArgs e ) {
            // der filename
            string fn = getSaveName();
            // getSaveName returns "" on cancel or error, so short results are ignored.
            if ( fn.Length > 2 ) {
                // die Zuordnung aufheben
                if ( !Path.GetFileName( wtbfullname ).Equals( Path.GetFileName( fn ) ) ) {
                    this.wtb.ID = "";
                }
                wtbfullname = fn;
                // Unlike btnSave_Click, the file is not reloaded and the result is not checked.
                this.saveWTB( wtbfullname );
            }
        }

        /// <summary>
        /// Copies all control values and lists into wtb, collects every error found, and writes the
        /// file only when there are none. It returns true only after a successful write. Because
        /// the copy happens before the checks, a rejected save still leaves wtb holding the form's
        /// values.
        /// </summary>
        private bool saveWTB( string savename ) {

            List<string> errors = new List<string>();
            try {
                // wenn neu...
                if ( this.wtb.ID.Length == 0 ) {
                    // Unique ID erstellen
                    string datum = DateTime.Now.ToString();
                    // md5 brauchr eine bytenfolge...
                    Byte[] buffer = Encoding.Default.GetBytes( datum );
                    // The MD5 of the current time text is the unique ID. BitConverter.ToString
                    // renders its 16 bytes as hex pairs separated by hyphens.
                    MD5 crypt = new MD5CryptoServiceProvider();
                    Byte[] hash = crypt.ComputeHash( buffer );
                    wtb.ID = BitConverter.ToString( hash );
                }

                this.wtb.setZmode( "Thema" );
                this.wtb.Titel = tbTitel.Text;
                this.wtb.KurzTitel = tbKurztitel.Text;
                this.wtb.EDatum = this.dtEDatum.Value;
                this.wtb.JDatum1 = this.dtJDatum1.Value;
                this.wtb.JDatum2 = this.dtJdatum2.Value;
                this.wtb.ADatum = this.dtADatum.Value;
                if ( this.checkJugend.Checked ) {
                    // The age defaults to 18 when the text is not an integer; for example "abc"
                    // gives 18. The age is only stored when the youth box is checked.
                    int age = 18;
                    if ( !int.TryParse( tbJugend.Text, out  age ) ) {
                        age = 18;
                    }
                    this.wtb.JAge = age;
                    this.wtb.hasJugend = true;
                }
                else {
                    this.wtb.hasJugend = false;
                }
                this.wtb.changedate = DateTime.Now;


                int jz = 3;
                // A failed TryParse sets jz to 0, overwriting the 3. The check below turns 0 or
                // any negative count into 3, so an empty field gives 3.
                int.TryParse( this.tbJurorZ.Text, out jz);
                this.wtb.JurorZ = jz;
                if ( this.wtb.JurorZ < 1 )  this.wtb.JurorZ = 3;

                // make clean
                this.wtb.WtbGruppen.Clear();
                this.wtb.Themen.Clear();
                this.wtb.Kategorien.Clear();
                this.wtb.WtbPraemien.Clear();
                // Writes the corrected juror count back, so the field shows the value that is
                // saved.
                this.tbJurorZ.Text = this.wtb.JurorZ.ToString();
                // The lists are replaced by the results of getListe, after the old contents have
                // been cleared.
                this.wtb.Themen = this.themen.getListe();
                this.wtb.Kategorien = this.kats.getListe();
                this.wtb.WtbPraemien = this.praemien.getListe();
                // der akt. Stand einlesen
                int n = 0;
                foreach ( object c in panelGruppen.Controls ) {
                    // n counts every control in panelGruppen, so the group number in messages is
                    // its 1-based position there.
                    n++;
                    if ( c.GetType() == typeof( WTBGruppenPanel ) ) {
                        WTBGruppenPanel wtbgp = (WTBGruppenPanel)c;
                        WTBGruppe wg = new WTBGruppe();
                        wg.ID = wtbgp.GruppenID;
                        wg.Name = wtbgp.Gruppenname;
                        wg.ThemaID = wtbgp.ThemaID;
                        wg.KatIDs = wtbgp.SelectedKatIDs;

                        // A group ID needs at least two characters; for example "A" fails and "A2"
                        // passes.
                        if ( wg.ID.Length < 2 ) {
                            errors.Add( "Jurygruppe " + n.ToString() + ": Falsche Kennung (z.B. A2" );
                        }

                        if ( wg.Name.Length < 1 ) {
                            errors.Add( "Jurygruppe " + n.ToString() + ": Keine Bezeichnung (z.B. Eisenbahn Farbe)" );
                        }

                        if ( wg.ThemaID.Length < 1 ) {
                            errors.Add( "Jurygruppe " + n.ToString() + ": Kein Thema ausgewählt" );
                        }

                        if ( wg.KatIDs.Count < 1 ) {
                            errors.Add( "Jurygruppe " + n.ToString() + ": Keine Kategorie ausgewählt" );
                        }

                        // Groups are added even with errors; the error list then blocks the write.
                        this.wtb.WtbGruppen.Add( wg );
                    }
                }
                // nun den ganzen Müll überprüfen
                if ( this.wtb.Titel.Length < 1 )
                    errors.Add( "Kein Titel" );

                if ( this.wtb.KurzTitel.Length < 1 )
                    errors.Add( "Kein Kurztitel" );

                if ( this.wtb.Themen.Count < 1 )
                    errors.Add( "Keine Themen" );

                if ( this.wtb.Kategorien.Count < 1 )
                    errors.Add( "Keine Kategorien" );

                if ( this.wtb.WtbGruppen.Count < 1 )
                    errors.Add( "Keine Wettbewerbsgruppen" );

                string str = "";

                if ( errors.Count > 0 ) {
                    // Error!!
                    // Liste bauen
                    str = "Fehler in der Ausschreibung:\n";
                    for ( int le = 0; le < errors.Count; le++ ) {
                        // A newline is added before every entry but the first, so the entries
                        // appear one per line.
                        if ( le > 0 && le < errors.Count ) {
                            str += "\n";
                        }
                        str += errors[le];
                    }

                    str += "\nDie Ausschreibung wurde nicht gespeichert.";
                    MessageBox.Show( str );
                }
                else {
                    // sortieren
            this.wtb.WtbGruppen.Sort(
                delegate( WTBGruppe g1, WTBGruppe g2 ) {
                    // Only the sign of the string comparison is passed on, so groups end up
                    // ordered by ID string.
                    return Comparer<int>.Default.Compare(g1.ID.CompareTo( g2.ID ), 0);
                }
            );
                    // sortieren
                    this.wtb.WtbPraemien.Sort( delegate( WTBPraemie p1, WTBPraemie p2 ) {
                                              // Award IDs are integers, so awards are ordered
                                              // numerically.
                                              return Comparer<int>.Default.Compare( p1.ID.CompareTo( p2.ID ), 0 ); } );
                    this.wtb.Themen.Sort( delegate( WTBThema t1, WTBThema t2 ) {
                                             // Themes are ordered by their string ID.
                                             return Comparer<int>.Default.Compare( t1.ThemaID.CompareTo( t2.ThemaID ), 0 );
                                         } );

                    WTBXml xml = new WTBXml();
                    // Writes the whole wtb to the chosen path; an exception from here lands in the
                    // catch and the method returns false.
                    xml.writeDefinition( savename, this.wtb );
                    return true;
                }
            }
            catch ( Exception e ) {
                MessageBox.Show( e.ToString() );
            }
            return false;
        }

        /// <summary>
        /// Returns the chosen path, or "" when the dialog is cancelled or fails.
        /// </summary>
        private string getSaveName() {
            try {
                SaveFileDialog fsave = new SaveFileDialog();
                string dir;
                // The dialog starts in the folder of the current file, or in the user's Personal
                // folder before the first save or load.
                if ( wtbfullname.Length > 0 ) {
                    dir = Path.GetDirectoryName( Path.GetFullPath( wtbfullname ) );
                }
                else {
                    dir = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
                }

                // The suggested name comes from the short title, for example "Bahn" gives
                // "Bahn.wtb"; an empty short title gives ".wtb".
                if ( this.wtbfilename.Length < 2 ) {
                    wtbfilename = this.tbKurztitel.Text + ".wtb";
                }

                fsave.Title = "Wettbewerbsausschreibung speichern";
                fsave.InitialDirectory = dir;
                fsave.DefaultExt = ".wtb";
                fsave.Filter = "Wtb-Daten (*.wtb)|*.wtb|Alle Dateien (*.*)|*.*";
                if ( this.wtbfilename.Length > 0 ) {
                    fsave.FileName = wtbfilename;
                }
                if ( fsave.ShowDialog() == DialogResult.Cancel ) {
                    return "";
                }

                return fsave.FileName;
            }
            catch ( Exception e ) {
                MessageBox.Show( e.ToString() );
                return "";
            }
        }

        private void btnLoad_Click( object sender, EventArgs e ) {
            this.ladeDefinition();
        }

        /// <summary>
        /// A cancelled dialog leaves the form unchanged. The dialog always starts in the Personal
        /// folder, whatever file was loaded last.
        /// </summary>
        public void ladeDefinition() {
            try {
                OpenFileDialog fload = new OpenFileDialog();

                fload.CheckPathExists = true;
                fload.DefaultExt = ".wtb";
                fload.Filter = "WTB-Dateien (*.wtb)|*.wtb";
                fload.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
                fload.Title = "Wettbewerbsausschreibung laden...";
                if ( fload.ShowDialog() == DialogResult.Cancel ) {
                    return;    // END
                }

                ladeDefinition( fload.FileName );
            }
            catch ( Exception e ) {
                ERR( "Fehler beim Laden der Ausschreibung\n" + e.ToString(), e, true );
            }
        }

        /// <summary>
        /// Läd die Definition eines Wettbewerbs
        /// </summary>
        /// <param name="wtbname">Pfad eingeschlossen</param>
        public void ladeDefinition( string wtbname ) {
            // The names are set before reading, so a later save targets this file even if reading
            // fails.
            try {
                this.wtbfilename = Path.GetFileName( wtbname );
                this.wtbfullname = wtbname;

                WTBXml xml = new WTBXml();
                // wtb is replaced by the object read from the file, so a later save keeps its ID.
                this.wtb = xml.readDefinition( wtbname );

                // alles löschen
                this.resetform();

                // füllen
                tbTitel.Text = this.wtb.Titel;
                // The controls are filled from wtb after resetform has cleared them.
                tbKurztitel.Text = this.wtb.KurzTitel;
                tbJurorZ.Text = this.wtb.JurorZ.ToString();
                // The age is only shown when the youth flag is set; otherwise resetform leaves the
                // field empty and the box unchecked.
                if ( this.wtb.hasJugend ) {
                    checkJugend.Checked = true;
                    tbJugend.Text = this.wtb.JAge.ToString();
                }
                // setValidDate keeps an unusable stored date from aborting the load.
                this.setValidDate( this.dtEDatum, this.wtb.EDatum );
                this.setValidDate( this.dtJDatum1, this.wtb.JDatum1 );
                this.setValidDate( this.dtJdatum2, this.wtb.JDatum2 );
                this.setValidDate( this.dtADatum, this.wtb.ADatum );

                // Tabellen beim Füllen von den Listen trennen (das DataGridView unter Mono verträgt das Einfügen nicht)
                this.dgKats.DataSource = null;
                this.dgThemen.DataSource = null;
                this.dgPraemien.DataSource = null;

                // Kategorien
                foreach ( WTBKategorie kat in this.wtb.Kategorien ) {
                    // The existing list objects are refilled rather than replaced, so the grids
                    // and handlers set up earlier still apply after fill*.
                    this.kats.Add( kat );
                }

                // Themen
                foreach ( WTBThema thema in this.wtb.Themen ) {
                    this.themen.Add( thema );
                }

                // Prämien
                foreach ( WTBPraemie pr in this.wtb.WtbPraemien ) {
                    this.praemien.Add( pr );
                }
                // Rebinding comes after the lists are complete; fillThemen and fillPraemien sort
                // before binding.
                fillThemen();
                fillKats();
                fillPraemien();

                // Gruppen
                // Juriergruppen einlesen
                foreach ( WTBGruppe gruppe in wtb.WtbGruppen ) {
                    // Panels are built only after all lists are filled, so each group sees the
                    // loaded category and theme IDs.
                    WTBGruppenPanel kg = new WTBGruppenPanel( this.kats.IDs, this.themen.IDs, gruppe );
                    this.addWTBGruppenDefine( kg );
                }

            }
            catch ( Exception e ) {
                ERR( "Fehler beim Laden der Ausschreibung\n" + e.ToString(), e, true );
            }
        }

        /// <summary>
        /// A DateTimePicker throws ArgumentOutOfRangeException for values outside its allowed
        /// range, such as DateTime.MinValue. Such a value shows as 1 January 1900 instead.
        /// </summary>
        private void setValidDate( DateTimePicker dt, DateTime datum ) {
            try {
                dt.Value = datum;
            }
            catch ( ArgumentOutOfRangeException ) {
                dt.Value = new DateTime( 1900, 1, 1 );
            }
            catch ( Exception e ) {
                throw e;
            }
        }


        /// <summary>
        /// Clears the list contents but keeps the list objects, so the grid bindings still point at
        /// them. It also removes every group panel.
        /// </summary>
        private void resetform() {
            tbTitel.Text = "";
            tbKurztitel.Text = "";
            tbJugend.Text = "";
            tbJurorZ.Text = "";
            dtADatum.Value = DateTime.Now;
            dtEDatum.Value = DateTime.Now;
            dtJDatum1.Value = DateTime.Now;
            dtJdatum2.Value = DateTime.Now;
            checkJugend.Checked = false;
            this.kats.Clear();
            this.themen.Clear();
            this.praemien.Clear();
            this.panelGruppen.Controls.Clear();
        }

        /// <summary>
        /// Packs the remaining controls at 29-pixel steps: index 0 at y 0, index 1 at y 29, index 2
        /// at y 58.
        /// </summary>
        private void panelGruppen_ControlRemoved( object sender, ControlEventArgs e ) {
            // die jetzt höher stehenden hochschieben
            for ( int n = 0; n < (panelGruppen.Controls.Count); n++ ) {
                panelGruppen.Controls[n].Location = new Point( 0, n * 29 );
            }
        }

        /// <summary>
        /// The file names are cleared so the next save asks for a new name. neueAusschreibung then
        /// replaces wtb and the lists, so the new definition also gets a new ID.
        /// </summary>
        private void btnNew_Click( object sender, EventArgs e ) {
            try {
                // alles löschen
                this.resetform();
                this.wtbfullname = "";
                this.wtbfilename = "";
                this.neueAusschreibung();
            }
            catch ( Exception Exc ) {
                ERR( "Fehler beim Anlegen einer neuen Ausschreibung\n" + Exc.ToString(), Exc, true );

            }
        }

        /// <summary>
        /// Attached in the designer; adding a group panel needs no extra work here, because
        /// addWTBGruppenDefine sets its docking.
        /// </summary>
        private void panelGruppen_ControlAdded( object sender, ControlEventArgs e ) {
        }
    }
}
