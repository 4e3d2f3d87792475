using System;
namespace EvvaTor
{
	public partial class AutorSelectCombo
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
		
		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent ()
		{
			this.comboLand = new System.Windows.Forms.ComboBox ();
			this.comboAutor = new System.Windows.Forms.ComboBox ();
			this.comboBeznr = new System.Windows.Forms.ComboBox ();
			this.comboAutnr = new System.Windows.Forms.ComboBox ();
			this.comboGruppe = new System.Windows.Forms.ComboBox ();
			this.comboBezirk = new System.Windows.Forms.ComboBox ();
			this.comboGrpnr = new System.Windows.Forms.ComboBox ();
			labelJugend = new System.Windows.Forms.Label ();
			label4 = new System.Windows.Forms.Label ();
			labelLand = new System.Windows.Forms.Label ();
			label1 = new System.Windows.Forms.Label ();
			label2 = new System.Windows.Forms.Label ();
			this.SuspendLayout ();
			// 
			// comboLand
			// 
			this.comboLand.BackColor = System.Drawing.SystemColors.Window;
			this.comboLand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLand.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboLand.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboLand.Location = new System.Drawing.Point (7, 20);
			this.comboLand.MaximumSize = new System.Drawing.Size (44, 0);
			this.comboLand.Name = "comboLand";
			this.comboLand.Size = new System.Drawing.Size (44, 24);
			this.comboLand.Sorted = true;
			this.comboLand.TabIndex = 18;
			this.comboLand.SelectedIndexChanged += new System.EventHandler (this.comboLand_SelectedIndexChanged);
			// 
			// labelJugend
			// 
			labelJugend.AutoSize = true;
			labelJugend.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			labelJugend.Location = new System.Drawing.Point (732, 28);
			labelJugend.Name = "labelJugend";
			labelJugend.Size = new System.Drawing.Size (59, 16);
			labelJugend.TabIndex = 17;
			labelJugend.Text = "Jugend";
			labelJugend.Visible = false;
			// 
			// comboAutor
			// 
			this.comboAutor.BackColor = System.Drawing.SystemColors.Window;
			this.comboAutor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAutor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboAutor.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboAutor.Location = new System.Drawing.Point (548, 20);
			this.comboAutor.Margin = new System.Windows.Forms.Padding (0, 3, 1, 3);
			this.comboAutor.MaximumSize = new System.Drawing.Size (189, 0);
			this.comboAutor.Name = "comboAutor";
			this.comboAutor.Size = new System.Drawing.Size (178, 24);
			this.comboAutor.Sorted = true;
			this.comboAutor.TabIndex = 24;
			this.comboAutor.SelectedIndexChanged += new System.EventHandler (this.comboAutor_SelectedIndexChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label4.Location = new System.Drawing.Point (497, 3);
			label4.Margin = new System.Windows.Forms.Padding (3);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size (39, 16);
			label4.TabIndex = 16;
			label4.Text = "Autor";
			// 
			// comboBeznr
			// 
			this.comboBeznr.BackColor = System.Drawing.SystemColors.Window;
			this.comboBeznr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBeznr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBeznr.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBeznr.Location = new System.Drawing.Point (57, 20);
			this.comboBeznr.Margin = new System.Windows.Forms.Padding (3, 3, 0, 3);
			this.comboBeznr.MaximumSize = new System.Drawing.Size (44, 0);
			this.comboBeznr.Name = "comboBeznr";
			this.comboBeznr.Size = new System.Drawing.Size (44, 24);
			this.comboBeznr.Sorted = true;
			this.comboBeznr.TabIndex = 19;
			this.comboBeznr.SelectedIndexChanged += new System.EventHandler (this.comboBeznr_SelectedIndexChanged);
			// 
			// comboAutnr
			// 
			this.comboAutnr.BackColor = System.Drawing.SystemColors.Window;
			this.comboAutnr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAutnr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboAutnr.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboAutnr.Location = new System.Drawing.Point (498, 20);
			this.comboAutnr.Margin = new System.Windows.Forms.Padding (3, 3, 0, 3);
			this.comboAutnr.MaximumSize = new System.Drawing.Size (50, 0);
			this.comboAutnr.Name = "comboAutnr";
			this.comboAutnr.Size = new System.Drawing.Size (50, 24);
			this.comboAutnr.Sorted = true;
			this.comboAutnr.TabIndex = 23;
			this.comboAutnr.SelectedIndexChanged += new System.EventHandler (this.comboAutnr_SelectedIndexChanged);
			// 
			// comboGruppe
			// 
			this.comboGruppe.BackColor = System.Drawing.SystemColors.Window;
			this.comboGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGruppe.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboGruppe.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboGruppe.Location = new System.Drawing.Point (305, 20);
			this.comboGruppe.Margin = new System.Windows.Forms.Padding (0, 3, 1, 3);
			this.comboGruppe.MaximumSize = new System.Drawing.Size (189, 0);
			this.comboGruppe.Name = "comboGruppe";
			this.comboGruppe.Size = new System.Drawing.Size (189, 24);
			this.comboGruppe.Sorted = true;
			this.comboGruppe.TabIndex = 22;
			this.comboGruppe.SelectedIndexChanged += new System.EventHandler (this.comboGruppe_SelectedIndexChanged);
			// 
			// comboBezirk
			// 
			this.comboBezirk.BackColor = System.Drawing.SystemColors.Window;
			this.comboBezirk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBezirk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboBezirk.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBezirk.Location = new System.Drawing.Point (101, 20);
			this.comboBezirk.Margin = new System.Windows.Forms.Padding (0, 3, 1, 3);
			this.comboBezirk.MaximumSize = new System.Drawing.Size (150, 0);
			this.comboBezirk.Name = "comboBezirk";
			this.comboBezirk.Size = new System.Drawing.Size (150, 24);
			this.comboBezirk.Sorted = true;
			this.comboBezirk.TabIndex = 20;
			this.comboBezirk.SelectedIndexChanged += new System.EventHandler (this.comboBezirk_SelectedIndexChanged);
			// 
			// labelLand
			// 
			labelLand.AutoSize = true;
			labelLand.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			labelLand.Location = new System.Drawing.Point (6, 3);
			labelLand.Margin = new System.Windows.Forms.Padding (3);
			labelLand.Name = "labelLand";
			labelLand.Size = new System.Drawing.Size (38, 16);
			labelLand.TabIndex = 13;
			labelLand.Text = "Land";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new System.Drawing.Point (56, 3);
			label1.Margin = new System.Windows.Forms.Padding (3);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size (45, 16);
			label1.TabIndex = 14;
			label1.Text = "Bezirk";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label2.Location = new System.Drawing.Point (260, 3);
			label2.Margin = new System.Windows.Forms.Padding (3);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size (53, 16);
			label2.TabIndex = 15;
			label2.Text = "Gruppe";
			// 
			// comboGrpnr
			// 
			this.comboGrpnr.BackColor = System.Drawing.SystemColors.Window;
			this.comboGrpnr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboGrpnr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.comboGrpnr.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboGrpnr.Location = new System.Drawing.Point (261, 20);
			this.comboGrpnr.Margin = new System.Windows.Forms.Padding (3, 3, 0, 3);
			this.comboGrpnr.MaximumSize = new System.Drawing.Size (44, 0);
			this.comboGrpnr.Name = "comboGrpnr";
			this.comboGrpnr.Size = new System.Drawing.Size (44, 24);
			this.comboGrpnr.Sorted = true;
			this.comboGrpnr.TabIndex = 21;
			this.comboGrpnr.SelectedIndexChanged += new System.EventHandler (this.comboGrpnr_SelectedIndexChanged);
			// 
			// AutorSelectCombo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (8, 16);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Controls.Add (this.comboLand);
			this.Controls.Add (this.comboAutor);
			this.Controls.Add (this.comboBeznr);
			this.Controls.Add (this.comboAutnr);
			this.Controls.Add (this.comboGruppe);
			this.Controls.Add (this.comboBezirk);
			this.Controls.Add (this.comboGrpnr);
			this.Controls.Add (labelJugend);
			this.Controls.Add (label4);
			this.Controls.Add (labelLand);
			this.Controls.Add (label1);
			this.Controls.Add (label2);
			this.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding (4);
			this.Name = "AutorSelectCombo";
			this.Size = new System.Drawing.Size (823, 58);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
		private System.Windows.Forms.Label labelJugend;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelLand;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.ComboBox comboLand;
		public System.Windows.Forms.ComboBox comboAutor;
		public System.Windows.Forms.ComboBox comboBeznr;
		public System.Windows.Forms.ComboBox comboAutnr;
		public System.Windows.Forms.ComboBox comboGruppe;
		public System.Windows.Forms.ComboBox comboBezirk;
		public System.Windows.Forms.ComboBox comboGrpnr;
		#endregion
	}
}
