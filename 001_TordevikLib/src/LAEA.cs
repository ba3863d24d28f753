using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Lambert azimuthal equal area on the ellipsoid (EPSG method 9820), by way of the authalic
    /// latitude β. With rueckwaerts false it turns geographic radians into easting and northing in
    /// map units, and with true it does the reverse. A polar origin is the limit case D = 1 of the
    /// oblique formulas.
    /// </summary>
    class LAEA
    {
        private double a, e, e2, lambdaO, FE, FN, einheit, qP, sinbO, cosbO, Rq, D;
        private bool fehler, rueckwaerts;

        /// <summary>
        /// Parameter order: unit factor, origin latitude, origin longitude, false easting, false
        /// northing; angles are in radians.
        /// </summary>
        internal LAEA(ellipsoid ell, double[] parameter, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                a = ell.a; e = ell.e; e2 = ell.e2;
                einheit = parameter[0];
                double phiO = parameter[1];
                lambdaO = parameter[2];
                FE = parameter[3];
                FN = parameter[4];

                qP = Q(Math.PI / 2);
                double bO = Math.Asin(Q(phiO) / qP);
                sinbO = Math.Sin(bO); cosbO = Math.Cos(bO);
                // Radius of the sphere with the ellipsoid's area.
                Rq = a * Math.Sqrt(qP / 2);
                // D keeps the scale at the origin equal in both directions. At a polar origin
                // cosβ0 is 0 and the formula is 0/0; its limit there is 1.
                D = Math.Abs(cosbO) < 1e-12 ? 1 : a * Math.Cos(phiO) / Math.Sqrt(1 - e2 * Math.Sin(phiO) * Math.Sin(phiO)) / (Rq * cosbO);
            }
            catch { fehler = true; }
        }

        /// <summary>
        /// q of the latitude; q/qP is the sine of the authalic latitude.
        /// </summary>
        private double Q(double phi)
        {
            double s = Math.Sin(phi);
            return (1 - e2) * (s / (1 - e2 * s * s) - Math.Log((1 - e * s) / (1 + e * s)) / (2 * e));
        }

        internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            try
            {
                if (fehler) throw new Exception();
                double x, y;
                if (rueckwaerts)
                {
                    double dx = (laenge - FE) * einheit, dy = (breite - FN) * einheit;
                    double rho = Math.Sqrt(dx * dx / (D * D) + D * D * dy * dy);
                    // Beyond 2·Rq (the antipode) the asin has no solution and gives NaN.
                    double C = 2 * Math.Asin(rho / (2 * Rq)), sinC = Math.Sin(C), cosC = Math.Cos(C);
                    // At the origin rho is 0 and the limit of the second term is 0.
                    double b = Math.Asin(cosC * sinbO + (rho == 0 ? 0 : D * dy * sinC * cosbO / rho));
                    x = lambdaO + Math.Atan2(dx * sinC, D * rho * cosbO * cosC - D * D * dy * sinbO * sinC);
                    Global.LaengeCheck(ref x);
                    // Authalic to geodetic latitude by the series in e².
                    double e4 = e2 * e2, e6 = e4 * e2;
                    y = b + (e2 / 3 + 31 * e4 / 180 + 517 * e6 / 5040) * Math.Sin(2 * b)
                        + (23 * e4 / 360 + 251 * e6 / 3780) * Math.Sin(4 * b) + 761 * e6 / 45360 * Math.Sin(6 * b);
                }
                else
                {
                    double b = Math.Asin(Q(breite) / qP), dl = laenge - lambdaO;
                    double sinb = Math.Sin(b), cosb = Math.Cos(b), cosdl = Math.Cos(dl);
                    double B = Rq * Math.Sqrt(2 / (1 + sinbO * sinb + cosbO * cosb * cosdl));
                    x = FE + B * D * cosb * Math.Sin(dl) / einheit;
                    y = FN + B / D * (cosbO * sinb - sinbO * cosb * cosdl) / einheit;
                }
                // NaN or infinite values mean the point lies outside what the formulas can
                // solve; they count as a failed calculation.
                if (!(Math.Abs(x) + Math.Abs(y) < Double.MaxValue)) throw new Exception();
                laenge = x; breite = y;
            }
            catch
            {
                Fehler.Append(PosTyp.Lamb_Az_Equ_Area.ToString() + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN;
            }
        }
    }
}
