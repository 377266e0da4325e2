using System;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Word size of the operating system.
    /// </summary>
    public static class C_Is64Bit
    {
        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
