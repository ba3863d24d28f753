using System;
using System.Collections.Generic;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Which systems and datums cover a point. An area is stored as [north, east, south, west] in
    /// radians.
    /// </summary>
    public static class Bereich
    {
        internal static bool Drin(float[] bereich, double L, double B)
        {
            return B <= bereich[0] && L <= bereich[1] && B >= bereich[2] && L >= bereich[3];
        }

        /// <summary>
        /// The names of the systems that are not deactivated and whose area holds the point, in
        /// file order.
        /// </summary>
        public static String[] PositionNames(double L, double B)
        {
            List<String> namen = new List<String>();
            foreach (String name in Position.GetNames())
                if (Position.Get(name).bereich != null && Drin(Position.Get(name).bereich, L, B)) namen.Add(name);
            return namen.ToArray();
        }

        /// <summary>
        /// The names of the datums that are not deactivated and whose area holds the point, in
        /// file order.
        /// </summary>
        public static String[] DatumNames(double L, double B)
        {
            List<String> namen = new List<String>();
            foreach (String name in Datum.GetNames())
                if (Datum.Get(name).bereich != null && Drin(Datum.Get(name).bereich, L, B)) namen.Add(name);
            return namen.ToArray();
        }
    }

    /// <summary>
    /// A step on geographic values (radians) that warns when the point lies outside the datum's
    /// or the system's area, and leaves the values as they are.
    /// </summary>
    class BereichCheck
    {
        private float[] datBereich, posBereich;

        internal BereichCheck(datum dat, position pos)
        {
            datBereich = dat.bereich;
            posBereich = pos.bereich;
        }

        internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            if (datBereich != null && !Bereich.Drin(datBereich, laenge, breite))
                Fehler.Append("Bereich\r\nPunkt außerhalb des Datumsbereichs\r\n");
            if (posBereich != null && !Bereich.Drin(posBereich, laenge, breite))
                Fehler.Append("Bereich\r\nPunkt außerhalb des Systembereichs\r\n");
        }
    }
}
