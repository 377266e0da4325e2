// STAND-IN for the maker's setup of DiskSpaceFinder, which can't be had here. It installs nothing:
// it prints one line naming the version it stands for (its own assembly version) and ends.
using System;
using System.Reflection;

namespace Setup
{
    internal static class Program
    {
        private static int Main()
        {
            Console.WriteLine("DiskSpaceFinder setup stand-in for version {0}: nothing is installed.", Assembly.GetExecutingAssembly().GetName().Version);
            return 0;
        }
    }
}
