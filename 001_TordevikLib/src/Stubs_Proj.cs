using System;
using System.Text;

namespace TordevikLib
{
    class LAEA { internal LAEA(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class Swissgrid { internal Swissgrid(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class Krovak { internal Krovak(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class LCC { internal LCC(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class OStereo { internal OStereo(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
    class PolarStereo { internal PolarStereo(ellipsoid ell, double[] parameter, bool rueckwaerts) { } internal void Rech(ref double laenge, ref double breite, ref double hoehe, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer) { throw new NotImplementedException(); } }
}
