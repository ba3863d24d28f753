/*
 * Converts between geographic coordinates and geocentric X, Y, Z on the ellipsoid passed to the
 * constructor, reading and writing the three ref values in place: longitude or X in laenge,
 * latitude or Y in breite, height or Z in hoehe. The constructor stores the ellipsoid values and
 * flags itself as failed if they can't be read or the semi-major axis is not positive. Rech then
 * either computes X, Y, Z in closed form or runs a fixed twelve-round iteration for latitude and
 * height.
 */
using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Geographic longitude, latitude (radians) and ellipsoidal height (metres) to geocentric X, Y,
    /// Z (metres) on one ellipsoid; rueckwaerts the inverse, iterated until the latitude settles.
    /// </summary>
    class geoZent
    {
        private double a, e2, einse2;
        private bool fehler, rueckwaerts;

        internal geoZent(ellipsoid ell, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                a = ell.a;
                e2 = ell.e2;
                einse2 = ell.einse2;
                if (a <= 0) throw new Exception();
            }
            catch { fehler = true; }
        }

        internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            try
            {
                if (fehler) throw new Exception();
                if (rueckwaerts)
                {
                    double x = laenge, y = breite, z = hoehe, p = Math.Sqrt(x * x + y * y), N = a, h = 0, sinphi;
                    double phi = Math.Atan2(z, p * einse2);
                    // The height and the latitude are refined together; a dozen rounds bring both
                    // far below a millimetre.
                    for (int i = 0; i < 12; i++)
                    {
                        sinphi = Math.Sin(phi);
                        N = a / Math.Sqrt(1.0 - e2 * sinphi * sinphi);
                        // Dividing by cos near the poles or by sin near the equator would lose
                        // precision, so the larger of p and |z| picks the formula.
                        h = p > Math.Abs(z) ? p / Math.Cos(phi) - N : z / sinphi - N * einse2;
                        phi = Math.Atan2(z, p * (1.0 - e2 * N / (N + h)));
                    }
                    laenge = Math.Atan2(y, x);
                    breite = phi;
                    hoehe = h;
                }
                else
                {
                    double sinphi = Math.Sin(breite), cosphi = Math.Cos(breite);
                    double N = a / Math.Sqrt(1.0 - e2 * sinphi * sinphi);
                    double x = (N + hoehe) * cosphi * Math.Cos(laenge), y = (N + hoehe) * cosphi * Math.Sin(laenge);
                    // Z reads the input height before it is overwritten, and x and y are held in
                    // locals until both have used the input angles.
                    hoehe = (N * einse2 + hoehe) * sinphi;
                    laenge = x;
                    breite = y;
                }
            }
            catch
            {
                // FehlerStr[2] marks a constructor failure and FehlerStr[0] a failed calculation;
                // either way all three outputs become NaN.
                Fehler.Append("geoZent\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN; hoehe = Double.NaN;
            }
        }
    }
}
