/*
 * Reads and appends position definitions in a binary file of variable-length records under
 * Global.Programmpfad. Each record is a flag byte, a length-prefixed name, an Int32 ID, and an
 * Int32 byte count of the rest of the record. The rest is Int32 Typ, Int32 Datum, four strings,
 * four Single values for bereich and any number of Double parameters. Readers use the byte count
 * both to skip records and to know where the parameters end. Lookups return the first match, or a
 * default position on a miss or read error. Add appends a visible record only when the name is
 * new, measuring the byte count before writing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TordevikLib
{
    /// <summary>
    /// Die Positionsdaten.
    /// </summary>
    public static class Position
    {
        /// <summary>
        /// Datei für Positionen
        /// </summary>
        public static readonly String datei = Path.Combine( Global.Programmpfad, "IxviRio.sys");

        /// <summary>
        /// Holt eine Position aus der Datei anhand der ID
        /// </summary>
        /// <param name="ID">Die ID.</param>
        public static position Get(Int32 ID)
        {
            try
            {
                position pos = new position();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    while (binReader.PeekChar() != -1)
                    {
                        // Skips the flag byte. Lookups ignore it, so hidden records are still
                        // found.
                        fs.Position += 1;
                        binReader.ReadString();
                        if (binReader.ReadInt32() == ID)
                        {
                            pos.ID = ID;
                            // max is the end of the record, because the byte count is relative to
                            // the position just after it.
                            Int64 max = binReader.ReadInt32() + fs.Position;
                            pos.Typ = (PosTyp)binReader.ReadInt32();
                            pos.Datum = binReader.ReadInt32();
                            pos.Bezeichnungen = new String[4];
                            for (Int32 i = 0; i < 4; i++)
                                pos.Bezeichnungen[i] = binReader.ReadString();

                            pos.bereich = new Single[4];
                            for (Int32 i = 0; i < 4; i++)
                                pos.bereich[i] = binReader.ReadSingle();

                            List<Double> Paras = new List<Double>();

                            // Parameters are read up to the end of the record; a record may
                            // have none.
                            while (fs.Position < max)
                                Paras.Add(binReader.ReadDouble());

                            pos.Parameter = Paras.ToArray();
                            return pos;
                        }
                        else
                            fs.Position = binReader.ReadInt32() + fs.Position;
                    }
                    binReader.Close();
                }
            }
            catch { }
            return new position();
        }
        /// <summary>
        /// Holt eine Position aus der Datei anhand des Namens.
        /// </summary>
        /// <param name="name">Der Name.</param>
        public static position Get(String name)
        {
            try
            {
                position pos = new position();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    while (binReader.PeekChar() != -1)
                    {
                        fs.Position += 1;
                        if (binReader.ReadString() == name)
                        {
                            pos.ID = binReader.ReadInt32();
                            Int64 max = binReader.ReadInt32() + fs.Position;
                            pos.Typ = (PosTyp)binReader.ReadInt32();
                            pos.Datum = binReader.ReadInt32();
                            pos.Bezeichnungen = new String[4];
                            for (Int32 i = 0; i < 4; i++)
                                pos.Bezeichnungen[i] = binReader.ReadString();

                            pos.bereich = new Single[4];
                            for (Int32 i = 0; i < 4; i++)
                                pos.bereich[i] = binReader.ReadSingle();

                            List<Double> Paras = new List<Double>();

                            while (fs.Position < max)
                                Paras.Add(binReader.ReadDouble());

                            pos.Parameter = Paras.ToArray();
                            return pos;
                        }
                        else
                        {
                            // The ID is read only to get past it to the byte count.
                            binReader.ReadInt32();
                            fs.Position = binReader.ReadInt32() + fs.Position;
                        }
                    }
                    binReader.Close();
                }
            }
            catch { }
            return new position();
        }
        /// <summary>
        /// Sämtliche Namen der Positionen werden zurückgegeben.
        /// </summary>
        public static String[] GetNames()
        {
            try
            {
                List<String> Posis = new List<String>();
                using (FileStream fs = new FileStream(datei, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binReader = new BinaryReader(fs);

                    Int64 next = fs.Position;
                    while (next < fs.Length)
                    {
                        fs.Position = next;
                        // A true flag hides the record. Its name is still read to reach the ID and
                        // the byte count.
                        if (!binReader.ReadBoolean())
                            Posis.Add(binReader.ReadString());
                        else
                            binReader.ReadString();
                        binReader.ReadInt32();
                        // next points at the following record's flag byte. The loop ends once next
                        // is no longer before the file length.
                        next = binReader.ReadInt32() + fs.Position;
                    }
                    binReader.Close();
                }
                return Posis.ToArray();
            }
            catch { return new String[] { "Dateifehler" }; }
        }

        /// <summary>
        /// Fügt eine neue Position der Datei hinzu.
        /// </summary>
        /// <param name="posit">Die Positionsinformationen.</param>
        /// <param name="name">Der Name.</param>
        /// <returns>False, sollte der Name schon einmal vergeben sein.</returns>
        public static Boolean Add(position posit, String name)
        {
            try
            {
                // Trimming comes before the duplicate check, so a name with surrounding spaces
                // matches the same name without them.
                name = name.Trim();

                // Duplicate names and missing descriptions go through the catch and return false
                // before anything is written. Only names not hidden count, and if reading fails
                // the list is just the error text.
                if (Array.IndexOf<String>(GetNames(), name) != -1 || Array.IndexOf<String>(posit.Bezeichnungen, null) != -1)
                    throw new Exception();
                // Starts with the fixed part after the byte count: Typ and Datum (4 + 4), four
                // Single (16) and eight bytes per parameter. The encoded sizes of the descriptions
                // are added in the loop below.
                Int32 max = 4 + 4 + 4 * 4 + 8 * posit.Parameter.Length;

                // Append mode allows seeking only within the newly written data, and the measuring
                // loop stays within it.
                using (FileStream fs = new FileStream(datei, FileMode.Append, FileAccess.Write))
                {
                    BinaryWriter binWriter = new BinaryWriter(fs);

                    binWriter.Write(false);
                    binWriter.Write(name);
                    // The record's ID is the hash code of the trimmed name.
                    binWriter.Write(name.GetHashCode());
                    // len marks where the byte count will go. The space behind it serves as
                    // scratch for measuring each description.
                    Int64 len = fs.Position;

                    // Each description is written at len, its size in bytes (length prefix plus
                    // encoded text) is added, and the position goes back to len. Example:
                    // descriptions "A", "", "", "" take 2 + 1 + 1 + 1 = 5 bytes, so with three
                    // parameters max = 4 + 4 + 16 + 24 + 5 = 53.
                    for (Int32 i = 0; i < 4; i++)
                    {
                        binWriter.Write(posit.Bezeichnungen[i]);
                        max += (Int32)(fs.Position - len);
                        fs.Position = len;
                    }
                    // The real record written from len is longer than any single scratch string,
                    // so it overwrites all the scratch bytes.
                    binWriter.Write(max);
                    binWriter.Write((Int32)posit.Typ);
                    binWriter.Write(posit.Datum);
                    for (Int32 ip = 0; ip < 4; ip++)
                        binWriter.Write(posit.Bezeichnungen[ip]);

                    for (Int32 ip = 0; ip < 4; ip++)
                        binWriter.Write(posit.bereich[ip]);

                    for (Int32 i = 0; i < posit.Parameter.Length; i++)
                        binWriter.Write(posit.Parameter[i]);

                    binWriter.Close();
                }
                return true;
            }
            catch
            {
                // A null Parameter or Bezeichnungen array throws before anything is written and
                // returns false here, as do duplicate names and write errors.
                return false;
            }
        }
    }
}
