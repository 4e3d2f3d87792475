/*
 * Jury window that shows one picture at a time, with a start number line and a rating line above
 * it. Callers switch its content with showBild, showNoBild and hideBild, and write ratings with
 * showWertung. A picture is read from a FileStream kept in a field and copied into a Bitmap, so
 * the picture box never holds the decoded stream image. That stream is closed before the next
 * picture, on hide and on close. Double-clicking the picture or the form toggles borderless full
 * screen, and size, position and closing are reported through the optional FensterHandler
 * delegate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelleNor.forms
{
    /// <summary>
    /// Bildanzeige im Jury-Programm
    /// </summary>
    public class JuryBildanzeige : Form
    {
        #region Properties
        /// <summary>
        /// May stay null; every event method checks it before calling.
        /// </summary>
        public WTBFensterDelegate FensterHandler
        {
            get { return fensterhandler; }
            set { fensterhandler = value; }
        }
        #endregion
        #region Felder
        private System.ComponentModel.IContainer components;
        private Panel panelWerte;
        private PictureBox pictureBox;
        private Label labelWertanzeige;
        private Label labelStartnummer;
		/// <summary>
		/// Stream of the last opened picture file, closed before the next one is opened.
		/// </summary>
		private System.IO.FileStream fs;
		private WTBFensterDelegate fensterhandler;
        private Label labelFehlertext;
        #endregion
        #region initComponents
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JuryBildanzeige));
            this.panelWerte = new System.Windows.Forms.Panel();
            this.labelStartnummer = new System.Windows.Forms.Label();
            this.labelWertanzeige = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.labelFehlertext = new System.Windows.Forms.Label();
            this.panelWerte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelWerte
            // 
            this.panelWerte.BackColor = System.Drawing.Color.Black;
            this.panelWerte.Controls.Add(this.labelStartnummer);
            this.panelWerte.Controls.Add(this.labelWertanzeige);
            this.panelWerte.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWerte.Location = new System.Drawing.Point(8, 8);
            this.panelWerte.Name = "panelWerte";
            this.panelWerte.Size = new System.Drawing.Size(1256, 44);
            this.panelWerte.TabIndex = 0;
            // 
            // labelStartnummer
            // 
            this.labelStartnummer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelStartnummer.AutoSize = true;
            this.labelStartnummer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStartnummer.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelStartnummer.Location = new System.Drawing.Point(10, 4);
            this.labelStartnummer.Margin = new System.Windows.Forms.Padding(1);
            this.labelStartnummer.Name = "labelStartnummer";
            this.labelStartnummer.Size = new System.Drawing.Size(113, 20);
            this.labelStartnummer.TabIndex = 3;
            this.labelStartnummer.Text = "Startnummer";
            // 
            // labelWertanzeige
            // 
            this.labelWertanzeige.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWertanzeige.AutoSize = true;
            this.labelWertanzeige.BackColor = System.Drawing.Color.Black;
            this.labelWertanzeige.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWertanzeige.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelWertanzeige.Location = new System.Drawing.Point(175, 0);
            this.labelWertanzeige.Name = "labelWertanzeige";
            this.labelWertanzeige.Size = new System.Drawing.Size(91, 31);
            this.labelWertanzeige.TabIndex = 0;
            this.labelWertanzeige.Text = "Werte";
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Black;
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(8, 52);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(1256, 937);
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            this.pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
            // 
            // labelFehlertext
            // 
            this.labelFehlertext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFehlertext.AutoSize = true;
            this.labelFehlertext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFehlertext.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelFehlertext.Location = new System.Drawing.Point(503, 288);
            this.labelFehlertext.Margin = new System.Windows.Forms.Padding(1);
            this.labelFehlertext.Name = "labelFehlertext";
            this.labelFehlertext.Size = new System.Drawing.Size(118, 25);
            this.labelFehlertext.TabIndex = 4;
            this.labelFehlertext.Text = "Fehlertext";
            // 
            // JuryBildanzeige
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1272, 997);
            this.Controls.Add(this.labelFehlertext);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panelWerte);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "JuryBildanzeige";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Text = " Bildanzeige";
            this.SizeChanged += new System.EventHandler(this.JuryBildanzeige_SizeChanged);
            this.DoubleClick += new System.EventHandler(this.WTBJuryBildanzeige_DoubleClick);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WTBJuryBildanzeige_FormClosed);
            this.LocationChanged += new System.EventHandler(this.JuryBildanzeige_LocationChanged);
            this.panelWerte.ResumeLayout(false);
            this.panelWerte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region public
        /// <summary>
        /// All texts start empty and the picture stays hidden until a show method is called; Zoom
        /// scales the picture to fit and keeps its aspect ratio.
        /// </summary>
        public JuryBildanzeige()
        {
            InitializeComponent();
            labelWertanzeige.Text = "";
            labelStartnummer.Text = "";
            labelFehlertext.Text = "";
            labelFehlertext.Visible = false;
			pictureBox.Visible = false;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        }

		/// <summary>
		/// Zeigt ein Bild in der Bildanzeige an.
		/// </summary>
		/// <param name="fullName">Dateiname des Bildes</param>
		/// <param name="titel">Titel des Bildes, z.B. die Startnummer</param>
		public void showBild(String fullName, String titel)
		{
		    // Errors while closing the previous stream are swallowed so they cannot stop the next
		    // picture from being shown.
		    try
		    {
		        if (fs != null)
		        {
		            fs.Close();
		        }
		    }
		    catch
		    {
		    }
		    try
		    {
		        // An empty file name shows the "no file" state instead; a null name throws when
		        // Length is read and is passed on by the catch below.
		        if (fullName.Length == 0)
		        {
		            showNoBild(titel);
		            return;
		        }
		        labelFehlertext.Text = "";
		        labelFehlertext.Visible = false;
		        this.labelStartnummer.Text = titel;
		        labelWertanzeige.Text = "";
		        pictureBox.Visible = true;
		        // A missing file hides the picture box and shows the error text instead of
		        // throwing.
		        if (System.IO.File.Exists(fullName) == true)
		        {
		            fs = new System.IO.FileStream(fullName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		            // The old image is disposed only after the new one is assigned, so the box
		            // never refers to a disposed image.
		            Image altesBild = this.pictureBox.Image;
		            using (Image bild = System.Drawing.Image.FromStream(fs))
		            {
		                // new Bitmap copies the pixels, so the image decoded from the stream can
		                // be disposed when the using block ends.
		                this.pictureBox.Image = new Bitmap(bild);
		            }
		            if (altesBild != null)
		            {
		                altesBild.Dispose();
		            }
		        }
		        else
		        {
		            pictureBox.Visible = false;
		            pictureBox.Image = null;
		            labelFehlertext.Visible = true;
		            labelFehlertext.Text = "Bilddatei nicht gefunden!";

		        }

		    }
		    catch (Exception e)
		    {
		        throw e;
		    }
		}

        public void showNoBild(String titel)
        {
            try
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            catch
            {

            }
            try
            {
                // Same screen state as a missing file, but with a different message.
                pictureBox.Visible = false;
                pictureBox.Image = null;
                this.labelStartnummer.Text = titel;
                labelWertanzeige.Text = "";
                labelFehlertext.Visible = true;
                labelFehlertext.Text = "Keine Bilddatei";
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// löscht eine Bildanzeige
        /// </summary>
        public void hideBild()
        {
            try
            {
                // Clears every text and hides the picture; the error label keeps its visibility
                // but has an empty text.
                pictureBox.Visible = false;
                pictureBox.Image = null;
                labelStartnummer.Text = "";
                labelWertanzeige.Text = "";
                labelFehlertext.Text = "";
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }

            }
            catch
            {
                
            }
        }
        /// <summary>
        /// neuen Wert in die Anzeige zeichnen
        /// </summary>
        public void showWertung(String text)
        {
            // Invalidate followed by Update repaints at once, even if the caller does not return
            // to the message loop first.
            labelWertanzeige.Text = text;
            labelWertanzeige.Visible = true;
            this.Invalidate();
            this.Update();
        }
        #endregion
        #region private

        private void WTBJuryBildanzeige_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Releases the picture and stream before telling the handler the window is closed.
                pictureBox.Visible = false;
                pictureBox.Image = null;
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                if (fensterhandler != null)
                {
                    fensterhandler(new data.WTBFensterEvent(data.WTBFensterEvent.Fensterevent.closed));
                }
            }
            catch { }
        }



		private void pictureBox_DoubleClick(object sender, EventArgs e)
		{
		    setWindowstyle();
		}

		private void WTBJuryBildanzeige_DoubleClick(object sender, EventArgs e)
		{
            setWindowstyle();
		}

        /// <summary>
        /// Borderless,Maximized <-> Sizeable,normal
        /// </summary>
        private void setWindowstyle()
        {
            // Borderless counts as full screen: it goes back to a sizable normal window, and
            // otherwise it maximizes and removes the border.
            if (this.FormBorderStyle == FormBorderStyle.None)
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
                this.FormBorderStyle = FormBorderStyle.None;
            }
        }

        private void JuryBildanzeige_SizeChanged(object sender, EventArgs e)
        {
            // Also fires when setWindowstyle switches between full screen and normal.
            if (fensterhandler != null)
            {
                fensterhandler.Invoke(new data.WTBFensterEvent(data.WTBFensterEvent.Fensterevent.resized));
            }
        }

        private void JuryBildanzeige_LocationChanged(object sender, EventArgs e)
        {
            if (fensterhandler != null)
            {
                fensterhandler.Invoke(new data.WTBFensterEvent(data.WTBFensterEvent.Fensterevent.location_changed));
            }
        }
        #endregion
    }
}
