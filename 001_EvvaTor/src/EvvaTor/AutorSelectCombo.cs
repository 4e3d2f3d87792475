/*
 * Drives linked pairs of combo boxes for Land, Bezirk, Gruppe and Autor from one TALDENOData
 * instance. updateData fills Land. When a current Land exists it calls fillBezirkCombo, which
 * calls fillGruppenCombo, which calls fillAutorCombo. Each fill builds its pair from the parent's
 * ID list, and it goes one level deeper only when a current item exists or the parent has exactly
 * one child. The ak* fields hold the shared current selection, and the updating flags stop the
 * SelectedIndexChanged handlers from treating the code's own list changes as user picks. Bezirk,
 * Gruppe and Autor picks first pass a TALDENODataEvent to taldenoComboSelectionHandler, which can
 * cancel them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvaTor
{
	public partial class AutorSelectCombo : UserControl
	{
		/// <summary>
		/// Source of the Laender list and of the getBezirkByID, getGruppeByID, getAutorByID and
		/// getLandByID lookups used at every level.
		/// </summary>
		private TALDENOData taldeno;
		/// <summary>
		/// The ak* fields are the current selection per level and are read by every fill method.
		/// oldLand, oldBezirk and oldAutor receive the previous value when a new one is chosen.
		/// </summary>
		public TALDENOLand akLand = null;
		public TALDENOLand oldLand = null;
		public TALDENOBezirk akBezirk = null;
		public TALDENOBezirk oldBezirk = null;
		public TALDENOGruppe akGruppe = null;
		public TALDENOGruppe oldGruppe = null;
		public TALDENOAutor akAutor = null;
		public TALDENOAutor oldAutor = null;
		/// <summary>
		/// When set, this is called before a Bezirk, Gruppe or Autor change is applied. Setting
		/// cancel on its argument stops the change.
		/// </summary>
		public OnTALDENOComboSelectionChanged taldenoComboSelectionHandler = null;
		/// <summary>
		/// True while a fill method rebuilds lists. Every handler returns at once while it is set,
		/// so Items.Clear and SelectedItem changes made by code do not count as user picks.
		/// </summary>
		private bool updating = false;
		private WriteToErrolog ERR = EvvaTorDelegates.WriteToErrorLog;

		/// <summary>
		/// With the one-argument constructor no birth date can be later than MaxValue, so
		/// labelJugend is never shown.
		/// </summary>
		private DateTime JugendDatum = DateTime.MaxValue;




		public AutorSelectCombo (TALDENOData taldeno)
		{
			// The combo boxes must exist before updateData fills them.
			InitializeComponent ();
			this.taldeno = taldeno;
			updateData();
		}

		// Konstrukor der ein Jugend-Datum akzeptiert
		public AutorSelectCombo (TALDENOData taldeno, DateTime jugendDatum)
		{
			InitializeComponent ();
			this.taldeno = taldeno;
			this.JugendDatum = jugendDatum;
			updateData ();
		}

		#region private Methoden
		/// <summary>
		/// aktualisiert Combo 
		/// </summary>
		private void updateData()
		{
			try {
				this.SuspendLayout();
				updating = true;
		        // Clearing and then deselecting leaves the Land combo empty before it is refilled
		        // from taldeno.Laender.
		        comboLand.Items.Clear();
		        comboLand.SelectedIndex = -1;
				foreach(KeyValuePair<string, TALDENOLand> kvPair in taldeno.Laender) {
					comboLand.Items.Add(kvPair.Value.ID);
		        }
				// A single Land is picked automatically. With one entry in Laender the cascade
				// continues down. With two or more, akLand stays null and the else branch empties
				// every lower level.
				if (akLand==null && taldeno.Laender.Count==1) {
					akLand = taldeno.Laender.Values[0];
				}
		        if (akLand != null) {
		        	// SelectedItem is only set when the current Land ID is actually in the list.
		        	if(comboLand.Items.Contains(akLand.ID)) {
		        		comboLand.SelectedItem = akLand.ID;
		        	}
		            fillBezirkCombo();
		        }
		        else {
		            // Without a Land, all lower lists and ak* fields are reset, so no stale
		            // Bezirk, Gruppe or Autor survives.
		            comboBeznr.Items.Clear();
		            comboBezirk.Items.Clear();
		            comboGrpnr.Items.Clear();
		            comboGruppe.Items.Clear();
		            comboAutnr.Items.Clear();
		            comboAutor.Items.Clear();
		            akBezirk = null;
		            akGruppe = null;
		            akAutor = null;
		        }
				// Reached only when no exception occurs.
				updating=false;
				this.ResumeLayout();
			}
			catch(Exception ex) {
				ERR("Fehler beim Einlesen der Autorendaten.", ex, true);
			}
		}
		
		
		/// <summary>
		/// Funktion die die Bezirke des Landes in die Combo-Boxen eintraegt
		/// </summary>
		private void fillBezirkCombo() {
			// The flag is set before the lists are cleared, because clearing can fire the Bezirk
			// handlers.
			updating=true;
			try {
				comboBeznr.Items.Clear ();
				comboBezirk.Items.Clear ();
				comboBeznr.SelectedIndex = -1;
				comboBezirk.SelectedIndex = -1;
				if (akLand == null)
					return;// wenn kein Land ausgewaehlt, Ende der Funktion
				TALDENOBezirk bezirk;
				foreach (long bezirkID in akLand.BezirkeIDs) {
					bezirk = taldeno.getBezirkByID (bezirkID);
					// Numbers are padded to two digits, for example 7 becomes "07". The same
					// format is used below to select akBezirk, so the strings match.
					comboBeznr.Items.Add (bezirk.Nummer.ToString ().PadLeft (2, '0'));
					comboBezirk.Items.Add (bezirk.Name);
				}
				// A Land with exactly one Bezirk selects it automatically.
				if(akBezirk == null && akLand.BezirkeIDs.Count==1) {
					akBezirk = taldeno.getBezirkByID( akLand.BezirkeIDs[0] );
		            comboBezirk.SelectedItem = akBezirk.Name;
		            comboBeznr.SelectedItem = akBezirk.Nummer.ToString ().PadLeft (2, '0');
				}
				// A current Bezirk is shown in both combos, and the Gruppe level is filled for it.
				if(akBezirk != null) {
		            comboBezirk.SelectedItem = akBezirk.Name;
		            comboBeznr.SelectedItem = akBezirk.Nummer.ToString ().PadLeft (2, '0');
		            fillGruppenCombo();
				}
		        else {
		            // akt Bezirk  = null -> Gruppen und Autobox leeren
		            comboGrpnr.Items.Clear();
		            // Together with the line above, this empties the Gruppe and Autor lists when
		            // no Bezirk is current.
		            comboGruppe.Items.Clear();
		            comboAutnr.Items.Clear();
		            comboAutor.Items.Clear();
		        }
				updating=false;
			}
			catch(Exception ex) {
				ERR("Fehler beim Einlesen der Autorendaten", ex, true);
			}
		}
		
		/// <summary>
		/// Funktion die die Gruppen eines Fahrtenbezirkes in die Combo-Boxen einträgt
		/// </summary>
		private void fillGruppenCombo() {
			try {
				updating=true;
		        // Clears and deselects both Gruppe combos before the early return, so an empty
		        // Bezirk leaves them blank.
		        comboGrpnr.Items.Clear();
		        comboGruppe.Items.Clear();
		        comboGrpnr.SelectedIndex = -1;
		        comboGruppe.SelectedIndex = -1;
		        if (akBezirk == null) {
		            return;// wenn kein akt Bezirk dann Funktion beenden
		        }
				TALDENOGruppe gruppe;
				foreach (long gruppenID in akBezirk.GruppenIDs) {
					gruppe = taldeno.getGruppeByID (gruppenID);
					comboGrpnr.Items.Add (gruppe.Nummer.ToString ().PadLeft (2, '0'));
		            comboGruppe.Items.Add (gruppe.Name);
				}
				// A Bezirk with exactly one Gruppe selects it automatically, as at the Bezirk
				// level.
				if(akGruppe == null && akBezirk.GruppenIDs.Count==1) {
					akGruppe = taldeno.getGruppeByID(akBezirk.GruppenIDs[0]);
				}
	            if (akGruppe != null) {
	                comboGruppe.SelectedItem = akGruppe.Name;
	                comboGrpnr.SelectedItem = akGruppe.Nummer.ToString ().PadLeft (2, '0');
	                fillAutorCombo();
	            } else {
	                // Without a current Gruppe, the Autor lists are emptied instead of filled.
	                comboAutnr.Items.Clear();
	                comboAutor.Items.Clear();
	            }
				updating=false;
			}
			catch(Exception ex) {
				ERR("Fehler bei Einlesen der Autorendaten", ex, true);
			}
		}
		
		/// <summary>
		/// Funktion die die Autoren einer Fahrtengruppe in die Autoren Combo-Boxen eintraegt
		/// </summary>
		private void fillAutorCombo() {
			try {
				updating=true;
		        comboAutnr.Items.Clear();
		        comboAutor.Items.Clear();
				if (akGruppe == null) {
					return;
				}
				TALDENOAutor autor;
				foreach(long autorID in akGruppe.AutorenIDs) {
					autor = taldeno.getAutorByID(autorID);
					// Each Autor adds one entry to each combo in the same order. The name text is
					// built as Name1, a space, then Vorname, which is the form the name handler
					// compares against.
					comboAutnr.Items.Add(autor.NummerAsString);
					comboAutor.Items.Add(autor.Name1 +" " + autor.Vorname);
					
				}
				// Sets the drop-down height from the Autor count. Zero entries give 1, seven
				// entries give 7, and twenty or more give 20. Both combos use comboAutor's count,
				// because they are filled in parallel.
				if (comboAutnr.Items.Count < 1) {
					comboAutor.MaxDropDownItems=1;
					comboAutnr.MaxDropDownItems=1;
				} else if (comboAutor.Items.Count < 20) {
					comboAutor.MaxDropDownItems = comboAutor.Items.Count;
					comboAutnr.MaxDropDownItems = comboAutor.Items.Count;
				} else {
					comboAutor.MaxDropDownItems = 20;
					comboAutnr.MaxDropDownItems = 20;
				}
	            // No Autor is picked automatically. Only a current akAutor is shown again.
	            if (akAutor != null) {
	                comboAutnr.SelectedItem = akAutor.NummerAsString;
	                comboAutor.SelectedItem = akAutor.Name1 + " " + akAutor.Vorname;
	            }
				updating=false;
			}
			catch(Exception ex) {
				ERR("Fehler bei Einlesen der Autorendaten.", ex, true);
			}
		}
		
		/// <summary>
		/// Set by setAutor before it changes the Autor combos. The next Autor handler that fires
		/// clears the flag and returns without a lookup.
		/// </summary>
		private bool comboAutorUpdating = false;
		private void setAutor(TALDENOAutor autor) {
			// The event carries the selection as it stands before the change, including the
			// current akAutor.
			TALDENODataEvent args = new TALDENODataEvent(akLand, akBezirk, akGruppe, akAutor);
			if(taldenoComboSelectionHandler != null) {
				this.taldenoComboSelectionHandler(args);
			}
			// On cancel, fillGruppenCombo rebuilds the Gruppe and Autor lists from the unchanged
			// ak* fields, which restores the shown selection.
			if (!args.cancel) {
				labelJugend.Visible = false;
				comboAutorUpdating = true;
				oldAutor = akAutor;
				akAutor = autor;
				// The label shows only for an Autor whose Geburtsdatum is later than JugendDatum.
				if (akAutor.Geburtsdatum > JugendDatum) {
					labelJugend.Visible = true;
				}                                
				comboAutnr.SelectedItem = akAutor.NummerAsString;					
				comboAutor.SelectedItem = akAutor.Name1 + " " + akAutor.Vorname;
			} else {
				fillGruppenCombo ();	
			}
		}

		#endregion
		
		#region Datenauswahl fuer den Seekreu-Editor
		/// <summary>
		/// Datenauswahl in der Combo-Box comboAutor
		/// </summary>
		private void comboAutor_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				// Ignores changes made while a fill method runs.
				if(updating)
					return;
				if(comboAutorUpdating) 
				{
					comboAutorUpdating = false;
					return;
				}
				// Compares against the same name text built in fillAutorCombo. The loop stops at
				// the first match, so two Autoren with the same name both resolve to whichever
				// comes first in AutorenIDs.
				foreach(long autID in akGruppe.AutorenIDs) {
					TALDENOAutor autor = taldeno.getAutorByID(autID);
					if(autor.Name1+ " " + autor.Vorname == comboAutor.SelectedItem.ToString()) {
						setAutor(autor);
						break;
					}
				}
			}
			catch(Exception ex) {
				ERR("Fehler bei Darstellung der TALDENO-Daten", ex, true);
			}
		}
		
		/// <summary>
		/// Datenauswahl in der Combo-Box comboAutnr
		/// </summary>
		private void comboAutnr_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				if (updating)
					return;
				if (comboAutorUpdating) {
					comboAutorUpdating = false;
					return;
				}
				// Same lookup as the name handler, but it matches on NummerAsString.
				foreach (long autID in akGruppe.AutorenIDs) {
					TALDENOAutor autor = taldeno.getAutorByID(autID);
					if (autor.NummerAsString == comboAutnr.SelectedItem.ToString()) {
						setAutor(autor);
						break;
					}
				}
			}
			catch(Exception ex) {
				ERR("Fehler bei Darstellung der TALDENO-Daten", ex, true);
			}
		}
		
		/// <summary>
		/// Used like comboAutorUpdating, but for the Gruppe pair.
		/// </summary>
		private bool comboGruppenUpdating=false;
		private void setGruppe(TALDENOGruppe gruppe) {
			try {
				TALDENODataEvent args = new TALDENODataEvent(akLand, akBezirk, akGruppe, akAutor);
				if(taldenoComboSelectionHandler != null) {
					this.taldenoComboSelectionHandler(args);
				}
				if (!args.cancel) {
					// Set before both Gruppe combos are changed, so the handler that fires next
					// returns without a new lookup.
					comboGruppenUpdating = true;
				    comboGrpnr.SelectedItem = gruppe.NummerAsString;
				    comboGruppe.SelectedItem = gruppe.Name;
				    // The Autor is cleared before fillAutorCombo, so no Autor is reselected in the
				    // new Gruppe.
				    akAutor = null;
				    labelJugend.Visible = false;
					akGruppe = gruppe;
					fillAutorCombo ();
				}
				else {
					// A cancelled pick is reverted by refilling from the unchanged akGruppe.
					fillGruppenCombo();//letzte Einstellung wieder herstellen
				}
			}
			catch(Exception ex) {
				throw ex;
			}
		}

		/// <summary>
		/// Datenauswahl in der Combo-Box comboGrpnr
		/// </summary>
		private void comboGrpnr_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				if (updating)
					return;
				if (comboGruppenUpdating) {
					comboGruppenUpdating = false;
					return;
				}
				// Finds the Gruppe of the current Bezirk whose NummerAsString equals the chosen
				// number.
				foreach (long gruppenID in akBezirk.GruppenIDs) {
					TALDENOGruppe gruppe = taldeno.getGruppeByID(gruppenID);
					if (gruppe.NummerAsString == comboGrpnr.SelectedItem.ToString()) {
						setGruppe(gruppe);
						break;
					}
				}
			}
			catch(Exception ex) {
				ERR("Fehler bei der Darstellung der TALDENO-Daten", ex, true);
			}
		}

		/// <summary>
		/// Datenauswahl in der Combo-Box comboGruppe
		/// </summary>
		private void comboGruppe_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				if(updating)
					return;
				if (comboGruppenUpdating) 
				{
					comboGruppenUpdating = false;
					return;
				}
				foreach (long gruppenID in akBezirk.GruppenIDs) {
					TALDENOGruppe gruppe = taldeno.getGruppeByID(gruppenID);
					// Matches by Name. The first Gruppe with that name in GruppenIDs wins.
					if (gruppe.Name == comboGruppe.SelectedItem.ToString()) {
						setGruppe(gruppe);
						break;
					}
				}
			}
			catch(Exception ex){
				ERR("Fehler bei der Darstellung der TALDENO-Daten", ex, true);
			}
		}
		
		/// <summary>
		/// Datenauswahl in der Combo-Box comboLand
		/// </summary>
		private void comboLand_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				if (updating)
					return;
				// A Land pick raises no TALDENODataEvent and cannot be cancelled. All lower levels
				// are reset and refilled.
				labelJugend.Visible = false;
				oldLand = akLand;
				// The combo holds Land IDs, so the chosen text is looked up directly by ID.
				akLand = taldeno.getLandByID(comboLand.SelectedItem.ToString());
				akBezirk = null;
				akGruppe = null;
				akAutor = null;
				fillBezirkCombo ();
			}
			catch(Exception ex) {
				ERR("Fehler bei Darstellung der TALDENO-Daten", ex, true);
			}
		}

		/// <summary>
		/// Used like the other flags, but for the Bezirk pair.
		/// </summary>
		private bool comboBezirkUpdating=false;
		private void setBezirk(TALDENOBezirk bezirk) {
			try {
				TALDENODataEvent args = new TALDENODataEvent(akLand, akBezirk, akGruppe, akAutor);
				if(taldenoComboSelectionHandler != null) {
					this.taldenoComboSelectionHandler(args);
				}
				if (!args.cancel) {
				    labelJugend.Visible = false;
				    oldBezirk = akBezirk;
					akBezirk = bezirk;
					// Gruppe and Autor are cleared before fillGruppenCombo, so a Bezirk with
					// exactly one Gruppe can select it automatically.
					akGruppe = null;
					akAutor = null;
					comboBezirkUpdating=true;
				    comboBezirk.SelectedItem = bezirk.Name;
				    comboBeznr.SelectedItem = bezirk.NummerAsString;

					fillGruppenCombo ();
				}
				else {
					// A cancel rebuilds everything from Land down using the unchanged ak* fields.
					updateData();//letzte Einstellung wieder herstellen
				}
			}
			catch(Exception ex) {
				ERR("Fehler bei der Darstellung der TALDENO-Daten", ex, true);
			}
		}

		/// <summary>
		/// Datenauswahl in der Combo-Box comboBeznr
		/// </summary>
		private void comboBeznr_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				if (updating)
					return;
				if (comboBezirkUpdating) {
					comboBezirkUpdating = false;
					return;
				}
				// Searches the current Land's Bezirke for one whose NummerAsString equals the
				// chosen number.
				foreach (long bezID in akLand.BezirkeIDs) {
					TALDENOBezirk bezirk = taldeno.getBezirkByID(bezID);
					if (bezirk.NummerAsString == comboBeznr.SelectedItem.ToString()) {
						setBezirk(bezirk);
						break;
					}
				}
			}
			catch(Exception ex) {
				ERR("Fehler bei Darstellung der TALDENO-Daten", ex, true);
			}
		}
		
		/// <summary>
		/// Datenauswahl in der Combo-Box comboBezirk
		/// </summary>
		private void comboBezirk_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				if (updating)
					return;
				if (comboBezirkUpdating) {
					comboBezirkUpdating = false;
					return;
				}
				foreach (long bezID in akLand.BezirkeIDs) {
					TALDENOBezirk bezirk = taldeno.getBezirkByID(bezID);
					// Matches by Name. The first Bezirk with that name wins.
					if (bezirk.Name == comboBezirk.SelectedItem.ToString()) {
						setBezirk(bezirk);
						break;
					}
				}
			}
			catch(Exception ex){
				ERR("Fehler bei Darstellung der TALDENO Daten", ex, true);
			}

		}
		
		#endregion		
	}
}
