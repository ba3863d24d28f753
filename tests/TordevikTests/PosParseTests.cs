using System;
using TordevikLib;
using Xunit;

namespace TordevikTests
{
    /// <summary>
    /// Published example (GeographicLib GeoConvert): 33.3° N 44.4° E on WGS84 is UTM 38N 444140.54
    /// 3684706.36 and MGRS 38SMB 44140 84706. Esri: 100° W 40° N is GEOREF FJFL000000.
    /// </summary>
    public class PosParseTests
    {
        static position Geod(GeodEinheit e, PosTyp extra = 0)
        {
            return new position { Typ = PosTyp.Geodaet | extra, Datum = 0, Parameter = new double[] { (double)e, 0 } };
        }

        // TMerc as TordevikDef stores UTM: unit, lat0, lon0 x (zone), FE, FN, k0, 1st meridian, width, zone / and +.
        static position Tm(PosTyp extra, double k0 = 0.9996, double lon1 = -177, double breit = 6, double zq = 6, double zp = -183)
        {
            return new position { Typ = PosTyp.Projiziert | PosTyp.Transverse_Merca | extra, Datum = 0, Parameter = new double[] { 1, 0, double.NaN, 500000, 0, k0, lon1, breit, zq, zp } };
        }

        static readonly PosTyp Utm = PosTyp.Zone | PosTyp.Universal;

        static string[] Punkt(position q, position z, int nachkomma, params string[] d)
        {
            string f = new Rech(q, z, true).Punkt(ref d, false, nachkomma);
            Assert.Equal("", f);
            return d;
        }

        static void Nahe(double[] soll, string[] d, double tol)
        {
            for (int i = 0; i < soll.Length; i++) Assert.Equal(soll[i], Global.Parse(d[i + 1]), tol);
        }

        [Fact]
        public void GradMinSekToUtmAndBack()
        {
            position geo = Geod(GeodEinheit.GradMinSek | GeodEinheit.NESW | GeodEinheit.WertKenn), utm = Tm(Utm);
            string[] d = Punkt(geo, utm, 2, "", "44 24 00E", "N33\u00B018'00\"", "12.5");
            Assert.Equal("38S", d[0]);
            Nahe(new[] { 444140.54, 3684706.36, 12.5 }, d, 0.011);
            Assert.Equal(5, d.Length);
            d = Punkt(utm, geo, 2, "38S", "444140.54", "3684706.36", "12.5");
            Assert.Equal(new[] { "", "44 24 00.00E", "33 18 00.00N", "12.50", "" }, d);
        }

        [Fact]
        public void ZoneSystems()
        {
            position grad = Geod(GeodEinheit.Grad);
            // Gauss-Krüger style 3° strips without the Zone flag: zone 15 (45° E) in the millions,
            // k0 1 scales the UTM offsets by 1/0.9996.
            position gk = Tm(0, 1, 0, 3, 3, 0);
            string[] d = Punkt(grad, gk, 3, "", "44.4", "33.3", "0");
            Nahe(new[] { 15500000 - 55859.46 / 0.9996, 3684706.36 / 0.9996 }, d, 0.011);
            Nahe(new[] { 44.4, 33.3 }, Punkt(gk, grad, 8, "", d[1], d[2], "0"), 1e-8);
            // Southern UTM: band H, false northing 10000000 m, read back through the band letter.
            d = Punkt(grad, Tm(Utm), 3, "", "44.4", "-33.3", "0");
            Assert.Equal("38H", d[0]);
            Nahe(new[] { 444140.54, 10000000 - 3684706.36 }, d, 0.011);
            Nahe(new[] { 44.4, -33.3 }, Punkt(Tm(Utm), grad, 8, "38H", d[1], d[2], "0"), 1e-8);
            // MGRS packed in [0] (no_Pos) and split, out and in.
            position mgrs = Tm(Utm | PosTyp.MGRS | PosTyp.no_Pos);
            Assert.Equal("38SMB4414084706", Punkt(grad, mgrs, -1, "", "44.4", "33.3", "0")[0]);
            Assert.Equal(new[] { "38SMB", "44140", "84706", "0.000", "" }, Punkt(grad, Tm(Utm | PosTyp.MGRS), -1, "", "44.4", "33.3", "0"));
            Assert.Equal(new[] { "", "44.4000", "33.3000", "0.0000", "" }, Punkt(mgrs, grad, 4, "38SMB4414084706", "", "", "0"));
            Nahe(new[] { 44.4, -33.3 }, Punkt(mgrs, grad, 8, "38HMJ4414015293", "", "", "0"), 1e-5);
            // Swapped order (LNY_BEX): latitude and northing first.
            d = Punkt(Geod(GeodEinheit.Grad, PosTyp.LNY_BEX), Tm(Utm | PosTyp.LNY_BEX), 2, "", "33.3", "44.4", "0");
            Nahe(new[] { 3684706.36, 444140.54 }, d, 0.011);
        }

        [Fact]
        public void UpsMgrs()
        {
            // UPS as TordevikDef stores PolarStereo: unit, standard parallel ±81°06'52.3", lon0, FE, FN.
            double phiF = (81 + 6 / 60.0 + 52.3 / 3600) * Math.PI / 180;
            PosTyp typ = PosTyp.Projiziert | PosTyp.Polar_Stereogra | Utm | PosTyp.MGRS | PosTyp.no_Pos;
            position grad = Geod(GeodEinheit.Grad), nord = new position { Typ = typ, Datum = 0, Parameter = new[] { 1, phiF, 0, 2000000, 2000000 } };
            position sued = new position { Typ = typ | PosTyp.Südhalbkugel, Datum = 0, Parameter = new[] { 1, -phiF, 0, 2000000, 2000000 } };
            // 89° N on Greenwich: zone Z, column A (2000 km), row F (1800 km, rows from 1300 km).
            string[] d = Punkt(grad, nord, -1, "", "0", "89", "0");
            Assert.StartsWith("ZAF00000", d[0]);
            Nahe(new[] { 0, 89.0 }, Punkt(nord, grad, 8, d[0], "", "", "0"), 1e-5);
            // 89° S 10° W: zone A, column Z (1900 km, columns from 800 km), row P (2100 km).
            // Two decimals give seven digits each.
            d = Punkt(grad, sued, 2, "", "-10", "-89", "0");
            Assert.Matches("^AZP[0-9]{14}$", d[0]);
            Nahe(new[] { -10, -89.0 }, Punkt(sued, grad, 8, d[0], "", "", "0"), 1e-5);
        }

        [Fact]
        public void GeorefReference()
        {
            position grad = Geod(GeodEinheit.Grad), georef = Geod(GeodEinheit.Georef, PosTyp.no_Pos);
            Assert.Equal("FJFL000000", Punkt(grad, georef, 1, "", "-100", "40", "0")[0]);
            Nahe(new[] { -100.0, 40.0 }, Punkt(georef, grad, 6, "FJFL000000", "", "", "0"), 1e-9);
            // Without no_Pos the minutes stand in the value strings.
            Assert.Equal(new[] { "MKML", "50.28", "56.65", "0.000", "" }, Punkt(grad, Geod(GeodEinheit.Georef), -1, "", "-3.162", "55.944167", "0"));
        }

        [Fact]
        public void PolarLocalSystem()
        {
            // Origin on the equator at 0° (X0 = a), azimuth 0; x north, y east, z up.
            double[] p = { (double)GeodEinheit.Gon, 1, 6378137, 0, 0, 0, 0, 0 };
            position kart = new position { Typ = PosTyp.Projiziert | PosTyp.LokalKart, Datum = 0, Parameter = (double[])p.Clone() };
            position sdhzv = new position { Typ = PosTyp.Projiziert | PosTyp.LokalKart | PosTyp.SdHzV, Datum = 0, Parameter = p };
            position sdhzh = new position { Typ = PosTyp.Projiziert | PosTyp.LokalKart | PosTyp.SdHzh, Datum = 0, Parameter = p };
            // 10 m at 50 gon, zenith angle 100 gon: x = y = 7.071 m, z = 0.
            Nahe(new[] { 7.0710678, 7.0710678, 0 }, Punkt(sdhzv, kart, 6, "", "10", "50", "100"), 1e-6);
            Nahe(new[] { 10, 100, 6.0 }, Punkt(kart, sdhzh, 6, "", "0", "8", "6"), 1e-6);
        }

        [Fact]
        public void ValueThatIsNoNumber()
        {
            string[] d = { "", "abc", "33.3", "0" };
            string f = new Rech(Geod(GeodEinheit.Grad), Tm(Utm | PosTyp.MGRS), true).Punkt(ref d, false, -1);
            Assert.Contains(Global.FehlerStr[1], f);
            Assert.Equal("NaN", d[1]);
            Assert.Equal("NaN", d[2]);
        }
    }
}
