// Stand-in for the GPS receiver on IxviRio's serial port. It writes to one end of a pseudo-terminal
// pair (socat), once a second, what a SiRF receiver sends: NMEA sentences (GGA, GSA, GSV, RMC,
// VTG, with checksums) or SiRF binary messages 41 (Geodetic Navigation Data) and 4 (Measured
// Tracker Data), framed with A0 A2, length, checksum and B0 B3. Everything is computed from the
// command line, a fixed sky of eight satellites and the current UTC time.
//
// mono GPSEmpfaenger.exe <pty> nmea|sirf <latitude> <longitude> <ellipsoidal height>
//      [-geoid N] [-streuung m] [-dauer s] [-fahrt km/h] [-kurs deg] [-kaputt]
//   -geoid     geoid separation in metres (the altitude sent is height - N), default 47.5
//   -streuung  standard deviation in metres of the scatter put on the position, 0 for none; default 2
//   -dauer     seconds until it stops, 0 (default) until ended
//   -fahrt, -kurs  speed over ground and course, default 3.6 km/h and 45 degrees
//   -kaputt    GGA (nmea) or message 41 (sirf) go out with a wrong checksum
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace GPSEmpfaenger
{
    static class Empfaenger
    {
        // PRN, azimuth, elevation, signal (dB-Hz, 0 not tracked), used in the fix. Azimuths are
        // multiples of 1.5 degrees, which SiRF's message 4 carries exactly.
        static readonly int[,] Sats = {
            { 3, 45, 60, 45, 1 }, { 7, 120, 35, 42, 1 }, { 11, 210, 20, 38, 1 }, { 16, 300, 50, 44, 1 },
            { 19, 15, 10, 33, 1 }, { 23, 90, 5, 30, 0 }, { 27, 165, 25, 36, 0 }, { 30, 270, 2, 0, 0 } };
        const double HDOP = 1.2, PDOP = 2.0, VDOP = 1.6, UERE = 5.0;
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("mono GPSEmpfaenger.exe <pty> nmea|sirf <lat> <lon> <height> [-geoid N] [-streuung m] [-dauer s] [-fahrt km/h] [-kurs deg] [-kaputt]");
                return 1;
            }
            bool nmea = args[1].ToLower() == "nmea";
            double breite = double.Parse(args[2], inv), laenge = double.Parse(args[3], inv), hoehe = double.Parse(args[4], inv);
            double geoid = 47.5, streuung = 2, dauer = 0, fahrt = 3.6, kurs = 45;
            bool kaputt = false;
            for (int i = 5; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "-geoid": geoid = double.Parse(args[++i], inv); break;
                    case "-streuung": streuung = double.Parse(args[++i], inv); break;
                    case "-dauer": dauer = double.Parse(args[++i], inv); break;
                    case "-fahrt": fahrt = double.Parse(args[++i], inv); break;
                    case "-kurs": kurs = double.Parse(args[++i], inv); break;
                    case "-kaputt": kaputt = true; break;
                }
            }
            Random zufall = new Random();
            DateTime ende = DateTime.UtcNow.AddSeconds(dauer);
            FileStream port = new FileStream(args[0], FileMode.Open, FileAccess.Write);
            while (dauer <= 0 || DateTime.UtcNow < ende)
            {
                // Normal scatter (Box-Muller) in metres north, east and up.
                double n = Normal(zufall) * streuung, e = Normal(zufall) * streuung, u = Normal(zufall) * streuung * 1.5;
                double b = breite + n / 111320.0;
                double l = laenge + e / (111320.0 * Math.Cos(breite * Math.PI / 180));
                double h = hoehe + u;
                DateTime t = DateTime.UtcNow;
                byte[] daten = nmea ? Nmea(t, b, l, h, geoid, fahrt, kurs, kaputt) : Sirf(t, b, l, h, geoid, fahrt, kurs, kaputt);
                try
                {
                    port.Write(daten, 0, daten.Length);
                    port.Flush();
                }
                catch (IOException)
                {
                    // socat has ended, and with it the line; the stream cannot be flushed any more.
                    GC.SuppressFinalize(port);
                    return 0;
                }
                Thread.Sleep(1000);
            }
            port.Close();
            return 0;
        }

        static double Normal(Random r)
        {
            return Math.Sqrt(-2 * Math.Log(1 - r.NextDouble())) * Math.Cos(2 * Math.PI * r.NextDouble());
        }

        /// <summary>$ body * XOR of the body's characters, as two uppercase hex digits, CR LF.</summary>
        static string Satz(string body, bool kaputt)
        {
            byte cs = 0;
            foreach (char c in body) cs ^= (byte)c;
            if (kaputt) cs ^= 0x55;
            return "$" + body + "*" + cs.ToString("X2") + "\r\n";
        }

        /// <summary>Degrees as (d)ddmm.mmmmm with the hemisphere letter.</summary>
        static string Nmeagrad(double grad, int stellen, string pos, string neg)
        {
            double a = Math.Abs(grad);
            int g = (int)a;
            double m = Math.Round((a - g) * 60, 5);
            if (m >= 60) { g++; m -= 60; }
            return g.ToString(new string('0', stellen)) + m.ToString("00.00000", inv) + "," + (grad < 0 ? neg : pos);
        }

        static byte[] Nmea(DateTime t, double b, double l, double h, double geoid, double fahrt, double kurs, bool kaputt)
        {
            string zeit = t.ToString("HHmmss.fff", inv);
            string lage = Nmeagrad(b, 2, "N", "S") + "," + Nmeagrad(l, 3, "E", "W");
            List<int> benutzt = new List<int>();
            for (int i = 0; i < Sats.GetLength(0); i++)
                if (Sats[i, 4] == 1) benutzt.Add(Sats[i, 0]);
            StringBuilder s = new StringBuilder();
            s.Append(Satz(string.Format(inv, "GPGGA,{0},{1},1,{2:00},{3:0.0},{4:0.00},M,{5:0.00},M,,0000",
                zeit, lage, benutzt.Count, HDOP, h - geoid, geoid), kaputt));
            string prn = "";
            for (int i = 0; i < 12; i++)
                prn += "," + (i < benutzt.Count ? benutzt[i].ToString("00") : "");
            s.Append(Satz(string.Format(inv, "GPGSA,A,3{0},{1:0.0},{2:0.0},{3:0.0}", prn, PDOP, HDOP, VDOP), false));
            int anzahl = Sats.GetLength(0), saetze = (anzahl + 3) / 4;
            for (int k = 0; k < saetze; k++)
            {
                string gsv = string.Format(inv, "GPGSV,{0},{1},{2:00}", saetze, k + 1, anzahl);
                for (int i = 4 * k; i < Math.Min(anzahl, 4 * k + 4); i++)
                    gsv += string.Format(inv, ",{0:00},{1:00},{2:000},{3}", Sats[i, 0], Sats[i, 2], Sats[i, 1],
                        Sats[i, 3] > 0 ? Sats[i, 3].ToString("00") : "");
                s.Append(Satz(gsv, false));
            }
            s.Append(Satz(string.Format(inv, "GPRMC,{0},A,{1},{2:0.0},{3:0.0},{4:ddMMyy},,,A", zeit, lage, fahrt / 1.852, kurs, t), false));
            s.Append(Satz(string.Format(inv, "GPVTG,{0:0.0},T,,M,{1:0.0},N,{2:0.0},K,A", kurs, fahrt / 1.852, fahrt), false));
            return Encoding.ASCII.GetBytes(s.ToString());
        }

        static void U1(byte[] p, int i, int v) { p[i] = (byte)v; }
        static void U2(byte[] p, int i, int v) { p[i] = (byte)(v >> 8); p[i + 1] = (byte)v; }
        static void U4(byte[] p, int i, long v) { for (int k = 0; k < 4; k++) p[i + k] = (byte)(v >> (24 - 8 * k)); }

        /// <summary>A0 A2, payload length, payload, 15-bit sum of the payload bytes, B0 B3.</summary>
        static void Rahmen(List<byte> aus, byte[] p, bool kaputt)
        {
            int cs = 0;
            foreach (byte x in p) cs += x;
            cs &= 0x7FFF;
            if (kaputt) cs ^= 0x55;
            aus.AddRange(new byte[] { 0xA0, 0xA2, (byte)(p.Length >> 8), (byte)p.Length });
            aus.AddRange(p);
            aus.AddRange(new byte[] { (byte)(cs >> 8), (byte)cs, 0xB0, 0xB3 });
        }

        static byte[] Sirf(DateTime t, double b, double l, double h, double geoid, double fahrt, double kurs, bool kaputt)
        {
            // GPS time runs 18 leap seconds ahead of UTC, from 6 January 1980.
            TimeSpan gps = t.AddSeconds(18) - new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);
            int woche = (int)(gps.TotalDays / 7);
            double tow = gps.TotalSeconds - woche * 604800.0;
            long liste = 0;
            int benutzt = 0;
            for (int i = 0; i < Sats.GetLength(0); i++)
                if (Sats[i, 4] == 1) { liste |= 1L << (Sats[i, 0] - 1); benutzt++; }

            // Message 41, Geodetic Navigation Data, 91 bytes.
            byte[] p = new byte[91];
            U1(p, 0, 41);
            U2(p, 1, 0);                                  // NAV Valid: 0 valid
            U2(p, 3, 6);                                  // NAV Type: 3D fix
            U2(p, 5, woche);
            U4(p, 7, (long)(tow * 1000));
            U2(p, 11, t.Year); U1(p, 13, t.Month); U1(p, 14, t.Day); U1(p, 15, t.Hour); U1(p, 16, t.Minute);
            U2(p, 17, t.Second * 1000 + t.Millisecond);
            U4(p, 19, liste);
            U4(p, 23, (long)Math.Round(b * 1e7));
            U4(p, 27, (long)Math.Round(l * 1e7));
            U4(p, 31, (long)Math.Round(h * 100));
            U4(p, 35, (long)Math.Round((h - geoid) * 100));
            U1(p, 39, 21);                                // map datum WGS 84
            U2(p, 40, (int)Math.Round(fahrt / 3.6 * 100));
            U2(p, 42, (int)Math.Round(kurs * 100));
            U4(p, 50, (long)Math.Round(HDOP * UERE * 100));
            U4(p, 54, (long)Math.Round(VDOP * UERE * 100));
            U1(p, 88, benutzt);
            U1(p, 89, (int)Math.Round(HDOP * 5));
            List<byte> aus = new List<byte>();
            Rahmen(aus, p, kaputt);

            // Message 4, Measured Tracker Data: 12 channels of 15 bytes.
            p = new byte[188];
            U1(p, 0, 4);
            U2(p, 1, woche);
            U4(p, 3, (long)(tow * 100));
            U1(p, 7, 12);
            for (int i = 0; i < Sats.GetLength(0); i++)
            {
                int o = 8 + 15 * i;
                U1(p, o, Sats[i, 0]);
                U1(p, o + 1, Sats[i, 1] * 2 / 3);
                U1(p, o + 2, Sats[i, 2] * 2);
                U2(p, o + 3, Sats[i, 3] > 0 ? 0xBF : 0);  // state: acquired, locked, ephemeris
                for (int k = 0; k < 10; k++) U1(p, o + 5 + k, Sats[i, 3]);
            }
            Rahmen(aus, p, false);
            return aus.ToArray();
        }
    }
}
