/*
 * Shows one jury group as a single row: its ID, name, author group, number of works and a status
 * icon, with buttons to generate, complete, print, export and delete start numbers. Each button
 * handler calls a public method that reads or writes the BILDER table through group.wtb.Sqlite,
 * then calls aktualisiereStartnummernAnzeige to set the icon and button states from
 * group.AnzahlBilder and group.StartStatus. Generating shuffles the works' start numbers, saves
 * each work with this group's jury ID, marks the group created and builds a new first jury loop
 * with its ratings. Deleting sets start numbers back to -1 and removes the group's loops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.forms
{
    public class JurygroupStartinfo : UserControl
    {
        /// <summary>
        /// The jury group whose works, status and loops every method reads and changes; it is set
        /// only in the constructor.
        /// </summary>
        public WTBJuryGroup group;
        /// <summary>
        /// Passed on to every WTBBild, ExportStartliste and StartlistePrintform this control
        /// creates.
        /// </summary>
        public EvvaTor.TALDENOData taldeno;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbStartstatus;
        private System.Windows.Forms.TextBox tbAnzahl;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelAutorgruppe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnComplete;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnExport;
        /// <summary>
        /// Error sink bound to WTBDelegates.WriteToErrorLog; each call passes a message, the
        /// exception and true.
        /// </summary>
        internal WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);


        /// <summary>
        /// ID, name and author group are written once here; later refreshes only update the count,
        /// the icon and the buttons.
        /// </summary>
        public JurygroupStartinfo(WTBJuryGroup group,  EvvaTor.TALDENOData taldeno)
        {
            InitializeComponent();
            this.taldeno = taldeno;
            this.group = group;
            labelID.Text = group.WtbGruppe.ID;
            labelName.Text =group.WtbGruppe.Name;
            labelAutorgruppe.Text = group.AutorGruppeString;
            aktualisiereStartnummernAnzeige();

        }


        /// <summary>
        /// Maps the group's state to the UI. An empty group disables every button. A created status
        /// disables only Complete, because no work is left without a number. Incomplete enables all
        /// five buttons. Any other status enables only Create.
        /// </summary>
        private void aktualisiereStartnummernAnzeige()
        {
            tbAnzahl.Text = group.AnzahlBilder.ToString();
            // The early return keeps an empty group from reaching the status switch, whatever its
            // status value.
            if (group.AnzahlBilder == 0)
            {
                btnCreate.Enabled = false;
                btnComplete.Enabled = false;
                btnPrint.Enabled = false;
                btnExport.Enabled = false;
                btnDel.Enabled = false;
                pbStartstatus.Image = MelleNor.Properties.Resources.empty;
                return;
            }
            switch (group.StartStatus)
            {
                case WTBJuryGroup.StartnummerStatus.created:
                    pbStartstatus.Image = MelleNor.Properties.Resources.okht_k;
                    btnCreate.Enabled = true;
                    btnComplete.Enabled = false;
                    btnPrint.Enabled = true; 
                    btnExport.Enabled = true; 
                    btnDel.Enabled = true;
                    break;
                case WTBJuryGroup.StartnummerStatus.incomplete:
                    pbStartstatus.Image = MelleNor.Properties.Resources.warning_k;
                    btnCreate.Enabled = true;
                    btnComplete.Enabled = true;
                    btnPrint.Enabled = true; 
                    btnExport.Enabled = true; 
                    btnDel.Enabled = true;
                    break;
                default:
                    pbStartstatus.Image = MelleNor.Properties.Resources.entryx_k;
                    btnCreate.Enabled = true;
                    btnComplete.Enabled = false;
                    btnPrint.Enabled = false; 
                    btnExport.Enabled = false; 
                    btnDel.Enabled = false;
                    break;
            }
        }

        //Generieren
        public void createStartliste(WTBJuryGroup.CreateModus create)
        {
            // Mode full numbers every work in the group's image selection. Mode partiell numbers
            // only works with BILD_STARTNR < 0 and continues after the current highest number.
            // Confirmations come first, then the loops are removed, then numbers are written, and
            // only after that is a new loop built.
            try 
            {
                if (group.AnzahlBilder == 0)
                    return;

                // Renumbering a created group in either mode needs confirmation. resetBilder then
                // clears start numbers and awards of all works carrying this jury ID.
                if (group.StartStatus == WTBJuryGroup.StartnummerStatus.created)
                {
                    DialogResult rueck = MessageBox.Show("Für die Gruppe " + group.WtbGruppe.ID + " " + group.AutorGruppeString + " wurden bereits Startnummern vergeben.\nMit OK werden die Startnummern neu vergeben, alle vorhandenen Bewertungen werden gelöscht", "Achtung", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning );
                    if (rueck == DialogResult.Cancel)
                        return;

                    this.resetBilder();
                }

                // In full mode no reset is needed for an incomplete group, because the full query
                // reloads every work and overwrites its number.
                if (create == WTBJuryGroup.CreateModus.full && group.StartStatus == WTBJuryGroup.StartnummerStatus.incomplete)
                {
                    DialogResult rueck = MessageBox.Show("Für die Gruppe " + group.WtbGruppe.ID + " " + group.AutorGruppeString + " wurden bereits teilweise die Startnummern vergeben.\nMit OK werden alle Startnummern neu vergeben.", "Achtung", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (rueck == DialogResult.Cancel)
                        return;
                }
                this.Cursor = Cursors.WaitCursor;
                long startnummerOffset = 0;
                string sql = "";
                // An invalid group restores the cursor and returns before anything is deleted or
                // written.
                if (!group.isValid)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                List<WTBBild> bilder = new List<WTBBild>();
                // Existing loops are removed from the database and from group.Loops before any
                // work gets a new number.
                deleteLoops();

                if (create == WTBJuryGroup.CreateModus.full)
                {
                    sql = "select * from BILDER where " + group.getBildgruppeSQL();
                    System.Data.DataTable bdaten = group.wtb.Sqlite.executeQuery(sql);
                    foreach (System.Data.DataRow datenRow in bdaten.Rows)
                        bilder.Add(new WTBBild(datenRow, group.wtb, taldeno, false));
                }
                if (create == WTBJuryGroup.CreateModus.partiell)
                {
                    // Example: the highest number is 12 and three works are unnumbered, so they
                    // receive a shuffle of 13, 14 and 15.
                    startnummerOffset = getStartnummerOffset();

                    sql = "select * from BILDER where " + group.getBildgruppeSQL() + " AND BILD_STARTNR<0" ;
                    System.Data.DataTable bdaten = group.wtb.Sqlite.executeQuery(sql);
                    foreach( System.Data.DataRow datenRow in bdaten.Rows)
                        bilder.Add(new WTBBild(datenRow, group.wtb,taldeno,false));
                }

                // When every work still holds -1, the maximum is -1 and is raised to 0, so
                // numbering starts at 1.
                if (startnummerOffset < 0)
                    startnummerOffset = 0;

                //randomisieren der Startnummern
                SortedList<int,long> randomNumbers =  new SortedList<int, long>();
                // Each work index i gets a distinct random key in 0..19999 mapped to i+offset+1.
                // SortedList orders the values by key, so Values is a random permutation. Example:
                // keys 500, 17, 9000 map to 1, 2, 3, and sorted by key the values come out as 2,
                // 1, 3.
                Random ran = new Random(DateTime.Now.Millisecond);

                for(int i=0;i<bilder.Count;i++)
                {
                    int rand=0;
                    // SortedList rejects duplicate keys, so a key that is already taken is
                    // redrawn. The key range allows at most 20000 works.
                    do {rand = ran.Next(20000);} while(randomNumbers.ContainsKey(rand));
                    randomNumbers.Add(rand, i + startnummerOffset +1);
                }

                //Startnummern vergeben
                for (int i = 0; i < bilder.Count; i++)
                {
                    // Each work is saved separately with its number and this group's ID as JuryID.
                    bilder[i].StartNr = randomNumbers.Values[i];
                    bilder[i].JuryID = group.ID;
                    group.wtb.saveBild(bilder[i]);
                }

                // The status becomes created in partiell mode as well, since every selected work
                // now has a number.
                group.StartStatus = WTBJuryGroup.StartnummerStatus.created;
                group.save();


				// The new loop is built with the arguments 0 and 1, saved, given its ratings
				// through createWertungen and added to the group, replacing the loops deleted
				// above.
				WTBJuryLoop loop0 = new WTBJuryLoop(group, 0, 1);
				loop0.save(group.wtb.Sqlite);
				loop0.createWertungen();
				group.addLoop(loop0);
                aktualisiereStartnummernAnzeige();
                this.Cursor = Cursors.Default;
                    

            }catch(Exception ex)
            {
                // No rollback happens here: works saved before the failure keep their new numbers.
                this.Cursor = Cursors.Default;
                ERR("Fehler beim Erstellen der Startnummer", ex, true);
            }

        }

        /// <summary>
        /// Returns the highest BILD_STARTNR in the group's image selection, 0 if the query returns
        /// no rows, and -1 when every work has been reset.
        /// </summary>
        public long getStartnummerOffset()
        {
            try
            {
                long startnummerOffset = 0;

                string sql = "select max(BILD_STARTNR) from BILDER where " + group.getBildgruppeSQL();
                System.Data.DataTable bdaten = group.wtb.Sqlite.executeQuery(sql);
                foreach (System.Data.DataRow datenRow in bdaten.Rows)
                    startnummerOffset = (long)datenRow[0];

                return startnummerOffset;
            }catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// With ask true a created group needs confirmation; a cancel stops the whole method.
        /// resetStartnummern already removes the loops, so the later deleteLoops call finds an
        /// empty list. checkStartnummerStatus runs before the display refresh so the icon shows the
        /// reset state.
        /// </summary>
        public void deleteStartListen(bool ask)
        {
            try
            {
                if (!resetStartnummern(ask))
                    return;
                resetBilder();
                deleteLoops();
                group.checkStartnummerStatus();
                aktualisiereStartnummernAnzeige();

            }catch(Exception ex)
            {
                ERR("Fehler beim Löschen der Startnummer", ex, true);
            }
        }

        /// <summary>
        /// Returns false only when the user cancels. The value -1 marks a work as unnumbered, which
        /// partiell mode selects with BILD_STARTNR&lt;0.
        /// </summary>
        private bool resetStartnummern(bool ask)
        {
            try
            {
                if (ask && group.StartStatus == WTBJuryGroup.StartnummerStatus.created)
                {
                    DialogResult rueck = MessageBox.Show("Die Startnummern der Jurygruppe " + group.WtbGruppe.ID + " " + group.AutorGruppeString + " werden zurückgesetzt und alle Wertungen werden gelöscht.", "Achtung", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (rueck == DialogResult.Cancel)
                        return false;
                }
                deleteLoops();

                string sql = "update BILDER set BILD_STARTNR=-1 where " + group.getBildgruppeSQL();
                group.wtb.Sqlite.executeCommand(sql);
                return true;

            }catch(Exception ex)
            {
                throw ex;
            }
        }

        private void resetBilder()
        {
            try
            {
                // This selects works by JURY_ID, not by the group's image-selection SQL, and it
                // also sets PRAEMIE_ID back to 0.
                string sql = "update BILDER set PRAEMIE_ID=0, BILD_STARTNR=-1 where BILDER.JURY_ID=" + group.ID;
                group.wtb.Sqlite.executeCommand(sql);
            }catch(Exception ex)
            {
                throw ex;
            }
        }

        private void deleteLoops()
        {
            try
            {
                foreach (WTBJuryLoop loop in group.Loops)
                    loop.delete(group.wtb.Sqlite);

                // The list is cleared only after the foreach, because changing a List during
                // enumeration throws.
                group.Loops.Clear();
                
            }catch(Exception ex)
            {
                throw ex;
            }
        }

        

        //Export
        public void exportStartliste()
        {
            try
            {
                // The status is refreshed first so the check below uses current data; only a
                // created list is exported, and an incomplete one gets a message.
                group.checkStartnummerStatus();
                if (group.AnzahlBilder == 0)
                    return;
                if (group.StartStatus != WTBJuryGroup.StartnummerStatus.created)
                {
                    MessageBox.Show("Für " + group.ID + " " + group.AutorGruppeString + " wurde noch keine Startliste generiert.\nDie Liste wird nicht exportiert.");
                    
                    return;
                }

                // Constructing ExportStartliste is all this method does for the export; the
                // instance is not kept.
                new ExportStartliste(group, taldeno);


            }catch(Exception ex)
            {
                ERR("Fehler beim Exportieren\n" + ex.Message, ex, true);
            }
        }

        //Print
        public void printStartliste()
        {
            try
            {
                group.checkStartnummerStatus();
                if (group.AnzahlBilder == 0)
                    return;
                if (group.StartStatus != WTBJuryGroup.StartnummerStatus.created)
                {
                    MessageBox.Show("Für " + group.ID + " " + group.AutorGruppeString + " wurde noch keine Startliste generiert.");
                    return;
                }
                else
                {
                    StartlistePrintform printList = new StartlistePrintform(group, taldeno);
                    printList.preview();  

                }
            }catch(Exception ex)
            {
                ERR("Fehler beim Drucken\n" + ex.Message, ex, true);
            }

        }


        //Controlevents
        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                // Erzeugen renumbers all works, while Ergänzen (btnComplete) numbers only the
                // works that have none.
                createStartliste(WTBJuryGroup.CreateModus.full);
            }catch(Exception ex)
            {
                ERR("Fehler beim Erstellen der Startnummer", ex, true);
            }
        }

        private void btnComplete_Click(object sender, EventArgs e)
        {
            try
            {
                createStartliste(WTBJuryGroup.CreateModus.partiell);
            }catch(Exception ex)
            {
                ERR("Fehler beim Erstellen der Startnummer", ex, true);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                printStartliste();
            }catch(Exception ex)
            {
                ERR("Fehler beim Drucken der Startnummer", ex, true);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                exportStartliste();
            }catch(Exception ex)
            {
                ERR("Fehler beim Exportieren der Startnummer", ex, true);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Passing true means a created group is confirmed with the user before anything is
                // reset.
                deleteStartListen(true);
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Löschen der Startnummer", ex, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbAnzahl = new System.Windows.Forms.TextBox();
            this.labelID = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelAutorgruppe = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnComplete = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.pbStartstatus = new System.Windows.Forms.PictureBox();
            this.btnExport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartstatus)).BeginInit();
            this.SuspendLayout();
            // 
            // tbAnzahl
            // 
            this.tbAnzahl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbAnzahl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbAnzahl.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbAnzahl.Location = new System.Drawing.Point(376, 5);
            this.tbAnzahl.Name = "tbAnzahl";
            this.tbAnzahl.Size = new System.Drawing.Size(30, 15);
            this.tbAnzahl.TabIndex = 4;
            this.tbAnzahl.Text = "0";
            this.tbAnzahl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(3, 5);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(21, 16);
            this.labelID.TabIndex = 10;
            this.labelID.Text = "ID";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(29, 5);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(85, 16);
            this.labelName.TabIndex = 11;
            this.labelName.Text = "Bezeichnung";
            // 
            // labelAutorgruppe
            // 
            this.labelAutorgruppe.AutoSize = true;
            this.labelAutorgruppe.Location = new System.Drawing.Point(343, 5);
            this.labelAutorgruppe.Name = "labelAutorgruppe";
            this.labelAutorgruppe.Size = new System.Drawing.Size(27, 16);
            this.labelAutorgruppe.TabIndex = 12;
            this.labelAutorgruppe.Text = "Aut";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(411, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Werke";
            // 
            // btnCreate
            // 
            this.btnCreate.BackColor = System.Drawing.Color.Gainsboro;
            this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreate.Location = new System.Drawing.Point(501, 1);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(60, 24);
            this.btnCreate.TabIndex = 15;
            this.btnCreate.Text = "Erzeugen";
            this.btnCreate.UseVisualStyleBackColor = false;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnComplete
            // 
            this.btnComplete.BackColor = System.Drawing.Color.Gainsboro;
            this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComplete.Location = new System.Drawing.Point(567, 1);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Size = new System.Drawing.Size(60, 24);
            this.btnComplete.TabIndex = 16;
            this.btnComplete.Text = "Ergänzen";
            this.btnComplete.UseVisualStyleBackColor = false;
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.Gainsboro;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(633, 1);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(60, 24);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Drucken";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Gainsboro;
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDel.Location = new System.Drawing.Point(826, 1);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(60, 24);
            this.btnDel.TabIndex = 19;
            this.btnDel.Text = "Löschen";
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // pbStartstatus
            // 
            this.pbStartstatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbStartstatus.InitialImage = null;
            this.pbStartstatus.Location = new System.Drawing.Point(471, 1);
            this.pbStartstatus.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pbStartstatus.Name = "pbStartstatus";
            this.pbStartstatus.Size = new System.Drawing.Size(24, 24);
            this.pbStartstatus.TabIndex = 3;
            this.pbStartstatus.TabStop = false;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Gainsboro;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(699, 1);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(60, 24);
            this.btnExport.TabIndex = 18;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // JurygroupStartinfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnComplete);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelAutorgruppe);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.tbAnzahl);
            this.Controls.Add(this.pbStartstatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Name = "JurygroupStartinfo";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(891, 26);
            ((System.ComponentModel.ISupportInitialize)(this.pbStartstatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
