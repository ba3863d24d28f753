using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Polar stereographic projection defined by its standard parallel (EPSG method 9829,
    /// variant B). A negative standard parallel selects the south pole, since the step is not
    /// told about Südhalbkugel. The UPS scale 0.994 at the pole comes from the parallel
    /// 81°06'52.3". With rueckwaerts false it turns geographic radians into easting and northing
    /// in map units, and with ZielZ and ZielU set it also writes the UPS zone letter; with true it
    /// does the reverse.
    /// </summary>
    class PolarStereo
    {
        private double e, lambdaO, FE, FN, einheit, faktor;
        private bool fehler, rueckwaerts, sued;

        /// <summary>
        /// Parameter order: unit factor, latitude of the standard parallel, longitude of origin,
        /// false easting, false northing; angles are in radians.
        /// </summary>
        internal PolarStereo(ellipsoid ell, double[] parameter, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                e = ell.e;
                einheit = parameter[0];
                double phiF = parameter[1], s = Math.Sin(phiF);
                lambdaO = parameter[2];
                FE = parameter[3];
                FN = parameter[4];
                sued = phiF < 0;

                // The distance from the pole is rho = 2·a·k0·t / sqrt((1+e)^(1+e)·(1-e)^(1-e)),
                // and variant B's k0 = mF·sqrt(...) / (2·tF) turns that into a·mF·t / tF. With the
                // parallel at the pole itself k0 is 1.
                double mF = Math.Cos(phiF) / Math.Sqrt(1 - ell.e2 * s * s), tF = T(phiF);
                faktor = tF == 0 ? 2 * ell.a / Math.Sqrt(Math.Pow(1 + e, 1 + e) * Math.Pow(1 - e, 1 - e)) : ell.a * mF / tF;
            }
            catch { fehler = true; }
        }

        /// <summary>
        /// t of the latitude, measured from the pole of the projection; the south pole's t is the
        /// north pole's t of the mirrored latitude.
        /// </summary>
        private double T(double phi)
        {
            if (sued) phi = -phi;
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
                    double dx = (laenge - FE) * einheit, dy = (breite - FN) * einheit;
                    // North of the north pole the grid north points down, so the sign of dy flips.
                    if (!sued) dy = -dy;
                    double chi = Math.PI / 2 - 2 * Math.Atan(Math.Sqrt(dx * dx + dy * dy) / faktor);
                    // Conformal to geodetic latitude by the series in e².
                    double e2 = e * e, e4 = e2 * e2, e6 = e4 * e2, e8 = e4 * e4;
                    y = chi + (e2 / 2 + 5 * e4 / 24 + e6 / 12 + 13 * e8 / 360) * Math.Sin(2 * chi)
                        + (7 * e4 / 48 + 29 * e6 / 240 + 811 * e8 / 11520) * Math.Sin(4 * chi)
                        + (7 * e6 / 120 + 81 * e8 / 1120) * Math.Sin(6 * chi) + 4279 * e8 / 161280 * Math.Sin(8 * chi);
                    if (sued) y = -y;
                    x = lambdaO + Math.Atan2(dx, dy);
                    Global.LaengeCheck(ref x);
                }
                else
                {
                    double rho = faktor * T(breite), dl = laenge - lambdaO;
                    x = FE + rho * Math.Sin(dl) / einheit;
                    y = FN + (sued ? rho : -rho) * Math.Cos(dl) / einheit;
                    // UPS zones: A (west) and B (east) at the south pole, Y (west) and Z (east) at
                    // the north pole.
                    if ((steuer & (Steuerung.ZielZ | Steuerung.ZielU)) == (Steuerung.ZielZ | Steuerung.ZielU))
                        zone = new StringBuilder(sued ? (laenge < 0 ? "A" : "B") : (laenge < 0 ? "Y" : "Z"));
                }
                // NaN or infinite values mean the point lies outside what the formulas can
                // solve; they count as a failed calculation.
                if (!(Math.Abs(x) + Math.Abs(y) < Double.MaxValue)) throw new Exception();
                laenge = x; breite = y;
            }
            catch
            {
                Fehler.Append(PosTyp.Polar_Stereogra.ToString() + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN;
            }
        }
    }
}
