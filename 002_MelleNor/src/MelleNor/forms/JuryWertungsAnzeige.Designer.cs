namespace MelleNor.forms
{
  partial class JuryWertungsAnzeige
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
      this.panelWTB = new System.Windows.Forms.Panel();
      this.labelWTBTitel = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.panelJury = new System.Windows.Forms.Panel();
      this.labelLooptitel = new System.Windows.Forms.Label();
      this.panelLoop = new System.Windows.Forms.Panel();
      this.labelBildtitel = new System.Windows.Forms.Label();
      this.labelGrouptitel = new System.Windows.Forms.Label();
      this.pgGo = new System.Windows.Forms.PictureBox();
      this.panelGo = new System.Windows.Forms.Panel();
      this.labelWait = new System.Windows.Forms.Label();
      this.panelWTB.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.panelLoop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pgGo)).BeginInit();
      this.panelGo.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelWTB
      // 
      this.panelWTB.BackColor = System.Drawing.Color.Gainsboro;
      this.panelWTB.Controls.Add( this.labelWTBTitel );
      this.panelWTB.Controls.Add( this.pictureBox1 );
      this.panelWTB.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelWTB.Location = new System.Drawing.Point( 0, 0 );
      this.panelWTB.Name = "panelWTB";
      this.panelWTB.Padding = new System.Windows.Forms.Padding( 0, 6, 6, 6 );
      this.panelWTB.Size = new System.Drawing.Size( 1272, 53 );
      this.panelWTB.TabIndex = 0;
      // 
      // labelWTBTitel
      // 
      this.labelWTBTitel.AutoSize = true;
      this.labelWTBTitel.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelWTBTitel.Font = new System.Drawing.Font( "Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
      this.labelWTBTitel.Location = new System.Drawing.Point( 0, 6 );
      this.labelWTBTitel.Margin = new System.Windows.Forms.Padding( 6 );
      this.labelWTBTitel.Name = "labelWTBTitel";
      this.labelWTBTitel.Padding = new System.Windows.Forms.Padding( 6 );
      this.labelWTBTitel.Size = new System.Drawing.Size( 173, 52 );
      this.labelWTBTitel.TabIndex = 1;
      this.labelWTBTitel.Text = "WTBTitel";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
      this.pictureBox1.Image = global::MelleNor.Properties.Resources.TALDENO_Logo_klein;
      this.pictureBox1.Location = new System.Drawing.Point( 1162, 6 );
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size( 104, 41 );
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      // 
      // panelJury
      // 
      this.panelJury.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelJury.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelJury.Location = new System.Drawing.Point( 0, 174 );
      this.panelJury.Name = "panelJury";
      this.panelJury.Padding = new System.Windows.Forms.Padding( 8 );
      this.panelJury.Size = new System.Drawing.Size( 1272, 759 );
      this.panelJury.TabIndex = 1;
      this.panelJury.DoubleClick += new System.EventHandler( this.panelJury_DoubleClick );
      // 
      // labelLooptitel
      // 
      this.labelLooptitel.AutoSize = true;
      this.labelLooptitel.Font = new System.Drawing.Font( "Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
      this.labelLooptitel.Location = new System.Drawing.Point( 39, 40 );
      this.labelLooptitel.Name = "labelLooptitel";
      this.labelLooptitel.Padding = new System.Windows.Forms.Padding( 3 );
      this.labelLooptitel.Size = new System.Drawing.Size( 138, 38 );
      this.labelLooptitel.TabIndex = 3;
      this.labelLooptitel.Text = "Looptitel";
      // 
      // panelLoop
      // 
      this.panelLoop.BackColor = System.Drawing.Color.WhiteSmoke;
      this.panelLoop.Controls.Add( this.labelBildtitel );
      this.panelLoop.Controls.Add( this.labelGrouptitel );
      this.panelLoop.Controls.Add( this.labelLooptitel );
      this.panelLoop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelLoop.Location = new System.Drawing.Point( 0, 53 );
      this.panelLoop.Name = "panelLoop";
      this.panelLoop.Size = new System.Drawing.Size( 1272, 121 );
      this.panelLoop.TabIndex = 2;
      // 
      // labelBildtitel
      // 
      this.labelBildtitel.AutoSize = true;
      this.labelBildtitel.Font = new System.Drawing.Font( "Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
      this.labelBildtitel.Location = new System.Drawing.Point( 82, 81 );
      this.labelBildtitel.Name = "labelBildtitel";
      this.labelBildtitel.Padding = new System.Windows.Forms.Padding( 6 );
      this.labelBildtitel.Size = new System.Drawing.Size( 131, 44 );
      this.labelBildtitel.TabIndex = 5;
      this.labelBildtitel.Text = "Bildinfo";
      // 
      // labelGrouptitel
      // 
      this.labelGrouptitel.AutoSize = true;
      this.labelGrouptitel.Font = new System.Drawing.Font( "Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
      this.labelGrouptitel.Location = new System.Drawing.Point( 6, 0 );
      this.labelGrouptitel.Name = "labelGrouptitel";
      this.labelGrouptitel.Padding = new System.Windows.Forms.Padding( 3 );
      this.labelGrouptitel.Size = new System.Drawing.Size( 153, 38 );
      this.labelGrouptitel.TabIndex = 4;
      this.labelGrouptitel.Text = "Grouptitel";
      // 
      // pgGo
      // 
      this.pgGo.BackColor = System.Drawing.Color.Gainsboro;
      this.pgGo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.pgGo.Dock = System.Windows.Forms.DockStyle.Right;
      this.pgGo.Location = new System.Drawing.Point( 1206, 0 );
      this.pgGo.Name = "pgGo";
      this.pgGo.Size = new System.Drawing.Size( 66, 64 );
      this.pgGo.TabIndex = 6;
      this.pgGo.TabStop = false;
      // 
      // panelGo
      // 
      this.panelGo.BackColor = System.Drawing.Color.Gainsboro;
      this.panelGo.Controls.Add( this.labelWait );
      this.panelGo.Controls.Add( this.pgGo );
      this.panelGo.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelGo.Location = new System.Drawing.Point( 0, 933 );
      this.panelGo.Name = "panelGo";
      this.panelGo.Size = new System.Drawing.Size( 1272, 64 );
      this.panelGo.TabIndex = 3;
      // 
      // labelWait
      // 
      this.labelWait.AutoSize = true;
      this.labelWait.Dock = System.Windows.Forms.DockStyle.Right;
      this.labelWait.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
      this.labelWait.Location = new System.Drawing.Point( 1082, 0 );
      this.labelWait.Margin = new System.Windows.Forms.Padding( 3 );
      this.labelWait.Name = "labelWait";
      this.labelWait.Padding = new System.Windows.Forms.Padding( 0, 24, 10, 0 );
      this.labelWait.Size = new System.Drawing.Size( 124, 53 );
      this.labelWait.TabIndex = 7;
      this.labelWait.Text = "Pause ...";
      this.labelWait.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // JuryWertungsAnzeige
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 9F, 20F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClientSize = new System.Drawing.Size( 1272, 997 );
      this.Controls.Add( this.panelJury );
      this.Controls.Add( this.panelLoop );
      this.Controls.Add( this.panelGo );
      this.Controls.Add( this.panelWTB );
      this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
      this.Margin = new System.Windows.Forms.Padding( 4 );
      this.Name = "JuryWertungsAnzeige";
      this.Text = "JuryAnzeigeForm";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.JuryWertungsAnzeige_FormClosing );
      this.panelWTB.ResumeLayout( false );
      this.panelWTB.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.panelLoop.ResumeLayout( false );
      this.panelLoop.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pgGo)).EndInit();
      this.panelGo.ResumeLayout( false );
      this.panelGo.PerformLayout();
      this.ResumeLayout( false );

    }

    #endregion

    private System.Windows.Forms.Panel panelWTB;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label labelWTBTitel;
    private System.Windows.Forms.Panel panelJury;
    private System.Windows.Forms.Label labelLooptitel;
    private System.Windows.Forms.Panel panelLoop;
    private System.Windows.Forms.Label labelGrouptitel;
    private System.Windows.Forms.Label labelBildtitel;
    private System.Windows.Forms.PictureBox pgGo;
    private System.Windows.Forms.Panel panelGo;
    internal System.Windows.Forms.Label labelWait;
  }
}
