/*
 * Small dialog, built entirely in the constructor, that asks for a minimum sum and, when
 * mitWertung is true, a minimum rating. The caller reads the values through Mindestsumme and
 * Mindestwertung after ShowDialog has returned OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelleNor.forms
{
    /// <summary>
    /// fragt Mindestsumme und (für einen neuen Durchgang) Mindestwertung ab
    /// </summary>
    internal class DurchgangDialog : Form
    {
        private NumericUpDown numSumme;
        private NumericUpDown numWertung;

        public DurchgangDialog(int jurorZ, bool mitWertung)
        {
            this.numSumme = new NumericUpDown();
            // The upper bound grows with the number of jurors: with 5 jurors the sum can be set
            // from 0 to 50. The lower bound stays at the control's default of 0.
            this.numSumme.Maximum = jurorZ * 10;
            this.numSumme.Location = new Point(180, 15);
            this.numSumme.Size = new Size(60, 22);
            this.numWertung = new NumericUpDown();
            // Setting Minimum to 1 also raises the default Value from 0 to 1, so the rating range
            // is 1 to 10.
            this.numWertung.Minimum = 1;
            this.numWertung.Maximum = 10;
            this.numWertung.Location = new Point(180, 45);
            this.numWertung.Size = new Size(60, 22);
            // The field is only hidden, not left out, so Mindestwertung still returns a value (1
            // unless changed) when mitWertung is false.
            this.numWertung.Visible = mitWertung;
            Label labelSumme = new Label();
            labelSumme.Text = "Mindestsumme";
            labelSumme.Location = new Point(15, 17);
            labelSumme.AutoSize = true;
            Label labelWertung = new Label();
            labelWertung.Text = "Mindestwertung";
            labelWertung.Location = new Point(15, 47);
            labelWertung.AutoSize = true;
            labelWertung.Visible = mitWertung;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(70, 85);
            Button btnAbbrechen = new Button();
            btnAbbrechen.Text = "Abbrechen";
            btnAbbrechen.DialogResult = DialogResult.Cancel;
            btnAbbrechen.Location = new Point(160, 85);
            // Gives both buttons the same flat look and size.
            foreach (Button b in new Button[] { btnOK, btnAbbrechen })
            {
                b.BackColor = Color.WhiteSmoke;
                b.FlatStyle = FlatStyle.Popup;
                b.Size = new Size(80, 26);
            }
            this.Controls.AddRange(new Control[] { labelSumme, this.numSumme, labelWertung, this.numWertung, btnOK, btnAbbrechen });
            // Enter confirms with OK and Escape cancels.
            this.AcceptButton = btnOK;
            this.CancelButton = btnAbbrechen;
            this.BackColor = Color.Gainsboro;
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(260, 125);
            // The title tells the two uses apart: a new round, or the selection list, which asks
            // only for the sum.
            this.Text = mitWertung ? "Neuer Durchgang" : "Auswahlliste";
        }

        public long Mindestsumme
        {
            // Both values are whole numbers because DecimalPlaces stays at 0, so the cast to long
            // drops nothing.
            get { return (long)numSumme.Value; }
        }

        public long Mindestwertung
        {
            get { return (long)numWertung.Value; }
        }
    }
}
