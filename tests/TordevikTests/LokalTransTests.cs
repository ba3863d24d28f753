/*
 * Defines local, projected and fitted systems, saves them as positions and converts points into
 * them from degrees on datum 0. Points are placed metres away from a base point with the meridian
 * radius and the parallel radius, so the expected results are round numbers of metres. The last
 * test checks the running mean and spread of position fixes.
 */
using System;
using System.Linq;
using TordevikLib;
using Xunit;

namespace TordevikTests
{
    public class LokalTransTests : DataFiles
    {
        /// <summary>
        /// Base point 10° E, 50° N, in radians.
        /// </summary>
        const double Grad = Math.PI / 180, L0 = 10 * Grad, B0 = 50 * Grad;
        /// <summary>
        /// The shipped GRS1980 record.
        /// </summary>
        static readonly ellipsoid Ell = Ellipsoid.Get(0);

        /// <summary>
        /// Meridian radius and radius of the parallel, to place points some metres from another.
        /// </summary>
        static double M(double B) { return Ell.a * (1 - Ell.e2) / Math.Pow(1 - Ell.e2 * Math.Sin(B) * Math.Sin(B), 1.5); }
        /// <summary>
        /// Radius of the parallel: radians of longitude times this gives metres east.
        /// </summary>
        static double NcosB(double B) { return Ell.a / Math.Sqrt(1 - Ell.e2 * Math.Sin(B) * Math.Sin(B)) * Math.Cos(B); }

        /// <summary>
        /// The shipped degree system, moved from datum int.MaxValue to datum 0.
        /// </summary>
        static position Grad0()
        {
            position grad = Position.Get(0);
            grad.Datum = 0;
            return grad;
        }

        /// <summary>
        /// Converts a point in radians from the degree system to the named saved system and
        /// requires that no error occurs.
        /// </summary>
        static double[] Nach(string system, double L, double B, double h)
        {
            double[] p = { L, B, h };
            Assert.Equal("", new Rech(Grad0(), Position.Get(system), false).Punkt(ref p, false, -1));
            return p;
        }

        [Fact]
        public void LokalSystemPutsPointsOnItsAxes()
        {
            Lokal.Def def = new Lokal.Def(L0, B0, 200, 0, 1000, 1, 0, GeodEinheit.Grad, "ETRS89(WGS84)");
            Assert.True(def.Save("Lokal"));
            // A point 100 m north of the origin lands at x = 100, y = 0, so x points north.
            double[] nord = Nach("Lokal", L0, B0 + 100 / M(B0), 200);
            Assert.Equal(100, nord[0], 0.01);
            Assert.Equal(0, nord[1], 0.01);

            // Turning the azimuth towards a point 100 m east puts that point on the x axis
            // instead.
            def.SetAzi(L0 + 100 / NcosB(B0), B0, 200);
            Assert.True(def.Save("Lokal Ost"));
            double[] ost = Nach("Lokal Ost", L0 + 100 / NcosB(B0), B0, 200);
            Assert.Equal(100, ost[0], 0.01);
            Assert.Equal(0, ost[1], 0.01);
        }

        static position Utm32()
        {
            // UTM zone 32 with its central meridian at 9°.
            return new position
            {
                Typ = PosTyp.Projiziert | PosTyp.Transverse_Merca, Datum = 0, Bezeichnungen = new[] { "", "E", "N", "h" },
                bereich = Position.Get(0).bereich, Parameter = new[] { 1, 0, 9 * Grad, 500000, 0, 0.9996, -177, 6, 6, -183 }
            };
        }

        static string[] Zeile(double x, double y, double h)
        {
            // Text lines carry an empty first field, then values in round-trip format.
            return new[] { "", x.ToString("R", Global.nFEn), y.ToString("R", Global.nFEn), h.ToString("R", Global.nFEn) };
        }

        [Fact]
        public void TransFittedFromThreePairsMapsAFourthPoint()
        {
            Assert.True(Position.Add(Utm32(), "UTM32"));
            double s = 1.00002, w = 0.3, dx = 1200, dy = -3400;
            // Similarity transformation: scale s, rotation w, shifts dx and dy, heights raised 5
            // m.
            Func<double[], double[]> abb = q => new[] { dx + s * Math.Cos(w) * q[0] - s * Math.Sin(w) * q[1], dy + s * Math.Cos(w) * q[1] + s * Math.Sin(w) * q[0], q[2] + 5 };
            double[][] quelle = { new[] { 500000.0, 5500000, 100 }, new[] { 510000.0, 5501000, 120 }, new[] { 503000.0, 5512000, 90 } };
            Trans.Def def = null;
            double[,] v = null;
            foreach (double[] q in quelle)
            {
                double[] z = abb(q);
                // The first pair creates the definition and each further pair refits it. The
                // targets drop the empty first field.
                if (def == null) def = new Trans.Def(Zeile(q[0], q[1], q[2]), Zeile(z[0], z[1], z[2]).Skip(1).ToArray(), "UTM32", 0, GeodEinheit.Rad, false);
                else v = def.Add(Zeile(q[0], q[1], q[2]), Zeile(z[0], z[1], z[2]).Skip(1).ToArray());
            }
            // The parameters are shifts, two pairs of cos and sin terms each scaled by s, and the
            // height shift. They sit from index 1 on.
            double[] erwartet = { dx, dy, s * Math.Cos(w), s * Math.Sin(w), s * Math.Cos(w), s * Math.Sin(w), 5 };
            for (int i = 0; i < 7; i++) Assert.Equal(erwartet[i], def.trans.Parameter[i + 1], 6);
            // Three exact pairs leave zero residuals.
            foreach (double r in v) Assert.Equal(0, r, 6);
            Assert.True(def.Save("Trans"));

            // The fitted system must match abb applied to the UTM coordinates of a fourth point to
            // 1 mm.
            double[] utm = Nach("UTM32", 9.5 * Grad, 49.8 * Grad, 150), tr = Nach("Trans", 9.5 * Grad, 49.8 * Grad, 150), soll = abb(utm);
            for (int i = 0; i < 3; i++) Assert.Equal(soll[i], tr[i], 0.001);
            // And back from the fitted system to degrees.
            Assert.Equal("", new Rech(Position.Get("Trans"), Grad0(), false).Punkt(ref tr, false, -1));
            double[] anfang = { 9.5 * Grad, 49.8 * Grad, 150 };
            // Back to degrees within 1e-6 rad.
            for (int i = 0; i < 3; i++) Assert.Equal(anfang[i], tr[i], 1e-6);
        }

        [Fact]
        public void TransWithOneOrTwoPairsShiftsOrKeepsTheShape()
        {
            Assert.True(Position.Add(Utm32(), "UTM32"));
            Trans.Def def = new Trans.Def(Zeile(100, 200, 10), new[] { "150", "180", "12" }, "UTM32", 0, GeodEinheit.Rad, false);
            // A single pair gives only shifts, 150−100 = 50, 180−200 = −20 and 12−10 = 2, with
            // scale 1 and rotation 0.
            Assert.Equal(new double[] { 50, -20, 1, 0, 1, 0, 2 }, new ArraySegment<double>(def.trans.Parameter, 1, 7));

            // A second pair fits scale and rotation alike on both axes: here twice the size, turned by 90°.
            double[,] v = def.Add(Zeile(110, 200, 10), new[] { "150", "200", "12" });
            // Source step (10, 0) becomes (0, 20): cos term 0 and sin term 2.
            Assert.Equal(0, def.trans.Parameter[3], 9);
            Assert.Equal(2, def.trans.Parameter[4], 9);
            Assert.Equal(def.trans.Parameter[3], def.trans.Parameter[5], 9);
            Assert.Equal(def.trans.Parameter[4], def.trans.Parameter[6], 9);
            foreach (double r in v) Assert.Equal(0, r, 9);

            // A source that stores north before east, without heights, hands both on to the fitted system.
            position ne = Utm32();
            ne.Typ |= PosTyp.LNY_BEX | PosTyp.no_hZ;
            Assert.True(Position.Add(ne, "UTM32 NE"));
            PosTyp typ = new Trans.Def(Zeile(200, 100, 10), new[] { "180", "150", "12" }, "UTM32 NE", 0, GeodEinheit.Rad, false).trans.Typ;
            // The swapped order and missing heights pass to the fitted system as flags.
            Assert.Equal(PosTyp.Trans | PosTyp.LNY_BEX | PosTyp.no_hZ, typ);
        }

        [Fact]
        public void AveragingGivesTheSpreadOfItsFixes()
        {
            // Holds up to five fixes.
            Mitteln mittel = new Mitteln(5);
            double[] nord = { -4, -1, 0, 2, 3 };
            // Each fix lies n m north and n m above 100, so the mean latitude is B0.
            foreach (double n in nord) mittel.Add(L0, B0 + n / M(B0), 100 + n);
            Assert.Equal(B0, mittel.Bm, 12);
            // Distances 0, 1, 2, 3, 4 give the median 2 and the maximum 4. Sum of squares 30 over
            // 4 gives s2d, and with heights 60 over 4 gives s3d.
            Assert.Equal(2, mittel.f50, 3);
            Assert.Equal(3.5, mittel.f95, 3);
            Assert.Equal(4, mittel.maxl, 3);
            Assert.Equal(Math.Sqrt(30 / 4.0), mittel.s2d, 3);
            Assert.Equal(Math.Sqrt(60 / 4.0), mittel.s3d, 3);

            // Full buffer: the fix 4 m south is the farthest from the mean and goes.
            mittel.Add(L0, B0 + 1 / M(B0), 101);
            Assert.Equal(5, mittel.x.Count);
            // After the −4 m fix goes, the five remaining north values −1, 0, 2, 3, 1 sum to 5 m,
            // so the mean lies 1 m north.
            Assert.Equal(B0 + 5 / M(B0) / 5, mittel.Bm, 12);

            Mittelnk mitk = new Mittelnk();
            mitk.Add(L0, B0, 100);
            mitk.Add(L0 + 0.5 / NcosB(B0), B0 + 1.23 / M(B0), 100);
            // The second fix lies 1.23 m north and 0.5 m east, shown as 123 and 50.
            Assert.Equal(123, mitk.x);
            Assert.Equal(50, mitk.y);
            Assert.Equal(B0 + 1.23 / M(B0) / 2, mitk.Bm, 12);
        }
    }
}
