/*
 * Settings dialog that takes the current values through its constructor into public fields and
 * shows them in its controls on Load. When the dialog closes with OK, it writes the controls back
 * into the same fields, so the caller reads the results from the fields afterwards. Two handlers
 * show or hide dependent controls: the geoid-method and satellite controls appear only in NMEA
 * mode, and the correction text box only for geoid method index 2.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TordevikLib;


namespace IxviRio
{
	public partial class FormEinstell : Form
	{
		/// <summary>
		/// These are public in and out values; nachkomma is stored one below the list index of
		/// comboBoxNachkomma.
		/// </summary>
		public string Comport;
		public int Baudrate;
		public bool Autotime;
		public int TimeOut;
		public int KursEinheit;
		public bool nmea;
		public sbyte nachkomma;
		public byte geoidmeth;
		public float geoidkorr;
		public int SatSnrRot;
 // Fields
		private IContainer components;
		private MainMenu mainMenu1;
		private ComboBox comboBoxCom;
		private Label label1;
		private Label label2;
		private ComboBox comboBoxBaud;
		private CheckBox checkBoxAutoTimeSet;
		private Button buttonCancel;
		private Button buttonOK;
		private NumericUpDown numericUpDownTimeout;
		private Label label3;
		private Label label4;
		private ComboBox comboBoxKurs;
		private RadioButton radioButtonNMEA;
		private Panel panel1;
		private RadioButton radioButtonSirf;
		private Label label5;
		private ComboBox comboBoxNachkomma;
		private ComboBox comboBoxGeoidmeth;
		private Label label6;
		private Label label7;
		private TextBox textBoxGeoidkorr;
		private Label label8;
		private NumericUpDown numericUpDownSat;
 // Methods
		protected override void Dispose(bool disposing)
		{
			if ((disposing && (this.components != null)))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
    System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(FormEinstell));
    this.mainMenu1 = new System.Windows.Forms.MainMenu();
    this.comboBoxCom = new System.Windows.Forms.ComboBox();
    this.label1 = new System.Windows.Forms.Label();
    this.label2 = new System.Windows.Forms.Label();
    this.comboBoxBaud = new System.Windows.Forms.ComboBox();
    this.checkBoxAutoTimeSet = new System.Windows.Forms.CheckBox();
    this.buttonCancel = new System.Windows.Forms.Button();
    this.buttonOK = new System.Windows.Forms.Button();
    this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
    this.label3 = new System.Windows.Forms.Label();
    this.label4 = new System.Windows.Forms.Label();
    this.comboBoxKurs = new System.Windows.Forms.ComboBox();
    this.radioButtonNMEA = new System.Windows.Forms.RadioButton();
    this.panel1 = new System.Windows.Forms.Panel();
    this.radioButtonSirf = new System.Windows.Forms.RadioButton();
    this.label5 = new System.Windows.Forms.Label();
    this.comboBoxNachkomma = new System.Windows.Forms.ComboBox();
    this.comboBoxGeoidmeth = new System.Windows.Forms.ComboBox();
    this.label6 = new System.Windows.Forms.Label();
    this.label7 = new System.Windows.Forms.Label();
    this.textBoxGeoidkorr = new System.Windows.Forms.TextBox();
    this.label8 = new System.Windows.Forms.Label();
    this.numericUpDownSat = new System.Windows.Forms.NumericUpDown();
    this.panel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // comboBoxCom
    // 
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items1"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items2"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items3"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items4"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items5"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items6"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items7"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items8"));
    this.comboBoxCom.Items.Add(res.GetString("comboBoxCom.Items9"));
    res.ApplyResources(this.comboBoxCom, "comboBoxCom");
    this.comboBoxCom.Name = "comboBoxCom";
    // 
    // label1
    // 
    res.ApplyResources(this.label1, "label1");
    this.label1.Name = "label1";
    // 
    // label2
    // 
    res.ApplyResources(this.label2, "label2");
    this.label2.Name = "label2";
    // 
    // comboBoxBaud
    // 
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items"));
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items1"));
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items2"));
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items3"));
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items4"));
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items5"));
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items6"));
    this.comboBoxBaud.Items.Add(res.GetString("comboBoxBaud.Items7"));
    res.ApplyResources(this.comboBoxBaud, "comboBoxBaud");
    this.comboBoxBaud.Name = "comboBoxBaud";
    // 
    // checkBoxAutoTimeSet
    // 
    res.ApplyResources(this.checkBoxAutoTimeSet, "checkBoxAutoTimeSet");
    this.checkBoxAutoTimeSet.Name = "checkBoxAutoTimeSet";
    // 
    // buttonCancel
    // 
    this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    res.ApplyResources(this.buttonCancel, "buttonCancel");
    this.buttonCancel.Name = "buttonCancel";
    // 
    // buttonOK
    // 
    this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
    res.ApplyResources(this.buttonOK, "buttonOK");
    this.buttonOK.Name = "buttonOK";
    // 
    // numericUpDownTimeout
    // 
    res.ApplyResources(this.numericUpDownTimeout, "numericUpDownTimeout");
    this.numericUpDownTimeout.Name = "numericUpDownTimeout";
    this.numericUpDownTimeout.Value = new decimal(new int[] {
        5,
        0,
        0,
        0});
    // 
    // label3
    // 
    res.ApplyResources(this.label3, "label3");
    this.label3.Name = "label3";
    // 
    // label4
    // 
    res.ApplyResources(this.label4, "label4");
    this.label4.Name = "label4";
    // 
    // comboBoxKurs
    // 
    this.comboBoxKurs.Items.Add(res.GetString("comboBoxKurs.Items"));
    this.comboBoxKurs.Items.Add(res.GetString("comboBoxKurs.Items1"));
    this.comboBoxKurs.Items.Add(res.GetString("comboBoxKurs.Items2"));
    this.comboBoxKurs.Items.Add(res.GetString("comboBoxKurs.Items3"));
    res.ApplyResources(this.comboBoxKurs, "comboBoxKurs");
    this.comboBoxKurs.Name = "comboBoxKurs";
    // 
    // radioButtonNMEA
    // 
    this.radioButtonNMEA.Checked = true;
    res.ApplyResources(this.radioButtonNMEA, "radioButtonNMEA");
    this.radioButtonNMEA.Name = "radioButtonNMEA";
    this.radioButtonNMEA.TabStop = false;
    this.radioButtonNMEA.CheckedChanged += new System.EventHandler(this.radioButtonNMEA_CheckedChanged);
    // 
    // panel1
    // 
    this.panel1.Controls.Add(this.radioButtonSirf);
    this.panel1.Controls.Add(this.radioButtonNMEA);
    res.ApplyResources(this.panel1, "panel1");
    this.panel1.Name = "panel1";
    // 
    // radioButtonSirf
    // 
    res.ApplyResources(this.radioButtonSirf, "radioButtonSirf");
    this.radioButtonSirf.Name = "radioButtonSirf";
    this.radioButtonSirf.TabStop = false;
    // 
    // label5
    // 
    res.ApplyResources(this.label5, "label5");
    this.label5.Name = "label5";
    // 
    // comboBoxNachkomma
    // 
    this.comboBoxNachkomma.Items.Add(res.GetString("comboBoxNachkomma.Items"));
    this.comboBoxNachkomma.Items.Add(res.GetString("comboBoxNachkomma.Items1"));
    this.comboBoxNachkomma.Items.Add(res.GetString("comboBoxNachkomma.Items2"));
    this.comboBoxNachkomma.Items.Add(res.GetString("comboBoxNachkomma.Items3"));
    this.comboBoxNachkomma.Items.Add(res.GetString("comboBoxNachkomma.Items4"));
    this.comboBoxNachkomma.Items.Add(res.GetString("comboBoxNachkomma.Items5"));
    res.ApplyResources(this.comboBoxNachkomma, "comboBoxNachkomma");
    this.comboBoxNachkomma.Name = "comboBoxNachkomma";
    // 
    // comboBoxGeoidmeth
    // 
    this.comboBoxGeoidmeth.Items.Add(res.GetString("comboBoxGeoidmeth.Items"));
    this.comboBoxGeoidmeth.Items.Add(res.GetString("comboBoxGeoidmeth.Items1"));
    this.comboBoxGeoidmeth.Items.Add(res.GetString("comboBoxGeoidmeth.Items2"));
    res.ApplyResources(this.comboBoxGeoidmeth, "comboBoxGeoidmeth");
    this.comboBoxGeoidmeth.Name = "comboBoxGeoidmeth";
    this.comboBoxGeoidmeth.SelectedIndexChanged += new System.EventHandler(this.comboBoxGeoidmeth_SelectedIndexChanged);
    // 
    // label6
    // 
    res.ApplyResources(this.label6, "label6");
    this.label6.Name = "label6";
    // 
    // label7
    // 
    res.ApplyResources(this.label7, "label7");
    this.label7.Name = "label7";
    // 
    // textBoxGeoidkorr
    // 
    res.ApplyResources(this.textBoxGeoidkorr, "textBoxGeoidkorr");
    this.textBoxGeoidkorr.Name = "textBoxGeoidkorr";
    // 
    // label8
    // 
    res.ApplyResources(this.label8, "label8");
    this.label8.Name = "label8";
    // 
    // numericUpDownSat
    // 
    res.ApplyResources(this.numericUpDownSat, "numericUpDownSat");
    this.numericUpDownSat.Name = "numericUpDownSat";
    this.numericUpDownSat.Value = new decimal(new int[] {
        5,
        0,
        0,
        0});
    // 
    // FormEinstell
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    res.ApplyResources(this, "$this");
    this.Controls.Add(this.label8);
    this.Controls.Add(this.numericUpDownSat);
    this.Controls.Add(this.textBoxGeoidkorr);
    this.Controls.Add(this.label7);
    this.Controls.Add(this.comboBoxGeoidmeth);
    this.Controls.Add(this.label6);
    this.Controls.Add(this.comboBoxNachkomma);
    this.Controls.Add(this.label5);
    this.Controls.Add(this.panel1);
    this.Controls.Add(this.comboBoxKurs);
    this.Controls.Add(this.label4);
    this.Controls.Add(this.label3);
    this.Controls.Add(this.numericUpDownTimeout);
    this.Controls.Add(this.buttonCancel);
    this.Controls.Add(this.buttonOK);
    this.Controls.Add(this.checkBoxAutoTimeSet);
    this.Controls.Add(this.comboBoxBaud);
    this.Controls.Add(this.label2);
    this.Controls.Add(this.label1);
    this.Controls.Add(this.comboBoxCom);
    this.MinimizeBox = false;
    this.Name = "FormEinstell";
    this.Closing += new System.ComponentModel.CancelEventHandler(this.FormEinstell_Closing);
    this.Load += new System.EventHandler(this.FormEinstell_Load);
    this.textBoxGeoidkorr.LostFocus += new System.EventHandler(this.textBoxGeoid_LostFocus);
    this.panel1.ResumeLayout(false);
    this.ResumeLayout(false);
}

		public FormEinstell(string comport, int baud, bool autotime, int timeout, int kurseinheit,bool NMEA,float GeoidKorr,byte GeoidMeth,sbyte Nachkomma,int satsnrrot)
		{
			Comport = comport;
			Autotime = autotime;
			Baudrate = baud;
			TimeOut = timeout;
			KursEinheit = kurseinheit;
			nmea = NMEA;
       nachkomma = Nachkomma;
       geoidmeth = GeoidMeth;
       geoidkorr = GeoidKorr;
       SatSnrRot = satsnrrot;
			// The fields are set before InitializeComponent, and the controls receive them only in
			// FormEinstell_Load.
			this.InitializeComponent();
		}

    

		private void FormEinstell_Load(object sender, EventArgs e)
		{
			this.comboBoxCom.SelectedItem = Comport;
			this.comboBoxBaud.SelectedItem = Baudrate.ToString();
			this.checkBoxAutoTimeSet.Checked = Autotime;
			this.numericUpDownTimeout.Value = TimeOut;
			this.comboBoxKurs.SelectedIndex = KursEinheit;
			this.radioButtonNMEA.Checked = nmea;
			this.radioButtonSirf.Checked = !nmea;
			// Example: nachkomma -1 selects the first of the six items and 4 selects the last;
			// Closing subtracts the one again.
			this.comboBoxNachkomma.SelectedIndex = checked(nachkomma+1);
      this.comboBoxGeoidmeth.SelectedIndex = geoidmeth;
      this.numericUpDownSat.Value = SatSnrRot;
      // Global.nFEn is used both here and when parsing in Closing, so the text round-trips in one
      // number format.
      textBoxGeoidkorr.Text = geoidkorr.ToString(Global.nFEn);
		}

		private void radioButtonNMEA_CheckedChanged(object sender, EventArgs e)
		{
			if(radioButtonNMEA.Checked)
			{
				label6.Visible=true;
				comboBoxGeoidmeth.Visible=true;
        label8.Visible = true;
        numericUpDownSat.Visible = true;
			}
			else
			{
				label6.Visible=false;
				comboBoxGeoidmeth.Visible=false;
        label8.Visible = false;
        numericUpDownSat.Visible = false;
    }
		}

		private void comboBoxGeoidmeth_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(comboBoxGeoidmeth.SelectedIndex==2)
			{
				label7.Visible=true;
				textBoxGeoidkorr.Visible=true;
			}
			else
			{
				label7.Visible=false;
				textBoxGeoidkorr.Visible=false;
			}

		}

		private void FormEinstell_Closing(object sender, CancelEventArgs e)
		{
			// Cancel leaves every field at its constructor value, and so does OK for a port or
			// baud rate that the lists don't hold and that was not chosen anew.
			if(((Form)sender).DialogResult == DialogResult.OK)
			{
				Comport = (this.comboBoxCom.SelectedItem ?? Comport).ToString();
				// The list items are strings, so the chosen baud rate is parsed back to an int;
				// when nothing is selected, the old rate is reused.
				Baudrate = Int32.Parse((this.comboBoxBaud.SelectedItem ?? Baudrate).ToString());
				Autotime = this.checkBoxAutoTimeSet.Checked;
				TimeOut = (int)this.numericUpDownTimeout.Value;
				KursEinheit = this.comboBoxKurs.SelectedIndex;
				nmea = this.radioButtonNMEA.Checked;
				nachkomma = checked((sbyte)(this.comboBoxNachkomma.SelectedIndex-1));
				geoidmeth = checked((byte)this.comboBoxGeoidmeth.SelectedIndex);
        SatSnrRot = (int)this.numericUpDownSat.Value;
        try
        {
          // Text that does not parse as a number sets the correction to 0 rather than keeping the
          // old value.
          geoidkorr = float.Parse(textBoxGeoidkorr.Text, Global.nFEn);
        }
        catch
        {
          geoidkorr = 0F;
        }
       }
		}
	}
}
