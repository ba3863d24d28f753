/*
 * Main window of a Windows CE GPS display. GPSKlasse raises events, and GPSEreignissHandler turns
 * them into readings on the Info tab, a satellite sky plot, and position samples for the averaging
 * objects mittel and mitk. The Punkt tab converts the current or averaged position through a
 * TordevikLib.Rech built from the coordinate system and datum chosen in the two combo boxes, and
 * plots the samples. The shared bitmap bild holds the background of whichever tab is selected;
 * BitmapInit must rebuild it before the paint methods draw onto copies of it. Serial and display
 * settings are read from a binary file in the program folder and written back after the settings
 * dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.IO;

namespace IxviRio
{
    public class FormIxviRio : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.MenuItem menuItemAuswahl;
        private System.Windows.Forms.MenuItem menuItemÜber;
        private System.Windows.Forms.MenuItem menuItemEinstell;
        private System.Windows.Forms.MenuItem menuItemEnde;
        private System.Windows.Forms.MenuItem menuItemSpeichern;
        private System.Windows.Forms.MenuItem menuItemVerbinden;
        private System.Windows.Forms.TabControl tabControlIxviRio;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPagePunkt;
        private System.Windows.Forms.Label labelEHPE;
        private System.Windows.Forms.Label labelHDOP;
        private System.Windows.Forms.Label labelHoehegeo;
        private System.Windows.Forms.Label labelLaenge;
        private System.Windows.Forms.Label labelBreite;
        private System.Windows.Forms.PictureBox pictureBoxSat;
        private System.Windows.Forms.Label labelEVPE;
        private System.Windows.Forms.Label labelKurs;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.Label labelModus;
        private System.Windows.Forms.Label labelPos1;
        private System.Windows.Forms.Label labelBez1;
        private System.Windows.Forms.ComboBox comboBoxDat;
        private System.Windows.Forms.ComboBox comboBoxSys;
        private System.Windows.Forms.CheckBox checkBoxOff;
        private System.Windows.Forms.PictureBox pictureBoxMit;
        private System.Windows.Forms.Button buttonFehler;
        private System.Windows.Forms.Label labelPos4;
        private System.Windows.Forms.Label labelBez4;
        private System.Windows.Forms.Label labelPos3;
        private System.Windows.Forms.Label labelBez3;
        private System.Windows.Forms.Label labelPos2;
        private System.Windows.Forms.Label labelBez2;
        private System.Windows.Forms.Button buttonMitRueck;
        private System.Windows.Forms.Label labelf95;
        private System.Windows.Forms.Label labelf50;
        private System.Windows.Forms.Label labels3d;
        private System.Windows.Forms.Label labels2d;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItemAlle;
        private System.Windows.Forms.MenuItem menuItemNur;
        private System.Windows.Forms.MenuItem menuItemLog;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownIntervall;
        private System.Windows.Forms.RadioButton radioButtonAkt;
        private System.Windows.Forms.RadioButton radioButtonAna;
        private System.Windows.Forms.RadioButton radioButtonMit;

        /// <summary>
        /// Connection and display settings. SettingsLoad fills them, the settings dialog replaces
        /// them, and GPSKlasse.Start receives them. Until a settings file exists they keep these
        /// defaults, so Comport stays empty and GpsOpen refuses to connect.
        /// </summary>
        string Comport = "";
        int Baudrate;
        bool AutoTime;
        int TimeOut = 5;
        /// <summary>
        /// Selects the course format. Values 0 to 2 index kursstr and kursquot; 3 shows a compass
        /// point from TordevikLib.Global.kompass instead.
        /// </summary>
        int KursEinheit;
        bool NMEA;
        float GeoidKorr;
        byte GeoidMeth;
        sbyte Nachkomma;
        int SatSnrRot;

        /// <summary>
        /// Course units indexed by KursEinheit. The course in degrees is divided by kursquot, so a
        /// full circle of 360 becomes 360 degrees, 400 gon or 6400 mil.
        /// </summary>
        string[] kursstr = { "°", " gon", " mil" };
        double[] kursquot = { 1, 0.9, 0.05625 };
        /// <summary>
        /// One static GPS instance, created in the constructor with this form; ExitApp disposes it.
        /// </summary>
        static GPSKlasse GPS;
        /// <summary>
        /// Background of the selected tab: the sky-plot grid on tab 0 or the analysis target on tab
        /// 1. The paint methods draw onto copies of it, so bild itself stays blank.
        /// </summary>
        Bitmap bild;
        /// <summary>
        /// Trace of the running mean on the Punkt page. Dots are drawn into it directly and
        /// accumulate until punkteBildFill replaces the bitmap.
        /// </summary>
        Bitmap punktebild;
        /// <summary>
        /// Set once pictureBoxSatPaint has run; after that, returning to tab 0 keeps the last
        /// painted plot instead of the blank grid.
        /// </summary>
        bool satset;

        /// <summary>
        /// The coordinate system chosen in comboBoxSys, and the converter built from it. The combo
        /// box handlers replace both together.
        /// </summary>
        TordevikLib.position pos;
        TordevikLib.Rech purech;
        /// <summary>
        /// mittel feeds the analysis view (sample lists, f50/f95, s2D/s3D); mitk feeds the running
        /// mean used by the aktuell and mitteln views. Both receive the same samples.
        /// </summary>
        TordevikLib.Mitteln mittel = new TordevikLib.Mitteln(100);
        TordevikLib.Mittelnk mitk = new TordevikLib.Mittelnk();
        /// <summary>
        /// Error text from the last conversion, shown and cleared by buttonFehler.
        /// </summary>
        string Fehler = "";
        /// <summary>
        /// Counts position messages since the last sample; see the interval check in
        /// GPSEreignissHandler.
        /// </summary>
        int intervall = 1;
        /// <summary>
        /// Re-entry guard for radioButtonPunkt_CheckedChanged.
        /// </summary>
        bool switchradio = true;


        /// <summary>
        /// Builds the controls, hooks the GPS event, draws both backgrounds and fills the system
        /// and datum lists. Selecting index 0 comes last because it runs
        /// comboBoxSys_SelectedIndexChanged, which needs pos, the filled datum list and both
        /// bitmaps, and which creates purech.
        /// </summary>
        public FormIxviRio()
        {
            InitializeComponent();
            GPS = new GPSKlasse(this);
            GPS.NeueDaten += new GPSKlasse.GPSDatenHandler(GPSEreignissHandler);

            // BitmapInit reads tabControlIxviRio.SelectedIndex, which is 0 here, so bild starts as
            // the sky-plot grid.
            BitmapInit();
            this.punkteBildFill();
            pictureBoxSat.Image = bild;
            pictureBoxMit.Image = punktebild;
            // Initial system; the selection at the end of the constructor replaces it.
            pos = TordevikLib.Position.Get(0);
            pos.Datum = 0;
            comboBoxSys.BeginUpdate();
            String[] namen = TordevikLib.Position.GetNames();
            foreach (string nam in namen)
            {
                comboBoxSys.Items.Add(nam);
            }
            comboBoxSys.EndUpdate();
            comboBoxDat.BeginUpdate();
            namen = TordevikLib.Datum.GetNames();
            foreach (string nam in namen)
            {
                comboBoxDat.Items.Add(nam);
            }
            comboBoxDat.EndUpdate();
            comboBoxSys.SelectedIndex = 0;
        }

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
        /// Designer layout for a 480 by 536 client area. The Info tab stacks position, quality and
        /// speed rows above the 480 by 326 sky plot. The Punkt tab places the system and datum
        /// boxes, heading and value rows and interval controls above the 324 by 324 plot, with the
        /// view buttons and statistics to its right.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemAuswahl = new System.Windows.Forms.MenuItem();
            this.menuItemÜber = new System.Windows.Forms.MenuItem();
            this.menuItemLog = new System.Windows.Forms.MenuItem();
            this.menuItemEinstell = new System.Windows.Forms.MenuItem();
            this.menuItemEnde = new System.Windows.Forms.MenuItem();
            this.menuItemSpeichern = new System.Windows.Forms.MenuItem();
            this.menuItemVerbinden = new System.Windows.Forms.MenuItem();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.tabControlIxviRio = new System.Windows.Forms.TabControl();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.labelKurs = new System.Windows.Forms.Label();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.labelModus = new System.Windows.Forms.Label();
            this.pictureBoxSat = new System.Windows.Forms.PictureBox();
            this.labelEVPE = new System.Windows.Forms.Label();
            this.labelEHPE = new System.Windows.Forms.Label();
            this.labelHDOP = new System.Windows.Forms.Label();
            this.labelHoehegeo = new System.Windows.Forms.Label();
            this.labelLaenge = new System.Windows.Forms.Label();
            this.labelBreite = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPagePunkt = new System.Windows.Forms.TabPage();
            this.radioButtonAna = new System.Windows.Forms.RadioButton();
            this.radioButtonMit = new System.Windows.Forms.RadioButton();
            this.radioButtonAkt = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownIntervall = new System.Windows.Forms.NumericUpDown();
            this.labels3d = new System.Windows.Forms.Label();
            this.labels2d = new System.Windows.Forms.Label();
            this.labelf95 = new System.Windows.Forms.Label();
            this.labelf50 = new System.Windows.Forms.Label();
            this.buttonMitRueck = new System.Windows.Forms.Button();
            this.buttonFehler = new System.Windows.Forms.Button();
            this.checkBoxOff = new System.Windows.Forms.CheckBox();
            this.pictureBoxMit = new System.Windows.Forms.PictureBox();
            this.labelPos4 = new System.Windows.Forms.Label();
            this.labelBez4 = new System.Windows.Forms.Label();
            this.labelPos3 = new System.Windows.Forms.Label();
            this.labelBez3 = new System.Windows.Forms.Label();
            this.labelPos2 = new System.Windows.Forms.Label();
            this.labelBez2 = new System.Windows.Forms.Label();
            this.labelPos1 = new System.Windows.Forms.Label();
            this.labelBez1 = new System.Windows.Forms.Label();
            this.comboBoxDat = new System.Windows.Forms.ComboBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemAlle = new System.Windows.Forms.MenuItem();
            this.menuItemNur = new System.Windows.Forms.MenuItem();
            this.comboBoxSys = new System.Windows.Forms.ComboBox();
            this.tabControlIxviRio.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.tabPagePunkt.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemAuswahl);
            this.mainMenu1.MenuItems.Add(this.menuItemSpeichern);
            this.mainMenu1.MenuItems.Add(this.menuItemVerbinden);
            // 
            // menuItemAuswahl
            // 
            this.menuItemAuswahl.MenuItems.Add(this.menuItemÜber);
            this.menuItemAuswahl.MenuItems.Add(this.menuItemLog);
            this.menuItemAuswahl.MenuItems.Add(this.menuItemEinstell);
            this.menuItemAuswahl.MenuItems.Add(this.menuItemEnde);
            this.menuItemAuswahl.Text = "Auswahl";
            // 
            // menuItemÜber
            // 
            this.menuItemÜber.Text = "über";
            this.menuItemÜber.Click += new System.EventHandler(this.menuItemÜber_Click);
            // 
            // menuItemLog
            // 
            this.menuItemLog.Text = "Log";
            this.menuItemLog.Click += new System.EventHandler(this.menuItemLog_Click);
            // 
            // menuItemEinstell
            // 
            this.menuItemEinstell.Text = "Einstellungen";
            this.menuItemEinstell.Click += new System.EventHandler(this.menuItemEinstell_Click);
            // 
            // menuItemEnde
            // 
            this.menuItemEnde.Text = "Ende";
            this.menuItemEnde.Click += new System.EventHandler(this.menuItemEnde_Click);
            // 
            // menuItemSpeichern
            // 
            this.menuItemSpeichern.Text = "speichern";
            // 
            // menuItemVerbinden
            // 
            this.menuItemVerbinden.Text = "verbinden";
            this.menuItemVerbinden.Click += new System.EventHandler(this.menuItemVerbinden_Click);
            // 
            // tabControlIxviRio
            // 
            this.tabControlIxviRio.Controls.Add(this.tabPageInfo);
            this.tabControlIxviRio.Controls.Add(this.tabPagePunkt);
            this.tabControlIxviRio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlIxviRio.Location = new System.Drawing.Point(0, 0);
            this.tabControlIxviRio.Name = "tabControlIxviRio";
            this.tabControlIxviRio.SelectedIndex = 0;
            this.tabControlIxviRio.Size = new System.Drawing.Size(480, 536);
            this.tabControlIxviRio.TabIndex = 0;
            this.tabControlIxviRio.SelectedIndexChanged += new System.EventHandler(this.tabControlIxviRio_SelectedIndexChanged);
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.BackColor = System.Drawing.Color.Red;
            this.tabPageInfo.Controls.Add(this.labelKurs);
            this.tabPageInfo.Controls.Add(this.labelSpeed);
            this.tabPageInfo.Controls.Add(this.labelModus);
            this.tabPageInfo.Controls.Add(this.pictureBoxSat);
            this.tabPageInfo.Controls.Add(this.labelEVPE);
            this.tabPageInfo.Controls.Add(this.labelEHPE);
            this.tabPageInfo.Controls.Add(this.labelHDOP);
            this.tabPageInfo.Controls.Add(this.labelHoehegeo);
            this.tabPageInfo.Controls.Add(this.labelLaenge);
            this.tabPageInfo.Controls.Add(this.labelBreite);
            this.tabPageInfo.Controls.Add(this.label3);
            this.tabPageInfo.Controls.Add(this.label2);
            this.tabPageInfo.Controls.Add(this.label1);
            this.tabPageInfo.Location = new System.Drawing.Point(0, 0);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Size = new System.Drawing.Size(480, 492);
            this.tabPageInfo.Text = "Info";
            // 
            // labelKurs
            // 
            this.labelKurs.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelKurs.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelKurs.Location = new System.Drawing.Point(320, 124);
            this.labelKurs.Name = "labelKurs";
            this.labelKurs.Size = new System.Drawing.Size(160, 40);
            this.labelKurs.Text = "0°";
            this.labelKurs.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSpeed
            // 
            this.labelSpeed.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelSpeed.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelSpeed.Location = new System.Drawing.Point(160, 124);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(160, 40);
            this.labelSpeed.Text = "0 km/h";
            this.labelSpeed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelModus
            // 
            this.labelModus.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelModus.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelModus.Location = new System.Drawing.Point(0, 124);
            this.labelModus.Name = "labelModus";
            this.labelModus.Size = new System.Drawing.Size(160, 40);
            this.labelModus.Text = "noFix";
            this.labelModus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxSat
            // 
            this.pictureBoxSat.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pictureBoxSat.Location = new System.Drawing.Point(0, 166);
            this.pictureBoxSat.Name = "pictureBoxSat";
            this.pictureBoxSat.Size = new System.Drawing.Size(480, 326);
            // 
            // labelEVPE
            // 
            this.labelEVPE.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelEVPE.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelEVPE.Location = new System.Drawing.Point(320, 82);
            this.labelEVPE.Name = "labelEVPE";
            this.labelEVPE.Size = new System.Drawing.Size(160, 40);
            this.labelEVPE.Text = "EVPE: 0";
            this.labelEVPE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelEHPE
            // 
            this.labelEHPE.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelEHPE.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelEHPE.Location = new System.Drawing.Point(160, 82);
            this.labelEHPE.Name = "labelEHPE";
            this.labelEHPE.Size = new System.Drawing.Size(160, 40);
            this.labelEHPE.Text = "EHPE: 0";
            this.labelEHPE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelHDOP
            // 
            this.labelHDOP.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHDOP.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelHDOP.Location = new System.Drawing.Point(0, 82);
            this.labelHDOP.Name = "labelHDOP";
            this.labelHDOP.Size = new System.Drawing.Size(160, 40);
            this.labelHDOP.Text = "HDOP: 0";
            this.labelHDOP.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelHoehegeo
            // 
            this.labelHoehegeo.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHoehegeo.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelHoehegeo.Location = new System.Drawing.Point(330, 40);
            this.labelHoehegeo.Name = "labelHoehegeo";
            this.labelHoehegeo.Size = new System.Drawing.Size(150, 40);
            this.labelHoehegeo.Text = "0";
            this.labelHoehegeo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelLaenge
            // 
            this.labelLaenge.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelLaenge.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelLaenge.Location = new System.Drawing.Point(165, 40);
            this.labelLaenge.Name = "labelLaenge";
            this.labelLaenge.Size = new System.Drawing.Size(165, 40);
            this.labelLaenge.Text = "0";
            this.labelLaenge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBreite
            // 
            this.labelBreite.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBreite.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelBreite.Location = new System.Drawing.Point(0, 40);
            this.labelBreite.Name = "labelBreite";
            this.labelBreite.Size = new System.Drawing.Size(165, 40);
            this.labelBreite.Text = "0";
            this.labelBreite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label3.Location = new System.Drawing.Point(330, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 40);
            this.label3.Text = "Höhe(geoid)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label2.Location = new System.Drawing.Point(165, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 40);
            this.label2.Text = "Länge";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 40);
            this.label1.Text = "Breite";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabPagePunkt
            // 
            this.tabPagePunkt.BackColor = System.Drawing.Color.Red;
            this.tabPagePunkt.Controls.Add(this.radioButtonAna);
            this.tabPagePunkt.Controls.Add(this.radioButtonMit);
            this.tabPagePunkt.Controls.Add(this.radioButtonAkt);
            this.tabPagePunkt.Controls.Add(this.label4);
            this.tabPagePunkt.Controls.Add(this.numericUpDownIntervall);
            this.tabPagePunkt.Controls.Add(this.labels3d);
            this.tabPagePunkt.Controls.Add(this.labels2d);
            this.tabPagePunkt.Controls.Add(this.labelf95);
            this.tabPagePunkt.Controls.Add(this.labelf50);
            this.tabPagePunkt.Controls.Add(this.buttonMitRueck);
            this.tabPagePunkt.Controls.Add(this.buttonFehler);
            this.tabPagePunkt.Controls.Add(this.checkBoxOff);
            this.tabPagePunkt.Controls.Add(this.pictureBoxMit);
            this.tabPagePunkt.Controls.Add(this.labelPos4);
            this.tabPagePunkt.Controls.Add(this.labelBez4);
            this.tabPagePunkt.Controls.Add(this.labelPos3);
            this.tabPagePunkt.Controls.Add(this.labelBez3);
            this.tabPagePunkt.Controls.Add(this.labelPos2);
            this.tabPagePunkt.Controls.Add(this.labelBez2);
            this.tabPagePunkt.Controls.Add(this.labelPos1);
            this.tabPagePunkt.Controls.Add(this.labelBez1);
            this.tabPagePunkt.Controls.Add(this.comboBoxDat);
            this.tabPagePunkt.Controls.Add(this.comboBoxSys);
            this.tabPagePunkt.Location = new System.Drawing.Point(0, 0);
            this.tabPagePunkt.Name = "tabPagePunkt";
            this.tabPagePunkt.Size = new System.Drawing.Size(480, 492);
            this.tabPagePunkt.Text = "Punkt";
            // 
            // radioButtonAna
            // 
            this.radioButtonAna.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButtonAna.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.radioButtonAna.Location = new System.Drawing.Point(326, 244);
            this.radioButtonAna.Name = "radioButtonAna";
            this.radioButtonAna.Size = new System.Drawing.Size(151, 41);
            this.radioButtonAna.TabIndex = 64;
            this.radioButtonAna.TabStop = false;
            this.radioButtonAna.Text = "Analyse";
            this.radioButtonAna.CheckedChanged += new System.EventHandler(this.radioButtonPunkt_CheckedChanged);
            // 
            // radioButtonMit
            // 
            this.radioButtonMit.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButtonMit.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.radioButtonMit.Location = new System.Drawing.Point(326, 205);
            this.radioButtonMit.Name = "radioButtonMit";
            this.radioButtonMit.Size = new System.Drawing.Size(151, 39);
            this.radioButtonMit.TabIndex = 63;
            this.radioButtonMit.TabStop = false;
            this.radioButtonMit.Text = "mitteln";
            this.radioButtonMit.CheckedChanged += new System.EventHandler(this.radioButtonPunkt_CheckedChanged);
            // 
            // radioButtonAkt
            // 
            this.radioButtonAkt.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.radioButtonAkt.Checked = true;
            this.radioButtonAkt.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.radioButtonAkt.Location = new System.Drawing.Point(326, 166);
            this.radioButtonAkt.Name = "radioButtonAkt";
            this.radioButtonAkt.Size = new System.Drawing.Size(151, 39);
            this.radioButtonAkt.TabIndex = 62;
            this.radioButtonAkt.Text = "aktuell";
            this.radioButtonAkt.CheckedChanged += new System.EventHandler(this.radioButtonPunkt_CheckedChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label4.Location = new System.Drawing.Point(236, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 36);
            this.label4.Text = "Interv.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numericUpDownIntervall
            // 
            this.numericUpDownIntervall.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.numericUpDownIntervall.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.numericUpDownIntervall.Location = new System.Drawing.Point(125, 128);
            this.numericUpDownIntervall.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownIntervall.Name = "numericUpDownIntervall";
            this.numericUpDownIntervall.Size = new System.Drawing.Size(111, 36);
            this.numericUpDownIntervall.TabIndex = 48;
            this.numericUpDownIntervall.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownIntervall.GotFocus += new System.EventHandler(this.numericUpDownIntervall_GotFocus);
            // 
            // labels3d
            // 
            this.labels3d.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labels3d.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labels3d.Location = new System.Drawing.Point(326, 407);
            this.labels3d.Name = "labels3d";
            this.labels3d.Size = new System.Drawing.Size(151, 40);
            this.labels3d.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labels2d
            // 
            this.labels2d.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labels2d.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labels2d.Location = new System.Drawing.Point(326, 367);
            this.labels2d.Name = "labels2d";
            this.labels2d.Size = new System.Drawing.Size(151, 40);
            this.labels2d.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelf95
            // 
            this.labelf95.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelf95.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelf95.Location = new System.Drawing.Point(326, 327);
            this.labelf95.Name = "labelf95";
            this.labelf95.Size = new System.Drawing.Size(151, 40);
            this.labelf95.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelf50
            // 
            this.labelf50.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelf50.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelf50.Location = new System.Drawing.Point(326, 287);
            this.labelf50.Name = "labelf50";
            this.labelf50.Size = new System.Drawing.Size(151, 40);
            this.labelf50.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonMitRueck
            // 
            this.buttonMitRueck.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonMitRueck.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.buttonMitRueck.Location = new System.Drawing.Point(326, 450);
            this.buttonMitRueck.Name = "buttonMitRueck";
            this.buttonMitRueck.Size = new System.Drawing.Size(151, 40);
            this.buttonMitRueck.TabIndex = 38;
            this.buttonMitRueck.Text = "0";
            this.buttonMitRueck.Click += new System.EventHandler(this.buttonMitRueck_Click);
            // 
            // buttonFehler
            // 
            this.buttonFehler.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonFehler.Enabled = false;
            this.buttonFehler.Location = new System.Drawing.Point(326, 128);
            this.buttonFehler.Name = "buttonFehler";
            this.buttonFehler.Size = new System.Drawing.Size(151, 36);
            this.buttonFehler.TabIndex = 28;
            this.buttonFehler.Text = "Fehler";
            this.buttonFehler.Click += new System.EventHandler(this.buttonFehler_Click);
            // 
            // checkBoxOff
            // 
            this.checkBoxOff.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.checkBoxOff.Enabled = false;
            this.checkBoxOff.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.checkBoxOff.Location = new System.Drawing.Point(0, 128);
            this.checkBoxOff.Name = "checkBoxOff";
            this.checkBoxOff.Size = new System.Drawing.Size(123, 36);
            this.checkBoxOff.TabIndex = 18;
            this.checkBoxOff.Text = "Offset";
            // 
            // pictureBoxMit
            // 
            this.pictureBoxMit.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pictureBoxMit.Location = new System.Drawing.Point(0, 166);
            this.pictureBoxMit.Name = "pictureBoxMit";
            this.pictureBoxMit.Size = new System.Drawing.Size(324, 324);
            // 
            // labelPos4
            // 
            this.labelPos4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos4.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelPos4.Location = new System.Drawing.Point(376, 86);
            this.labelPos4.Name = "labelPos4";
            this.labelPos4.Size = new System.Drawing.Size(104, 40);
            this.labelPos4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBez4
            // 
            this.labelBez4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBez4.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelBez4.Location = new System.Drawing.Point(376, 44);
            this.labelBez4.Name = "labelBez4";
            this.labelBez4.Size = new System.Drawing.Size(104, 40);
            this.labelBez4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPos3
            // 
            this.labelPos3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelPos3.Location = new System.Drawing.Point(220, 86);
            this.labelPos3.Name = "labelPos3";
            this.labelPos3.Size = new System.Drawing.Size(156, 40);
            this.labelPos3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBez3
            // 
            this.labelBez3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBez3.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelBez3.Location = new System.Drawing.Point(220, 44);
            this.labelBez3.Name = "labelBez3";
            this.labelBez3.Size = new System.Drawing.Size(156, 40);
            this.labelBez3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPos2
            // 
            this.labelPos2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelPos2.Location = new System.Drawing.Point(64, 86);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(156, 40);
            this.labelPos2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBez2
            // 
            this.labelBez2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBez2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelBez2.Location = new System.Drawing.Point(64, 44);
            this.labelBez2.Name = "labelBez2";
            this.labelBez2.Size = new System.Drawing.Size(156, 40);
            this.labelBez2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelPos1
            // 
            this.labelPos1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPos1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelPos1.Location = new System.Drawing.Point(0, 86);
            this.labelPos1.Name = "labelPos1";
            this.labelPos1.Size = new System.Drawing.Size(64, 40);
            this.labelPos1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelBez1
            // 
            this.labelBez1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelBez1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelBez1.Location = new System.Drawing.Point(0, 44);
            this.labelBez1.Name = "labelBez1";
            this.labelBez1.Size = new System.Drawing.Size(64, 40);
            this.labelBez1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // comboBoxDat
            // 
            this.comboBoxDat.ContextMenu = this.contextMenu1;
            this.comboBoxDat.Location = new System.Drawing.Point(240, 0);
            this.comboBoxDat.Name = "comboBoxDat";
            this.comboBoxDat.Size = new System.Drawing.Size(240, 41);
            this.comboBoxDat.TabIndex = 1;
            this.comboBoxDat.SelectedIndexChanged += new System.EventHandler(this.comboBoxDat_SelectedIndexChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItemAlle);
            this.contextMenu1.MenuItems.Add(this.menuItemNur);
            // 
            // menuItemAlle
            // 
            this.menuItemAlle.Text = "alle anzeigen";
            this.menuItemAlle.Click += new System.EventHandler(this.menuItemAlle_Click);
            // 
            // menuItemNur
            // 
            this.menuItemNur.Text = "nur gültige anzeigen";
            this.menuItemNur.Click += new System.EventHandler(this.menuItemNur_Click);
            // 
            // comboBoxSys
            // 
            this.comboBoxSys.ContextMenu = this.contextMenu1;
            this.comboBoxSys.Location = new System.Drawing.Point(0, 0);
            this.comboBoxSys.Name = "comboBoxSys";
            this.comboBoxSys.Size = new System.Drawing.Size(240, 41);
            this.comboBoxSys.TabIndex = 0;
            this.comboBoxSys.SelectedIndexChanged += new System.EventHandler(this.comboBoxSys_SelectedIndexChanged);
            // 
            // FormIxviRio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.tabControlIxviRio);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "FormIxviRio";
            this.Text = "IxviRio";
            this.Closed += new System.EventHandler(this.FormIxviRio_Closed);
            this.Load += new System.EventHandler(this.FormIxviRio_Load);
            this.tabControlIxviRio.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.tabPagePunkt.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Draws the blank trace: a black square the width of pictureBoxMit with nine dashed white
        /// lines each way. For the 324-pixel box sp is 32, so the lines sit at 32, 64 … 288, close
        /// to the 32.4 pixels per 100 units used by pictureBoxPunkt_Paint.
        /// </summary>
        private void punkteBildFill()
        {
            punktebild = new Bitmap(pictureBoxMit.Width, pictureBoxMit.Height);
            int breite = pictureBoxMit.Width;
            int sp = breite / 10;
            SolidBrush br4 = new SolidBrush(Color.Black);
            Pen pen1w_ = new Pen(Color.White, 1);
            pen1w_.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            Graphics g = Graphics.FromImage(punktebild);
            g.FillRectangle(br4, 0, 0, breite, breite);
            for (int i = 1; i < 10; i++)
            {
                g.DrawLine(pen1w_, 0, sp * i, breite, sp * i);
                g.DrawLine(pen1w_, sp * i, 0, sp * i, breite);
            }
            g.Dispose();
        }

        /// <summary>
        /// Runs after the constructor. It loads the settings, relabels the two error fields as
        /// PDOP/VDOP in NMEA mode, and writes the course in the chosen unit.
        /// </summary>
        private void FormIxviRio_Load(object sender, EventArgs e)
        {
            this.SettingsLoad();
            if (NMEA) { labelEHPE.Text = "PDOP: 0"; labelEVPE.Text = "VDOP: 0"; }
            // Compass mode splits the circle into 16 sectors of 22.5°, shifted by half a sector so
            // each name covers its centre ±11.25°. For example, COG 350 gives 361.25 / 22.5 =
            // 16.06, and % 16 wraps it to sector 0.
            if (KursEinheit == 3) labelKurs.Text = TordevikLib.Global.kompass[(int)((GPS.COG + 11.25) / 22.5 % 16)];
                else labelKurs.Text = TordevikLib.Global.ToString(GPS.COG / kursquot[KursEinheit], 0, 1, true)
                    + kursstr[KursEinheit];
        }

        /// <summary>
        /// Opens the settings dialog seeded with the current values. Only OK copies them back,
        /// saves them and refreshes the course label.
        /// </summary>
        private void menuItemEinstell_Click(object sender, EventArgs e)
        {
            FormEinstell forme = new FormEinstell(Comport, Baudrate, AutoTime,
            TimeOut, KursEinheit, NMEA, GeoidKorr, GeoidMeth, Nachkomma, SatSnrRot);

            if (forme.ShowDialog() == DialogResult.OK)
            {
                Comport = forme.Comport;
                Baudrate = forme.Baudrate;
                AutoTime = forme.Autotime;
                TimeOut = forme.TimeOut;
                KursEinheit = forme.KursEinheit;
                NMEA = forme.nmea;
                GeoidKorr = forme.geoidkorr;
                GeoidMeth = forme.geoidmeth;
                Nachkomma = forme.nachkomma;
                SatSnrRot = forme.SatSnrRot;

                this.SettingsSave();
                if (KursEinheit == 3)
                    labelKurs.Text = TordevikLib.Global.kompass[(int)((GPS.COG + 11.25) / 22.5 % 16)];
                else labelKurs.Text = TordevikLib.Global.ToString(GPS.COG / kursquot[KursEinheit], 0, 1, true)
                + kursstr[KursEinheit];
                // GpsOpen(true) on an open port would take its stop branch, so the port is closed
                // first and then reopened with the new values.
                if (GPS.istOffen)
                {
                    GpsOpen(false);
                    GpsOpen(true);
                }
            }
            // The dialog is disposed after both OK and cancel.
            forme.Dispose();
        }

        private void menuItemEnde_Click(object sender, EventArgs e)
        {
            ExitApp();
        }
        /// <summary>
        /// Shared by the Ende menu item and the Closed event; it disposes the GPS connection before
        /// ending the message loop.
        /// </summary>
        private void ExitApp()
        {
            GPS.Dispose();
            Application.Exit();
        }

        private void FormIxviRio_Closed(object sender, EventArgs e)
        {
            this.ExitApp();
        }

        private void menuItemÜber_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Dieses Programm wurde von Ixdalio Telbetix zur freien Verwendung geschrieben.\r\n"
              + "Benutzung auf eigene Gefahr" + "\r\nVersion:2.0 Beta2");
        }

        /// <summary>
        /// Reads the fields in exactly the order and types SettingsSave writes them: string, int,
        /// bool, int, int, bool, float, byte, sbyte, int. A change to one method needs the same
        /// change in the other, or every later field is read from the wrong bytes. Without the file
        /// the defaults stay and the user is asked to open the settings.
        /// </summary>
        private void SettingsLoad()
        {
            String filename = Path.Combine(TordevikLib.Global.Programmpfad, "IxviRio.set");
            if (File.Exists(filename))
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open))
                {
                    BinaryReader br = new BinaryReader(fs);

                    Comport = br.ReadString();
                    Baudrate = br.ReadInt32();
                    AutoTime = br.ReadBoolean();
                    TimeOut = br.ReadInt32();
                    KursEinheit = br.ReadInt32();
                    NMEA = br.ReadBoolean();
                    GeoidKorr = br.ReadSingle();
                    GeoidMeth = br.ReadByte();
                    Nachkomma = br.ReadSByte();
                    SatSnrRot = br.ReadInt32();
                    br.Close();
                }
            }
            else
            {
                MessageBox.Show("Bitte unter Auswahl-Einstellungen die Einstellungen vornehmen.");
            }
        }

        /// <summary>
        /// FileMode.Create replaces any earlier file, so it holds exactly one record in the layout
        /// SettingsLoad expects.
        /// </summary>
        private void SettingsSave()
        {
            String filename = Path.Combine(TordevikLib.Global.Programmpfad, "IxviRio.set");
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                BinaryWriter bw = new BinaryWriter(fs);

                bw.Write(Comport);
                bw.Write(Baudrate);
                bw.Write(AutoTime);
                bw.Write(TimeOut);
                bw.Write(KursEinheit);
                bw.Write(NMEA);
                bw.Write(GeoidKorr);
                bw.Write(GeoidMeth);
                bw.Write(Nachkomma);
                bw.Write(SatSnrRot);
                bw.Close();
            }
        }

        /// <summary>
        /// Draws the static background for the selected tab into bild and returns true. On tab 0
        /// with the 326-pixel box, the margin sp4 is 13 and the circle diameter is 300. Tab 1 draws
        /// only in analysis mode; otherwise bild is left as it was.
        /// </summary>
        private bool BitmapInit()
        {
            Graphics g;
            int sp;
            int size;
            Font f8b = new Font("Tahoma", 9, FontStyle.Regular);
            Pen pen2w = new Pen(Color.White, 2);
            Pen pen1w_ = new Pen(Color.White, 1);
            pen1w_.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            SolidBrush br4 = new SolidBrush(Color.White);
            SolidBrush br5 = new SolidBrush(Color.Black);


            switch (tabControlIxviRio.SelectedIndex)
            {
                case 0:
                    bild = new Bitmap(pictureBoxSat.Width, pictureBoxSat.Height);
                    sp = pictureBoxSat.Height;
                    int sp4 = sp / 25;
                    size = pictureBoxSat.Height - (2 * sp4);
                    g = Graphics.FromImage(bild);
                    g.FillRectangle(br5, 0, 0, pictureBoxSat.Width, pictureBoxSat.Height);

                    g.DrawEllipse(pen2w, sp4, sp4, size, size);
                    // The dashed rings have diameters size/6, /3, /2, /1.5 and /1.2 around the
                    // same centre. With pictureBoxSatPaint's radius (90 − elevation) · r / 90 they
                    // mark elevations 75°, 60°, 45°, 30° and 15°; the outer circle is the horizon.
                    g.DrawEllipse(pen1w_, sp4 + (int)(size / 2.4), sp4 + (int)(size / 2.4), size / 6, size / 6);
                    g.DrawEllipse(pen1w_, sp4 + (size / 3), sp4 + (size / 3), size / 3, size / 3);
                    g.DrawEllipse(pen1w_, sp4 + (size / 4), sp4 + (size / 4), size / 2, size / 2);
                    g.DrawEllipse(pen1w_, sp4 + (size / 6), sp4 + (size / 6), (int)(size / 1.5), (int)(size / 1.5));
                    g.DrawEllipse(pen1w_, sp4 + (size / 12), sp4 + (size / 12), (int)(size / 1.2), (int)(size / 1.2));
                    g.DrawLine(pen1w_, sp4 + (size / 2), sp4, sp4 + (size / 2), sp4 + size);

                    // Dashed spokes every 15° from 15° to 165°, each drawn through the centre to
                    // the point at i + 180. Together with the vertical line this gives 24
                    // directions. The sine term goes to DrawLine's horizontal argument and the
                    // subtracted cosine term to the vertical one, so angles run clockwise from the
                    // top, as azimuth does in pictureBoxSatPaint.
                    for (int i = 15; i < 180; i = i + 15)
                    {
                        float sad = size / 2.0f;
                        float sad2 = sp4 + sad;
                        int y1 = (int)(sad2 + sad * Math.Sin(i * 0.017453292519943295));
                        int x1 = (int)(sad2 - sad * Math.Cos(i * 0.017453292519943295));
                        int y2 = (int)(sad2 + sad * Math.Sin((i + 180) * 0.017453292519943295));
                        int x2 = (int)(sad2 - sad * Math.Cos((i + 180) * 0.017453292519943295));

                        g.DrawLine(pen1w_, y1, x1, y2, x2);
                    }
                    // The black boxes, sized from "W", blank the circle and spokes under the
                    // letters N, O, S and W at the top, right, bottom and left.
                    SizeF sizeF = g.MeasureString("W", f8b);
                    int sizx = (int)(sizeF.Width + 1);
                    int sizy = (int)(sizeF.Height + 1);
                    g.FillRectangle(br5, sp4 + size / 2 - sizx / 2, sp4 - sizy / 2, sizx, sizy);
                    g.FillRectangle(br5, sp4 + size / 2 - sizx / 2, sp4 + size - sizy / 2, sizx, sizy);
                    g.FillRectangle(br5, sp4 - sizx / 2, sp4 + size / 2 - sizy / 2, sizx, sizy);
                    g.FillRectangle(br5, sp4 + size - sizx / 2, sp4 + size / 2 - sizy / 2, sizx, sizy);
                    g.DrawString("W", f8b, br4, sp4 - sizx / 2, sp4 + size / 2 - sizy / 2);
                    sizeF = g.MeasureString("O", f8b);
                    sizx = (int)(sizeF.Width + 1);
                    sizy = (int)(sizeF.Height + 1);
                    g.DrawString("O", f8b, br4, sp4 + size - sizx / 2, sp4 + size / 2 - sizy / 2);
                    sizeF = g.MeasureString("N", f8b);
                    sizx = (int)(sizeF.Width + 1);
                    sizy = (int)(sizeF.Height + 1);
                    g.DrawString("N", f8b, br4, sp4 + size / 2 - sizx / 2, sp4 - sizy / 2);
                    sizeF = g.MeasureString("S", f8b);
                    sizx = (int)(sizeF.Width + 1);
                    sizy = (int)(sizeF.Height + 1);
                    g.DrawString("S", f8b, br4, sp4 + size / 2 - sizx / 2, sp4 + size - sizy / 2);
                    g.Dispose();
                    break;

                // Analysis target for the 324-pixel box, with sp4 = 12 and size = 300. The dashed
                // rings lie at 1/5 to 4/5 of the outer radius, and pictureBoxPunkt_Paint maps that
                // radius to mv1 metres, so each ring marks a fifth of the scale value.
                case 1:
                    if (radioButtonAna.Checked)
                    {
                        bild = new Bitmap(pictureBoxMit.Width, pictureBoxMit.Height);
                        sp = pictureBoxMit.Height;
                        g = Graphics.FromImage(bild);
                        g.FillRectangle(br5, 0, 0, pictureBoxMit.Width, pictureBoxMit.Height);
                        sp4 = sp / 25;
                        size = (sp - (2 * sp4));
                        g.DrawEllipse(pen2w, sp4, sp4, size, size);
                        // pen2w is reused at 1 pixel for the cross, whose arms reach half the
                        // radius from the centre.
                        pen2w.Width = 1;
                        g.DrawLine(pen2w, sp4 + (size / 4), sp4 + (size / 2), sp4 + size - size / 4, sp4 + (size / 2));
                        g.DrawLine(pen2w, sp4 + (size / 2), sp4 + (size / 4), sp4 + (size / 2), sp4 + size - size / 4);
                        g.DrawEllipse(pen1w_, (int)(sp4 + size / 2.5), (int)(sp4 + size / 2.5), size / 5, size / 5);

                        g.DrawEllipse(pen1w_, (int)(sp4 + size / 3.3333333), (int)(sp4 + size / 3.3333333),
                            (int)(size / 2.5), (int)(size / 2.5));

                        g.DrawEllipse(pen1w_, sp4 + size / 5, sp4 + size / 5, (int)(size / 1.6666667), (int)(size / 1.6666667));
                        g.DrawEllipse(pen1w_, sp4 + size / 10, sp4 + size / 10, (int)(size / 1.25), (int)(size / 1.25));

                        // Only the top, left and right get letters. The bottom stays free for the
                        // scale text that pictureBoxPunkt_Paint writes there, and the legend uses
                        // the colours of its 50 % and 95 % circles.
                        sizeF = g.MeasureString("W", f8b);
                        sizx = (int)(sizeF.Width + 1);
                        sizy = (int)(sizeF.Height + 1);
                        g.FillRectangle(br5, sp4 + size / 2 - sizx / 2, sp4 - sizy / 2, sizx, sizy);
                        g.FillRectangle(br5, sp4 - sizx / 2, sp4 + size / 2 - sizy / 2, sizx, sizy);
                        g.FillRectangle(br5, sp4 + size - sizx / 2, sp4 + size / 2 - sizy / 2, sizx, sizy);
                        g.DrawString("W", f8b, br4, sp4 - sizx / 2, sp4 + size / 2 - sizy / 2);
                        sizeF = g.MeasureString("O", f8b);
                        sizx = (int)(sizeF.Width + 1);
                        sizy = (int)(sizeF.Height + 1);
                        g.DrawString("O", f8b, br4, sp4 + size - sizx / 2, sp4 + size / 2 - sizy / 2);
                        sizeF = g.MeasureString("N", f8b);
                        sizx = (int)(sizeF.Width + 1);
                        sizy = (int)(sizeF.Height + 1);
                        g.DrawString("N", f8b, br4, sp4 + size / 2 - sizx / 2, sp4 - sizy / 2);
                        g.DrawString("50%-", f8b, new SolidBrush(Color.LightGreen), -1, 0);
                        g.DrawString("95%-", f8b, new SolidBrush(Color.Red), -1, sizy + 1);

                        g.Dispose();
                    }
                    break;
            }
            return (true);
        }

        /// <summary>
        /// Dispatches on the message type: Msg41 samples and shows the position, Msg4 redraws the
        /// sky plot, VTG updates speed and course, and TimeOut closes the port. Labels are updated
        /// only for the visible tab. After each event the tab colours are set to match the link
        /// state.
        /// </summary>
        private void GPSEreignissHandler(object sender, GPSKlasse.GPSEreigniss e)
        {
            try
            {
                switch (e.Ereignisstyp)
                {
                    case MessageEnum.Msg41:
                        bool neqm = false;
                        double dlaenge = GPS.Laenge * 0.017453292519943295;
                        double dbreite = GPS.Breite * 0.017453292519943295;
                        // Takes a sample every Nth Msg41, where N comes from
                        // numericUpDownIntervall. With N = 3 the counter goes 1 → 2 → 3; the third
                        // message is added and the counter returns to 1. Longitude and latitude
                        // are passed in radians.
                        if (intervall >= numericUpDownIntervall.Value)
                        {
                            neqm = mittel.Add(dlaenge, dbreite, (double)GPS.hoehe);
                            neqm = mitk.Add(dlaenge, dbreite, (double)GPS.hoehe);
                            intervall = 1;
                        }
                        else
                        {
                            intervall++;
                        }

                        if (tabControlIxviRio.SelectedIndex == 0)
                        {
                            labelModus.Text = GPS.Modus.ToString().Replace("_", "");
                            labelHDOP.Text = "HDOP: " + TordevikLib.Global.ToString(GPS.HDOP, 1, 1, true);
                            // Without NMEA, EHPE, EVPE, speed and course are shown here. In NMEA
                            // mode the labels show PDOP and VDOP, and speed and course come only
                            // from the VTG case.
                            if (!NMEA)
                            {
                                labelEHPE.Text = "EHPE: " + TordevikLib.Global.ToString(GPS.EHPE, 2, 1, true);
                                labelEVPE.Text = "EVPE: " + TordevikLib.Global.ToString(GPS.EVPE, 2, 1, true);
                                labelSpeed.Text = TordevikLib.Global.ToString(GPS.SOG, 0, 1, true) + "km/h";
                                if (KursEinheit == 3)
                                    labelKurs.Text = TordevikLib.Global.kompass[(int)((GPS.COG + 11.25) / 22.5 % 16)];

                                else
                                    labelKurs.Text = TordevikLib.Global.ToString(GPS.COG / kursquot[KursEinheit], 0, 1, true)
                                    + kursstr[KursEinheit];
                            }
                            else
                            {
                                labelEHPE.Text = "PDOP: " + TordevikLib.Global.ToString(GPS.PDOP, 1, 1, true);
                                labelEVPE.Text = "VDOP: " + TordevikLib.Global.ToString(GPS.VDOP, 1, 1, true);
                            }
                            // Latitude and longitude are shown with seven decimals; height gets
                            // one decimal in NMEA mode and two otherwise.
                            labelBreite.Text = TordevikLib.Global.ToString(GPS.Breite, 7, 1, true);
                            labelLaenge.Text = TordevikLib.Global.ToString(GPS.Laenge, 7, 1, true);
                            if (NMEA)
                            {
                                labelHoehegeo.Text = TordevikLib.Global.ToString(GPS.hoehegeoid, 1, 1, true);
                            }
                            else
                            {
                                labelHoehegeo.Text = TordevikLib.Global.ToString(GPS.hoehegeoid, 2, 1, true);
                            }
                        }
                        else if (tabControlIxviRio.SelectedIndex == 1)
                        {
                            // neqm stays false in rounds without a sample, so the Punkt page
                            // redraws at most once per sample.
                            if (neqm)
                                tabPagePunktFill();
                        }
                        break;


                    // The sky plot is redrawn only while its tab is visible; switching back uses
                    // the last plot.
                    case MessageEnum.Msg4:
                        if (tabControlIxviRio.SelectedIndex == 0)
                            pictureBoxSatPaint();
                        break;

                    case MessageEnum.VTG:
                        if (tabControlIxviRio.SelectedIndex == 0)
                        {
                            labelSpeed.Text = TordevikLib.Global.ToString(GPS.SOG, 0, 1, true) + "km/h";
                            if (KursEinheit == 3)
                                labelKurs.Text =
                                    TordevikLib.Global.kompass[(int)((GPS.COG + 11.25) / 22.5 % 16)];
                            else labelKurs.Text = TordevikLib.Global.ToString(GPS.COG / kursquot[KursEinheit],
                                0, 1, true) + kursstr[KursEinheit];
                        }
                        break;

                    // A reception timeout closes the port through GpsOpen(false), which also
                    // resets the menu text and turns the tabs red.
                    case MessageEnum.TimeOut:
                        this.GpsOpen(false);
                        break;
                    case MessageEnum.GGA:
                        break;
                }
                // Status colours: red when the port is closed, yellow when it is open without
                // validated data, light green for validated data, and green when the DGPS bit is
                // set in GPS.Modus.
                if (GPS.istOffen)
                {
                    if (GPS.validated)
                    {
                        if ((GPS.Modus & ModusEnum.DGPS) == ModusEnum.DGPS)
                        {
                            tabPageInfo.BackColor = Color.Green;
                            tabPagePunkt.BackColor = Color.Green;
                        }
                        else
                        {
                            tabPageInfo.BackColor = Color.LightGreen;
                            tabPagePunkt.BackColor = Color.LightGreen;
                        }
                    }
                    else
                    {
                        tabPageInfo.BackColor = Color.Yellow;
                        tabPagePunkt.BackColor = Color.Yellow;
                    }
                }
                else
                {
                    tabPageInfo.BackColor = Color.Red;
                    tabPagePunkt.BackColor = Color.Red;
                }
            }
            catch { }
        }

        /// <summary>
        /// Works as a toggle. GpsOpen(true) starts a closed connection, and its else branch stops
        /// an open one, so the same item serves as "verbinden" and "trennen".
        /// </summary>
        private void menuItemVerbinden_Click(object sender, EventArgs e)
        {
            this.GpsOpen(true);
        }

        /// <summary>
        /// Converts one position with purech.Punkt, which returns error text and four output
        /// strings in ster. It then sizes the four heading/value column pairs and repaints the
        /// plot. Analysis uses mittel's means, aktuell the latest fix, and mitteln mitk's means.
        /// Returns pictureBoxPunkt_Paint's result, which is true.
        /// </summary>
        private bool tabPagePunktFill()
        {
            string[] ster = null;
            string feh;
            if (radioButtonAna.Checked)
            {
                feh = purech.Punkt(new double[] { mittel.Lm, mittel.Bm, mittel.hm }, out ster, checkBoxOff.Checked,
                Nachkomma);
                // The button shows the sample count of the current view's averaging object;
                // clicking it restarts that object.
                buttonMitRueck.Text = mittel.x.Count.ToString();
                labelf50.Text = "50%: " + TordevikLib.Global.ToString(mittel.f50, 2, 1, true);
                labelf95.Text = "95%: " + TordevikLib.Global.ToString(mittel.f95, 2, 1, true);
                labels2d.Text = "s2D: " + TordevikLib.Global.ToString(mittel.s2d, 2, 1, true);
                labels3d.Text = "s3D: " + TordevikLib.Global.ToString(mittel.s3d, 2, 1, true);
            }
            else
            {
                if (radioButtonAkt.Checked)
                {
                    // The latest fix is converted from degrees to radians and passed in the same
                    // order as the means: longitude, latitude, height.
                    feh = purech.Punkt(new double[] { GPS.Laenge * 0.017453292519943295, GPS.Breite * 0.017453292519943295, GPS.hoehe }, out ster, checkBoxOff.Checked,
                        Nachkomma);
                }
                else
                {
                    feh = purech.Punkt(new double[] { mitk.Lm, mitk.Bm, mitk.hm }, out ster, checkBoxOff.Checked,
                        Nachkomma);
                }
                buttonMitRueck.Text = mitk.count.ToString();
                labelf50.Text = "";
                labelf95.Text = "";
                labels2d.Text = "";
                labels3d.Text = "";
            }

            // Non-empty error text enables the white Fehler button and keeps the message for
            // buttonFehler_Click; empty text greys the button out again.
            if (feh.Length > 0)
            {
                buttonFehler.Enabled = true;
                buttonFehler.BackColor = Color.White;
                Fehler = feh;
            }
            else
            {
                buttonFehler.Enabled = false;
                buttonFehler.BackColor = SystemColors.ControlDarkDark;
                Fehler = "";
            }

            // dynamische Größenanpassung
            Graphics g = this.CreateGraphics();
            Font f = labelBez1.Font;
            int[] sizx = new int[4];
            // The leftover width is split evenly over the four columns. On the 480-pixel page with
            // text widths 50, 120, 120 and 80, 110 pixels remain, so each column gets 110 / 4 + 1
            // = 28 more: 78, 148, 148 and 108. If the texts are wider than the page, the remainder
            // is negative and each column shrinks.
            int sizx_l = tabPagePunkt.Width;
            for (int i = 0; i < 4; i++)
            {
                // ster must hold at least four strings, one per column.
                sizx[i] = (int)g.MeasureString(ster[i], f).Width + 1;
                sizx_l -= sizx[i];
            }
            for (int i = 0; i < 4; i++)
                sizx[i] += ((sizx_l / 4) + 1);

            g.Dispose();

            // Columns are laid side by side from the left edge, heading above value, and each pair
            // shares one width.
            labelBez1.Width = sizx[0];
            labelPos1.Width = sizx[0];
            labelBez2.Left = sizx[0];
            labelPos2.Left = sizx[0];
            labelBez2.Width = sizx[1];
            labelPos2.Width = sizx[1];
            labelBez3.Left = sizx[0] + sizx[1];
            labelPos3.Left = sizx[0] + sizx[1];
            labelBez3.Width = sizx[2];
            labelPos3.Width = sizx[2];
            labelBez4.Left = sizx[0] + sizx[1] + sizx[2];
            labelPos4.Left = sizx[0] + sizx[1] + sizx[2];
            labelBez4.Width = sizx[3];
            labelPos4.Width = sizx[3];

            labelPos1.Text = ster[0];
            labelPos2.Text = ster[1];
            labelPos3.Text = ster[2];
            labelPos4.Text = ster[3];

            return this.pictureBoxPunkt_Paint();


        }

        /// <summary>
        /// open = true starts the port only when it is closed and a port name is set. Every other
        /// call, including open = true on an open port, stops it and resets the menu text and red
        /// colours. An exception from Start is shown in a message box, and the menu text and
        /// colours are left unchanged.
        /// </summary>
        private void GpsOpen(bool open)
        {
            if (open && !GPS.istOffen)
            {
                try
                {
                    // An empty port name ends the attempt with the same hint that SettingsLoad
                    // shows.
                    if (Comport == "")
                    {
                        MessageBox.Show("Bitte unter Auswahl-Einstellungen die Einstellungen vornehmen.");
                        return;
                    }
                    GPS.Start(Comport, Baudrate, AutoTime, TimeOut, NMEA, GeoidKorr, GeoidMeth, SatSnrRot);
                    menuItemVerbinden.Text = "trennen";
                    tabPageInfo.BackColor = Color.Yellow;
                    tabPagePunkt.BackColor = Color.Yellow;
                }
                catch (Exception feh)
                {
                    MessageBox.Show("Fehler beim Verbinden: " + feh.Message);
                }
            }
            else
            {
                GPS.Stop();
                menuItemVerbinden.Text = "verbinden";
                tabPageInfo.BackColor = Color.Red;
                tabPagePunkt.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Redraws the sky plot on a copy of bild: the course as a thick red line from the centre,
        /// then each satellite at its azimuth and elevation, with a text row right of the circle.
        /// For the 326-pixel box r = 150, so elevation 30° at azimuth 90° lands (90 − 30) · 150 /
        /// 90 = 100 pixels right of the centre.
        /// </summary>
        private void pictureBoxSatPaint()
        {
            satset = true;
            Bitmap bild1 = new Bitmap(bild);
            Graphics g = Graphics.FromImage(bild1);
            Font f8b = new Font("Tahoma", 9, FontStyle.Bold);
            Font f8 = new Font("Tahoma", 8, FontStyle.Bold);
            SolidBrush[] col = { new SolidBrush(Color.Red), new SolidBrush(Color.Blue), new SolidBrush(Color.Green), 
            new SolidBrush(Color.White) };

            SizeF sizeF = g.MeasureString("88", f8b);
            int sizk = (int)(sizeF.Width + 1);
            // Square markers for PRN above 32 are sized for three digits without NMEA and for two
            // in NMEA mode; round markers are sized to fit "88".
            if (!NMEA)
            {
                sizeF = g.MeasureString("188", f8b);
            }
            int sizx = (int)(sizeF.Width + 1);
            int sizy = (int)(sizeF.Height + 1);
            int sp4 = bild1.Height / 25, size = bild1.Height - 2 * sp4;

            float r = size / 2.0f;
            float rx = sp4 + r;
            double b = r / 90;
            int rxst = 0;
            // Text rows step down by a twelfth of the height, which is 27 pixels for 326, starting
            // at the top.
            int rxab = bild1.Height / 12;

            int y1 = (int)(rx + r * Math.Sin(GPS.COG * 0.017453292519943295));
            int x1 = (int)(rx - r * Math.Cos(GPS.COG * 0.017453292519943295));
            g.DrawLine(new Pen(Color.Red, 5), (int)rx, (int)rx, y1, x1);

            foreach (Satdat satd in GPS.Sats)
            {
                // Entries with PRN 0 draw nothing but still use a row, which leaves a gap in the
                // list.
                if (satd.PRN == 0) rxst += rxab;
                else
                {
                    // satd.Color picks red, blue, green or white from col; white is also the text
                    // brush.
                    SolidBrush b1 = col[(int)satd.Color];
                    double az = satd.Azimut * 0.017453292519943295;
                    double el = (90 - satd.Elevation) * b;
                    float x = (float)(el * Math.Sin(az) + rx);
                    float y = (float)(rx - el * Math.Cos(az));
                    if (satd.PRN > 32)
                    {
                        x -= sizx / 2f; y -= sizy / 2f;
                        g.FillRectangle(b1, (int)x, (int)y, sizx, sizy);
                    }
                    else
                    {
                        x -= sizk / 2f; y -= sizk / 2f;
                        g.FillEllipse(b1, (int)x, (int)y, sizk, sizk);
                    }
                    g.DrawString(satd.PRN.ToString("00"), f8b, col[3], x, y + 2);
                    if (!NMEA) g.DrawString(satd.PRN.ToString("000") + " " + satd.Azimut.ToString("000") + " "
                        + satd.Elevation.ToString("00") + " " + satd.SNR.ToString("00"), f8, col[3], bild1.Height, rxst);
                    else g.DrawString(satd.PRN.ToString(" 00") + " " + satd.Azimut.ToString("000") + " "
                        + satd.Elevation.ToString("00") + " " + satd.SNR.ToString("00"), f8, col[3], bild1.Height, rxst);
                    rxst += rxab;
                }
            }
            // Assigning the new bitmap is what refreshes the picture box; bild stays a blank grid
            // for the next call.
            pictureBoxSat.Image = bild1; //hier wird das Bild geupdated!
            g.Dispose();
        }




        /// <summary>
        /// BitmapInit first redraws bild for the new tab, since both tabs share it. On tab 0 the
        /// blank grid is shown only until the first satellite paint; after that the last plot stays
        /// until the next Msg4. Tab 1 is refilled at once.
        /// </summary>
        private void tabControlIxviRio_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BitmapInit();
            switch (tabControlIxviRio.SelectedIndex)
            {
                case 0:
                    if (!satset)
                        pictureBoxSat.Image = bild;
                    break;
                case 1:
                    this.tabPagePunktFill();
                    break;

            }
        }

        private void comboBoxSys_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the datum list, this list is left without a selection while the menu handlers
            // refill it.
            if (comboBoxSys.SelectedIndex == -1) return;
            // A Datum of int.MaxValue marks a system whose datum is chosen in comboBoxDat. That
            // box is then shown beside the narrowed system box and defaults to its first entry.
            pos = TordevikLib.Position.Get(comboBoxSys.SelectedItem.ToString());
            if (pos.Datum == int.MaxValue)
            {
                comboBoxSys.Width = 240;
                comboBoxDat.Visible = true;
                if (comboBoxDat.SelectedIndex == -1)
                    comboBoxDat.SelectedIndex = 0;
                pos.Datum = TordevikLib.Datum.Get(comboBoxDat.SelectedItem.ToString()).ID;
            }
            else
            {
                comboBoxDat.Visible = false;
                comboBoxSys.Width = 480;
            }
            // The converter is rebuilt on every change of system. The Offset box is enabled only
            // when bit 1024 of pos.Typ is set and Parameter[2] is NaN; otherwise it is unchecked,
            // so Punkt receives false.
            purech = new TordevikLib.Rech(pos, true);
            if (((int)pos.Typ & 1024) == 1024 && Double.IsNaN(pos.Parameter[2]))
            {
                checkBoxOff.Enabled = true;
            }
            else
            {
                checkBoxOff.Checked = false;
                checkBoxOff.Enabled = false;
            }
            // Values are blanked and headings taken from pos.Bezeichnungen before the refill
            // writes new values.
            labelPos1.Text = ""; labelPos2.Text = ""; labelPos3.Text = ""; labelPos4.Text = "";
            labelBez1.Text = pos.Bezeichnungen[0];
            labelBez2.Text = pos.Bezeichnungen[1];
            labelBez3.Text = pos.Bezeichnungen[2];
            labelBez4.Text = pos.Bezeichnungen[3];
            this.tabPagePunktFill();
        }

        /// <summary>
        /// With a selection, the datum ID goes into pos and purech is rebuilt. While the list is
        /// empty during a refill, only the page is redrawn.
        /// </summary>
        private void comboBoxDat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDat.SelectedIndex != -1)
            {
                pos.Datum = TordevikLib.Datum.Get(comboBoxDat.SelectedItem.ToString()).ID;
                purech = new TordevikLib.Rech(pos, true);
            }
            this.tabPagePunktFill();
        }

        /// <summary>
        /// Shows the stored conversion error. The button stays enabled until a conversion returns
        /// no error text.
        /// </summary>
        private void buttonFehler_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Fehler);
            Fehler = "";
        }

        /// <summary>
        /// Paints the Punkt plot and returns true. In analysis mode with at least two samples, the
        /// scale mv1 is mittel.maxl rounded up to the next 0.5 m. For example, maxl 1.3 gives
        /// ceil(2.6) / 2 = 1.5 m; with the 324-pixel box, rx2 = 12 + 300 / 2 = 162 and rx2m = 150 /
        /// 1.5 = 100 pixels per metre.
        /// </summary>
        private bool pictureBoxPunkt_Paint()
        {
            Graphics g;
            int sp4;
            int size;
            if (radioButtonAna.Checked)
            {
                if (mittel.x != null && mittel.x.Count > 1)
                {
                    Bitmap bild2 = new Bitmap(bild);
                    g = Graphics.FromImage(bild2);
                    Font f8b = new Font("Tahoma", 9, FontStyle.Bold);
                    SolidBrush br4 = new SolidBrush(Color.White);
                    SolidBrush br5 = new SolidBrush(Color.Black);
                    sp4 = bild2.Height / 25;
                    size = bild2.Width;
                    float mv1 = (float)(Math.Ceiling(mittel.maxl * 2.0) / 2.0);
                    float rx2 = sp4 + (size - 2 * sp4) / 2;
                    double rx2m = (rx2 - sp4) / mv1;
                    string aus1 = TordevikLib.Global.ToString(mv1, 1, 1, true) + "m";
                    SizeF sfx = g.MeasureString(aus1, f8b);
                    int sizx2 = (int)(sfx.Width + 1);
                    int sizy2 = (int)(sfx.Height + 1);
                    g.FillRectangle(br5, (int)(rx2 - sizx2 / 2), bild2.Height - sp4 - sizy2 / 2, sizx2, sizy2);
                    g.DrawString(aus1, f8b, br4, (int)(rx2 - sizx2 / 2), bild2.Height - sp4 - sizy2 / 2);
                    SolidBrush br6 = new SolidBrush(Color.Red);
                    // Each sample becomes an 8-pixel dot centred on its offset, with mittel.y to
                    // the right and mittel.x upward. Regenbogen colours it by its value within
                    // 0…maxt.
                    for (int i = 0; i < mittel.x.Count; i++)
                    {
                        br6.Color = Color.FromArgb(Regenbogen((int)mittel.maxt, mittel.color[i]));
                        int y2 = (int)(mittel.y[i] * rx2m + rx2 - 4);
                        int x2 = (int)(-mittel.x[i] * rx2m + rx2 - 4);
                        g.FillEllipse(br6, y2, x2, 8, 8);
                    }
                    // The 50 % and 95 % circles use f50 and f95 at the same pixels-per-metre
                    // scale, in the colours of the legend drawn by BitmapInit.
                    int rad = TordevikLib.Global.Round(mittel.f50 * rx2m);
                    Pen pn5 = new Pen(Color.LightGreen);
                    pn5.Width = 2;
                    g.DrawEllipse(pn5, (int)rx2 - rad, (int)rx2 - rad, rad * 2, rad * 2);
                    rad = TordevikLib.Global.Round(mittel.f95 * rx2m);
                    pn5.Color = Color.Red;
                    g.DrawEllipse(pn5, (int)rx2 - rad, (int)rx2 - rad, rad * 2, rad * 2);
                    pictureBoxMit.Image = bild2;
                    g.Dispose();
                }
                else pictureBoxMit.Image = bild;
            }
            else
            {
                // The trace views add one light-blue dot per call to punktebild without clearing
                // it. 1000 units span the box, so with 324 pixels si = 0.324, and mitk.y = 100
                // lands about 32 pixels right of the centre; mitk.x points up.
                if (mitk.count > 1)
                {
                    g = Graphics.FromImage(punktebild);
                    size = pictureBoxMit.Height;
                    double si = (double)size / 1000;
                    double mv1 = size / 2.0;
                    g.FillEllipse(new SolidBrush(Color.LightBlue),
                        (int)(mitk.y * si + mv1) - 3, (int)(mv1 - mitk.x * si) - 3, 6, 6);
                    g.Dispose();
                }
                pictureBoxMit.Image = punktebild;
            }
            return true;
        }


        /// <summary>
        /// Maps index in 0…max onto 0…1279 and runs through five bands of 256 steps each: magenta →
        /// blue → cyan → lime → yellow → red. For example, max 100 and index 50 give 639, band 2,
        /// where Cyan xor 127 lowers blue to 128, giving (0, 255, 128). index = max gives 1279,
        /// where Yellow xor (255 &lt;&lt; 8) clears green, giving pure red. A negative index or a
        /// max below 1 returns magenta.
        /// </summary>
        private int Regenbogen(int max, int index)
        {
            if (index < 0 || max < 1) return (Color.Magenta.ToArgb());
            index = (index * 1279) / max;
            switch (index / 256)
            {
                case 0: index = Color.Magenta.ToArgb() ^ (index << 16); break;
                case 1: index = Color.Blue.ToArgb() | ((index - 256) << 8); break;
                case 2: index = Color.Cyan.ToArgb() ^ (index - 512); break;
                case 3: index = Color.Lime.ToArgb() | ((index - 768) << 16); break;
                default: index = Color.Yellow.ToArgb() ^ ((index - 1024) << 8); break;
            }
            return (index);
        }

        /// <summary>
        /// Restarts averaging for the current view. Analysis clears mittel; the other views reset
        /// mitk and start a fresh trace bitmap. The counter and statistics are blanked before the
        /// page is refilled.
        /// </summary>
        private void buttonMitRueck_Click(object sender, EventArgs e)
        {
            buttonMitRueck.Text = "0";
            labelf50.Text = "";
            labelf95.Text = "";
            labels2d.Text = "";
            labels3d.Text = "";
            if (radioButtonAna.Checked)
            {
                mittel.Clear();
            }
            else
            {
                this.punkteBildFill();
                mitk.Reset();
            }

            this.tabPagePunktFill();
        }

        /// <summary>
        /// Limits both lists to the names TordevikLib.Bereich returns for the current fix, in
        /// radians. It reselects the previous system if it is still offered, otherwise the first.
        /// Clearing the lists fires both selection handlers with index −1.
        /// </summary>
        private void menuItemNur_Click(object sender, EventArgs e)
        {
            object r = comboBoxSys.SelectedItem;
            comboBoxSys.BeginUpdate();
            comboBoxSys.Items.Clear();
            String[] namen = TordevikLib.Bereich.PositionNames(GPS.Laenge * 0.017453292519943295,
                GPS.Breite * 0.017453292519943295);
            foreach (string nam in namen)
            {
                comboBoxSys.Items.Add(nam);
            }
            comboBoxSys.EndUpdate();
            comboBoxDat.BeginUpdate();
            comboBoxDat.Items.Clear();
            namen = TordevikLib.Bereich.DatumNames(GPS.Laenge * 0.017453292519943295,
                GPS.Breite * 0.017453292519943295);
            foreach (string nam in namen)
            {
                comboBoxDat.Items.Add(nam);
            }
            comboBoxDat.EndUpdate();
            if (comboBoxSys.Items.Contains(r))
                comboBoxSys.SelectedItem = r;
            else comboBoxSys.SelectedIndex = 0;
        }

        /// <summary>
        /// Restores the full system and datum lists and selects the previously chosen system again,
        /// which reruns comboBoxSys_SelectedIndexChanged.
        /// </summary>
        private void menuItemAlle_Click(object sender, EventArgs e)
        {
            object r = comboBoxSys.SelectedItem;
            comboBoxSys.BeginUpdate();
            comboBoxSys.Items.Clear();
            String[] namen = TordevikLib.Position.GetNames();
            foreach (string nam in namen)
            {
                comboBoxSys.Items.Add(nam);
            }
            comboBoxSys.EndUpdate();
            comboBoxDat.BeginUpdate();
            comboBoxDat.Items.Clear();
            namen = TordevikLib.Datum.GetNames();
            foreach (string nam in namen)
            {
                comboBoxDat.Items.Add(nam);
            }
            comboBoxDat.EndUpdate();
            comboBoxSys.SelectedItem = r;
        }

        /// <summary>
        /// Only toggles the menu item's check mark.
        /// </summary>
        private void menuItemLog_Click(object sender, EventArgs e)
        {
            menuItemLog.Checked = !menuItemLog.Checked;
        }

        /// <summary>
        /// Focus passes straight to pictureBoxMit, so the interval field never keeps the input
        /// focus.
        /// </summary>
        private void numericUpDownIntervall_GotFocus(object sender, EventArgs e)
        {
            pictureBoxMit.Focus();
        }

        /// <summary>
        /// A view change rebuilds bild (only analysis mode draws a new one) and refills the page;
        /// switchradio blocks re-entry while that runs. Checking one button and unchecking another
        /// each raise CheckedChanged, one after the other, so the work runs for each event.
        /// </summary>
        private void radioButtonPunkt_CheckedChanged(object sender, EventArgs e)
        {
            if(switchradio)
            {
                switchradio = false;
                this.BitmapInit();
                this.tabPagePunktFill();
                switchradio = true;
            }
        }
    }
}
