// Stand-in for the Windows CE device's clock: on the device IxviRio sets it with SetSystemTime
// (coredll.dll), which a desktop has not. This one changes nothing on this machine and only
// prints the UTC time it was given.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public static class SystemTime
    {
        public static void Set(DateTime utc)
        {
            Console.WriteLine("SetSystemTime " + utc.ToString("yyyy-MM-dd HH:mm:ss.fff") + " UTC");
        }
    }
}
