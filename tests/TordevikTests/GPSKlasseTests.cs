/*
 * Drives GPSKlasse against a receiver program that writes NMEA or SiRF data into one end of a
 * socat pty pair while GPSKlasse reads the other end as COM1. Events come through Invoke on the
 * test's form and are appended to the list of event types. Warte pumps the form's messages until a
 * condition holds, and the values read after the wait are checked. Every test gets a fresh temp
 * folder, socat process, form and GPSKlasse. Dispose stops reading, pumps pending events, kills
 * the started processes and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxviRio;
using Xunit;

namespace TordevikTests
{
    /// <summary>
    /// GPSKlasse reads the receiver stand-in (stubs/GPSEmpfaenger) through ComPort over a socat pty
    /// pair; Mono opens the pty only with stubs/ptyshim/ptyshim.so in LD_PRELOAD.
    /// </summary>
    public class GPSKlasseTests : IDisposable
    {
        /// <summary>
        /// A unique folder per instance keeps the pty links of separate tests apart.
        /// </summary>
        readonly string ordner = Path.Combine(Path.GetTempPath(), "gpsklasse-" + Guid.NewGuid().ToString("N"));
        readonly List<Process> prozesse = new List<Process>();
        readonly Form form = new Form();
        readonly GPSKlasse gps;
        readonly List<MessageEnum> ereignisse = new List<MessageEnum>();
        string Com { get { return Path.Combine(ordner, "COM1"); } }

        public GPSKlasseTests()
        {
            // /proc/self/maps lists the loaded libraries, so this fails early when the shim is not
            // preloaded.
            Assert.True(File.ReadAllText("/proc/self/maps").Contains("ptyshim.so"),
                "the tests need LD_PRELOAD=<repo>/stubs/ptyshim/ptyshim.so");
            Directory.CreateDirectory(ordner);
            // Links one pty as COM1 and the other as GPS. The receiver writes to GPS.
            Starte("socat", "pty,raw,echo=0,link=" + Com + " pty,raw,echo=0,link=" + Path.Combine(ordner, "GPS"));
            // Waits up to 2 s, 100 × 20 ms, for socat to create the link.
            for (int i = 0; i < 100 && !File.Exists(Com); i++) Thread.Sleep(20);
            // Reading Handle creates the window handle, which Invoke needs before the first event
            // arrives.
            IntPtr h = form.Handle;
            gps = new GPSKlasse(form);
            gps.NeueDaten += (s, e) => ereignisse.Add(e.Ereignisstyp);
        }

        public void Dispose()
        {
            // Stops, then pumps 0.2 s so that events already queued by Invoke run before Dispose.
            gps.Stop();
            Warte(() => false, 0.2);
            gps.Dispose();
            foreach (Process p in prozesse)
            {
                // Kill throws on a process that has already exited, and that is ignored.
                try { p.Kill(); p.WaitForExit(2000); } catch { }
            }
            form.Dispose();
            Directory.Delete(ordner, true);
        }

        void Starte(string datei, string argumente)
        {
            // Without the shell the process started is the program itself, so Kill reaches it.
            prozesse.Add(Process.Start(new ProcessStartInfo(datei, argumente) { UseShellExecute = false }));
        }

        void Empfaenger(string argumente)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GPSEmpfaenger.exe");
            // The receiver gets the GPS pty path, then its mode and options.
            Starte("mono", exe + " " + Path.Combine(ordner, "GPS") + " " + argumente);
        }

        /// <summary>Pumps the form's messages (events come by Invoke) until bis or the time is up.</summary>
        bool Warte(Func<bool> bis, double sekunden)
        {
            DateTime ende = DateTime.Now.AddSeconds(sekunden);
            while (!bis())
            {
                if (DateTime.Now > ende) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        bool Gekommen(params MessageEnum[] typen)
        {
            // True once each given type has arrived at least once, in any order.
            return typen.All(t => ereignisse.Contains(t));
        }

        void Satelliten(int[] farben)
        {
            // Empty channels have PRN 0 and are dropped before comparing.
            List<Satdat> sats = gps.Sats.Where(s => s.PRN != 0).ToList();
            Assert.Equal(new[] { 3, 7, 11, 16, 19, 23, 27, 30 }, sats.Select(s => s.PRN));
            Assert.Equal(new[] { 45, 120, 210, 300, 15, 90, 165, 270 }, sats.Select(s => s.Azimut));
            Assert.Equal(new[] { 60, 35, 20, 50, 10, 5, 25, 2 }, sats.Select(s => s.Elevation));
            Assert.Equal(new[] { 45, 42, 38, 44, 33, 30, 36, 0 }, sats.Select(s => s.SNR));
            Assert.Equal(farben, sats.Select(s => s.Color));
        }

        [Fact]
        public void NmeaGibtLageHoehenDopsFahrtUndSatelliten()
        {
            Empfaenger("nmea -12.0462 -77.0428 60.25 -geoid 41.5 -streuung 0 -fahrt 7.2 -kurs 123.4");
            // Geoid methods 0, 1, 2: altitude + the receiver's separation, as it comes, + geoidkorr.
            double[] hoehen = { 60.25, 18.75, 58.75 };
            for (byte meth = 0; meth < 3; meth++)
            {
                ereignisse.Clear();
                // Arguments include the timeout of 5 s, NMEA, geoidkorr 40, the geoid method and
                // SatSnrRot 32.
                gps.Start(Com, 4800, false, 5, true, 40f, meth, 32);
                Assert.True(gps.istOffen);
                // Only the first pass, method 0, also waits for position and VTG. The later checks
                // read the state left after the loop.
                Assert.True(Warte(() => Gekommen(MessageEnum.Msg41) && (meth > 0 || Gekommen(MessageEnum.Msg4, MessageEnum.VTG)), 4),
                    string.Join(",", ereignisse));
                // The altitude is 60.25 and the separation 41.5, so hoehegeoid is 18.75. Method 0
                // adds 41.5 to get 60.25, and method 2 adds 40 to get 58.75.
                Assert.Equal(hoehen[meth], gps.hoehe, 6);
                Assert.Equal(18.75, gps.hoehegeoid, 6);
                // Pumps 0.1 s after Stop so that the port is closed before the next Start opens
                // it.
                gps.Stop();
                Warte(() => false, 0.1);
                Assert.False(gps.istOffen);
            }
            Assert.Equal(-12.0462, gps.Breite, 6);
            Assert.Equal(-77.0428, gps.Laenge, 6);
            Assert.Equal(new[] { 1.2, 2.0, 1.6 }, new[] { gps.HDOP, gps.PDOP, gps.VDOP }.Select(d => Math.Round(d, 4)));
            Assert.Equal(7.2, gps.SOG, 4);
            Assert.Equal(123.4, gps.COG, 4);
            Assert.Equal(ModusEnum._3D, gps.Modus);
            Assert.True(gps.validated);
            // Used in the fix green; the others red below SatSnrRot (32), else blue.
            Satelliten(new[] { 2, 2, 2, 2, 2, 0, 1, 0 });
        }

        [Fact]
        public void SirfGibtLageHoehenFehlerFahrtUndSatelliten_UndStelltDieUhrEinmal()
        {
            Empfaenger("sirf 53.5512345 9.9934567 60.25 -geoid 41.5 -streuung 0 -fahrt 7.2 -kurs 123.4");
            StringWriter ausgabe = new StringWriter();
            TextWriter alt = Console.Out;
            // Output is captured, because the clock setting appears as a console line starting
            // "SetSystemTime".
            Console.SetOut(ausgabe);
            try
            {
                // This time autotime is on and NMEA off, which selects SiRF.
                gps.Start(Com, 4800, true, 5, false, 40f, 1, 32);
                // Two position messages must arrive, so a second clock setting would show up if
                // the clock were set each time.
                Assert.True(Warte(() => ereignisse.Count(t => t == MessageEnum.Msg41) >= 2 && Gekommen(MessageEnum.Msg4), 4),
                    string.Join(",", ereignisse));
            }
            finally
            {
                Console.SetOut(alt);
            }
            Assert.Equal(53.5512345, gps.Breite, 7);
            Assert.Equal(9.9934567, gps.Laenge, 7);
            Assert.Equal(60.25, gps.hoehe, 6);
            Assert.Equal(18.75, gps.hoehegeoid, 6);
            Assert.Equal(1.2, gps.HDOP, 4);
            Assert.Equal(6.0, gps.EHPE, 4);
            Assert.Equal(8.0, gps.EVPE, 4);
            Assert.Equal(7.2, gps.SOG, 4);
            Assert.Equal(123.4, gps.COG, 4);
            Assert.Equal(ModusEnum._3D, gps.Modus);
            Assert.True(gps.validated);
            // Twelve channels, the empty ones with PRN 0. Used in the fix green, tracked blue, the rest red.
            Assert.Equal(12, gps.Sats.Count);
            // Here satellite 23 is tracked and therefore blue, unlike in NMEA.
            Satelliten(new[] { 2, 2, 2, 2, 2, 1, 1, 0 });
            string[] uhr = ausgabe.ToString().Split('\n').Where(z => z.StartsWith("SetSystemTime")).ToArray();
            Assert.Single(uhr);
            // Skips "SetSystemTime" and one space (14 characters), then reads 23 characters, as
            // "yyyy-MM-dd HH:mm:ss.fff" takes.
            DateTime t = DateTime.Parse(uhr[0].Substring(14, 23), System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange((DateTime.UtcNow - t).TotalSeconds, 0, 5);
        }

        [Fact]
        public void FalschePruefsummeWirdVerworfen()
        {
            // The stand-in spoils GGA's checksum, then that of message 41; the rest still comes.
            Empfaenger("nmea 53.55 9.99 60 -kaputt");
            gps.Start(Com, 4800, false, 5, true, 0f, 0, 32);
            Assert.True(Warte(() => Gekommen(MessageEnum.Msg4, MessageEnum.VTG) && ereignisse.Count(t => t == MessageEnum.VTG) >= 2, 4));
            Assert.DoesNotContain(MessageEnum.Msg41, ereignisse);
            gps.Stop();
            Warte(() => false, 0.1);
            // Index 0 is socat, so index 1 is the first receiver.
            prozesse[1].Kill();
            ereignisse.Clear();
            Empfaenger("sirf 53.55 9.99 60 -kaputt");
            gps.Start(Com, 4800, false, 5, false, 0f, 0, 32);
            // Two position messages without a 41 show that the spoiled message was dropped while
            // the others kept coming.
            Assert.True(Warte(() => ereignisse.Count(t => t == MessageEnum.Msg4) >= 2, 4));
            Assert.DoesNotContain(MessageEnum.Msg41, ereignisse);
        }

        [Fact]
        public void StummerEmpfaengerGibtTimeOut()
        {
            Empfaenger("nmea 53.55 9.99 60 -dauer 1");
            // Timeout of 1 s.
            gps.Start(Com, 4800, false, 1, true, 0f, 0, 32);
            Assert.True(Warte(() => Gekommen(MessageEnum.TimeOut), 5), string.Join(",", ereignisse));
            // Nothing follows the timeout, and data did arrive before it.
            Assert.Equal(MessageEnum.TimeOut, ereignisse.Last());
            Assert.Contains(MessageEnum.Msg41, ereignisse);
        }
    }
}
