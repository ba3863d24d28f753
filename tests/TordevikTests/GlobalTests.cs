/*
 * Writes angles in each unit and format with WinkelToString, and reads them back with WinkelParse.
 * Turns polar measurements into x, y, z with PolarParse. Checks that text which is not a number
 * throws FormatException.
 */
using System;
using TordevikLib;
using Xunit;

namespace TordevikTests
{
    public class GlobalTests
    {
        const double Grad = Math.PI / 180.0;

        [Fact]
        public void WinkelTextWrittenAndReadBack()
        {
            // −33°18'15.1234" and −44°24'00.5", in radians.
            double b = -(33 + 18 / 60.0 + 15.1234 / 3600.0) * Grad, l = -(44 + 24 / 60.0 + 0.5 / 3600.0) * Grad;
            GeodEinheit gms = GeodEinheit.GradMinSek;
            // TordevikDef's call: unit signs, minus sign, standard precision of four decimals.
            string s = Global.WinkelToString(b, -1, 6400000, gms, false, true, false);
            Assert.Equal("-33\u00B018'15.1234\"", s);
            Assert.Equal(b, Global.WinkelParse(s, gms), 12);
            // Two decimals, with the hemisphere letter after the value and spaces between the
            // parts.
            s = Global.WinkelToString(b, 2, 6400000, gms | GeodEinheit.NOSW | GeodEinheit.WertKenn, false, false, true);
            Assert.Equal("33 18 15.12S", s);
            // The tolerance is half of the last written digit, 0.005".
            Assert.Equal(b, Global.WinkelParse(s, gms), 0.005 / 3600 * Grad);
            // One decimal, with the letter in front and colons between the parts.
            s = Global.WinkelToString(l, 1, 6400000, gms | GeodEinheit.NESW | GeodEinheit.Doppelpkt, false, false, false);
            Assert.Equal("W44:24:00.5", s);
            Assert.Equal(l, Global.WinkelParse(s, gms), 12);
            // Rounding carries into minutes and degrees; packed text is read back with Zusammen.
            s = Global.WinkelToString((10 - 0.00001 / 3600.0) * Grad, 3, 6400000, gms | GeodEinheit.Zusammen, false, false, false);
            // 10° − 0.00001" rounds at three decimals to 60.000", which carries into
            // 10°00'00.000", packed as ddmmss.sss.
            Assert.Equal("100000.000", s);
            Assert.Equal(10 * Grad, Global.WinkelParse(s, gms | GeodEinheit.Zusammen), 12);
            // An azimuth is written 0..360.
            Assert.Equal("270.00", Global.WinkelToString(-Math.PI / 2, 2, 6400000, GeodEinheit.Grad, true, false, false));
        }

        [Fact]
        public void RightAngleInEachUnit()
        {
            Assert.Equal(Math.PI / 2, Global.WinkelParse("90", GeodEinheit.Grad), 14);
            // 89°60' is read as a full 90°, so minutes are not limited to below 60.
            Assert.Equal(Math.PI / 2, Global.WinkelParse("89 60", GeodEinheit.GradMin), 14);
            Assert.Equal(Math.PI / 2, Global.WinkelParse("N89\u00B059'60\"", GeodEinheit.GradMinSek), 14);
            Assert.Equal(Math.PI / 2, Global.WinkelParse("100", GeodEinheit.Gon), 14);
            // 90° is 100 gon and 1600 mil.
            Assert.Equal(Math.PI / 2, Global.WinkelParse("1600", GeodEinheit.Mil), 14);
            Assert.Equal(Math.PI / 2, Global.WinkelParse("1.5707963267948966", GeodEinheit.Rad), 14);
            // Compass letter O stands for east, π/2.
            Assert.Equal(Math.PI / 2, Global.WinkelParse("O", GeodEinheit.Kompass), 14);
            Assert.Equal("O", Global.WinkelToString(Math.PI / 2, -1, 6400000, GeodEinheit.Kompass, true, false, false));
            // −1 gives eight decimals for gon.
            Assert.Equal("100.00000000", Global.WinkelToString(Math.PI / 2, -1, 6400000, GeodEinheit.Gon, false, false, false));
            Assert.Equal("1600.000", Global.WinkelToString(Math.PI / 2, 3, 6400000, GeodEinheit.Mil, false, false, false));
        }

        [Fact]
        public void PolarMeasurementToXyz()
        {
            // SD Hz V: 10 m at direction 100 gon (east, +y) and zenith angle 100 gon (level).
            double[] p = Global.PolarParse("10", "100", "100", 1, GeodEinheit.Gon);
            // Rounding to 9 decimals removes floating-point noise from the sine and cosine.
            Assert.Equal(new[] { 0.0, 10.0, 0.0 }, new[] { Math.Round(p[0], 9), Math.Round(p[1], 9), Math.Round(p[2], 9) });
            // SD Hz h: 5 m slope with 3 m rise gives 4 m horizontal, due north.
            p = Global.PolarParse("5", "0", "3", 2, GeodEinheit.Grad);
            // 5² = 4² + 3², so the horizontal distance is 4 along +x (north).
            Assert.Equal(new[] { 4.0, 0.0, 3.0 }, new[] { Math.Round(p[0], 9), Math.Round(p[1], 9), Math.Round(p[2], 9) });
            // HD Hz h: 4 m horizontal, due south.
            p = Global.PolarParse("4", "S", "-2", 3, GeodEinheit.Kompass);
            // S points along −x, and the height of −2 is taken as it is.
            Assert.Equal(new[] { -4.0, 0.0, -2.0 }, new[] { Math.Round(p[0], 9), Math.Round(p[1], 9), Math.Round(p[2], 9) });
        }

        [Fact]
        public void TextThatIsNoNumberThrows()
        {
            Assert.ThrowsAny<FormatException>(() => Global.WinkelParse("abc", GeodEinheit.GradMinSek));
            Assert.ThrowsAny<FormatException>(() => Global.WinkelParse("", GeodEinheit.Grad));
            // Repeated compass letters are not a direction.
            Assert.ThrowsAny<FormatException>(() => Global.WinkelParse("NNN", GeodEinheit.Kompass));
            Assert.ThrowsAny<FormatException>(() => Global.PolarParse("x", "0", "0", 3, GeodEinheit.Grad));
        }
    }
}
