using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Lambert conic conformal on the ellipsoid, with one standard parallel and a scale factor
    /// (EPSG method 9801) or with two standard parallels (EPSG method 9802). With rueckwaerts
    /// false it turns geographic radians into easting and northing in map units, and with true it
    /// does the reverse.
    /// </summary>
    class LCC
    {
        private double e, e2, lambdaO, FE, FN, einheit, n, aF, rF;
        private bool fehler, rueckwaerts;

        /// <summary>
        /// Parameter order: unit factor, then 1 or 2 for the number of standard parallels. With 1:
        /// origin latitude, origin longitude, false easting, false northing, scale factor. With 2:
        /// latitude and longitude of the false origin, first and second standard parallel, false
        /// easting, false northing. Angles are in radians; any other count is a setup error.
        /// </summary>
        internal LCC(ellipsoid ell, double[] parameter, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                e = ell.e; e2 = ell.e2;
                einheit = parameter[0];
                double phiF = parameter[2];
                lambdaO = parameter[3];
                if (parameter[1] == 1)
                {
                    FE = parameter[4];
                    FN = parameter[5];
                    n = Math.Sin(phiF);
                    aF = ell.a * M(phiF) / (n * Math.Pow(T(phiF), n)) * parameter[6];
                }
                else if (parameter[1] == 2)
                {
                    double phi1 = parameter[4], phi2 = parameter[5];
                    FE = parameter[6];
                    FN = parameter[7];
                    n = (Math.Log(M(phi1)) - Math.Log(M(phi2))) / (Math.Log(T(phi1)) - Math.Log(T(phi2)));
                    aF = ell.a * M(phi1) / (n * Math.Pow(T(phi1), n));
                }
                else throw new Exception();
                // Radius of the origin latitude; the northing counts from there.
                rF = aF * Math.Pow(T(phiF), n);
            }
            catch { fehler = true; }
        }

        private double M(double phi)
        {
            double s = Math.Sin(phi);
            return Math.Cos(phi) / Math.Sqrt(1 - e2 * s * s);
        }

        private double T(double phi)
        {
            double s = Math.Sin(phi);
            return Math.Tan(Math.PI / 4 - phi / 2) / Math.Pow((1 - e * s) / (1 + e * s), e / 2);
        }

        internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            try
            {
                if (fehler) throw new Exception();
                double x, y;
                if (rueckwaerts)
                {
                    double dx = (laenge - FE) * einheit, dy = rF - (breite - FN) * einheit;
                    // For a cone opening to the south (n < 0) radius and angle change sign.
                    double r = Math.Sign(n) * Math.Sqrt(dx * dx + dy * dy), t = Math.Pow(r / aF, 1 / n);
                    double theta = n > 0 ? Math.Atan2(dx, dy) : Math.Atan2(-dx, -dy);
                    x = theta / n + lambdaO;
                    Global.LaengeCheck(ref x);
                    // The latitude is found by iteration from its spherical value.
                    double alt;
                    y = Math.PI / 2 - 2 * Math.Atan(t);
                    int i = 0;
                    do
                    {
                        alt = y;
                        double s = Math.Sin(y);
                        y = Math.PI / 2 - 2 * Math.Atan(t * Math.Pow((1 - e * s) / (1 + e * s), e / 2));
                    }
                    while (Math.Abs(y - alt) > 1e-14 && ++i < 20);
                }
                else
                {
                    double dl = laenge - lambdaO;
                    Global.LaengeCheck(ref dl);
                    double r = aF * Math.Pow(T(breite), n), theta = n * dl;
                    x = FE + r * Math.Sin(theta) / einheit;
                    y = FN + (rF - r * Math.Cos(theta)) / einheit;
                }
                // NaN or infinite values mean the point lies outside what the formulas can
                // solve; they count as a failed calculation.
                if (!(Math.Abs(x) + Math.Abs(y) < Double.MaxValue)) throw new Exception();
                laenge = x; breite = y;
            }
            catch
            {
                Fehler.Append(PosTyp.Lamb_Conf_Coni.ToString() + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN;
            }
        }
    }
}
