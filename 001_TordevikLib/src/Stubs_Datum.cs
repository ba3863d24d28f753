using System;
using System.Text;

namespace TordevikLib
{
    class geoZent { internal geoZent(ellipsoid ell, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class DatumTrans { internal DatumTrans(datum d, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class BereichCheck { internal BereichCheck(datum d, position p) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    public static class Bereich { public static string[] PositionNames(double L, double B) { throw new NotImplementedException(); } public static string[] DatumNames(double L, double B) { throw new NotImplementedException(); } }
}
