/*
 * Scans a folder tree in the background with C_DirFinder, then shows either the scanned folder's
 * subfolders or its file extensions in a grid. For the selected row it lists the files at or above
 * a size limit in a third grid, and can recycle, delete, copy or move the selected files or
 * folders. GrabFolder clears the bound tables and starts the scan, and the scanner's OnCompleted
 * handler stores the result and calls ShowInfo, which fills the grid for the active tab. A folder
 * selection reaches ShowFolderFiles through timerShowFiles, and an extension selection reaches
 * FindFilesAsyn; both hand a C_FilesData to backgroundWorkerFiles. The worker walks the
 * directories and builds a DataTable, which ShowFiles binds when the run completes. The fields
 * _cancel, _isBusy, _showFilesEnabled and _pathFiles coordinate these runs, so a new request
 * either waits in _pathFiles or cancels the current run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;


namespace DiskSpaceFinder
{
    public partial class C_DiskInfoControl : UserControl
    {
        /// <summary>
        /// Signature of OnFilePosChanged; the args carry the full path of the file row that became
        /// current in the files grid.
        /// </summary>
        public delegate void C_FilePosHandler(object sender, C_DiskInfoControl.C_FilePosArg args);

        #region members
        /// <summary>
        /// Performs the tree scan; the constructor subscribes to its OnFolder and OnCompleted
        /// events, and the Cancel setter stops it.
        /// </summary>
        private C_DirFinder _dirFinder = new C_DirFinder();
        /// <summary>
        /// Set through RootPath; DoCommand also uses it as the folder of a row when the row yields
        /// a null Folder value.
        /// </summary>
        private string _rootPath = null;
        /// <summary>
        /// The same field backs both FileMask and SearchPatern, and GrabFolder overwrites it.
        /// ShowFolderFiles appends it to the selected folder path, so "*.*" lists every file.
        /// </summary>
        private string _fileMask = "*.*";
        /// <summary>
        /// Result of the last completed scan; RootPath searches it and leaves it untouched.
        /// </summary>
        private C_DirInfo _rootInfo = null;
        /// <summary>
        /// Folder whose contents the grids show; it is null from GrabFolder until the scan
        /// completes, and FindFolder can also set it to null.
        /// </summary>
        private C_DirInfo _currentFolder = null;
        /// <summary>
        /// Gate for the file search. ShowInfo clears it while it rebinds the grids, so position
        /// changes raised by the rebinding start no search; ShowFolders and ShowFileTypes set it
        /// again after filling their grid.
        /// </summary>
        private bool _showFilesEnabled = false;
        /// <summary>
        /// Search path that was requested while a search was running; RunWorkerCompleted starts it
        /// and then clears it.
        /// </summary>
        private string _pathFiles = null;
        /// <summary>
        /// Default format strings with two arguments; the constructor replaces all three with
        /// resource strings.
        /// </summary>
        private string _showFileFormat = "{0} {1}";
        private string _showFolderFormat = "{0} {1}";
        private string _showExtensionFormat = "{0} {1}";
        /// <summary>
        /// Checked by ShowFolders, ShowFileTypeFiles, ShowFolderFiles, MakeTableFiles and
        /// RunWorkerCompleted; set only through Cancel or by GrabFolder.
        /// </summary>
        private bool _cancel = false;
        /// <summary>
        /// Raised by ShowFolderFiles before it starts the worker and cleared by RunWorkerCompleted;
        /// FindFilesAsyn defers its request while the flag is set.
        /// </summary>
        private bool _isBusy = false;
        /// <summary>
        /// Key values saved from the grid whose column header was clicked; RestoreGridPosition
        /// reselects the row holding them after a rebind.
        /// </summary>
        private object _findObject = null;
        private object _findSubObject = null;
        /// <summary>
        /// Passed to C_DirFinder.IsAllowedFolder, which decides the folders the recursive GetFiles
        /// may enter.
        /// </summary>
        private C_DirFinder.ScanModeEnum _scanMode = C_DirFinder.ScanModeEnum.OnlyDataFolders;

        #endregion
        #region costructor

        /// <summary>
        /// Builds the designer controls, wires the scanner events and loads the display formats. An
        /// exception is only shown, so the control is still returned, possibly without handlers or
        /// formats.
        /// </summary>
        public C_DiskInfoControl()
        {
            try
            {
                InitializeComponent();

                // Scanner progress updates labelScaned, and completion installs the result and
                // re-enables the control.
                _dirFinder.OnFolder += new C_DirFinder.DirChanged(_dirFinder_OnFolder);
                _dirFinder.OnCompleted += new C_DirFinder.DirCompleted(_dirFinder_OnCompleted);

                // These resource formats are the ones ShowFolders, ShowFileTypes and
                // ProgressChanged pass to string.Format.
                _showFileFormat = Properties.Resources.ShowFileFormat;
                _showFolderFormat = Properties.Resources.ShowFolderFormat;
                _showExtensionFormat = Properties.Resources.ShowExtensionFormat;

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }


        #endregion
        #region properties

        /// <summary>
        /// Read-only; only the scan completion, GrabFolder and the RootPath setter change it.
        /// </summary>
        public C_DirInfo CurrentFolder
        {
            get { return _currentFolder; }
        }

        /// <summary>
        /// Public so a host can see, or set, whether a file search started by ShowFolderFiles is
        /// still running.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; }
        }

        /// <summary>
        /// Exposes the scanner the control owns, so a host can subscribe to it or call into it
        /// directly.
        /// </summary>
        public C_DirFinder DirFinder
        {
            get { return _dirFinder; }
        }
        #endregion

        #region events
        /// <summary>
        /// before the first copy/move/delete of a command and before opening a file/folder
        /// </summary>
        public event EventHandler<C_DiskInfoControl.C_BeforeCommand> OnCommandCounter;

        /// <summary>
        /// Raised once per DoCommand, after the target folder is chosen and before any confirmation
        /// dialog; DoCommand does not read its Cancel value.
        /// </summary>
        public event EventHandler<C_DiskInfoControl.C_BeforeCommand> OnBeforeCommand;

        /// <summary>
        /// Raised after the row loop. CommandDone is true if any recycle, delete or move ran, and
        /// Cancel is true if no row was confirmed with Yes.
        /// </summary>
        public event EventHandler<C_DiskInfoControl.C_BeforeCommand> OnAfterCommand;

        /// <summary>
        /// Raised from bindingSourceFiles_CurrentChanged with the binding source as sender.
        /// </summary>
        public event C_FilePosHandler OnFilePosChanged;

        /// <summary>
        /// Raised by ShowFolderFiles before it reads _fileMask, so a handler can set FileMask for
        /// that search.
        /// </summary>
        public event EventHandler OnGetFileMask;

        /// <summary>
        /// Forwards the grid sender and the cell arguments unchanged.
        /// </summary>
        public event EventHandler OnFileDoubleClick;

        #endregion

        #region properties

        /// <summary>
        /// Setting true stops the scanner and asks the file worker to cancel; setting false only
        /// clears the flag. timerShowFiles_Tick resets it to false before each folder search.
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            // Both running tasks see the change: the scanner through its Cancel call, and the
            // worker through CancellationPending.
            set
            {
                _cancel = value;
                if (_cancel)
                {
                    this.DirFinder.Cancel();
                    this.backgroundWorkerFiles.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Copied into C_FilesData and read by the recursive GetFiles through the field.
        /// </summary>
        public C_DirFinder.ScanModeEnum ScanMode
        {
            get { return _scanMode; }
            set { _scanMode = value; }
        }

        /// <summary>
        /// Shares _fileMask with SearchPatern.
        /// </summary>
        public string FileMask
        {
            get { return _fileMask; }
            set { _fileMask = value; }
        }





        #endregion

        #region ShowTreeView

        /// <summary>
        /// Runs when the scan finishes. It makes the scanned root the current folder, clears the
        /// status text, fills the active grid and re-enables the control that GrabFolder disabled.
        /// </summary>
        private void _dirFinder_OnCompleted(object sender, C_DirFinder.C_FolderEventArgs args)
        {
            _rootInfo = args.DirInfo;
            this._currentFolder = _rootInfo;

            labelScaned.Text = "";
            ShowInfo();
            this.Enabled = true;
        }


        /// <summary>
        /// Starts a new scan. The control stays disabled until _dirFinder_OnCompleted runs, and the
        /// old tables are emptied first so no stale rows remain bound during the scan.
        /// </summary>
        public void GrabFolder(string path, string fileMask, string searchPatern, C_DirFinder.ScanModeEnum scanMode)
        {
            this.Enabled = false;

            this._cancel = false;
            this._currentFolder = null;
            this._fileMask = fileMask;

            // Each binding is cleared in its own try block, so a null or non-table source on one
            // binding does not stop the others from being cleared.
            try
            {
                ((DataTable)bindingSourceFileTypes.DataSource).Clear();
                bindingSourceFileTypes.DataSource = null;
            }
            catch
            {
            }

            try
            {
                ((DataTable)bindingSourceFiles.DataSource).Clear();
                bindingSourceFiles.DataSource = null;
            }
            catch
            {
            }
            try
            {
                ((DataTable)bindingSourceFolders.DataSource).Clear();
                bindingSourceFolders.DataSource = null;
            }
            catch
            {
            }
            // Runs asynchronously; the results arrive through the OnFolder and OnCompleted
            // handlers.
            DirFinder.GrabDirAsyn(path, scanMode, fileMask, searchPatern);
        }

        /// <summary>
        /// Reads and writes the same field as FileMask.
        /// </summary>
        public string SearchPatern
        {
            get { return _fileMask; }
            set { _fileMask = value; }
        }
        #endregion
        #region ShowInfo

        /// <summary>
        /// Unbinds all three grids and then fills only the grid of the selected tab. The files grid
        /// is filled later, by the folder timer or the file-type search.
        /// </summary>
        private void ShowInfo()
        {


            // Closed before the unbinding so that PositionChanged events raised by it cannot start
            // file searches on the old data.
            this._showFilesEnabled = false;
            bindingSourceFolders.DataSource = null;
            bindingSourceFileTypes.DataSource = null;
            dataGridViewFiles.DataSource = null;

            // At most one of these tab checks succeeds, so only the visible grid is rebuilt.
            if (this.tabControlInfo.SelectedTab == tabPageFolders)
                ShowFolders(_currentFolder);

            if (this.tabControlInfo.SelectedTab == tabPageFileExt)
                ShowFileTypes(_currentFolder);




        }



        /// <summary>
        /// Fills the folders grid with one row per subfolder plus a "." row for the folder itself,
        /// bound and sorted by size descending. A cancelled run returns at once with the gate still
        /// closed. Otherwise the gate opens and the timer queues ShowFolderFiles for the selected
        /// row.
        /// </summary>
        private void ShowFolders(C_DirInfo folder)
        {
            if (_cancel) return;
            try
            {
                this.dataGridViewFolders.SuspendLayout();
                // Column names match the DataPropertyName values of the designer columns, which is
                // what binds each value to its column.
                DataTable tabFolders = new DataTable();
                tabFolders.Columns.Add("Name");
                tabFolders.Columns.Add("Size", typeof(Int64));
                tabFolders.Columns.Add("Folders", typeof(Int64));
                tabFolders.Columns.Add("Files", typeof(Int64));
                tabFolders.Columns.Add("Date", typeof(DateTime));

                // A null folder, for example after FindFolder found no match, leaves the table
                // empty, so the grid still binds with no rows.
                if (folder != null)
                {
                    foreach (C_DirInfo subDir in folder.SubDir.Values)
                    {

                        // Shows each subfolder in the status label while the table is built.
                        labelScaned.Text = string.Format(_showFolderFormat, subDir.Name, subDir.Size, subDir.Size, subDir.Date);

                        DataRow subDirRow = CreateDirRow(subDir, tabFolders);
                        tabFolders.Rows.Add(subDirRow);
                    }


                    // The "." row lets the user act on the current folder itself. ShowFolderFiles
                    // appends the name, so "C:\Data" with "." searches "C:\Data\.", and DoCommand
                    // maps "." back to the folder path.
                    DataRow rootDirRow = CreateDirRow(folder, tabFolders);

                    // The lowercase key still finds the "Name" column, because the
                    // DataColumnCollection lookup ignores case when only one column matches.
                    rootDirRow["name"] = ".";
                    tabFolders.Rows.Add(rootDirRow);

                }

                bindingSourceFolders.DataSource = tabFolders;
                dataGridViewFolders.AutoGenerateColumns = false;
                dataGridViewFolders.DataSource = bindingSourceFolders;


                // Index 1 is the Size column, so the largest folders come first.
                dataGridViewFolders.Sort(dataGridViewFolders.Columns[1], System.ComponentModel.ListSortDirection.Descending);

                // The format groups thousands and shows no decimals.
                dataGridViewFolders.Columns[1].DefaultCellStyle.Format = "0,#.";
                dataGridViewFolders.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dataGridViewFolders.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dataGridViewFolders.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;



            }
            catch (Exception)
            {
            }
            finally
            {
                this.dataGridViewFolders.ResumeLayout();
            }

            // Reached even when building the table failed, so folder selections can start file
            // searches afterwards.
            _showFilesEnabled = true;
            labelScaned.Text = null;


            // The timer interval is 1 ms, so the tick runs on the UI thread after the current
            // binding events have finished, and ShowFolderFiles reads the settled binding
            // position.
            this.timerShowFiles.Enabled = true;

        }

        /// <summary>
        /// Creates a row with the table's schema but does not add it; the caller adds it, after
        /// changing the name for the "." row.
        /// </summary>
        private static DataRow CreateDirRow(C_DirInfo dirInfo, DataTable tab)
        {
            DataRow subDirRow = tab.NewRow();
            subDirRow["Name"] = dirInfo.Name;
            subDirRow["Size"] = dirInfo.Size;
            subDirRow["Folders"] = dirInfo.FoldersCount;
            subDirRow["Files"] = dirInfo.FilesCount;
            subDirRow["Date"] = dirInfo.Date;
            return subDirRow;
        }

        /// <summary>
        /// Fills the extensions grid from the folder's FileTypes, sorted by size descending, then
        /// opens the gate and lists the files of the current extension row directly, without the
        /// timer.
        /// </summary>
        private void ShowFileTypes(C_DirInfo folder)
        {
            try
            {
                this.dataGridViewFileExt.SuspendLayout();

                DataTable tab = new DataTable("FileType");
                tab.Columns.Add("Name");
                tab.Columns.Add("Size", typeof(Int64));
                tab.Columns.Add("Files", typeof(Int64));
                if (folder != null)
                    foreach (C_FileTypeInfo extInfo in folder.FileTypes.Values)
                    {
                        // The third argument is the share of the folder size; Math.Max keeps an
                        // empty folder from dividing by zero. For example, 250 bytes of 1000 gives
                        // 250*100/1000 = 25.
                        labelScaned.Text = string.Format(_showExtensionFormat, extInfo.FileExtension, extInfo.FilesCount, extInfo.Size * 100 / Math.Max(folder.Size, 1), extInfo.Size);

                        DataRow row = tab.NewRow();
                        row["Name"] = extInfo.FileExtension;
                        row["Size"] = extInfo.Size;
                        row["Files"] = extInfo.FilesCount;


                        tab.Rows.Add(row);
                    }

                labelScaned.Text = null;
                bindingSourceFileTypes.DataSource = tab;
                dataGridViewFileExt.AutoGenerateColumns = false;
                dataGridViewFileExt.DataSource = bindingSourceFileTypes;

                // Index 1 is Size, so the extensions taking the most space come first.
                dataGridViewFileExt.Sort(dataGridViewFileExt.Columns[1], System.ComponentModel.ListSortDirection.Descending);

                dataGridViewFileExt.Columns[1].DefaultCellStyle.Format = "0,#.";
                dataGridViewFileExt.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dataGridViewFileExt.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;


            }
            catch
            {
            }
            finally
            {
                this.dataGridViewFileExt.ResumeLayout();
            }

            _showFilesEnabled = true;

            // Lists the files for whatever row became current after the sort.
            ShowFileTypeFiles();

        }


        private void ShowTreeView(C_DirFinder.C_FolderEventArgs args)
        {
        }

        #endregion
        #region public methods

        /// <summary>
        /// Before any scan the setter only stores the path. After a scan it moves the current
        /// folder to the matching node of the scanned tree and redraws; a path outside the tree
        /// gives a null folder and empty grids.
        /// </summary>
        public string RootPath
        {
            get { return _rootPath; }
            set
            {
                this._rootPath = value;
                if (_rootInfo != null)
                {
                    this._currentFolder = FindFolder("", _rootInfo, _rootPath);
                    this.ShowInfo();
                }
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Walks the scanned tree's SubDir dictionaries, one search path segment at a time,
        /// starting after the root's own segments. Example: root FullPath "C:\Data" splits into 2
        /// parts, and search "C:\Data\A\B" splits into 4, so the walk takes SubDir["A"] and then
        /// SubDir["B"]. It returns the root only when searchPath equals the root's Name exactly; a
        /// path with no more segments than the root returns null.
        /// </summary>
        private C_DirInfo FindFolder(string parentPath, C_DirInfo rootInfo, string searchPath)
        {

            C_DirInfo dirInfo = null;

            string name = rootInfo.Name;
            if (!string.IsNullOrEmpty(parentPath))
                name = parentPath;

            if (searchPath == rootInfo.Name)
                return (rootInfo);


            // Leading separators are trimmed, so "/home/x" splits into "home" and "x", which
            // matches the RemoveEmptyEntries split of the root path.
            string[] parts = searchPath.TrimStart(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
            bool found = false;
            C_DirInfo folder = rootInfo;
            string[] rootParts = rootInfo.FullPath.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            int partIndex = rootParts.Length;

            while (partIndex < parts.Length)
            {
                try
                {
                    // The dictionary indexer throws on a missing name, which ends the walk with
                    // null.
                    folder = folder.SubDir[parts[partIndex]];
                }
                catch
                {
                    return (null);
                }

                // Set only when the last segment has been reached, so a walk that stops early
                // never returns a partial match.
                if (partIndex == parts.Length - 1)
                    found = true;

                partIndex++;
            }

            if (found)
                dirInfo = folder;




            return (dirInfo);
        }

        #endregion
        #region DirFinder events

        /// <summary>
        /// on each folder
        /// </summary>
        private void _dirFinder_OnFolder(object sender, C_DirFinder.C_FolderEventArgs args)
        {
            // Shows live scan counters on the label; this runs for each folder the scanner
            // reports.
            labelScaned.Text = string.Format(Properties.Resources.ScanFormat, args.DirCount, args.FilesCount, args.Size, args.DirInfo.Name);
        }



        #endregion
        private void tabControlInfo_Selected(object sender, TabControlEventArgs e)
        {



        }


        /// <summary>
        /// Changing tabs rebuilds the grid for the newly selected tab from the current folder.
        /// </summary>
        private void tabControlInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowInfo();
        }





        private void listViewExtensions_SelectedIndexChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Each change of the selected extension row starts a file search for that extension.
        /// </summary>
        private void bindingSourceFileTypes_PositionChanged(object sender, EventArgs e)
        {
            this.ShowFileTypeFiles();

        }


        #region ShowFileTypeFiles


        /// <summary>
        /// Builds a recursive search path from the current folder and the selected extension and
        /// passes it to FindFilesAsyn. Example: "C:\Data" with ".log" gives "C:\Data\*.log"; an
        /// empty extension gives the mask "*.". The single | evaluates both operands, and either
        /// one ends the method.
        /// </summary>
        private void ShowFileTypeFiles()
        {
            if (_cancel | !this._showFilesEnabled)
                return;

            DataRowView row = bindingSourceFileTypes.Current as DataRowView;
            if (row != null)
            {
                if (this.CurrentFolder != null)
                {
                    //files extension
                    try
                    {
                        string rootFolder = this.CurrentFolder.FullPath;
                        string ext = Global_Fun.GetFieldValueString(row, "Name");
                        if (string.IsNullOrEmpty(ext))
                            ext = ".";
                        string extMask = "*" + ext;
                        string filesPath = rootFolder + Path.DirectorySeparatorChar + extMask;


                        FindFilesAsyn(filesPath, _scanMode);


                    }
                    catch
                    {
                    }
                }
            }


        }


        /// <summary>
        /// Starts the file worker on filesPath unless a search is already running, in which case
        /// the path is stored in _pathFiles and RunWorkerCompleted starts it; a later request
        /// replaces an earlier pending one. This path never sets IsBusy itself.
        /// </summary>
        private void FindFilesAsyn(string filesPath, C_DirFinder.ScanModeEnum scanMode)
        {

            if (IsBusy)
            {

                _pathFiles = filesPath;
                return;
            }

            Cursor = Cursors.WaitCursor;
            // Stores the size limit in the user settings each time a search starts.
            C_Functions.SetUserValue("FileSizeLimit", this.numericUpDownFileSizeLimit.Value);
            // The decimal limit is cast to long, so any fraction is dropped.
            C_FilesData fileData = new C_FilesData(filesPath, (long)this.numericUpDownFileSizeLimit.Value, scanMode);
            if (!this.backgroundWorkerFiles.IsBusy)
                this.backgroundWorkerFiles.RunWorkerAsync(fileData);
            else
                _pathFiles = filesPath;






        }



        /// <summary>
        /// Splits a combined path into folder and pattern; "C:\Data\*.log" becomes folder "C:\Data"
        /// and pattern "*.log".
        /// </summary>
        public List<FileInfo> GetFiles(string path, C_DirFinder.ScanModeEnum scanMode)
        {
            string searchPatern = Path.GetFileName(path);
            string folderPath = Path.GetDirectoryName(path);
            return GetFiles(folderPath, searchPatern, scanMode);
        }

        /// <summary>
        /// Returns an empty list when scanMode excludes the folder or when listing throws, so the
        /// caller always gets a list.
        /// </summary>
        private List<FileInfo> GetFiles(string path, string searchPatern, C_DirFinder.ScanModeEnum scanMode)
        {
            List<FileInfo> list = new List<FileInfo>();
            try
            {
                if (!C_DirFinder.IsAllowedFolder(scanMode, path)) return (list);
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                GetFiles(list, dirInfo, searchPatern);
            }
            catch
            {
            }
            return (list);
        }

        /// <summary>
        /// Recursive walk on the worker thread. For each directory it checks that the folder is
        /// allowed and that no cancellation is pending, adds the matching files and reports
        /// progress, then descends into the subdirectories. A failure listing one folder's files
        /// skips only those files; a failure listing subdirectories ends that branch.
        /// </summary>
        private void GetFiles(List<FileInfo> files, DirectoryInfo dirInfo, string searchPatern)
        {
            try
            {
                FileInfo[] dirFiles = null;

                try
                {
                    // Uses the field _scanMode, not the mode stored in the C_FilesData.
                    if (!C_DirFinder.IsAllowedFolder(this._scanMode, dirInfo.FullName))
                    {
                        return;
                    }

                    // Checked before each folder's files and before each subfolder, so a
                    // cancellation stops the walk within one folder.
                    if (this.backgroundWorkerFiles.CancellationPending)
                        return;
                    //files
                    dirFiles = Path.DirectorySeparatorChar == '\\' ? dirInfo.GetFiles(searchPatern) : Array.FindAll(dirInfo.GetFiles(), f => IsMaskMatch(f.Name, searchPatern));
                    // With a backslash separator the file system matches the pattern; otherwise
                    // every file is listed and filtered through IsMaskMatch, so masks match
                    // case-insensitively on both. The info passes position 0, so its Percent is
                    // always 0 here.
                    C_FilesInfo info = new C_FilesInfo(dirInfo.FullName, dirFiles.Length, 0);
                    // The C_FilesInfo user state makes ProgressChanged show the folder name and
                    // file count instead of moving the bar.
                    this.backgroundWorkerFiles.ReportProgress((int)info.Percent, info);



                    files.AddRange(dirFiles);
                }
                catch
                {
                }
                //folders
                DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
                foreach (DirectoryInfo subDirInfo in dirInfos)
                {

                    if (this.backgroundWorkerFiles.CancellationPending)
                        return;

                    this.GetFiles(files, subDirInfo, searchPatern);
                }

            }
            catch
            {
            }
        }


        #endregion




        /// <summary>
        /// Runs on a pool thread; the table that DoGetFiles puts in the Result reaches
        /// RunWorkerCompleted.
        /// </summary>
        private void backgroundWorkerFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            this.DoGetFiles(sender, e);

        }

        /// <summary>
        /// Runs on the UI thread when the worker ends. Unless cancelled it binds the result table.
        /// The finally block always clears the busy state, starts any pending search and restores
        /// the cursor.
        /// </summary>
        private void backgroundWorkerFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                if (!_cancel)
                {

                    labelScaned.Text = Properties.Resources.PleaseWait;
                    progressBarCommand.Visible = false;
                    // Lets the label and the hidden bar repaint before binding what may be a large
                    // table.
                    Application.DoEvents();
                    System.Data.DataTable filesTab = e.Result as System.Data.DataTable;
                    ShowFiles(filesTab);

                }

                
            }
            catch
            {
            }
            finally
            {

                this.progressBarCommand.Visible = false;
                this.IsBusy = false;
                // A pending search starts only when not cancelled. The worker is no longer busy at
                // this point, so FindFilesAsyn starts a new run.
                if (!this._cancel)
                    if (this._pathFiles != null)
                    {
                        FindFilesAsyn(this._pathFiles, _scanMode);
                        this._pathFiles = null;
                    }
                labelScaned.Text = "";
                this.SetCursor(Cursors.Default);
            }



        }

        /// <summary>
        /// Applies the cursor to the three grids, the control and its parent; a parentless control
        /// makes the last line throw.
        /// </summary>
        private void SetCursor(Cursor cursor)
        {
            dataGridViewFiles.Cursor = cursor;
            dataGridViewFileExt.Cursor = cursor;
            dataGridViewFolders.Cursor = cursor;
            Cursor = cursor;
            this.Parent.Cursor = cursor;
        }

        /// <summary>
        /// Binds the worker's table to the files grid and sorts it by size descending. A failure is
        /// ignored, leaving the grid as far as the binding got.
        /// </summary>
        private void ShowFiles(DataTable tab)
        {
            try
            {
                labelScaned.Text = Properties.Resources.PleaseWait;

                dataGridViewFiles.SuspendLayout();


                this.dataGridViewFiles.AutoGenerateColumns = false;
                bindingSourceFiles.DataSource = tab;
                dataGridViewFiles.DataSource = bindingSourceFiles;

                // The binding source is the grid's data source itself, so no member name is
                // needed.
                this.dataGridViewFiles.DataMember = null;
                // Column 2 is ColumnFileSize in the designer order Name, Type, Size, LastModified,
                // Folder.
                int sizeIndex = 2;
                if (this.dataGridViewFiles.Columns.Count > sizeIndex)
                {

                    dataGridViewFiles.Sort(dataGridViewFiles.Columns[sizeIndex], System.ComponentModel.ListSortDirection.Descending);
                    dataGridViewFiles.Columns[sizeIndex].DefaultCellStyle.Format = "0,#.";
                    dataGridViewFiles.Columns[sizeIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                }

                labelScaned.Text = "";

            }
            catch
            {
            }
            finally
            {
                try
                {

                    this.dataGridViewFiles.ResumeLayout();
                }
                catch
                {
                }
            }

        }


        /// <summary>
        /// Runs on the worker thread. It keeps files whose Length is at or above fileSizeLimit, so
        /// with a limit of 100000 a 99999-byte file is dropped and a 100000-byte file kept. Files
        /// that no longer exist or that throw are skipped, and a cancellation returns the rows
        /// gathered so far.
        /// </summary>
        public DataTable MakeTableFiles(List<FileInfo> files, long fileSizeLimit)
        {
            DataTable tab = new DataTable("Files");
            try
            {
                tab.Columns.Add("Name");
                tab.Columns.Add("Type");
                tab.Columns.Add("Size", typeof(Int64));
                tab.Columns.Add("Folder");
                tab.Columns.Add("LastModified", typeof(DateTime));



                for (int fileIndex = 0; fileIndex < files.Count; fileIndex++)
                {
                    try
                    {
                        FileInfo file = files[fileIndex];
                        if (file.Exists)
                        {
                            if (_cancel | backgroundWorkerFiles.CancellationPending)
                                return tab;

                            // Progress is the share of files examined, without user state, so
                            // ProgressChanged moves the bar. For 200 files at index 50: 100/200*50
                            // = 25.
                            backgroundWorkerFiles.ReportProgress((int)((100f / (float)files.Count) * (float)fileIndex));

                            Int64 size = file.Length;
                            if (size >= fileSizeLimit)
                            {
                                DataRow row = tab.NewRow();
                                row["Name"] = file.Name;
                                row["Type"] = file.Extension;
                                row["Size"] = size;
                                row["Folder"] = file.DirectoryName;
                                row["LastModified"] = file.LastWriteTime;

                                tab.Rows.Add(row);

                            }
                        }
                    }
                    catch
                    {
                    }
                }

            }
            catch
            {
            }
            return tab;
        }






        /// <summary>
        /// Defers the folder file search to the timer instead of searching at once, so it runs
        /// after the binding change has finished.
        /// </summary>
        private void bindingSourceFolders_PositionChanged(object sender, EventArgs e)
        {
            this.timerShowFiles.Enabled = true;




        }




        #region ShowFolderFiles
        /// <summary>
        /// Lists the files of the selected folder row. It raises OnGetFileMask and builds folder,
        /// row name and mask, for example "C:\Data" with "Logs" and "*.*" gives "C:\Data\Logs\*.*".
        /// It then cancels any running worker, pumps messages until it stops, and starts a new run
        /// with IsBusy set.
        /// </summary>
        private void ShowFolderFiles()
        {
            if (_cancel | !this._showFilesEnabled)
                return;

            try
            {
                if (CurrentFolder != null)
                {
                    if (OnGetFileMask != null)
                    {
                        OnGetFileMask(this, new EventArgs());
                    }

                    string folderPath = CurrentFolder.FullPath;
                    string fileMask = _fileMask;
                    DataRowView rowFolder = bindingSourceFolders.Current as DataRowView;
                    if (rowFolder != null)
                    {
                        // Without a current row the search covers the current folder itself.
                        folderPath = CurrentFolder.FullPath + Path.DirectorySeparatorChar + Global_Fun.GetFieldValueString(rowFolder, "Name");
                    }



                    try
                    {
                        // GetFiles and MakeTableFiles poll CancellationPending, so the running
                        // search stops at its next check.
                        this.backgroundWorkerFiles.CancelAsync();
                    }
                    catch
                    {
                    }

                    // Pumps messages so that RunWorkerCompleted, which runs on this UI thread, can
                    // finish. If that handler starts a pending search, the loop keeps waiting for
                    // that run as well.
                    while (this.backgroundWorkerFiles.IsBusy)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                    this.IsBusy = false;

                    if (!IsBusy)
                    {

                        if (backgroundWorkerFiles.IsBusy)
                            backgroundWorkerFiles.CancelAsync();

                        while (IsBusy)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            if (_cancel)
                                return;
                        }

                        if (!backgroundWorkerFiles.IsBusy)
                        {


                            // Set before the run so FindFilesAsyn requests queue behind it;
                            // RunWorkerCompleted clears it.
                            IsBusy = true;
                            C_FilesData fileData = new C_FilesData(folderPath + Path.DirectorySeparatorChar + fileMask, (long)numericUpDownFileSizeLimit.Value, this._scanMode);

                            SetCursor(Cursors.WaitCursor);
                            backgroundWorkerFiles.RunWorkerAsync(fileData);
                        }

                    }
                    else
                    {
                        this._pathFiles = folderPath + Path.DirectorySeparatorChar + fileMask;
                        Cancel = true;
                    }








                }
            }
            catch
            {
            }
        }

        #endregion ShowFolderFiles





        /// <summary>
        /// Matches a file mask as Windows does, ignoring case, where the file system compares names
        /// case-sensitively.
        /// </summary>
        private static bool IsMaskMatch(string name, string mask)
        {
            // "*.*" matches any name at once. Otherwise the mask is escaped, then * becomes .* and
            // ? becomes ., and the pattern is anchored at both ends; "*.log" becomes "^.*\.log$",
            // which matches "A.LOG".
            return mask == "*.*" || System.Text.RegularExpressions.Regex.IsMatch(name, "^" + System.Text.RegularExpressions.Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        #region DoGetFiles
        /// <summary>
        /// Worker body: reads the C_FilesData, lists the files under its path using the control's
        /// _scanMode, and stores the filtered table as the worker result.
        /// </summary>
        private void DoGetFiles(object sender, DoWorkEventArgs e)
        {
            C_FilesData fileData = e.Argument as C_FilesData;
            List<FileInfo> files = this.GetFiles(fileData.Path, this._scanMode);

            e.Result = this.MakeTableFiles(files, fileData.FileSizeLimit);
        }
        #endregion
        private void button1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Moves the selected files grid rows to the recycle bin through DoCommand.
        /// </summary>
        private void buttonMoveToTrash_Click(object sender, EventArgs e)
        {
            this.DoCommand(dataGridViewFiles, CommandEnum.RecycleFile);
        }


        #region DoCommand
        /// <summary>
        /// Runs one command on every selected row of the given grid. Copy and move commands first
        /// ask for a target folder. Each row is then confirmed unless "all" is checked: Cancel
        /// stops the loop, Yes runs the command, and any other answer skips the row. Rows whose
        /// item was removed or moved are collected and removed from the grid in the finally block.
        /// </summary>
        private void DoCommand(DataGridView dataGridView, CommandEnum command)
        {


            List<DataGridViewRow> rowsToDelete = new List<DataGridViewRow>();
            FormConfirm dlg = null;
            try
            {

                bool commandDone = false;
                bool ok = false;

                SetCursor(Cursors.WaitCursor);

                DialogResult dlgRes = DialogResult.None;

                string toFolderPath = null;
                switch (command)
                {
                    case CommandEnum.CopyFile:
                    case CommandEnum.MoveFile:
                    case CommandEnum.CopyDir:
                    case CommandEnum.MoveDir:
                        // The last target folder is remembered in the user settings, with the
                        // Personal folder as default; if it no longer exists, the dialog starts at
                        // its parent.
                        string savedFolder = C_Functions.GetUserValueString("TargetFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                        if (Directory.Exists(savedFolder))
                            folderBrowserDialogSave.SelectedPath = savedFolder;
                        else
                            folderBrowserDialogSave.SelectedPath = Path.GetDirectoryName(savedFolder);

                        dlgRes = folderBrowserDialogSave.ShowDialog();
                        if (dlgRes == DialogResult.OK)
                        {
                            toFolderPath = folderBrowserDialogSave.SelectedPath;
                            C_Functions.SetUserValue("TargetFolder", folderBrowserDialogSave.SelectedPath);
                        }
                        else return;

                        break;
                }

                dlg = new FormConfirm(command);

                if (this.OnBeforeCommand != null)
                {
                    EventHandler<C_BeforeCommand> evt = OnBeforeCommand;
                    if (evt != null)
                    {
                        C_BeforeCommand args = new C_BeforeCommand(command);
                        OnBeforeCommand(this, args);

                    }
                }

                int index = 0;
                bool firstLoop = true;

                // One progress step per selected row.
                this.progressBarCommand.Maximum = dataGridView.SelectedRows.Count;

                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {

                    try
                    {

                        DataRowView file = row.DataBoundItem as DataRowView;



                        // Rows from the folders grid use _rootPath as their folder when
                        // GetFieldValueString yields null for Folder.
                        string folderPath = _rootPath;
                        string fileFolder = Global_Fun.GetFieldValueString(file, "Folder");
                        string fileName = Global_Fun.GetFieldValueString(file, "Name");
                        if ((fileFolder != null))
                        {
                            folderPath = fileFolder;

                        }



                        // Trailing separators are trimmed first, so "C:\" with "a.txt" gives
                        // "C:\a.txt" and not "C:\\a.txt".
                        string filePath = folderPath.TrimEnd(new char[] { Path.DirectorySeparatorChar }) + Path.DirectorySeparatorChar + fileName;
                        // The "." row of the folders grid stands for the folder itself.
                        if (fileName == ".")
                            filePath = folderPath;
                        // Used only by the copy and move commands; for the others toFolderPath is
                        // null.
                        string filePathTo = toFolderPath + Path.DirectorySeparatorChar + fileName;




                        // Once "all" is checked, the dialog is skipped and dlgRes keeps the last
                        // answer, so each later row gets the same choice.
                        if (!dlg.checkBoxAll.Checked)
                        {
                            SetCursor(Cursors.Default);
                            dlg.labelText.Text = filePath;
                            dlg.labelToFolder.Text = filePathTo;
                            dlgRes = dlg.ShowDialog();
                            SetCursor(Cursors.WaitCursor);

                        }

                        //Cancel command
                        if (dlgRes == DialogResult.Cancel)
                        {
                            break;
                        }


                        //Do command
                        else if (dlgRes == DialogResult.Yes)
                        {
                            // The first confirmed row asks OnCommandCounter whether the command
                            // may run at all; a veto returns before any file is touched and skips
                            // OnAfterCommand.
                            if (firstLoop)
                            {
                                //test if allowed
                                if (OnCommandCounter != null)
                                {
                                    C_BeforeCommand args = new C_BeforeCommand(command);
                                    OnCommandCounter(this, args);
                                    if (args.Cancel)
                                    {
                                        return;
                                    }
                                }

                                firstLoop = false;
                            }





                            ok = true;
                            progressBarCommand.Visible = true;
                            // index counts every selected row, skipped ones included, so the value
                            // never passes the Maximum set above.
                            progressBarCommand.Value = index + 1;

                            switch (command)
                            {
                                case CommandEnum.RecycleFile:
                                    C_RecycleBin.DeleteFile(filePath);
                                    rowsToDelete.Add(row);

                                    commandDone = true;
                                    break;

                                case CommandEnum.DeleteFile:
                                    File.Delete(filePath);
                                    rowsToDelete.Add(row);

                                    commandDone = true;
                                    break;


                                case CommandEnum.CopyFile:
                                    // File.Copy without overwrite throws if the target exists; the
                                    // error is shown and the row stays in the grid.
                                    File.Copy(filePath, filePathTo);
                                    break;

                                case CommandEnum.MoveFile:

                                    File.Move(filePath, filePathTo);
                                    rowsToDelete.Add(row);

                                    commandDone = true;
                                    break;

                                case CommandEnum.RecycleDir:

                                    C_RecycleBin.DeleteDirectory(filePath);
                                    rowsToDelete.Add(row);

                                    commandDone = true;
                                    break;
                                case CommandEnum.DeleteDir:

                                    try
                                    {
                                        // A non-recursive delete is tried first. Any exception
                                        // from it leads to the prompt, and Retry deletes the
                                        // folder with all its contents.
                                        Directory.Delete(filePath);
                                        rowsToDelete.Add(row);

                                        commandDone = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        if (MessageBox.Show(Properties.Resources.ErrorNotEmtyFolder, Properties.Resources.ConfirmationTitle, MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                                        {
                                            Directory.Delete(filePath, true);
                                            rowsToDelete.Add(row);

                                            commandDone = true;
                                        }
                                    }
                                    break;

                                case CommandEnum.CopyDir:

                                    // Copied rows stay in the grid because the source still
                                    // exists.
                                    C_CopyDirectory.CopyDirectory(filePath, filePathTo, true);
                                    break;

                                case CommandEnum.MoveDir:

                                    Directory.Move(filePath, filePathTo);
                                    rowsToDelete.Add(row);

                                    commandDone = true;
                                    break;





                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure on one row is shown and the loop continues with the next row.
                        C_Exception.ShowException(ex);

                    }
                    finally
                    {

                    }


                    index++;
                }


                try
                {
                    if (OnAfterCommand != null)
                    {
                        EventHandler<C_BeforeCommand> evt = OnAfterCommand;
                        if (evt != null)
                        {
                            C_BeforeCommand args = new C_BeforeCommand(command);
                            // Reports whether any row's item was removed and whether any row was
                            // confirmed.
                            args.CommandDone = commandDone;
                            args.Cancel = !ok;
                            OnAfterCommand(this, args);
                        }
                    }
                }
                catch
                {
                }
            }
            finally
            {
                try
                {

                    // DeleteGridRows removes the rows on another thread, so this suspend and
                    // resume pair ends before the rows actually leave the grid.
                    dataGridView.SuspendLayout();
                    this.DeleteGridRows(dataGridView, rowsToDelete);
                    dataGridView.ResumeLayout();
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }

                this.progressBarCommand.Visible = false;
                this.SetCursor(Cursors.Default);
                // The confirmation dialog is created once per command and disposed here, even when
                // the command returned early.
                if (dlg != null)
                    dlg.Dispose();
            }
        }

        #endregion


        /// <summary>
        /// Reports the full path, folder plus name, of the files row that became current, when a
        /// handler is attached.
        /// </summary>
        private void bindingSourceFiles_CurrentChanged(object sender, EventArgs e)
        {
            if (OnFilePosChanged != null)
            {
                DataRowView row = bindingSourceFiles.Current as DataRowView;
                C_FilePosArg args = new C_FilePosArg(Global_Fun.GetFieldValueString(row, "Folder") + Path.DirectorySeparatorChar + Global_Fun.GetFieldValueString(row, "Name"));
                this.OnFilePosChanged(sender, args);

            }

        }

        private void buttonMoveTo_Click(object sender, EventArgs e)
        {
            this.DoCommand(this.dataGridViewFiles, CommandEnum.MoveFile);
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            this.DoCommand(this.dataGridViewFiles, CommandEnum.CopyFile);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            this.DoCommand(this.dataGridViewFiles, CommandEnum.DeleteFile);
        }

        /// <summary>
        /// Recycles the selected folders grid rows.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.DoCommand(this.dataGridViewFolders, CommandEnum.RecycleDir);
        }

        /// <summary>
        /// Wired to buttonDeleteFile; deletes the selected folders grid rows, asking before any
        /// recursive delete.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.DoCommand(this.dataGridViewFolders, CommandEnum.DeleteDir);
        }

        /// <summary>
        /// Moves the selected folders grid rows.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            this.DoCommand(this.dataGridViewFolders, CommandEnum.MoveDir);
        }

        /// <summary>
        /// Copies the selected folders grid rows, including their contents.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.DoCommand(this.dataGridViewFolders, CommandEnum.CopyDir);
        }

        /// <summary>
        /// Shows the trial limit message, then opens a web page whose path includes the current
        /// culture's two-letter language code; any failure is ignored.
        /// </summary>
        public static void ShowTrialLimit()
        {
            try
            {
                MessageBox.Show(Properties.Resources.TrialLimit);
                System.Diagnostics.Process.Start("http://www.vendor.example/" + System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName + "/ProductCatalog.aspx");
            }
            catch
            {
            }
        }

        #region enums
        /// <summary>
        /// The file commands act on the files grid and the Dir commands on the folders grid;
        /// OpenFileOrFolder is sent by the open buttons, and ScanFolder is the default command in
        /// C_BeforeCommand.
        /// </summary>
        public enum CommandEnum
        {
            ScanFolder,
            OpenFileOrFolder,

            RecycleFile,
            DeleteFile,
            CopyFile,
            MoveFile,

            RecycleDir,
            DeleteDir,
            CopyDir,
            MoveDir
        }
        #endregion
        #region event args
        /// <summary>
        /// make command data
        /// </summary>
        public class C_BeforeCommand : EventArgs
        {
            /// <summary>
            /// Cancel is read only after OnCommandCounter; CommandDone is filled in only for
            /// OnAfterCommand.
            /// </summary>
            private bool _cancel = false;
            private CommandEnum _command = CommandEnum.ScanFolder;
            private bool _commandDone = false;

            public C_BeforeCommand(CommandEnum command)
            {
                _command = command;
            }

            public CommandEnum Command
            {
                get { return _command; }
            }

            public bool Cancel
            {
                get { return _cancel; }
                set { _cancel = value; }
            }

            public bool CommandDone
            {
                get { return _commandDone; }
                set { _commandDone = value; }
            }
        }

        /// <summary>
        /// Carries the full path reported by OnFilePosChanged.
        /// </summary>
        public class C_FilePosArg : EventArgs
        {
            private string _filePath = null;

            public C_FilePosArg(string filePath)
            {
                _filePath = filePath;
            }

            public string FilePath
            {
                get { return _filePath; }
            }

        }


        /// <summary>
        /// Progress record the file worker reports per folder: folder name and matching file count.
        /// </summary>
        public class C_FilesInfo
        {
            private string _name = null;
            private long _maxCount = 0;
            private long _position = 0;

            public C_FilesInfo(string name, long maxCount, long position)
            {
                _name = name;
                _maxCount = maxCount;
                _position = position;
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public long MaxCount
            {
                get { return _maxCount; }
                set { _maxCount = value; }
            }

            public long Position
            {
                get { return _position; }
                set { _position = value; }
            }

            public float Percent
            {
                // Divides by 100 first and then multiplies by the position; 250 and 2 give 2*2 =
                // 4. GetFiles passes position 0, so the reported value there is 0.
                get { return _maxCount / 100 * _position; }
            }
        }

        /// <summary>
        /// Argument that ShowFolderFiles and FindFilesAsyn pass to backgroundWorkerFiles: the
        /// search path with mask and the minimum file size.
        /// </summary>
        public class C_FilesData
        {

            private string _path = null;
            private long _fileSizeLimit = 100000;
            private C_DirFinder.ScanModeEnum _scanMode = C_DirFinder.ScanModeEnum.OnlyDataFolders;

            public C_FilesData(string path, long fileSizeLimit, C_DirFinder.ScanModeEnum scanMode)
            {
                _path = path;
                _fileSizeLimit = fileSizeLimit;
                _scanMode = scanMode;
            }

            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            public long FileSizeLimit
            {
                get { return _fileSizeLimit; }
                set { _fileSizeLimit = value; }
            }
        }


        /// <summary>
        /// Handles both kinds of report: a C_FilesInfo puts the folder name and count in the label,
        /// and a plain percentage moves the progress bar. The first plain report shows the bar with
        /// a maximum of 100; an out-of-range value throws and is ignored.
        /// </summary>
        private void backgroundWorkerFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                C_FilesInfo info = e.UserState as C_FilesInfo;
                if (info != null)
                {
                    labelScaned.Text = string.Format(_showFolderFormat, info.Name, info.MaxCount);
                }
                else
                {
                    if (!this.progressBarCommand.Visible)
                    {
                        this.progressBarCommand.Maximum = 100;
                        this.progressBarCommand.Visible = true;
                    }
                    this.progressBarCommand.Value = e.ProgressPercentage;
                }
            }
            catch
            {
            }
        }

        #endregion

        private void dataGridViewFiles_SelectionChanged(object sender, EventArgs e)
        {

        }

        #region DeleteGridRows
        /// <summary>
        /// Removes the given rows on the UI thread from a separate worker, one Invoke per row with
        /// a 1 ms pause between them, so the UI keeps responding. It returns before the rows are
        /// gone, and a row with Index -1, no longer in the grid, is skipped.
        /// </summary>
        private void DeleteGridRows(DataGridView dataGridView, List<DataGridViewRow> rowsToDelete)
        {
            try
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += delegate(object sender, DoWorkEventArgs e)
                {
                    foreach (DataGridViewRow row in rowsToDelete)
                    {
                        System.Threading.Thread.Sleep(1);
                        dataGridView.Invoke(new Action(delegate()
                        {
                            if (row.Index >= 0)
                            {
                                dataGridView.Rows.Remove(row);
                                
                            }
                            
                        }));
                    }
                };
                worker.RunWorkerAsync();
            }
            catch
            {
            }
        }
        #endregion

        private void dataGridViewFiles_CurrentCellChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Highlights the sorted column in Khaki.
        /// </summary>
        private void dataGridViewFiles_Sorted(object sender, EventArgs e)
        {
            SetSortColor(sender, Color.FromName("Khaki"));
        }


        /// <summary>
        /// Uses buttonDelete's Khaki background, the same color as the Sorted handler.
        /// </summary>
        private void dataGridViewFiles_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            SetSortColor(sender, this.buttonDelete.BackColor);


        }
        /// <summary>
        /// Saves the name and folder of the current row when a column header is clicked, RowIndex
        /// -1, so the same file can be reselected after the sort rebinds; a click on a data cell
        /// clears both values.
        /// </summary>
        private void dataGridViewFiles_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this._findObject = SaveGridPosition(dataGridViewFiles, e, "ColumnFileName");
            this._findSubObject = SaveGridPosition(dataGridViewFiles, e, "ColumnFileFolder");

        }

        /// <summary>
        /// Name and Folder together identify a file, since equal names can occur in different
        /// folders.
        /// </summary>
        private void dataGridViewFiles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            this.RestoreGridPosition(e, this.dataGridViewFiles, "Name", "Folder");


        }

        /// <summary>
        /// After a full rebind and with the worker idle, it finds the row holding the saved key and
        /// selects it, scanning forward from the first match to find one whose sub-column also
        /// matches. Example: two "a.txt" rows in different folders; Find returns the first and the
        /// loop picks the one with the saved folder. When nothing matches, source[-1] throws and
        /// the catch ends the method with no selection.
        /// </summary>
        private void RestoreGridPosition(DataGridViewBindingCompleteEventArgs e, DataGridView dataGridView, string columnName, string columSubName = null)
        {
            try
            {
                if (!backgroundWorkerFiles.IsBusy)
                {
                    BindingSource source = dataGridView.DataSource as BindingSource;
                    if (_findObject != null)
                    {
                        // Only Reset notifications, such as a new data source or a sort, restore
                        // the position; single-row changes are ignored.
                        if ((!string.IsNullOrEmpty(_findObject.ToString()))
                            && (e.ListChangedType == ListChangedType.Reset))
                        {
                            MethodInvoker act = null;
                            int rowIndex = source.Find(columnName, _findObject);
                            int rowIndexFind = rowIndex;

                            if (columSubName != null)
                                for (int ri = rowIndexFind; ri < source.Count; ri++)
                                {
                                    DataRowView rowView = source[ri] as DataRowView;
                                    if (object.Equals(rowView[columnName], _findObject))
                                        if (object.Equals(rowView[columSubName], _findSubObject))
                                        {
                                            rowIndex = ri;
                                            break;
                                        }
                                }

                            if (rowIndex >= 0)
                            {

                                act = delegate()
                                {
                                    dataGridView.Rows[rowIndex].Selected = true;
                                    dataGridView.CurrentCell = dataGridView[0, rowIndex];
                                    dataGridView.CurrentCell.Selected = true;


                                };

                                // BeginInvoke delays the selection until the binding event has
                                // finished.
                                dataGridView.BeginInvoke(act);

                            }

                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void dataGridViewFileExt_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            this.RestoreGridPosition(e, this.dataGridViewFileExt, "Name");

        }

        private void dataGridViewFolders_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            this.RestoreGridPosition(e, this.dataGridViewFolders, "Name");

        }

        private void dataGridViewFolders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this._findObject = SaveGridPosition(dataGridViewFolders, e, "ColumnFolderName");
        }

        /// <summary>
        /// Returns the named cell of the current row only for header clicks, RowIndex -1; any other
        /// click, or a failed lookup, returns null.
        /// </summary>
        private object SaveGridPosition(DataGridView dataGridView, DataGridViewCellEventArgs e, string columnName)
        {
            object objFindPath = null;

            try
            {
                if (e.RowIndex == -1)
                {
                    if (dataGridView.CurrentRow != null)
                    {
                        objFindPath = dataGridView.CurrentRow.Cells[columnName].Value;
                    }
                }
            }
            catch
            {
            }
            return objFindPath;

        }

        private void dataGridViewFileExt_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this._findObject = SaveGridPosition(dataGridViewFileExt, e, "ColumnName");

        }

        /// <summary>
        /// Passes the double-click on to the host when a handler is attached.
        /// </summary>
        private void dataGridViewFiles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (OnFileDoubleClick != null)
            {
                OnFileDoubleClick(sender, e);

            }
        }

        private void dataGridViewFolders_SelectionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// OnCommandCounter may veto. The current file's folder path is then handed to
        /// Process.Start, which opens it with the shell; errors are ignored.
        /// </summary>
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (OnCommandCounter != null)
                {
                    C_BeforeCommand args = new C_BeforeCommand(CommandEnum.OpenFileOrFolder);
                    OnCommandCounter(this, args);
                    if (args.Cancel)
                    {
                        return;
                    }
                }
                DataRowView fileRow = this.bindingSourceFiles.Current as DataRowView;
                string path = Global_Fun.GetFieldValueString(fileRow, "Folder");
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the current file through Process.Start with its full path, after the same veto
        /// check; errors are ignored.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (OnCommandCounter != null)
                {
                    C_BeforeCommand args = new C_BeforeCommand(CommandEnum.OpenFileOrFolder);
                    OnCommandCounter(this, args);
                    if (args.Cancel)
                    {
                        return;
                    }
                }
                DataRowView fileRow = this.bindingSourceFiles.Current as DataRowView;
                string path = Global_Fun.GetFieldValueString(fileRow, "Folder") + Path.DirectorySeparatorChar + Global_Fun.GetFieldValueString(fileRow, "Name");
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
            }



        }

        /// <summary>
        /// Disables itself so each enabling gives one tick, clears Cancel so ShowFolderFiles is not
        /// blocked by an earlier cancel, and searches only while the folders tab is selected.
        /// </summary>
        private void timerShowFiles_Tick(object sender, EventArgs e)
        {

            this.timerShowFiles.Enabled = false;
            Cancel = false;
            if (this.tabControlInfo.SelectedTab == tabPageFolders)
            {

                ShowFolderFiles();


            }


        }

        private void tabPageFileExt_Enter(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Clears the back color of every column, then colors the sorted column; a grid without a
        /// sorted column throws, and the catch leaves all columns cleared.
        /// </summary>
        private static void SetSortColor(object sender, Color sortColor)
        {
            try
            {
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView != null)
                {
                    foreach (DataGridViewColumn col in dataGridView.Columns)
                    {
                        col.DefaultCellStyle.BackColor = Color.Empty;
                    }
                    dataGridView.SortedColumn.DefaultCellStyle.BackColor = sortColor;

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same peach color as the folders grid selection and its buttons.
        /// </summary>
        private void dataGridViewFolders_Sorted(object sender, EventArgs e)
        {
            SetSortColor(sender, Color.FromArgb(255, 224, 192));

        }

        /// <summary>
        /// Uses buttonDeleteFile's background color, the same peach color.
        /// </summary>
        private void dataGridViewFileExt_Sorted(object sender, EventArgs e)
        {
            SetSortColor(sender, this.buttonDeleteFile.BackColor);

        }
    }
}
