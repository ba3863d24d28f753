using System;
using System.Text;
using TordevikLib;
using Xunit;

namespace TordevikTests
{
    /// <summary>
    /// The example points of EPSG Guidance Note 7-2 (and swisstopo's Rigi point) forward to the
    /// published grid values and back.
    /// </summary>
    public class ProjectionTests
    {
        private delegate void Schritt(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer);

        // Filled as TordevikDef's buttonEllSpei_Click does: a second value above 350 is b, else 1/f.
        private static ellipsoid Ell(double a, double x)
        {
            double f = x > 350 ? 1 - x / a : 1 / x, e2 = f * (2 - f);
            return new ellipsoid { a = a, b = a * (1 - f), f = f, e2 = e2, e = Math.Sqrt(e2), einse2 = 1 - e2, es2 = e2 / (1 - e2) };
        }
        private static readonly ellipsoid GRS80 = Ell(6378137, 298.257222101), WGS84 = Ell(6378137, 298.257223563),
            Clarke1866 = Ell(6378206.4, 6356583.8), Bessel = Ell(6377397.155, 299.1528128);

        private static double G(double grad, double min = 0, double sek = 0) => Math.Sign(grad) * (Math.Abs(grad) + min / 60 + sek / 3600) * Math.PI / 180;

        /// <summary>
        /// Forward within 3 cm of E/N, back within 1e-8 rad, the height untouched; returns the zone.
        /// </summary>
        private static string HinZurueck(Func<bool, Schritt> neu, double lon, double lat, double E, double N, Steuerung steuer = Steuerung.None)
        {
            double l = lon, b = lat, h = 123.4;
            StringBuilder fehler = new StringBuilder(), zone = new StringBuilder();
            neu(false)(ref l, ref b, ref h, ref fehler, ref zone, ref steuer);
            Assert.Equal(E, l, 0.03);
            Assert.Equal(N, b, 0.03);
            StringBuilder zurueck = new StringBuilder();
            neu(true)(ref l, ref b, ref h, ref fehler, ref zurueck, ref steuer);
            Assert.Equal(lon, l, 1e-8);
            Assert.Equal(lat, b, 1e-8);
            Assert.Equal(123.4, h);
            Assert.Equal("", fehler.ToString());
            return zone.ToString();
        }

        [Fact]
        public void LAEA_ETRS89()
        {
            double[] p = { 1, G(52), G(10), 4321000, 3210000 };
            HinZurueck(r => new LAEA(GRS80, p, r).Rech, G(5), G(50), 3962799.45, 2999718.85);
        }

        [Fact]
        public void Swissgrid_Rigi()
        {
            double[] p = { 1, G(46, 57, 8.66), G(7, 26, 22.5), 2600000, 1200000 };
            HinZurueck(r => new Swissgrid(Bessel, p, r).Rech, G(8, 29, 11.11127154), G(47, 3, 28.95659233), 2679520.05, 1212273.44);
        }

        [Fact]
        public void Krovak_SJTSK_WestingSouthing()
        {
            double[] p = { 1, G(49, 30), G(24, 50), G(78, 30), G(30, 17, 17.30311), 0, 0, 0.9999 };
            HinZurueck(r => new Krovak(Bessel, p, r).Rech, G(16, 50, 59.179), G(50, 12, 32.442), 568991.00, 1050538.63);
        }

        [Fact]
        public void LCC_OneAndTwoParallels()
        {
            // Jamaica National Grid, one parallel with scale factor.
            double[] p1 = { 1, 1, G(18), G(-77), 250000, 150000, 1, 0 };
            HinZurueck(r => new LCC(Clarke1866, p1, r).Rech, G(-76, 56, 37.26), G(17, 55, 55.80), 255966.58, 142493.51);
            // Texas South Central in US survey feet, two parallels.
            double[] p2 = { 0.3048006096, 2, G(27, 50), G(-99), G(28, 23), G(30, 17), 2000000, 0 };
            HinZurueck(r => new LCC(Clarke1866, p2, r).Rech, G(-96), G(28, 30), 2963503.91, 254759.80);
        }

        [Fact]
        public void OStereo_RDNew()
        {
            double[] p = { 1, G(52, 9, 22.178), G(5, 23, 15.5), 155000, 463000, 0.9999079 };
            HinZurueck(r => new OStereo(Bessel, p, r).Rech, G(6), G(53), 196105.28, 557057.74);
        }

        [Fact]
        public void PolarStereo_SouthNorthAndUPSLetter()
        {
            Steuerung ups = Steuerung.ZielZ | Steuerung.ZielU;
            // Variant B example: standard parallel 71°S, so the south pole.
            double[] sued = { 1, G(-71), G(70), 6000000, 6000000 };
            Assert.Equal("B", HinZurueck(r => new PolarStereo(WGS84, sued, r).Rech, G(120), G(-75), 7255380.79, 7053389.56, ups));
            // UPS north through its standard parallel, against the published UPS (k0 = 0.994) values.
            double[] nord = { 1, G(81, 6, 52.3), 0, 2000000, 2000000 };
            Assert.Equal("Z", HinZurueck(r => new PolarStereo(WGS84, nord, r).Rech, G(44), G(73), 3320416.75, 632668.43, ups));
            // West of Greenwich the letters are A and Y; without ZielU no letter is written.
            double[] upsSued = { 1, G(-81, 6, 52.3), 0, 2000000, 2000000 };
            StringBuilder f = new StringBuilder(), z = new StringBuilder();
            double l = G(-44), b = G(-73), h = 0;
            new PolarStereo(WGS84, upsSued, false).Rech(ref l, ref b, ref h, ref f, ref z, ref ups);
            Assert.Equal("A", z.ToString());
            Assert.True(l < 2000000 && b > 2000000);
            l = G(-44); b = G(73);
            new PolarStereo(WGS84, nord, false).Rech(ref l, ref b, ref h, ref f, ref z, ref ups);
            Assert.Equal("Y", z.ToString());
            Steuerung nurZone = Steuerung.ZielZ;
            z = new StringBuilder();
            new PolarStereo(WGS84, nord, false).Rech(ref l, ref b, ref h, ref f, ref z, ref nurZone);
            Assert.Equal("", z.ToString());
        }

        [Fact]
        public void TMerc_AcrossTheAntimeridian()
        {
            // Central meridian 177°: 3.5° east of it, across 180°, mirrors 3.5° west of it.
            double[] p = { 1, 0, G(177), 500000, 0, 0.9996, 0, 0, 0, 0 };
            Steuerung s = Steuerung.None;
            StringBuilder f = new StringBuilder(), z = new StringBuilder();
            double lo = G(-179.5), bo = G(-40), lw = G(173.5), bw = G(-40), h = 0;
            new TMerc(WGS84, p, false).Rech(ref lo, ref bo, ref h, ref f, ref z, ref s);
            new TMerc(WGS84, p, false).Rech(ref lw, ref bw, ref h, ref f, ref z, ref s);
            Assert.Equal(500000 - lw, lo - 500000, 3);
            Assert.Equal(bw, bo, 3);
            Assert.Equal("", f.ToString());
        }

        [Fact]
        public void Fehler_SetupAndCalculation()
        {
            Steuerung s = Steuerung.None;
            StringBuilder f = new StringBuilder(), z = new StringBuilder();
            // Three standard parallels is no valid LCC.
            double l = 0.1, b = 0.5, h = 1;
            new LCC(GRS80, new double[] { 1, 3, 0.5, 0, 0, 0, 1, 0 }, false).Rech(ref l, ref b, ref h, ref f, ref z, ref s);
            Assert.Equal(PosTyp.Lamb_Conf_Coni + "\r\n" + Global.FehlerStr[2], f.ToString());
            Assert.True(double.IsNaN(l) && double.IsNaN(b));
            // A grid point farther than the antipode has no inverse.
            f.Clear(); l = 4321000 + 2e7; b = 3210000;
            new LAEA(GRS80, new double[] { 1, G(52), G(10), 4321000, 3210000 }, true).Rech(ref l, ref b, ref h, ref f, ref z, ref s);
            Assert.Equal(PosTyp.Lamb_Az_Equ_Area + "\r\n" + Global.FehlerStr[0], f.ToString());
            Assert.True(double.IsNaN(l) && double.IsNaN(b));
        }
    }
}
