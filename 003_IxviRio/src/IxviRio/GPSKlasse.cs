using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace IxviRio
{
    /// <summary>
    /// The SiRF binary message ids are the first payload byte, which ComPort casts; the NMEA names
    /// are the sentence types ComPort parses by name.
    /// </summary>
    public enum MessageEnum { Msg4 = 4, Msg41 = 41, GGA = 1001, GSA, GSV, RMC, VTG, TimeOut }

    /// <summary>
    /// The fix mode; the low values are SiRF's navigation types (bits 0-2 of NAV Type: solutions
    /// from 1, 2, 3 or more satellites, 2D, 3D, dead reckoning), and DGPS is a bit of its own. The
    /// form shows it with the underscores removed.
    /// </summary>
    [Flags]
    public enum ModusEnum { kein_Fix = 0, _1SV = 1, _2SV = 2, _3SV = 3, _4SV = 4, _2D = 5, _3D = 6, DR = 7, DGPS = 8 }

    /// <summary>
    /// One satellite. Color indexes the form's brushes {red, blue, green, white}: green used in the
    /// fix, blue tracked, red neither.
    /// </summary>
    public class Satdat
    {
        public int PRN, Azimut, Elevation, SNR, Color;
    }

    /// <summary>
    /// Reads the receiver through a ComPort on a thread of its own, decodes SiRF binary messages 41
    /// and 4 or the NMEA sentences GGA, GSA, GSV, VTG and RMC into its fields, and raises NeueDaten
    /// on the form's thread, because the handler sets controls.
    /// </summary>
    public class GPSKlasse : IDisposable
    {
        public delegate void GPSDatenHandler(object sender, GPSEreigniss e);
        public class GPSEreigniss : EventArgs
        {
            public MessageEnum Ereignisstyp;
        }
        public event GPSDatenHandler NeueDaten;

        /// <summary>Degrees.</summary>
        public double Laenge, Breite;
        /// <summary>Ellipsoidal height and height above the geoid, metres.</summary>
        public double hoehe, hoehegeoid;
        /// <summary>EHPE and EVPE in metres, SOG in km/h, COG in degrees.</summary>
        public float HDOP, PDOP, VDOP, EHPE, EVPE, SOG, COG;
        public ModusEnum Modus;
        public bool validated;
        /// <summary>
        /// Replaced as a whole for each new set, never changed in place, so the form can enumerate it.
        /// </summary>
        public List<Satdat> Sats = new List<Satdat>();

        Form form;
        ComPort com;
        bool autotime, nmea;
        float geoidkorr;
        byte geoidmeth;
        int satsnrrot;
        // Set once the device clock has been set on this connection.
        bool zeitgesetzt;
        // PRNs used in the last fix (SiRF message 41 or GSA).
        List<int> benutzt = new List<int>();
        // GSV sentences of a set collect here until the last one has come.
        List<Satdat> gsvSats = new List<Satdat>();

        public GPSKlasse(Form form)
        {
            this.form = form;
        }

        public bool istOffen
        {
            get { return com != null && com.istOffen; }
        }

        /// <summary>
        /// Opens the port and returns; ComPort's blocking read runs on a background thread until
        /// Stop. geoidmeth (NMEA only): 0 ellipsoidal height = altitude + the receiver's geoid
        /// separation, 1 the altitude as it comes, 2 altitude + geoidkorr.
        /// </summary>
        public void Start(string port, int baud, bool autotime, int timeout, bool nmea, float geoidkorr, byte geoidmeth, int satsnrrot)
        {
            this.autotime = autotime;
            this.nmea = nmea;
            this.geoidkorr = geoidkorr;
            this.geoidmeth = geoidmeth;
            this.satsnrrot = satsnrrot;
            zeitgesetzt = false;
            validated = false;
            gsvSats = new List<Satdat>();
            ComPort c = new ComPort(port, baud);
            c.Timeout = timeout;
            c.NMEA = nmea;
            c.neueDaten += new ComPort.neueGPSDatenHandler(ComDaten);
            com = c;
            Thread t = new Thread(delegate ()
            {
                try
                {
                    c.Start();
                }
                catch
                {
                    // Closing the port under the loop ends it with an exception.
                }
            });
            t.IsBackground = true;
            t.Start();
            // ComPort opens the port on its thread; wait for it, so istOffen is true on return.
            for (int i = 0; i < 100 && !c.istOffen && t.IsAlive; i++)
                Thread.Sleep(10);
        }

        public void Stop()
        {
            if (com != null)
                com.Stop();
        }

        public void Dispose()
        {
            if (com != null)
                com.Dispose();
            com = null;
        }

        /// <summary>
        /// Runs on the reading thread. A message that cannot be decoded is dropped.
        /// </summary>
        void ComDaten(object sender, ComPort.GPSEreigniss e)
        {
            try
            {
                MessageEnum typ = e.Ereignisstyp;
                if (typ == MessageEnum.Msg41) Sirf41(e.Sirfdat);
                else if (typ == MessageEnum.Msg4) Sirf4(e.Sirfdat);
                else if (typ != MessageEnum.TimeOut)
                {
                    string[] f = e.NMEAstr.Split(',');
                    switch (typ)
                    {
                        case MessageEnum.GGA: GGA(f); typ = MessageEnum.Msg41; break;
                        case MessageEnum.GSA: GSA(f); return;
                        case MessageEnum.GSV: if (!GSV(f)) return; typ = MessageEnum.Msg4; break;
                        case MessageEnum.VTG: VTG(f); break;
                        case MessageEnum.RMC: RMC(f); return;
                    }
                }
                if (NeueDaten != null)
                {
                    GPSEreigniss g = new GPSEreigniss();
                    g.Ereignisstyp = typ;
                    form.Invoke(NeueDaten, this, g);
                }
            }
            catch
            {
            }
        }

        // Big-endian fields of a SiRF payload; index 0 is the message id.
        static int S4(List<byte> d, int i) { return (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3]; }
        static int U2(List<byte> d, int i) { return (d[i] << 8) | d[i + 1]; }

        /// <summary>
        /// Message 41, Geodetic Navigation Data (91 bytes): NAV Valid 1, NAV Type 3, UTC 11-18,
        /// satellite id list 19, latitude 23 and longitude 27 (deg * 10^7), altitude from the
        /// ellipsoid 31 and from MSL 35 (m * 100), speed 40 (m/s * 100), course 42 (deg * 100),
        /// EHPE 50 and EVPE 54 (m * 100), HDOP 89 (* 5).
        /// </summary>
        void Sirf41(List<byte> d)
        {
            validated = U2(d, 1) == 0;
            int typ = U2(d, 3);
            Modus = (ModusEnum)(typ & 7);
            if ((typ & 0x80) != 0) Modus |= ModusEnum.DGPS;
            uint liste = (uint)S4(d, 19);
            List<int> b = new List<int>();
            for (int i = 0; i < 32; i++)
                if ((liste & (1u << i)) != 0) b.Add(i + 1);
            benutzt = b;
            Breite = S4(d, 23) * 1e-7;
            Laenge = S4(d, 27) * 1e-7;
            hoehe = S4(d, 31) * 0.01;
            hoehegeoid = S4(d, 35) * 0.01;
            SOG = U2(d, 40) * 0.036f;
            COG = U2(d, 42) * 0.01f;
            EHPE = (uint)S4(d, 50) * 0.01f;
            EVPE = (uint)S4(d, 54) * 0.01f;
            HDOP = d[89] / 5f;
            if (validated && U2(d, 11) > 0)
                Uhr(new DateTime(U2(d, 11), d[13], d[14], d[15], d[16], 0, DateTimeKind.Utc).AddMilliseconds(U2(d, 17)));
        }

        /// <summary>
        /// Message 4, Measured Tracker Data: 12 channels of 15 bytes from byte 8, each SV id,
        /// azimuth (deg * 2/3), elevation (deg * 2), state (2 bytes) and ten C/No values.
        /// </summary>
        void Sirf4(List<byte> d)
        {
            List<Satdat> sats = new List<Satdat>();
            for (int k = 0; k < d[7] && 8 + 15 * k + 15 <= d.Count; k++)
            {
                int o = 8 + 15 * k;
                Satdat s = new Satdat();
                s.PRN = d[o];
                s.Azimut = d[o + 1] * 3 / 2;
                s.Elevation = d[o + 2] / 2;
                int cno = 0;
                for (int j = 0; j < 10; j++) cno += d[o + 5 + j];
                s.SNR = cno / 10;
                // State bit 0x20: the code is locked, so the satellite is tracked.
                s.Color = benutzt.Contains(s.PRN) ? 2 : (U2(d, o + 3) & 0x20) != 0 ? 1 : 0;
                sats.Add(s);
            }
            Sats = sats;
        }

        static double Zahl(string s)
        {
            return s.Length == 0 ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>ddmm.mmmm or dddmm.mmmm with its hemisphere letter, in degrees.</summary>
        static double Grad(string wert, string seite)
        {
            double v = Zahl(wert);
            double g = Math.Floor(v / 100) + (v % 100) / 60;
            return seite == "S" || seite == "W" ? -g : g;
        }

        /// <summary>
        /// $GPGGA,time,lat,N,lon,E,quality,sats,HDOP,altitude,M,geoid separation,M,...
        /// </summary>
        void GGA(string[] f)
        {
            Breite = Grad(f[2], f[3]);
            Laenge = Grad(f[4], f[5]);
            if (f[6] == "2") Modus |= ModusEnum.DGPS;
            else Modus &= ~ModusEnum.DGPS;
            HDOP = (float)Zahl(f[8]);
            double alt = Zahl(f[9]);
            hoehegeoid = alt;
            if (geoidmeth == 0) hoehe = alt + Zahl(f[11]);
            else if (geoidmeth == 1) hoehe = alt;
            else hoehe = alt + geoidkorr;
        }

        /// <summary>
        /// $GPGSA,A,mode (1 no fix, 2 2D, 3 3D),12 PRN fields,PDOP,HDOP,VDOP
        /// </summary>
        void GSA(string[] f)
        {
            int m = (int)Zahl(f[2]);
            Modus = (Modus & ModusEnum.DGPS) | (m == 3 ? ModusEnum._3D : m == 2 ? ModusEnum._2D : ModusEnum.kein_Fix);
            List<int> b = new List<int>();
            for (int i = 3; i < 15; i++)
                if (f[i].Length > 0) b.Add(int.Parse(f[i], CultureInfo.InvariantCulture));
            benutzt = b;
            PDOP = (float)Zahl(f[15]);
            VDOP = (float)Zahl(f[17]);
        }

        /// <summary>
        /// $GPGSV,number of sentences,sentence,satellites in view, then up to four of PRN,
        /// elevation,azimuth,SNR. True once the last sentence of a set has come.
        /// </summary>
        bool GSV(string[] f)
        {
            int anzahl = int.Parse(f[1]), nr = int.Parse(f[2]);
            if (nr == 1) gsvSats = new List<Satdat>();
            for (int i = 4; i + 2 < f.Length; i += 4)
            {
                if (f[i].Length == 0) continue;
                Satdat s = new Satdat();
                s.PRN = int.Parse(f[i]);
                s.Elevation = (int)Zahl(f[i + 1]);
                s.Azimut = (int)Zahl(f[i + 2]);
                s.SNR = i + 3 < f.Length ? (int)Zahl(f[i + 3]) : 0;
                s.Color = benutzt.Contains(s.PRN) ? 2 : s.SNR < satsnrrot ? 0 : 1;
                gsvSats.Add(s);
            }
            if (nr < anzahl) return false;
            Sats = gsvSats;
            gsvSats = new List<Satdat>();
            return true;
        }

        /// <summary>
        /// $GPVTG,course,T,magnetic course,M,knots,N,km/h,K
        /// </summary>
        void VTG(string[] f)
        {
            COG = (float)Zahl(f[1]);
            SOG = (float)Zahl(f[7]);
        }

        /// <summary>
        /// $GPRMC,hhmmss.sss,A (valid) or V,lat,N,lon,E,knots,course,ddmmyy,...
        /// </summary>
        void RMC(string[] f)
        {
            validated = f[2] == "A";
            if (validated && f[1].Length >= 6 && f[9].Length == 6)
            {
                DateTime t = DateTime.ParseExact(f[9] + f[1].Substring(0, 6), "ddMMyyHHmmss", CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                if (f[1].Length > 7) t = t.AddSeconds(Zahl("0" + f[1].Substring(6)));
                Uhr(t);
            }
        }

        /// <summary>
        /// With autotime, the first valid UTC time of a connection sets the device's clock.
        /// </summary>
        void Uhr(DateTime utc)
        {
            if (!autotime || zeitgesetzt) return;
            zeitgesetzt = true;
            Microsoft.WindowsCE.Forms.SystemTime.Set(utc);
        }
    }
}
