/*
 * Looks up ellipsoid definitions in a binary file of fixed-size records under Global.Programmpfad.
 * Each record is a flag byte, a length-prefixed name, an Int32 ID and seven Double values (a, b,
 * f, e2, e, einse2, es2), which is 56 bytes after the ID. Both Get overloads scan from the start
 * and return the first match. They give a default ellipsoid on a miss or any read error. GetNames
 * lists the names whose flag byte is false, or a single error entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TordevikLib
{
    /// <summary>
    /// Die Ellipsoiddaten.
    /// </summary>
    public static class Ellipsoid
    {
        /// <summary>
        /// Datei für Ellipsoiden
        /// </summary>
        public static readonly String datei = Path.Combine( Global.Programmpfad, "IxviRio.ell");
        /// <summary>
        /// Holt eine Definition anhand der ID.
        /// </summary>
        /// <param name="ID">Die ID</param>
        public static ellipsoid Get(Int32 ID)
        {
            try
            {
                ellipsoid ell = new ellipsoid();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    while (binReader.PeekChar() != -1)
                    {
                        // Skips the flag byte, which only GetNames looks at, so hidden records are
                        // still found here.
                        fs.Position += 1;
                        binReader.ReadString();
                        if (binReader.ReadInt32() == ID)
                        {
                            ell.ID = ID;
                            ell.a = binReader.ReadDouble();
                            ell.b = binReader.ReadDouble();
                            ell.f = binReader.ReadDouble();
                            ell.e2 = binReader.ReadDouble();
                            ell.e = binReader.ReadDouble();
                            ell.einse2 = binReader.ReadDouble();
                            ell.es2 = binReader.ReadDouble();
                            return ell;
                        }
                        else
                            fs.Position = 56 + fs.Position;
                    }
                    binReader.Close();
                }
            }
            catch { }
            return new ellipsoid();
        }
        /// <summary>
        /// Holt eine Definition anhand des Namens.
        /// </summary>
        /// <param name="name">Der Name.</param>
        public static ellipsoid Get(String name)
        {
            try
            {
                ellipsoid ell = new ellipsoid();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    while (binReader.PeekChar() != -1)
                    {
                        fs.Position += 1;
                        if (binReader.ReadString() == name)
                        {
                            ell.ID = binReader.ReadInt32();
                            ell.a = binReader.ReadDouble();
                            ell.b = binReader.ReadDouble();
                            ell.f = binReader.ReadDouble();
                            ell.e2 = binReader.ReadDouble();
                            ell.e = binReader.ReadDouble();
                            ell.einse2 = binReader.ReadDouble();
                            ell.es2 = binReader.ReadDouble();
                            return ell;
                        }
                        else
                            fs.Position = 60 + fs.Position;
                    }
                    binReader.Close();
                }
            }
            catch { }
            return new ellipsoid();
        }
        /// <summary>
        /// Sämtliche Namen der Ellipsoiden werden zurückgegeben.
        /// </summary>
        public static String[] GetNames()
        {
            try
            {
                List<String> Posis = new List<String>();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    // The first record starts at 0. Each next record begins 60 bytes past the end
                    // of the current name.
                    for (Int64 next = fs.Position; next < fs.Length; next = 60 + fs.Position)
                    {
                        fs.Position = next;

                        // A true flag hides the record. Its name is still read so that the
                        // position lands after it.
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
