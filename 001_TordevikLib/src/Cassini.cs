/*
 * Converts points between geographic coordinates in radians and Cassini-Soldner grid coordinates
 * on one ellipsoid, in the direction fixed at construction. The constructor reads the ellipsoid
 * and five projection parameters, then precomputes the meridional-distance series, the distance M0
 * to the origin latitude and the footpoint-latitude series. Rech then maps one point in place
 * through its ref arguments. A failure in the constructor is only recorded in a flag, so it
 * surfaces on each later Rech call as an error text with NaN coordinates. A longitude more than 4°
 * from the origin meridian adds a warning, but the computed values are kept.
 */
using System;
using System.Linq;
using System.Text;

namespace TordevikLib
{
    class Cassini
    {
        private const Double PI_OVER_2 = Math.PI / 2.0;

        private Double Cass_a;
        private Double Cass_f;
        private Double es2;
        private Double es4;
        private Double es6;
        private Double M0;
        private Double c0, c1, c2, c3;

        private Double One_Minus_es2;
        private Double a0, a1, a2, a3;

        private Double Cass_Origin_Lat;
        private Double Cass_Origin_Long;
        private Double Cass_False_Northing;
        private Double Cass_False_Easting;

        /// <summary>
        /// Set when the constructor throws, for example on a parameter array with fewer than five
        /// entries. Rech then fails at once and reports Global.FehlerStr[2] instead of
        /// FehlerStr[0].
        /// </summary>
        private Boolean fehler;
        /// <summary>
        /// True makes Rech go from grid to geographic coordinates; false makes it go from
        /// geographic to grid.
        /// </summary>
        private Boolean rueckwaerts;
        /// <summary>
        /// Grid unit scale: the inverse multiplies grid offsets by it and the forward divides
        /// metric results by it. With 1.0, grid values stay in the units of the ellipsoid's a.
        /// </summary>
        private Double einheit;

        internal Cassini(ellipsoid ell, Double[] parameter, Boolean rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;

                Cass_a = ell.a;
                Cass_f = ell.f;

                // Expected layout: [0] unit scale, [1] origin latitude and [2] origin longitude in
                // radians, [3] false easting, [4] false northing. Further entries are not read.
                einheit = parameter[0];
                Cass_Origin_Lat = parameter[1];
                Cass_Origin_Long = parameter[2];
                Cass_False_Easting = parameter[3];
                Cass_False_Northing = parameter[4];

                es2 = ell.e2;       //  e ^ 2
                es4 = es2 * es2;      //  e ^ 4
                es6 = es4 * es2;      //  e ^ 6

                // nc2 and nc3 are terms shared by the series below. For a sphere (es2 = 0), c0
                // becomes 1 and c1 to c3 become 0, so M0 reduces to a times the origin latitude.
                Double nc3 = ((45 * es6) / 1024);
                Double nc2 = (3 * es4);

                // compute Meridional Distance Constants 
                c0 = 1 - (es2 / 4) - (nc2 / 64) - ((5 * es6) / 256);
                c1 = ((3 * es2) / 8) + (nc2 / 32) + nc3;
                c2 = ((15 * es4) / 256) + nc3;
                c3 = ((35 * es6) / 3072);

                // compute Meridional Distance 
                Double s1 = c0 * Cass_Origin_Lat;
                Double s2 = c1 * Math.Sin(2 * Cass_Origin_Lat);
                Double s3 = c2 * Math.Sin(4 * Cass_Origin_Lat);
                Double s4 = c3 * Math.Sin(6 * Cass_Origin_Lat);
                M0 = Cass_a * (s1 - s2 + s3 - s4);

                // compute pre-constants for inverse
                One_Minus_es2 = 1.0 - es2;
                Double c = Math.Sqrt(One_Minus_es2);
                Double e = (1 - c) / (1 + c);
                Double e2 = e * e;
                Double e3 = e2 * e;
                Double e4 = e3 * e;
                a0 = 1.5 * e - (27.0 / 32.0) * e3;
                a1 = (21.0 / 16.0) * e2 - (55.0 / 32.0) * e4;
                a2 = (151.0 / 96.0) * e3;
                a3 = (1097.0 / 512.0) * e4;
            }
            catch { fehler = true; }
        }

        internal void Rech(ref Double laenge, ref Double breite, ref Double dummy1, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            try
            {
                // A failed constructor is routed into the catch, so the caller gets the error text
                // instead of results from half-set constants.
                if (fehler == true)
                    throw new Exception();

                // dlam stays 0 in the polar branch, so results at a pole never raise the 4°
                // warning.
                Double dlam = 0.0;
                if (rueckwaerts == true)
                {
                    Double dlat, dlon;
                    // Inverse direction: breite holds the northing and laenge the easting. Both
                    // offsets are scaled into ellipsoid units before use.
                    Double md = (breite - Cass_False_Northing) * einheit;
                    dlon = (laenge - Cass_False_Easting) * einheit;
                    Double Ness, xphi;
                    Double t1;
                    Double t2;
                    Double t3;
                    Double t4;
                    Double ReturnLon;
                    Double ReturnLat;
                    Double r;
                    // r is the rectifying angle of the meridional distance from the equator. The
                    // sine series turns it into the footpoint latitude Ness.
                    r = (M0 + md) / (Cass_a * c0);
                    t1 = a0 * Math.Sin(2.0 * r);
                    t2 = a1 * Math.Sin(4.0 * r);
                    t3 = a2 * Math.Sin(6.0 * r);
                    t4 = a3 * Math.Sin(8.0 * r);
                    Ness = r + t1 + t2 + t3 + t4;

                    // Within 0.00001 rad of a pole, tan and 1/cos grow without bound, so the point
                    // snaps to the pole on the origin meridian.
                    if (Ness > (PI_OVER_2 - .00001) && Ness < (PI_OVER_2 + .00001))
                    {
                        ReturnLat = PI_OVER_2;
                        ReturnLon = Cass_Origin_Long;
                    }
                    else if (Ness > -(PI_OVER_2 + .00001) && Ness < -(PI_OVER_2 - .00001))
                    {
                        ReturnLat = -PI_OVER_2;
                        ReturnLon = Cass_Origin_Long;
                    }
                    else
                    {
                        Double tanphi;
                        Double sinphi = Math.Sin(Ness);
                        Double cosphi = Math.Cos(Ness);
                        tanphi = sinphi / cosphi;
                        Double tan2 = tanphi * tanphi;
                        Double es = 1.0 - es2 * (sinphi * sinphi);
                        Double sqrtes = Math.Sqrt(es);
                        xphi = Cass_a / sqrtes;
                        Double rp = xphi * One_Minus_es2 / (sqrtes * sqrtes);
                        // dd is the easting divided by the prime-vertical radius at the footpoint.
                        // TP = 1 + 3 tan² weights the higher-order terms of both series.
                        Double dd = dlon / xphi;
                        Double dd2 = dd * dd;
                        Double dd3 = dd2 * dd;
                        Double dd4 = dd3 * dd;
                        Double dd5 = dd4 * dd;
                        Double TP;
                        TP = 1.0 + 3.0 * tan2;

                        ReturnLat = Ness - (xphi * tanphi / rp) * (dd2 / 2.0 - TP * dd4 / 24.0);
                        Global.BreiteCheck(ref ReturnLat);

                        ReturnLon = Cass_Origin_Long + ((dd - tan2 * dd3 / 3.0 + TP * tan2 * dd5 / 15.0) / cosphi);
                        Global.LaengeCheck(ref ReturnLon);
                        dlam = ReturnLon - Cass_Origin_Long;
                    }
                    dlat = ReturnLat;
                    dlon = ReturnLon;

                    // The results overwrite the inputs: breite receives the latitude and laenge
                    // the longitude, in radians.
                    breite = dlat;
                    laenge = dlon;
                }
                else
                {
                    Double M, Nu, tanphi;
                    Double Az, Az2, Az3, Az4, Az5;
                    Double ig, t1, t2, t3;
                    Double tempy;
                    Double tempx;
                    Double c;

                    // Forward direction: breite and laenge are latitude and longitude in radians.
                    // The outputs replace them with northing and easting.
                    c = Math.Cos(breite);
                    Double s = Math.Sin(breite);
                    tanphi = s / c;
                    dlam = laenge - Cass_Origin_Long;
                    Double es = 1.0 - es2 * (s * s);
                    Double sqrtes = Math.Sqrt(es);
                    Nu = Cass_a / sqrtes;
                    Double tphi2 = tanphi * tanphi;
                    Double xlam = dlam;
                    Double coslam = c;
                    // Az is the longitude difference times cos(latitude), and nn2 is
                    // e²cos²/(1-e²). M comes from the same series as M0, so tempy is measured from
                    // the origin latitude.
                    Az = xlam * coslam;
                    Az2 = Az * Az;
                    Az3 = Az * Az2;
                    Az4 = Az * Az3;
                    Az5 = Az * Az4;
                    Double nn2 = es2 * c * c / One_Minus_es2;
                    ig = c0 * breite;
                    t1 = c1 * Math.Sin(2.0 * breite);
                    t2 = c2 * Math.Sin(4.0 * breite);
                    t3 = c3 * Math.Sin(6.0 * breite);
                    M = Cass_a * (ig - t1 + t2 - t3);
                    tempx = Nu * (Az - (tphi2 * Az3 / 6.0) - (8 - tphi2 + 8.0 * nn2) * (tphi2 * Az5 / 120.0));
                    tempy = M - M0 + Nu * tanphi * (Az2 / 2.0 + (5.0 - tphi2 + 6.0 * nn2) * (Az4 / 24.0));
                    // Metric results are divided by the unit scale before the false offsets are
                    // added.
                    laenge = tempx / einheit + Cass_False_Easting;
                    breite = tempy / einheit + Cass_False_Northing;
                }

                // 0.06981317007977318 rad is 4°. For example, dlam = 0.1 rad appends a warning
                // showing about 5.73°, and the point is still returned.
                if (Math.Abs(dlam) > 0.06981317007977318)
                    Fehler.Append(PosTyp.Cassini_Soldner.ToString() + "\r\n").AppendFormat(Global.nFEn, "(Lon - Lon_o) = {0} > +-4°\r\n", dlam / (Math.PI / 180.0));
            }
            catch
            {
                Fehler.Append(PosTyp.Cassini_Soldner.ToString() + "\r\n");
                Fehler.Append(fehler == true ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                // Any failure, including a flagged constructor, leaves both coordinates NaN.
                laenge = Double.NaN;
                breite = Double.NaN;
            }
        }
    }
}
