using System;
using System.Windows.Forms;

namespace IxviRio
{
    public partial class FormEinstell : Form
    {
        public string Comport { get { return (comboBoxPort.Text); } }
        /// <summary>
        /// Parsed each time it is read; text that is not a number throws.
        /// </summary>
        public int Baudrate { get { return (int.Parse(comboBoxBaud.Text)); } }
        public bool Autotime { get { return (checkBoxAutotime.Checked); } }
        /// <summary>
        /// The index of the selected entry is the value stored.
        /// </summary>
        public int TimeOut { get { return (comboBoxTimeOut.SelectedIndex); } }
        public int KursEinheit { get { return (comboBoxKurs.SelectedIndex); } }
        public bool nmea { get { return (radioButtonNMEA.Checked); } }
        /// <summary>
        /// Parsed each time it is read; textBoxGeoid_LostFocus replaces an unparsable entry with
        /// "0" first.
        /// </summary>
        public float geoidkorr { get { return (float.Parse(textBoxGeoid.Text)); } }
        public byte geoidmeth { get { return ((byte)comboBoxGeoid.SelectedIndex); } }
        public sbyte nachkomma { get { return ((sbyte)comboBoxNachkomma.SelectedIndex); } }
        public int SatSnrRot { get { return (comboBoxSatSnrRot.SelectedIndex); } }


        public FormEinstell(string _comport, int _baud, bool _autotime, int _timeout, int _kurs, bool _nmea,
            float _geoidkorr, byte _geoidmeth, sbyte _nachkomma, int _satsnrrot)
        {
            InitializeComponent();
            comboBoxPort.Text = _comport;
            comboBoxBaud.Text = _baud.ToString();
            checkBoxAutotime.Checked = _autotime;
            comboBoxTimeOut.SelectedIndex = _timeout;
            comboBoxKurs.SelectedIndex = _kurs;
            if (_nmea == true) radioButtonNMEA.Checked = true; else radioButtonIPS.Checked = true;
            textBoxGeoid.Text = _geoidkorr.ToString();
            comboBoxGeoid.SelectedIndex = _geoidmeth;
            comboBoxNachkomma.SelectedIndex = _nachkomma;
            comboBoxSatSnrRot.SelectedIndex = _satsnrrot;
        }

        private void FormEinstell_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets bad input to "0" so that geoidkorr can later be parsed.
        /// </summary>
        private void textBoxGeoid_LostFocus(object sender, EventArgs e)
        {
            float i;
            if (float.TryParse(textBoxGeoid.Text, out i) == false)
            {
                MessageBox.Show("ungültige Eingabe", ";-(");
                textBoxGeoid.Text = "0";
                textBoxGeoid.SelectAll();
            }
        }
    }
}
