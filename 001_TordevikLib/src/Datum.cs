/*
 * Looks up datum definitions in a binary file of fixed-size records under Global.Programmpfad,
 * read in sequence with BinaryReader. Each record is a flag byte, a length-prefixed name, then
 * Int32 ID, Int32 Ellipsoid, Int32 ZielDatum, four Single values for bereich and seven Double
 * values, which is 80 bytes after the ID. Both Get overloads scan from the start and return the
 * first match. They return a default datum when nothing matches or any read fails. GetNames lists
 * the names of records whose flag byte is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TordevikLib
{
    /// <summary>
    /// Die Datenbasisdaten.
    /// </summary>
    public static class Datum
    {
        /// <summary>
        /// Datei für Datum
        /// </summary>
        public static readonly String datei = Path.Combine( Global.Programmpfad, "IxviRio.dat");
        /// <summary>
        /// Holt eine Definition anhand der ID.
        /// </summary>
        /// <param name="ID">Die ID</param>
        public static datum Get(Int32 ID)
        {
            try
            {
                datum dat = new datum();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    // PeekChar returns -1 at end of file, which ends the scan when no record
                    // matches.
                    while (binReader.PeekChar() != -1)
                    {
                        // Skips the flag byte. Lookups by ID or name ignore it, so records hidden
                        // from GetNames are still found.
                        fs.Position += 1;
                        binReader.ReadString();
                        if (binReader.ReadInt32() == ID)
                        {
                            dat.ID = ID;
                            dat.Ellipsoid = binReader.ReadInt32();
                            dat.ZielDatum = binReader.ReadInt32();

                            dat.bereich = new Single[4];
                            for (Int32 i = 0; i < 4; i++)
                                dat.bereich[i] = binReader.ReadSingle();

                            dat.dx = binReader.ReadDouble();
                            dat.dy = binReader.ReadDouble();
                            dat.dz = binReader.ReadDouble();
                            dat.rx = binReader.ReadDouble();
                            dat.ry = binReader.ReadDouble();
                            dat.rz = binReader.ReadDouble();
                            dat.m = binReader.ReadDouble();
                            return dat;
                        }
                        else
                            fs.Position = 80 + fs.Position;
                    }
                    binReader.Close();
                }
            }
            catch { }
            return new datum();
        }
        /// <summary>
        /// Holt eine Definition anhand des Namens.
        /// </summary>
        /// <param name="name">Der Name.</param>
        public static datum Get(String name)
        {
            try
            {
                datum dat = new datum();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    while (binReader.PeekChar() != -1)
                    {
                        fs.Position += 1;
                        if (binReader.ReadString() == name)
                        {
                            dat.ID = binReader.ReadInt32();
                            dat.Ellipsoid = binReader.ReadInt32();
                            dat.ZielDatum = binReader.ReadInt32();

                            dat.bereich = new Single[4];
                            for (Int32 i = 0; i < 4; i++)
                                dat.bereich[i] = binReader.ReadSingle();

                            dat.dx = binReader.ReadDouble();
                            dat.dy = binReader.ReadDouble();
                            dat.dz = binReader.ReadDouble();
                            dat.rx = binReader.ReadDouble();
                            dat.ry = binReader.ReadDouble();
                            dat.rz = binReader.ReadDouble();
                            dat.m = binReader.ReadDouble();
                            return dat;
                        }
                        else
                            fs.Position = 84 + fs.Position;
                    }
                    binReader.Close();
                }
            }
            catch { }
            return new datum();
        }

        /// <summary>
        /// Sämtliche Namen der Datenbasen werden zurückgegeben.
        /// </summary>
        public static String[] GetNames()
        {
            try
            {
                List<String> Posis = new List<String>();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    // next is set to the position after the name plus 84, which lands on the
                    // following flag byte. The loop stops once next reaches the file length.
                    for (Int64 next = fs.Position; next < fs.Length; next = 84 + fs.Position)
                    {
                        fs.Position = next;
                        if (!binReader.ReadBoolean())
                            Posis.Add(binReader.ReadString());
                        else
                            binReader.ReadString();
                    }
                    binReader.Close();
                }
                return Posis.ToArray();
            }
            catch { return new String[] { "Dateifehler" }; }
        }
    }
}
