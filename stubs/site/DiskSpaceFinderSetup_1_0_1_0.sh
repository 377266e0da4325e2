#!/bin/sh
# Stand-in for the setup of DiskSpaceFinder 1.0.1.0: it installs nothing.
echo "DiskSpaceFinderSetup_1_0_1_0.sh: stand-in for the setup of version 1.0.1.0; nothing is installed."
