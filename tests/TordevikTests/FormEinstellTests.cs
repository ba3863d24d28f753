/*
 * Opens the settings dialog modally with given values and reads back, inside the dialog's message
 * loop, what the controls show once Load has filled them. It then changes them and clicks OK or
 * Cancel. Once the dialog closes, the test compares its result properties with the changed values
 * or with the values it was given.
 */
using System;
using System.Windows.Forms;
using IxviRio;
using Xunit;

namespace TordevikTests
{
    public class FormEinstellTests
    {
        /// <summary>
        /// Queued with BeginInvoke from Load, so the snapshot and changes run only after the form's
        /// own Load handlers have filled the controls. ShowDialog blocks until the button or the
        /// catch closes the form.
        /// </summary>
        static FormEinstell Zeigen(Action<Form> aendern, string knopf, out object[] geladen, string com = "COM3", int baud = 4800)
        {
            // The constructor takes port, baud, then eight settings, whose order differs from the
            // order of the result properties.
            FormEinstell f = new FormEinstell(com, baud, true, 7, 1, true, 1.5F, 2, 2, 30);
            object[] g = null;
            Exception fehler = null;
            // After the form's own Load has filled the controls, note what they show, change them
            // and close.
            f.Load += (s, e) => f.BeginInvoke((Action)(() =>
            {
                g = new object[] { C<ComboBox>(f, "comboBoxCom").Text, C<ComboBox>(f, "comboBoxBaud").Text,
                    C<CheckBox>(f, "checkBoxAutoTimeSet").Checked, C<NumericUpDown>(f, "numericUpDownTimeout").Value,
                    C<ComboBox>(f, "comboBoxKurs").Text, C<RadioButton>(f, "radioButtonNMEA").Checked,
                    C<ComboBox>(f, "comboBoxNachkomma").Text, C<ComboBox>(f, "comboBoxGeoidmeth").SelectedIndex,
                    C<TextBox>(f, "textBoxGeoidkorr").Text, C<NumericUpDown>(f, "numericUpDownSat").Value };
                aendern(f);
                // An exception while closing leaves the dialog open; it is noted and the dialog cancelled.
                try { ((Button)f.Controls.Find(knopf, true)[0]).PerformClick(); }
                catch (Exception ex) { fehler = ex; f.DialogResult = DialogResult.Cancel; f.Close(); }
            }));
            // Returns once the clicked button or the catch has closed the dialog.
            f.ShowDialog();
            f.Dispose();
            Assert.Null(fehler);
            geladen = g;
            // The properties are still read after Dispose, as the callers do.
            return f;
        }

        /// <summary>
        /// Searches child controls recursively by name and takes the first match. It throws if none
        /// exists.
        /// </summary>
        static T C<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

        static void Aendern(Form f)
        {
            C<ComboBox>(f, "comboBoxCom").SelectedItem = "COM10";
            C<ComboBox>(f, "comboBoxBaud").SelectedItem = "115200";
            C<CheckBox>(f, "checkBoxAutoTimeSet").Checked = false;
            C<NumericUpDown>(f, "numericUpDownTimeout").Value = 9;
            C<ComboBox>(f, "comboBoxKurs").SelectedIndex = 3;
            C<RadioButton>(f, "radioButtonSirf").Checked = true;
            C<ComboBox>(f, "comboBoxNachkomma").SelectedIndex = 0;
            C<ComboBox>(f, "comboBoxGeoidmeth").SelectedIndex = 1;
            C<TextBox>(f, "textBoxGeoidkorr").Text = "-3.25";
            C<NumericUpDown>(f, "numericUpDownSat").Value = 40;
        }

        [Fact]
        public void OkGibtGeaenderteWerteCancelDieGegebenen()
        {
            object[] geladen;
            FormEinstell ok = Zeigen(Aendern, "buttonOK", out geladen);
            // KursEinheit 1 shows as "Gon", and the numeric settings show as text or as decimal
            // values.
            Assert.Equal(new object[] { "COM3", "4800", true, 7M, "Gon", true, "2", 2, "1.5", 30M }, geladen);
            // Nachkomma index 0 gives −1 and choosing SiRF makes nmea false. The decimal up-down
            // values come back as ints.
            Assert.Equal(new object[] { "COM10", 115200, false, 9, 3, false, (sbyte)-1, (byte)1, -3.25F, 40 },
                new object[] { ok.Comport, ok.Baudrate, ok.Autotime, ok.TimeOut, ok.KursEinheit, ok.nmea, ok.nachkomma, ok.geoidmeth, ok.geoidkorr, ok.SatSnrRot });

            FormEinstell ab = Zeigen(Aendern, "buttonCancel", out geladen);
            // Cancel discards every change and returns the constructor's values.
            Assert.Equal(new object[] { "COM3", 4800, true, 7, 1, true, (sbyte)2, (byte)2, 1.5F, 30 },
                new object[] { ab.Comport, ab.Baudrate, ab.Autotime, ab.TimeOut, ab.KursEinheit, ab.nmea, ab.nachkomma, ab.geoidmeth, ab.geoidkorr, ab.SatSnrRot });

            // A first start has no port and no baud rate yet; OK without a choice keeps them.
            FormEinstell erst = Zeigen(f => { }, "buttonOK", out geladen, "", 0);
            // An empty port and baud 0 are kept when nothing is chosen.
            Assert.Equal(new object[] { "", 0 }, new object[] { erst.Comport, erst.Baudrate });
        }
    }
}
