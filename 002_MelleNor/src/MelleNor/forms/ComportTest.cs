/*
 * Dialog that shows key presses arriving from the input devices so the user can confirm they work.
 * Once the form is shown it starts the device watch with eingabe as callback. Each event is posted
 * to the UI thread and added to the top of the list, and closing the form stops the watch. The two
 * buttons set the DialogResult to Yes or No, and Enter and Escape are mapped to them.
 */
using System;
using System.Windows.Forms;
using MelleNor.data;
using TALDENOWettbewerb;

namespace MelleNor.forms
{
    /// <summary>
    /// Test des Eingabegerätes: zeigt die ankommenden Tastendrücke, der Benutzer bestätigt (Yes)
    /// oder verwirft (No) die Schnittstelle
    /// </summary>
    internal class ComportTest : Form
    {
        private JurySerialGeraet geraet;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ListBox listEingaben;
        private System.Windows.Forms.Button btnJa;
        private System.Windows.Forms.Button btnNein;
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        public ComportTest(JurySerialGeraet geraet)
        {
            InitializeComponent();
            this.geraet = geraet;
        }

        private void ComportTest_Shown(object sender, EventArgs e)
        {
            try
            {
                // If opening fails, the error is logged and the dialog stays open, so the user can
                // still answer No.
                geraet.startWatch(new WTBEingabeHandler(this.eingabe));
            }
            catch (Exception ex)
            {
                ERR("Die Schnittstelle kann nicht geöffnet werden\n" + ex.Message, ex, true);
            }
        }

        private void ComportTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form was closed, whether by button, Escape or the window frame.
            geraet.stopWatch();
        }

        /// <summary>
        /// kommt im Lesethread des Gerätes an
        /// </summary>
        private void eingabe(WTBEingabeEvent e)
        {
            // BeginInvoke posts the update without waiting, so the device read thread is not
            // blocked by the UI thread.
            this.BeginInvoke(new ChangeBoxDelegate(this.zeigeEingabe), new object[] { e.PlatzIndex, e.Wert });
        }

        private void zeigeEingabe(int index, int val)
        {
            // Newest input goes on top. The zero-based index is shown one-based: index 0 appears
            // as "Platz 1".
            this.listEingaben.Items.Insert(0, "Platz " + (index + 1) + ": " + val);
        }

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.listEingaben = new System.Windows.Forms.ListBox();
            this.btnJa = new System.Windows.Forms.Button();
            this.btnNein = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(316, 40);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Bitte die Tasten der Eingabegeräte drücken.\nJeder Tastendruck erscheint in der Liste.";
            // 
            // listEingaben
            // 
            this.listEingaben.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listEingaben.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listEingaben.Location = new System.Drawing.Point(12, 52);
            this.listEingaben.Name = "listEingaben";
            this.listEingaben.Size = new System.Drawing.Size(316, 180);
            this.listEingaben.TabIndex = 1;
            // 
            // btnJa
            // 
            this.btnJa.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnJa.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnJa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnJa.Location = new System.Drawing.Point(12, 244);
            this.btnJa.Name = "btnJa";
            this.btnJa.Size = new System.Drawing.Size(150, 32);
            this.btnJa.TabIndex = 2;
            this.btnJa.Text = "Geräte funktionieren";
            this.btnJa.UseVisualStyleBackColor = false;
            // 
            // btnNein
            // 
            this.btnNein.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnNein.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNein.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNein.Location = new System.Drawing.Point(178, 244);
            this.btnNein.Name = "btnNein";
            this.btnNein.Size = new System.Drawing.Size(150, 32);
            this.btnNein.TabIndex = 3;
            this.btnNein.Text = "Keine Eingaben";
            this.btnNein.UseVisualStyleBackColor = false;
            // 
            // ComportTest
            // 
            this.AcceptButton = this.btnJa;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.CancelButton = this.btnNein;
            this.ClientSize = new System.Drawing.Size(340, 288);
            this.Controls.Add(this.btnNein);
            this.Controls.Add(this.btnJa);
            this.Controls.Add(this.listEingaben);
            this.Controls.Add(this.labelInfo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComportTest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test der Eingabegeräte";
            this.Shown += new System.EventHandler(this.ComportTest_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ComportTest_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
