using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Writes the result of the chain ([0] longitude/easting/x, [1] latitude/northing/y, [2]
    /// height/z, angles in radians) as the strings of a system, laid out as PosParse reads them.
    /// </summary>
    class PosToString
    {
        position pos;
        GeodEinheit einheit;
        byte polar;

        internal PosToString(position pos)
        {
            this.pos = pos;
            if ((pos.Typ & PosTyp.SdHzV) == PosTyp.SdHzV) polar = 1;
            else if ((pos.Typ & PosTyp.SdHzh) == PosTyp.SdHzh) polar = 2;
            else if ((pos.Typ & PosTyp.HdHzh) == PosTyp.HdHzh) polar = 3;
            if ((pos.Typ & PosTyp.Mask) == PosTyp.Geodaet || polar > 0) einheit = (GeodEinheit)(int)pos.Parameter[0];
        }

        /// <summary>
        /// Returns five strings: [0] the zone text, [1] and [2] the position values (swapped with
        /// LNY_BEX), [3] the height (empty with no_hZ), [4] empty. nachkomma is the number of
        /// decimals (of the seconds for sexagesimal angles, digits beyond metres for MGRS), -1 the
        /// standard precision.
        /// </summary>
        internal string[] ToString(double[] werte, StringBuilder zone, Steuerung steuer, int nachkomma)
        {
            string[] aus = { zone.ToString(), "", "", "", "" };
            int nk = nachkomma < 0 ? 3 : nachkomma;
            PosTyp familie = pos.Typ & PosTyp.Mask;
            bool nopos = (pos.Typ & PosTyp.no_Pos) == PosTyp.no_Pos;
            double x = werte[0], y = werte[1], z = werte[2];
            string a, b;
            try
            {
                if (polar > 0)
                {
                    // Back to polar values: direction from x towards y, zenith angle from up.
                    double hd = Math.Sqrt(x * x + y * y);
                    a = Global.ToString(polar == 3 ? hd : Math.Sqrt(hd * hd + z * z), nk, 0, false);
                    b = Global.WinkelToString(Math.Atan2(y, x), nachkomma, 6400000, einheit, true, false, false);
                    aus[3] = polar == 1 ? Global.WinkelToString(Math.Atan2(hd, z), nachkomma, 6400000, einheit, true, false, false) : Global.ToString(z, nk, 0, false);
                }
                else if (familie == PosTyp.Geodaet && (einheit & (GeodEinheit)31) == GeodEinheit.Georef)
                    Georef(x, y, nopos, nachkomma < 0 ? 2 : nachkomma, aus, out a, out b);
                else if (familie == PosTyp.Projiziert && (pos.Typ & PosTyp.MGRS) == PosTyp.MGRS)
                    MGRS(x, y, nopos, Math.Max(nachkomma, 0) + 5, aus, out a, out b);
                else if (familie == PosTyp.Geodaet)
                {
                    x -= pos.Parameter[1];
                    Global.LaengeCheck(ref x);
                    a = Global.WinkelToString(x, nachkomma, 6400000, einheit, false, false, false);
                    b = Global.WinkelToString(y, nachkomma, 6400000, einheit, false, false, true);
                }
                else
                {
                    double teiler = familie == PosTyp.KartGeoz ? pos.Parameter[0] : 1.0;
                    a = Global.ToString(x / teiler, nk, 0, false);
                    b = Global.ToString(y / teiler, nk, 0, false);
                    z /= teiler;
                }
            }
            catch
            {
                a = double.NaN.ToString(Global.nFEn); b = a;
            }
            bool tausch = (pos.Typ & PosTyp.LNY_BEX) == PosTyp.LNY_BEX;
            aus[1] = tausch ? b : a;
            aus[2] = tausch ? a : b;
            if (polar == 0) aus[3] = (pos.Typ & PosTyp.no_hZ) == PosTyp.no_hZ ? "" : Global.ToString(z, nk, 0, false);
            return aus;
        }

        /// <summary>
        /// GEOREF letters in aus[0], the minutes with dezimal decimals packed behind them with no_Pos,
        /// else as numbers in a and b; cut, not rounded, as the reference names its square.
        /// </summary>
        static void Georef(double laenge, double breite, bool nopos, int dezimal, string[] aus, out string a, out string b)
        {
            if (double.IsNaN(laenge + breite)) throw new ArgumentException();
            long zehn = (long)Math.Round(Math.Pow(10, dezimal));
            long l = (long)Math.Floor((laenge / 0.017453292519943295 + 180.0) * 60.0 * zehn + 1e-6);
            long br = (long)Math.Floor((breite / 0.017453292519943295 + 90.0) * 60.0 * zehn + 1e-6);
            long lg = l / (60 * zehn), bg = br / (60 * zehn);
            string bs = PosParse.buchstaben;
            if (bg / 15 > 11) throw new ArgumentOutOfRangeException();
            aus[0] = new string(new char[] { bs[(int)(lg / 15)], bs[(int)(bg / 15)], bs[(int)(lg % 15)], bs[(int)(bg % 15)] });
            if (nopos)
            {
                aus[0] += (l % (60 * zehn)).ToString("D" + (2 + dezimal)) + (br % (60 * zehn)).ToString("D" + (2 + dezimal));
                a = ""; b = "";
            }
            else
            {
                string format = "00" + (dezimal > 0 ? "." + new string('0', dezimal) : "");
                a = ((decimal)(l % (60 * zehn)) / zehn).ToString(format, Global.nFEn);
                b = ((decimal)(br % (60 * zehn)) / zehn).ToString(format, Global.nFEn);
            }
        }

        /// <summary>
        /// MGRS from a UTM easting/northing with the zone "32U" that TMerc wrote, or from a UPS
        /// point with the zone letter A, B, Y or Z that PolarStereo wrote. The digits (stellen for
        /// each coordinate) are cut, not rounded.
        /// </summary>
        void MGRS(double e, double n, bool nopos, int stellen, string[] aus, out string a, out string b)
        {
            if (double.IsNaN(e + n)) throw new ArgumentException();
            string bs = PosParse.buchstaben, gz;
            int sp = (int)Math.Floor(e / 100000.0), ze = (int)Math.Floor(n / 100000.0);
            if ((pos.Typ & PosTyp.Polar_Stereogra) == PosTyp.Polar_Stereogra)
            {
                int u = "ABYZ".IndexOf(aus[0]);
                gz = aus[0] + PosParse.upsSpalten[u][sp - PosParse.upsOst[u]] + bs[ze - (u < 2 ? 8 : 13)];
            }
            else
            {
                string zone = aus[0];
                int izone = int.Parse(zone.Substring(0, zone.Length - 1));
                gz = zone + bs[((izone - 1) % 3) * 8 + sp - 1] + bs[(ze + (izone % 2 == 0 ? 5 : 0)) % 20];
            }
            double f = Math.Pow(10, stellen - 5);
            a = ((long)Math.Floor((e - sp * 100000.0) * f + 1e-6)).ToString("D" + stellen);
            b = ((long)Math.Floor((n - ze * 100000.0) * f + 1e-6)).ToString("D" + stellen);
            aus[0] = gz;
            if (nopos)
            {
                aus[0] += a + b;
                a = ""; b = "";
            }
        }
    }
}
