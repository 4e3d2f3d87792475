namespace EvvaTor
{
  partial class ImportTALDENODataForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnClose = new System.Windows.Forms.Button();
      this.labelDatei = new System.Windows.Forms.Label();
      this.panel = new System.Windows.Forms.Panel();
      this.pBar = new System.Windows.Forms.ProgressBar();
      this.panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnClose.Location = new System.Drawing.Point(424, 16);
      this.btnClose.Margin = new System.Windows.Forms.Padding(4);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(92, 41);
      this.btnClose.TabIndex = 2;
      this.btnClose.Text = "Schliessen";
      this.btnClose.UseVisualStyleBackColor = false;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // labelDatei
      // 
      this.labelDatei.AutoSize = true;
      this.labelDatei.Location = new System.Drawing.Point(8, 16);
      this.labelDatei.Name = "labelDatei";
      this.labelDatei.Size = new System.Drawing.Size(45, 16);
      this.labelDatei.TabIndex = 3;
      this.labelDatei.Text = "label2";
      // 
      // panel
      // 
      this.panel.Controls.Add(this.pBar);
      this.panel.Controls.Add(this.btnClose);
      this.panel.Controls.Add(this.labelDatei);
      this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel.Location = new System.Drawing.Point(0, 0);
      this.panel.Name = "panel";
      this.panel.Size = new System.Drawing.Size(543, 92);
      this.panel.TabIndex = 4;
      // 
      // pBar
      // 
      this.pBar.BackColor = System.Drawing.Color.WhiteSmoke;
      this.pBar.ForeColor = System.Drawing.Color.Red;
      this.pBar.Location = new System.Drawing.Point(11, 37);
      this.pBar.Name = "pBar";
      this.pBar.Size = new System.Drawing.Size(505, 20);
      this.pBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.pBar.TabIndex = 4;
      // 
      // ImportTALDENODataForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Gainsboro;
      this.ClientSize = new System.Drawing.Size(543, 92);
      this.Controls.Add(this.panel);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "ImportTALDENODataForm";
      this.Text = "Autorendaten importieren";
      this.Shown += new System.EventHandler(this.ImportTALDENODataForm_Shown);
      this.panel.ResumeLayout(false);
      this.panel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Label labelDatei;
    private System.Windows.Forms.Panel panel;
    private System.Windows.Forms.ProgressBar pBar;
  }
}
