using TordevikLib;
using Xunit;

namespace TordevikTests
{
    public class SmokeTests : DataFiles
    {
        [Fact]
        public void ShippedRecordsRead()
        {
            Assert.Equal(new[] { "Grad" }, Position.GetNames());
            Assert.Equal(PosTyp.Geodaet, Position.Get(0).Typ);
            Assert.Equal("Länge", Position.Get("Grad").Bezeichnungen[1]);
            Assert.Equal(6378137, Ellipsoid.Get(0).a);
            Assert.Equal(new[] { "ETRS89(WGS84)" }, Datum.GetNames());
        }
    }
}
