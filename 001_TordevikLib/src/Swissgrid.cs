using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Swiss oblique conformal cylindrical projection with swisstopo's rigorous formulas: the
    /// ellipsoid is mapped conformally onto the Gauss sphere of radius R, the sphere is rotated so
    /// that the origin lies on its equator, and that is projected with Mercator. Scale is 1 at the
    /// origin. With rueckwaerts false it turns geographic radians into easting and northing in map
    /// units, and with true it does the reverse.
    /// </summary>
    class Swissgrid
    {
        private double e, lambdaO, FE, FN, einheit, R, alpha, sinbO, cosbO, K;
        private bool fehler, rueckwaerts;

        /// <summary>
        /// Parameter order: unit factor, origin latitude, origin longitude, false easting, false
        /// northing; angles are in radians.
        /// </summary>
        internal Swissgrid(ellipsoid ell, double[] parameter, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                e = ell.e;
                einheit = parameter[0];
                double phiO = parameter[1], s = Math.Sin(phiO), c = Math.Cos(phiO);
                lambdaO = parameter[2];
                FE = parameter[3];
                FN = parameter[4];

                // Sphere radius: the mean radius of curvature at the origin.
                R = ell.a * Math.Sqrt(1 - ell.e2) / (1 - ell.e2 * s * s);
                // Ratio of spherical to ellipsoidal longitude.
                alpha = Math.Sqrt(1 + ell.e2 / (1 - ell.e2) * c * c * c * c);
                double bO = Math.Asin(s / alpha);
                sinbO = Math.Sin(bO); cosbO = Math.Cos(bO);
                // K makes the origin latitude map onto the spherical latitude b0.
                K = Math.Log(Math.Tan(Math.PI / 4 + bO / 2)) - alpha * Math.Log(Math.Tan(Math.PI / 4 + phiO / 2))
                    + alpha * e / 2 * Math.Log((1 + e * s) / (1 - e * s));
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
                    // Plane to the rotated sphere (inverse Mercator).
                    double lq = (laenge - FE) * einheit / R;
                    double bq = 2 * (Math.Atan(Math.Exp((breite - FN) * einheit / R)) - Math.PI / 4);
                    // Rotated sphere back to the Gauss sphere.
                    double b = Math.Asin(cosbO * Math.Sin(bq) + sinbO * Math.Cos(bq) * Math.Cos(lq));
                    double l = Math.Atan2(Math.Sin(lq), cosbO * Math.Cos(lq) - sinbO * Math.Tan(bq));
                    x = lambdaO + l / alpha;
                    Global.LaengeCheck(ref x);
                    // Gauss sphere to the ellipsoid: the latitude is found by iteration, starting
                    // from the spherical latitude.
                    double S0 = (Math.Log(Math.Tan(Math.PI / 4 + b / 2)) - K) / alpha, alt;
                    y = b;
                    int i = 0;
                    do
                    {
                        alt = y;
                        double S = S0 + e * Math.Log(Math.Tan(Math.PI / 4 + Math.Asin(e * Math.Sin(y)) / 2));
                        y = 2 * Math.Atan(Math.Exp(S)) - Math.PI / 2;
                    }
                    while (Math.Abs(y - alt) > 1e-14 && ++i < 20);
                }
                else
                {
                    // Ellipsoid to the Gauss sphere.
                    double s = Math.Sin(breite);
                    double S = alpha * Math.Log(Math.Tan(Math.PI / 4 + breite / 2)) - alpha * e / 2 * Math.Log((1 + e * s) / (1 - e * s)) + K;
                    double b = 2 * (Math.Atan(Math.Exp(S)) - Math.PI / 4);
                    double dl = laenge - lambdaO;
                    Global.LaengeCheck(ref dl);
                    double l = alpha * dl;
                    // Rotation to the pole of the oblique system.
                    double lq = Math.Atan2(Math.Sin(l), sinbO * Math.Tan(b) + cosbO * Math.Cos(l));
                    double sinbq = cosbO * Math.Sin(b) - sinbO * Math.Cos(b) * Math.Cos(l);
                    // Mercator on the sphere.
                    x = FE + R * lq / einheit;
                    y = FN + R / 2 * Math.Log((1 + sinbq) / (1 - sinbq)) / einheit;
                }
                // NaN or infinite values mean the point lies outside what the formulas can
                // solve; they count as a failed calculation.
                if (!(Math.Abs(x) + Math.Abs(y) < Double.MaxValue)) throw new Exception();
                laenge = x; breite = y;
            }
            catch
            {
                Fehler.Append(PosTyp.Swissgrid.ToString() + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN;
            }
        }
    }
}
