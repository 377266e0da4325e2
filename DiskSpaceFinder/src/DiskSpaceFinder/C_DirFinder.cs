/*
 * Walks a folder tree, either on the calling thread or on a BackgroundWorker, building a C_DirInfo
 * node for each allowed folder, with subtree totals and a per-extension breakdown. GetDirectories
 * recurses depth-first, merges each finished child into its parent, then counts the folder's own
 * files through GetFiles. Next to the per-node totals, the instance keeps scan-wide counters that
 * ClearData resets at every start and that both events report. Cancel sets a flag checked on every
 * loop pass and also asks the worker to cancel.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace DiskSpaceFinder
{
  public   class C_DirFinder
   {
      public delegate   void DirCompleted(object sender, C_DirFinder.C_FolderEventArgs args);
      public delegate   void DirChanged(object sender, C_DirFinder.C_FolderEventArgs args);
      private BackgroundWorker _backGroundWorker = new BackgroundWorker();
      /// <summary>
      /// Set true by GrabDirAsyn and cleared only after the OnCompleted handlers return; GrabDir
      /// leaves it unchanged.
      /// </summary>
      private bool _isBusy = false;
      /// <summary>
      /// Scan-wide totals; _folderCount counts folders below the start folder but not the start
      /// folder, and _size sums file lengths only.
      /// </summary>
      private long _folderCount = 0;
      private long _filesCount = 0;
      private long _size = 0;
      private bool _cancel = false;

      public event DirCompleted OnCompleted = null;
      public event DirChanged OnFolder = null;

      /// <summary>
      /// Event payload: the finished node plus the scan-wide counters at the moment the event is
      /// raised; the finder passes Percent 0 for progress and 100 for completion.
      /// </summary>
      public class C_FolderEventArgs : EventArgs {
         private C_DirInfo _dirInfo = null;
         private long _filesCount = 0;
         private long _dirCount = 0;
         private long _size = 0;
         private int _percent = 0;

         public C_FolderEventArgs(C_DirInfo dirInfo, long dirCount, long filesCount, long size, int percent) {
            _dirInfo = dirInfo;
            _dirCount = dirCount;
            _filesCount = filesCount;
            _size = size;
            _percent = percent;
         }


         public int Percent {
            get { return _percent; }
         }

         public C_DirInfo DirInfo {
            get { return _dirInfo; }
         }

         public long FilesCount {
            get { return _filesCount; }
         }

         public long DirCount {
            get { return _dirCount; }  
         }

         public long Size {
             get { return _size; }
         }
      }

      public C_DirFinder() {
         _backGroundWorker.WorkerReportsProgress = true;
         _backGroundWorker.WorkerSupportsCancellation = true;
         _backGroundWorker.DoWork += new DoWorkEventHandler(_backGroundWorker_DoWork);
         _backGroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backGroundWorker_ProgressChanged);
         _backGroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backGroundWorker_RunWorkerCompleted);
      }

      /// <summary>
      /// Result is null after a cancelled scan, because DoWork then leaves it unset, so OnCompleted
      /// handlers must accept a null DirInfo.
      /// </summary>
      void _backGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
         C_DirInfo result = e.Result as C_DirInfo;
        
         if (OnCompleted != null) {
             C_FolderEventArgs args = new C_FolderEventArgs(result, _folderCount, _filesCount, _size, 100);
             OnCompleted(sender, args);
         }
               

         IsBusy = false;
      }

      /// <summary>
      /// Raised once for each folder after its subtree and files are done, so nodes arrive children
      /// first and the root last; the counters are read when the handler runs and may already
      /// include later folders.
      /// </summary>
      void _backGroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
         C_DirInfo result = e.UserState as C_DirInfo;

         if (OnFolder != null) {
            C_FolderEventArgs args = new C_FolderEventArgs(result, _folderCount, _filesCount, _size, 0);
            OnFolder(sender, args);
         }  
      }

      /// <summary>
      /// The root's Name is replaced by the full path so FullPath on any descendant comes out
      /// absolute; when cancellation is pending the partial tree is discarded.
      /// </summary>
      void _backGroundWorker_DoWork(object sender, DoWorkEventArgs e) {
         C_DirData dirData = e.Argument as C_DirData;
         C_DirInfo result = new C_DirInfo(null, dirData.Dir);
         result.Name = dirData.Dir.FullName;
         GetDirectories(result, dirData.Dir, dirData.SearchPatern, dirData.FileMask, dirData.ScanMode);
         if (!_backGroundWorker.CancellationPending) {
            e.Result = result;
         }
      }

      public bool IsBusy {
         get { return _isBusy; }
         set { _isBusy = value; }
      }

      /// <summary>
      /// The flag stops both loops on their next pass; CancelAsync is requested only while the
      /// worker runs.
      /// </summary>
      public void Cancel() { 
         _cancel = true;
         if (_backGroundWorker.IsBusy)
            _backGroundWorker.CancelAsync();
      }

      /// <summary>
      /// Runs the same recursion on the calling thread; the root keeps its short folder name, so
      /// FullPath of its nodes starts from that name.
      /// </summary>
      public   C_DirInfo GrabDir(string path, ScanModeEnum scanMode, string searchPatern = "*", string fileMask = "*.*") {
          _cancel = false;
          ClearData();

          DirectoryInfo di = new DirectoryInfo(path);
          C_DirInfo result = new C_DirInfo(null, di);
            GetDirectories(result, di, searchPatern, fileMask, scanMode);
            return result;
      }
      private void ClearData() {
         _filesCount = 0;
         _folderCount = 0;
         _size = 0;
      }
      /// <summary>
      /// The optional parameters come in the order fileMask, searchPatern, the reverse of GrabDir;
      /// calling this while the worker is still busy makes RunWorkerAsync throw.
      /// </summary>
      public void GrabDirAsyn(string path, ScanModeEnum scanMode, string fileMask = "*.*", string searchPatern = "*") {
            _cancel = false;
            IsBusy = true;
            ClearData();
            DirectoryInfo di = new DirectoryInfo(path);
            C_DirData dirData = new C_DirData(di, searchPatern, fileMask, scanMode);
            _backGroundWorker.RunWorkerAsync(dirData);
      } 

      /// <summary>
      /// True only when the path is under none of the folders the mode excludes: OnlyDataFolders
      /// also excludes Start Menu, Favorites and Desktop; NoSystemNoProgramsFolders excludes system
      /// and program folders; NoSystemFolder excludes only System; AllFiles excludes nothing; any
      /// other value is refused. The non-short-circuit &amp; evaluates every check.
      /// </summary>
      public   static bool IsAllowedFolder(ScanModeEnum scanMode, string path) {
         bool allowed = false;

         switch (scanMode) {
            case ScanModeEnum.OnlyDataFolders:
                    if (!IsInSpecialFolder(path, Environment.SpecialFolder.System) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.ProgramFiles) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.Programs) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.CommonProgramFiles) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.StartMenu) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.Favorites) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.Desktop) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.DesktopDirectory)
                        )
                        allowed = true;
                  break;
            case ScanModeEnum.NoSystemNoProgramsFolders:
                    if (!IsInSpecialFolder(path, Environment.SpecialFolder.System) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.ProgramFiles) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.Programs) &
                        !IsInSpecialFolder(path, Environment.SpecialFolder.CommonProgramFiles)
                       )
                        allowed = true;
               break;

            case ScanModeEnum.NoSystemFolder:
                    if (!IsInSpecialFolder(path, Environment.SpecialFolder.System))
                        allowed = true;
                    break;

            case ScanModeEnum.AllFiles:
               allowed = true;
               break;


         }
         return allowed;
      }

      /// <summary>
      /// Case-insensitive prefix test; with System at C:\Windows\system32, the path
      /// C:\Windows\System32\drivers matches. A special folder path that is null or shorter than
      /// four characters, such as a drive root like C:\, never matches.
      /// </summary>
      private static bool IsInSpecialFolder(string path, Environment.SpecialFolder specialFolder) {
          string folderPath = Environment.GetFolderPath(specialFolder);
            if (folderPath != null && folderPath.Length >= 4)
                return (path.StartsWith(folderPath, StringComparison.CurrentCultureIgnoreCase));
            else
                return false;
      }

      public enum ScanModeEnum { 
       OnlyDataFolders = 0,
       NoSystemNoProgramsFolders,
       NoSystemFolder,
       AllFiles
      }
      /// <summary>
      /// The folder itself is tested first, then each allowed child is built, recursed into and
      /// merged; the folder's own files are counted and the node is reported only after all
      /// children. A child that fails, for example on a duplicate name key, is skipped by the inner
      /// catch, and a failure listing the children still lets this folder's files be collected.
      /// </summary>
      public  void GetDirectories(C_DirInfo result, DirectoryInfo dir, string searchPatern, string fileMask, ScanModeEnum scanMode) { 
         try {

            if (!IsAllowedFolder(scanMode, dir.FullName)) return;
            DirectoryInfo[] dirs = dir.GetDirectories(searchPatern, SearchOption.TopDirectoryOnly);
            for (int i = 0; i < dirs.Length; i++) {
               try {
                  if (_cancel) return;
                  DirectoryInfo di = dirs[i];
                  if (!IsAllowedFolder(scanMode, di.FullName))
                     continue;
                  _folderCount++;
                  // The child is counted here and its descendants are added after its recursion,
                  // so FoldersCount covers every allowed folder below this one.
                  result.FoldersCount++;
                  C_DirInfo newDir = new C_DirInfo(result, di);

                  result.SubDir.Add(di.Name, newDir);
                  GetDirectories(newDir, di, searchPatern, fileMask, scanMode);
                  result.FoldersCount += newDir.FoldersCount;
                  result.FilesCount += newDir.FilesCount;
                  result.Size += newDir.Size;
                  // Keys are lower-case extensions as in GetFiles, while FileExtension returns
                  // upper case, hence the ToLower. A copied entry carries the size but starts its
                  // count at zero, so the count is added in both branches: child .txt with 3 files
                  // and 300 bytes merged into parent .txt with 1 file and 50 bytes gives 4 files
                  // and 350 bytes.
                  foreach (C_FileTypeInfo ft in newDir.FileTypes.Values) {
                     C_FileTypeInfo ftFound = null;
                     try {
                        string ext = ft.FileExtension;
                        if (ext == null) ext = "";
                        ext = ext.ToLower();
                        
                        if (result.FileTypes.ContainsKey(ext)) {
                           ftFound = result.FileTypes[ext];
                           ftFound.Size += ft.Size;
                        }
                        else {
                           ftFound = new C_FileTypeInfo(ft);
                           result.FileTypes[ext] = ftFound;
                        }

                        ftFound.FilesCount += ft.FilesCount;
                     }
                     catch {
                     }

                  }
                     // Only the worker's cancellation breaks here; the Cancel flag instead returns
                     // at the top of the next pass, which also skips this node's files and
                     // progress report.
                     if (_backGroundWorker.CancellationPending) {
                     break;
                  }
               }
               catch {
               }
            }
         }
         catch { 

         }

         if (!_backGroundWorker.CancellationPending) {
                GetFiles(result, dir, fileMask, scanMode);
         }

         _backGroundWorker.ReportProgress(0, result);
      }

      /// <summary>
      /// Counts only existing files directly in the folder that match fileMask. A new extension
      /// entry takes the first file's size and its count becomes 1; a later file of that extension
      /// adds its length and 1. Example: a.TXT of 100 bytes and b.txt of 50 bytes give key .txt
      /// with 150 bytes and 2 files.
      /// </summary>
      public   void GetFiles(C_DirInfo result, DirectoryInfo dir, string fileMask, ScanModeEnum scanMode) { 
         try {
          
            if (!IsAllowedFolder(scanMode, dir.FullName)) return;

            FileInfo[] files = dir.GetFiles(fileMask, SearchOption.TopDirectoryOnly);
            for (int i = 0; i < files.Length; i++) {
               try {
                  if (_cancel) return;
                  FileInfo fi = files[i];
                  if (fi.Exists) {
                     _filesCount++;
                     result.FilesCount++;
                     _size += fi.Length;
                     result.Size += fi.Length;
                    
                     string ext = fi.Extension;
                     if (ext == null) ext = "";
                     ext = ext.ToLower();
                     C_FileTypeInfo ft = null;
                     if (result.FileTypes.ContainsKey(ext)) {
                        ft = result.FileTypes[ext];
                        ft.Size += fi.Length;
                     }
                     else {
                        ft = new C_FileTypeInfo(result, fi);
                        result.FileTypes[ext] = ft;
                     }
                     ft.FilesCount++;

                  }
               }
               catch {
               }
            }
         }
         catch { 
         }
      }


   }
}
