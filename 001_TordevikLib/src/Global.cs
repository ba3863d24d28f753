using System;
using System.Globalization;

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

        public static double WinkelParse(string text, GeodEinheit einheit)
        {
            throw new NotImplementedException();
        }

        public static string WinkelToString(double rad, int nachkomma, int dummy, GeodEinheit einheit, bool azimut, bool b2, bool b3)
        {
            throw new NotImplementedException();
        }

        public static double[] PolarParse(string a, string b, string c, byte polar, GeodEinheit einheit)
        {
            throw new NotImplementedException();
        }
    }
}
