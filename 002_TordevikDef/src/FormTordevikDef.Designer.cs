namespace TordevikDef
{
    partial class FormTordevikDef
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemÜber = new System.Windows.Forms.MenuItem();
            this.menuItemEnde = new System.Windows.Forms.MenuItem();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageEll = new System.Windows.Forms.TabPage();
            this.buttonEllLoe = new System.Windows.Forms.Button();
            this.checkBoxEllDeakt = new System.Windows.Forms.CheckBox();
            this.buttonEllSpei = new System.Windows.Forms.Button();
            this.textBoxf = new System.Windows.Forms.TextBox();
            this.contextMenuBearb = new System.Windows.Forms.ContextMenu();
            this.menuItemKop = new System.Windows.Forms.MenuItem();
            this.menuItemaus = new System.Windows.Forms.MenuItem();
            this.menuItemeinf = new System.Windows.Forms.MenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxEllName = new System.Windows.Forms.TextBox();
            this.comboBoxEllNam = new System.Windows.Forms.ComboBox();
            this.tabPageDat = new System.Windows.Forms.TabPage();
            this.buttonDatLoe = new System.Windows.Forms.Button();
            this.checkBoxDatDeak = new System.Windows.Forms.CheckBox();
            this.buttonDatSpei = new System.Windows.Forms.Button();
            this.textBoxm = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxrz = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxry = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxrx = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxdz = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxdy = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxdx = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxDatBerS = new System.Windows.Forms.TextBox();
            this.textBoxDatBerO = new System.Windows.Forms.TextBox();
            this.textBoxDatBerW = new System.Windows.Forms.TextBox();
            this.textBoxDatBerN = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxDatZiel = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxDatEll = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDatName = new System.Windows.Forms.TextBox();
            this.comboBoxDat = new System.Windows.Forms.ComboBox();
            this.tabPagePos = new System.Windows.Forms.TabPage();
            this.checkBoxPosDeak = new System.Windows.Forms.CheckBox();
            this.buttonPosLoe = new System.Windows.Forms.Button();
            this.buttonPosSpei = new System.Windows.Forms.Button();
            this.textBoxBez4 = new System.Windows.Forms.TextBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPageGeoz = new System.Windows.Forms.TabPage();
            this.textBoxGeozEin = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tabPageGeod = new System.Windows.Forms.TabPage();
            this.textBoxNullmer = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.checkBoxWK = new System.Windows.Forms.CheckBox();
            this.comboBoxTrenn = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBoxKenn = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxGeodEin = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPagePro = new System.Windows.Forms.TabPage();
            this.checkBoxSued = new System.Windows.Forms.CheckBox();
            this.checkBoxUni = new System.Windows.Forms.CheckBox();
            this.checkBoxMGRS = new System.Windows.Forms.CheckBox();
            this.comboBoxProTyp = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxProEin = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tabPageLok = new System.Windows.Forms.TabPage();
            this.textBoxLokAzi = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.textBoxLokB = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBoxLokL = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.textBoxLokZ = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxLokY = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxLokX = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxLokWiEin = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.comboBoxLokTyp = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxLokEin = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tabPageTra = new System.Windows.Forms.TabPage();
            this.label35 = new System.Windows.Forms.Label();
            this.checkBoxZone = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxPosBerS = new System.Windows.Forms.TextBox();
            this.checkBoxNoPos = new System.Windows.Forms.CheckBox();
            this.textBoxPosBerO = new System.Windows.Forms.TextBox();
            this.textBoxBez3 = new System.Windows.Forms.TextBox();
            this.textBoxPosBerW = new System.Windows.Forms.TextBox();
            this.checkBoxNoHoehe = new System.Windows.Forms.CheckBox();
            this.textBoxPosBerN = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBoxSwitch = new System.Windows.Forms.CheckBox();
            this.comboBoxPosDat = new System.Windows.Forms.ComboBox();
            this.textBoxBez2 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxPosName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBoxPos = new System.Windows.Forms.ComboBox();
            this.textBoxBez1 = new System.Windows.Forms.TextBox();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemSortell = new System.Windows.Forms.MenuItem();
            this.menuItemSortDat = new System.Windows.Forms.MenuItem();
            this.menuItemSortSys = new System.Windows.Forms.MenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPageEll.SuspendLayout();
            this.tabPageDat.SuspendLayout();
            this.tabPagePos.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPageGeoz.SuspendLayout();
            this.tabPageGeod.SuspendLayout();
            this.tabPagePro.SuspendLayout();
            this.tabPageLok.SuspendLayout();
            this.tabPageTra.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItemÜber);
            this.menuItem1.MenuItems.Add(this.menuItem2);
            this.menuItem1.MenuItems.Add(this.menuItemEnde);
            this.menuItem1.Text = "Auswahl";
            // 
            // menuItemÜber
            // 
            this.menuItemÜber.Text = "über";
            this.menuItemÜber.Click += new System.EventHandler(this.menuItemÜber_Click);
            // 
            // menuItemEnde
            // 
            this.menuItemEnde.Text = "Ende";
            this.menuItemEnde.Click += new System.EventHandler(this.menuItemEnde_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageEll);
            this.tabControl1.Controls.Add(this.tabPageDat);
            this.tabControl1.Controls.Add(this.tabPagePos);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(480, 536);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageEll
            // 
            this.tabPageEll.Controls.Add(this.buttonEllLoe);
            this.tabPageEll.Controls.Add(this.checkBoxEllDeakt);
            this.tabPageEll.Controls.Add(this.buttonEllSpei);
            this.tabPageEll.Controls.Add(this.textBoxf);
            this.tabPageEll.Controls.Add(this.label2);
            this.tabPageEll.Controls.Add(this.textBoxa);
            this.tabPageEll.Controls.Add(this.label1);
            this.tabPageEll.Controls.Add(this.textBoxEllName);
            this.tabPageEll.Controls.Add(this.comboBoxEllNam);
            this.tabPageEll.Location = new System.Drawing.Point(0, 0);
            this.tabPageEll.Name = "tabPageEll";
            this.tabPageEll.Size = new System.Drawing.Size(480, 492);
            this.tabPageEll.Text = "Ellipsoid";
            // 
            // buttonEllLoe
            // 
            this.buttonEllLoe.Location = new System.Drawing.Point(329, 314);
            this.buttonEllLoe.Name = "buttonEllLoe";
            this.buttonEllLoe.Size = new System.Drawing.Size(144, 40);
            this.buttonEllLoe.TabIndex = 24;
            this.buttonEllLoe.Text = "Löschen";
            this.buttonEllLoe.Click += new System.EventHandler(this.buttonEllLoe_Click);
            // 
            // checkBoxEllDeakt
            // 
            this.checkBoxEllDeakt.Location = new System.Drawing.Point(3, 268);
            this.checkBoxEllDeakt.Name = "checkBoxEllDeakt";
            this.checkBoxEllDeakt.Size = new System.Drawing.Size(200, 40);
            this.checkBoxEllDeakt.TabIndex = 23;
            this.checkBoxEllDeakt.Text = "Deaktivieren";
            // 
            // buttonEllSpei
            // 
            this.buttonEllSpei.Location = new System.Drawing.Point(7, 314);
            this.buttonEllSpei.Name = "buttonEllSpei";
            this.buttonEllSpei.Size = new System.Drawing.Size(144, 40);
            this.buttonEllSpei.TabIndex = 22;
            this.buttonEllSpei.Text = "Speichern";
            this.buttonEllSpei.Click += new System.EventHandler(this.buttonEllSpei_Click);
            // 
            // textBoxf
            // 
            this.textBoxf.ContextMenu = this.contextMenuBearb;
            this.textBoxf.Location = new System.Drawing.Point(0, 221);
            this.textBoxf.Name = "textBoxf";
            this.textBoxf.Size = new System.Drawing.Size(480, 41);
            this.textBoxf.TabIndex = 19;
            this.textBoxf.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxf.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // contextMenuBearb
            // 
            this.contextMenuBearb.MenuItems.Add(this.menuItemKop);
            this.contextMenuBearb.MenuItems.Add(this.menuItemaus);
            this.contextMenuBearb.MenuItems.Add(this.menuItemeinf);
            this.contextMenuBearb.Popup += new System.EventHandler(this.contextMenuBearb_Popup);
            // 
            // menuItemKop
            // 
            this.menuItemKop.Text = "kopieren";
            this.menuItemKop.Click += new System.EventHandler(this.menuItemKop_Click);
            // 
            // menuItemaus
            // 
            this.menuItemaus.Text = "ausschneiden";
            this.menuItemaus.Click += new System.EventHandler(this.menuItemaus_Click);
            // 
            // menuItemeinf
            // 
            this.menuItemeinf.Text = "einfügen";
            this.menuItemeinf.Click += new System.EventHandler(this.menuItemeinf_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 178);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(480, 40);
            this.label2.Text = "Abplattung 1/f(Eingabe 1/f, f oder b):";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxa
            // 
            this.textBoxa.ContextMenu = this.contextMenuBearb;
            this.textBoxa.Location = new System.Drawing.Point(0, 134);
            this.textBoxa.Name = "textBoxa";
            this.textBoxa.Size = new System.Drawing.Size(480, 41);
            this.textBoxa.TabIndex = 18;
            this.textBoxa.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxa.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(480, 40);
            this.label1.Text = "Halbachse a:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxEllName
            // 
            this.textBoxEllName.ContextMenu = this.contextMenuBearb;
            this.textBoxEllName.Location = new System.Drawing.Point(0, 47);
            this.textBoxEllName.Name = "textBoxEllName";
            this.textBoxEllName.Size = new System.Drawing.Size(480, 41);
            this.textBoxEllName.TabIndex = 17;
            this.textBoxEllName.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxEllName.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // comboBoxEllNam
            // 
            this.comboBoxEllNam.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxEllNam.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEllNam.Name = "comboBoxEllNam";
            this.comboBoxEllNam.Size = new System.Drawing.Size(480, 41);
            this.comboBoxEllNam.TabIndex = 14;
            this.comboBoxEllNam.SelectedIndexChanged += new System.EventHandler(this.comboBoxEllNam_SelectedIndexChanged);
            // 
            // tabPageDat
            // 
            this.tabPageDat.AutoScroll = true;
            this.tabPageDat.Controls.Add(this.buttonDatLoe);
            this.tabPageDat.Controls.Add(this.checkBoxDatDeak);
            this.tabPageDat.Controls.Add(this.buttonDatSpei);
            this.tabPageDat.Controls.Add(this.textBoxm);
            this.tabPageDat.Controls.Add(this.label12);
            this.tabPageDat.Controls.Add(this.textBoxrz);
            this.tabPageDat.Controls.Add(this.label9);
            this.tabPageDat.Controls.Add(this.textBoxry);
            this.tabPageDat.Controls.Add(this.label10);
            this.tabPageDat.Controls.Add(this.textBoxrx);
            this.tabPageDat.Controls.Add(this.label11);
            this.tabPageDat.Controls.Add(this.textBoxdz);
            this.tabPageDat.Controls.Add(this.label8);
            this.tabPageDat.Controls.Add(this.textBoxdy);
            this.tabPageDat.Controls.Add(this.label7);
            this.tabPageDat.Controls.Add(this.textBoxdx);
            this.tabPageDat.Controls.Add(this.label6);
            this.tabPageDat.Controls.Add(this.textBoxDatBerS);
            this.tabPageDat.Controls.Add(this.textBoxDatBerO);
            this.tabPageDat.Controls.Add(this.textBoxDatBerW);
            this.tabPageDat.Controls.Add(this.textBoxDatBerN);
            this.tabPageDat.Controls.Add(this.label5);
            this.tabPageDat.Controls.Add(this.comboBoxDatZiel);
            this.tabPageDat.Controls.Add(this.label4);
            this.tabPageDat.Controls.Add(this.comboBoxDatEll);
            this.tabPageDat.Controls.Add(this.label3);
            this.tabPageDat.Controls.Add(this.textBoxDatName);
            this.tabPageDat.Controls.Add(this.comboBoxDat);
            this.tabPageDat.Location = new System.Drawing.Point(0, 0);
            this.tabPageDat.Name = "tabPageDat";
            this.tabPageDat.Size = new System.Drawing.Size(480, 492);
            this.tabPageDat.Text = "Datum";
            // 
            // buttonDatLoe
            // 
            this.buttonDatLoe.Location = new System.Drawing.Point(306, 596);
            this.buttonDatLoe.Name = "buttonDatLoe";
            this.buttonDatLoe.Size = new System.Drawing.Size(144, 40);
            this.buttonDatLoe.TabIndex = 45;
            this.buttonDatLoe.Text = "Löschen";
            this.buttonDatLoe.Click += new System.EventHandler(this.buttonDatLoe_Click);
            // 
            // checkBoxDatDeak
            // 
            this.checkBoxDatDeak.Location = new System.Drawing.Point(25, 504);
            this.checkBoxDatDeak.Name = "checkBoxDatDeak";
            this.checkBoxDatDeak.Size = new System.Drawing.Size(200, 40);
            this.checkBoxDatDeak.TabIndex = 44;
            this.checkBoxDatDeak.Text = "Deaktivieren";
            // 
            // buttonDatSpei
            // 
            this.buttonDatSpei.Location = new System.Drawing.Point(4, 596);
            this.buttonDatSpei.Name = "buttonDatSpei";
            this.buttonDatSpei.Size = new System.Drawing.Size(144, 40);
            this.buttonDatSpei.TabIndex = 43;
            this.buttonDatSpei.Text = "Speichern";
            this.buttonDatSpei.Click += new System.EventHandler(this.buttonDatSpei_Click);
            // 
            // textBoxm
            // 
            this.textBoxm.ContextMenu = this.contextMenuBearb;
            this.textBoxm.Location = new System.Drawing.Point(52, 457);
            this.textBoxm.Name = "textBoxm";
            this.textBoxm.Size = new System.Drawing.Size(173, 41);
            this.textBoxm.TabIndex = 32;
            this.textBoxm.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxm.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(7, 457);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 40);
            this.label12.Text = "m:";
            // 
            // textBoxrz
            // 
            this.textBoxrz.AcceptsReturn = true;
            this.textBoxrz.ContextMenu = this.contextMenuBearb;
            this.textBoxrz.Location = new System.Drawing.Point(276, 409);
            this.textBoxrz.Name = "textBoxrz";
            this.textBoxrz.Size = new System.Drawing.Size(174, 41);
            this.textBoxrz.TabIndex = 27;
            this.textBoxrz.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxrz.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(231, 410);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 40);
            this.label9.Text = "rz:";
            // 
            // textBoxry
            // 
            this.textBoxry.ContextMenu = this.contextMenuBearb;
            this.textBoxry.Location = new System.Drawing.Point(276, 363);
            this.textBoxry.Name = "textBoxry";
            this.textBoxry.Size = new System.Drawing.Size(174, 41);
            this.textBoxry.TabIndex = 26;
            this.textBoxry.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxry.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(231, 363);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 40);
            this.label10.Text = "ry:";
            // 
            // textBoxrx
            // 
            this.textBoxrx.ContextMenu = this.contextMenuBearb;
            this.textBoxrx.Location = new System.Drawing.Point(276, 316);
            this.textBoxrx.Name = "textBoxrx";
            this.textBoxrx.Size = new System.Drawing.Size(174, 41);
            this.textBoxrx.TabIndex = 25;
            this.textBoxrx.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxrx.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(231, 316);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 40);
            this.label11.Text = "rx:";
            // 
            // textBoxdz
            // 
            this.textBoxdz.ContextMenu = this.contextMenuBearb;
            this.textBoxdz.Location = new System.Drawing.Point(52, 410);
            this.textBoxdz.Name = "textBoxdz";
            this.textBoxdz.Size = new System.Drawing.Size(173, 41);
            this.textBoxdz.TabIndex = 20;
            this.textBoxdz.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxdz.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 410);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 40);
            this.label8.Text = "dz:";
            // 
            // textBoxdy
            // 
            this.textBoxdy.ContextMenu = this.contextMenuBearb;
            this.textBoxdy.Location = new System.Drawing.Point(52, 363);
            this.textBoxdy.Name = "textBoxdy";
            this.textBoxdy.Size = new System.Drawing.Size(173, 41);
            this.textBoxdy.TabIndex = 17;
            this.textBoxdy.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxdy.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 363);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 40);
            this.label7.Text = "dy:";
            // 
            // textBoxdx
            // 
            this.textBoxdx.ContextMenu = this.contextMenuBearb;
            this.textBoxdx.Location = new System.Drawing.Point(52, 316);
            this.textBoxdx.Name = "textBoxdx";
            this.textBoxdx.Size = new System.Drawing.Size(173, 41);
            this.textBoxdx.TabIndex = 15;
            this.textBoxdx.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxdx.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 316);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 40);
            this.label6.Text = "dx:";
            // 
            // textBoxDatBerS
            // 
            this.textBoxDatBerS.ContextMenu = this.contextMenuBearb;
            this.textBoxDatBerS.Location = new System.Drawing.Point(121, 269);
            this.textBoxDatBerS.Name = "textBoxDatBerS";
            this.textBoxDatBerS.Size = new System.Drawing.Size(200, 41);
            this.textBoxDatBerS.TabIndex = 12;
            this.textBoxDatBerS.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxDatBerS.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // textBoxDatBerO
            // 
            this.textBoxDatBerO.ContextMenu = this.contextMenuBearb;
            this.textBoxDatBerO.Location = new System.Drawing.Point(250, 222);
            this.textBoxDatBerO.Name = "textBoxDatBerO";
            this.textBoxDatBerO.Size = new System.Drawing.Size(200, 41);
            this.textBoxDatBerO.TabIndex = 11;
            this.textBoxDatBerO.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxDatBerO.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // textBoxDatBerW
            // 
            this.textBoxDatBerW.ContextMenu = this.contextMenuBearb;
            this.textBoxDatBerW.Location = new System.Drawing.Point(0, 222);
            this.textBoxDatBerW.Name = "textBoxDatBerW";
            this.textBoxDatBerW.Size = new System.Drawing.Size(200, 41);
            this.textBoxDatBerW.TabIndex = 10;
            this.textBoxDatBerW.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxDatBerW.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // textBoxDatBerN
            // 
            this.textBoxDatBerN.ContextMenu = this.contextMenuBearb;
            this.textBoxDatBerN.Location = new System.Drawing.Point(121, 175);
            this.textBoxDatBerN.Name = "textBoxDatBerN";
            this.textBoxDatBerN.Size = new System.Drawing.Size(200, 41);
            this.textBoxDatBerN.TabIndex = 9;
            this.textBoxDatBerN.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxDatBerN.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 172);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 40);
            this.label5.Text = "Bereich:";
            // 
            // comboBoxDatZiel
            // 
            this.comboBoxDatZiel.Location = new System.Drawing.Point(225, 128);
            this.comboBoxDatZiel.Name = "comboBoxDatZiel";
            this.comboBoxDatZiel.Size = new System.Drawing.Size(225, 41);
            this.comboBoxDatZiel.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(225, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(225, 40);
            this.label4.Text = "Zieldatum:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // comboBoxDatEll
            // 
            this.comboBoxDatEll.Location = new System.Drawing.Point(0, 128);
            this.comboBoxDatEll.Name = "comboBoxDatEll";
            this.comboBoxDatEll.Size = new System.Drawing.Size(225, 41);
            this.comboBoxDatEll.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(225, 40);
            this.label3.Text = "Ellipsoid:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxDatName
            // 
            this.textBoxDatName.ContextMenu = this.contextMenuBearb;
            this.textBoxDatName.Location = new System.Drawing.Point(0, 41);
            this.textBoxDatName.Name = "textBoxDatName";
            this.textBoxDatName.Size = new System.Drawing.Size(450, 41);
            this.textBoxDatName.TabIndex = 1;
            this.textBoxDatName.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxDatName.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // comboBoxDat
            // 
            this.comboBoxDat.Location = new System.Drawing.Point(0, 0);
            this.comboBoxDat.Name = "comboBoxDat";
            this.comboBoxDat.Size = new System.Drawing.Size(450, 41);
            this.comboBoxDat.TabIndex = 0;
            this.comboBoxDat.SelectedIndexChanged += new System.EventHandler(this.comboBoxDat_SelectedIndexChanged);
            // 
            // tabPagePos
            // 
            this.tabPagePos.AutoScroll = true;
            this.tabPagePos.Controls.Add(this.checkBoxPosDeak);
            this.tabPagePos.Controls.Add(this.buttonPosLoe);
            this.tabPagePos.Controls.Add(this.buttonPosSpei);
            this.tabPagePos.Controls.Add(this.textBoxBez4);
            this.tabPagePos.Controls.Add(this.tabControl2);
            this.tabPagePos.Controls.Add(this.checkBoxZone);
            this.tabPagePos.Controls.Add(this.label17);
            this.tabPagePos.Controls.Add(this.textBoxPosBerS);
            this.tabPagePos.Controls.Add(this.checkBoxNoPos);
            this.tabPagePos.Controls.Add(this.textBoxPosBerO);
            this.tabPagePos.Controls.Add(this.textBoxBez3);
            this.tabPagePos.Controls.Add(this.textBoxPosBerW);
            this.tabPagePos.Controls.Add(this.checkBoxNoHoehe);
            this.tabPagePos.Controls.Add(this.textBoxPosBerN);
            this.tabPagePos.Controls.Add(this.label18);
            this.tabPagePos.Controls.Add(this.label13);
            this.tabPagePos.Controls.Add(this.checkBoxSwitch);
            this.tabPagePos.Controls.Add(this.comboBoxPosDat);
            this.tabPagePos.Controls.Add(this.textBoxBez2);
            this.tabPagePos.Controls.Add(this.label15);
            this.tabPagePos.Controls.Add(this.label14);
            this.tabPagePos.Controls.Add(this.textBoxPosName);
            this.tabPagePos.Controls.Add(this.label16);
            this.tabPagePos.Controls.Add(this.comboBoxPos);
            this.tabPagePos.Controls.Add(this.textBoxBez1);
            this.tabPagePos.Location = new System.Drawing.Point(0, 0);
            this.tabPagePos.Name = "tabPagePos";
            this.tabPagePos.Size = new System.Drawing.Size(480, 492);
            this.tabPagePos.Text = "System";
            // 
            // checkBoxPosDeak
            // 
            this.checkBoxPosDeak.Location = new System.Drawing.Point(0, 864);
            this.checkBoxPosDeak.Name = "checkBoxPosDeak";
            this.checkBoxPosDeak.Size = new System.Drawing.Size(200, 40);
            this.checkBoxPosDeak.TabIndex = 60;
            this.checkBoxPosDeak.Text = "Deaktivieren";
            // 
            // buttonPosLoe
            // 
            this.buttonPosLoe.Location = new System.Drawing.Point(282, 910);
            this.buttonPosLoe.Name = "buttonPosLoe";
            this.buttonPosLoe.Size = new System.Drawing.Size(144, 40);
            this.buttonPosLoe.TabIndex = 59;
            this.buttonPosLoe.Text = "Löschen";
            this.buttonPosLoe.Click += new System.EventHandler(this.buttonPosLoe_Click);
            // 
            // buttonPosSpei
            // 
            this.buttonPosSpei.Location = new System.Drawing.Point(0, 910);
            this.buttonPosSpei.Name = "buttonPosSpei";
            this.buttonPosSpei.Size = new System.Drawing.Size(144, 40);
            this.buttonPosSpei.TabIndex = 58;
            this.buttonPosSpei.Text = "Speichern";
            this.buttonPosSpei.Click += new System.EventHandler(this.buttonPosSpei_Click);
            // 
            // textBoxBez4
            // 
            this.textBoxBez4.ContextMenu = this.contextMenuBearb;
            this.textBoxBez4.Location = new System.Drawing.Point(216, 817);
            this.textBoxBez4.Name = "textBoxBez4";
            this.textBoxBez4.Size = new System.Drawing.Size(210, 41);
            this.textBoxBez4.TabIndex = 51;
            this.textBoxBez4.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxBez4.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPageGeoz);
            this.tabControl2.Controls.Add(this.tabPageGeod);
            this.tabControl2.Controls.Add(this.tabPagePro);
            this.tabControl2.Controls.Add(this.tabPageLok);
            this.tabControl2.Controls.Add(this.tabPageTra);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControl2.Location = new System.Drawing.Point(0, 316);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(443, 276);
            this.tabControl2.TabIndex = 39;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPageGeoz
            // 
            this.tabPageGeoz.BackColor = System.Drawing.SystemColors.Info;
            this.tabPageGeoz.Controls.Add(this.textBoxGeozEin);
            this.tabPageGeoz.Controls.Add(this.label19);
            this.tabPageGeoz.Location = new System.Drawing.Point(0, 0);
            this.tabPageGeoz.Name = "tabPageGeoz";
            this.tabPageGeoz.Size = new System.Drawing.Size(443, 232);
            this.tabPageGeoz.Text = "Geozent.Kart.";
            // 
            // textBoxGeozEin
            // 
            this.textBoxGeozEin.ContextMenu = this.contextMenuBearb;
            this.textBoxGeozEin.Location = new System.Drawing.Point(7, 47);
            this.textBoxGeozEin.Name = "textBoxGeozEin";
            this.textBoxGeozEin.Size = new System.Drawing.Size(200, 41);
            this.textBoxGeozEin.TabIndex = 22;
            this.textBoxGeozEin.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxGeozEin.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(7, 4);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(200, 40);
            this.label19.Text = "Einheit:";
            // 
            // tabPageGeod
            // 
            this.tabPageGeod.BackColor = System.Drawing.SystemColors.Info;
            this.tabPageGeod.Controls.Add(this.textBoxNullmer);
            this.tabPageGeod.Controls.Add(this.label23);
            this.tabPageGeod.Controls.Add(this.checkBoxWK);
            this.tabPageGeod.Controls.Add(this.comboBoxTrenn);
            this.tabPageGeod.Controls.Add(this.label22);
            this.tabPageGeod.Controls.Add(this.comboBoxKenn);
            this.tabPageGeod.Controls.Add(this.label21);
            this.tabPageGeod.Controls.Add(this.comboBoxGeodEin);
            this.tabPageGeod.Controls.Add(this.label20);
            this.tabPageGeod.Location = new System.Drawing.Point(0, 0);
            this.tabPageGeod.Name = "tabPageGeod";
            this.tabPageGeod.Size = new System.Drawing.Size(443, 232);
            this.tabPageGeod.Text = "Geodät.";
            // 
            // textBoxNullmer
            // 
            this.textBoxNullmer.ContextMenu = this.contextMenuBearb;
            this.textBoxNullmer.Location = new System.Drawing.Point(206, 177);
            this.textBoxNullmer.Name = "textBoxNullmer";
            this.textBoxNullmer.Size = new System.Drawing.Size(200, 41);
            this.textBoxNullmer.TabIndex = 22;
            this.textBoxNullmer.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxNullmer.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(0, 178);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(200, 40);
            this.label23.Text = "Nullmer. GMS:";
            // 
            // checkBoxWK
            // 
            this.checkBoxWK.Location = new System.Drawing.Point(206, 94);
            this.checkBoxWK.Name = "checkBoxWK";
            this.checkBoxWK.Size = new System.Drawing.Size(200, 40);
            this.checkBoxWK.TabIndex = 9;
            this.checkBoxWK.Text = "Kenn. hi. W.";
            // 
            // comboBoxTrenn
            // 
            this.comboBoxTrenn.Enabled = false;
            this.comboBoxTrenn.Items.Add("Leerzeichen");
            this.comboBoxTrenn.Items.Add("° ' \"");
            this.comboBoxTrenn.Items.Add("Zusammen");
            this.comboBoxTrenn.Items.Add(":");
            this.comboBoxTrenn.Items.Add("/");
            this.comboBoxTrenn.Location = new System.Drawing.Point(0, 134);
            this.comboBoxTrenn.Name = "comboBoxTrenn";
            this.comboBoxTrenn.Size = new System.Drawing.Size(200, 41);
            this.comboBoxTrenn.TabIndex = 7;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(0, 91);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(200, 40);
            this.label22.Text = "Trennung:";
            // 
            // comboBoxKenn
            // 
            this.comboBoxKenn.Items.Add("Minus");
            this.comboBoxKenn.Items.Add("NOSW");
            this.comboBoxKenn.Items.Add("NESW");
            this.comboBoxKenn.Location = new System.Drawing.Point(206, 47);
            this.comboBoxKenn.Name = "comboBoxKenn";
            this.comboBoxKenn.Size = new System.Drawing.Size(200, 41);
            this.comboBoxKenn.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(206, 4);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(200, 40);
            this.label21.Text = "Kennzeichnung:";
            // 
            // comboBoxGeodEin
            // 
            this.comboBoxGeodEin.Items.Add("Grad");
            this.comboBoxGeodEin.Items.Add("Grad Min");
            this.comboBoxGeodEin.Items.Add("Grad Min Sek");
            this.comboBoxGeodEin.Items.Add("Rad");
            this.comboBoxGeodEin.Items.Add("Gon (grade)");
            this.comboBoxGeodEin.Items.Add("Georef");
            this.comboBoxGeodEin.Location = new System.Drawing.Point(0, 47);
            this.comboBoxGeodEin.Name = "comboBoxGeodEin";
            this.comboBoxGeodEin.Size = new System.Drawing.Size(200, 41);
            this.comboBoxGeodEin.TabIndex = 2;
            this.comboBoxGeodEin.SelectedIndexChanged += new System.EventHandler(this.comboBoxGeodEin_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(0, 4);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(200, 40);
            this.label20.Text = "Einheit:";
            // 
            // tabPagePro
            // 
            this.tabPagePro.AutoScroll = true;
            this.tabPagePro.BackColor = System.Drawing.SystemColors.Info;
            this.tabPagePro.Controls.Add(this.checkBoxSued);
            this.tabPagePro.Controls.Add(this.checkBoxUni);
            this.tabPagePro.Controls.Add(this.checkBoxMGRS);
            this.tabPagePro.Controls.Add(this.comboBoxProTyp);
            this.tabPagePro.Controls.Add(this.label25);
            this.tabPagePro.Controls.Add(this.textBoxProEin);
            this.tabPagePro.Controls.Add(this.label24);
            this.tabPagePro.Location = new System.Drawing.Point(0, 0);
            this.tabPagePro.Name = "tabPagePro";
            this.tabPagePro.Size = new System.Drawing.Size(443, 232);
            this.tabPagePro.Text = "Projiziert";
            // 
            // checkBoxSued
            // 
            this.checkBoxSued.Location = new System.Drawing.Point(295, 94);
            this.checkBoxSued.Name = "checkBoxSued";
            this.checkBoxSued.Size = new System.Drawing.Size(111, 40);
            this.checkBoxSued.TabIndex = 31;
            this.checkBoxSued.Text = "Süd";
            // 
            // checkBoxUni
            // 
            this.checkBoxUni.Location = new System.Drawing.Point(133, 94);
            this.checkBoxUni.Name = "checkBoxUni";
            this.checkBoxUni.Size = new System.Drawing.Size(156, 40);
            this.checkBoxUni.TabIndex = 30;
            this.checkBoxUni.Text = "Universal";
            this.checkBoxUni.CheckedChanged += new System.EventHandler(this.checkBoxUni_CheckStateChanged);
            // 
            // checkBoxMGRS
            // 
            this.checkBoxMGRS.Location = new System.Drawing.Point(0, 94);
            this.checkBoxMGRS.Name = "checkBoxMGRS";
            this.checkBoxMGRS.Size = new System.Drawing.Size(127, 40);
            this.checkBoxMGRS.TabIndex = 29;
            this.checkBoxMGRS.Text = "MGRS";
            this.checkBoxMGRS.CheckedChanged += new System.EventHandler(this.checkBoxMGRS_CheckStateChanged);
            // 
            // comboBoxProTyp
            // 
            this.comboBoxProTyp.Items.Add("Transvers Mercator");
            this.comboBoxProTyp.Items.Add("Cassini Soldner");
            this.comboBoxProTyp.Items.Add("Lambert Azimutal Equiarea");
            this.comboBoxProTyp.Items.Add("Swissgrid");
            this.comboBoxProTyp.Items.Add("Krovak(oblique conic conformal)");
            this.comboBoxProTyp.Items.Add("Lambert Conic Conformal");
            this.comboBoxProTyp.Items.Add("Oblique Stereographic(Roussilhe)");
            this.comboBoxProTyp.Items.Add("Polar Stereographic");
            this.comboBoxProTyp.Location = new System.Drawing.Point(206, 47);
            this.comboBoxProTyp.Name = "comboBoxProTyp";
            this.comboBoxProTyp.Size = new System.Drawing.Size(200, 41);
            this.comboBoxProTyp.TabIndex = 27;
            this.comboBoxProTyp.SelectedIndexChanged += new System.EventHandler(this.comboBoxProTyp_SelectedIndexChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(206, 4);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(200, 40);
            this.label25.Text = "Typ:";
            // 
            // textBoxProEin
            // 
            this.textBoxProEin.ContextMenu = this.contextMenuBearb;
            this.textBoxProEin.Location = new System.Drawing.Point(0, 47);
            this.textBoxProEin.Name = "textBoxProEin";
            this.textBoxProEin.Size = new System.Drawing.Size(200, 41);
            this.textBoxProEin.TabIndex = 24;
            this.textBoxProEin.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxProEin.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(0, 4);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(200, 40);
            this.label24.Text = "Einheit:";
            // 
            // tabPageLok
            // 
            this.tabPageLok.AutoScroll = true;
            this.tabPageLok.BackColor = System.Drawing.SystemColors.Info;
            this.tabPageLok.Controls.Add(this.textBoxLokAzi);
            this.tabPageLok.Controls.Add(this.label33);
            this.tabPageLok.Controls.Add(this.textBoxLokB);
            this.tabPageLok.Controls.Add(this.label34);
            this.tabPageLok.Controls.Add(this.textBoxLokL);
            this.tabPageLok.Controls.Add(this.label31);
            this.tabPageLok.Controls.Add(this.textBoxLokZ);
            this.tabPageLok.Controls.Add(this.label32);
            this.tabPageLok.Controls.Add(this.textBoxLokY);
            this.tabPageLok.Controls.Add(this.label30);
            this.tabPageLok.Controls.Add(this.textBoxLokX);
            this.tabPageLok.Controls.Add(this.label29);
            this.tabPageLok.Controls.Add(this.comboBoxLokWiEin);
            this.tabPageLok.Controls.Add(this.label28);
            this.tabPageLok.Controls.Add(this.comboBoxLokTyp);
            this.tabPageLok.Controls.Add(this.label26);
            this.tabPageLok.Controls.Add(this.textBoxLokEin);
            this.tabPageLok.Controls.Add(this.label27);
            this.tabPageLok.Location = new System.Drawing.Point(0, 0);
            this.tabPageLok.Name = "tabPageLok";
            this.tabPageLok.Size = new System.Drawing.Size(443, 232);
            this.tabPageLok.Text = "Lokal";
            // 
            // textBoxLokAzi
            // 
            this.textBoxLokAzi.ContextMenu = this.contextMenuBearb;
            this.textBoxLokAzi.Location = new System.Drawing.Point(206, 373);
            this.textBoxLokAzi.Name = "textBoxLokAzi";
            this.textBoxLokAzi.Size = new System.Drawing.Size(200, 41);
            this.textBoxLokAzi.TabIndex = 52;
            this.textBoxLokAzi.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxLokAzi.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(0, 374);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(200, 40);
            this.label33.Text = "Azimut GMS:";
            // 
            // textBoxLokB
            // 
            this.textBoxLokB.ContextMenu = this.contextMenuBearb;
            this.textBoxLokB.Location = new System.Drawing.Point(206, 326);
            this.textBoxLokB.Name = "textBoxLokB";
            this.textBoxLokB.Size = new System.Drawing.Size(200, 41);
            this.textBoxLokB.TabIndex = 51;
            this.textBoxLokB.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxLokB.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(0, 327);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(200, 40);
            this.label34.Text = "B0 GMS:";
            // 
            // textBoxLokL
            // 
            this.textBoxLokL.ContextMenu = this.contextMenuBearb;
            this.textBoxLokL.Location = new System.Drawing.Point(206, 279);
            this.textBoxLokL.Name = "textBoxLokL";
            this.textBoxLokL.Size = new System.Drawing.Size(200, 41);
            this.textBoxLokL.TabIndex = 46;
            this.textBoxLokL.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxLokL.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(0, 280);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(200, 40);
            this.label31.Text = "L0 GMS:";
            // 
            // textBoxLokZ
            // 
            this.textBoxLokZ.ContextMenu = this.contextMenuBearb;
            this.textBoxLokZ.Location = new System.Drawing.Point(206, 232);
            this.textBoxLokZ.Name = "textBoxLokZ";
            this.textBoxLokZ.Size = new System.Drawing.Size(200, 41);
            this.textBoxLokZ.TabIndex = 45;
            this.textBoxLokZ.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxLokZ.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(0, 233);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(200, 40);
            this.label32.Text = "Z0:";
            // 
            // textBoxLokY
            // 
            this.textBoxLokY.ContextMenu = this.contextMenuBearb;
            this.textBoxLokY.Location = new System.Drawing.Point(206, 185);
            this.textBoxLokY.Name = "textBoxLokY";
            this.textBoxLokY.Size = new System.Drawing.Size(200, 41);
            this.textBoxLokY.TabIndex = 41;
            this.textBoxLokY.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxLokY.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(0, 186);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(200, 40);
            this.label30.Text = "Y0:";
            // 
            // textBoxLokX
            // 
            this.textBoxLokX.ContextMenu = this.contextMenuBearb;
            this.textBoxLokX.Location = new System.Drawing.Point(206, 138);
            this.textBoxLokX.Name = "textBoxLokX";
            this.textBoxLokX.Size = new System.Drawing.Size(200, 41);
            this.textBoxLokX.TabIndex = 39;
            this.textBoxLokX.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxLokX.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(0, 139);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(200, 40);
            this.label29.Text = "X0:";
            // 
            // comboBoxLokWiEin
            // 
            this.comboBoxLokWiEin.Items.Add("Grad");
            this.comboBoxLokWiEin.Items.Add("Grad Min");
            this.comboBoxLokWiEin.Items.Add("Grad Min Sek");
            this.comboBoxLokWiEin.Items.Add("Rad");
            this.comboBoxLokWiEin.Items.Add("Gon (grade)");
            this.comboBoxLokWiEin.Items.Add("mil");
            this.comboBoxLokWiEin.Items.Add("Kompass");
            this.comboBoxLokWiEin.Location = new System.Drawing.Point(206, 91);
            this.comboBoxLokWiEin.Name = "comboBoxLokWiEin";
            this.comboBoxLokWiEin.Size = new System.Drawing.Size(200, 41);
            this.comboBoxLokWiEin.TabIndex = 36;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(0, 91);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(200, 40);
            this.label28.Text = "Winkeleinheit:";
            // 
            // comboBoxLokTyp
            // 
            this.comboBoxLokTyp.Items.Add("x y h");
            this.comboBoxLokTyp.Items.Add("Sd Hz V");
            this.comboBoxLokTyp.Items.Add("Sd Hz h");
            this.comboBoxLokTyp.Items.Add("Hd Hz h");
            this.comboBoxLokTyp.Location = new System.Drawing.Point(206, 47);
            this.comboBoxLokTyp.Name = "comboBoxLokTyp";
            this.comboBoxLokTyp.Size = new System.Drawing.Size(200, 41);
            this.comboBoxLokTyp.TabIndex = 31;
            this.comboBoxLokTyp.SelectedIndexChanged += new System.EventHandler(this.comboBoxLokTyp_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(206, 4);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(200, 40);
            this.label26.Text = "Typ:";
            // 
            // textBoxLokEin
            // 
            this.textBoxLokEin.ContextMenu = this.contextMenuBearb;
            this.textBoxLokEin.Location = new System.Drawing.Point(0, 47);
            this.textBoxLokEin.Name = "textBoxLokEin";
            this.textBoxLokEin.Size = new System.Drawing.Size(200, 41);
            this.textBoxLokEin.TabIndex = 30;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(0, 4);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(200, 40);
            this.label27.Text = "Einheit:";
            // 
            // tabPageTra
            // 
            this.tabPageTra.BackColor = System.Drawing.SystemColors.Info;
            this.tabPageTra.Controls.Add(this.label35);
            this.tabPageTra.Location = new System.Drawing.Point(0, 0);
            this.tabPageTra.Name = "tabPageTra";
            this.tabPageTra.Size = new System.Drawing.Size(435, 238);
            this.tabPageTra.Text = "Trans";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(7, 4);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(382, 40);
            this.label35.Text = "Definition nur in IxviRio möglich!";
            // 
            // checkBoxZone
            // 
            this.checkBoxZone.Enabled = false;
            this.checkBoxZone.Location = new System.Drawing.Point(0, 598);
            this.checkBoxZone.Name = "checkBoxZone";
            this.checkBoxZone.Size = new System.Drawing.Size(113, 40);
            this.checkBoxZone.TabIndex = 44;
            this.checkBoxZone.Text = "Zone";
            this.checkBoxZone.CheckedChanged += new System.EventHandler(this.checkBoxZone_CheckStateChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(216, 774);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(210, 40);
            this.label17.Text = "Bezeich. 4:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxPosBerS
            // 
            this.textBoxPosBerS.ContextMenu = this.contextMenuBearb;
            this.textBoxPosBerS.Location = new System.Drawing.Point(121, 269);
            this.textBoxPosBerS.Name = "textBoxPosBerS";
            this.textBoxPosBerS.Size = new System.Drawing.Size(200, 41);
            this.textBoxPosBerS.TabIndex = 21;
            this.textBoxPosBerS.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxPosBerS.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // checkBoxNoPos
            // 
            this.checkBoxNoPos.Enabled = false;
            this.checkBoxNoPos.Location = new System.Drawing.Point(119, 598);
            this.checkBoxNoPos.Name = "checkBoxNoPos";
            this.checkBoxNoPos.Size = new System.Drawing.Size(208, 40);
            this.checkBoxNoPos.TabIndex = 45;
            this.checkBoxNoPos.Text = "Keine Position";
            this.checkBoxNoPos.CheckedChanged += new System.EventHandler(this.checkBoxNoPos_CheckStateChanged);
            // 
            // textBoxPosBerO
            // 
            this.textBoxPosBerO.ContextMenu = this.contextMenuBearb;
            this.textBoxPosBerO.Location = new System.Drawing.Point(250, 222);
            this.textBoxPosBerO.Name = "textBoxPosBerO";
            this.textBoxPosBerO.Size = new System.Drawing.Size(200, 41);
            this.textBoxPosBerO.TabIndex = 20;
            this.textBoxPosBerO.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxPosBerO.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // textBoxBez3
            // 
            this.textBoxBez3.ContextMenu = this.contextMenuBearb;
            this.textBoxBez3.Location = new System.Drawing.Point(0, 817);
            this.textBoxBez3.Name = "textBoxBez3";
            this.textBoxBez3.Size = new System.Drawing.Size(210, 41);
            this.textBoxBez3.TabIndex = 50;
            this.textBoxBez3.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxBez3.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // textBoxPosBerW
            // 
            this.textBoxPosBerW.ContextMenu = this.contextMenuBearb;
            this.textBoxPosBerW.Location = new System.Drawing.Point(0, 222);
            this.textBoxPosBerW.Name = "textBoxPosBerW";
            this.textBoxPosBerW.Size = new System.Drawing.Size(200, 41);
            this.textBoxPosBerW.TabIndex = 19;
            this.textBoxPosBerW.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxPosBerW.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // checkBoxNoHoehe
            // 
            this.checkBoxNoHoehe.Enabled = false;
            this.checkBoxNoHoehe.Location = new System.Drawing.Point(0, 644);
            this.checkBoxNoHoehe.Name = "checkBoxNoHoehe";
            this.checkBoxNoHoehe.Size = new System.Drawing.Size(183, 40);
            this.checkBoxNoHoehe.TabIndex = 46;
            this.checkBoxNoHoehe.Text = "Keine Höhe";
            this.checkBoxNoHoehe.CheckedChanged += new System.EventHandler(this.checkBoxNoHoehe_CheckStateChanged);
            // 
            // textBoxPosBerN
            // 
            this.textBoxPosBerN.ContextMenu = this.contextMenuBearb;
            this.textBoxPosBerN.Location = new System.Drawing.Point(121, 175);
            this.textBoxPosBerN.Name = "textBoxPosBerN";
            this.textBoxPosBerN.Size = new System.Drawing.Size(200, 41);
            this.textBoxPosBerN.TabIndex = 18;
            this.textBoxPosBerN.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxPosBerN.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(0, 774);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(210, 40);
            this.label18.Text = "Bezeich. 3:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(0, 172);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(105, 40);
            this.label13.Text = "Bereich:";
            // 
            // checkBoxSwitch
            // 
            this.checkBoxSwitch.Enabled = false;
            this.checkBoxSwitch.Location = new System.Drawing.Point(189, 644);
            this.checkBoxSwitch.Name = "checkBoxSwitch";
            this.checkBoxSwitch.Size = new System.Drawing.Size(254, 40);
            this.checkBoxSwitch.TabIndex = 47;
            this.checkBoxSwitch.Text = "Stan. Vertauschen";
            // 
            // comboBoxPosDat
            // 
            this.comboBoxPosDat.Location = new System.Drawing.Point(0, 128);
            this.comboBoxPosDat.Name = "comboBoxPosDat";
            this.comboBoxPosDat.Size = new System.Drawing.Size(450, 41);
            this.comboBoxPosDat.TabIndex = 16;
            // 
            // textBoxBez2
            // 
            this.textBoxBez2.ContextMenu = this.contextMenuBearb;
            this.textBoxBez2.Location = new System.Drawing.Point(216, 730);
            this.textBoxBez2.Name = "textBoxBez2";
            this.textBoxBez2.Size = new System.Drawing.Size(210, 41);
            this.textBoxBez2.TabIndex = 49;
            this.textBoxBez2.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxBez2.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(0, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(450, 40);
            this.label15.Text = "Datum:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(0, 687);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(210, 40);
            this.label14.Text = "Bezeich. 1:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxPosName
            // 
            this.textBoxPosName.ContextMenu = this.contextMenuBearb;
            this.textBoxPosName.Location = new System.Drawing.Point(0, 41);
            this.textBoxPosName.Name = "textBoxPosName";
            this.textBoxPosName.Size = new System.Drawing.Size(450, 41);
            this.textBoxPosName.TabIndex = 3;
            this.textBoxPosName.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxPosName.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(216, 687);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(210, 40);
            this.label16.Text = "Bezeich. 2:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // comboBoxPos
            // 
            this.comboBoxPos.Location = new System.Drawing.Point(0, 0);
            this.comboBoxPos.Name = "comboBoxPos";
            this.comboBoxPos.Size = new System.Drawing.Size(450, 41);
            this.comboBoxPos.TabIndex = 2;
            this.comboBoxPos.SelectedIndexChanged += new System.EventHandler(this.comboBoxPos_SelectedIndexChanged);
            // 
            // textBoxBez1
            // 
            this.textBoxBez1.ContextMenu = this.contextMenuBearb;
            this.textBoxBez1.Location = new System.Drawing.Point(0, 730);
            this.textBoxBez1.Name = "textBoxBez1";
            this.textBoxBez1.Size = new System.Drawing.Size(210, 41);
            this.textBoxBez1.TabIndex = 48;
            this.textBoxBez1.Visible = false;
            this.textBoxBez1.LostFocus += new System.EventHandler(this.textBox_LostFocus);
            this.textBoxBez1.GotFocus += new System.EventHandler(this.textBox_GotFocus);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItemSortell);
            this.menuItem2.MenuItems.Add(this.menuItemSortDat);
            this.menuItem2.MenuItems.Add(this.menuItemSortSys);
            this.menuItem2.Text = "sortieren";
            // 
            // menuItemSortell
            // 
            this.menuItemSortell.Text = "Ellipsoide";
            this.menuItemSortell.Click += new System.EventHandler(this.menuItemSortell_Click);
            // 
            // menuItemSortDat
            // 
            this.menuItemSortDat.Text = "Datum";
            this.menuItemSortDat.Click += new System.EventHandler(this.menuItemSortDat_Click);
            // 
            // menuItemSortSys
            // 
            this.menuItemSortSys.Text = "Systeme";
            this.menuItemSortSys.Click += new System.EventHandler(this.menuItemSortSys_Click);
            // 
            // FormTordevikDef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.tabControl1);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormTordevikDef";
            this.Text = "TordevikDef";
            this.Load += new System.EventHandler(this.FormTordevikDef_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageEll.ResumeLayout(false);
            this.tabPageDat.ResumeLayout(false);
            this.tabPagePos.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPageGeoz.ResumeLayout(false);
            this.tabPageGeod.ResumeLayout(false);
            this.tabPagePro.ResumeLayout(false);
            this.tabPageLok.ResumeLayout(false);
            this.tabPageTra.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemÜber;
        private System.Windows.Forms.MenuItem menuItemEnde;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageEll;
        private System.Windows.Forms.TabPage tabPageDat;
        private System.Windows.Forms.ComboBox comboBoxEllNam;
        private System.Windows.Forms.Button buttonEllSpei;
        private System.Windows.Forms.TextBox textBoxf;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxEllName;
        private System.Windows.Forms.CheckBox checkBoxEllDeakt;
        private System.Windows.Forms.Button buttonEllLoe;
        private System.Windows.Forms.ContextMenu contextMenuBearb;
        private System.Windows.Forms.MenuItem menuItemKop;
        private System.Windows.Forms.MenuItem menuItemaus;
        private System.Windows.Forms.MenuItem menuItemeinf;
        private System.Windows.Forms.TextBox textBoxDatName;
        private System.Windows.Forms.ComboBox comboBoxDat;
        private System.Windows.Forms.TextBox textBoxDatBerN;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxDatZiel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxDatEll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxrz;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxry;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxrx;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxdz;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxdy;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxdx;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxDatBerS;
        private System.Windows.Forms.TextBox textBoxDatBerO;
        private System.Windows.Forms.TextBox textBoxDatBerW;
        private System.Windows.Forms.TextBox textBoxm;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonDatLoe;
        private System.Windows.Forms.CheckBox checkBoxDatDeak;
        private System.Windows.Forms.Button buttonDatSpei;
        private System.Windows.Forms.TabPage tabPagePos;
        private System.Windows.Forms.TextBox textBoxPosName;
        private System.Windows.Forms.ComboBox comboBoxPos;
        private System.Windows.Forms.TextBox textBoxPosBerS;
        private System.Windows.Forms.TextBox textBoxPosBerO;
        private System.Windows.Forms.TextBox textBoxPosBerW;
        private System.Windows.Forms.TextBox textBoxPosBerN;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBoxPosDat;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPageGeoz;
        private System.Windows.Forms.TabPage tabPageGeod;
        private System.Windows.Forms.TabPage tabPagePro;
        private System.Windows.Forms.TabPage tabPageLok;
        private System.Windows.Forms.TabPage tabPageTra;
        private System.Windows.Forms.TextBox textBoxBez4;
        private System.Windows.Forms.CheckBox checkBoxZone;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox checkBoxNoPos;
        private System.Windows.Forms.TextBox textBoxBez3;
        private System.Windows.Forms.CheckBox checkBoxNoHoehe;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox checkBoxSwitch;
        private System.Windows.Forms.TextBox textBoxBez2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxBez1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxGeozEin;
        private System.Windows.Forms.ComboBox comboBoxKenn;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox comboBoxGeodEin;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox checkBoxWK;
        private System.Windows.Forms.ComboBox comboBoxTrenn;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBoxNullmer;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox comboBoxProTyp;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBoxProEin;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox checkBoxSued;
        private System.Windows.Forms.CheckBox checkBoxUni;
        private System.Windows.Forms.CheckBox checkBoxMGRS;
        private System.Windows.Forms.ComboBox comboBoxLokTyp;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBoxLokEin;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox comboBoxLokWiEin;
        private System.Windows.Forms.TextBox textBoxLokX;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBoxLokAzi;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBoxLokB;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBoxLokL;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox textBoxLokZ;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBoxLokY;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button buttonPosLoe;
        private System.Windows.Forms.Button buttonPosSpei;
        private System.Windows.Forms.CheckBox checkBoxPosDeak;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItemSortell;
        private System.Windows.Forms.MenuItem menuItemSortDat;
        private System.Windows.Forms.MenuItem menuItemSortSys;
    }
}
