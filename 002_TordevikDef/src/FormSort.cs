using System;
using System.Windows.Forms;

namespace TordevikDef
{
    /// <summary>
    /// Lets the user reorder a list of names. Namen holds the new order once the dialog has closed
    /// with OK; with Abbrechen it keeps the order that was handed in.
    /// </summary>
    public class FormSort : Form
    {
        public string[] Namen;
        ListBox listBoxNamen = new ListBox();

        public FormSort(string[] namen)
        {
            Namen = namen;
            Text = "sortieren";
            ClientSize = new System.Drawing.Size(300, 300);
            listBoxNamen.Name = "listBoxNamen";
            listBoxNamen.SetBounds(10, 10, 190, 280);
            listBoxNamen.Items.AddRange(namen);
            Controls.Add(listBoxNamen);
            Knopf("buttonHoch", "hoch", 10, DialogResult.None).Click += (s, e) => Verschieben(-1);
            Knopf("buttonRunter", "runter", 50, DialogResult.None).Click += (s, e) => Verschieben(1);
            AcceptButton = Knopf("buttonOK", "OK", 210, DialogResult.OK);
            CancelButton = Knopf("buttonCancel", "Abbrechen", 250, DialogResult.Cancel);
            Closing += FormSort_Closing;
        }

        Button Knopf(string name, string text, int y, DialogResult ergebnis)
        {
            Button b = new Button();
            b.Name = name;
            b.Text = text;
            b.SetBounds(210, y, 80, 30);
            b.DialogResult = ergebnis;
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// Moves the selected name one place up (-1) or down (1); it stays selected.
        /// </summary>
        void Verschieben(int richtung)
        {
            int i = listBoxNamen.SelectedIndex;
            int j = i + richtung;
            if (i < 0 || j < 0 || j >= listBoxNamen.Items.Count)
                return;
            object name = listBoxNamen.Items[i];
            listBoxNamen.Items.RemoveAt(i);
            listBoxNamen.Items.Insert(j, name);
            listBoxNamen.SelectedIndex = j;
        }

        void FormSort_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                Namen = new string[listBoxNamen.Items.Count];
                listBoxNamen.Items.CopyTo(Namen, 0);
            }
        }
    }
}
