using System;
using System.Collections.Generic;
using System.IO;
using TordevikLib;

namespace LokalTrans
{
    /// <summary>
    /// Example of the library's public calls: a local system with Lokal.Def, its azimuth with
    /// SetAzi, a point from "Grad" into it and back with Rech; then a Trans system fitted with
    /// Trans.Def to control point pairs, its residuals, and a point converted through it.
    /// Usage: mono LokalTrans.exe [file], by default beispiel.txt beside the program.
    /// </summary>
    static class Program
    {
        const double Grad = Math.PI / 180;

        static void Main(string[] args)
        {
            string datei = args.Length > 0 ? args[0] : Path.Combine(Global.Programmpfad, "beispiel.txt");
            Dictionary<string, List<string[]>> werte = new Dictionary<string, List<string[]>>();
            foreach (string zeile in File.ReadAllLines(datei))
            {
                string[] teile = zeile.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (teile.Length < 2 || teile[0].StartsWith("#")) continue;
                if (!werte.ContainsKey(teile[0])) werte[teile[0]] = new List<string[]>();
                werte[teile[0]].Add(teile);
            }
            Func<string, int, double> zahl = (name, i) => Global.Parse(werte[name][0][i]);

            Lokal.Def lokal = new Lokal.Def(zahl("ursprung", 1) * Grad, zahl("ursprung", 2) * Grad, zahl("ursprung", 3), 0, 1000, 1, 0, GeodEinheit.Grad, "ETRS89(WGS84)");
            lokal.SetAzi(zahl("azimut", 1) * Grad, zahl("azimut", 2) * Grad, zahl("azimut", 3));
            Console.WriteLine("Azimut: " + Global.ToString(lokal.lokal.Parameter[7] / Grad, 6, 1, true) + "°");
            Console.WriteLine(lokal.Save("Beispiel Lokal") ? "Beispiel Lokal gespeichert" : "Beispiel Lokal ist schon gespeichert");

            position grad = Position.Get("Grad");
            grad.Datum = 0;
            double[] p = { zahl("punkt", 1) * Grad, zahl("punkt", 2) * Grad, zahl("punkt", 3) };
            string fehler = new Rech(grad, lokal.lokal, false).Punkt(ref p, false, -1);
            Console.WriteLine("lokal x y h: " + Text(p, 3) + fehler);
            fehler = new Rech(lokal.lokal, grad, false).Punkt(ref p, false, -1);
            Console.WriteLine("zurück L B h: " + Text(new[] { p[0] / Grad, p[1] / Grad, p[2] }, 8) + fehler);

            Trans.Def trans = null;
            double[,] v = null;
            foreach (string[] pass in werte["pass"])
            {
                string[] quelle = { "", pass[1], pass[2], pass[3] }, ziel = { pass[4], pass[5], pass[6] };
                if (trans == null) trans = new Trans.Def(quelle, ziel, "Beispiel Lokal", 0, GeodEinheit.Grad, false);
                else v = trans.Add(quelle, ziel);
            }
            Console.WriteLine("Restklaffen x y h:");
            for (int i = 0; i < v.GetLength(0); i++)
                Console.WriteLine("  " + Text(new[] { v[i, 0], v[i, 1], v[i, 2] }, 4));
            Console.WriteLine(trans.Save("Beispiel Trans") ? "Beispiel Trans gespeichert" : "Beispiel Trans ist schon gespeichert");

            // The point goes from the local system back to "Grad" and from there through the
            // saved Trans system, which is built on the local system.
            p = new[] { zahl("trans", 1), zahl("trans", 2), zahl("trans", 3) };
            new Rech(lokal.lokal, grad, false).Punkt(ref p, false, -1);
            fehler = new Rech(grad, Position.Get("Beispiel Trans"), false).Punkt(ref p, false, -1);
            Console.WriteLine("Trans x y h: " + Text(p, 3) + fehler);
        }

        static string Text(double[] p, int nachkomma)
        {
            return Global.ToString(p[0], nachkomma, 1, true) + " " + Global.ToString(p[1], nachkomma, 1, true) + " " + Global.ToString(p[2], nachkomma, 1, true);
        }
    }
}
