/*
 * Reads the shipped ellipsoid, datum and position records, then adds position systems and reads
 * them back. It checks that a duplicate name is refused, and that a record with a null parameter
 * array leaves nothing behind. Setting the first record's active byte hides it from the names.
 */
using System.IO;
using TordevikLib;
using Xunit;

namespace TordevikTests
{
    public class DefinitionTests : DataFiles
    {
        [Fact]
        public void ShippedRecordsAndNewSystems()
        {
            Assert.Equal(new[] { "GRS1980(WGS84)" }, Ellipsoid.GetNames());
            Assert.Equal(new[] { "ETRS89(WGS84)" }, Datum.GetNames());
            Assert.Equal(new[] { "Grad" }, Position.GetNames());
            Assert.Equal(6378137, Ellipsoid.Get("GRS1980(WGS84)").a);
            // The record stores flattening, so its reciprocal is checked against the inverse
            // flattening.
            Assert.Equal(298.257222101, 1 / Ellipsoid.Get(0).f, 6);
            Assert.Equal(0, Datum.Get("ETRS89(WGS84)").ID);
            Assert.Equal(0, Position.Get("Grad").ID);
            Assert.Equal(PosTyp.Geodaet, Position.Get(0).Typ);
            // The shipped degree system refers to datum int.MaxValue, not to 0.
            Assert.Equal(int.MaxValue, Position.Get(0).Datum);
            Assert.Equal(new[] { "", "Länge", "Breite", "Höhe" }, Position.Get(0).Bezeichnungen);

            position neu = Position.Get(0);
            neu.Parameter = new double[] { (double)GeodEinheit.GradMinSek, 0 };
            Assert.True(Position.Add(neu, "GMS"));
            Assert.Equal(neu.Parameter, Position.Get("GMS").Parameter);
            // Adding the same name a second time fails.
            Assert.False(Position.Add(neu, "GMS"));

            // A system without parameters reads back without any; one that can't be written leaves nothing behind.
            neu.Parameter = new double[0];
            Assert.True(Position.Add(neu, "Ohne"));
            neu.Parameter = null;
            Assert.False(Position.Add(neu, "Kaputt"));
            Assert.Empty(Position.Get("Ohne").Parameter);

            // A deactivated record keeps its place in the file but is left out of the names.
            using (FileStream fs = new FileStream(Position.datei, FileMode.Open)) fs.WriteByte(1);
            // The byte at the start of the file is the first record's active flag, so setting it
            // hides Grad.
            Assert.Equal(new[] { "GMS", "Ohne" }, Position.GetNames());
        }
    }
}
