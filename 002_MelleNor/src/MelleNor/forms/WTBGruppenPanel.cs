/*
 * Edits one group as a single row: text boxes for ID and name, a drop-down of theme IDs and one
 * check box per category ID. Both constructors build the row and fill the choices from the passed
 * lists; the second then copies an existing group into it. The properties read the current input
 * back, and the two update methods rebuild the choice lists, keeping any selection whose ID is
 * still listed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TALDENOWettbewerb;

namespace MelleNor.forms
{
    /// <summary>
    /// Eine Wettbewerbsgruppe in der Ausschreibung (ID, Name, Thema, Kategorien).
    /// Eine Zeile (29 Pixel hoch) in WTBDefine.panelGruppen
    /// </summary>
    public class WTBGruppenPanel : UserControl
    {
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.ComboBox comboThema;
        private System.Windows.Forms.FlowLayoutPanel panelKats;
        private System.Windows.Forms.Button btnDel;

        /// <summary>
        /// neue, leere Gruppe
        /// </summary>
        public WTBGruppenPanel(List<string> katIDs, List<string> themenIDs)
        {
            InitializeComponent();
            // On a new row the combo is still empty, so the saved theme is "" and IndexOf gives
            // -1, leaving no theme selected; likewise no category starts checked.
            updateThemenCombo(themenIDs);
            updateKats(katIDs);
        }

        /// <summary>
        /// zeigt eine bestehende Gruppe
        /// </summary>
        public WTBGruppenPanel(List<string> katIDs, List<string> themenIDs, WTBGruppe gruppe)
            : this(katIDs, themenIDs)
        {
            this.tbID.Text = gruppe.ID;
            this.tbName.Text = gruppe.Name;
            // A theme ID not in the list gives IndexOf -1, which leaves the combo with no
            // selection.
            this.comboThema.SelectedIndex = this.comboThema.Items.IndexOf(gruppe.ThemaID);
            foreach (CheckBox cb in this.panelKats.Controls)
            {
                // Check boxes are matched to the group's categories by their text, which is the
                // category ID.
                cb.Checked = gruppe.KatIDs.Contains(cb.Text);
            }
        }

        public string GruppenID
        {
            get { return this.tbID.Text; }
        }

        public string Gruppenname
        {
            get { return this.tbName.Text; }
        }

        public string ThemaID
        {
            get
            {
                // No selection yields an empty string, not null; because empty IDs are never
                // added, restoring "" selects nothing.
                if (this.comboThema.SelectedIndex < 0)
                {
                    return "";
                }
                return this.comboThema.SelectedItem.ToString();
            }
        }

        public List<string> SelectedKatIDs
        {
            get
            {
                List<string> liste = new List<string>();
                foreach (CheckBox cb in this.panelKats.Controls)
                {
                    if (cb.Checked)
                    {
                        liste.Add(cb.Text);
                    }
                }
                return liste;
            }
        }

        /// <summary>
        /// Themen neu einlesen, ein noch vorhandenes Thema bleibt ausgewählt
        /// </summary>
        public void updateThemenCombo(List<string> themenIDs)
        {
            // The theme is saved before Clear, which drops the selection; e.g. with "T2" selected
            // and the new list A, T2, C, it is reselected at index 1.
            string thema = this.ThemaID;
            this.comboThema.Items.Clear();
            foreach (string id in themenIDs)
            {
                // eine gerade in der Tabelle angelegte Zeile hat noch keine ID
                if (!String.IsNullOrEmpty(id))
                {
                    this.comboThema.Items.Add(id);
                }
            }
            this.comboThema.SelectedIndex = this.comboThema.Items.IndexOf(thema);
        }

        /// <summary>
        /// Kategorien neu aufbauen, noch vorhandene Kategorien bleiben ausgewählt
        /// </summary>
        public void updateKats(List<string> katIDs)
        {
            // Checked IDs are collected before the boxes are cleared; a checked ID missing from
            // katIDs is dropped, and a new ID starts unchecked.
            List<string> ausgewaehlt = this.SelectedKatIDs;
            this.panelKats.Controls.Clear();
            foreach (string id in katIDs)
            {
                if (String.IsNullOrEmpty(id))
                {
                    continue;
                }
                CheckBox cb = new CheckBox();
                cb.AutoSize = true;
                cb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                cb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
                cb.Text = id;
                cb.Checked = ausgewaehlt.Contains(id);
                this.panelKats.Controls.Add(cb);
            }
        }

        /// <summary>
        /// Gruppe aus der Ausschreibung entfernen (WTBDefine schiebt die übrigen Zeilen nach)
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            this.Parent.Controls.Remove(this);
        }

        private void InitializeComponent()
        {
            this.tbID = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.comboThema = new System.Windows.Forms.ComboBox();
            this.panelKats = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbID
            // 
            this.tbID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbID.Location = new System.Drawing.Point(7, 3);
            this.tbID.Name = "tbID";
            this.tbID.Size = new System.Drawing.Size(30, 22);
            this.tbID.TabIndex = 0;
            this.tbID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbName
            // 
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbName.Location = new System.Drawing.Point(39, 3);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(230, 22);
            this.tbName.TabIndex = 1;
            // 
            // comboThema
            // 
            this.comboThema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboThema.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboThema.Location = new System.Drawing.Point(273, 2);
            this.comboThema.Name = "comboThema";
            this.comboThema.Size = new System.Drawing.Size(50, 24);
            this.comboThema.TabIndex = 2;
            // 
            // panelKats
            // 
            this.panelKats.Location = new System.Drawing.Point(327, 0);
            this.panelKats.Name = "panelKats";
            this.panelKats.Size = new System.Drawing.Size(340, 29);
            this.panelKats.TabIndex = 3;
            this.panelKats.WrapContents = false;
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDel.Location = new System.Drawing.Point(673, 2);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(64, 24);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "Löschen";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // WTBGruppenPanel
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.panelKats);
            this.Controls.Add(this.comboThema);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbID);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WTBGruppenPanel";
            this.Size = new System.Drawing.Size(744, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
