using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Krovak oblique conic conformal projection (EPSG method 9819). The ellipsoid is mapped onto
    /// a conformal sphere, the sphere is rotated to the oblique cone axis and projected onto a
    /// cone that touches the pseudo standard parallel. As EPSG 9819 defines it, the results are
    /// south-orientated and positive in Czechia and Slovakia: laenge gets the westing
    /// (Y = Yp + FE) and breite the southing (X = Xp + FN), both in map units; for EPSG's example
    /// point that is 568991.00 and 1050538.63. With rueckwaerts true it does the reverse.
    /// </summary>
    class Krovak
    {
        private double e, lambdaO, alphaC, FE, FN, einheit, B, t0, n, r0, tP;
        private bool fehler, rueckwaerts;

        /// <summary>
        /// Parameter order: unit factor, latitude of the projection centre, longitude of origin,
        /// pseudo standard parallel, azimuth (co-latitude) of the cone axis, false easting, false
        /// northing, scale factor on the pseudo standard parallel; angles are in radians.
        /// </summary>
        internal Krovak(ellipsoid ell, double[] parameter, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                e = ell.e;
                double e2 = ell.e2;
                einheit = parameter[0];
                double phiC = parameter[1], s = Math.Sin(phiC), c = Math.Cos(phiC);
                lambdaO = parameter[2];
                double phiP = parameter[3];
                alphaC = parameter[4];
                FE = parameter[5];
                FN = parameter[6];
                double kP = parameter[7];

                double A = ell.a * Math.Sqrt(1 - e2) / (1 - e2 * s * s);
                B = Math.Sqrt(1 + e2 * c * c * c * c / (1 - e2));
                double gO = Math.Asin(s / B);
                t0 = Math.Tan(Math.PI / 4 + gO / 2) * Math.Pow((1 + e * s) / (1 - e * s), e * B / 2) / Math.Pow(Math.Tan(Math.PI / 4 + phiC / 2), B);
                // Cone constant and the radius of the pseudo standard parallel.
                n = Math.Sin(phiP);
                r0 = kP * A / Math.Tan(phiP);
                tP = Math.Tan(Math.PI / 4 + phiP / 2);
            }
            catch { fehler = true; }
        }

        internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            try
            {
                if (fehler) throw new Exception();
                double x, y;
                if (rueckwaerts)
                {
                    double Xp = (breite - FN) * einheit, Yp = (laenge - FE) * einheit;
                    double r = Math.Sqrt(Xp * Xp + Yp * Yp), D = Math.Atan2(Yp, Xp) / n;
                    double T = 2 * (Math.Atan(Math.Pow(r0 / r, 1 / n) * tP) - Math.PI / 4);
                    double U = Math.Asin(Math.Cos(alphaC) * Math.Sin(T) - Math.Sin(alphaC) * Math.Cos(T) * Math.Cos(D));
                    double V = Math.Asin(Math.Cos(T) * Math.Sin(D) / Math.Cos(U));
                    x = lambdaO - V / B;
                    Global.LaengeCheck(ref x);
                    // The latitude is found by iteration, starting from the spherical latitude U.
                    double f = Math.Pow(t0, -1 / B) * Math.Pow(Math.Tan(U / 2 + Math.PI / 4), 1 / B), alt;
                    y = U;
                    int i = 0;
                    do
                    {
                        alt = y;
                        double s = Math.Sin(y);
                        y = 2 * (Math.Atan(f * Math.Pow((1 + e * s) / (1 - e * s), e / 2)) - Math.PI / 4);
                    }
                    while (Math.Abs(y - alt) > 1e-14 && ++i < 20);
                }
                else
                {
                    double s = Math.Sin(breite);
                    // U, V: conformal sphere; T, D: latitude and longitude about the cone axis.
                    double U = 2 * (Math.Atan(t0 * Math.Pow(Math.Tan(breite / 2 + Math.PI / 4), B) / Math.Pow((1 + e * s) / (1 - e * s), e * B / 2)) - Math.PI / 4);
                    double dl = lambdaO - laenge;
                    Global.LaengeCheck(ref dl);
                    double V = B * dl;
                    double T = Math.Asin(Math.Cos(alphaC) * Math.Sin(U) + Math.Sin(alphaC) * Math.Cos(U) * Math.Cos(V));
                    double D = Math.Asin(Math.Cos(U) * Math.Sin(V) / Math.Cos(T));
                    double theta = n * D;
                    double r = r0 * Math.Pow(tP, n) / Math.Pow(Math.Tan(T / 2 + Math.PI / 4), n);
                    // Westing into laenge, southing into breite.
                    x = FE + r * Math.Sin(theta) / einheit;
                    y = FN + r * Math.Cos(theta) / einheit;
                }
                // NaN or infinite values mean the point lies outside what the formulas can
                // solve; they count as a failed calculation.
                if (!(Math.Abs(x) + Math.Abs(y) < Double.MaxValue)) throw new Exception();
                laenge = x; breite = y;
            }
            catch
            {
                Fehler.Append(PosTyp.Krovak_occ.ToString() + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN;
            }
        }
    }
}
