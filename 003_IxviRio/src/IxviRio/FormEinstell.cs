/*
 * Checks the geoid correction field of the settings dialog when it loses focus. Text that does not
 * parse as a float is reported, reset to 0 and selected for re-entry.
 */
using System;
using System.Windows.Forms;

namespace IxviRio
{
    public partial class FormEinstell : Form
    {
        private void textBoxGeoid_LostFocus(object sender, EventArgs e)
        {
            float i;
            if (float.TryParse(textBoxGeoidkorr.Text, out i) == false)
            {
                MessageBox.Show("ungültige Eingabe", ";-(");
                textBoxGeoidkorr.Text = "0";
                textBoxGeoidkorr.SelectAll();
            }
        }
    }
}
