namespace MelleNor.forms
{
  partial class Bildanzeige
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.panelInfo = new System.Windows.Forms.Panel();
      this.btnExit = new System.Windows.Forms.Button();
      this.pictureBox = new System.Windows.Forms.PictureBox();
      this.panelInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // panelInfo
      // 
      this.panelInfo.Controls.Add( this.btnExit );
      this.panelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelInfo.Location = new System.Drawing.Point( 0, 681 );
      this.panelInfo.Name = "panelInfo";
      this.panelInfo.Size = new System.Drawing.Size( 901, 41 );
      this.panelInfo.TabIndex = 0;
      this.panelInfo.Visible = false;
      // 
      // btnExit
      // 
      this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnExit.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnExit.Location = new System.Drawing.Point( 782, 6 );
      this.btnExit.Name = "btnExit";
      this.btnExit.Size = new System.Drawing.Size( 116, 31 );
      this.btnExit.TabIndex = 0;
      this.btnExit.Text = "Schliessen";
      this.btnExit.UseVisualStyleBackColor = false;
      this.btnExit.Click += new System.EventHandler( this.btnExit_Click );
      // 
      // pictureBox
      // 
      this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pictureBox.Location = new System.Drawing.Point( 0, 0 );
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.Size = new System.Drawing.Size( 901, 681 );
      this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox.TabIndex = 1;
      this.pictureBox.TabStop = false;
      // 
      // Bildanzeige
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Gainsboro;
      this.ClientSize = new System.Drawing.Size( 901, 722 );
      this.Controls.Add( this.pictureBox );
      this.Controls.Add( this.panelInfo );
      this.Name = "Bildanzeige";
      this.Text = "Bildanzeige";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.Bildanzeige_FormClosed );
      this.panelInfo.ResumeLayout( false );
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Panel panelInfo;
    private System.Windows.Forms.PictureBox pictureBox;
    private System.Windows.Forms.Button btnExit;
  }
}
