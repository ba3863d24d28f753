using System;
using System.Text;

namespace TordevikLib
{
    class PosParse { internal PosParse(position p) { } internal double[] Parse(string[] Daten, out StringBuilder zone, ref Steuerung steuer, ref StringBuilder Fehler) { throw new NotImplementedException(); } }
    class PosToString { internal PosToString(position p) { } internal string[] ToString(double[] werte, StringBuilder zone, Steuerung steuer, int nachkomma) { throw new NotImplementedException(); } }
}
