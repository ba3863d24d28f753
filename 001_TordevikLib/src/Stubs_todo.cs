using System;
using System.Text;

namespace TordevikLib
{
    class PosParse { internal PosParse(position p) { } internal double[] Parse(string[] Daten, out StringBuilder zone, ref Steuerung steuer, ref StringBuilder Fehler) { throw new NotImplementedException(); } }
    class PosToString { internal PosToString(position p) { } internal string[] ToString(double[] werte, StringBuilder zone, Steuerung steuer, int nachkomma) { throw new NotImplementedException(); } }
    class LAEA { internal LAEA(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class Swissgrid { internal Swissgrid(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class Krovak { internal Krovak(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class LCC { internal LCC(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class OStereo { internal OStereo(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class PolarStereo { internal PolarStereo(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class geoZent { internal geoZent(ellipsoid ell, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class DatumTrans { internal DatumTrans(datum d, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class BereichCheck { internal BereichCheck(datum d, position p) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    public static class Bereich { public static string[] PositionNames(double L, double B) { throw new NotImplementedException(); } public static string[] DatumNames(double L, double B) { throw new NotImplementedException(); } }
}
