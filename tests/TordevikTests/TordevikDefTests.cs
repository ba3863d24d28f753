/*
 * Drives the coordinate-system editor through its controls and menu, then checks what it saves
 * through Position and what it shows when a system is selected again. A Windows Forms timer
 * answers the dialogs the editor opens: it records message box texts in meldungen and hands a
 * FormSort to the one-shot sortieren action. Each test first stores the systems it needs and calls
 * Oeffnen. It then sets controls found by name with C and clicks buttons or menu items through
 * Menue. A modal dialog opened by such a click returns only after the timer has acted on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TordevikDef;
using TordevikLib;
using Xunit;

namespace TordevikTests
{
    public class TordevikDefTests : DataFiles, IDisposable
    {
        /// <summary>
        /// The dialogs the editor opens modally are handled from a timer of the message loop: a
        /// message box is noted and closed, an open FormSort is given to sortieren.
        /// </summary>
        readonly List<string> meldungen = new List<string>();
        /// <summary>
        /// A test sets this just before the click that opens FormSort. The tick clears it before
        /// calling it, so it runs for one dialog only, and a test can assert null to know it ran.
        /// </summary>
        Action<Form> sortieren;
        readonly Timer timer = new Timer { Interval = 50 };
        FormTordevikDef def;

        public TordevikDefTests()
        {
            timer.Tick += (s, e) =>
            {
                // The open forms are copied to an array first because closing a form changes
                // Application.OpenForms while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is FormSort) { Action<Form> a = sortieren; sortieren = null; if (a != null) a(f); }
                    else if (!(f is FormTordevikDef))
                    {
                        // The text comes from the private field msgbox_text by reflection, so any
                        // other form open at a tick must have that field or GetValue throws.
                        meldungen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
            };
            timer.Start();
        }

        /// <summary>
        /// Must run before C, Menue or any control is used, since def stays null until then.
        /// </summary>
        void Oeffnen() { def = new FormTordevikDef(); def.Show(); }

        public new void Dispose() { timer.Dispose(); def.Dispose(); base.Dispose(); }

        /// <summary>
        /// Searches all nested controls and takes the first match; a name that is not found makes
        /// the indexing throw.
        /// </summary>
        T C<T>(string name) where T : Control { return (T)def.Controls.Find(name, true)[0]; }

        /// <summary>
        /// Follows the texts down the main menu one level per entry and clicks the last item. First
        /// throws on a missing text, and the path needs at least one entry so the final cast gets a
        /// MenuItem.
        /// </summary>
        void Menue(params string[] pfad)
        {
            Menu m = def.Menu;
            foreach (string t in pfad)
                m = m.MenuItems.Cast<MenuItem>().First(i => i.Text == t);
            ((MenuItem)m).PerformClick();
        }

        [Fact]
        public void ProjiziertesSystemGespeichertUndWiederGezeigt()
        {
            // Stored before the editor opens so the Trans system is listed, and kept in trans to
            // compare after it is saved again.
            Assert.True(new Trans.Def(new[] { "", "100", "200", "10" }, new[] { "150", "180", "12" }, "Grad", 0, GeodEinheit.Rad, false).Save("Trans"));
            position trans = Position.Get("Trans");
            Oeffnen();
            C<TabControl>("tabControl1").SelectedIndex = 2;
            C<TabControl>("tabControl2").SelectedIndex = 2;
            C<TextBox>("textBoxPosName").Text = "UTM";
            // As asserted below, datum entry 1 is saved as the ID of Datum.Get(0).
            C<ComboBox>("comboBoxPosDat").SelectedIndex = 1;
            C<TextBox>("textBoxPosBerN").Text = "84";
            C<TextBox>("textBoxPosBerO").Text = "180";
            C<TextBox>("textBoxPosBerS").Text = "-80";
            C<TextBox>("textBoxPosBerW").Text = "-180";
            C<ComboBox>("comboBoxProTyp").SelectedIndex = 0;
            C<CheckBox>("checkBoxUni").Checked = true;
            C<TextBox>("textBoxProEin").Text = "1";
            // Filled into the unnamed text boxes of tabPagePro in their control order. The saved
            // array has ten values with 1 in front, and "x" is stored as NaN.
            string[] werte = { "0", "x", "500000", "0", "0.9996", "-177", "6", "1", "30" };
            TextBox[] boxen = C<TabPage>("tabPagePro").Controls.OfType<TextBox>().Where(t => t.Name == "").ToArray();
            Assert.Equal(werte.Length, boxen.Length);
            for (int i = 0; i < werte.Length; i++)
                boxen[i].Text = werte[i];
            C<Button>("buttonPosSpei").PerformClick();
            Assert.Equal(new[] { "System angehängt" }, meldungen);

            position p = Position.Get("UTM");
            // Zone is expected although only checkBoxUni was ticked, and checkBoxZone shows
            // checked after reloading.
            Assert.Equal(PosTyp.Projiziert | PosTyp.Transverse_Merca | PosTyp.Universal | PosTyp.Zone, p.Typ);
            Assert.Equal(Datum.Get(0).ID, p.Datum);
            Assert.Equal(new double[] { 1, 0, double.NaN, 500000, 0, 0.9996, -177, 6, 1, 30 }, p.Parameter.Select(v => Math.Round(v, 9)));
            Assert.Equal(84 * Math.PI / 180, p.bereich[0], 6);

            // Selected again after another system, the boxes show the same values.
            ComboBox pos = C<ComboBox>("comboBoxPos");
            // Choosing another system first makes the reselection load UTM from its stored record
            // rather than leave the boxes as typed.
            pos.SelectedIndex = 0;
            pos.SelectedIndex = pos.Items.IndexOf("UTM");
            Assert.True(C<CheckBox>("checkBoxUni").Checked && C<CheckBox>("checkBoxZone").Checked);
            Assert.Equal(0, C<ComboBox>("comboBoxProTyp").SelectedIndex);
            boxen = C<TabPage>("tabPagePro").Controls.OfType<TextBox>().Where(t => t.Name == "").ToArray();
            // Boxes 0 and 5 hold angles whose text the editor formats, so they are compared by
            // parsing them back to radians.
            Assert.Equal(new[] { "x", "500000", "0", "0.9996", "6", "1", "30" }, boxen.Where((b, i) => i != 0 && i != 5).Select(b => b.Text));
            Assert.Equal(0, Global.WinkelParse(boxen[0].Text, GeodEinheit.GradMinSek), 9);
            Assert.Equal(-177 * Math.PI / 180, Global.WinkelParse(boxen[5].Text, GeodEinheit.GradMinSek), 9);
            Assert.Equal(84 * Math.PI / 180, Global.WinkelParse(C<TextBox>("textBoxPosBerN").Text, GeodEinheit.GradMinSek), 6);

            // A Trans system shows the Trans tab, where Speichern keeps its record as it is.
            pos.SelectedIndex = pos.Items.IndexOf("Trans");
            Assert.Equal(4, C<TabControl>("tabControl2").SelectedIndex);
            Assert.False(C<TextBox>("textBoxPosName").Enabled || C<ComboBox>("comboBoxPosDat").Enabled || C<TextBox>("textBoxPosBerN").Enabled);
            C<Button>("buttonPosSpei").PerformClick();
            Assert.Equal("System erneuert", meldungen.Last());
            p = Position.Get("Trans");
            Assert.Equal(trans.Typ, p.Typ);
            Assert.Equal(trans.Datum, p.Datum);
            Assert.Equal(trans.Parameter, p.Parameter);
        }

        [Fact]
        public void SortierteSystemeInNeuerReihenfolge()
        {
            // These follow the existing Grad system, so the list starts as Grad, A, B.
            foreach (string n in new[] { "A", "B" })
                Position.Add(new position { Typ = PosTyp.KartGeoz, Datum = 0, Bezeichnungen = new[] { "", "x", "y", "z" }, bereich = new float[4], Parameter = new double[] { 1 } }, n);
            Oeffnen();

            // B is moved to the top; cancel keeps the order, OK writes it.
            foreach (string knopf in new[] { "buttonCancel", "buttonOK" })
            {
                string[] neu = knopf == "buttonOK" ? new[] { "B", "Grad", "A" } : new[] { "Grad", "A", "B" };
                // Selects B at index 2, moves it up twice to the top, then closes with this pass's
                // button.
                sortieren = f =>
                {
                    ((ListBox)f.Controls.Find("listBoxNamen", true)[0]).SelectedIndex = 2;
                    ((Button)f.Controls.Find("buttonHoch", true)[0]).PerformClick();
                    ((Button)f.Controls.Find("buttonHoch", true)[0]).PerformClick();
                    ((Button)f.Controls.Find(knopf, true)[0]).PerformClick();
                };
                Menue("Auswahl", "sortieren", "Systeme");
                // Null shows the timer handed this FormSort to the action.
                Assert.Null(sortieren);
                Assert.Equal(neu, Position.GetNames());
                Assert.Equal(neu, C<ComboBox>("comboBoxPos").Items.Cast<string>());
            }
            // B still carries its own labels after reordering, so the record moved together with
            // its name.
            Assert.Equal("x", Position.Get("B").Bezeichnungen[1]);
        }
    }
}
