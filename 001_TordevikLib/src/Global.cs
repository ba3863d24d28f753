using System;
using System.Globalization;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Helpers shared by the library and both programs: the program folder, number formats,
    /// error texts, angle and number parsing and writing.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// The folder of the running TordevikLib.dll, which holds the data files.
        /// </summary>
        public static readonly string Programmpfad = System.IO.Path.GetDirectoryName(typeof(Global).Assembly.Location);

        /// <summary>
        /// Number format with '.' as decimal point.
        /// </summary>
        public static readonly NumberFormatInfo nFEn = CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// [0] calculation failed, [1] value not readable, [2] parameters could not be set up.
        /// </summary>
        public static readonly string[] FehlerStr = { "Berechnungsfehler\r\n", "Eingabe nicht lesbar\r\n", "Parameterfehler\r\n" };

        /// <summary>
        /// UTM latitude band letters from 80° south, eight degrees each.
        /// </summary>
        public static readonly string alphabetk = "CDEFGHJKLMNPQRSTUVWX";

        public static readonly string[] kompass = { "N", "NNO", "NO", "ONO", "O", "OSO", "SO", "SSO", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

        public static void BreiteCheck(ref double breite)
        {
            if (breite > Math.PI / 2) breite = Math.PI / 2;
            else if (breite < -Math.PI / 2) breite = -Math.PI / 2;
        }

        public static void LaengeCheck(ref double laenge)
        {
            laenge = Math.IEEERemainder(laenge, 2 * Math.PI);
        }

        public static int Round(double wert)
        {
            return (int)Math.Round(wert, MidpointRounding.AwayFromZero);
        }

        public static string ToString(double wert, int nachkomma, int dummy, bool dummy2)
        {
            return wert.ToString("F" + Math.Max(nachkomma, 0), nFEn);
        }

        public static double Parse(string text)
        {
            return double.Parse(text.Trim().Replace(',', '.'), NumberStyles.Float, nFEn);
        }

        public static decimal DecParse(string text)
        {
            return decimal.Parse(text.Trim().Replace(',', '.'), NumberStyles.Float, nFEn);
        }

        /// <summary>
        /// Reads an angle written in the unit held in the unit bits of einheit (the format bits may
        /// be set as well) and returns radians. Degrees, minutes and seconds are separated by
        /// blanks, the signs ° ' ", ':' or '/'; with Zusammen a single number is read packed
        /// (DDDMMSS.s or DDDMM.m). A leading '-' or a letter N, S, O, E, W in front of or behind
        /// the value gives the sign, S and W negative. Kompass reads the names of kompass. Text
        /// that is no number throws.
        /// </summary>
        public static double WinkelParse(string text, GeodEinheit einheit)
        {
            string s = text.Trim().ToUpperInvariant();
            GeodEinheit e = einheit & (GeodEinheit)127;
            if (e == GeodEinheit.Kompass)
            {
                int k = Array.IndexOf(kompass, s.Replace('E', 'O'));
                if (k < 0) throw new FormatException();
                return k * Math.PI / 8.0;
            }
            double vz = 1.0;
            if (s.Length > 0 && "NSOEW".IndexOf(s[0]) >= 0)
            {
                if (s[0] == 'S' || s[0] == 'W') vz = -1.0;
                s = s.Substring(1).Trim();
            }
            else if (s.Length > 0 && "NSOEW".IndexOf(s[s.Length - 1]) >= 0)
            {
                if (s[s.Length - 1] == 'S' || s[s.Length - 1] == 'W') vz = -1.0;
                s = s.Substring(0, s.Length - 1).Trim();
            }
            if (s.StartsWith("-"))
            {
                vz = -vz;
                s = s.Substring(1);
            }
            string[] teile = s.Split(new char[] { ' ', '\u00B0', '\'', '"', ':', '/', '\u2032', '\u2033' }, StringSplitOptions.RemoveEmptyEntries);
            if (teile.Length == 0 || teile.Length > 3) throw new FormatException();
            double wert = 0;
            if (teile.Length == 1 && (einheit & GeodEinheit.Zusammen) == GeodEinheit.Zusammen && (e == GeodEinheit.GradMin || e == GeodEinheit.GradMinSek))
            {
                // Packed: 1031512.5 in GradMinSek is 103° 15' 12.5", 10315.5 in GradMin 103° 15.5'.
                double z = Parse(teile[0]), teiler = (e == GeodEinheit.GradMinSek) ? 10000.0 : 100.0;
                wert = Math.Floor(z / teiler);
                z -= wert * teiler;
                if (e == GeodEinheit.GradMinSek)
                {
                    double m = Math.Floor(z / 100.0);
                    wert += m / 60.0 + (z - m * 100.0) / 3600.0;
                }
                else wert += z / 60.0;
            }
            else
                for (int i = 0; i < teile.Length; i++)
                    wert += Parse(teile[i]) / Math.Pow(60.0, i);
            switch (e)
            {
                case GeodEinheit.Rad:
                    break;
                case GeodEinheit.Gon:
                    wert *= Math.PI / 200.0;
                    break;
                case GeodEinheit.Mil:
                    wert *= Math.PI / 3200.0;
                    break;
                default:
                    wert *= Math.PI / 180.0;
                    break;
            }
            return vz * wert;
        }

        /// <summary>
        /// Writes an angle (radians) in the unit and format held in einheit, nachkomma decimals in
        /// its last part, -1 for the standard precision of the unit. The carry of the rounding goes
        /// into minutes and degrees, so WinkelParse reads the text back within the shown precision.
        /// </summary>
        /// <param name="dummy">Not used; every caller passes 6400000.</param>
        /// <param name="azimut">An azimuth: written 0..360° without a sign.</param>
        /// <param name="zeichen">Without a separator flag the unit signs ° ' " are written instead of blanks.</param>
        /// <param name="breite">A latitude: the sign letters are N/S instead of O/W (E/W).</param>
        public static string WinkelToString(double rad, int nachkomma, int dummy, GeodEinheit einheit, bool azimut, bool zeichen, bool breite)
        {
            if (double.IsNaN(rad)) return double.NaN.ToString(nFEn);
            GeodEinheit e = einheit & (GeodEinheit)127;
            if (azimut || e == GeodEinheit.Kompass)
            {
                rad %= 2.0 * Math.PI;
                if (rad < 0) rad += 2.0 * Math.PI;
            }
            if (e == GeodEinheit.Kompass) return kompass[Round(rad / (Math.PI / 8.0)) % 16];
            bool negativ = rad < 0;
            rad = Math.Abs(rad);
            double wert = rad * 180.0 / Math.PI;
            int teile = 1, standard = 8;
            switch (e)
            {
                case GeodEinheit.Rad:
                    wert = rad;
                    standard = 10;
                    break;
                case GeodEinheit.Gon:
                    wert = rad * 200.0 / Math.PI;
                    break;
                case GeodEinheit.Mil:
                    wert = rad * 3200.0 / Math.PI;
                    standard = 6;
                    break;
                case GeodEinheit.GradMin:
                    teile = 2;
                    standard = 6;
                    break;
                case GeodEinheit.GradMinSek:
                    teile = 3;
                    standard = 4;
                    break;
            }
            int nk = nachkomma < 0 ? standard : nachkomma;
            // The whole angle counted in steps of the last shown decimal of its last part.
            long zehn = (long)Math.Round(Math.Pow(10.0, nk));
            long t = (long)Math.Round(wert * Math.Pow(60.0, teile - 1) * zehn, MidpointRounding.AwayFromZero);
            string format = "00" + (nk > 0 ? "." + new string('0', nk) : "");
            string[] werte = new string[teile];
            if (teile == 1) werte[0] = ((decimal)t / zehn).ToString(format.Substring(1), nFEn);
            else
            {
                werte[teile - 1] = ((decimal)(t % (60 * zehn)) / zehn).ToString(format, nFEn);
                t /= 60 * zehn;
                if (teile == 3)
                {
                    werte[1] = (t % 60).ToString("00", nFEn);
                    t /= 60;
                }
                werte[0] = t.ToString(nFEn);
            }
            GeodEinheit trenn = einheit & (GeodEinheit)7680;
            string[] zeichenT = { "\u00B0", "'", "\"" };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < teile; i++)
            {
                sb.Append(werte[i]);
                if (trenn == GeodEinheit.Einheit || (trenn == 0 && zeichen))
                {
                    if (e == GeodEinheit.Grad || e == GeodEinheit.GradMin || e == GeodEinheit.GradMinSek) sb.Append(zeichenT[i]);
                }
                else if (i == teile - 1 || trenn == GeodEinheit.Zusammen) { }
                else if (trenn == GeodEinheit.Doppelpkt) sb.Append(':');
                else if (trenn == GeodEinheit.Slash) sb.Append('/');
                else sb.Append(' ');
            }
            if (!azimut && (einheit & (GeodEinheit.NOSW | GeodEinheit.NESW)) != 0)
            {
                string kenn = breite ? (negativ ? "S" : "N") : (negativ ? "W" : ((einheit & GeodEinheit.NESW) == GeodEinheit.NESW ? "E" : "O"));
                if ((einheit & GeodEinheit.WertKenn) == GeodEinheit.WertKenn) sb.Append(kenn);
                else sb.Insert(0, kenn);
            }
            else if (negativ) sb.Insert(0, '-');
            return sb.ToString();
        }

        /// <summary>
        /// A polar measurement to local Cartesian x (north), y (east), z (up); the direction counts
        /// from x towards y. polar 1: slope distance, direction, zenith angle; 2: slope distance,
        /// direction, height difference; 3: horizontal distance, direction, height. Angles are read
        /// in einheit.
        /// </summary>
        public static double[] PolarParse(string a, string b, string c, byte polar, GeodEinheit einheit)
        {
            double strecke = Parse(a), hz = WinkelParse(b, einheit), hd, z;
            switch (polar)
            {
                case 1:
                    double v = WinkelParse(c, einheit);
                    hd = strecke * Math.Sin(v);
                    z = strecke * Math.Cos(v);
                    break;
                case 2:
                    z = Parse(c);
                    hd = Math.Sqrt(strecke * strecke - z * z);
                    break;
                default:
                    z = Parse(c);
                    hd = strecke;
                    break;
            }
            return new double[] { hd * Math.Cos(hz), hd * Math.Sin(hz), z };
        }
    }
}
