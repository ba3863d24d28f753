using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Oblique stereographic projection as the double stereographic method (EPSG method 9809):
    /// the ellipsoid is mapped conformally onto a sphere of radius R and that sphere is projected
    /// stereographically from the origin's antipode. With rueckwaerts false it turns geographic
    /// radians into easting and northing in map units, and with true it does the reverse.
    /// </summary>
    class OStereo
    {
        private double e, e2, lambdaO, FE, FN, einheit, R2k, n, c, chiO;
        private bool fehler, rueckwaerts;

        /// <summary>
        /// Parameter order: unit factor, origin latitude, origin longitude, false easting, false
        /// northing, scale factor at the origin; angles are in radians.
        /// </summary>
        internal OStereo(ellipsoid ell, double[] parameter, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                e = ell.e; e2 = ell.e2;
                einheit = parameter[0];
                double phiO = parameter[1], s = Math.Sin(phiO), cos = Math.Cos(phiO);
                lambdaO = parameter[2];
                FE = parameter[3];
                FN = parameter[4];

                // The sphere's radius is the geometric mean of the two radii of curvature at the
                // origin; 2·R·k0 is the factor of the stereographic formulas.
                double rhoO = ell.a * (1 - e2) / Math.Pow(1 - e2 * s * s, 1.5), nuO = ell.a / Math.Sqrt(1 - e2 * s * s);
                R2k = 2 * Math.Sqrt(rhoO * nuO) * parameter[5];
                n = Math.Sqrt(1 + e2 * cos * cos * cos * cos / (1 - e2));
                double w1 = Math.Pow((1 + s) / (1 - s) * Math.Pow((1 - e * s) / (1 + e * s), e), n);
                double sinchi = (w1 - 1) / (w1 + 1);
                c = (n + s) * (1 - sinchi) / ((n - s) * (1 + sinchi));
                // Conformal latitude of the origin.
                double w2 = c * w1;
                chiO = Math.Asin((w2 - 1) / (w2 + 1));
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
                    double dx = (laenge - FE) * einheit, dy = (breite - FN) * einheit;
                    double g = R2k * Math.Tan(Math.PI / 4 - chiO / 2), h = 2 * R2k * Math.Tan(chiO) + g;
                    double i = Math.Atan(dx / (h + dy)), j = Math.Atan(dx / (g - dy)) - i;
                    double chi = chiO + 2 * Math.Atan((dy - dx * Math.Tan(j / 2)) / R2k);
                    x = (j + 2 * i) / n + lambdaO;
                    Global.LaengeCheck(ref x);
                    // Conformal to geodetic latitude by iteration on the isometric latitude psi.
                    double sc = Math.Sin(chi), psi = 0.5 * Math.Log((1 + sc) / (c * (1 - sc))) / n, alt;
                    y = 2 * Math.Atan(Math.Exp(psi)) - Math.PI / 2;
                    int k = 0;
                    do
                    {
                        alt = y;
                        double s = Math.Sin(y);
                        double psii = Math.Log(Math.Tan(y / 2 + Math.PI / 4) * Math.Pow((1 - e * s) / (1 + e * s), e / 2));
                        y = y - (psii - psi) * Math.Cos(y) * (1 - e2 * s * s) / (1 - e2);
                    }
                    while (Math.Abs(y - alt) > 1e-14 && ++k < 20);
                }
                else
                {
                    double s = Math.Sin(breite), dl = laenge - lambdaO;
                    Global.LaengeCheck(ref dl);
                    // Longitude and latitude on the conformal sphere.
                    dl *= n;
                    double w = c * Math.Pow((1 + s) / (1 - s) * Math.Pow((1 - e * s) / (1 + e * s), e), n);
                    double chi = Math.Asin((w - 1) / (w + 1));
                    double B = 1 + Math.Sin(chi) * Math.Sin(chiO) + Math.Cos(chi) * Math.Cos(chiO) * Math.Cos(dl);
                    x = FE + R2k * Math.Cos(chi) * Math.Sin(dl) / B / einheit;
                    y = FN + R2k * (Math.Sin(chi) * Math.Cos(chiO) - Math.Cos(chi) * Math.Sin(chiO) * Math.Cos(dl)) / B / einheit;
                }
                // NaN or infinite values mean the point lies outside what the formulas can
                // solve; they count as a failed calculation.
                if (!(Math.Abs(x) + Math.Abs(y) < Double.MaxValue)) throw new Exception();
                laenge = x; breite = y;
            }
            catch
            {
                Fehler.Append(PosTyp.Obliqu_Stereogra.ToString() + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN;
            }
        }
    }
}
