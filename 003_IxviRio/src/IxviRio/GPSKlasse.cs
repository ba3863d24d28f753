using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxviRio
{
    public enum MessageEnum { Msg4 = 4, Msg41 = 41, GGA = 1001, GSA, GSV, RMC, VTG, TimeOut }
    [Flags]
    public enum ModusEnum { kein_Fix = 0, _2D = 1, _3D = 2, DGPS = 4 }
    public class Satdat { public int PRN, Azimut, Elevation, SNR, Color; }
    public class GPSKlasse : IDisposable
    {
        public delegate void GPSDatenHandler(object sender, GPSEreigniss e);
        public class GPSEreigniss : EventArgs { public MessageEnum Ereignisstyp; }
        public event GPSDatenHandler NeueDaten;
        public double Laenge, Breite, hoehe, hoehegeoid;
        public float HDOP, PDOP, VDOP, EHPE, EVPE, SOG, COG;
        public ModusEnum Modus;
        public bool validated;
        public List<Satdat> Sats = new List<Satdat>();
        public GPSKlasse(Form form) { }
        public bool istOffen { get { return false; } }
        public void Start(string port, int baud, bool autotime, int timeout, bool nmea, float geoidkorr, byte geoidmeth, int satsnrrot) { }
        public void Stop() { }
        public void Dispose() { }
    }
}
