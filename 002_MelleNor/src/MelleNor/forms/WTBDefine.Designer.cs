namespace MelleNor.forms {
    partial class WTBDefine {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.gbJurygroups = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.panelGruppen = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbThemen = new System.Windows.Forms.GroupBox();
            this.dgThemen = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbKurztitel = new System.Windows.Forms.TextBox();
            this.dtADatum = new System.Windows.Forms.DateTimePicker();
            this.tbTitel = new System.Windows.Forms.TextBox();
            this.dtJdatum2 = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dtJDatum1 = new System.Windows.Forms.DateTimePicker();
            this.dtEDatum = new System.Windows.Forms.DateTimePicker();
            this.checkJugend = new System.Windows.Forms.CheckBox();
            this.tbJugend = new System.Windows.Forms.TextBox();
            this.tbJurorZ = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.dgKats = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Praemienbox = new System.Windows.Forms.GroupBox();
            this.dgPraemien = new System.Windows.Forms.DataGridView();
            this.gbJurygroups.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbThemen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgThemen)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKats)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.Praemienbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPraemien)).BeginInit();
            this.SuspendLayout();
            // 
            // gbJurygroups
            // 
            this.gbJurygroups.BackColor = System.Drawing.Color.Gainsboro;
            this.gbJurygroups.Controls.Add(this.panel2);
            this.gbJurygroups.Controls.Add(this.panel1);
            this.gbJurygroups.Location = new System.Drawing.Point(12, 369);
            this.gbJurygroups.Name = "gbJurygroups";
            this.gbJurygroups.Size = new System.Drawing.Size(773, 279);
            this.gbJurygroups.TabIndex = 2;
            this.gbJurygroups.TabStop = false;
            this.gbJurygroups.Text = "Jurier-Gruppen";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Controls.Add(this.panelGruppen);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 44);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(767, 232);
            this.panel2.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd.Location = new System.Drawing.Point(0, 204);
            this.btnAdd.MaximumSize = new System.Drawing.Size(800, 28);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(767, 28);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Neue Juriergruppe";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panelGruppen
            // 
            this.panelGruppen.AutoScroll = true;
            this.panelGruppen.AutoSize = true;
            this.panelGruppen.BackColor = System.Drawing.Color.Gainsboro;
            this.panelGruppen.Location = new System.Drawing.Point(0, 0);
            this.panelGruppen.Name = "panelGruppen";
            this.panelGruppen.Size = new System.Drawing.Size(744, 30);
            this.panelGruppen.TabIndex = 1;
            this.panelGruppen.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panelGruppen_ControlAdded);
            this.panelGruppen.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panelGruppen_ControlRemoved);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 18);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(767, 26);
            this.panel1.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(330, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "Kategorien";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(276, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Thema";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(42, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Beschreibung";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID";
            // 
            // gbThemen
            // 
            this.gbThemen.Controls.Add(this.dgThemen);
            this.gbThemen.Location = new System.Drawing.Point(299, 149);
            this.gbThemen.Name = "gbThemen";
            this.gbThemen.Padding = new System.Windows.Forms.Padding(6);
            this.gbThemen.Size = new System.Drawing.Size(303, 207);
            this.gbThemen.TabIndex = 4;
            this.gbThemen.TabStop = false;
            this.gbThemen.Text = "Themenliste";
            // 
            // dgThemen
            // 
            this.dgThemen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgThemen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgThemen.Location = new System.Drawing.Point(6, 21);
            this.dgThemen.Name = "dgThemen";
            this.dgThemen.Size = new System.Drawing.Size(291, 180);
            this.dgThemen.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbKurztitel);
            this.groupBox1.Controls.Add(this.dtADatum);
            this.groupBox1.Controls.Add(this.tbTitel);
            this.groupBox1.Controls.Add(this.dtJdatum2);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.dtJDatum1);
            this.groupBox1.Controls.Add(this.dtEDatum);
            this.groupBox1.Controls.Add(this.checkJugend);
            this.groupBox1.Controls.Add(this.tbJugend);
            this.groupBox1.Controls.Add(this.tbJurorZ);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Location = new System.Drawing.Point(12, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(938, 103);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wettbewerbsdaten";
            // 
            // tbKurztitel
            // 
            this.tbKurztitel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbKurztitel.Location = new System.Drawing.Point(62, 48);
            this.tbKurztitel.Name = "tbKurztitel";
            this.tbKurztitel.Size = new System.Drawing.Size(238, 22);
            this.tbKurztitel.TabIndex = 3;
            // 
            // dtADatum
            // 
            this.dtADatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtADatum.Location = new System.Drawing.Point(667, 75);
            this.dtADatum.Name = "dtADatum";
            this.dtADatum.Size = new System.Drawing.Size(110, 22);
            this.dtADatum.TabIndex = 21;
            // 
            // tbTitel
            // 
            this.tbTitel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTitel.Location = new System.Drawing.Point(62, 21);
            this.tbTitel.Name = "tbTitel";
            this.tbTitel.Size = new System.Drawing.Size(426, 22);
            this.tbTitel.TabIndex = 0;
            // 
            // dtJdatum2
            // 
            this.dtJdatum2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtJdatum2.Location = new System.Drawing.Point(822, 48);
            this.dtJdatum2.Name = "dtJdatum2";
            this.dtJdatum2.Size = new System.Drawing.Size(110, 22);
            this.dtJdatum2.TabIndex = 20;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(284, 78);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 16);
            this.label14.TabIndex = 17;
            this.label14.Text = "Jahre";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "Titel";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(522, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(139, 16);
            this.label11.TabIndex = 9;
            this.label11.Text = "Ausstellungseröffnung";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(787, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 16);
            this.label10.TabIndex = 7;
            this.label10.Text = " bis";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(574, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 5;
            this.label9.Text = "Jurierung von";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(551, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 16);
            this.label8.TabIndex = 3;
            this.label8.Text = "Einsendeschluss";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Kurztitel";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(204, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 16);
            this.label13.TabIndex = 16;
            this.label13.Text = " bis";
            // 
            // dtJDatum1
            // 
            this.dtJDatum1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtJDatum1.Location = new System.Drawing.Point(667, 48);
            this.dtJDatum1.Name = "dtJDatum1";
            this.dtJDatum1.Size = new System.Drawing.Size(110, 22);
            this.dtJDatum1.TabIndex = 19;
            // 
            // dtEDatum
            // 
            this.dtEDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEDatum.Location = new System.Drawing.Point(667, 21);
            this.dtEDatum.Name = "dtEDatum";
            this.dtEDatum.Size = new System.Drawing.Size(110, 22);
            this.dtEDatum.TabIndex = 18;
            // 
            // checkJugend
            // 
            this.checkJugend.AutoSize = true;
            this.checkJugend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkJugend.Location = new System.Drawing.Point(122, 77);
            this.checkJugend.Name = "checkJugend";
            this.checkJugend.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkJugend.Size = new System.Drawing.Size(75, 20);
            this.checkJugend.TabIndex = 15;
            this.checkJugend.Text = "Jugend  ";
            this.checkJugend.UseVisualStyleBackColor = true;
            // 
            // tbJugend
            // 
            this.tbJugend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbJugend.Location = new System.Drawing.Point(238, 75);
            this.tbJugend.Name = "tbJugend";
            this.tbJugend.Size = new System.Drawing.Size(43, 22);
            this.tbJugend.TabIndex = 14;
            this.tbJugend.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbJurorZ
            // 
            this.tbJurorZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbJurorZ.Location = new System.Drawing.Point(62, 75);
            this.tbJurorZ.Name = "tbJurorZ";
            this.tbJurorZ.Size = new System.Drawing.Size(43, 22);
            this.tbJurorZ.TabIndex = 12;
            this.tbJurorZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 77);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 16);
            this.label12.TabIndex = 11;
            this.label12.Text = "Juroren";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(13, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(280, 25);
            this.label5.TabIndex = 6;
            this.label5.Text = "Ausschreibung definieren";
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.Location = new System.Drawing.Point(23, 54);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(130, 32);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "Laden ...";
            this.btnLoad.UseVisualStyleBackColor = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(23, 92);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(130, 32);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Speichern";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(23, 246);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(130, 32);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Schließen";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnExit);
            this.groupBox3.Controls.Add(this.btnSaveAs);
            this.groupBox3.Controls.Add(this.btnLoad);
            this.groupBox3.Controls.Add(this.btnNew);
            this.groupBox3.Controls.Add(this.btnSave);
            this.groupBox3.Location = new System.Drawing.Point(791, 369);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(165, 279);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSaveAs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAs.Location = new System.Drawing.Point(23, 130);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(130, 32);
            this.btnSaveAs.TabIndex = 6;
            this.btnSaveAs.Text = "Speichern unter ...";
            this.btnSaveAs.UseVisualStyleBackColor = false;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click_1);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew.Location = new System.Drawing.Point(23, 16);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(130, 32);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "Neu";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // dgKats
            // 
            this.dgKats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgKats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKats.Location = new System.Drawing.Point(6, 21);
            this.dgKats.Name = "dgKats";
            this.dgKats.Size = new System.Drawing.Size(269, 180);
            this.dgKats.TabIndex = 1;
            this.dgKats.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgKats_UserAddedRow);
            this.dgKats.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgKats_RowValidating);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgKats);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox2.Location = new System.Drawing.Point(12, 149);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox2.Size = new System.Drawing.Size(281, 207);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kategorienliste";
            // 
            // Praemienbox
            // 
            this.Praemienbox.Controls.Add(this.dgPraemien);
            this.Praemienbox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Praemienbox.Location = new System.Drawing.Point(608, 149);
            this.Praemienbox.Name = "Praemienbox";
            this.Praemienbox.Padding = new System.Windows.Forms.Padding(6);
            this.Praemienbox.Size = new System.Drawing.Size(342, 207);
            this.Praemienbox.TabIndex = 8;
            this.Praemienbox.TabStop = false;
            this.Praemienbox.Text = "Auszeichnungen";
            // 
            // dgPraemien
            // 
            this.dgPraemien.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPraemien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPraemien.Location = new System.Drawing.Point(6, 21);
            this.dgPraemien.Name = "dgPraemien";
            this.dgPraemien.Size = new System.Drawing.Size(330, 180);
            this.dgPraemien.TabIndex = 1;
            // 
            // WTBDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(968, 660);
            this.ControlBox = false;
            this.Controls.Add(this.Praemienbox);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.gbThemen);
            this.Controls.Add(this.gbJurygroups);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WTBDefine";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WTBDefine";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.gbJurygroups.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbThemen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgThemen)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgKats)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.Praemienbox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPraemien)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbJurygroups;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbThemen;
        private System.Windows.Forms.DataGridView dgThemen;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbTitel;
        private System.Windows.Forms.TextBox tbKurztitel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkJugend;
        private System.Windows.Forms.TextBox tbJugend;
        private System.Windows.Forms.TextBox tbJurorZ;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panelGruppen;
        private System.Windows.Forms.DateTimePicker dtEDatum;
        private System.Windows.Forms.DateTimePicker dtJdatum2;
        private System.Windows.Forms.DateTimePicker dtJDatum1;
        private System.Windows.Forms.DateTimePicker dtADatum;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.DataGridView dgKats;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox Praemienbox;
        private System.Windows.Forms.DataGridView dgPraemien;
        private System.Windows.Forms.Panel panel2;
        private WTBThemen themen;
        private WTBKategorien kats;
        private WTBPraemien praemien;
        private bool katnew;
        private bool themanew;
        private bool praemienew;
        private bool updating;
        private System.Windows.Forms.DataGridViewCellStyle alignRight;
        private System.Windows.Forms.DataGridViewCellStyle alignCenter;
        private TALDENOWettbewerb.Wettbewerb wtb;
    }
}
