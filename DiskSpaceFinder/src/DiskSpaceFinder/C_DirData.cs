/*
 * Carries the start folder, folder pattern, file mask and scan mode as one object, because
 * RunWorkerAsync passes a single argument to DoWork.
 */
using System.IO;

namespace DiskSpaceFinder
{
  public   class C_DirData
    {
        private DirectoryInfo    _dir   = null;
        private string _searchPatern = null;
        private string _fileMask = null;
        /// <summary>
        /// The constructor always replaces this default; only ScanMode can change after
        /// construction.
        /// </summary>
        private C_DirFinder.ScanModeEnum _scanMode = C_DirFinder.ScanModeEnum.OnlyDataFolders;

        public C_DirData(DirectoryInfo dir, string searchPatern, string fileMask, C_DirFinder.ScanModeEnum scanMode) {
            _dir = dir;
            _searchPatern = searchPatern;
            _fileMask = fileMask;
            _scanMode = scanMode;
        }

        public C_DirFinder.ScanModeEnum ScanMode {
            get { return _scanMode; }
            set { _scanMode = value; }
        }
        public DirectoryInfo Dir {
            get { return _dir; }
        }

        public string SearchPatern {
            get { return _searchPatern; }
        }
 
        public string FileMask {
            get { return _fileMask; }
        }

    }
}
