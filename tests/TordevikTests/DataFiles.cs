using System;
using System.IO;
using TordevikLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TordevikTests
{
    /// <summary>
    /// Test classes that write definitions derive from this: the three data files beside the
    /// library are put back as shipped before and after each test.
    /// </summary>
    public abstract class DataFiles : IDisposable
    {
        static readonly string[] Dateien = { "IxviRio.ell", "IxviRio.dat", "IxviRio.sys" };

        protected DataFiles() { Restore(); }

        public void Dispose() { Restore(); }

        static void Restore()
        {
            string shipped = Path.Combine(Global.Programmpfad, "..", "..", "..", "..", "data");
            foreach (string datei in Dateien)
                File.Copy(Path.Combine(shipped, datei), Path.Combine(Global.Programmpfad, datei), true);
        }
    }
}
