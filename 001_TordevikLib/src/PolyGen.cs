/*
 * Converts between geographic coordinates in radians and transverse Mercator grid coordinates, and
 * averages repeated position fixes into local scatter statistics. TMerc takes an ellipsoid and a
 * ten-value parameter array in its constructor and precomputes meridian-arc coefficients. Rech
 * then runs either the forward or the inverse series on the same pair of ref values, replacing
 * them in place. Zone numbers and hemisphere are switched by Steuerung flags, and errors are
 * appended to a caller's StringBuilder instead of being thrown. Mitteln keeps a bounded window of
 * fixes with offsets in metres, while Mittelnk keeps an unbounded running mean against a fixed
 * reference point.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TordevikLib
{
    internal class TMerc
    {
        /// <summary>
        /// Ellipsoid constants, the five meridian-arc series coefficients, the arc length at the
        /// origin latitude, and the zone settings Lon_1, Breit, Zon_q and Zon_p, which Rech uses
        /// only when the central meridian lambdaO is NaN.
        /// </summary>
        private double a, e2, es2, einse2, sphphiO, lambdaO, FN,
                      FE, kO, ap, bp, cp, dp, ep, Lon_1, Breit, Zon_q, Zon_p, einheit;
        /// <summary>
        /// fehler records a failed constructor so that every later Rech call reports FehlerStr[2]
        /// and returns NaN.
        /// </summary>
        private bool fehler, rueckwaerts;

        /// <summary>
        /// parameter holds, in order: metres per grid unit, origin latitude, central meridian,
        /// false easting, false northing, scale factor, first zone start, zone width and the two
        /// zone-number factors. Angles are radians except the four zone settings, which are
        /// degrees. An array shorter than ten entries throws inside the try and leaves fehler set.
        /// </summary>
        internal TMerc(ellipsoid ell, double[] parameter, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                a = ell.a;
                e2 = ell.e2;
                einse2 = ell.einse2;
                es2 = ell.es2;

                // c is the third flattening n = f/(2−f), written as 1/(2/f − 1), and e, f, h, m
                // are n² to n⁵; ap to ep are the coefficients of the meridian arc M(φ) = ap·φ −
                // bp·sin2φ + cp·sin4φ − dp·sin6φ + ep·sin8φ used in both directions.
                double b = e2 * e2, c = 1.0 / (2.0 / ell.f - 1.0), e = c * c, f = e * c, h = f * c, m = h * c;
                ap = a * (1.0 - c + 1.25 * (e - f) + 1.265625 * (h - m));
                bp = 1.5 * a * (c - e + 0.875 * (f - h) + 0.859375 * m);
                cp = 0.9375 * a * (e - f + 0.75 * (h - m));
                dp = 35.0 * a * (f - h + 0.6875 * m) / 48.0;
                ep = 0.615234375 * a * (h - m);
                einheit = parameter[0];

                // Arc length from the equator to the origin latitude; northings are measured from
                // this value, scaled by kO.
                sphphiO = ap * parameter[1] - bp * Math.Sin(2.0 * parameter[1]) + cp * Math.Sin(4.0 * parameter[1])
                    - dp * Math.Sin(6.0 * parameter[1]) + ep * Math.Sin(8.0 * parameter[1]);
                lambdaO = parameter[2];
                FE = parameter[3];
                FN = parameter[4];
                kO = parameter[5];
                Lon_1 = parameter[6];
                Breit = parameter[7];
                Zon_q = parameter[8];
                Zon_p = parameter[9];
            }
            catch { fehler = true; }
        }

        /// <summary>
        /// Forward takes longitude and latitude in radians and returns easting and northing in grid
        /// units; inverse does the reverse. zone is read or replaced depending on steuer, and
        /// dummy1 is not touched. A result more than 9° from the central meridian is kept but
        /// flagged in Fehler.
        /// </summary>
        internal void Rech(ref double laenge, ref double breite, ref double dummy1, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            try
            {
                if (fehler) throw new Exception();
                double dlon, lon_o = lambdaO, x_o = FE, y_o = FN;
                int izone;
                if (rueckwaerts)
                {
                    // A NaN central meridian means zoned coordinates, so the zone must be
                    // recovered before the series can run.
                    if (Double.IsNaN(lon_o))
                    {
                        if ((steuer & Steuerung.QuellZ) == Steuerung.QuellZ) // gk- bzw. utm-Streifen
                        {
                            izone = Int32.Parse(zone.ToString());
                            zone = new StringBuilder();
                        }
                        else
                        {
                            // Without zone text the zone sits in the millions of the easting:
                            // 32500123 gives izone 32 and leaves 500123.
                            izone = (int)(laenge / 1000000);
                            laenge = laenge - izone * 1000000;
                        }
                        // Central meridian in degrees is izone·Zon_q + Zon_p, then radians; with
                        // Zon_q 6 and Zon_p −183, zone 32 gives 9°.
                        lon_o = (izone * Zon_q + Zon_p) * 0.017453292519943295;
                        Global.LaengeCheck(ref lon_o);
                    }
                    // Southern input is measured from a false northing of 10,000,000, which
                    // replaces FN.
                    if ((steuer & Steuerung.QuellS) == Steuerung.QuellS) y_o = 10000000;

                    // Inverse equations
                    double deriv, part, denom, sph, sinphi, cosphi, tanphi, tan2phi, tan4phi,
                        eta2, eta4, eta6, eta8, nue, nue3, nue5, nue7, dx, dx2, dx4, dx6, k2, k3, k4, f1, f2, f3, f4;

                    // part is the target meridian arc: the arc at the origin plus the northing
                    // offset converted to metres and divided by the scale factor.
                    part = sphphiO + (breite - y_o) * einheit / kO;
                    deriv = a * einse2;
                    // Starting guess treats the meridian as a circle of radius a(1−e²).
                    double phi = part / deriv;

                    // Newton's iteration
                    for (int i = 0; i < 8; i++)
                    {
                        sph = ap * phi - bp * Math.Sin(2.0 * phi) + cp * Math.Sin(4.0 * phi)
                            - dp * Math.Sin(6.0 * phi) + ep * Math.Sin(8.0 * phi);
                        sinphi = Math.Sin(phi);
                        denom = Math.Sqrt(1.0 - e2 * sinphi * sinphi);
                        deriv = a * einse2 / (denom * denom * denom);
                        // Newton step on M(φ) = part, using dM/dφ = a(1−e²)/W³, the meridian
                        // radius; eight fixed steps are run with no convergence test.
                        phi += (part - sph) / deriv;
                    }

                    // final solution ...
                    sinphi = Math.Sin(phi);
                    // After this, deriv is the meridian radius and nue the prime-vertical radius
                    // at the footpoint latitude phi; both series below use them.
                    denom = Math.Sqrt(1.0 - e2 * sinphi * sinphi);
                    deriv = a * einse2 / (denom * denom * denom);

                    nue = a / denom;
                    nue3 = nue * nue * nue; nue5 = nue3 * nue * nue; nue7 = nue5 * nue * nue;

                    cosphi = Math.Cos(phi);
                    tanphi = sinphi / cosphi; tan2phi = tanphi * tanphi; tan4phi = tan2phi * tan2phi;
                    // eta2 is e′²·cos²φ, with es2 the second eccentricity squared.
                    eta2 = es2 * cosphi * cosphi; eta4 = eta2 * eta2;
                    eta6 = eta4 * eta2; eta8 = eta6 * eta2;
                    // Easting offset from the false easting, converted to metres.
                    dx = (laenge - x_o) * einheit;
                    dx2 = dx * dx; dx4 = dx2 * dx2; dx6 = dx4 * dx2;
                    k2 = kO * kO; k3 = k2 * kO; k4 = k2 * k2;
                    if (Math.Abs(dx) < 0.0001) dx = 0;
                    f1 = tanphi / (2.0 * deriv * nue * k2);
                    f2 = tanphi * (5.0 + 3.0 * tan2phi + eta2 - 4.0 * eta4 - 9.0 * tan2phi * eta2) / (24.0 * deriv * nue3 * k4);
                    f3 = tanphi * (61.0 + 90.0 * tan2phi + 46.0 * eta2 + 45.0 * tan4phi - 252.0 * tan2phi * eta2 - 3.0 * eta4 + 100.0 * eta6
                        - 66.0 * tan2phi * eta4 - 90.0 * tan4phi * eta2 + 88.0 * eta8 + 225 * tan4phi * eta4 + 84.0 * tan2phi * eta6 - 192.0 * tan2phi * eta8) / (720.0 * deriv * nue5 * k3 * k3);
                    f4 = tanphi * (1385.0 + 3633.0 * tan2phi + 4095.0 * tan4phi + 1575.0 * tan4phi * tan2phi) / (40320.0 * deriv * nue7 * k4 * k4);
                    // Latitude is the footpoint latitude minus the even-power corrections in dx.
                    breite = phi - dx2 * f1 + dx4 * f2 - dx6 * f3 + dx6 * dx2 * f4;
                    f1 = 1.0 / (nue * cosphi * kO);
                    f2 = (1.0 + 2.0 * tan2phi + eta2) / (6.0 * nue3 * cosphi * k3);
                    f3 = (5.0 + 6.0 * eta2 + 28.0 * tan2phi - 3.0 * eta4 + 8.0 * tan2phi * eta2 + 24.0 * tan4phi
                       - 4.0 * eta6 + 4.0 * tan2phi * eta4 + 24.0 * tan2phi * eta6) / (120.0 * nue5 * cosphi * k2 * k3);
                    f4 = (61.0 + 662.0 * tan2phi + 1320.0 * tan4phi + 720.0 * tan4phi * tan2phi) / (5040.0 * nue7 * cosphi * k3 * k4);
                    // Longitude offset from the odd powers of dx; the leading term is dx /
                    // (N·cosφ·kO).
                    dlon = dx * f1 - dx * dx2 * f2 + dx4 * dx * f3 - dx4 * dx2 * dx * f4;
                    laenge = lon_o + dlon;
                    Global.LaengeCheck(ref laenge);
                    Global.BreiteCheck(ref breite);

                }
                else
                {
                    if (Double.IsNaN(lon_o))
                    {
                        dlon = laenge / 0.017453292519943295;
                        // Central meridian of the zone holding the point, in degrees; with Lon_1
                        // −177 and Breit 6, a longitude of 9° gives floor(189/6)·6 − 177 = 9.
                        lon_o = Math.Floor((dlon + Breit / 2.0 - Lon_1) / Breit) * Breit + Lon_1;
                        if ((steuer & Steuerung.Offset) == Steuerung.Offset)
                            lon_o = (dlon < lon_o) ? lon_o - Breit : lon_o + Breit;
                        // With Zon_q 6 and Zon_p −183, a central meridian of 9° gives zone
                        // (9+183)/6 = 32.
                        izone = Global.Round((lon_o - Zon_p) / Zon_q);
                        // Zone numbers below 1 wrap by the number of zones, 360/Breit, which is 60
                        // for a width of 6.
                        if (izone < 1) izone += (int)(360.0 / Breit);
                        lon_o *= 0.017453292519943295;
                        Global.LaengeCheck(ref lon_o);
                        // With ZielZ the zone number is returned as text; otherwise it is added to
                        // the easting in millions, the form the inverse branch decodes.
                        if ((steuer & Steuerung.ZielZ) == Steuerung.ZielZ)
                        {
                            zone = new StringBuilder(izone.ToString());
                            if ((steuer & Steuerung.ZielU) == Steuerung.ZielU)
                            {
                                // One character from alphabetk per 8° latitude band counted from
                                // −80°; 48° gives index (48+80)/8 = 16.
                                zone.Append(Global.alphabetk.Substring((int)(Math.Abs(breite / 0.017453292519943295 + 80.0) / 8.0), 1));
                            }
                        }
                        else x_o += (izone * 1000000.0);
                    }
                    // ZielU output south of the equator uses a false northing of 10,000,000.
                    if (Steuerung.ZielU == (steuer & Steuerung.ZielU) && breite < 0) y_o = 10000000;
                    dlon = laenge - lon_o;
                    // Values beyond ±π are wrapped. This keeps a point just across the
                    // antimeridian near a central meridian of ±180°.
                    if (dlon > 3.141592653589793) dlon -= (2.0 * 3.141592653589793);
                    else if (dlon < -3.141592653589793) dlon += (2.0 * 3.141592653589793);
                    // A near-zero longitude difference is snapped to zero.
                    if (Math.Abs(dlon) < 0.0000000002) dlon = 0;
                    double var, var2, var3;
                    // var, var2 and var3 are dlon², dlon⁴ and dlon⁶.
                    var = dlon * dlon; var2 = var * var; var3 = var2 * var;

                    // Normal transverse Mercator
                    double D, dsin, sinphi, cosphi, tanphi, cos2, cos3, cos4, cos5, cos6, cos7, rad, eta2, eta4, f1, f2, f3, f4, tan2, tan4, tan6;
                    sinphi = Math.Sin(breite);
                    cosphi = Math.Cos(breite);
                    cos2 = cosphi * cosphi; cos3 = cos2 * cosphi; cos4 = cos3 * cosphi; cos5 = cos4 * cosphi; cos6 = cos5 * cosphi; cos7 = cos6 * cosphi;
                    tanphi = sinphi / cosphi;
                    tan2 = tanphi * tanphi; tan4 = tan2 * tan2; tan6 = tan4 * tan2;
                    eta2 = es2 * cos2; eta4 = eta2 * eta2;
                    // Prime-vertical radius of curvature N at the point's latitude.
                    rad = a / Math.Sqrt(1.0 - e2 * sinphi * sinphi);
                    dsin = ap * breite - bp * Math.Sin(2.0 * breite) + cp * Math.Sin(4.0 * breite)
                        - dp * Math.Sin(6.0 * breite) + ep * Math.Sin(8.0 * breite);
                    // Meridian arc from the origin latitude, scaled by kO; this is the northing on
                    // the central meridian.
                    D = (dsin - sphphiO) * kO;
                    f1 = rad * sinphi * cosphi * kO / 2.0;
                    f2 = rad * sinphi * cos3 * kO * (5.0 - tan2 + 9.0 * eta2 + 4.0 * eta4) / 24.0;
                    f3 = rad * sinphi * cos5 * kO * (61.0 - 58.0 * tan2 + tan4 + 270.0 * eta2 - 330.0 * tan2 * eta2 + 445.0 * eta4
                        + 324.0 * eta4 * eta2 - 680.0 * tan2 * eta4 + 88.0 * eta4 * eta4 - 600.0 * tan2 * (eta4 * eta2) - 192.0 * tan2 * (eta4 * eta4)) / 720.0;
                    f4 = rad * sinphi * cos7 * kO * (1385.0 - 3111.0 * tan2 + 543 * tan4 - tan4 * tan2) / 40320.0;
                    // breite is overwritten only here, after its last use in the arc above; the
                    // result is in grid units through einheit.
                    breite = y_o + (D + var * f1 + var2 * f2 + var3 * f3 + var3 * var * f4) / einheit;

                    f1 = rad * cosphi * kO;
                    f2 = rad * cos3 * kO * (1.0 - tan2 + eta2) / 6.0;
                    f3 = rad * cos5 * kO * (5.0 - 18.0 * tan2 + tan4 + 14.0 * eta2 - 58.0 * tan2 * eta2 + 13.0 * eta4 + 4.0 * eta4 * eta2 - 64.0 * tan2 * eta4 - 24.0 * tan2 * (eta4 * eta2)) / 120.0;
                    f4 = rad * cos7 * kO * (61.0 - 479.0 * tan2 + 179.0 * tan4 - tan4 * tan2) / 5040.0;
                    // Easting from the odd powers of dlon; the leading term is N·cosφ·kO·dlon.
                    laenge = x_o + (dlon * f1 + dlon * var * f2 + var2 * dlon * f3 + var3 * dlon * f4) / einheit;
                }
                // 0.15707963… rad is 9°; beyond it the series lose accuracy, so a warning is
                // appended while the values are still returned.
                if (Math.Abs(dlon) > 0.15707963267948966)
                    Fehler.Append(PosTyp.Transverse_Merca.ToString() + "\r\n")
                        .AppendFormat(Global.nFEn, "(Lon - Lon_o) = {0} > +- 9°", dlon / 0.017453292519943295);
            }
            catch
            {
                // FehlerStr[2] marks a failed constructor and FehlerStr[0] any failure during this
                // call.
                Fehler.Append(PosTyp.Transverse_Merca.ToString() + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                laenge = Double.NaN; breite = Double.NaN;
            }
        }
    }

    /// <summary>
    /// Bit flags meant to be combined; Georef is the zero value, so a bitwise test cannot detect
    /// it.
    /// </summary>
    [Flags]
    public enum GeodEinheit
    {
        Georef = 0,
        Grad = 1,
        GradMin = 2,
        GradMinSek = 4,
        Rad = 8,
        Gon = 16,
        Mil = 32,
        Kompass = 64,
        NOSW = 128,
        NESW = 256,
        Einheit = 512,
        Zusammen = 1024,
        Doppelpkt = 2048,
        Slash = 4096,
        WertKenn = 8192
    }
    /// <summary>
    /// Mask = 7 covers the Geodaet, Projiziert and Trans bits, so masking a PosTyp yields its base
    /// kind, with KartGeoz as zero.
    /// </summary>
    [Flags]
    public enum PosTyp
    {
        KartGeoz = 0,
        Geodaet = 1,
        Projiziert = 2,
        Trans = 4,
        Zone = 8,
        no_Pos = 16,
        LNY_BEX = 32,
        no_hZ = 64,
        SdHzV = 128,
        SdHzh = 256,
        HdHzh = 512,
        Transverse_Merca = 1024,
        Cassini_Soldner = 2048,
        Lamb_Az_Equ_Area = 4096,
        Swissgrid = 8192,
        Krovak_occ = 16384,
        Lamb_Conf_Coni = 32768,
        Obliqu_Stereogra = 65536,
        Polar_Stereogra = 131072,
        Südhalbkugel = 262144,
        Universal = 524288,
        MGRS = 1048576,
        LokalKart = 2097152,
        Mask = 7
    }

    /// <summary>
    /// Switches for Rech: zone taken from text on input (QuellZ) or written as text on output
    /// (ZielZ), neighbour zone (Offset), southern input (QuellS), and latitude letter plus southern
    /// false northing on output (ZielU).
    /// </summary>
    [Flags]
    enum Steuerung
    {
        None = 0,
        QuellZ = 1,
        ZielZ = 2,
        Offset = 4,
        QuellS = 8,
        ZielU = 16
    }

    public class Mitteln
    {
        private double a, e2, mittelL, mittelB, mittelh;
        /// <summary>
        /// maxfehlerindex is the fix farthest horizontally from the mean at the last Add; it is the
        /// one dropped when the window is full.
        /// </summary>
        int maxcount, maxfehlerindex;
        List<double> LL, BL, hL;
        List<TimeSpan> timeL;
        public double Lm, Bm, hm;
        public List<float> x, y, z;
        public List<int> color;
        public float s2d, s3d, f50, f95, maxl;
        /// <summary>
        /// maxt is the age in seconds of the oldest fix in the window.
        /// </summary>
        public int maxt;

        /// <summary>
        /// Radii are taken from ellipsoid 0; the lists are pre-sized to the window length.
        /// </summary>
        public Mitteln(int maxcount)
        {
            this.maxcount = maxcount;
            ellipsoid ell = TordevikLib.Ellipsoid.Get(0);
            a = ell.a; e2 = ell.e2;
            LL = new List<double>(maxcount); BL = new List<double>(maxcount); hL = new List<double>(maxcount); timeL = new List<TimeSpan>(maxcount);
            x = new List<float>(maxcount); y = new List<float>(maxcount); z = new List<float>(maxcount); color = new List<int>(maxcount);
            mittelL = 0; mittelB = 0; mittelh = 0;
            Lm = 0; Bm = 0; hm = 0; s2d = 0; s3d = 0; f50 = 0; f95 = 0; maxfehlerindex = 0;
        }
        public void Clear()
        {
            mittelL = 0.0;
            mittelB = 0.0;
            mittelh = 0.0;
            LL.Clear(); BL.Clear(); hL.Clear(); timeL.Clear();
            Lm = 0; Bm = 0; hm = 0;
            x.Clear(); y.Clear(); z.Clear(); color.Clear();
            s2d = 0; s3d = 0; f50 = 0; f95 = 0; maxl = 0; maxt = 0; maxfehlerindex = 0;
        }
        /// <summary>
        /// L and B are radians, since their sines are taken; h is in the same unit as the returned
        /// z. Each call rebuilds x, y, z and color for the whole window and always returns true.
        /// </summary>
        public bool Add(double L, double B, double h)
        {
            double sum2d = 0, sum3d = 0, dR, RL, RB;
            double sinphi, sinphi2;
            maxl = 0; maxt = 0; x.Clear(); y.Clear(); z.Clear(); color.Clear();
            // A full window drops the worst-placed fix rather than the oldest, so outliers leave
            // first.
            if (LL.Count == maxcount)
            {
                mittelL -= LL[maxfehlerindex]; mittelB -= BL[maxfehlerindex]; mittelh -= hL[maxfehlerindex];
                LL.RemoveAt(maxfehlerindex); BL.RemoveAt(maxfehlerindex);
                hL.RemoveAt(maxfehlerindex);
                timeL.RemoveAt(maxfehlerindex);
            }
            LL.Add(L); BL.Add(B); hL.Add(h);
            // The time stamp is the full clock time, so color holds each fix's age in seconds
            // relative to the newest one, also across the end of a month.
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks);
            timeL.Add(ts);

            int count = LL.Count;

            mittelL = mittelL + L;
            mittelB = mittelB + B;
            mittelh = mittelh + h;
            Lm = mittelL / count;
            Bm = mittelB / count;
            hm = mittelh / count;

            // Radii at the mean latitude: RL = N·cosφ turns longitude differences into metres
            // east, RB, the meridian radius, turns latitude differences into metres north.
            sinphi = Math.Sin(Bm);
            sinphi2 = 1.0 - e2 * sinphi * sinphi;
            RL = a / Math.Sqrt(sinphi2) * Math.Cos(Bm);
            RB = a * (1.0 - e2) / Math.Pow(sinphi2, 1.5);
            List<float> laenge = new List<float>(count);

            for (int i = 0; i < count; i++)
            {
                // x is the northward and y the eastward offset from the mean.
                x.Add((float)((BL[i] - Bm) * RB));
                y.Add((float)((LL[i] - Lm) * RL));
                z.Add((float)(hL[i] - hm));
                color.Add((int)(ts - timeL[i]).TotalSeconds);

                dR = x[i] * x[i] + y[i] * y[i];
                laenge.Add((float)Math.Sqrt(dR));

                sum2d += dR;
                sum3d += dR + z[i] * z[i];
                if (laenge[i] > maxl)
                {
                    maxl = laenge[i];
                    maxfehlerindex = i;
                }
                if (color[i] > maxt) maxt = color[i];
            }
            // This divides by count - 1; a single fix has no spread yet.
            s2d = count > 1 ? (float)Math.Sqrt(sum2d / (int)(count - 1)) : 0;
            s3d = count > 1 ? (float)Math.Sqrt(sum3d / (int)(count - 1)) : 0;
            laenge.Sort();
            // Median of the horizontal offsets: for 4 fixes w is 1 and w1 is 2, so the two middle
            // values are averaged; for 5 fixes both are 2.
            int w = (int)((count - 1) * 0.5), w1 = (int)((count - 1) * 0.5 + .5);
            f50 = (w == w1) ? laenge[w] : (float)((laenge[w] + laenge[w1]) / 2.0);
            // Same rounding for the 95 % radius: for 4 fixes 2.85 gives w 2 and w1 3, so those two
            // are averaged.
            w = (int)((count - 1) * 0.95); w1 = (int)((count - 1) * 0.95 + 0.5);
            f95 = (w == w1) ? laenge[w] : (float)((laenge[w] + laenge[w1]) / 2.0);
            return true;
        }
    }

    public class Mittelnk
    {
        /// <summary>
        /// RL of zero marks that no reference point has been set yet.
        /// </summary>
        double a, e2, RL, RB, ml, mb, mh;
        public double Lm, Bm, hm, L0, B0;
        public int count, x, y;
        /// <summary>
        /// Radii come from ellipsoid 0, as in Mitteln.
        /// </summary>
        public Mittelnk()
        {
            ellipsoid ell = TordevikLib.Ellipsoid.Get(0);
            a = ell.a; e2 = ell.e2; RL = 0; RB = 0; L0 = 0; B0 = 0;
        }
        public void Reset()
        {
            Lm = 0; Bm = 0; hm = 0; x = 0; y = 0; ml = 0; mb = 0; mh = 0; RL = 0; RB = 0; L0 = 0; B0 = 0;count = 0;
        }
        /// <summary>
        /// Fixes the reference point at L, B, takes the radii there and restarts the mean.
        /// </summary>
        public void Set(double L, double B, double h)
        {
        double sinphi, sinphi2;
            sinphi = Math.Sin(B); sinphi2 = 1.0 - e2 * sinphi * sinphi;
            RL = a / Math.Sqrt(sinphi2) * Math.Cos(B);
            RB = a * (1.0 - e2) / Math.Pow(sinphi2, 1.5);
            Lm = 0; Bm = 0; hm = 0; x = 0; y = 0; ml = 0; mb = 0; mh = 0; L0 = L; B0 = B; count = 0;
        }
        public bool Add(double L, double B, double h)
        {
            double sinphi, sinphi2;
            // Without a reference, the first fix becomes the reference point.
            if (RL == 0)
            {
                sinphi = Math.Sin(B); sinphi2 = 1.0 - e2 * sinphi * sinphi;
                RL = a / Math.Sqrt(sinphi2) * Math.Cos(B);
                RB = a * (1.0 - e2) / Math.Pow(sinphi2, 1.5);
                L0 = L; B0 = B;
            }
            ml = ml + L;
            mb = mb + B;
            mh = mh + h;
            // x and y are the newest fix's north and east offsets from the reference in
            // centimetres, rounded; the means cover every fix since the last Set or Reset.
            x = Global.Round((B - B0) * RB * 100.0);
            y = Global.Round((L - L0) * RL * 100.0);
            count++;
            Lm = ml / count; Bm = mb / count; hm = mh / count;
            return true;
        }
    }

    /// <summary>
    /// Holds a datum shift of three translations, three rotations and a scale, with the area it
    /// applies to.
    /// </summary>
    public struct datum
    {
        public int ID; // ID of Datum
        public int Ellipsoid; // ID of Ellipsoid
        public float[] bereich; // nord,ost,süd,west
        public double dx; // Translation (m)
        public double dy; // Translation (m)
        public double dz; // Translation (m)
        public double rx; // Rotation   (Sekunden)
        public double ry; // Rotation   (Sekunden)
        public double rz; // Rotation   (Sekunden)
        public double m; // Skalierung (mm/km)
        public int ZielDatum;
    }

    /// <summary>
    /// TMerc reads a, f, e2, einse2 and es2 from this record.
    /// </summary>
    public struct ellipsoid
    {
        public int ID;
        public double a; // Grosse Halbachse
        public double b; // Kleine Halbachse
        public double f; // Abplattung
        public double e; // 1. Numerische Exzentrizität
        public double e2; // 1. Exzentrizität² 
        public double einse2; // 1 - 1. Exzentrizität²
        public double es2; // 2. Exzentrizität²
    }

    public struct position
    {
        public int ID;
        public PosTyp Typ;
        public String[] Bezeichnungen;
        public float[] bereich; // nord,ost,süd,west
        public int Datum;
        public double[] Parameter;
    }
}
