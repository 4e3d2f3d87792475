/*
 * Shows a list of TALDENOAutor objects in a read-only grid with a fixed set of hand-built columns.
 * The constructor builds the columns once. Each showAutoren call sorts the given list with the
 * remembered sort column and direction, wraps it in a TALDENOAutorBinding and sets that as the
 * data source. The Sorted handler records the column and direction of the user's last header sort,
 * so the next showAutoren call keeps that order. The Show* setters hide or show columns, and clear
 * detaches the data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvaTor
{
	public class TALDENOAutorGrid : System.Windows.Forms.DataGridView
	{
		/// <summary>
		/// Current data source. Each showAutoren call replaces it with a new binding over the new
		/// list.
		/// </summary>
		private TALDENOAutorBinding autorBinding;

		private System.Windows.Forms.DataGridViewTextBoxColumn lndCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn bezCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn grpCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn taldenoCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn gebCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn autnrCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn vnameCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn name1Col;
		private System.Windows.Forms.DataGridViewTextBoxColumn strCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn plzCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn ortCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn bezirkNameCol;
		private System.Windows.Forms.DataGridViewTextBoxColumn gruppenNameCol;

		/// <summary>
		/// Sort direction shared between the Sorted handler (writer) and showAutoren (reader). It
		/// starts false, so the first load is passed to the comparer as ascending.
		/// </summary>
		private bool desc;
		/// <summary>
		/// Property name passed to the comparer on every load. It starts as this literal and is
		/// replaced by the DataPropertyName of whichever column the user last sorted.
		/// </summary>
		private string mySortedCollumn = "bswnummerlesbar";

		public TALDENOAutorGrid()
		{
			configGrid();
		}

		/// <summary>
		/// List.Sort reorders the caller's list in place, so the caller sees the new order after
		/// this call. The binding wraps that same sorted list.
		/// </summary>
		public void showAutoren(List<TALDENOAutor> autoren)
		{
			this.Rows.Clear();
			// Sorting before binding makes the rows appear in the user's last chosen order. For
			// example, after a descending sort on the Ort header, the handler stores "Ort" and
			// true, and the next load comes in already sorted by Ort, descending.
			autoren.Sort(new TALDENOAutorNachTALDENONummer(mySortedCollumn, desc));
			autorBinding = new TALDENOAutorBinding(autoren);
			this.DataSource = autorBinding;
		}

		private void configGrid()
		{
			this.AllowDrop = false;
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			// With auto-generation off, only the columns added below are shown. Each column finds
			// its value through its DataPropertyName, so renaming a property on the bound items
			// leaves that column empty.
			this.AutoGenerateColumns = false;
			this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

			// lndCol
			this.lndCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			// The header is left empty, so this narrow column shows only the value.
			this.lndCol.DataPropertyName = "LandID";
			this.lndCol.HeaderText = "";
			this.lndCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.lndCol.ReadOnly = true;
			this.lndCol.Width = 30;
			this.Columns.Add(this.lndCol);
			// bezCol
			this.bezCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bezCol.DataPropertyName = "BezirkNrAsString";
			this.bezCol.HeaderText = "";
			this.bezCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.bezCol.ReadOnly = true;
			this.bezCol.Width = 28;
			this.Columns.Add(this.bezCol);
			// bezirkNameCol
			this.bezirkNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.bezirkNameCol.DataPropertyName = "BezirkName";
			this.bezirkNameCol.HeaderText = "Bezirk";
			this.bezirkNameCol.ReadOnly = true;
			this.bezirkNameCol.Width = 120;
			this.Columns.Add(this.bezirkNameCol);

			// grpCol
			this.grpCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grpCol.DataPropertyName = "GruppeNrAsString";
			this.grpCol.HeaderText = "";
			this.grpCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.grpCol.ReadOnly = true;
			this.grpCol.Width = 30;
			this.Columns.Add(this.grpCol);
			// gruppenNameCol
			this.gruppenNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gruppenNameCol.DataPropertyName = "GruppenName";
			this.gruppenNameCol.HeaderText = "Gruppe";
			this.gruppenNameCol.ReadOnly = true;
			this.gruppenNameCol.Width = 120;
			this.Columns.Add(this.gruppenNameCol);
			// autnrCol
			this.autnrCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.autnrCol.DataPropertyName = "NummerAsString";
			this.autnrCol.HeaderText = "Nr.";
			this.autnrCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.autnrCol.ReadOnly = true;
			this.autnrCol.Width = 30;
			this.Columns.Add(this.autnrCol);
			// taldenoCol
			this.taldenoCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			// A column's Visible flag (see ShowTALDENONummer) only hides it. The column keeps its
			// data binding.
			this.taldenoCol.DataPropertyName = "TALDENONummerLesbar";
			this.taldenoCol.HeaderText = "Nummer";
			this.taldenoCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			this.taldenoCol.ReadOnly = true;
			this.taldenoCol.Width = 100;
			this.Columns.Add(this.taldenoCol);
			// vnameCol
			this.vnameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.vnameCol.DataPropertyName = "Vorname";
			this.vnameCol.HeaderText = "Vorname";
			this.vnameCol.ReadOnly = true;
			this.vnameCol.Width = 80;
			this.Columns.Add(this.vnameCol);
			// name1Col
			this.name1Col = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.name1Col.DataPropertyName = "Name1";
			this.name1Col.HeaderText = "Nachname";
			this.name1Col.ReadOnly = true;
			this.name1Col.Width = 140;
			this.Columns.Add(this.name1Col);
			// strCol
			this.strCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.strCol.DataPropertyName = "Strasse";
			this.strCol.HeaderText = "Strasse";
			this.strCol.ReadOnly = true;
			this.strCol.Width = 140;
			this.Columns.Add(this.strCol);
			// plzCol
			this.plzCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.plzCol.DataPropertyName = "Plz";
			this.plzCol.HeaderText = "PLZ";
			this.plzCol.ReadOnly = true;
			this.plzCol.Width = 50;
			this.Columns.Add(this.plzCol);
			// ortCol
			this.ortCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ortCol.DataPropertyName = "Ort";
			this.ortCol.HeaderText = "Ort";
			this.ortCol.ReadOnly = true;
			this.ortCol.Width = 140;
			this.Columns.Add(this.ortCol);
			// gebCol
			this.gebCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gebCol.DataPropertyName = "GeburtstagAsString";
			this.gebCol.HeaderText = "Geburtsdatum";
			this.gebCol.ReadOnly = true;
			this.gebCol.Width = 86;
			this.Columns.Add(this.gebCol);

			// Subscribed once here. Each header sort raises Sorted after the grid has reordered,
			// so the handler can read SortedColumn and SortOrder.
			this.Sorted += new System.EventHandler(this.TALDENOAutorGrid_Sorted);
		}

		private void TALDENOAutorGrid_Sorted(object sender, System.EventArgs e)
		{
			// Stores the property name, not the header text, because showAutoren passes this value
			// to the comparer.
			mySortedCollumn = this.SortedColumn.DataPropertyName;
			// Any order other than Ascending, including None, is stored as descending.
			if(this.SortOrder == SortOrder.Ascending)
				desc = false;
			else
				desc = true;
		}

		/// <summary>
		/// Write-only switches. Callers set them to choose which columns appear, and the grid
		/// offers no way to read the setting back.
		/// </summary>
		public bool ShowTALDENONummer
		{
			set { this.taldenoCol.Visible = value; }
		}

		public bool ShowAutorNummer
		{
			set { this.autnrCol.Visible = value; }
		}

		public bool ShowLandID
		{
			set { this.lndCol.Visible = value; }
		}

		public bool ShowBezirkNr
		{
			set { this.bezCol.Visible = value; }
		}

		public bool ShowBezirkname
		{
			set { this.bezirkNameCol.Visible = value; }
		}

		public bool ShowGruppeNr
		{
			set { this.grpCol.Visible = value; }
		}

		public bool ShowGruppenName
		{
			set { this.gruppenNameCol.Visible = value; }
		}

		public bool ShowGeburtsdatum
		{
			set { this.gebCol.Visible = value; }
		}

		/// <summary>
		/// Street, postal code and town are shown or hidden together as one address block.
		/// </summary>
		public bool ShowAdresse
		{
			set
			{
				this.strCol.Visible = value;
				this.plzCol.Visible = value;
				this.ortCol.Visible = value;
			}
		}

		/// <summary>
		/// Setting DataSource to null removes the bound rows. Invalidate marks the grid for
		/// repainting and Update paints it at once, so the emptied grid is drawn immediately. The
		/// sort state is kept for the next load.
		/// </summary>
		public void clear()
		{
			this.Invalidate();
			this.DataSource = null;
			this.Update();
		}
	}
}
