using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Reads a point typed in the strings of a system: [0] zone text, [1] and [2] the two position
    /// values (longitude then latitude, easting then northing; swapped with LNY_BEX), [3] the
    /// height. The result is what the first step of the chain takes: [0] longitude/easting/x, [1]
    /// latitude/northing/y, [2] height/z, angles in radians.
    /// </summary>
    class PosParse
    {
        /// <summary>
        /// The letters A to Z without I and O, which MGRS and GEOREF count with: MGRS columns
        /// (eight a zone), rows (the first 20) and UPS south rows, GEOREF's 15° longitudes (all 24),
        /// 15° latitudes (the first 12) and its 1° squares (the first 15). The first 12 letters are
        /// also the southern latitude bands and UPS zones.
        /// </summary>
        internal static readonly string buchstaben = "ABCDEFGHJKLMNPQRSTUVWXYZ";
        /// <summary>
        /// UPS column letters of the zones A, B (south) and Y, Z (north), from the easting in
        /// upsOst (100 km) on.
        /// </summary>
        internal static readonly string[] upsSpalten = { "JKLPQRSTUXYZ", "ABCFGHJKLPQR", "RSTUXYZ", "ABCFGHJ" };
        internal static readonly int[] upsOst = { 8, 20, 13, 20 };

        position pos;
        GeodEinheit einheit;
        byte polar;

        internal PosParse(position pos)
        {
            this.pos = pos;
            if ((pos.Typ & PosTyp.SdHzV) == PosTyp.SdHzV) polar = 1;
            else if ((pos.Typ & PosTyp.SdHzh) == PosTyp.SdHzh) polar = 2;
            else if ((pos.Typ & PosTyp.HdHzh) == PosTyp.HdHzh) polar = 3;
            // Geodetic systems keep their format flags, polar ones their angle unit in slot 0.
            if ((pos.Typ & PosTyp.Mask) == PosTyp.Geodaet || polar > 0) einheit = (GeodEinheit)(int)pos.Parameter[0];
        }

        /// <summary>
        /// A value that can't be read appends FehlerStr[1] to Fehler and comes back NaN.
        /// </summary>
        internal double[] Parse(string[] Daten, out StringBuilder zone, ref Steuerung steuer, ref StringBuilder Fehler)
        {
            double[] werte = new double[3];
            zone = new StringBuilder(Daten[0].Trim());
            bool tausch = (pos.Typ & PosTyp.LNY_BEX) == PosTyp.LNY_BEX, nopos = (pos.Typ & PosTyp.no_Pos) == PosTyp.no_Pos;
            string s1 = nopos ? "" : Daten[tausch ? 2 : 1], s2 = nopos ? "" : Daten[tausch ? 1 : 2];
            PosTyp familie = pos.Typ & PosTyp.Mask;
            if (polar > 0)
            {
                try
                {
                    werte = Global.PolarParse(s1, s2, Daten[3], polar, einheit);
                }
                catch
                {
                    Fehler.Append(Global.FehlerStr[1]);
                    werte = new double[] { double.NaN, double.NaN, double.NaN };
                }
                return werte;
            }
            if (familie == PosTyp.Geodaet && (einheit & (GeodEinheit)31) == GeodEinheit.Georef)
                Georef(zone.ToString(), s1, s2, nopos, werte, ref Fehler);
            else if (familie == PosTyp.Projiziert && (pos.Typ & PosTyp.MGRS) == PosTyp.MGRS)
                zone = MGRS(zone.ToString(), s1, s2, nopos, werte, ref steuer, ref Fehler);
            else if (familie == PosTyp.Geodaet)
            {
                // Longitudes are counted from the prime meridian in Parameter[1].
                werte[0] = Lies(s1, true, ref Fehler) + pos.Parameter[1];
                Global.LaengeCheck(ref werte[0]);
                werte[1] = Lies(s2, true, ref Fehler);
            }
            else
            {
                werte[0] = Lies(s1, false, ref Fehler);
                werte[1] = Lies(s2, false, ref Fehler);
                if ((pos.Typ & PosTyp.Universal) == PosTyp.Universal && zone.Length > 0 && char.IsLetter(zone[zone.Length - 1]))
                {
                    // The latitude band (or UPS zone) letter is taken off before TMerc reads the
                    // number; C to M (and UPS A, B) are southern and set the false northing.
                    int band = buchstaben.IndexOf(char.ToUpperInvariant(zone[zone.Length - 1]));
                    zone.Length--;
                    if (band >= 0 && band < 12) steuer |= Steuerung.QuellS;
                    else steuer &= ~Steuerung.QuellS;
                }
                else steuer &= ~Steuerung.QuellS;
            }
            if ((pos.Typ & PosTyp.no_hZ) != PosTyp.no_hZ) werte[2] = Lies(Daten[3], false, ref Fehler);
            if (familie == PosTyp.KartGeoz)
                for (int i = 0; i < 3; i++) werte[i] *= pos.Parameter[0];
            return werte;
        }

        double Lies(string text, bool winkel, ref StringBuilder Fehler)
        {
            try
            {
                return winkel ? Global.WinkelParse(text, einheit) : Global.Parse(text);
            }
            catch
            {
                Fehler.Append(Global.FehlerStr[1]);
                return double.NaN;
            }
        }

        /// <summary>
        /// GEOREF: four letters (15° longitude from 180° W, 15° latitude from 90° S, then the 1°
        /// squares) and the minutes of longitude and latitude, packed behind the letters with
        /// no_Pos (two digits each plus decimals), else as numbers in the two value strings.
        /// </summary>
        void Georef(string text, string s1, string s2, bool nopos, double[] werte, ref StringBuilder Fehler)
        {
            try
            {
                text = text.Replace(" ", "").ToUpperInvariant();
                double lmin, bmin;
                if (nopos)
                {
                    int n = (text.Length - 4) / 2;
                    if (n < 2 || text.Length != 4 + 2 * n) throw new FormatException();
                    lmin = Global.Parse(text.Substring(4, n)) / Math.Pow(10, n - 2);
                    bmin = Global.Parse(text.Substring(4 + n, n)) / Math.Pow(10, n - 2);
                }
                else
                {
                    if (text.Length != 4) throw new FormatException();
                    lmin = Global.Parse(s1);
                    bmin = Global.Parse(s2);
                }
                int l15 = buchstaben.IndexOf(text[0]), b15 = buchstaben.IndexOf(text[1]), l1 = buchstaben.IndexOf(text[2]), b1 = buchstaben.IndexOf(text[3]);
                if (l15 < 0 || b15 < 0 || b15 > 11 || l1 < 0 || l1 > 14 || b1 < 0 || b1 > 14) throw new FormatException();
                werte[0] = (-180.0 + l15 * 15 + l1 + lmin / 60.0) * 0.017453292519943295;
                werte[1] = (-90.0 + b15 * 15 + b1 + bmin / 60.0) * 0.017453292519943295;
            }
            catch
            {
                Fehler.Append(Global.FehlerStr[1]);
                werte[0] = double.NaN; werte[1] = double.NaN;
            }
        }

        /// <summary>
        /// MGRS: grid zone (UTM zone and latitude band, or the UPS letter A, B, Y, Z), the 100 km
        /// square letters and the digits of easting and northing (n digits give 10^(5-n) m steps),
        /// all packed in the zone string with no_Pos, else the digits in the two value strings.
        /// Returns the zone for TMerc, sets QuellS for southern points.
        /// </summary>
        StringBuilder MGRS(string text, string s1, string s2, bool nopos, double[] werte, ref Steuerung steuer, ref StringBuilder Fehler)
        {
            try
            {
                text = text.Replace(" ", "").ToUpperInvariant();
                int i = 0;
                while (i < text.Length && char.IsDigit(text[i])) i++;
                string ziffern = nopos ? text.Substring(i + 3) : "";
                if (nopos)
                {
                    if (ziffern.Length % 2 != 0) throw new FormatException();
                    s1 = ziffern.Substring(0, ziffern.Length / 2);
                    s2 = ziffern.Substring(ziffern.Length / 2);
                }
                else if (text.Length != i + 3) throw new FormatException();
                s1 = s1.Trim(); s2 = s2.Trim();
                double e = Global.Parse(s1) * Math.Pow(10, 5 - s1.Length), n = Global.Parse(s2) * Math.Pow(10, 5 - s2.Length);
                char band = text[i], spalte = text[i + 1], zeile = text[i + 2];
                bool sued = buchstaben.IndexOf(band) < 12;
                if (i == 0)
                {
                    // UPS: the columns and rows count from fixed eastings and northings.
                    int u = "ABYZ".IndexOf(band);
                    int sp = upsSpalten[u].IndexOf(spalte), ze = buchstaben.IndexOf(zeile);
                    if (sp < 0 || ze < 0 || (!sued && ze > 13)) throw new FormatException();
                    e += (sp + upsOst[u]) * 100000.0;
                    n += (ze + (sued ? 8 : 13)) * 100000.0;
                    text = "";
                }
                else
                {
                    int izone = int.Parse(text.Substring(0, i)), bandNr = Global.alphabetk.IndexOf(band);
                    // Columns A-H, J-R, S-Z repeat every three zones; rows A-V repeat every
                    // 2000 km and start at F in even zones.
                    int sp = buchstaben.IndexOf(spalte) - ((izone - 1) % 3) * 8 + 1, ze = buchstaben.IndexOf(zeile);
                    if (bandNr < 0 || sp < 1 || sp > 8 || ze < 0 || ze > 19) throw new FormatException();
                    e += sp * 100000.0;
                    n += ((ze - (izone % 2 == 0 ? 5 : 0) + 20) % 20) * 100000.0;
                    // The 2000 km cycle is fixed by the band: the northing must not lie far below
                    // that of the band's southern edge (about 110.6 km a degree, times k0).
                    double untergrenze = (-80.0 + 8.0 * bandNr) * 110574.0 * 0.9996 - 100000.0;
                    if (sued) untergrenze += 10000000.0;
                    while (n < untergrenze) n += 2000000.0;
                    text = izone.ToString();
                }
                if (sued) steuer |= Steuerung.QuellS;
                else steuer &= ~Steuerung.QuellS;
                werte[0] = e; werte[1] = n;
            }
            catch
            {
                Fehler.Append(Global.FehlerStr[1]);
                werte[0] = double.NaN; werte[1] = double.NaN;
            }
            return new StringBuilder(text);
        }
    }
}
