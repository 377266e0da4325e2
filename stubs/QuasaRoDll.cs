// STAND-IN for the maker's licence library (Usd.QuasaRoDll), which can't be had here.
// It always refuses: it hands out no licence module, decodes nothing and gives no validity,
// so C_QuasaRoClientPublic finds no module and the program runs in its trial-expired mode.
using System;
using System.IO;

namespace Usd
{
    public static class QuasaRoDll
    {
        /// <summary>Per-user path of the licence file with the given index.</summary>
        public static string GetFileName(byte index)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvraLia", "License" + index + ".lic");
        }

        /// <summary>Decodes nothing.</summary>
        public static byte[] Decode(byte[] source, byte circle)
        {
            return null;
        }

        /// <summary>No licence module is handed out.</summary>
        public static byte[] ReadAsDefault()
        {
            return null;
        }

        public static void SetTick(long ticks, int kind)
        {
        }

        /// <summary>No validity: the start of the calendar.</summary>
        public static long GetVT(long value, string lc, byte sum)
        {
            return 0;
        }

        /// <summary>No licence type name.</summary>
        public static string GetTypeName(byte type)
        {
            return null;
        }
    }
}
