/*
 * Edits three catalogues that are stored on disk: ellipsoids, datums and coordinate systems. Each
 * catalogue is held as three index-aligned lists: names, records and deactivation flags. At load
 * time a GetAll method reads each catalogue from its binary file and a Load method copies the
 * names into the combo boxes. Picking an entry fills the editing controls. Save or Delete changes
 * the lists, rewrites the whole file through SetAll and reloads. Records point to each other by
 * integer ID rather than by list position, so a delete is refused while another record still names
 * that ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using TordevikLib;

namespace TordevikDef
{
    public partial class FormTordevikDef : Form
    {
        #region variablen
        /// <summary>
        /// These three lists must stay index-aligned. Entry i of the names, the records and the
        /// deactivation flags describe the same ellipsoid, and comboBoxEllNam and comboBoxDatEll
        /// list the names in that same order.
        /// </summary>
        List<string> Ellipsoidnamen;
        List<ellipsoid> Ellipsoide;
        List<bool> Ellipsoiddeakt;

        /// <summary>
        /// These three lists are index-aligned in the same way. comboBoxDat and comboBoxDatZiel use
        /// the same indices, while comboBoxPosDat is shifted by one because of its leading "keins"
        /// entry.
        /// </summary>
        List<string> Datumnamen;
        List<datum> Datums;
        List<bool> Datumdeakt;

        /// <summary>
        /// These three lists are index-aligned in the same way, and comboBoxPos uses the same
        /// indices. A position's Parameter array has no fixed length; its meaning depends on the
        /// Typ flags.
        /// </summary>
        List<string> Positionnamen;
        List<position> Positionen;
        List<bool> Positiondeakt;

        /// <summary>
        /// These hold the label/text box pairs that comboBoxProTyp_SelectedIndexChanged creates at
        /// run time, one pair per projection parameter. Prolabel[k] and ProTextbox[k] belong
        /// together and map to Parameter[k + 1] of a projected system.
        /// </summary>
        List<Label> Prolabel = new List<Label>();
        List<TextBox> ProTextbox = new List<TextBox>();
        #endregion
        #region initialisieren
        public FormTordevikDef()
        {
            // The designer controls are created first. The lists are created after that but before
            // the Load event, which is the first place the lists are used.
            InitializeComponent();

            Ellipsoidnamen = new List<string>();
            Ellipsoide = new List<ellipsoid>();
            Ellipsoiddeakt = new List<bool>();

            Datumnamen = new List<string>();
            Datums = new List<datum>();
            Datumdeakt = new List<bool>();

            Positionnamen = new List<string>();
            Positionen = new List<position>();
            Positiondeakt = new List<bool>();
        }
        #endregion
        #region MenuItem
        private void menuItemÜber_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Dieses Programm ist Teil von IxviRio, zum definieren der benötigten Parameter.\r\n\r\n Version: 2.0Beta");
        }
        private void menuItemEnde_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion
        #region FormLoad
        /// <summary>
        /// The order matters only for the combo boxes: ellipsoids, then datums, then systems. Each
        /// step reads its own file; the steps do not depend on each other's results.
        /// </summary>
        private void FormTordevikDef_Load(object sender, EventArgs e)
        {
            EllipsoideLoad();
            DatumsLoad();
            PositionenLoad();
        }
        /// <summary>
        /// Rereads the ellipsoid file and fills both ellipsoid combo boxes from Ellipsoidnamen.
        /// Combo index i therefore matches list index i, which the selection and save handlers rely
        /// on.
        /// </summary>
        private void EllipsoideLoad()
        {
            // Any edits in memory are discarded here. The save and delete handlers call this only
            // after SetAll has written the lists, so the reread gives back the same data.
            EllipsoideGetAll();
            comboBoxEllNam.BeginUpdate();
            comboBoxEllNam.Items.Clear();
            comboBoxDatEll.BeginUpdate();
            comboBoxDatEll.Items.Clear();
            // BeginUpdate/EndUpdate around the loop stops both boxes from repainting once per
            // added name.
            foreach (string s in Ellipsoidnamen)
            {
                comboBoxEllNam.Items.Add(s);
                comboBoxDatEll.Items.Add(s);
            }
            comboBoxEllNam.EndUpdate();
            comboBoxDatEll.EndUpdate();
        }
        /// <summary>
        /// Rereads the datum file and fills the three datum combo boxes. The datum box and the
        /// target datum box match Datumnamen one to one.
        /// </summary>
        private void DatumsLoad()
        {
            DatumsGetAll();
            comboBoxDat.BeginUpdate();
            comboBoxDatZiel.BeginUpdate();
            comboBoxPosDat.BeginUpdate();
            comboBoxDat.Items.Clear();
            comboBoxDatZiel.Items.Clear();
            comboBoxPosDat.Items.Clear();
            // "keins" takes index 0 of comboBoxPosDat, so datum i appears at index i + 1. The
            // system save handler stores int.MaxValue for this entry, and the load handler maps
            // int.MaxValue back to index 0.
            comboBoxPosDat.Items.Add("keins");
            foreach (string s in Datumnamen)
            {
                comboBoxDat.Items.Add(s);
                comboBoxDatZiel.Items.Add(s);
                comboBoxPosDat.Items.Add(s);
            }
            comboBoxDat.EndUpdate();
            comboBoxDatZiel.EndUpdate();
            comboBoxPosDat.EndUpdate();
        }
        /// <summary>
        /// Rereads the system file and lists the names in comboBoxPos in file order.
        /// </summary>
        private void PositionenLoad()
        {
            PositionenGetAll();
            comboBoxPos.BeginUpdate();
            comboBoxPos.Items.Clear();
            foreach (string s in Positionnamen)
            {
                comboBoxPos.Items.Add(s);
            }
            comboBoxPos.EndUpdate();
        }
        #endregion
        #region Ellipsoid
        /// <summary>
        /// Shows the chosen ellipsoid. The combo index is used directly as the list index, which
        /// holds because EllipsoideLoad fills the box from Ellipsoidnamen.
        /// </summary>
        private void comboBoxEllNam_SelectedIndexChanged(object sender, EventArgs e)
        {
            int elli = comboBoxEllNam.SelectedIndex;
            // SelectedIndex is -1 when the box is cleared during a reload, so the fields are left
            // unchanged then.
            if (elli > -1)
            {
                textBoxEllName.Text = Ellipsoidnamen[elli];
                textBoxa.Text = Ellipsoide[elli].a.ToString(Global.nFEn);
                // The flattening is shown as 1/f. For example, f = 0.0033528107 is shown as about
                // 298.257. The save handler reads a value in this range back as 1/f.
                textBoxf.Text = (1 / Ellipsoide[elli].f).ToString(Global.nFEn);
                checkBoxEllDeakt.Checked = Ellipsoiddeakt[elli];
            }
        }
        /// <summary>
        /// Builds a full ellipsoid record from a and one shape value, then updates the entry with
        /// the same name or appends a new one. It writes the whole file and reloads the combo
        /// boxes. Every failure inside, including the deliberate throw for a new protected name,
        /// ends in the "undefiniert" message.
        /// </summary>
        private void buttonEllSpei_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed name is the key. It is looked up in Ellipsoidnamen and also hashed
                // to make a new ID.
                if (textBoxEllName.Text.Trim() == "")
                {
                    MessageBox.Show("Fehler: Name eingeben");
                    return;
                }
                ellipsoid ell = new ellipsoid();
                // Parsing goes through decimal so that the derived values below keep decimal
                // precision until each is converted to double.
                decimal a = Global.DecParse(textBoxa.Text);
                ell.a = Convert.ToDouble(a);
                // Values below 6000000 are rejected, which also catches an empty or mistyped field
                // that parses to a small number.
                if (a < 6000000)
                {
                    MessageBox.Show("Fehler: a muß > 6000000 sein");
                    return;
                }
                // The second field can hold b, 1/f or f. The size of the number decides which one
                // it is.
                decimal temp = Global.DecParse(textBoxf.Text);
                decimal temp2;
                // Above 350 the value is taken as the semi-minor axis b. Then f = 1 − b/a and e² =
                // 1 − b²/a². For example, a = 6378137 and b = 6356752.314 give f ≈ 0.0033528 and
                // e² ≈ 0.0066944.
                if (temp > 350)
                {
                    ell.b = Convert.ToDouble(temp);
                    ell.f = Convert.ToDouble(1 - temp / a);
                    temp2 = 1 - temp * temp / a / a;
                    ell.e2 = Convert.ToDouble(temp2);
                }
                else
                {
                    // From 250 to 350 the value is 1/f and is inverted: 298.257223563 becomes f ≈
                    // 0.00335281. A value below 250 is taken as f itself and must lie between
                    // 0.002 and 0.004; anything else is refused.
                    if (temp >= 250)
                        temp = 1 / temp;
                    else if (temp > 0.004M || temp < 0.002M)
                    {
                        MessageBox.Show("Fehler: Wert für 1/f, f oder b ist falsch");
                        return;
                    }
                    // In this branch b and e² come from f: b = a(1 − f) and e² = f(2 − f). For f =
                    // 0.00335281 and a = 6378137 this gives b ≈ 6356752.3 and e² ≈ 0.00669438.
                    ell.b = Convert.ToDouble(a * (1 - temp));
                    ell.f = Convert.ToDouble(temp);
                    temp2 = temp * (2 - temp);
                    ell.e2 = Convert.ToDouble(temp2);
                }
                // Both branches leave e² in temp2, so the remaining values are shared: e'² = 1/(1
                // − e²) − 1, which is about 0.0067395 for e² = 0.00669438, then 1 − e² and e =
                // √e².
                ell.es2 = Convert.ToDouble(1 / (1 - temp2) - 1);
                ell.einse2 = Convert.ToDouble(1 - temp2);
                ell.e = Math.Sqrt(ell.e2);
                string s;
                // Only one name is protected. For it, only the deactivation flag can be changed;
                // its parameters are never overwritten.
                bool uebschreib = false;
                if (textBoxEllName.Text.Trim() == "GRS1980(WGS84)")
                    uebschreib = true;
                // An existing name is updated in place. This keeps both the list position and the
                // ID that datums store as their ellipsoid reference.
                if (Ellipsoidnamen.Contains(textBoxEllName.Text.Trim()))
                {
                    int i = Ellipsoidnamen.IndexOf(textBoxEllName.Text.Trim());
                    // The old ID is copied over before the record is replaced. If it were not,
                    // every datum pointing at this ellipsoid would lose its reference.
                    ell.ID = Ellipsoide[i].ID;
                    // For the protected name, the new values are dropped, but the flag on the next
                    // line is still stored.
                    if (!uebschreib)
                        Ellipsoide[i] = ell;
                    // The flag list is updated separately, so this works for the protected entry
                    // too.
                    Ellipsoiddeakt[i] = checkBoxEllDeakt.Checked;
                    s = "Ellipsoid erneuert";
                }
                else if(!uebschreib)
                {
                    // The name is added to Ellipsoidnamen before the loop. The record and its flag
                    // are added after it, so all three lists grow by exactly one.
                    Ellipsoidnamen.Add(textBoxEllName.Text.Trim());
                    // A new ID starts from the hash of the trimmed name. The loop below raises it
                    // by one until no stored ellipsoid has it. For example, if the hash is 100 and
                    // IDs 100 and 101 already exist, the new ID becomes 102.
                    ell.ID = textBoxEllName.Text.Trim().GetHashCode();
                    // Each pass restarts the scan after an increment. A clash with an ID earlier
                    // in the list is caught on the next pass, and the loop ends only after a full
                    // pass finds no match.
                    bool change = true;
                    while (change)
                    {
                        change = false;
                        foreach (ellipsoid item in Ellipsoide)
                        {
                            if (ell.ID == item.ID)
                            {
                                change = true;
                                ell.ID++;
                                break;
                            }
                            else
                                change = false;
                        }
                    }
                    // Record and flag are appended here, keeping the three lists aligned with the
                    // name added above.
                    Ellipsoide.Add(ell);
                    Ellipsoiddeakt.Add(checkBoxEllDeakt.Checked);
                    s = "Ellipsoid angehängt";
                }
                else
                    throw new Exception();
                // SetAll writes the whole list. Load then reads it back and rebuilds the combo
                // boxes, so the selection is cleared after a save.
                EllipsoideSetAll();
                EllipsoideLoad();
                MessageBox.Show(s);
            }
            catch { MessageBox.Show("Fehler: undefiniert"); }
        }
        /// <summary>
        /// Fills the three ellipsoid lists from Ellipsoid.datei. Each record holds a flag, a string
        /// name, an int ID and seven doubles, in the order EllipsoideSetAll writes them.
        /// </summary>
        private void EllipsoideGetAll()
        {
            try
            {
                // The lists are cleared before the file is opened. A missing or unreadable file
                // therefore leaves empty lists, because the catch below swallows every exception.
                Ellipsoidnamen.Clear();
                Ellipsoide.Clear();
                Ellipsoiddeakt.Clear();
                // If the file does not exist, opening it throws and goes to the empty catch, so
                // the combo boxes simply start empty.
                using (FileStream fr = new FileStream(Ellipsoid.datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader br = new BinaryReader(fr);
                    // PeekChar returns -1 at the end of the stream. Each pass reads one complete
                    // record.
                    while (br.PeekChar() != -1)
                    {
                        Ellipsoiddeakt.Add(br.ReadBoolean());
                        Ellipsoidnamen.Add(br.ReadString());
                        ellipsoid ell = new ellipsoid();
                        ell.ID = br.ReadInt32();
                        ell.a = br.ReadDouble();
                        ell.b = br.ReadDouble();
                        ell.f = br.ReadDouble();
                        ell.e2 = br.ReadDouble();
                        ell.e = br.ReadDouble();
                        ell.einse2 = br.ReadDouble();
                        ell.es2 = br.ReadDouble();
                        Ellipsoide.Add(ell);
                    }
                    br.Close();
                }
            }
            catch { }
        }
        /// <summary>
        /// Rewrites Ellipsoid.datei from the current lists. FileMode.Create truncates the old file,
        /// and the field order must stay the same as the read order in EllipsoideGetAll.
        /// </summary>
        private void EllipsoideSetAll()
        {
            try
            {
                using (FileStream fs = new FileStream(Ellipsoid.datei, FileMode.Create))
                {
                    BinaryWriter bw = new BinaryWriter(fs);
                    // Names drive the loop. The record and flag at the same index are written
                    // alongside, which relies on the three lists being aligned.
                    for (int i = 0; i < Ellipsoidnamen.Count; i++)
                    {
                        bw.Write(Ellipsoiddeakt[i]);
                        bw.Write(Ellipsoidnamen[i]);
                        bw.Write(Ellipsoide[i].ID);
                        bw.Write(Ellipsoide[i].a);
                        bw.Write(Ellipsoide[i].b);
                        bw.Write(Ellipsoide[i].f);
                        bw.Write(Ellipsoide[i].e2);
                        bw.Write(Ellipsoide[i].e);
                        bw.Write(Ellipsoide[i].einse2);
                        bw.Write(Ellipsoide[i].es2);
                    }
                    bw.Close();
                }
            }
            catch { ;}
        }
        #endregion
        #region Datum
        /// <summary>
        /// Fills the datum lists from Datum.datei. Each record holds a flag, a name, three int IDs
        /// (own, ellipsoid, target datum), four floats for the area and seven doubles, in the order
        /// DatumsSetAll writes them. Any exception is swallowed, as in EllipsoideGetAll.
        /// </summary>
        private void DatumsGetAll()
        {
            try
            {
                Datumnamen.Clear();
                Datums.Clear();
                Datumdeakt.Clear();
                using (FileStream fr = new FileStream(Datum.datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader br = new BinaryReader(fr);
                    while (br.PeekChar() != -1)
                    {
                        Datumdeakt.Add(br.ReadBoolean());
                        Datumnamen.Add(br.ReadString());
                        datum dat = new datum();
                        dat.ID = br.ReadInt32();
                        dat.Ellipsoid = br.ReadInt32();
                        dat.ZielDatum = br.ReadInt32();
                        // The area is always four values, read in the order N, O, S, W that the
                        // datum form uses.
                        dat.bereich = new float[4];
                        for (int i = 0; i < 4; i++)
                            dat.bereich[i] = br.ReadSingle();
                        dat.dx = br.ReadDouble();
                        dat.dy = br.ReadDouble();
                        dat.dz = br.ReadDouble();
                        dat.rx = br.ReadDouble();
                        dat.ry = br.ReadDouble();
                        dat.rz = br.ReadDouble();
                        dat.m = br.ReadDouble();
                        Datums.Add(dat);
                    }
                    br.Close();
                }
            }
            catch { ;}
        }
        /// <summary>
        /// Rewrites Datum.datei from the current lists. FileMode.Create truncates the file, and the
        /// field order must match DatumsGetAll.
        /// </summary>
        private void DatumsSetAll()
        {
            try
            {
                using (FileStream fs = new FileStream(Datum.datei, FileMode.Create))
                {
                    BinaryWriter bw = new BinaryWriter(fs);
                    for (int i = 0; i < Datumnamen.Count; i++)
                    {
                        bw.Write(Datumdeakt[i]);
                        bw.Write(Datumnamen[i]);
                        bw.Write(Datums[i].ID);
                        bw.Write(Datums[i].Ellipsoid);
                        bw.Write(Datums[i].ZielDatum);
                        for (int j = 0; j < 4; j++)
                            bw.Write(Datums[i].bereich[j]);
                        bw.Write(Datums[i].dx);
                        bw.Write(Datums[i].dy);
                        bw.Write(Datums[i].dz);
                        bw.Write(Datums[i].rx);
                        bw.Write(Datums[i].ry);
                        bw.Write(Datums[i].rz);
                        bw.Write(Datums[i].m);
                    }
                    bw.Close();
                }
            }
            catch { ;}
        }
        /// <summary>
        /// Fills the system lists from Position.datei. After the ID each record carries an int byte
        /// count, which marks where the record's variable-length Parameter array ends.
        /// </summary>
        private void PositionenGetAll()
        {
            try
            {
                Positionnamen.Clear();
                Positionen.Clear();
                Positiondeakt.Clear();
                using (FileStream fr = new FileStream(Position.datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader br = new BinaryReader(fr);
                    while (br.PeekChar() != -1)
                    {
                        Positiondeakt.Add(br.ReadBoolean());
                        Positionnamen.Add(br.ReadString());
                        position pos = new position();
                        pos.ID = br.ReadInt32();
                        // The stored count covers every byte after the count field itself. Adding
                        // the stream position just after reading it gives the absolute end of this
                        // record.
                        long next = br.ReadInt32() + fr.Position;
                        pos.Typ = (PosTyp)br.ReadInt32();
                        pos.Datum = br.ReadInt32();

                        pos.Bezeichnungen = new string[4];
                        for (int i = 0; i < 4; i++)
                            pos.Bezeichnungen[i] = br.ReadString();

                        pos.bereich = new float[4];
                        for (int i = 0; i < 4; i++)
                            pos.bereich[i] = br.ReadSingle();

                        // Doubles are read until the stream reaches that end, so the number of
                        // parameters follows from the record length. The do loop always reads at
                        // least one value.
                        List<double> tmp = new List<double>();
                        do
                        {
                            tmp.Add(br.ReadDouble());
                        } while (fr.Position < next);
                        pos.Parameter = tmp.ToArray();

                        Positionen.Add(pos);
                    }
                    br.Close();
                }
            }
            catch { ;}
        }
        /// <summary>
        /// Rewrites Position.datei. Before each record's fixed fields, it writes a byte count that
        /// PositionenGetAll uses to find how many parameter doubles follow.
        /// </summary>
        private void PositionenSetAll()
        {
            try
            {
                using (FileStream fs = new FileStream(Position.datei, FileMode.Create))
                {
                    BinaryWriter bw = new BinaryWriter(fs);
                    for (int i = 0; i < Positionnamen.Count; i++)
                    {
                        bw.Write(Positiondeakt[i]);
                        bw.Write(Positionnamen[i]);
                        bw.Write(Positionen[i].ID);

                        // 24 bytes are the fixed fields after the count: Typ (4), Datum (4) and
                        // the four area floats (16). Each parameter double adds 8, and the encoded
                        // name strings are added by the loop below.
                        int temp = 24 + 8 * Positionen[i].Parameter.Length;
                        // sp marks where the count field will go. The strings are written here
                        // once only to measure them.
                        long sp = fs.Position;
                        for (int j = 0; j < 4; j++)
                        {
                            bw.Write(Positionen[i].Bezeichnungen[j]);
                            // Each string is written at sp, and the distance the stream moved is
                            // its encoded size (length prefix plus bytes). Seeking back lets the
                            // next string be measured in the same place. For example, the strings
                            // "x", "y", "h" and "" add 2 + 2 + 2 + 1 = 7.
                            temp += (int)(fs.Position - sp);
                            fs.Position = sp;
                        }

                        // The count overwrites the measuring bytes at sp. For two parameters and
                        // the strings above: 24 + 16 + 7 = 47. The reader then finds 47 − 31 = 16
                        // bytes of doubles, which is two parameters.
                        bw.Write(temp);
                        bw.Write((int)Positionen[i].Typ);
                        bw.Write(Positionen[i].Datum);

                        // The strings are written again for real, now after the count, Typ and
                        // Datum fields. This is the order PositionenGetAll reads them in.
                        for (int j = 0; j < 4; j++)
                            bw.Write(Positionen[i].Bezeichnungen[j]);
                        for (int j = 0; j < 4; j++)
                            bw.Write(Positionen[i].bereich[j]);

                        for (int j = 0; j < Positionen[i].Parameter.Length; j++)
                            bw.Write(Positionen[i].Parameter[j]);
                    }
                    bw.Close();
                }
            }
            catch { ;}
        }
        #endregion
        #region Farbmenu
        /// <summary>
        /// Runs when the shared edit menu opens. Cut and copy are enabled only if the text box that
        /// opened it has a selection.
        /// </summary>
        private void contextMenuBearb_Popup(object sender, EventArgs e)
        {
            // SourceControl is the control the menu was opened on. Every control that uses this
            // menu is a TextBox, so the cast holds.
            if (((TextBox)((ContextMenu)sender).SourceControl).SelectionLength > 0)
            {
                menuItemaus.Enabled = true;
                menuItemKop.Enabled = true;
            }
            else
            {
                menuItemaus.Enabled = false;
                menuItemKop.Enabled = false;
            }
            // Mono's GetDataObject gives null for an empty clipboard; ContainsText does not throw.
            if (Clipboard.ContainsText())
                menuItemeinf.Enabled = true;
            else
                menuItemeinf.Enabled = false;
        }
        /// <summary>
        /// Copies only the selection. The menu item's Parent is the context menu, which leads back
        /// to the text box.
        /// </summary>
        private void menuItemKop_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(((TextBox)((ContextMenu)((MenuItem)sender).Parent).SourceControl).SelectedText);
        }
        /// <summary>
        /// Cut copies the selection and then removes it from the text.
        /// </summary>
        private void menuItemaus_Click(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)((ContextMenu)((MenuItem)sender).Parent).SourceControl;
            Clipboard.SetDataObject(tb.SelectedText);
            // Assigning Text replaces the whole content; the removed span is SelectionStart
            // through SelectionStart + SelectionLength.
            tb.Text = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength);
        }
        /// <summary>
        /// Paste replaces the current selection with the clipboard text, or inserts it at the caret
        /// when nothing is selected.
        /// </summary>
        private void menuItemeinf_Click(object sender, EventArgs e)
        {
            IDataObject data = Clipboard.GetDataObject();
            TextBox tb = (TextBox)((ContextMenu)((MenuItem)sender).Parent).SourceControl;
            if (data.GetDataPresent(DataFormats.Text))
            {
                // The start is saved first because assigning Text on the next line resets the
                // selection. Without the saved value the insert point would be lost.
                int pos = tb.SelectionStart;
                tb.Text = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength);
                tb.Text = tb.Text.Insert(pos, (string)data.GetData(DataFormats.Text));
            }
        }
        /// <summary>
        /// Every designer text box and every dynamic projection box is wired to this pair, so the
        /// soft input panel is shown only while a text box has focus.
        /// </summary>
        private void textBox_GotFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = true;
        }
        private void textBox_LostFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
        }
        #endregion
        #region Datum
        /// <summary>
        /// Builds a datum from the form and updates or appends it by name, following the same
        /// pattern as the ellipsoid save. The ellipsoid and the target datum are stored as IDs, not
        /// names, so later renames or sorting do not break the link.
        /// </summary>
        private void buttonDatSpei_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBoxDatName.Text.Trim() == "")
                {
                    MessageBox.Show("Fehler: Name eingeben");
                    return;
                }
                // Both references must be chosen, because the lookups below convert the selected
                // names into IDs.
                if (comboBoxDatEll.SelectedIndex == -1)
                {
                    MessageBox.Show("Fehler: Ellipsoid auswählen");
                    return;
                }
                if (comboBoxDatZiel.SelectedIndex == -1)
                {
                    MessageBox.Show("Fehler: Zieldatum auswählen(Standard ETRS89)");
                    return;
                }
                // The loop below looks up the selected ellipsoid name in Ellipsoidnamen and takes
                // the ID at that index. If no name matches, the field keeps its default value.
                datum dat = new datum();
                //Ellipsoid
                for (int i = 0; i < Ellipsoide.Count; i++)
                {
                    if (comboBoxDatEll.SelectedItem.ToString() == Ellipsoidnamen[i])
                    {
                        dat.Ellipsoid = Ellipsoide[i].ID;
                        break;
                    }
                }
                //ZielDatum
                for (int i = 0; i < Datums.Count; i++)
                {
                    if (comboBoxDatZiel.SelectedItem.ToString() == Datumnamen[i])
                    {
                        dat.ZielDatum = Datums[i].ID;
                        break;
                    }
                }
                //bereich
                dat.bereich = new float[4];
                // The four area limits are parsed as degree-minute-second text, in the fixed order
                // N, O, S, W that DatumsGetAll and the display use.
                dat.bereich[0] = (float)Global.WinkelParse(textBoxDatBerN.Text, GeodEinheit.GradMinSek);
                dat.bereich[1] = (float)Global.WinkelParse(textBoxDatBerO.Text, GeodEinheit.GradMinSek);
                dat.bereich[2] = (float)Global.WinkelParse(textBoxDatBerS.Text, GeodEinheit.GradMinSek);
                dat.bereich[3] = (float)Global.WinkelParse(textBoxDatBerW.Text, GeodEinheit.GradMinSek);
                //Transformation
                dat.dx = Global.Parse(textBoxdx.Text);
                dat.dy = Global.Parse(textBoxdy.Text);
                dat.dz = Global.Parse(textBoxdz.Text);
                // The rotations are typed in arc seconds and stored in radians: divided by 3600,
                // then multiplied by π/180. For example, 1" becomes about 4.8481e-6 rad.
                dat.rx = Convert.ToDouble(Global.DecParse(textBoxrx.Text) / 3600 * 0.0174532925199432957692369077M);
                dat.ry = Convert.ToDouble(Global.DecParse(textBoxry.Text) / 3600 * 0.0174532925199432957692369077M);
                dat.rz = Convert.ToDouble(Global.DecParse(textBoxrz.Text) / 3600 * 0.0174532925199432957692369077M);
                // The scale is typed in parts per million and stored as a plain factor, so 2.5
                // becomes 0.0000025.
                dat.m = Convert.ToDouble(Global.DecParse(textBoxm.Text) / 1000000);
                //speichern
                string s;
                // The protected datum name behaves like the protected ellipsoid: an existing entry
                // keeps its values and ID, only its flag changes, and a new entry with this name
                // is refused through the throw below.
                bool uebschreib=false;
                if (textBoxDatName.Text.Trim() == "ETRS89(WGS84)")
                    uebschreib = true;
                // Updating by name keeps the list position and the ID. Systems refer to the datum
                // by that ID, and other datums do the same through their ZielDatum.
                if (Datumnamen.Contains(textBoxDatName.Text.Trim()))
                {
                    int i = Datumnamen.IndexOf(textBoxDatName.Text.Trim());
                    // The ID is copied before replacing the record so that existing references
                    // stay valid.
                    dat.ID = Datums[i].ID;
                    if (!uebschreib)
                        Datums[i] = dat;
                    Datumdeakt[i] = checkBoxDatDeak.Checked;
                    s = "Datum erneuert";
                }
                else if (!uebschreib)
                {
                    Datumnamen.Add(textBoxDatName.Text.Trim());
                    // The new ID is the name hash, raised until it is unique among datums, as in
                    // the ellipsoid save.
                    dat.ID = textBoxDatName.Text.Trim().GetHashCode();
                    bool change = true;
                    while (change)
                    {
                        change = false;
                        foreach (datum item in Datums)
                        {
                            if (dat.ID == item.ID)
                            {
                                change = true;
                                dat.ID++;
                                break;
                            }
                            else
                                change = false;
                        }
                    }
                    Datums.Add(dat);
                    Datumdeakt.Add(checkBoxDatDeak.Checked);
                    s = "Datum angehängt";
                }
                else
                    throw new Exception();
                // The file is rewritten, and the reload refreshes all three datum combo boxes,
                // including the target and system lists.
                DatumsSetAll();
                DatumsLoad();
                MessageBox.Show(s);
            }
            catch
            {
                MessageBox.Show("Fehler: undefiniert");
            }
        }
        /// <summary>
        /// Fills the datum form. The ellipsoid and the target are found by ID and shown by their
        /// list index, which equals their combo index.
        /// </summary>
        private void comboBoxDat_SelectedIndexChanged(object sender, EventArgs e)
        {
            int dat = comboBoxDat.SelectedIndex;
            if (dat > -1)
            {
                // If a referenced ID is not found in the loops below, that combo box keeps
                // whatever it showed before.
                textBoxDatName.Text = Datumnamen[dat];
                //ell
                for (int i = 0; i < Ellipsoide.Count; i++)
                {
                    if (Ellipsoide[i].ID == Datums[dat].Ellipsoid)
                    {
                        comboBoxDatEll.SelectedIndex = i;
                        break;
                    }
                }
                //ziel
                for (int i = 0; i < Datums.Count; i++)
                {
                    if (Datums[i].ID == Datums[dat].ZielDatum)
                    {
                        comboBoxDatZiel.SelectedIndex = i;
                        break;
                    }
                }
                // The area values are turned back into degree-minute-second text with the same
                // unit used when they were parsed on save.
                textBoxDatBerN.Text = Global.WinkelToString(Datums[dat].bereich[0], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxDatBerO.Text = Global.WinkelToString(Datums[dat].bereich[1], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxDatBerS.Text = Global.WinkelToString(Datums[dat].bereich[2], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxDatBerW.Text = Global.WinkelToString(Datums[dat].bereich[3], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxdx.Text = Datums[dat].dx.ToString(Global.nFEn);
                textBoxdy.Text = Datums[dat].dy.ToString(Global.nFEn);
                textBoxdz.Text = Datums[dat].dz.ToString(Global.nFEn);
                // This reverses the save conversion: radians × 3600 ÷ (π/180) gives arc seconds
                // again, so 4.8481e-6 shows as about 1.
                textBoxrx.Text = (Datums[dat].rx * 3600 / 0.017453292519943295).ToString(Global.nFEn);
                textBoxry.Text = (Datums[dat].ry * 3600 / 0.017453292519943295).ToString(Global.nFEn);
                textBoxrz.Text = (Datums[dat].rz * 3600 / 0.017453292519943295).ToString(Global.nFEn);
                // The scale factor is shown in parts per million again.
                textBoxm.Text = (Datums[dat].m * 1000000).ToString(Global.nFEn);
                checkBoxDatDeak.Checked = Datumdeakt[dat];
            }
        }
        /// <summary>
        /// Deletes an ellipsoid by the name in the edit box. The protected name, unknown names and
        /// any ellipsoid still referenced by a datum are refused.
        /// </summary>
        private void buttonEllLoe_Click(object sender, EventArgs e)
        {
            string ell = textBoxEllName.Text.Trim();
            if (ell == "")
            {
                MessageBox.Show("Fehler: Name eingeben");
                return;
            }
            // This name can be neither deleted nor overwritten, as enforced in the save handler.
            if (ell == "GRS1980(WGS84)")
            {
                MessageBox.Show("Fehler: Dieses Ellipsoid darf nicht gelöscht werden.");
                return;
            }
            // Only an exact match of the trimmed name counts.
            int pos = Ellipsoidnamen.IndexOf(ell);
            if (pos==-1)
            {
                MessageBox.Show("Fehler: Ellipsoid nicht vorhanden");
                return;
            }
            // Datums hold the ellipsoid's ID. Deleting a referenced ellipsoid would leave that
            // datum pointing at an ID that no longer exists.
            for (int i = 0; i < Datums.Count; i++)
            {
                if (Datums[i].Ellipsoid == Ellipsoide[pos].ID)
                {
                    MessageBox.Show("Ellipsoid kann nicht gelöscht werden wird in Datum " + Datumnamen[i] + " verwendet!");
                    return;
                }
            }
            // All three parallel lists lose the same index, which keeps them aligned. The file is
            // then rewritten and the combo boxes rebuilt.
            Ellipsoiddeakt.RemoveAt(pos);
            Ellipsoide.RemoveAt(pos);
            Ellipsoidnamen.RemoveAt(pos);
            EllipsoideSetAll();
            EllipsoideLoad();
            MessageBox.Show("Ellipsoid gelöscht.");
        }
        #endregion
        #region Projiziert
        /// <summary>
        /// Adjusts the projected tab to the chosen projection type. It sets which flag check boxes
        /// may be used and rebuilds one label/text box pair per parameter. The label texts are used
        /// later to decide how each value is parsed and shown.
        /// </summary>
        private void comboBoxProTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (transverse Mercator) allows MGRS, Universal and Zone but no south flag.
            // Index 7 (polar) allows all four. Every other type clears and disables them.
            if (comboBoxProTyp.SelectedIndex == 0)
            {
                checkBoxMGRS.Enabled = true;
                checkBoxUni.Enabled = true;
                checkBoxSued.Enabled = false;
                checkBoxSued.Checked = false;
                checkBoxZone.Enabled = true;
            }
            else if (comboBoxProTyp.SelectedIndex == 7)
            {
                checkBoxMGRS.Enabled = true;
                checkBoxUni.Enabled = true;
                checkBoxSued.Enabled = true;
                checkBoxZone.Enabled = true;
            }
            else
            {
                checkBoxMGRS.Enabled = false;
                checkBoxMGRS.Checked = false;
                checkBoxUni.Enabled = false;
                checkBoxUni.Checked = false;
                checkBoxSued.Enabled = false;
                checkBoxSued.Checked = false;
                checkBoxZone.Enabled = false;
                checkBoxZone.Checked = false;
            }
            // A label's ending picks the parse rule in the save and load handlers. "GMS" means a
            // degree-minute-second angle, where "x" stands for no value. "(GMS)" means a number or
            // an angle depending on the first parameter. "gms" means an angle stored scaled by
            // 180/π. Anything else is a plain number.
            string[] label;
            // For index 5, the first field says how many standard parallels are used. With the
            // value 1, the following "(GMS)" fields hold false easting and northing as plain
            // numbers; with any other value they hold parallels as angles.
            switch (comboBoxProTyp.SelectedIndex)
            {
                case 0:
                    label = new string[] { "Breite0 GMS", "Länge0 x/GMS", "falseEasting", "falseNorthing", "Maßstab", "1.Meridian gms", "Zonenbrei. °", "Zon /", "Zon +" } ;
                    break;
                case 1:
                case 2:
                case 3:
                case 7:
                    label = new string[] { "Breite0 GMS", "Länge0 GMS", "falseEasting", "falseNorthing" };
                    break;
                case 4:
                    label = new string[] { "Breite0 GMS", "Länge0 GMS", "Standpara GMS", "Azimut GMS", "falseEasting", "falseNorthing", "Maßstab" };
                    break;
                case 5:
                    label = new string[] { "1 / 2 parall?", "Breite0 GMS", "Länge0 GMS", "fE / parall1(GMS)", "fN / parall2(GMS)", "Maßstab / fE", "_ / fN" };
                    break;
                case 6:
                    label= new string[] { "Breite0 GMS", "Länge0 GMS","falseEasting","falseNorthing", "Maßstab" };
                    break;
                default:
                    label= new string[] { "" };
                    break;
            }
            // The old dynamic controls are removed from the page and disposed before the lists
            // are cleared, otherwise they would stay visible and keep their window handles.
            foreach (Label l in Prolabel)
            { this.tabPagePro.Controls.Remove(l); l.Dispose(); }
            foreach (TextBox t in ProTextbox)
            { this.tabPagePro.Controls.Remove(t); t.Dispose(); }
            Prolabel.Clear();
            ProTextbox.Clear();
            // One pair is created per label. Index -1 or an unknown index falls through to the
            // default, which makes a single pair with an empty label.
            for (int i = 0; i < label.Length; i++)
            {
                Label l = new Label();
                // Rows are 42 pixels apart below the fixed controls. For example, row 2 has its
                // label at y = 137 + 84 = 221 and its text box one pixel higher.
                l.Location = new System.Drawing.Point(0, 137 + i * 42);
                l.Size = new System.Drawing.Size(200, 40);
                l.Text = label[i];
                this.tabPagePro.Controls.Add(l);
                Prolabel.Add(l);
                TextBox t = new TextBox();
                t.ContextMenu = this.contextMenuBearb;
                t.Location = new System.Drawing.Point(206, 136 + i * 42);
                t.Size = new System.Drawing.Size(200, 41);
                // The dynamic boxes get tab indices 32 and up, so they come after the designer
                // controls on this tab. They use the same context menu and focus handlers as the
                // other text boxes.
                t.TabIndex = 32 + i;
                t.LostFocus += new System.EventHandler(this.textBox_LostFocus);
                t.GotFocus += new System.EventHandler(this.textBox_GotFocus);
                this.tabPagePro.Controls.Add(t);
                ProTextbox.Add(t);
            }
        }
        /// <summary>
        /// With Zone checked, the first designation field is shown. Unchecking hides it and clears
        /// its text, so a hidden value is never saved.
        /// </summary>
        private void checkBoxZone_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxZone.Checked)
                textBoxBez1.Visible = true;
            else
            {
                textBoxBez1.Visible = false;
                textBoxBez1.Text = "";
            }
        }
        /// <summary>
        /// "Keine Position" hides and clears the second and third designation fields.
        /// </summary>
        private void checkBoxNoPos_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxNoPos.Checked)
            {
                textBoxBez2.Visible = false;
                textBoxBez3.Visible = false;
                textBoxBez2.Text = "";
                textBoxBez3.Text = "";
            }
            else
            {
                textBoxBez2.Visible = true;
                textBoxBez3.Visible = true;
            }
        }
        /// <summary>
        /// "Keine Höhe" hides and clears the fourth designation field.
        /// </summary>
        private void checkBoxNoHoehe_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxNoHoehe.Checked)
            {
                textBoxBez4.Visible = false;
                textBoxBez4.Text = "";
            }
            else
                textBoxBez4.Visible = true;
        }
        /// <summary>
        /// MGRS forces Universal on and locks it, which in turn forces Zone on through
        /// checkBoxUni_CheckStateChanged and shows the first designation field. Only with MGRS can
        /// "Keine Position" be used.
        /// </summary>
        private void checkBoxMGRS_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxMGRS.Checked)
            {
                checkBoxUni.Checked = true;
                checkBoxUni.Enabled = false;
                checkBoxNoPos.Enabled = true;
            }
            else
            {
                checkBoxUni.Enabled = true;
                checkBoxNoPos.Checked = false;
                checkBoxNoPos.Enabled = false;
            }
        }
        /// <summary>
        /// Universal forces Zone on and locks it. Unchecking only unlocks Zone; it stays checked
        /// until the user clears it.
        /// </summary>
        private void checkBoxUni_CheckStateChanged(object sender, EventArgs e)
        {
            if(checkBoxUni.Checked)
            {
                checkBoxZone.Checked = true;
                checkBoxZone.Enabled = false;
            }
            else
                checkBoxZone.Enabled = true;
        }
        #endregion
        #region Position
        /// <summary>
        /// Matches the shared system controls to the chosen sub-tab. Index 4 (Trans) locks almost
        /// everything, because that tab holds nothing editable here. The other tabs unlock name,
        /// datum and area, then set the flag boxes per type.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the Trans tab every flag is also cleared, so a save from here carries no stale
            // flags.
            if (tabControl2.SelectedIndex == 4)
            {
                checkBoxZone.Enabled = false;
                checkBoxZone.Checked = false;
                checkBoxNoPos.Enabled = false;
                checkBoxNoPos.Checked = false;
                checkBoxNoHoehe.Enabled = false;
                checkBoxNoHoehe.Checked = false;
                checkBoxSwitch.Enabled = false;
                checkBoxSwitch.Checked = false;
                textBoxBez2.Enabled = false;
                textBoxBez3.Enabled = false;
                textBoxBez4.Enabled = false;
                comboBoxPosDat.Enabled = false;
                textBoxPosBerN.Enabled = false;
                textBoxPosBerO.Enabled = false;
                textBoxPosBerS.Enabled = false;
                textBoxPosBerW.Enabled = false;
                textBoxPosName.Enabled = false;
            }
            else
            {
                // Every tab except Trans uses name, datum and area.
                comboBoxPosDat.Enabled = true;
                textBoxPosBerN.Enabled = true;
                textBoxPosBerO.Enabled = true;
                textBoxPosBerS.Enabled = true;
                textBoxPosBerW.Enabled = true;
                textBoxPosName.Enabled = true;
                buttonPosSpei.Enabled = true;
                // Tabs 1 and 2 (geodetic, projected) allow the no-height and switch flags. Tab 3
                // (local) locks all flags and designations, and tab 0 allows only the
                // designations. Zone and "Keine Position" are cleared here on every tab; the unit
                // and projection handlers can re-enable them afterwards.
                switch (tabControl2.SelectedIndex)
                {
                    case 1:
                    case 2:
                        checkBoxZone.Enabled = false;
                        checkBoxZone.Checked = false;
                        checkBoxNoPos.Enabled = false;
                        checkBoxNoPos.Checked = false;
                        checkBoxNoHoehe.Enabled = true;
                        checkBoxSwitch.Enabled = true;
                        textBoxBez2.Enabled = true;
                        textBoxBez3.Enabled = true;
                        textBoxBez4.Enabled = true;
                        break;
                    case 3:
                        checkBoxZone.Enabled = false;
                        checkBoxZone.Checked = false;
                        checkBoxNoPos.Enabled = false;
                        checkBoxNoPos.Checked = false;
                        checkBoxNoHoehe.Enabled = false;
                        checkBoxNoHoehe.Checked = false;
                        checkBoxSwitch.Enabled = false;
                        checkBoxSwitch.Checked = false;
                        textBoxBez2.Enabled = false;
                        textBoxBez3.Enabled = false;
                        textBoxBez4.Enabled = false;
                        break;
                    default:
                        checkBoxZone.Enabled = false;
                        checkBoxZone.Checked = false;
                        checkBoxNoPos.Enabled = false;
                        checkBoxNoPos.Checked = false;
                        checkBoxNoHoehe.Enabled = false;
                        checkBoxNoHoehe.Checked = false;
                        checkBoxSwitch.Enabled = false;
                        checkBoxSwitch.Checked = false;
                        textBoxBez2.Enabled = true;
                        textBoxBez3.Enabled = true;
                        textBoxBez4.Enabled = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Types above 0 work with distances and angles, so an angle unit is needed. "x y h" has
        /// none, and its selection is reset to -1.
        /// </summary>
        private void comboBoxLokTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxLokTyp.SelectedIndex > 0)
                comboBoxLokWiEin.Enabled = true;
            else
            {
                comboBoxLokWiEin.Enabled = false;
                comboBoxLokWiEin.SelectedIndex = -1;
            }
            // Default axis names are written into the designation fields, and the user can edit
            // them before saving.
            switch (comboBoxLokTyp.SelectedIndex)
            {
                case 0:
                    textBoxBez2.Text = "x";
                    textBoxBez3.Text = "y";
                    textBoxBez4.Text = "h";
                    break;
                case 1:
                    textBoxBez2.Text = "SD";
                    textBoxBez3.Text = "Hz";
                    textBoxBez4.Text = "V";
                    break;
                case 2:
                    textBoxBez2.Text = "SD";
                    textBoxBez3.Text = "Hz";
                    textBoxBez4.Text = "h";
                    break;
                case 3:
                    textBoxBez2.Text = "HD";
                    textBoxBez3.Text = "Hz";
                    textBoxBez4.Text = "h";
                    break;
            }
        }
        /// <summary>
        /// Unit indices 1 and 2 (degrees-minutes and degrees-minutes-seconds) need a separator and
        /// allow the sign-after-value flag. Index 5 (Georef) allows Zone and no-position instead.
        /// The other units use neither Zone nor separator.
        /// </summary>
        private void comboBoxGeodEin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxGeodEin.SelectedIndex == 1 || comboBoxGeodEin.SelectedIndex == 2)
            {
                comboBoxTrenn.Enabled = true;
                checkBoxWK.Enabled = true;
                checkBoxZone.Enabled = false;
                checkBoxZone.Checked = false;
                checkBoxNoPos.Enabled = false;
                checkBoxNoPos.Checked = false;
            }
            else if (comboBoxGeodEin.SelectedIndex == 5)
            {
                checkBoxZone.Enabled = true;
                checkBoxNoPos.Enabled = true;
                comboBoxTrenn.Enabled = false;
                comboBoxTrenn.SelectedIndex = -1;
                checkBoxWK.Enabled = false;
                checkBoxWK.Checked = false;
            }
            else
            {
                comboBoxTrenn.Enabled = false;
                comboBoxTrenn.SelectedIndex = -1;
                checkBoxZone.Enabled = false;
                checkBoxZone.Checked = false;
                checkBoxNoPos.Enabled = false;
                checkBoxNoPos.Checked = false;
                checkBoxWK.Enabled = true;
            }
        }
        /// <summary>
        /// Fills the system form from a stored record. Typ &amp; 7 selects the tab: 0 geocentric, 1
        /// geodetic, 2 projected or local, 4 Trans.
        /// </summary>
        private void comboBoxPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loading sets several SelectedIndex and Checked values, which fire the handlers
            // above. The flag check boxes are set last, after those handlers, so what they clear
            // is overwritten by the stored flags.
            int pos = comboBoxPos.SelectedIndex;
            if (pos > -1)
            {
                textBoxPosName.Text = Positionnamen[pos];
                // int.MaxValue marks "no datum" and maps to the "keins" entry at index 0. A stored
                // datum ID maps to its list index plus one.
                if (Positionen[pos].Datum == int.MaxValue)
                    comboBoxPosDat.SelectedIndex = 0;
                else
                {
                    for (int i = 0; i < Datums.Count; i++)
                    {
                        if (Datums[i].ID == Positionen[pos].Datum)
                        {
                            comboBoxPosDat.SelectedIndex = i + 1;
                            break;
                        }
                    }
                }
                // The area is shown in the same degree-minute-second form the save handler parses
                // back.
                textBoxPosBerN.Text = Global.WinkelToString(Positionen[pos].bereich[0], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxPosBerO.Text = Global.WinkelToString(Positionen[pos].bereich[1], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxPosBerS.Text = Global.WinkelToString(Positionen[pos].bereich[2], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxPosBerW.Text = Global.WinkelToString(Positionen[pos].bereich[3], -1, 6400000, GeodEinheit.GradMinSek, false, true, false);
                textBoxBez1.Text = Positionen[pos].Bezeichnungen[0];
                textBoxBez2.Text = Positionen[pos].Bezeichnungen[1];
                textBoxBez3.Text = Positionen[pos].Bezeichnungen[2];
                textBoxBez4.Text = Positionen[pos].Bezeichnungen[3];
                // Setting tabControl2.SelectedIndex runs tabControl2_SelectedIndexChanged, which
                // enables the controls for that tab before its fields are filled.
                switch (((int)Positionen[pos].Typ & 7))
                {
                    case 0:
                        tabControl2.SelectedIndex = 0;
                        textBoxGeozEin.Text = Positionen[pos].Parameter[0].ToString(Global.nFEn);
                        break;
                    case 1:
                        tabControl2.SelectedIndex = 1;
                        GeodEinheit g;
                        // For geodetic systems, Parameter[0] holds the format flags as a number.
                        // Bits & 31 give the unit, bits & 7680 give the separator, the NOSW and
                        // NESW bits the sign, and the WertKenn bit is tested on its own.
                        g = (GeodEinheit)((int)Positionen[pos].Parameter[0] & 31);
                        switch (g)
                        {
                            case GeodEinheit.GradMin:
                                comboBoxGeodEin.SelectedIndex = 1;
                                break;
                            case GeodEinheit.GradMinSek:
                                comboBoxGeodEin.SelectedIndex = 2;
                                break;
                            case GeodEinheit.Rad:
                                comboBoxGeodEin.SelectedIndex = 3;
                                break;
                            case GeodEinheit.Gon:
                                comboBoxGeodEin.SelectedIndex = 4;
                                break;
                            case GeodEinheit.Georef:
                                comboBoxGeodEin.SelectedIndex = 5;
                                break;
                            default:
                                comboBoxGeodEin.SelectedIndex = 0;
                                break;
                        }
                        // The separator bits are masked out and matched against the four separator
                        // values. Anything else, including no bits, selects index 0.
                        g = (GeodEinheit)((int)Positionen[pos].Parameter[0] & 7680);
                        switch (g)
                        {
                            case GeodEinheit.Einheit:
                                comboBoxTrenn.SelectedIndex = 1;
                                break;
                            case GeodEinheit.Zusammen:
                                comboBoxTrenn.SelectedIndex = 2;
                                break;
                            case GeodEinheit.Doppelpkt:
                                comboBoxTrenn.SelectedIndex = 3;
                                break;
                            case GeodEinheit.Slash:
                                comboBoxTrenn.SelectedIndex = 4;
                                break;
                            default:
                                comboBoxTrenn.SelectedIndex = 0;
                                break;

                        }
                        // Exact mask comparison: the check box is on only if every bit of WertKenn
                        // is present.
                        checkBoxWK.Checked = ((int)Positionen[pos].Parameter[0] & (int)GeodEinheit.WertKenn) == (int)GeodEinheit.WertKenn;
                        // NOSW is tested before NESW. A value with both bits shows as NOSW, and a
                        // value with neither shows as "Minus".
                        comboBoxKenn.SelectedIndex = ((int)Positionen[pos].Parameter[0] & (int)GeodEinheit.NOSW) != 0 ? 1 : ((int)Positionen[pos].Parameter[0] & (int)GeodEinheit.NESW) != 0 ? 2 : 0;
                        textBoxNullmer.Text = Global.WinkelToString(Positionen[pos].Parameter[1], 5, 6400000, GeodEinheit.GradMinSek, false, true, false);
                        break;
                    case 2:
                        // Local systems also carry a LokalKart bit in the same type group as
                        // projected ones. Without this test they would be shown on the projected
                        // tab.
                        if (((int)Positionen[pos].Typ & (int)PosTyp.LokalKart) == (int)PosTyp.LokalKart)
                        {
                            tabControl2.SelectedIndex = 3;
                            // Only the measurement-type bits are kept. None of them set means "x y
                            // h" (index 0).
                            PosTyp ptmp = Positionen[pos].Typ & (PosTyp.SdHzV | PosTyp.SdHzh | PosTyp.HdHzh);
                            switch (ptmp)
                            {
                                case PosTyp.SdHzV:
                                    comboBoxLokTyp.SelectedIndex = 1;
                                    break;
                                case PosTyp.SdHzh:
                                    comboBoxLokTyp.SelectedIndex = 2;
                                    break;
                                case PosTyp.HdHzh:
                                    comboBoxLokTyp.SelectedIndex = 3;
                                    break;
                                default:
                                    comboBoxLokTyp.SelectedIndex = 0;
                                    break;
                            }
                            // NaN in Parameter[0] is what the save handler writes for "x y h",
                            // which has no angle unit, so the unit combo is left empty.
                            if (double.IsNaN(Positionen[pos].Parameter[0]))
                                comboBoxLokWiEin.SelectedIndex = -1;
                            else
                            {
                                GeodEinheit temp = (GeodEinheit)((int)Positionen[pos].Parameter[0] & 0x7F);
                                switch (temp)
                                {
                                    case GeodEinheit.GradMin:
                                        comboBoxLokWiEin.SelectedIndex = 1;
                                        break;
                                    case GeodEinheit.GradMinSek:
                                        comboBoxLokWiEin.SelectedIndex = 2;
                                        break;
                                    case GeodEinheit.Rad:
                                        comboBoxLokWiEin.SelectedIndex = 3;
                                        break;
                                    case GeodEinheit.Gon:
                                        comboBoxLokWiEin.SelectedIndex = 4;
                                        break;
                                    case GeodEinheit.Mil:
                                        comboBoxLokWiEin.SelectedIndex = 5;
                                        break;
                                    case GeodEinheit.Kompass:
                                        comboBoxLokWiEin.SelectedIndex = 6;
                                        break;
                                    default:
                                        comboBoxLokWiEin.SelectedIndex = 0;
                                        break;
                                }
                            }
                            // Parameters 1 to 7 are unit, X0, Y0, Z0, L0, B0 and azimuth, in the
                            // order the save handler appends them.
                            textBoxLokEin.Text = Positionen[pos].Parameter[1].ToString(Global.nFEn);
                            textBoxLokX.Text = Positionen[pos].Parameter[2].ToString(Global.nFEn);
                            textBoxLokY.Text = Positionen[pos].Parameter[3].ToString(Global.nFEn);
                            textBoxLokZ.Text = Positionen[pos].Parameter[4].ToString(Global.nFEn);
                            textBoxLokL.Text = Global.WinkelToString(Positionen[pos].Parameter[5], 5, 6400000, GeodEinheit.GradMinSek, false, true, false);
                            textBoxLokB.Text = Global.WinkelToString(Positionen[pos].Parameter[6], 5, 6400000, GeodEinheit.GradMinSek, false, true, false);
                            textBoxLokAzi.Text = Global.WinkelToString(Positionen[pos].Parameter[7], 5, 6400000, GeodEinheit.GradMinSek, true, true, false);
                        }
                        else
                        {
                            // Setting comboBoxProTyp below runs its handler, which rebuilds
                            // Prolabel and ProTextbox for this type. The loop further down depends
                            // on those controls existing.
                            tabControl2.SelectedIndex = 2;
                            // Only the projection-type bits are kept for the switch. If none
                            // match, comboBoxProTyp keeps its previous selection.
                            switch (Positionen[pos].Typ & (PosTyp.Transverse_Merca | PosTyp.Cassini_Soldner | PosTyp.Lamb_Az_Equ_Area | PosTyp.Swissgrid | PosTyp.Krovak_occ | PosTyp.Lamb_Conf_Coni | PosTyp.Obliqu_Stereogra | PosTyp.Polar_Stereogra))
                            {
                                case PosTyp.Transverse_Merca:
                                    comboBoxProTyp.SelectedIndex = 0;
                                    break;
                                case PosTyp.Cassini_Soldner:
                                    comboBoxProTyp.SelectedIndex = 1;
                                    break;
                                case PosTyp.Lamb_Az_Equ_Area:
                                    comboBoxProTyp.SelectedIndex = 2;
                                    break;
                                case PosTyp.Swissgrid:
                                    comboBoxProTyp.SelectedIndex = 3;
                                    break;
                                case PosTyp.Krovak_occ:
                                    comboBoxProTyp.SelectedIndex = 4;
                                    break;
                                case PosTyp.Lamb_Conf_Coni:
                                    comboBoxProTyp.SelectedIndex = 5;
                                    break;
                                case PosTyp.Obliqu_Stereogra:
                                    comboBoxProTyp.SelectedIndex = 6;
                                    break;
                                case PosTyp.Polar_Stereogra:
                                    comboBoxProTyp.SelectedIndex = 7;
                                    break;
                            }
                            // MGRS is applied before Universal. Its handler forces Universal on,
                            // and the next line then sets Universal from the stored bit.
                            checkBoxMGRS.Checked = ((int)Positionen[pos].Typ & (int)PosTyp.MGRS) == (int)PosTyp.MGRS;
                            checkBoxUni.Checked = ((int)Positionen[pos].Typ & (int)PosTyp.Universal) == (int)PosTyp.Universal;
                            checkBoxSued.Checked = ((int)Positionen[pos].Typ & (int)PosTyp.Südhalbkugel) == (int)PosTyp.Südhalbkugel;
                            // Parameter[0] is the length unit. Parameter[i] for i ≥ 1 belongs to
                            // dynamic row i − 1.
                            textBoxProEin.Text = Positionen[pos].Parameter[0].ToString(Global.nFEn);
                            for (int i = 1; i < Positionen[pos].Parameter.Length; i++)
                            {
                                // The display rules mirror the save handler. "GMS" fields show NaN
                                // as "x". "(GMS)" fields are plain numbers when Parameter[1] is 1
                                // and angles otherwise. "gms" fields are multiplied by π/180
                                // before formatting, the reverse of the division on save.
                                if (Prolabel[i - 1].Text.EndsWith("GMS"))
                                {
                                    if (double.IsNaN(Positionen[pos].Parameter[i]))
                                        ProTextbox[i - 1].Text = "x";
                                    else
                                        ProTextbox[i - 1].Text = Global.WinkelToString(Positionen[pos].Parameter[i], 5, 6400000, GeodEinheit.GradMinSek, false, true, false);
                                }
                                else if (Prolabel[i - 1].Text.EndsWith("(GMS)"))
                                    if (Positionen[pos].Parameter[1] == 1)
                                        ProTextbox[i - 1].Text = Positionen[pos].Parameter[i].ToString(Global.nFEn);
                                    else
                                        ProTextbox[i - 1].Text = Global.WinkelToString(Positionen[pos].Parameter[i], 5, 6400000, GeodEinheit.GradMinSek, false, true, false);
                                else if (Prolabel[i - 1].Text.EndsWith("gms"))
                                    ProTextbox[i - 1].Text = Global.WinkelToString(Positionen[pos].Parameter[i] * 0.017453292519943295, 5, 6400000, GeodEinheit.GradMinSek, false, true, false);
                                else
                                    ProTextbox[i - 1].Text = Positionen[pos].Parameter[i].ToString(Global.nFEn);
                            }
                        }
                        break;
                    case 4:
                        tabControl2.SelectedIndex = 4;
                        break;
                }
                // Set after all per-tab handlers have run, so these stored flags are what remains
                // visible.
                checkBoxZone.Checked = ((int)Positionen[pos].Typ & (int)PosTyp.Zone) == (int)PosTyp.Zone;
                checkBoxNoHoehe.Checked = ((int)Positionen[pos].Typ & (int)PosTyp.no_hZ) == (int)PosTyp.no_hZ;
                checkBoxNoPos.Checked = ((int)Positionen[pos].Typ & (int)PosTyp.no_Pos) == (int)PosTyp.no_Pos;
                checkBoxSwitch.Checked = ((int)Positionen[pos].Typ & (int)PosTyp.LNY_BEX) == (int)PosTyp.LNY_BEX;
                checkBoxPosDeak.Checked = Positiondeakt[pos];
            }
        }
        /// <summary>
        /// Builds a system record from the current sub-tab and saves it by name. Typ collects the
        /// flag bits, and Parameter is a list of doubles whose layout depends on the tab. Loading
        /// must decode both in the same way.
        /// </summary>
        private void buttonPosSpei_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBoxPosName.Text.Trim() == "")
                {
                    MessageBox.Show("Fehler: Name eingeben");
                    return;
                }
                // If the selected datum name is not found, pos.Datum keeps its default value.
                position pos = new position();
                //datum
                if (comboBoxPosDat.SelectedIndex < 1)
                    pos.Datum = int.MaxValue;
                else
                {
                    for (int i = 0; i < Datums.Count; i++)
                    {
                        if (comboBoxPosDat.SelectedItem.ToString() == Datumnamen[i])
                        {
                            pos.Datum = Datums[i].ID;
                            break;
                        }
                    }
                }
                //bereich
                pos.bereich = new float[4];
                // The area uses the same N, O, S, W order and degree-minute-second parse as the
                // datum area.
                pos.bereich[0] = (float)Global.WinkelParse(textBoxPosBerN.Text, GeodEinheit.GradMinSek);
                pos.bereich[1] = (float)Global.WinkelParse(textBoxPosBerO.Text, GeodEinheit.GradMinSek);
                pos.bereich[2] = (float)Global.WinkelParse(textBoxPosBerS.Text, GeodEinheit.GradMinSek);
                pos.bereich[3] = (float)Global.WinkelParse(textBoxPosBerW.Text, GeodEinheit.GradMinSek);
                //pos Typ
                pos.Typ = 0;
                if (checkBoxNoHoehe.Checked)
                    pos.Typ |= PosTyp.no_hZ;
                if (checkBoxNoPos.Checked)
                    pos.Typ |= PosTyp.no_Pos;
                if (checkBoxSwitch.Checked)
                    pos.Typ |= PosTyp.LNY_BEX;
                if (checkBoxZone.Checked)
                    pos.Typ |= PosTyp.Zone;
                //Bezeichnung
                pos.Bezeichnungen = new string[4];
                // All four designations are stored, even hidden ones; the check box handlers clear
                // a field when they hide it.
                pos.Bezeichnungen[0] = textBoxBez1.Text.Trim();
                pos.Bezeichnungen[1] = textBoxBez2.Text.Trim();
                pos.Bezeichnungen[2] = textBoxBez3.Text.Trim();
                pos.Bezeichnungen[3] = textBoxBez4.Text.Trim();
                //parameter
                List<double> tmp = new List<double>();
                // Set for the Trans tab and for the protected "Grad" name. An existing record then
                // keeps its data and only its flag is saved, and a new name ends in the throw.
                bool noneditable = false;
                // The sub-tab index, not the stored type, decides which parameter layout is
                // written.
                switch (tabControl2.SelectedIndex)
                {
                    // Geocentric systems store no type bits and one parameter, the unit.
                    case 0:
                        pos.Typ = 0;
                        tmp.Add(Global.Parse(textBoxGeozEin.Text));
                        break;
                    // Geodetic systems store two parameters. Parameter[0] packs the display format
                    // into one number: sign-after-value flag, sign style, separator and unit.
                    // Parameter[1] is the prime meridian angle.
                    case 1:
                        pos.Typ |= PosTyp.Geodaet;
                        GeodEinheit temp = 0;
                        if (checkBoxWK.Checked)
                            temp |= GeodEinheit.WertKenn;
                        switch (comboBoxKenn.SelectedIndex)
                        {
                            case 1:
                                temp |= GeodEinheit.NOSW;
                                break;
                            case 2:
                                temp |= GeodEinheit.NESW;
                                break;
                        }
                        switch (comboBoxTrenn.SelectedIndex)
                        {
                            case 1:
                                temp |= GeodEinheit.Einheit;
                                break;
                            case 2:
                                temp |= GeodEinheit.Zusammen;
                                break;
                            case 3:
                                temp |= GeodEinheit.Doppelpkt;
                                break;
                            case 4:
                                temp |= GeodEinheit.Slash;
                                break;
                        }
                        switch (comboBoxGeodEin.SelectedIndex)
                        {
                            case 1:
                                temp |= GeodEinheit.GradMin;
                                break;
                            case 2:
                                temp |= GeodEinheit.GradMinSek;
                                break;
                            case 3:
                                temp |= GeodEinheit.Rad;
                                break;
                            case 4:
                                temp |= GeodEinheit.Gon;
                                break;
                            // Georef replaces temp entirely, dropping the flag, sign and separator
                            // bits set above.
                            case 5:
                                temp = GeodEinheit.Georef;
                                break;
                            default:
                                temp |= GeodEinheit.Grad;
                                break;
                        }
                        tmp.Add((double)temp);
                        tmp.Add(Global.WinkelParse(textBoxNullmer.Text, GeodEinheit.GradMinSek));
                        break;
                    // Projected systems store the unit followed by one value per dynamic row,
                    // parsed by the label ending.
                    case 2:
                        pos.Typ |= PosTyp.Projiziert;
                        // The message returns without saving.
                        if (comboBoxProTyp.SelectedIndex == -1)
                        {
                            MessageBox.Show("Fehler: Projiziert, Typ auswählen.");
                            return;
                        }
                        switch (comboBoxProTyp.SelectedIndex)
                        {
                            case 0:
                                pos.Typ |= PosTyp.Transverse_Merca;
                                break;
                            case 1:
                                pos.Typ |= PosTyp.Cassini_Soldner;
                                break;
                            case 2:
                                pos.Typ |= PosTyp.Lamb_Az_Equ_Area;
                                break;
                            case 3:
                                pos.Typ |= PosTyp.Swissgrid;
                                break;
                            case 4:
                                pos.Typ |= PosTyp.Krovak_occ;
                                break;
                            case 5:
                                pos.Typ |= PosTyp.Lamb_Conf_Coni;
                                break;
                            case 6:
                                pos.Typ |= PosTyp.Obliqu_Stereogra;
                                break;
                            case 7:
                                pos.Typ |= PosTyp.Polar_Stereogra;
                                break;
                        }
                        if (checkBoxMGRS.Checked)
                            pos.Typ |= PosTyp.MGRS;
                        if (checkBoxUni.Checked)
                            pos.Typ |= PosTyp.Universal;
                        if (checkBoxSued.Checked)
                            pos.Typ |= PosTyp.Südhalbkugel;
                        tmp.Add(Global.Parse(textBoxProEin.Text));
                        // tmp[0] already holds the unit, so tmp[1] is the first dynamic field. The
                        // "(GMS)" rule tests that value: for Lambert conic conformal, 1 means the
                        // later "(GMS)" fields are plain numbers.
                        for (int i = 0; i < Prolabel.Count; i++)
                        {
                            // "GMS" fields accept "x" as an empty value and store NaN, which the
                            // load handler shows as "x" again. "gms" fields are divided by π/180
                            // after parsing, and the load handler multiplies by the same factor.
                            if (Prolabel[i].Text.EndsWith("GMS"))
                            {
                                if (ProTextbox[i].Text.Trim() == "x")
                                    tmp.Add(double.NaN);
                                else
                                    tmp.Add(Global.WinkelParse(ProTextbox[i].Text, GeodEinheit.GradMinSek));
                            }
                            else if (Prolabel[i].Text.EndsWith("(GMS)"))
                                if (tmp[1] == 1)
                                    tmp.Add(Global.Parse(ProTextbox[i].Text));
                                else
                                    tmp.Add(Global.WinkelParse(ProTextbox[i].Text, GeodEinheit.GradMinSek));
                            else if (Prolabel[i].Text.EndsWith("gms"))
                                tmp.Add(Global.WinkelParse(ProTextbox[i].Text, GeodEinheit.GradMinSek) / 0.017453292519943295);
                            else
                                tmp.Add(Global.Parse(ProTextbox[i].Text));
                        }
                        break;
                    // Local systems store eight parameters: the angle unit (NaN for "x y h"), the
                    // length unit, X0, Y0, Z0, L0, B0 and the azimuth.
                    case 3:
                        // Assigning here drops the shared flag bits. LokalKart together with
                        // Projiziert is how the load handler tells a local system from a projected
                        // one.
                        pos.Typ = PosTyp.LokalKart | PosTyp.Projiziert;
                        bool yhz = false;
                        switch (comboBoxLokTyp.SelectedIndex)
                        {
                            case 1:
                                pos.Typ |= PosTyp.SdHzV;
                                yhz = true;
                                break;
                            case 2:
                                pos.Typ |= PosTyp.SdHzh;
                                yhz = true;
                                break;
                            case 3:
                                pos.Typ |= PosTyp.HdHzh;
                                yhz = true;
                                break;
                        }
                        // Only the distance/angle types need an angle unit. "x y h" stores NaN
                        // instead, keeping the parameter positions fixed.
                        if (yhz)
                        {
                            GeodEinheit g;
                            switch (comboBoxLokWiEin.SelectedIndex)
                            {
                                case 1:
                                    g = GeodEinheit.GradMin;
                                    break;
                                case 2:
                                    g = GeodEinheit.GradMinSek;
                                    break;
                                case 3:
                                    g = GeodEinheit.Rad;
                                    break;
                                case 4:
                                    g = GeodEinheit.Gon;
                                    break;
                                case 5:
                                    g = GeodEinheit.Mil;
                                    break;
                                case 6:
                                    g = GeodEinheit.Kompass;
                                    break;
                                default:
                                    g = GeodEinheit.Grad;
                                    break;
                            }
                            tmp.Add((double)g);
                        }
                        else
                            tmp.Add(double.NaN);
                        tmp.Add(Global.Parse(textBoxLokEin.Text));
                        tmp.Add(Global.Parse(textBoxLokX.Text));
                        tmp.Add(Global.Parse(textBoxLokY.Text));
                        tmp.Add(Global.Parse(textBoxLokZ.Text));
                        tmp.Add(Global.WinkelParse(textBoxLokL.Text, GeodEinheit.GradMinSek));
                        tmp.Add(Global.WinkelParse(textBoxLokB.Text, GeodEinheit.GradMinSek));
                        tmp.Add(Global.WinkelParse(textBoxLokAzi.Text, GeodEinheit.GradMinSek));

                        break;
                    // Index 4 (Trans) and any other index write no parameters.
                    default:
                        noneditable = true;
                        break;
                }
                // The protected system name may only have its deactivation flag changed.
                if(textBoxPosName.Text.Trim()=="Grad")
                    noneditable = true;
                // The parameter list becomes the array whose length PositionenSetAll encodes in
                // the record's byte count.
                pos.Parameter = tmp.ToArray();
                string s;
                // Updating by name keeps the list position and the ID that other systems may refer
                // to.
                if (Positionnamen.Contains(textBoxPosName.Text.Trim()))
                {
                    int i = Positionnamen.IndexOf(textBoxPosName.Text.Trim());
                    // The old ID is kept so that references to this system stay valid.
                    pos.ID = Positionen[i].ID;
                    if (!noneditable)
                        Positionen[i] = pos;
                    Positiondeakt[i] = checkBoxPosDeak.Checked;
                    s = "System erneuert";
                }
                else if (!noneditable)
                {
                    Positionnamen.Add(textBoxPosName.Text.Trim());
                    // The new ID is the name hash, raised until it is unique among systems, as for
                    // ellipsoids and datums.
                    pos.ID = textBoxPosName.Text.Trim().GetHashCode();
                    bool change = true;
                    while (change)
                    {
                        change = false;
                        foreach (position item in Positionen)
                        {
                            if (pos.ID == item.ID)
                            {
                                change = true;
                                pos.ID++;
                                break;
                            }
                            else
                                change = false;
                        }
                    }
                    Positionen.Add(pos);
                    Positiondeakt.Add(checkBoxPosDeak.Checked);
                    s = "System angehängt";
                }
                else
                    throw new Exception();
                // The file is rewritten with the new record and the system combo box is rebuilt
                // from it.
                PositionenSetAll();
                PositionenLoad();
                MessageBox.Show(s);
            }
            catch
            {
                MessageBox.Show("Fehler: undefiniert");
            }
        }
        #endregion
        #region Löschen
        /// <summary>
        /// Deletes a datum by name. The protected datum, unknown names, datums used by a system and
        /// datums that serve as another datum's target are refused.
        /// </summary>
        private void buttonDatLoe_Click(object sender, EventArgs e)
        {
            string dat = textBoxDatName.Text.Trim();
            if (dat == "")
            {
                MessageBox.Show("Fehler: Name eingeben");
                return;
            }
            if (dat == "ETRS89(WGS84)")
            {
                MessageBox.Show("Fehler: Datum darf nicht gelöscht werden.");
                return;
            }
            int pos = Datumnamen.IndexOf(dat);
            if (pos==-1)
            {
                MessageBox.Show("Fehler: Datum nicht vorhanden");
                return;
            }
            // Systems point at a datum through its ID, so a referenced datum cannot be removed.
            for (int i = 0; i < Positionen.Count; i++)
            {
                if (Positionen[i].Datum == Datums[pos].ID)
                {
                    MessageBox.Show("Datum kann nicht gelöscht werden wird in System " + Positionnamen[i] + " verwendet!");
                    return;
                }
            }
            // Every datum is checked, including the one being deleted, so a datum that is its own
            // target is also refused.
            for (int i = 0; i < Datums.Count; i++)
            {
                if (Datums[i].ZielDatum == Datums[pos].ID)
                {
                    MessageBox.Show("Datum kann nicht gelöscht werden, ist Zieldatum von " + Datumnamen[i] +" !");
                    return;
                }
            }
            // All three parallel lists lose the same index. Rewrite and reload then refresh every
            // datum combo box.
            Datumdeakt.RemoveAt(pos);
            Datums.RemoveAt(pos);
            Datumnamen.RemoveAt(pos);
            DatumsSetAll();
            DatumsLoad();
            MessageBox.Show("Datum gelöscht.");
        }
        #endregion
        #region Sortieren
        /// <summary>
        /// Lets the user reorder the ellipsoids in FormSort, then rebuilds the record and flag
        /// lists in the new name order and saves them. IDs are unchanged, so datum references
        /// survive the reordering.
        /// </summary>
        private void menuItemSortell_Click(object sender, EventArgs e)
        {
            // The dialog gets a copy of the names, so Ellipsoidnamen still has the old order while
            // the records are looked up below.
            FormSort sort = new FormSort(Ellipsoidnamen.ToArray());
            if (sort.ShowDialog() == DialogResult.OK)
            {
                List<ellipsoid> ell=new List<ellipsoid>(Ellipsoide.Count);
                List<bool> ed = new List<bool>(Ellipsoiddeakt.Count);
                // IndexOf finds each name's old position. This relies on names being unique, which
                // the save handler ensures by updating an existing name instead of adding it
                // again.
                foreach (string s in sort.Namen)
                {
                    int i=Ellipsoidnamen.IndexOf(s);
                    ell.Add(Ellipsoide[i]);
                    ed.Add(Ellipsoiddeakt[i]);
                }
                // The names are replaced only after the lookups, because those need the old order.
                Ellipsoidnamen.Clear();
                Ellipsoidnamen.AddRange(sort.Namen);
                // The rebuilt lists replace the old ones, which keeps all three aligned in the new
                // order.
                Ellipsoide = ell;
                Ellipsoiddeakt = ed;
                EllipsoideSetAll();
                EllipsoideLoad();
            }
            sort.Dispose();
        }
        /// <summary>
        /// Reorders datums in the same way as the ellipsoid sort. Systems and other datums refer to
        /// datums by ID, so only the displayed order changes.
        /// </summary>
        private void menuItemSortDat_Click(object sender, EventArgs e)
        {
            FormSort sort = new FormSort(Datumnamen.ToArray());
            if (sort.ShowDialog() == DialogResult.OK)
            {
                List<datum> dat = new List<datum>(Datums.Count);
                List<bool> dd = new List<bool>(Datumdeakt.Count);
                foreach (string s in sort.Namen)
                {
                    int i = Datumnamen.IndexOf(s);
                    dat.Add(Datums[i]);
                    dd.Add(Datumdeakt[i]);
                }
                Datumnamen.Clear();
                Datumnamen.AddRange(sort.Namen);
                Datums = dat;
                Datumdeakt = dd;
                DatumsSetAll();
                DatumsLoad();
            }
            sort.Dispose();
        }
        /// <summary>
        /// Reorders systems in the same way as the ellipsoid sort and rewrites Position.datei in
        /// the new order.
        /// </summary>
        private void menuItemSortSys_Click(object sender, EventArgs e)
        {
            FormSort sort = new FormSort(Positionnamen.ToArray());
            if (sort.ShowDialog() == DialogResult.OK)
            {
                List<position> pos = new List<position>(Positionen.Count);
                List<bool> pd = new List<bool>(Positiondeakt.Count);
                foreach (string s in sort.Namen)
                {
                    int i = Positionnamen.IndexOf(s);
                    pos.Add(Positionen[i]);
                    pd.Add(Positiondeakt[i]);
                }
                Positionnamen.Clear();
                Positionnamen.AddRange(sort.Namen);
                Positionen = pos;
                Positiondeakt = pd;
                PositionenSetAll();
                PositionenLoad();
            }
            sort.Dispose();
        }
        #endregion
        /// <summary>
        /// Deletes a system by name. The protected "Grad" system, unknown names and systems
        /// referred to by a Trans system are refused.
        /// </summary>
        private void buttonPosLoe_Click(object sender, EventArgs e)
        {
            string pos = textBoxPosName.Text.Trim();
            if (pos == "")
            {
                MessageBox.Show("Fehler: Name eingeben");
                return;
            }
            // This is the same name the save handler treats as not editable.
            if (pos == "Grad")
            {
                MessageBox.Show("Fehler: Dieses System darf nicht gelöscht werden");
                return;
            }
            int j = Positionnamen.IndexOf(pos);
            if (j == -1)
            {
                MessageBox.Show("Fehler: System nicht vorhanden");
                return;
            }
            // The whole list is searched for Trans systems that refer to this one.
            for (int i = 0; i < Positionen.Count; i++)
            {
                // Only systems with the Trans bits are checked. Their Parameter[8], cast to int,
                // holds the ID of a system they refer to.
                if ((Positionen[i].Typ & PosTyp.Trans) == PosTyp.Trans && (int)Positionen[i].Parameter[8]==Positionen[j].ID)
                {
                    MessageBox.Show("System kann nicht gelöscht werden wird in System " + Positionnamen[i] + " verwendet!");
                    return;
                }
            }
            // All three parallel lists lose the same index. Rewrite and reload then refresh
            // comboBoxPos.
            Positiondeakt.RemoveAt(j);
            Positionen.RemoveAt(j);
            Positionnamen.RemoveAt(j);
            PositionenSetAll();
            PositionenLoad();
            MessageBox.Show("System gelöscht.");
        }

    }
}
