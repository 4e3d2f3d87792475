/*
 * Runs one jury scoring pass of a jury group. The constructor builds the window title and a score
 * table with one read-only row per other pass and a row of input boxes for this pass; the Start
 * button then calls startLoop, which picks the starting work and calls bewerteBild to load and
 * show it. Scores come from the text boxes through their Validated event, or from the serial input
 * device through fetchValue, which hands them to the UI thread. checkWerteEingabe validates them,
 * stores them in the current WTBWertung, saves it with SQL and then pauses, advances or enables
 * the Weiter button. akIndex, akWertung and akBild describe the current work and are shared by the
 * navigation buttons, the pause thread and the input handlers, while juryStatus, preview and
 * automodus decide which path runs, and the updating and formupdating flags silence handlers while
 * the code itself changes controls.
 */
namespace MelleNor.forms
{
    using System;
    using System.Media;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Threading;
    using System.Drawing;
    using System.IO.Ports;
    using System.Collections.Generic;

    using data;
    using EvvaTor;
    
    using TALDENOWettbewerb;


    /// <summary>
    /// JuryPerform ist das Window für die Abarbeitung des Wertungdurchganges. Hier werden die von der Jury vergebenen Wertungen
    /// eingegeben und in der Datenbank gespeichert.
    /// 
    /// Es können wahlweise Wertungen und Bilder mit den dazugehörigen Bildinformationen (Startnummer, Titel, etc) auf einem externen
    /// Ausgabegerät (Beamer, zweiter Monitor) angzeigt werden.
    /// 
    /// Etabliert kann die Wertungserfassung über externe Eingabegeräte (zB zwei 4-fach-Drucktasten-Pads). Die Schnittstelle ist in
    /// der Klasse JurySerialGeraet.
    /// 
    /// </summary>
    public class JuryPerform : Form
    {
        /// <summary>
        /// Status der Wertung. stopped: Wertung steht, started: Wertung läuft
        /// </summary>
        private enum JuryStatus { fertig, stopped, started, preview };

        #region Steuerelemente

        private System.ComponentModel.IContainer components;
        private Panel panelConfig;
        private Panel panelTitel;
        private Panel panelJury;
        private Panel panelControl;
        private Panel panelExit;
        private GroupBox groupBox1;
        private ComboBox comboComport;
        private Button btnComportReset;
        private GroupBox groupBox2;
        private CheckBox checkSerial;
        private CheckBox checkBildanzeige;
        private CheckBox checkWertanzeige;
        private Button btnComportTest;
        private Label labelLoopTitel;
        private Panel panelBildinfo;
        private Panel panelJurytable;
        private Button btnStart;
        private Button btnpre5;
        private Button btnFirst;
        private Button btnpre1;
        private Button btnlast;
        private Button btnnext5;
        private Button btnnext1;
        private Label labelBildzaehler;
        private NumericUpDown numPause;
        private Label label1;
        private Button btnPause;
        private Button btnWeiter;
        private Label labelBildnummer;
        private Label labelTitel;
        private Label labelAutor;
        private PictureBox pbThumb;
        private Label labelTALDENOGruppe;
        private Label labelPause;
        private CheckBox checkVorschau;
        private Button btnExit;
        private CheckBox checkBildMitWertungChecked;
        private GroupBox groupBox3;

        #endregion

        #region Objekt-Variablen

        /***************************************************************************************
         * 
         * Objekt-Variablen
         *                          
         ***************************************************************************************/

        // Felder für Konfiguration der Hardwareschnittstellen
        internal JuryParameterClass parameterClass;

        // Ereignis-Delegate um die rufende Form zu aktiultsiere, wenn diese Form geshlossen wird
        private WTBFensterDelegate fensterHandler;

        // Fenster für die Anzeige von Wertungen und Informationen
        public JuryWertungsAnzeige wertungsAnzeige;

        // Fenster für die Anzeige von Bildern
        public JuryBildanzeige bildAnzeige;

        // zeigt, ob updates im Formular gemacht werden
        private bool formupdating;

        // der aktuelle Wertungsdurchgang
        private WTBJuryLoop loop;

        #endregion

        /***************************************************************************************
         * objektvariable
         ***************************************************************************************/

        /** UI-Layout ***********************************************************
         * 
         * Aufbau des UIs für die Erfassung der Daten aus der Jury
         * 
         ******************************************************************************************/

        // TextBoxes, mit denen die Wertungen eingegeben werden
        private List<TextBox> tbRow;

        // Labels, in denen die bereits vorgenommenen wertungen dargestellt werden
        private List<List<Label>> labelRows;

        // TableLayoutPanel, in dem die TextBoxen eingebettet werden

        private TableLayoutPanel tableWerte;

        // Laben für die aktuelle wertung
        private Label labelakSumme;

        // Letzte Zeile und Sapalte der Tabelle
        private int lastrow, lastcol;
        /// <summary>
        /// Starts as stopped; btnStart_Click switches between stopped and started, naechstesBild
        /// sets fertig after the last work, and Juryperform_FormClosing refuses to close while the
        /// value is started.
        /// </summary>
        private JuryStatus juryStatus;
        /// <summary>
        /// Combines the competition title, the group name and the author group string; built once
        /// in the constructor.
        /// </summary>
        private string grouptitel;
        /// <summary>
        /// Text for the title bar above the table, built in the constructor from the pass number,
        /// the minimum values and the number of works.
        /// </summary>
        private string looptitel;

        // Automodus: nach der Pause wird selbständig zum nächsten Bild gewechselt
        private bool automodus;

        // Vorschau: Bilder werden ohne Wertung durchlaufen
        private bool preview;

        // verhindert die Prüfung der Eingaben, während die Tabelle gefüllt wird
        private bool updating;

        // Index des aktuellen Bildes
        private int akIndex;

        // aktuelle Wertung
        private WTBWertung akWertung;

        // Handler für die Eingaben der Eingabegeräte
        private WTBEingabeHandler eingabeHandler;

        // Delegate, um Eingaben im Vordergrundthread in die TextBoxen zu übernehmen
        private ChangeBoxDelegate changeBoxDelegate;

        // Thread für die Pause
        private Thread waitThread;

        // aktuelles Bild
        private WTBBild akBild;

        // Startnummern und Wertungen des Durchgangs
        private IList<int> startnummern;
        /// <summary>
        /// Values of loop.Werteliste, read in startLoop together with startnummern from its Keys;
        /// akIndex indexes both lists, so entry n of one belongs to entry n of the other.
        /// </summary>
        private IList<WTBWertung> wertungen;

        // TALDENOData für die Ermittlung der TALDENO-Gruppen
        private TALDENOData taldeno;


        /// <summary>
        /// erzeugt das JuryPerform-Objekt
        /// </summary>
        /// <param name="juryParameter">juryParameterClass mit den Konfigurationdaten</param>
        /// <param name="loop">WTBJuryloop mit den Parameter für die Wertung und der Liste der Werke</param>
        /// <param name="taldeno">TALDENOData für die Ermittlung der TALDENO-Gruppen</param>
        /// <param name="fensterdelegate">WTBFensterDelegate für die Rückmeldung, wenn dieses Fenster geschlossen wird</param>
        internal JuryPerform(JuryParameterClass juryParameter, WTBJuryLoop loop, TALDENOData taldeno, WTBFensterDelegate fensterdelegate)
        {
            // konfigurationsvariablen setzen
            this.loop = loop;
            // loop must be set before configTable runs at the end of the constructor, because the
            // table layout is read from loop.Jurygroup.
            this.taldeno = taldeno;

            // Creates all designer controls; every control access below depends on this call
            // having run first.
            InitializeComponent();

            this.fensterHandler = fensterdelegate;

            // The scoring area stays hidden until btnStart_Click shows it, so only the
            // configuration panel is usable at first.
            this.panelJury.Visible = false;

            // parameterClass must be assigned before fillComboComport below, which reads
            // comportName and serialInputChecked from it.
            this.parameterClass = juryParameter;

            // Fensterbeschriftung erstellen
            this.grouptitel = loop.Jurygroup.wtb.Titel + "   " + loop.Jurygroup.WtbGruppe.Name +
                              " - " + loop.Jurygroup.AutorGruppeString;

            // Example: Nr 2, Minwertung 3, Minsumme 15 and 40 works give "2. Durchgang   ab 15
            // Punkten,  Wertung mindestens 3 Punkte    (40 Werke)"; with Minwertung 1 or less the
            // middle part is left out.
            this.looptitel = loop.Nr + ". Durchgang";
            if (loop.Minwertung > 1)
            {
                this.looptitel = this.looptitel + "   ab " + loop.Minsumme + " Punkten,  Wertung mindestens " +
                                 loop.Minwertung + " Punkte ";
            }

            // das zählt im Titel der Überschrift mit  - macht es aber u.U. lang....
            this.looptitel = this.looptitel + "   (" + loop.Werteliste.Count + " Werke)";

            this.labelLoopTitel.Text = this.looptitel;
            this.labelBildnummer.Text = "";
            this.labelAutor.Text = "";
            this.labelTALDENOGruppe.Text = "";
            this.labelPause.Text = "";
            this.labelBildzaehler.Text = "";

            // Starting in stopped makes the first click on btnStart take the start branch.
            this.juryStatus = JuryStatus.stopped;

            // Used with Control.Invoke in fetchValue so that values from the input device are
            // written to the text boxes on the UI thread.
            this.changeBoxDelegate = new ChangeBoxDelegate(this.aktualisiereBox);

            // Passed to serialInput.startWatch; the device reports each key press through it from
            // its own thread, which is why fetchValue only forwards the value.
            this.eingabeHandler = new WTBEingabeHandler(this.fetchValue);

            this.fillComboComport();

            // The table is built here while still hidden; startLoop makes it visible.
            this.configTable();
        }

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() and not from the
            // finalizer, then lets the base Form release its own resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Aufbau der Steuerelemente des Fensters
        /// </summary>
        private void InitializeComponent()
        {
            this.panelConfig = new Panel();
            this.groupBox3 = new GroupBox();
            this.numPause = new NumericUpDown();
            this.label1 = new Label();
            this.btnStart = new Button();
            this.groupBox2 = new GroupBox();
            this.checkBildMitWertungChecked = new CheckBox();
            this.checkVorschau = new CheckBox();
            this.checkBildanzeige = new CheckBox();
            this.checkWertanzeige = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.checkSerial = new CheckBox();
            this.btnComportReset = new Button();
            this.btnComportTest = new Button();
            this.comboComport = new ComboBox();
            this.panelTitel = new Panel();
            this.labelLoopTitel = new Label();
            this.labelBildzaehler = new Label();
            this.panelJury = new Panel();
            this.panelJurytable = new Panel();
            this.panelBildinfo = new Panel();
            this.labelTALDENOGruppe = new Label();
            this.pbThumb = new PictureBox();
            this.labelAutor = new Label();
            this.labelTitel = new Label();
            this.labelBildnummer = new Label();
            this.panelControl = new Panel();
            this.labelPause = new Label();
            this.btnPause = new Button();
            this.btnWeiter = new Button();
            this.btnlast = new Button();
            this.btnnext5 = new Button();
            this.btnnext1 = new Button();
            this.btnpre1 = new Button();
            this.btnpre5 = new Button();
            this.btnFirst = new Button();
            this.panelExit = new Panel();
            this.btnExit = new Button();
            this.panelConfig.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPause)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelTitel.SuspendLayout();
            this.panelJury.SuspendLayout();
            this.panelBildinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbThumb)).BeginInit();
            this.panelControl.SuspendLayout();
            this.panelExit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelConfig
            // 
            this.panelConfig.BackColor = Color.Gainsboro;
            this.panelConfig.Controls.Add(this.groupBox3);
            this.panelConfig.Controls.Add(this.btnStart);
            this.panelConfig.Controls.Add(this.groupBox2);
            this.panelConfig.Controls.Add(this.groupBox1);
            this.panelConfig.Dock = DockStyle.Top;
            this.panelConfig.Location = new Point(0, 0);
            this.panelConfig.Name = "panelConfig";
            this.panelConfig.Size = new Size(992, 102);
            this.panelConfig.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numPause);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox3.Location = new Point(734, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(130, 72);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Pause";
            // 
            // numPause
            // 
            this.numPause.BorderStyle = BorderStyle.FixedSingle;
            this.numPause.DecimalPlaces = 1;
            this.numPause.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.numPause.Location = new Point(6, 36);
            this.numPause.Name = "numPause";
            this.numPause.Size = new Size(50, 22);
            this.numPause.TabIndex = 4;
            this.numPause.TextAlign = HorizontalAlignment.Right;
            this.numPause.ValueChanged += new EventHandler(this.numPause_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(60, 38);
            this.label1.Name = "label1";
            this.label1.Size = new Size(66, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Sekunden";
            // 
            // btnStart
            // 
            this.btnStart.BackColor = Color.WhiteSmoke;
            this.btnStart.FlatStyle = FlatStyle.Popup;
            this.btnStart.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnStart.Location = new Point(870, 27);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(110, 52);
            this.btnStart.TabIndex = 4;
            this.btnStart.Text = "Jury Start";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBildMitWertungChecked);
            this.groupBox2.Controls.Add(this.checkVorschau);
            this.groupBox2.Controls.Add(this.checkBildanzeige);
            this.groupBox2.Controls.Add(this.checkWertanzeige);
            this.groupBox2.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox2.Location = new Point(470, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(258, 73);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Anzeige";
            // 
            // checkBildMitWertungChecked
            // 
            this.checkBildMitWertungChecked.AutoSize = true;
            this.checkBildMitWertungChecked.FlatStyle = FlatStyle.Popup;
            this.checkBildMitWertungChecked.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkBildMitWertungChecked.Location = new Point(100, 44);
            this.checkBildMitWertungChecked.Name = "checkBildMitWertungChecked";
            this.checkBildMitWertungChecked.Size = new Size(140, 20);
            this.checkBildMitWertungChecked.TabIndex = 7;
            this.checkBildMitWertungChecked.Text = "mit Wertung im Bild";
            this.checkBildMitWertungChecked.UseVisualStyleBackColor = true;
            this.checkBildMitWertungChecked.CheckedChanged += new EventHandler(this.checkImgMitWertung_CheckedChanged);
            // 
            // checkVorschau
            // 
            this.checkVorschau.AutoSize = true;
            this.checkVorschau.FlatStyle = FlatStyle.Popup;
            this.checkVorschau.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkVorschau.Location = new Point(100, 21);
            this.checkVorschau.Name = "checkVorschau";
            this.checkVorschau.Size = new Size(79, 20);
            this.checkVorschau.TabIndex = 6;
            this.checkVorschau.Text = "Vorschau";
            this.checkVorschau.UseVisualStyleBackColor = true;
            // 
            // checkBildanzeige
            // 
            this.checkBildanzeige.AutoSize = true;
            this.checkBildanzeige.FlatStyle = FlatStyle.Popup;
            this.checkBildanzeige.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkBildanzeige.Location = new Point(6, 44);
            this.checkBildanzeige.Name = "checkBildanzeige";
            this.checkBildanzeige.Size = new Size(58, 20);
            this.checkBildanzeige.TabIndex = 2;
            this.checkBildanzeige.Text = "Bilder";
            this.checkBildanzeige.UseVisualStyleBackColor = true;
            this.checkBildanzeige.CheckedChanged += new EventHandler(this.checkBildanzeige_CheckedChanged);
            // 
            // checkWertanzeige
            // 
            this.checkWertanzeige.AutoSize = true;
            this.checkWertanzeige.FlatStyle = FlatStyle.Popup;
            this.checkWertanzeige.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkWertanzeige.Location = new Point(6, 21);
            this.checkWertanzeige.Name = "checkWertanzeige";
            this.checkWertanzeige.Size = new Size(88, 20);
            this.checkWertanzeige.TabIndex = 1;
            this.checkWertanzeige.Text = "Wertungen";
            this.checkWertanzeige.UseVisualStyleBackColor = true;
            this.checkWertanzeige.CheckedChanged += new EventHandler(this.checkWertanzeige_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkSerial);
            this.groupBox1.Controls.Add(this.btnComportReset);
            this.groupBox1.Controls.Add(this.btnComportTest);
            this.groupBox1.Controls.Add(this.comboComport);
            this.groupBox1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(452, 73);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Comport-Einstellungen";
            // 
            // checkSerial
            // 
            this.checkSerial.AutoSize = true;
            this.checkSerial.FlatStyle = FlatStyle.Popup;
            this.checkSerial.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.checkSerial.Location = new Point(126, 31);
            this.checkSerial.Name = "checkSerial";
            this.checkSerial.Size = new Size(172, 20);
            this.checkSerial.TabIndex = 0;
            this.checkSerial.Text = "Eingabegeräte verwenden";
            this.checkSerial.UseVisualStyleBackColor = true;
            this.checkSerial.CheckedChanged += new EventHandler(this.checkSerial_CheckedChanged);
            // 
            // btnComportReset
            // 
            this.btnComportReset.BackColor = Color.WhiteSmoke;
            this.btnComportReset.FlatStyle = FlatStyle.Popup;
            this.btnComportReset.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnComportReset.Location = new Point(304, 24);
            this.btnComportReset.Name = "btnComportReset";
            this.btnComportReset.Size = new Size(66, 30);
            this.btnComportReset.TabIndex = 4;
            this.btnComportReset.Text = "Reset";
            this.btnComportReset.UseVisualStyleBackColor = false;
            this.btnComportReset.Click += new EventHandler(this.btnComportReset_Click);
            // 
            // btnComportTest
            // 
            this.btnComportTest.BackColor = Color.WhiteSmoke;
            this.btnComportTest.FlatStyle = FlatStyle.Popup;
            this.btnComportTest.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnComportTest.Location = new Point(376, 24);
            this.btnComportTest.Name = "btnComportTest";
            this.btnComportTest.Size = new Size(66, 30);
            this.btnComportTest.TabIndex = 3;
            this.btnComportTest.Text = "Test";
            this.btnComportTest.UseVisualStyleBackColor = false;
            this.btnComportTest.Click += new EventHandler(this.btnComportTest_Click);
            // 
            // comboComport
            // 
            this.comboComport.FlatStyle = FlatStyle.Popup;
            this.comboComport.FormattingEnabled = true;
            this.comboComport.Location = new Point(6, 30);
            this.comboComport.Name = "comboComport";
            this.comboComport.Size = new Size(114, 24);
            this.comboComport.TabIndex = 0;
            this.comboComport.SelectedIndexChanged += new EventHandler(this.comboComport_SelectedIndexChanged);
            // 
            // panelTitel
            // 
            this.panelTitel.BackColor = Color.Silver;
            this.panelTitel.Controls.Add(this.labelLoopTitel);
            this.panelTitel.Dock = DockStyle.Top;
            this.panelTitel.Location = new Point(0, 102);
            this.panelTitel.Name = "panelTitel";
            this.panelTitel.Size = new Size(992, 31);
            this.panelTitel.TabIndex = 1;
            // 
            // labelLoopTitel
            // 
            this.labelLoopTitel.AutoSize = true;
            this.labelLoopTitel.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelLoopTitel.Location = new Point(3, 3);
            this.labelLoopTitel.Name = "labelLoopTitel";
            this.labelLoopTitel.Size = new Size(54, 19);
            this.labelLoopTitel.TabIndex = 0;
            this.labelLoopTitel.Text = "label1";
            // 
            // labelBildzaehler
            // 
            this.labelBildzaehler.AutoSize = true;
            this.labelBildzaehler.Dock = DockStyle.Top;
            this.labelBildzaehler.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelBildzaehler.Location = new Point(0, 0);
            this.labelBildzaehler.Name = "labelBildzaehler";
            this.labelBildzaehler.Padding = new Padding(3);
            this.labelBildzaehler.Size = new Size(60, 25);
            this.labelBildzaehler.TabIndex = 1;
            this.labelBildzaehler.Text = "label1";
            // 
            // panelJury
            // 
            this.panelJury.BackColor = Color.Gainsboro;
            this.panelJury.Controls.Add(this.panelJurytable);
            this.panelJury.Controls.Add(this.labelBildzaehler);
            this.panelJury.Controls.Add(this.panelBildinfo);
            this.panelJury.Controls.Add(this.panelControl);
            this.panelJury.Dock = DockStyle.Fill;
            this.panelJury.Location = new Point(0, 133);
            this.panelJury.Name = "panelJury";
            this.panelJury.Size = new Size(992, 477);
            this.panelJury.TabIndex = 2;
            // 
            // panelJurytable
            // 
            this.panelJurytable.AutoScroll = true;
            this.panelJurytable.Dock = DockStyle.Fill;
            this.panelJurytable.Location = new Point(0, 25);
            this.panelJurytable.Name = "panelJurytable";
            this.panelJurytable.Size = new Size(752, 391);
            this.panelJurytable.TabIndex = 0;
            // 
            // panelBildinfo
            // 
            this.panelBildinfo.BorderStyle = BorderStyle.FixedSingle;
            this.panelBildinfo.Controls.Add(this.labelTALDENOGruppe);
            this.panelBildinfo.Controls.Add(this.pbThumb);
            this.panelBildinfo.Controls.Add(this.labelAutor);
            this.panelBildinfo.Controls.Add(this.labelTitel);
            this.panelBildinfo.Controls.Add(this.labelBildnummer);
            this.panelBildinfo.Dock = DockStyle.Right;
            this.panelBildinfo.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.panelBildinfo.Location = new Point(752, 0);
            this.panelBildinfo.Name = "panelBildinfo";
            this.panelBildinfo.Size = new Size(240, 416);
            this.panelBildinfo.TabIndex = 1;
            // 
            // labelTALDENOGruppe
            // 
            this.labelTALDENOGruppe.AutoSize = true;
            this.labelTALDENOGruppe.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelTALDENOGruppe.Location = new Point(4, 64);
            this.labelTALDENOGruppe.Margin = new Padding(2);
            this.labelTALDENOGruppe.Name = "labelTALDENOGruppe";
            this.labelTALDENOGruppe.Size = new Size(47, 16);
            this.labelTALDENOGruppe.TabIndex = 4;
            this.labelTALDENOGruppe.Text = "gruppe";
            // 
            // pbThumb
            // 
            this.pbThumb.Location = new Point(7, 85);
            this.pbThumb.Name = "pbThumb";
            this.pbThumb.Size = new Size(220, 220);
            this.pbThumb.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbThumb.TabIndex = 3;
            this.pbThumb.TabStop = false;
            // 
            // labelAutor
            // 
            this.labelAutor.AutoSize = true;
            this.labelAutor.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelAutor.Location = new Point(4, 44);
            this.labelAutor.Margin = new Padding(2);
            this.labelAutor.Name = "labelAutor";
            this.labelAutor.Size = new Size(39, 16);
            this.labelAutor.TabIndex = 2;
            this.labelAutor.Text = "Autor";
            // 
            // labelTitel
            // 
            this.labelTitel.AutoSize = true;
            this.labelTitel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelTitel.Location = new Point(4, 24);
            this.labelTitel.Margin = new Padding(2);
            this.labelTitel.Name = "labelTitel";
            this.labelTitel.Size = new Size(36, 16);
            this.labelTitel.TabIndex = 1;
            this.labelTitel.Text = "Titel";
            // 
            // labelBildnummer
            // 
            this.labelBildnummer.AutoSize = true;
            this.labelBildnummer.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelBildnummer.Location = new Point(4, 4);
            this.labelBildnummer.Margin = new Padding(2);
            this.labelBildnummer.Name = "labelBildnummer";
            this.labelBildnummer.Size = new Size(86, 16);
            this.labelBildnummer.TabIndex = 0;
            this.labelBildnummer.Text = "Bildnummer";
            // 
            // panelControl
            // 
            this.panelControl.BackColor = Color.Silver;
            this.panelControl.Controls.Add(this.labelPause);
            this.panelControl.Controls.Add(this.btnPause);
            this.panelControl.Controls.Add(this.btnWeiter);
            this.panelControl.Controls.Add(this.btnlast);
            this.panelControl.Controls.Add(this.btnnext5);
            this.panelControl.Controls.Add(this.btnnext1);
            this.panelControl.Controls.Add(this.btnpre1);
            this.panelControl.Controls.Add(this.btnpre5);
            this.panelControl.Controls.Add(this.btnFirst);
            this.panelControl.Dock = DockStyle.Bottom;
            this.panelControl.Location = new Point(0, 416);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new Size(992, 61);
            this.panelControl.TabIndex = 3;
            // 
            // labelPause
            // 
            this.labelPause.AutoSize = true;
            this.labelPause.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelPause.Location = new Point(634, 21);
            this.labelPause.Name = "labelPause";
            this.labelPause.Size = new Size(54, 19);
            this.labelPause.TabIndex = 2;
            this.labelPause.Text = "label1";
            // 
            // btnPause
            // 
            this.btnPause.BackColor = Color.WhiteSmoke;
            this.btnPause.FlatStyle = FlatStyle.Popup;
            this.btnPause.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnPause.Location = new Point(480, 6);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new Size(110, 49);
            this.btnPause.TabIndex = 13;
            this.btnPause.Text = "Auto Start";
            this.btnPause.UseVisualStyleBackColor = false;
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            // 
            // btnWeiter
            // 
            this.btnWeiter.BackColor = Color.WhiteSmoke;
            this.btnWeiter.FlatStyle = FlatStyle.Popup;
            this.btnWeiter.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnWeiter.Location = new Point(870, 3);
            this.btnWeiter.Name = "btnWeiter";
            this.btnWeiter.Size = new Size(110, 49);
            this.btnWeiter.TabIndex = 12;
            this.btnWeiter.Text = "Weiter";
            this.btnWeiter.UseVisualStyleBackColor = false;
            this.btnWeiter.Click += new EventHandler(this.btnWeiter_Click);
            // 
            // btnlast
            // 
            this.btnlast.BackColor = Color.WhiteSmoke;
            this.btnlast.FlatStyle = FlatStyle.Popup;
            this.btnlast.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnlast.Location = new Point(392, 6);
            this.btnlast.Name = "btnlast";
            this.btnlast.Size = new Size(62, 49);
            this.btnlast.TabIndex = 11;
            this.btnlast.Text = ">|";
            this.btnlast.UseVisualStyleBackColor = false;
            this.btnlast.Click += new EventHandler(this.btnlast_Click);
            // 
            // btnnext5
            // 
            this.btnnext5.BackColor = Color.WhiteSmoke;
            this.btnnext5.FlatStyle = FlatStyle.Popup;
            this.btnnext5.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnnext5.Location = new Point(324, 6);
            this.btnnext5.Name = "btnnext5";
            this.btnnext5.Size = new Size(62, 49);
            this.btnnext5.TabIndex = 10;
            this.btnnext5.Text = ">>";
            this.btnnext5.UseVisualStyleBackColor = false;
            this.btnnext5.Click += new EventHandler(this.btnnext5_Click);
            // 
            // btnnext1
            // 
            this.btnnext1.BackColor = Color.WhiteSmoke;
            this.btnnext1.FlatStyle = FlatStyle.Popup;
            this.btnnext1.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnnext1.Location = new Point(254, 6);
            this.btnnext1.Name = "btnnext1";
            this.btnnext1.Size = new Size(62, 49);
            this.btnnext1.TabIndex = 9;
            this.btnnext1.Text = ">";
            this.btnnext1.UseVisualStyleBackColor = false;
            this.btnnext1.Click += new EventHandler(this.btnnext1_Click);
            // 
            // btnpre1
            // 
            this.btnpre1.BackColor = Color.WhiteSmoke;
            this.btnpre1.FlatStyle = FlatStyle.Popup;
            this.btnpre1.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnpre1.Location = new Point(150, 6);
            this.btnpre1.Name = "btnpre1";
            this.btnpre1.Size = new Size(62, 49);
            this.btnpre1.TabIndex = 8;
            this.btnpre1.Text = "<";
            this.btnpre1.UseVisualStyleBackColor = false;
            this.btnpre1.Click += new EventHandler(this.btnpre1_Click);
            // 
            // btnpre5
            // 
            this.btnpre5.BackColor = Color.WhiteSmoke;
            this.btnpre5.FlatStyle = FlatStyle.Popup;
            this.btnpre5.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnpre5.Location = new Point(82, 6);
            this.btnpre5.Name = "btnpre5";
            this.btnpre5.Size = new Size(62, 49);
            this.btnpre5.TabIndex = 7;
            this.btnpre5.Text = "<<";
            this.btnpre5.UseVisualStyleBackColor = false;
            this.btnpre5.Click += new EventHandler(this.btnpre5_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.BackColor = Color.WhiteSmoke;
            this.btnFirst.FlatStyle = FlatStyle.Popup;
            this.btnFirst.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnFirst.Location = new Point(12, 6);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new Size(62, 49);
            this.btnFirst.TabIndex = 6;
            this.btnFirst.Text = "|<";
            this.btnFirst.UseVisualStyleBackColor = false;
            this.btnFirst.Click += new EventHandler(this.btnFirst_Click);
            // 
            // panelExit
            // 
            this.panelExit.BackColor = Color.Silver;
            this.panelExit.Controls.Add(this.btnExit);
            this.panelExit.Dock = DockStyle.Bottom;
            this.panelExit.Location = new Point(0, 610);
            this.panelExit.Name = "panelExit";
            this.panelExit.Size = new Size(992, 63);
            this.panelExit.TabIndex = 4;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = Color.WhiteSmoke;
            this.btnExit.FlatStyle = FlatStyle.Popup;
            this.btnExit.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnExit.Location = new Point(870, 6);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(110, 49);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "Schliessen";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // JuryPerform
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(992, 673);
            this.Controls.Add(this.panelJury);
            this.Controls.Add(this.panelTitel);
            this.Controls.Add(this.panelConfig);
            this.Controls.Add(this.panelExit);
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(4);
            this.Name = "JuryPerform";
            this.Text = "Jury";
            this.FormClosing += new FormClosingEventHandler(this.Juryperform_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.JuryPerform_FormClosed);
            this.Load += new EventHandler(this.JuryPerform_Load);
            this.panelConfig.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPause)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelTitel.ResumeLayout(false);
            this.panelTitel.PerformLayout();
            this.panelJury.ResumeLayout(false);
            this.panelJury.PerformLayout();
            this.panelBildinfo.ResumeLayout(false);
            this.panelBildinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbThumb)).EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            this.panelExit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Start der Wertung
        /// </summary>
        private void startLoop()
        {
            // Opens the score window only if it is switched on but not already open, so a window
            // opened at Load is reused instead of being created twice.
            if (parameterClass.wertungsAnzeigeChecked && wertungsAnzeige == null)
            {
                this.openWerteAnzeige();
            }

            // The device is only watched when the option is on and an instance exists; both are
            // kept in parameterClass across windows.
            if (parameterClass.serialInputChecked && parameterClass.serialInput != null)
            {
                parameterClass.serialInput.startWatch(eingabeHandler);
            }

            this.labelBildzaehler.Text = "";
            this.labelBildzaehler.Visible = true;

            // startnummern and wertungen are read from the same Werteliste; the code relies on its
            // Keys and Values sharing one order, since akIndex indexes both.
            this.startnummern = this.loop.Werteliste.Keys;
            this.wertungen = this.loop.Werteliste.Values;
            this.akIndex = 0;
            // A new pass starts at the first work; otherwise nextIndex jumps to the first work
            // without valid values. Example: 10 works with works 0 to 3 scored gives index 4; if
            // works 0 to 8 are scored it gives 9, the last work, whether scored or not.
            if (loop.Loopstatus != WTBJuryLoop.LoopStatus.neu)
            {
                this.akIndex = this.nextIndex(0, loop.Werteliste.Count);
            }

            // The table built by configTable becomes visible only now, after the start state and
            // index are set.
            this.tableWerte.Visible = true;

            this.bewerteBild();
        }

        /// <summary>
        /// Übernahme eines Wertes vom Eingabegerät in die Eingabebox
        /// </summary>
        /// <param name="index">Position der Eingabebox</param>
        /// <param name="val">Wert</param>
        private delegate void ChangeBoxDelegate(int index, int val);
        /// <summary>
        /// Runs on the UI thread through changeBoxDelegate; index is the device's place index and
        /// is used directly as position in tbRow, so it must be below the number of jurors.
        /// </summary>
        private void aktualisiereBox(int index, int val)
        {
            try
            {
                // in der Vorschau wird nicht gewertet
                if (this.preview) return;
                // Writes the device value into the box as if typed and then runs the same
                // validation as manual input; in preview the input boxes are disabled and the
                // value is dropped.
                this.tbRow[index].Text = val.ToString();
                this.checkWerteEingabe();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Nimmt das Ereignis (Position + Wert) im Hintergrundthread des Eingabegerätes entgegen
        /// stellt den Thread mit dem changeBoxDelegate in den Vordergrund
        /// </summary>
        /// <param name="e"></param>

        private void fetchValue(WTBEingabeEvent e)
        {
            // Control.Invoke is synchronous, so the device thread waits until aktualisiereBox has
            // finished on the UI thread before it reports the next value.
            this.tableWerte.Invoke(changeBoxDelegate, new object[] { e.PlatzIndex, e.Wert });
        }

        /// <summary>
        /// Ermittelt den Index in der List der noch nicht bewerteten Bilder
        /// </summary>
        /// <param name="min">Untergrenze des Index im Werk-Array</param>
        /// <param name="max">Obergrenze des Index im Werk-Array</param>
        /// <returns></returns>
        private int nextIndex(int min, int max)
        {
            // Returns the first index in [min, max) whose WTBWertung has no valid values,
            // otherwise max clamped to the last index. Example: min 3, max 8 with 6 works clamps
            // max to 5 and checks 3 and 4; if both are scored the result is 5. Because the scan
            // starts at min, an unscored current work returns min itself.
            if (max >= this.wertungen.Count)
            {
                max = this.wertungen.Count - 1;
            }
            int index = max;

            for (int i = min; i < max; i++)
            {
                if (!this.wertungen[i].hasValidValues)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Holt die Informationen zum aktuellen Bild und stellt sie im Bildinfofnster, in der Tabelle und im externen Fenster dar.
        /// </summary>
        private void bewerteBild()
        {
            try
            {
                // Resets the Weiter button from the green "ready" color used after a valid entry
                // or after the pause.
                this.btnWeiter.BackColor = Color.WhiteSmoke;

                this.akWertung = this.wertungen[this.akIndex];
                // A work that was scored before may be left at once, so Weiter is enabled and
                // focused; for an unscored work Weiter stays disabled until checkWerteEingabe
                // accepts a complete entry.
                if (this.akWertung.hasValidValues)
                {
                    this.btnWeiter.Enabled = true;
                    this.btnWeiter.Focus();
                }
                else
                {
                    this.btnWeiter.Enabled = false;
                }
                // akIndex is zero-based, the display one-based: akIndex 4 with start number 117
                // shows "Nr. 5    Startnummer 117".
                labelBildzaehler.Text = "Nr. " + (akIndex + 1) + "    Startnummer " + this.startnummern[this.akIndex];
                // The work is read from the database by its bildid and the first row is used; if
                // no row comes back, the exception goes to the catch below and is logged.
                DataTable bild = this.loop.Jurygroup.wtb.getBildByID(this.akWertung.bildid);
                this.akBild = new WTBBild(bild.Rows[0], this.loop.Jurygroup.wtb, taldeno, true);
                this.akBild.LangeKante = 200;
                this.bildinfoanzeige();
                // bildanzeige runs before fillTable, so the image window shows the new work before
                // the table and the score window are refilled.
                this.bildanzeige();

                this.fillTable();

                if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                {
                    this.wertungsAnzeige.showBildinfo(this.labelBildzaehler.Text, this.akBild);
                }

                if (this.parameterClass.bildAnzeigeChecked && this.bildAnzeige != null)
                {
                    this.bildAnzeige.showBild(akBild.FullDateiname, akBild.StartNr.ToString());
                }

                // In preview nothing is scored, so the pause starts as soon as the work is shown:
                // with a pause above zero a wait thread calls pausebeendet later, with zero it is
                // called directly and in automodus advances at once.
                if (this.preview)
                {
                    if (this.numPause.Value > 0)
                    {
                        waitThread = new Thread(this.threadstart);
                        this.labelPause.Text = "Warte ...";
                        waitThread.Start();
                    }
                    else
                    {
                        // Cleared so that pausebeendet, called directly here, finds no wait thread
                        // to stop.
                        this.waitThread = null;
                        this.pausebeendet();
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the error through the shared error-log delegate; the third argument is
                // passed as true on every call in this window.
                this.ERR("Fehler beim Lesen der Bilddaten\n" + ex.Message, ex, true);
            }
        }
        // Delegate für die Ausgabemedien
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        /// <summary>
        /// With no image window nothing happens; a work with a file is shown only while the image
        /// option is on, while a work without a file always shows the placeholder with its start
        /// number.
        /// </summary>
        private void bildanzeige()
        {
            if (this.bildAnzeige == null) return;
            if (this.akBild.Datei.Length > 0)
            {
                if (this.parameterClass.bildAnzeigeChecked)
                {
                    this.bildAnzeige.showBild(this.akBild.FullDateiname, this.akBild.StartNr.ToString());
                }
            }
            else
            {
                this.bildAnzeige.showNoBild(this.akBild.StartNr.ToString());
            }
        }
        /// <summary>
        /// Darstellung der bisher getätigten Wertungen 
        /// </summary>
        private void fillTable()
        {
            try
            {
                // Index into labelRows. configTable added one label row per other pass in the
                // order of Jurygroup.Loops, so walking the same list in the same order keeps rows
                // and passes matched.
                int row = 0;

                // erst die alten Durchgänge
                foreach (WTBJuryLoop loop in this.loop.Jurygroup.Loops)
                {
                    // The current pass has no label row; its values live in tbRow and labelakSumme
                    // and are filled further down.
                    if (loop.ID != this.loop.ID)
                    {
                        WTBWertung w = loop.getWertung(this.akBild.ID);
                        // The work has no score in that pass, for example because it did not reach
                        // it; the row is cleared and the row is still counted so later passes stay
                        // on their own rows.
                        if (w == null)
                        {
                            // das Werk ist nicht in diesen (späteren) Durchgang gekommen: leere Zeile
                            foreach (Label l in labelRows[row])
                            {
                                l.Text = "";
                            }
                            if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                            {
                                // The score window numbers its rows by pass number minus one, so
                                // pass 1 is row 0, unlike labelRows, which skips the current pass.
                                this.wertungsAnzeige.clearRow(loop.Nr - 1);
                            }
                            row++;
                            continue;
                        }
                        // Each label row holds JurorZ value labels followed by one sum label, so
                        // index JurorZ is the sum.
                        for (int i = 0; i < this.loop.Jurygroup.wtb.JurorZ; i++)
                        {
                            labelRows[row][i].Text = w.getWertAtPosition(i).ToString();
                        }
                        if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                        {
                            this.wertungsAnzeige.fillTableRow(w, loop.Nr - 1);
                        }
                        labelRows[row][this.loop.Jurygroup.wtb.JurorZ].Text = w.Summe.ToString();
                        // labelRows hat keine Zeile für den aktuellen Durchgang
                        row++;
                    }
                }

                // wenn noch Felder stehen, die auf dem Wertungsschnirm klar gemacht werden
                if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                {
                    // Clears the current pass's row on the score window so values of the previous
                    // work do not remain there.
                    this.wertungsAnzeige.clearRow(this.loop.Nr - 1);
                }

                // Eingabefelder leeren
                foreach (TextBox tb in this.tbRow)
                {
                    tb.Text = "";
                }
                // Boxes and sum are cleared first, so an unscored work shows an empty row.
                labelakSumme.Text = "";

                // aktuelle wertung falls vorhanden eintragen

                if (this.akWertung.hasValidValues)
                {
                    int i;

                    // updating makes checkWerteEingabe return at once while the stored values are
                    // written back into the boxes, so nothing is validated or saved during the
                    // refill.
                    this.updating = true;

                    // Assumes the stored value list is not longer than tbRow, which has one box
                    // per juror.
                    for (i = 0; i < this.akWertung.Werte.Count; i++)
                    {
                        this.tbRow[i].Text = this.akWertung.Werte[i].ToString();
                    }
                    this.labelakSumme.Text = this.akWertung.Summe.ToString();
                    this.updating = false;
                }
            }
            catch (Exception ex)
            {
                this.ERR("Fehler bei der Darstellunge der Tabelle\n" + ex.Message, ex, true);
            }
        }

        /// <summary>
        /// Darstellung der Informationen des aktuellen Bildes
        /// </summary>
        private void bildinfoanzeige()
        {
            try
            {
                // Fills the info panel on the right from akBild; author shows first name then last
                // name, the group line shows the district name then the TALDENO group name.
                this.labelBildnummer.Text = this.akBild.Bildnummer;
                this.labelTitel.Text = this.akBild.Titel;
                this.labelAutor.Text = this.akBild.Autorvorname + " " + this.akBild.Autorname;
                this.labelTALDENOGruppe.Text = this.akBild.Bezirkname + " " + this.akBild.TaldenoGruppenname;
                // Works without a file name have no thumbnail, so the picture box is cleared
                // instead of keeping the previous image.
                if (this.akBild.Datei.Length > 0)
                {
                    this.pbThumb.Image = this.akBild.Thumbnail;
                }
                else
                {
                    this.pbThumb.Image = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are both shown to the user and written to the error log.
                MessageBox.Show("Fehler Bildinfoanzeige\n" + ex.ToString());
                this.ERR("Fehler bei Anzeige der Informationen\n" + ex.Message, ex, true);
            }
        }

        /// <summary>
        /// erzeugt eine Label für die TableLayoutPanel-Tabelle und fasst sie mit den uebergebenen Parametern ein
        /// </summary>
        /// <param name="text">anzuzeigender Text des Labels</param>
        /// <param name="f">Font-Optikon für Label</param>
        /// <param name="align">Ausrichtung des Textes</param>
        /// <param name="padding">Abstände der Label-Container übergordneten Layoutpanels</param>
        /// <returns>neues Label-Objekt</returns>
        private Label getLabel(string text, Font f, ContentAlignment align, Padding padding)
        {
            // Creates a new Label for each call; Dock Fill makes it fill its table cell, and align
            // sets where the text sits inside it.
            Label l = new Label();
            l.Font = f;
            l.Text = text;
            l.AutoSize = true;
            l.Margin = padding;
            l.TextAlign = align;
            l.Dock = DockStyle.Fill;
            return l;
        }
        /// <summary>
        /// Erzeugt die darzustellende Wertungstabelle
        /// </summary>
        private void configTable()
        {
            Label l;
            Padding labelMargin = new Padding(8);
            // One font instance is shared by every label and text box of the table.
            Font f = new Font("Microsoft Sans Serif", 13, FontStyle.Bold);
            string text = "";



            // erzeuge eine Liste für die Labels

            this.labelRows = new List<List<Label>>();

            // Layoutpanel erzeugen
            this.tableWerte = new TableLayoutPanel();
            this.tableWerte.AutoSize = true;

            // wieviele Zeilen und spalten hat das Layoutpanel

            this.tableWerte.ColumnCount = this.loop.Jurygroup.wtb.JurorZ + 2;
            // One heading row plus one row per pass, the current one included. Example: LoopZ 3
            // gives 4 rows: heading, two earlier passes and the input row for the current pass.
            this.tableWerte.RowCount = this.loop.Jurygroup.LoopZ + 1;
            this.tableWerte.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            // Zero-based indexes of the last juror column and the last pass.
            this.lastcol = this.loop.Jurygroup.wtb.JurorZ - 1;
            this.lastrow = this.loop.Jurygroup.LoopZ - 1;

            // erste Spalet erzeugen

            text = "";
            // Empty top-left cell; controls added without a position fill the TableLayoutPanel row
            // by row from the left, so the order of the Add calls decides each cell.
            this.tableWerte.Controls.Add(getLabel(text, f, ContentAlignment.MiddleCenter, labelMargin));

            // platzierung als Kopfzeile

            for (int i = 0; i < this.loop.Jurygroup.wtb.JurorZ; i++)
            {
                text = "Wert " + (i + 1);
                this.tableWerte.Controls.Add(getLabel(text, f, ContentAlignment.MiddleCenter, labelMargin));
            }

            text = "Summe";
            this.tableWerte.Controls.Add(getLabel(text, f, ContentAlignment.MiddleCenter, labelMargin));
            // Kopfzeile ist komplett

            // für jedes weitere loop eine zeile

            if (loop.Jurygroup.LoopZ > 0)
            {
                // Adds one row per other pass, each a heading label and JurorZ plus one empty
                // right-aligned labels that are also collected in lLabel, so labelRows follows the
                // order of Loops without the current pass.
                foreach (WTBJuryLoop durchgang in loop.Jurygroup.Loops)
                {
                    if (durchgang.ID != this.loop.ID)
                    {
                        List<Label> lLabel = new List<Label>();
                        text = "Durchgang " + durchgang.Nr;
                        l = getLabel(text, f, ContentAlignment.MiddleCenter, labelMargin);
                        this.tableWerte.Controls.Add(getLabel(text, f, ContentAlignment.MiddleCenter, labelMargin));
                        for (int i = 0; i < loop.Jurygroup.wtb.JurorZ; i++)
                        {
                            l = getLabel("", f, ContentAlignment.MiddleRight, labelMargin);
                            this.tableWerte.Controls.Add(l);
                            lLabel.Add(l);
                        }
                        l = getLabel("", f, ContentAlignment.MiddleRight, labelMargin);
                        this.tableWerte.Controls.Add(l);
                        lLabel.Add(l);
                        this.labelRows.Add(lLabel);
                    }
                }
            }

            // Die aktuelle Zeile ist ungleich den anderen Zeilen - es müssen Texteingabefelder geschaffen werden

            // Zeilenbeschriftung
            text = "Durchgang " + loop.Nr;
            // The input row for the current pass always comes last, after all other passes,
            // whatever its number.
            this.tableWerte.Controls.Add(getLabel(text, f, ContentAlignment.MiddleCenter, labelMargin));

            this.tbRow = new List<TextBox>();

            // Eingabefelder für die punkte
            for (int i = 0; i < loop.Jurygroup.wtb.JurorZ; i++)
            {
                // TabIndex follows the juror position, so Tab moves from juror to juror; Validated
                // runs checkWerteEingabe whenever focus leaves a box.
                TextBox t = new TextBox();
                t.Font = f;
                t.TextAlign = HorizontalAlignment.Center;
                t.Anchor = AnchorStyles.None;
                t.Margin = labelMargin;
                t.TabIndex = i;
                t.Validated += new EventHandler(this.tb_Validated);
                t.Width = 40;
                t.BorderStyle = BorderStyle.FixedSingle;
                this.tbRow.Add(t);
                this.tableWerte.Controls.Add(t);
            }

            // Label für Summe
            this.labelakSumme = getLabel("", f, ContentAlignment.MiddleRight, labelMargin);
            this.tableWerte.Controls.Add(labelakSumme);

            this.panelJurytable.Controls.Add(this.tableWerte);

            // Hidden until startLoop shows it after Start.
            this.tableWerte.Visible = false;
        }

        /// <summary>
        /// Thread, der die Pause in der Anzeige der Bildinfos überbrückt
        /// 
        /// Diese Methode wird von dem WaitThread gestartet und führt die Methode pausebeendet() zu einem festgelegten Zeitpunkt aus.
        ///
        /// Dieser Thread muss mit der Beendigung des Fensters oder der Steuerung auch beendet werden.
        /// 
        /// </summary>

        private void threadstart()
        {
            try
            {
                // delegate in case of Thread results 
                Thread.Sleep((int)(this.numPause.Value * 1000));
                // Sleeps the pause in milliseconds, for example 2.5 seconds becomes 2500 ms, then
                // runs pausebeendet on the UI thread. The empty catch swallows any exception
                // raised while waiting or invoking, such as one from a window that has been
                // closed.
                this.Invoke(new PauseEndeDelegate(this.pausebeendet));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Callback für den Thread. Dieser Thread ist von folgenden Bedingungerfüllt:
        ///     es ist mehr als 0 Sekunden Pause eingestellt
        ///     der Weiter-Button ist deaktiviert, also hier kann der Anwender nicht eingreifen  
        /// Der Kontrolltext wird geleert. Es wird naechstesBild() aufgerufen, wenn der Automodus aktiviert ist,
        /// sonst wird der Weiter-Button freigegeben
        /// </summary>

        private void pausebeendet()
        {
            // Clears the "Warte..." text set when the pause started.
            this.labelPause.Text = "";

            if (this.waitThread != null)
            {
                this.waitThread.Abort();
            }

            // In automodus the next work follows without user action; otherwise Weiter turns green
            // and gets focus so Enter moves on.
            if (this.automodus)
            {
                this.btnWeiter.Enabled = false;
                this.naechstesBild();
            }
            else
            {
                this.btnWeiter.BackColor = Color.LimeGreen;
                this.btnWeiter.Enabled = true;
                this.btnWeiter.Focus();
            }

            if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
            {
                // Hides the wait notice on the score window that checkWerteEingabe showed when the
                // pause began.
                this.wertungsAnzeige.labelWait.Visible = false;
            }
        }

        /// <summary>
        /// zum nächsten Bild
        /// </summary>
        private void naechstesBild()
        {

            // Resets the color set when the pause ended or a valid entry was made.
            this.btnWeiter.BackColor = Color.WhiteSmoke;

            // Moves on while works remain; after the last one Weiter turns into "Fertig", and the
            // status fertig lets btnWeiter_Click end the pass and allows the window to be closed.
            if (this.akIndex < this.startnummern.Count - 1)
            {
                // Moving focus to the first box first lets a box that still holds focus validate
                // its current text before all boxes are cleared.
                this.tbRow[0].Focus();
                foreach (TextBox tb in this.tbRow)
                {
                    tb.Text = "";
                }
                if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                {
                    // Tells the score window that the next work is open for scoring.
                    this.wertungsAnzeige.showGo();
                }
                this.akIndex = this.akIndex + 1;
                this.bewerteBild();
            }
            else // Jurygroup fertig
            {

                this.btnWeiter.BackColor = Color.CadetBlue;
                this.btnWeiter.Text = "Fertig";
                this.btnWeiter.Enabled = true;
                if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                {
                    this.wertungsAnzeige.showNoIcon();
                }
                // Once fertig, btnStart_Click matches neither branch, so only Weiter or Schliessen
                // remain.
                this.juryStatus = JuryStatus.fertig;

            }
        }

        /// <summary>
        /// EventHandler für Änderungen/Eingaben in den Table
        /// Es wird bei Veränderung jeweils die gesamte Tabelle geprüft.
        /// </summary>
        /// <param name="sender">Objekt das den Event ausgelöst hat</param>
        /// <param name="e">EventArgs</param>
        private void tb_Validated(Object sender, EventArgs e)
        {
            // Runs the full check over all boxes, not just the one that lost focus, so the stored
            // score always matches the whole row.
            this.checkWerteEingabe();
        }

        /// <summary>
        /// Prüft die Eingabe der Wertungen auf Gültigkeit und nimmt die eingegebenen Werte in das wertungsObjekt
        /// </summary>
        private void checkWerteEingabe()
        {
            // wenn das Formular oder die TextBox geupdated wird, soll die Prüfung nicht starten
            if (this.updating || this.akWertung == null) return;

            // showStop on the score window marks that scoring is in progress while the row is
            // checked.
            try
            {
                if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                {
                    this.wertungsAnzeige.showStop();
                }

                // Sums the accepted values of this check; the displayed sum is later taken from
                // akWertung.Summe.
                int akSumme = 0;
                for (int i = 0; i < this.tbRow.Count; i++)
                {
                    try
                    {
                        // A value is accepted only if it parses and lies between loop.Minwertung
                        // and 10. Example with Minwertung 2: "1" and "x" clear the box and store
                        // 0, "7" is stored; an empty box fails to parse and stores 0 as well.
                        int val = int.Parse(this.tbRow[i].Text);
                        if (val < this.loop.Minwertung || val > 10)
                        {
                            this.tbRow[i].Text = "";
                            this.akWertung.setWert(0, i);
                        }
                        else
                        {
                            this.akWertung.setWert(val, i);
                            akSumme = akSumme + val;
                        }
                        if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                        {
                            // The score window gets the text after the check, so rejected values
                            // appear there as empty.
                            this.wertungsAnzeige.showNewValue(this.tbRow[i].Text, i);
                        }
                    }
                    catch
                    {
                        this.tbRow[i].Text = "";
                        this.akWertung.setWert(0, i);
                    }
                }
                // What counts as valid is decided by WTBWertung; only then is the score shown,
                // saved and the pass moved forward.
                if (this.akWertung.hasValidValues)
                {
                    this.labelakSumme.Text = this.akWertung.Summe.ToString();
                    if (this.parameterClass.bildAnzeigeChecked && this.bildAnzeige != null && this.parameterClass.bildMitWertungChecked)
                    {
                        // The sum is only drawn onto the image window when that window is open and
                        // "mit Wertung im Bild" is checked.
                        this.bildAnzeige.showWertung(" " + this.akWertung.Summe.ToString());
                    }
                    if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                    {
                        this.wertungsAnzeige.showSumme(this.akWertung.Summe.ToString());
                    }

                    // Every accepted complete entry is written to the database at once, so a later
                    // correction of the same work is saved again.
                    this.loop.Jurygroup.wtb.Sqlite.executeCommand(this.akWertung.saveSQL());

                    // Marks the pass as started, so a later startLoop for it begins at the first
                    // unscored work instead of the first work.
                    loop.Loopstatus = WTBJuryLoop.LoopStatus.started;

                    // The pause only starts when Weiter is still disabled, that is for a work that
                    // had no valid values when it was loaded; correcting a work that was already
                    // scored enables Weiter or advances instead of waiting.
                    if (this.numPause.Value > 0 && !this.btnWeiter.Enabled)
                    {
                        if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                        {
                            this.wertungsAnzeige.labelWait.Visible = true;
                        }
                        this.waitThread = new Thread(this.threadstart);
                        this.labelPause.Text = "Warte...";
                        waitThread.Start();
                    }
                    else
                    {
                        // Without a pause, automodus moves on at once, otherwise Weiter is
                        // offered.
                        if (this.automodus)
                        {
                            this.naechstesBild();
                        }
                        else
                        {
                            this.btnWeiter.Enabled = true;
                            this.btnWeiter.BackColor = Color.LimeGreen;
                            this.btnWeiter.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler bei Verarbeitung der Werte.\n" + ex.ToString());
            }
        }


        /// <summary>
        /// öffnet das Anzeigefenster zur Anzeige der Bilder
        /// </summary>
        private void openBildanzeige()
        {
            // Each opening creates a new image window; its size comes from the values saved by
            // closeBildanzeige, and its close event is routed to bildanzeigeEvent.
            this.bildAnzeige = new JuryBildanzeige();
            this.bildAnzeige.FensterHandler = new WTBFensterDelegate(this.bildanzeigeEvent);
            this.bildAnzeige.Size = this.parameterClass.bildAnzeigeSize;
            this.bildAnzeige.Show();

            // Position
            this.bildAnzeige.Location = this.parameterClass.bildAnzeigeLocation;
            // The position is applied after Show, because with the default start position Windows
            // places the form itself when it is first shown.
            this.bildAnzeige.Location = this.parameterClass.bildAnzeigeLocation;
            this.bildAnzeige.BringToFront();
            // When the window is opened during a pass, the current work is shown at once instead
            // of waiting for the next one.
            if (this.akBild != null)
            {
                this.bildAnzeige.showBild(this.akBild.FullDateiname, this.akBild.StartNr.ToString());
            }
        }

        /// <summary>
        /// schliest das Anzeigefenster für Bilder
        /// </summary>
        private void closeBildanzeige(bool checkstatus)
        {
            // The callback is removed first so closing the window does not report back to
            // bildanzeigeEvent; position, size and state go into parameterClass so the next window
            // reopens in the same place.
            if (this.bildAnzeige != null)
            {
                this.bildAnzeige.FensterHandler = null;
                this.parameterClass.bildAnzeigeLocation = this.bildAnzeige.Location;
                this.parameterClass.bildAnzeigeSize = this.bildAnzeige.Size;
                // checkstatus true, used when this form closes, keeps the option remembered as on;
                // false, used when the user closes or unchecks it, turns it off.
                this.parameterClass.bildAnzeigeChecked = checkstatus;
                this.checkBildanzeige.Checked = checkstatus;
                this.bildAnzeige.Close();
                this.bildAnzeige = null;
            }
        }

        /// <summary>
        /// Event-Handling für die Dinge, die das Fenster für die die Anzeige der Bilder mit den Bildinfos von sich selbst schickt.
        /// </summary>
        /// <param name="ev">WTBFensterEvent mit dem Ereignis</param>
        public void bildanzeigeEvent(WTBFensterEvent ev)
        {
            // The user closed the image window itself; updating makes the CheckedChanged raised by
            // unchecking the box return early, so the window is not opened again.
            if (ev.Fensterereignis == WTBFensterEvent.Fensterevent.closed)
            {
                this.updating = true;
                this.closeBildanzeige(false);
                this.updating = false;
            }
        }

        /// <summary>
        /// öffnet das Anzeigefenster für die Darstellung des Punktschemas und die Bildinformationen
        /// </summary>
        private void openWerteAnzeige()
        {
            try
            {

                // The window gets the competition to set itself up and then builds its table for
                // this pass through configTable.
                this.wertungsAnzeige = new JuryWertungsAnzeige(this.loop.Jurygroup.wtb);
                this.wertungsAnzeige.FensterHandler = new WTBFensterDelegate(this.punktanzeigeEvent);
                this.wertungsAnzeige.Size = this.parameterClass.wertungsAnzeigeSize;
                this.wertungsAnzeige.Show();

                // Position
                this.wertungsAnzeige.Location = this.parameterClass.wertungsAnzeigeLocation;
                this.wertungsAnzeige.BringToFront();

                this.wertungsAnzeige.configTable(this.loop);

                // During a running pass the current work is shown at once; before Start nothing is
                // shown.
                if (this.juryStatus == JuryStatus.started && this.akBild != null)
                {
                    this.wertungsAnzeige.showBildinfo("", this.akBild);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// schliest die Anzeigefenster für die Darstellung des Punktschemas und die Bildinformationen
        /// </summary>
        private void closeWerteAnzeige(bool checkstatus)
        {
            // Mirrors closeBildanzeige: the callback is removed before Close, and geometry and
            // state are stored in parameterClass for the next opening.
            this.wertungsAnzeige.FensterHandler = null;

            this.parameterClass.wertungsAnzeigeLocation = this.wertungsAnzeige.Location;
            this.parameterClass.wertungsAnzeigeSize = this.wertungsAnzeige.Size;
            this.checkWertanzeige.Checked = checkstatus;
            this.parameterClass.wertungsAnzeigeChecked = checkstatus;
            this.wertungsAnzeige.Close();
            this.wertungsAnzeige = null;
        }

        /// <summary>
        /// Event-Handling für die Dinge, die das Fenster für die die Anzeige der Bilder mit den Bildinfos von sich selbst schickt.
        /// </summary>
        /// <param name="ev">WTBFensterEvent mit dem Ereignis</param>
        private void punktanzeigeEvent(WTBFensterEvent ev)
        {
            // The user closed the score window itself; updating keeps
            // checkWertanzeige_CheckedChanged from reacting to the box being unchecked.
            if (ev.Fensterereignis == WTBFensterEvent.Fensterevent.closed)
            {
                this.updating = true;
                this.closeWerteAnzeige(false);
                this.updating = false;
            }
        }

        /// <summary>
        /// öffnet das JumyPerform-Window, standardmäßig werden die Anzeigefenster auf Grund eingestellter Parameter
        /// geöffnet. Die Anzeigefenster können unabhängig von der eingestellten Konfiguration nachträglich geöffnet 
        /// oder geschlossen werden. 
        /// </summary>

        private void JuryPerform_Load(object sender, EventArgs e)
        {
            // With updating set, checking the boxes below does not open the windows again through
            // their CheckedChanged handlers; the windows are opened here explicitly.
            this.updating = true;

            // Restores the saved pause; the resulting ValueChanged writes the same value back into
            // parameterClass.
            this.numPause.Value = this.parameterClass.pausevalue;

            if (this.parameterClass.bildAnzeigeChecked)
            {
                this.openBildanzeige();
                this.checkBildanzeige.Checked = true;
            }

            if (this.parameterClass.wertungsAnzeigeChecked)
            {
                this.checkWertanzeige.Checked = true;
                this.openWerteAnzeige();
            }
            this.updating = false;
        }


        /// <summary>
        /// schließt das Fenster unter Berücksichtigung des Wertungsstatus
        /// </summary>
        private void Juryperform_FormClosing(object sender, FormClosingEventArgs e)
        {   // wenn die Wertung loopt, soll nicht geschlossen werden
            // Closing is refused during a running pass; the user must stop with btnStart first.
            if (this.juryStatus == JuryStatus.started)
            {
                e.Cancel = true;
            }
            else
            {
                if (this.wertungsAnzeige != null)
                {
                    // true keeps the external windows remembered as switched on, so they open
                    // again with the next jury window.
                    this.closeWerteAnzeige(true);
                }
                if (this.bildAnzeige != null)
                {
                    this.closeBildanzeige(true);
                }
                // Tells the calling window that this form is closing; FormClosed later sends
                // closed.
                this.fensterHandler(new WTBFensterEvent(WTBFensterEvent.Fensterevent.closing));
            }
        }

        /// <summary>List der verfüggbaren Com-Ports in der ComboBox bereitstellen und den Eintrag in der Konfiguration auswählen </summary>
        private void fillComboComport()
        {
            // formupdating makes comboComport_SelectedIndexChanged and checkSerial_CheckedChanged
            // return early while the list and boxes are filled here.
            this.formupdating = true;
            //lese existierende Comports aus
            string[] ports = SerialPort.GetPortNames();

            //initialisiere Comportlist mit erkannten Ports
            foreach (string port in ports)
            {
                this.comboComport.Items.Add(port);
            }

            if (!this.parameterClass.comportName.Equals(""))
            {
                // If the saved port is not among the detected ports, nothing gets selected and the
                // check below treats it like no port.
                this.comboComport.SelectedItem = this.parameterClass.comportName;
            }
            else
            {
                this.comboComport.SelectedIndex = -1;
            }
            // Without a selected port the device option is disabled and switched off, and the
            // saved port name is cleared.
            if (this.comboComport.SelectedIndex < 0)
            {
                this.checkSerial.Enabled = false;
                this.checkSerial.Checked = false;
                this.parameterClass.comportName = "";
                this.parameterClass.serialInputChecked = false;
            }
            else
            {
                this.checkSerial.Enabled = true;
                // The device option stays on only if a device instance already exists in
                // parameterClass; otherwise it is switched off.
                if (this.parameterClass.serialInputChecked)
                {
                    if(this.parameterClass.serialInput != null)
                    {
                        this.checkSerial.Checked = true;
                    }
                    else
                    {
                        this.parameterClass.serialInputChecked = false;
                        this.checkSerial.Checked = false;
                    }
                }
            }
            this.formupdating = false;
        }

        /// <summary>
        /// Ereignisbearbeitung für die Auswahl des Com-Ports
        /// </summary>
        private void comboComport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new port choice stops and drops the current device instance, so
            // checkSerial_CheckedChanged creates a new JurySerialGeraet on the chosen port the
            // next time the option is checked.
            if (this.formupdating) return;
            if (this.parameterClass.serialInput != null)
            {
                this.parameterClass.serialInput.stopWatch();
                this.parameterClass.serialInput = null;
            }
            if (this.comboComport.SelectedIndex < 0)
            {
                this.checkSerial.Enabled = false;
                this.checkSerial.Checked = false;
                return;
            }
            this.checkSerial.Enabled = true;
            // The port name is taken from the combo text and saved for later openings.
            this.parameterClass.comportName = this.comboComport.Text;
        }

        /// <summary>
        /// Ereignisbearbeitung für die Option die Eingabegeräte zu verwenden
        /// </summary>
        private void checkSerial_CheckedChanged(object sender, EventArgs e)
        {
            if (this.formupdating) return;
            try
            {
                // Unchecking only stops watching and keeps the instance; checking creates it on
                // first use and starts watching with eingabeHandler.
                if (!this.checkSerial.Checked)
                {
                    if (this.parameterClass.serialInput != null)
                    {
                        this.parameterClass.serialInput.stopWatch();
                    }

                    this.parameterClass.serialInputChecked = false;
                }
                else
                {
                    if (this.parameterClass.serialInput == null)
                    {
                        this.parameterClass.serialInput = new JurySerialGeraet(this.parameterClass.comportName);
                    }
                    this.parameterClass.serialInput.startWatch(eingabeHandler);
                    this.parameterClass.serialInputChecked = true;
                }
            }
            catch (Exception ex)
            {
                this.ERR("Fehler Eingabegeräte\n" + ex.ToString(), ex, true);
            }
        }

        /// <summary>
        /// Ereignisbearbeitung für die Testanzeige
        /// </summary>
        private void btnComportTest_Click(object sender, EventArgs e)
        {
            // The test needs a saved port; it uses the existing device or a separate instance just
            // for the dialog.
            if (this.parameterClass.comportName == "")
            {
                MessageBox.Show("Bitte erst einen Com-Port ausgewählen.");
                return;
            }
            else
            {
                DialogResult dr;
                if (this.parameterClass.serialInput == null)
                {
                    JurySerialGeraet jurygeraet = new JurySerialGeraet(this.parameterClass.comportName);
                    dr = new ComportTest(jurygeraet).ShowDialog();
                }
                else
                {
                    dr = new ComportTest(this.parameterClass.serialInput).ShowDialog();
                }
                // When the test dialog returns No, the port is dropped. Setting SelectedIndex to
                // -1 first runs comboComport_SelectedIndexChanged, which stops and clears any
                // device and disables the device option before the fields below are reset.
                if (dr == DialogResult.No)
                {
                    this.comboComport.SelectedIndex = -1;
                    this.parameterClass.comportName = "";
                    this.parameterClass.serialInput = null;
                }
            }
        }

        /// <summary>
        /// Message zum Starten
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Start: preview comes from the Vorschau box, which stays locked during the run;
                // in preview the input boxes are disabled so nothing can be scored or saved.
                if (this.juryStatus == JuryStatus.stopped) // wenn der Durchgang stopped ist
                {
                    this.panelExit.Visible = false;
                    this.panelJury.Visible = true;
                    this.checkVorschau.Enabled = false;
                    if (this.checkVorschau.Checked)
                    {
                        this.preview = true;
                        this.juryStatus = JuryStatus.started;
                        foreach (TextBox tb in this.tbRow)
                        {
                            tb.Enabled = false;
                        }
                        this.btnStart.Text = "Stopp";
                        startLoop();
                    }
                    else
                    {
                        this.preview = false;
                        this.juryStatus = JuryStatus.started;
                        foreach (TextBox tb in this.tbRow)
                        {
                            tb.Enabled = true;
                        }
                        this.btnStart.Text = "Stopp";
                        startLoop();
                    }
                    // Tells the score window that scoring has begun.
                    if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                    {
                        this.wertungsAnzeige.showGo();
                    }
                }
                else if (this.juryStatus == JuryStatus.started)
                {
                    // Stop: automodus ends, the scoring area is hidden, the external windows are
                    // reset for this pass and the device stops; akIndex is kept, but the next
                    // Start recomputes it in startLoop.
                    this.automodus = false;
                    this.btnPause.Text = "Automodus Start";

                    this.btnStart.Text = "Start";
                    this.panelJury.Visible = false;
                    this.panelExit.Visible = true;
                    this.checkVorschau.Enabled = true;
                    if (this.bildAnzeige != null)
                    {
                        this.bildAnzeige.hideBild();
                    }
                    if (this.wertungsAnzeige != null)
                    {
                        this.wertungsAnzeige.clearForm();
                        this.wertungsAnzeige.configTable(this.loop);
                        if (this.parameterClass.wertungsAnzeigeChecked && this.wertungsAnzeige != null)
                        {
                            this.wertungsAnzeige.showStop();
                        }
                    }
                    if (this.parameterClass.serialInputChecked && this.parameterClass.serialInput != null)
                    {
                        this.parameterClass.serialInput.stopWatch();
                    }

                    // Set last, so closing is refused until the whole stop branch has run.
                    this.juryStatus = JuryStatus.stopped;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Ereignisbaerbeitung für den Button weiter
        /// </summary>
        private void btnWeiter_Click(object sender, EventArgs e)
        {

            // While running, Weiter goes to the next work; after fertig it ends the pass.
            if (this.juryStatus == JuryStatus.started)
            {
                this.tbRow[0].Focus();
                this.naechstesBild();
            }
            else if (this.juryStatus == JuryStatus.fertig)
            {
                this.panelJury.Visible = false;
                this.panelExit.Visible = true;
                this.checkVorschau.Enabled = true;
                this.akBild = null;
                // A finished preview resets the window so the real pass can be started; after a
                // real pass Start is hidden, so the pass cannot be run again from this window.
                if (this.preview)
                {
                    this.resetLoop();
                }
                else
                {
                    this.btnStart.Visible = false;
                }

            }

        }
        /// <summary>
        /// nach Vorschau die Oberfläche zurüksetzen
        /// </summary>
        private void resetLoop()
        {
            // Puts the controls back to their state before Start so that the real pass can begin,
            // with Vorschau cleared.
            this.btnStart.Text = "Start";
            this.checkVorschau.Checked = false;
            this.juryStatus = JuryStatus.stopped;
            this.btnWeiter.Text = "Weiter";
            this.btnStart.Visible = true;
        }
        /// <summary>
        /// Button-Event-Bearbeitung, um im automodus zu starten bzw zu stoppen
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {

            // Turning automodus off offers Weiter again if the current work is already scored.
            if (this.automodus)
            {
                this.btnPause.Text = "Automodus Start";
                this.automodus = false;
                if (this.akWertung.hasValidValues)
                {
                    this.btnWeiter.Enabled = true;
                    this.btnWeiter.BackColor = Color.LimeGreen;
                    this.btnWeiter.Focus();
                }
            }
            else
            {
                // Turning it on sets a pause of at least 2 seconds when none is set and locks
                // Weiter; a scored work or a preview moves on at once, an unscored one waits for a
                // valid entry, which then starts the pause and the move.
                this.automodus = true;
                this.btnPause.Text = "Automodus Stopp";
                if (this.numPause.Value == 0)
                {
                    this.numPause.Value = 2;
                }
                this.btnWeiter.Enabled = false;
                if (this.preview || this.akWertung.hasValidValues)
                {
                    this.naechstesBild();
                }
            }
        }

        /// <summary>
        /// Ereignisbearbeitung für den Button >
        /// </summary>
        private void btnnext1_Click(object sender, EventArgs e)
        {
            // Scans only the current index: an unscored current work stays shown, a scored one
            // moves to the next work. Example: akIndex 3 scored gives 4; at the last work it stays
            // there.
            this.akIndex = this.nextIndex(this.akIndex, this.akIndex + 1);
            this.bewerteBild();
        }

        /// <summary>
        /// Ereignisbearbeitung für den Button >>
        /// </summary>
        private void btnnext5_Click(object sender, EventArgs e)
        {
            // Goes to the first unscored work among the current one and the next four, otherwise
            // five works on, limited to the last work.
            this.akIndex = this.nextIndex(this.akIndex, this.akIndex + 5);
            this.bewerteBild();
        }

        /// <summary>
        /// Ereignisbearbeitung für den Button >|
        /// </summary>
        private void btnlast_Click(object sender, EventArgs e)
        {
            // Goes to the first unscored work from the current one onward, or to the last work if
            // all are scored.
            this.akIndex = this.nextIndex(this.akIndex, this.wertungen.Count);
            this.bewerteBild();
        }

        /// <summary>
        /// Ereignisbearbeitung für den Button <
        /// </summary>
        private void btnpre1_Click(object sender, EventArgs e)
        {
            // Steps back one work whether it is scored or not.
            if (this.akIndex > 0)
            {
                this.akIndex = this.akIndex - 1;
                this.bewerteBild();
            }
        }

        /// <summary>
        /// Ereignisbearbeitung für den Button <<
        /// </summary>
        private void btnpre5_Click(object sender, EventArgs e)
        {
            if (this.akIndex == 0)
            {
                return;
            }
            // Example: akIndex 8 goes to 3, akIndex 3 goes to 0.
            if (this.akIndex - 5 > 0)
            {
                this.akIndex = this.akIndex - 5;
            }
            else
            {
                this.akIndex = 0;
            }
            this.bewerteBild();
        }

        /// <summary>
        /// Ereignisbearbeitung für den Button |<
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // Only reloads when not already on the first work.
            if (this.akIndex > 0)
            {
                this.akIndex = 0;
                this.bewerteBild();
            }
        }

        /// <summary>
        ///  Ereignisbearbeitung für die Einstellung checkbox Bilderanzeige
        /// </summary>
        private void checkBildanzeige_CheckedChanged(object sender, EventArgs e)
        {
            // updating is set by JuryPerform_Load and by the close-event handlers, so programmatic
            // changes of the box do not open or close the window again.
            if (this.updating) return;

            if (this.checkBildanzeige.Checked)
            {
                this.parameterClass.bildAnzeigeChecked = true;
                this.openBildanzeige();
            }
            else
            {
                this.parameterClass.bildAnzeigeChecked = false;
                this.closeBildanzeige(false);
            }
        }

        /// <summary>
        ///  Ereignisbearbeitung für die Einstellung checkbox WertungsAnzeige
        /// </summary>
        private void checkWertanzeige_CheckedChanged(object sender, EventArgs e)
        {
            if (this.updating) return;

            // Turning the option off goes through closeWerteAnzeige(false), which also clears the
            // setting in parameterClass.
            if (this.checkWertanzeige.Checked)
            {
                this.parameterClass.wertungsAnzeigeChecked = true;
                this.openWerteAnzeige();
            }
            else
            {
                this.closeWerteAnzeige(false);
            }
        }

        /// <summary>
        /// Ereignisbearbeitung für die Pausenzeit zwischen der Wertung im Automodus
        /// </summary>
        private void numPause_ValueChanged(object sender, EventArgs e)
        {
            // Saved in parameterClass so the next jury window starts with the same pause;
            // threadstart and the pause checks read numPause directly.
            this.parameterClass.pausevalue = this.numPause.Value;
        }

        /// <summary>
        /// Ereignisbearbeitung für den Button Schliessen
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Goes through Juryperform_FormClosing, which cancels while a pass is running.
            this.Close();
        }

        /// <summary>
        /// Stops watching the input device and reports closed to the calling window, after
        /// FormClosing has already reported closing.
        /// </summary>
        private void JuryPerform_FormClosed(object sender, FormClosedEventArgs e)
        {
            // es wird eine Schnittstelle verwendet, die muss hier normalerweise geschlossen werden
            if (this.parameterClass.serialInputChecked && this.parameterClass.serialInput != null)
            {
                this.parameterClass.serialInput.stopWatch();
            }
            this.fensterHandler(new WTBFensterEvent(WTBFensterEvent.Fensterevent.closed));
        }

        private void checkImgMitWertung_CheckedChanged(object sender, EventArgs e)
        {
            // checkWerteEingabe reads this setting to decide whether a valid sum is also drawn
            // onto the image window.
            this.parameterClass.bildMitWertungChecked = this.checkBildMitWertungChecked.Checked;
        }

        private void btnComportReset_Click(object sender, EventArgs e)
        {
        }
    }
}
