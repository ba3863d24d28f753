/*
 * Converts points between geocentric Cartesian systems on the shipped root datum 0 and on datums
 * that the tests append to the datum file, and checks which systems and datums claim a given
 * point. Each conversion is a Rech from a source to a target position. Its Punkt call changes the
 * point array in place and returns an empty string on success. The appended records stay only for
 * one test, because the data files are copied back before and after each one.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using TordevikLib;
using Xunit;

namespace TordevikTests
{
    public class DatumTests : DataFiles
    {
        /// <summary>
        /// Area bounds in radians, read as north, east, south and west by the area tests below. As
        /// a record's area and a position's bereich, they take in the whole earth.
        /// </summary>
        static readonly float[] Erde = { (float)(Math.PI / 2), (float)Math.PI, (float)(-Math.PI / 2), (float)-Math.PI };

        /// <summary>
        /// Appends a datum record in the layout TordevikDef's DatumsSetAll writes.
        /// </summary>
        static void DatumAnhaengen(string name, int id, double dz, double rz, double m, int ziel = 0)
        {
            // Append keeps the shipped root record first in the file.
            using (BinaryWriter bw = new BinaryWriter(new FileStream(Datum.datei, FileMode.Append)))
            {
                // Writes the active flag as false, then the name and id, an int written as 0, and
                // the datum this record refers to, where 0 is the root.
                bw.Write(false); bw.Write(name); bw.Write(id); bw.Write(0); bw.Write(ziel);
                foreach (float f in Erde) bw.Write(f);
                // Writes seven doubles in the order X, Y, Z shift, X, Y, Z rotation in radians,
                // then scale as a fraction. Only the Z shift, the Z rotation and the scale are set
                // here.
                foreach (double d in new[] { 0, 0, dz, 0, 0, rz, m }) bw.Write(d);
            }
        }

        static position Geozentrisch(int datum)
        {
            return new position { Typ = PosTyp.KartGeoz, Datum = datum, Parameter = new[] { 1.0 }, bereich = Erde, Bezeichnungen = new[] { "", "X", "Y", "Z" } };
        }

        [Fact]
        public void SevenParametersToDatumZeroAndBack()
        {
            // EPSG guidance note 7-2, position vector example: WGS 72 to WGS 84.
            DatumAnhaengen("WGS72", 1, 4.5, 0.554 / 3600 * Math.PI / 180, 0.219e-6);
            double[] p = { 3657660.66, 255768.55, 5201382.11 };
            // Datum 1 to 0 applies the seven parameters. The expected values match the example to
            // 1 cm.
            Assert.Equal("", new Rech(Geozentrisch(1), Geozentrisch(0), false).Punkt(ref p, false, -1));
            Assert.Equal(3657660.78, p[0], 0.01);
            Assert.Equal(255778.43, p[1], 0.01);
            Assert.Equal(5201387.75, p[2], 0.01);
            // Going back undoes the parameters to within 1e-4 m.
            new Rech(Geozentrisch(0), Geozentrisch(1), false).Punkt(ref p, false, -1);
            Assert.Equal(3657660.66, p[0], 4);
            Assert.Equal(255768.55, p[1], 4);
            Assert.Equal(5201382.11, p[2], 4);
        }

        [Fact]
        public void DatumTwoLinksBelowTheRootIsReachedDownwards()
        {
            // Datum 1 shifts 10 m to the root 0, datum 2 another 1 m to datum 1.
            DatumAnhaengen("Eins", 1, 10, 0, 0);
            // Zwei refers to Eins, so reaching the root takes two links.
            DatumAnhaengen("Zwei", 2, 1, 0, 0, 1);
            double[] p = { 3657660.66, 255768.55, 5201382.11 };
            // Each conversion runs in a task limited to 5 s, so an endless path search fails
            // instead of hanging. p is shared, so every call starts from the previous result.
            Func<int, int, double[]> nach = (q, z) =>
            {
                Task<string> t = Task.Run(() => new Rech(Geozentrisch(q), Geozentrisch(z), false).Punkt(ref p, false, -1));
                Assert.True(t.Wait(5000), "the datum path never ends");
                Assert.Equal("", t.Result);
                return (double[])p.Clone();
            };
            // Z goes 0→2 by −11, then 2→0 by +11 back to the start, then 1→2 by −1.
            Assert.Equal(5201382.11 - 11, nach(0, 2)[2], 6);
            Assert.Equal(5201382.11, nach(2, 0)[2], 6);
            Assert.Equal(5201382.11 - 1, nach(1, 2)[2], 6);
        }

        [Fact]
        public void PointOutsideTheTargetAreaIsWarnedAndKept()
        {
            // The shipped degree system has its datum set to 0 so that it can take part in a
            // conversion.
            position grad = Position.Get(0);
            grad.Datum = 0;
            position klein = grad;
            // The area runs 0.8..0.9 north and 0.1..0.2 east, so longitude 0.3 lies outside it.
            klein.bereich = new[] { 0.9f, 0.2f, 0.8f, 0.1f };
            double[] p = { 0.3, 0.85, 100 };
            string fehler = new Rech(grad, klein, false).Punkt(ref p, false, -1);
            Assert.Contains("Systembereich", fehler);
            Assert.Equal(new[] { 0.3, 0.85, 100 }, p);
        }

        [Fact]
        public void BereichListsOnlyActiveSystemsHoldingThePoint()
        {
            position pos = Position.Get(0);
            pos.bereich = new[] { 0.9f, 0.2f, 0.8f, 0.1f };
            Assert.True(Position.Add(pos, "Innen"));
            // Notes where the next record begins, so that its first byte, the active flag, can be
            // set.
            long start = new FileInfo(Position.datei).Length;
            Assert.True(Position.Add(pos, "Deaktiviert"));
            using (FileStream fs = new FileStream(Position.datei, FileMode.Open)) { fs.Position = start; fs.WriteByte(1); }
            pos.bereich = new[] { 0.5f, 0.2f, 0.4f, 0.1f };
            Assert.True(Position.Add(pos, "Aussen"));
            // Deaktiviert is left out as inactive, and Aussen because its latitude band 0.4..0.5
            // misses 0.85.
            Assert.Equal(new[] { "Grad", "Innen" }, Bereich.PositionNames(0.15, 0.85));
            Assert.Equal(new[] { "ETRS89(WGS84)" }, Bereich.DatumNames(0.15, 0.85));
        }
    }
}
