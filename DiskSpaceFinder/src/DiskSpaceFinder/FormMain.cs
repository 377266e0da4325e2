/*
 * Main window of a disk-space browser. The constructor fills the drive, scan-mode and
 * special-folder lists; picking a tree node sets the scan path; Scan either starts a folder grab
 * in c_DiskInfoControl1 or asks a running one to cancel. Every counted command passes through
 * c_DiskInfoControl1_OnCommandCounter, which reloads the stored usage counter, increments it,
 * saves it and cancels the command when the licence value and counter limits disallow it. Lup
 * stores that licence value and sets _appMode. Selected files flow through OnFilePosChanged into
 * Preview, and PreviewEnabled is switched off before and back on after each command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using C_QuasaRoPublic;
using System.IO;

namespace DiskSpaceFinder
{
    public partial class FormMain : Form
    {

        /// <summary>
        /// Created in LoadModule from the Load event with the product codes "DSFA,DSFB", which Lup
        /// later matches against the licence code.
        /// </summary>
        private C_QuasaRo.C_QuasaRoClientPublic _quasaRoPublicClient = null;
        /// <summary>
        /// Set only by Lup; while it is null, GetStatValue returns null and the preview window,
        /// Basic-mode bypass and file opening are treated as not licensed.
        /// </summary>
        protected C_QuasaRo.C_AppInfo.TStatValue _statValue = null;

        public C_QuasaRoPublic.C_UpdateProgram c_UpdateProgram;

        /// <summary>
        /// Chosen by Lup from the licence code: "DSFA" gives Trial, "DSFB" gives Basic, anything
        /// else or an invalid value gives TrialExpired.
        /// </summary>
        public enum AppModeEnum
        {
            Trial,
            TrialExpired,
            Basic
        }

        /// <summary>
        /// True until Lup finishes its first pass; while true, comboBoxPreview changes call Preview
        /// without the licence check.
        /// </summary>
        protected bool first = true;

        /// <summary>
        /// Stays TrialExpired until Lup assigns a mode.
        /// </summary>
        private AppModeEnum _appMode = AppModeEnum.TrialExpired;

        private C_QuasaRoPublic.C_Adwords _adwords = new C_Adwords();

        /// <summary>
        /// Created eagerly; ShowBigPreview replaces it once the user has closed and disposed it.
        /// </summary>
        private FormPreview _formPreview = new FormPreview();
        /// <summary>
        /// Last file reported by the list control; both the docked and the separate preview read
        /// it.
        /// </summary>
        private string _previewFilePath = null;

        /// <summary>
        /// False until the Shown event, so Preview and the special-folder handler do nothing during
        /// construction.
        /// </summary>
        private bool _previewEnabled = false;

        /// <summary>
        /// Set true only for the "DSFB" licence code in Lup and reset to false by LoadCounter when
        /// nothing is stored.
        /// </summary>
        protected bool _ignoreLimit = false;

        /// <summary>
        /// InitializeComponent must run first because every step below touches designer controls;
        /// any failure is shown instead of aborting construction.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            try
            {
                C_Functions.LoadControlPosition(this);
                // Raises comboBoxPreview_SelectedIndexChanged while first is still true, so
                // Preview is called without a licence check and returns at once because preview is
                // not yet enabled.
                comboBoxPreview.SelectedIndex = 0;

                // The designer's placeholder items are replaced by DriveInfo objects, which
                // comboBoxDisk_SelectedIndexChanged and CheckDriveSpace cast SelectedItem back to.
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                comboBoxDisk.Items.Clear();
                foreach (DriveInfo d in allDrives)
                {
                    comboBoxDisk.Items.Add(d);
                }

                if (comboBoxDisk.Items.Count > 0)
                {
                    // Appending a separator and taking the root reduces the system folder to its
                    // drive, e.g. "C:\Windows\system32" becomes "C:\"; setting Text selects the
                    // matching drive item and its change handler loads the tree.
                    string rootDisk = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar);
                    comboBoxDisk.Text = rootDisk;
                }



                // Relies on the drive selection above having loaded the tree and selected a node.
                c_DiskTreeView1.SelectedNode.Expand();


                // Completion of a scan restores the Run button and the scan link.
                c_DiskInfoControl1.DirFinder.OnCompleted += DirFinder_OnCompleted;
                // The form's own counter event uses the same handler as c_DiskInfoControl1, so
                // scans started from Scan are counted and limited like control commands.
                OnCommandCounter += c_DiskInfoControl1_OnCommandCounter;

                // With nothing stored, the fresh _counter keeps DateStart as now; it is only
                // persisted on the first counted command.
                object counter = LoadCounter();
                if (counter == null)
                {
                    _counter.DateStart = System.DateTime.Now;
                }
                // Falls back to 100000 when no value was saved; FormMain_FormClosing writes it
                // back.
                c_DiskInfoControl1.numericUpDownFileSizeLimit.Value = C_Functions.GetUserIntegerValue("FileSizeLimit", 100000);

                // Keys are localized display texts, so the four resource strings must differ or
                // Add throws.
                Dictionary<string, C_DirFinder.ScanModeEnum> listScanMode = new Dictionary<string, C_DirFinder.ScanModeEnum>();
                listScanMode.Add(DiskSpaceFinder.Properties.Resources.ScanModeDataOnly, C_DirFinder.ScanModeEnum.OnlyDataFolders);
                listScanMode.Add(DiskSpaceFinder.Properties.Resources.ScanModeNoProgram, C_DirFinder.ScanModeEnum.NoSystemNoProgramsFolders);
                listScanMode.Add(DiskSpaceFinder.Properties.Resources.ScanModeNoSystem, C_DirFinder.ScanModeEnum.NoSystemFolder);
                listScanMode.Add(DiskSpaceFinder.Properties.Resources.ScanModeAllFolders, C_DirFinder.ScanModeEnum.AllFiles);


                // Binding a dictionary makes each SelectedItem a KeyValuePair, which Scan and
                // comboBoxScanMode_SelectedIndexChanged cast; binding can raise
                // SelectedIndexChanged and so rebuild the special-folder list.
                comboBoxScanMode.DataSource = new BindingSource(listScanMode, null);
                comboBoxScanMode.DisplayMember = "Key";
                comboBoxScanMode.ValueMember = "Value";

                GetSpecialFolders();

            }
            catch (Exception ee)
            {
                C_Exception.ShowException(ee, true);
            }
        }

        /// <summary>
        /// Builds the display-name-to-path list for comboBoxSpecialFolder, filtered by the
        /// control's current ScanMode; runs at construction and on every scan-mode change.
        /// </summary>
        private void GetSpecialFolders()
        {
            Array values = Enum.GetValues(typeof(Environment.SpecialFolder));
            Dictionary<string, string> list = new Dictionary<string, string>();

            // The "not selected" entry maps to an empty path and is added first, ahead of the temp
            // folder.
            list.Add(DiskSpaceFinder.Properties.Resources.NotSelectedFolder, "");
            list.Add(DiskSpaceFinder.Properties.Resources.TempFolder, Path.GetTempPath());

            foreach (object o in values)
            {
                Environment.SpecialFolder s = (Environment.SpecialFolder)o;

                if (s == Environment.SpecialFolder.MyComputer)
                    continue;

                string value = Environment.GetFolderPath(s);

                // Folders the current scan mode excludes are left out, so the shortcuts match what
                // a scan can visit.
                if (!C_DirFinder.IsAllowedFolder(c_DiskInfoControl1.ScanMode, value))
                    continue;

                // Only folders with a "Folder" + enum name resource appear, e.g.
                // SpecialFolder.Desktop needs "FolderDesktop"; enum members sharing a value give
                // the same name, so ContainsKey keeps Add from throwing on the repeat.
                string name = Global_Fun.C_Localization.GetResouceString("Folder" + s.ToString());
                if (name != null)
                {
                    if (!list.ContainsKey(name))
                        list.Add(name, value);
                }
            }

            comboBoxSpecialFolder.DataSource = new BindingSource(list, null);
            comboBoxSpecialFolder.DisplayMember = "Key";
            comboBoxSpecialFolder.ValueMember = "Value";

            // Selects the empty entry; the selection handler ignores it while preview is disabled.
            comboBoxSpecialFolder.Text = DiskSpaceFinder.Properties.Resources.NotSelectedFolder;


        }


        /// <summary>
        /// Raised by Scan before a folder grab; the constructor attaches the counting handler.
        /// </summary>
        public event EventHandler<C_DiskInfoControl.C_BeforeCommand> OnCommandCounter;

        /// <summary>
        /// Serializes _counter, encodes it with the product name and stores it; LoadCounter must
        /// use the same key, value name and product name to read it back.
        /// </summary>
        void SaveCounter()
        {
            string name;
            string s = C_Serialization.Serialize(_counter);
            name = System.Windows.Forms.Application.ProductName;
            C_CounterManager.SetUserValue("Software\\Microsoft\\Calc", "CalcState", Global_Fun.EncodeStr(s, name));
        }

        /// <summary>
        /// Returns the deserialized counter or null, and replaces _counter only when something was
        /// read, so a missing or unreadable value keeps the in-memory counts.
        /// </summary>
        object LoadCounter()
        {
            string str = Global_Fun.DecodeStr(C_CounterManager.GetUserValueString("Software\\Microsoft\\Calc", "CalcState", null), System.Windows.Forms.Application.ProductName);
            object s = C_Serialization.Deserialize(str, typeof(C_Counter));

            if (s != null)
            {
                try
                {
                    _counter = s as C_Counter;
                }
                catch
                {
                }
            }
            else
            {
                _ignoreLimit = false;
            }
            return s;
        }



        /// <summary>
        /// Restores the Run caption and color after a scan; showing linkLabelScan also hides
        /// labelWait through its VisibleChanged handler.
        /// </summary>
        void DirFinder_OnCompleted(object sender, C_DirFinder.C_FolderEventArgs args)
        {
            buttonRun.Text = DiskSpaceFinder.Properties.Resources.RunText;
            buttonRun.BackColor = Color.FromName("ForestGreen");
            linkLabelScan.Visible = true;
        }

        /// <summary>
        /// Only nodes whose Tag is a DirectoryInfo set a path; any other node clears labelPath,
        /// which Scan passes to GrabFolder.
        /// </summary>
        private void c_DiskTreeView1_OnSelectDir(object sender, TreeViewEventArgs e)
        {

            DirectoryInfo dir = e.Node.Tag as DirectoryInfo;

            if (dir != null)
            {
                labelPath.Text = dir.FullName;
                c_DiskInfoControl1.RootPath = dir.FullName;
                buttonRun.ForeColor = Color.White;




                // The Run button blinks only while the control has no scanned folder, and a hint
                // appears for 3000 ms, 8 pixels right of the button.
                timerScan.Enabled = c_DiskInfoControl1.CurrentFolder == null;
                if (timerScan.Enabled)
                {
                    toolTip1.Show(DiskSpaceFinder.Properties.Resources.ScanFolderFirst, this,
                        buttonRun.Left + buttonRun.Width + 8,
                        buttonRun.Top + 8,
                        3000);
                }
            }
            else
                labelPath.Text = null;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Scan();
        }
        /// <summary>
        /// Acts as a toggle: when idle it passes the counter check and starts a grab; when busy it
        /// only sets the control's Cancel flag.
        /// </summary>
        private void Scan()
        {
            if (!c_DiskInfoControl1.DirFinder.IsBusy)
            {
                try
                {
                    // The handler can set Cancel to block the scan; an exception there also aborts
                    // it after being shown.
                    if (OnCommandCounter != null)
                    {
                        C_DiskInfoControl.C_BeforeCommand ev = new C_DiskInfoControl.C_BeforeCommand(C_DiskInfoControl.CommandEnum.ScanFolder);
                        OnCommandCounter(this, ev);

                        if (ev.Cancel)
                            return;
                    }
                }
                catch (Exception ee)
                {
                    C_Exception.ShowException(ee, true);
                    return;
                }




                // Stops the blink and turns the button into a red Cancel button until
                // DirFinder_OnCompleted reverts it.
                timerScan.Enabled = false;
                buttonRun.ForeColor = Color.White;
                buttonRun.Text = DiskSpaceFinder.Properties.Resources.CancelText;
                buttonRun.BackColor = Color.FromArgb(192, 0, 0);
                linkLabelScan.Visible = false;
                // The cast depends on the KeyValuePair binding; the grab uses labelPath, the mask
                // text box, the "*" pattern and the chosen mode.
                C_DirFinder.ScanModeEnum sm = ((KeyValuePair<string, C_DirFinder.ScanModeEnum>)comboBoxScanMode.SelectedItem).Value;
                c_DiskInfoControl1.GrabFolder(labelPath.Text, textBoxFileMask.Text, "*", sm);
            }
            else
            {
                c_DiskInfoControl1.Cancel = true;
            }
        }

        /// <summary>
        /// Alternates white and orange on each 1000 ms tick while a scan is still needed.
        /// </summary>
        private void timerScan_Tick(object sender, EventArgs e)
        {
            if (buttonRun.ForeColor == Color.White)
                buttonRun.ForeColor = Color.Orange;
            else
                buttonRun.ForeColor = Color.White;
        }



        /// <summary>
        /// Stores the path before Preview so both preview targets show the same file.
        /// </summary>
        private void c_DiskInfoControl1_OnFilePosChanged(object sender, C_DiskInfoControl.C_FilePosArg args)
        {
            _previewFilePath = args.FilePath;
            Preview();

        }

        /// <summary>
        /// Index 1 shows the docked preview, index 2 the separate window, any other index hides
        /// both; errors are swallowed so a failed preview cannot break list navigation.
        /// </summary>
        private void Preview(bool bigPreview = false)
        {
            if (!_previewEnabled)
                return;

            try
            {
                switch (comboBoxPreview.SelectedIndex)
                {
                    case 1:
                        _formPreview.Visible = false;
                        c_FilePreview.FocusedConrol = Global_Fun.FindFocusedControl(this);
                        c_FilePreview.FilePath = _previewFilePath;
                        c_FilePreview.Visible = true;
                        break;
                    case 2:
                        c_FilePreview.Visible = false;
                        ShowBigPreview();
                        break;
                    default:
                        _formPreview.Visible = false;
                        c_FilePreview.Visible = false;
                        break;
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Without a valid licence value it shows the trial message instead; a closed (disposed)
        /// window is recreated, and TopMost is set only when the window was hidden.
        /// </summary>
        private void ShowBigPreview()
        {
            if (GetStatValue() == null || !GetStatValue().Valid)
            {
                C_DiskInfoControl.ShowTrialLimit();
                return;
            }

            if (_formPreview == null || _formPreview.IsDisposed)
                _formPreview = new FormPreview();


            _formPreview.c_FilePreview.FocusedConrol = Global_Fun.FindFocusedControl(this);
            _formPreview.c_FilePreview.FilePath = _previewFilePath;
            if (!_formPreview.Visible)
            {
                _formPreview.TopMost = true;

            }

            _formPreview.Visible = true;

        }

        private void c_FilePreview_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before Lup's first pass completes, changes preview directly; afterwards an invalid
        /// licence shows the trial message and leaves the preview as it was.
        /// </summary>
        private void comboBoxPreview_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!first)
            {
                if ((GetStatValue() == null || !GetStatValue().Valid))
                {
                    C_DiskInfoControl.ShowTrialLimit();
                }
                else
                    Preview();
            }
            else
                Preview();
        }

        /// <summary>
        /// Persists the size limit and window layout, which the constructor restores on the next
        /// start.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            C_Functions.SetUserValue("FileSizeLimit", c_DiskInfoControl1.numericUpDownFileSizeLimit.Value);

            C_Functions.SaveControlPosition(this);
        }

        private void c_DiskInfoControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// With nothing scanned yet the command triggers a scan instead; otherwise the preview is
        /// cleared before the command and restored by OnAfterCommand.
        /// </summary>
        private void c_DiskInfoControl1_OnBeforeCommand(object sender, C_DiskInfoControl.C_BeforeCommand e)
        {
            if (c_DiskInfoControl1.CurrentFolder == null)
            {
                Scan();

            }
            else
                PreviewEnabled = false;

        }

        /// <summary>
        /// Setting true re-runs Preview; setting false clears both previews and pumps pending
        /// messages so the clearing is processed before the caller continues.
        /// </summary>
        public bool PreviewEnabled
        {
            get { return _previewEnabled; }
            set
            {
                _previewEnabled = value;
                if (_previewEnabled)
                {
                    Preview(false);
                }
                else
                {
                    c_FilePreview.ClearPreview();
                    if (_formPreview != null && !_formPreview.IsDisposed)
                    {
                        _formPreview.c_FilePreview.ClearPreview();
                    }

                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Refreshes the disk sizes after each command, rebuilds the tree for completed folder
        /// recycle, delete or move commands, and re-enables preview every time.
        /// </summary>
        private void c_DiskInfoControl1_OnAfterCommand(object sender, C_DiskInfoControl.C_BeforeCommand e)
        {
            CheckDriveSpace();
            switch (e.Command)
            {
                case C_DiskInfoControl.CommandEnum.RecycleDir:
                case C_DiskInfoControl.CommandEnum.DeleteDir:
                case C_DiskInfoControl.CommandEnum.MoveDir:
                    try
                    {
                        if (!e.Cancel && e.CommandDone)
                        {
                            // Root and the selected node's path are read first because assigning
                            // Root rebuilds the tree and replaces the old nodes.
                            string root = c_DiskTreeView1.Root;
                            TreeNode node = c_DiskTreeView1.SelectedNode;
                            string fp = node.FullPath;
                            c_DiskTreeView1.Root = root;
                            c_DiskTreeView1.TopNode.Expand();
                            c_DiskTreeView1.SelectedNode = c_DiskTreeView1.SetPath(fp);



                        }
                    }
                    catch
                    {
                    }
                    break;
            }


            PreviewEnabled = true;
        }

        /// <summary>
        /// Depth-first search returning the first descendant whose FullPath, with doubled
        /// backslashes collapsed and lowercased, equals fullPath; callers must pass fullPath
        /// already lowercased, and null means no match.
        /// </summary>
        private TreeNode SearchNode(string fullPath, TreeNode parentNode)
        {

            TreeNode result = null;
            foreach (TreeNode child in parentNode.Nodes)
            {
                if (child.FullPath.Replace(@"\\", @"\").ToLower() == fullPath)
                {
                    result = child;
                    break;
                }
                else
                {
                    if (result == null)
                    {
                        result = SearchNode(fullPath, child);
                        if (result != null)
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// SelectedItem is null or a DriveInfo; ShowFolderTree ignores null.
        /// </summary>
        private void comboBoxDisk_SelectedIndexChanged(object sender, EventArgs e)
        {
            DriveInfo dr = comboBoxDisk.SelectedItem as DriveInfo;



            ShowFolderTree(dr);
        }

        /// <summary>
        /// Resets the tree to the drive root, shows its sizes and expands the node selected after
        /// the reload.
        /// </summary>
        private void ShowFolderTree(DriveInfo driverInfo)
        {
            if (driverInfo != null)
            {
                c_DiskTreeView1.Root = driverInfo.RootDirectory.ToString();

                ShowDriveInfo(driverInfo);

                if (c_DiskTreeView1.SelectedNode != null)
                    c_DiskTreeView1.SelectedNode.Expand();
            }

        }

        /// <summary>
        /// A new DriveInfo is built from the selected drive's root so free and total space are read
        /// fresh; returns null when no drive is selected.
        /// </summary>
        public DriveInfo CheckDriveSpace()
        {

            DriveInfo driveInfo = null;
            DriveInfo selectedDrive = comboBoxDisk.SelectedItem as DriveInfo;
            if (selectedDrive != null)
            {
                driveInfo = new DriveInfo(selectedDrive.RootDirectory.ToString());
                ShowDriveInfo(driveInfo);
            }

            return driveInfo;
        }




        /// <summary>
        /// Sizes use the resource format string; a drive that cannot report them, such as one not
        /// ready, leaves both labels blank.
        /// </summary>
        void ShowDriveInfo(DriveInfo driverInfo)
        {
            try
            {
                labelDiskFree.Text = driverInfo.AvailableFreeSpace.ToString(DiskSpaceFinder.Properties.Resources.DiskSizeFormat);
                labelDiskSize.Text = driverInfo.TotalSize.ToString(DiskSpaceFinder.Properties.Resources.DiskSizeFormat);
            }
            catch
            {
                labelDiskFree.Text = "";
                labelDiskSize.Text = "";
            }
        }







        /// <summary>
        /// The client gets this form, the accepted product codes and an order address carrying the
        /// current thread culture's two-letter language code.
        /// </summary>
        public void LoadModule()
        {
            _quasaRoPublicClient = new C_QuasaRo.C_QuasaRoClientPublic(this, "DSFA,DSFB", "http://www.evralia.example/?Command=Order&AppCode=DSF&Lang=" + Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            LoadModule();
        }

        protected void SetAppMode(AppModeEnum appMode)
        {
            _appMode = appMode;
        }

        private C_Counter _counter = new C_Counter();

        /// <summary>
        /// When a licence value exists, its ApplicationDetails is overwritten with the counter text
        /// and the last exception text as "counter, exception"; errors are ignored and the same
        /// object or null is returned.
        /// </summary>
        public C_QuasaRo.C_AppInfo.TStatValue GetStatValue()
        {
            try
            {
                if (_statValue != null)
                {
                    string stat = _counter.ToString();

                    string ee = C_Exception.GetLastException();
                    stat = String.Format("{0}, {1}", stat, ee);
                    _statValue.ApplicationDetails = stat;

                }

            }
            catch
            {

            }
            return _statValue;
        }

        /// <summary>
        /// Stores the licence value and maps it to an app mode; on the first call it shows
        /// FormExpire with 14, and an OK result clears first so the about dialog below is skipped.
        /// </summary>
        public void Lup(C_QuasaRo.C_AppInfo.TStatValue statValue)
        {
            _statValue = statValue;
            if (first)
            {
                DialogResult res = FormExpire.ShowModal(statValue, 14);
                first = (res != DialogResult.OK);

            }
            if (_statValue != null)
            {
                if (_statValue.Valid)
                {

                    // The code is uppercased first, so "dsfb" also selects Basic.
                    string pp = _statValue.Code.ToUpper();
                    switch (pp)
                    {
                        case "DSFA":
                            SetAppMode(AppModeEnum.Trial);

                            break;
                        case "DSFB":
                            SetAppMode(AppModeEnum.Basic);
                            _ignoreLimit = true;
                            break;
                        default:
                            SetAppMode(AppModeEnum.TrialExpired);
                            break;

                    }


                }
                else
                {
                    SetAppMode(AppModeEnum.TrialExpired);

                }

                Random r = new Random();
                // Random.Next excludes the upper bound, giving 240000 to 899999 ms, roughly 4 to
                // 15 minutes.
                timerAdwords.Interval = r.Next(240000, 900000);
                timerAdwords.Enabled = true;

                _adwords.Enabled = true;

            }
            else
            {

                SetAppMode(AppModeEnum.TrialExpired);
            }


            // Reached with first still true only when the expiry dialog did not return OK; the
            // about dialog then shows once with 2000 and the app name plus mode.
            if (first)
            {
                first = false;



                FormAboutSpaceFinder.ShowDialog(_statValue, true, 2000, GetStatValue().ApplicationName + " - " + _appMode.ToString());
            }



        }

        /// <summary>
        /// Empty handler.
        /// </summary>
        public void LBad()
        {
        }



        public AppModeEnum AppMode
        {
            get { return _appMode; }
            set { _appMode = value; }
        }

        /// <summary>
        /// Opens a new non-modal settings window on each click.
        /// </summary>
        private void buttonAbout_Click(object sender, EventArgs e)
        {
            FormMainSettings formSettings = new FormMainSettings();

            formSettings.Show();
        }

        /// <summary>
        /// Starts with Cancel set, so any exception below leaves the command blocked and shows the
        /// trial message. The counter is reloaded, the matching count incremented and saved whether
        /// or not the command is then allowed; a valid licence in Basic mode always allows it,
        /// otherwise checkLimit decides.
        /// </summary>
        private void c_DiskInfoControl1_OnCommandCounter(object sender, C_DiskInfoControl.C_BeforeCommand e)
        {
            e.Cancel = true;

            try
            {

                object counter = LoadCounter();

                switch (e.Command)
                {
                    case C_DiskInfoControl.CommandEnum.ScanFolder:
                        _counter.ScanCount += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.OpenFileOrFolder:
                        _counter.OpenFile += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.RecycleFile:
                        _counter.RecycleFile += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.DeleteFile:
                        _counter.DeleteFile += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.CopyFile:
                        _counter.CopyFile += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.MoveFile:
                        _counter.MoveFile += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.RecycleDir:
                        _counter.RecycleDir += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.DeleteDir:
                        _counter.DeleteDir += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.CopyDir:
                        _counter.CopyDir += 1;
                        break;
                    case C_DiskInfoControl.CommandEnum.MoveDir:
                        _counter.MoveDir += 1;
                        break;
                }

                SaveCounter();

                C_QuasaRo.C_AppInfo.TStatValue stat = GetStatValue();

                if (stat != null && stat.Valid && _appMode == AppModeEnum.Basic)
                {
                    e.Cancel = false;
                    return;
                }


                e.Cancel = !_counter.checkLimit(e.Command);

                // Opening a file with no valid licence shows the message and returns early,
                // keeping whatever checkLimit decided, so the message is not shown twice.
                if (e.Command == C_DiskInfoControl.CommandEnum.OpenFileOrFolder)
                {
                    if (stat == null || !stat.Valid)
                    {
                        C_DiskInfoControl.ShowTrialLimit();
                        return;
                    }

                }

            }
            catch
            {

            }

            // Shown once for every refusal that did not return earlier.
            if (e.Cancel)
            {
                C_DiskInfoControl.ShowTrialLimit();
            }

        }





        /// <summary>
        /// The scan link starts or cancels a scan exactly like the Run button.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Scan();
        }

        /// <summary>
        /// The control asks for the mask at run time, so edits in the text box apply without
        /// rebinding.
        /// </summary>
        private void c_DiskInfoControl1_OnGetFileMask(object sender, EventArgs e)
        {
            c_DiskInfoControl1.FileMask = textBoxFileMask.Text;
        }

        private void c_FilePreview_OnDoubleClick(object sender, EventArgs e)
        {
            ShowBigPreview();
        }

        private void c_DiskInfoControl1_OnFileDoubleClick(object sender, EventArgs e)
        {
            ShowBigPreview();
        }

        /// <summary>
        /// Ignored while preview is disabled, i.e. before Shown and during commands; setting the
        /// drive text reloads that drive's tree before SetPath navigates into the folder, errors
        /// are ignored and the cursor is always restored.
        /// </summary>
        private void comboBoxSepcialFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_previewEnabled)
            {
                if (comboBoxSpecialFolder.SelectedItem != null)
                {
                    try
                    {
                        Cursor = Cursors.WaitCursor;
                        KeyValuePair<string, string> item = (KeyValuePair<string, string>)comboBoxSpecialFolder.SelectedItem;
                        comboBoxDisk.Text = Path.GetPathRoot(item.Value);
                        c_DiskTreeView1.SetPath(item.Value);
                        c_DiskTreeView1.Focus();
                    }
                    catch { }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the new mode into the control and rebuilds the shortcut list so it matches the
        /// folders that mode allows.
        /// </summary>
        private void comboBoxScanMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxScanMode.SelectedItem != null)
            {
                c_DiskInfoControl1.ScanMode = ((KeyValuePair<string, C_DirFinder.ScanModeEnum>)comboBoxScanMode.SelectedItem).Value;
                GetSpecialFolders();
            }
        }

        /// <summary>
        /// Preview starts working only once the window is shown; the update check starts here too.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            PreviewEnabled = true;
            c_UpdateProgram.AutoUpdate(true);
        }

        /// <summary>
        /// Closing goes through FormMain_FormClosing, so settings are saved before exit.
        /// </summary>
        private void c_UpdateProgram_OnExitApplication(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ee)
            {
                C_Exception.ShowException(ee, true);
            }
        }

        private void c_UpdateProgram_OnUpdateRequired(object sender, EventArgs e)
        {
            c_UpdateProgram.AutoUpdate(true);
        }

        private void contextMenuStripFolder_Opening(object sender, CancelEventArgs e)
        {
        }

        private void scanFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Scan();
        }

        /// <summary>
        /// labelWait is visible exactly while linkLabelScan is hidden, which Scan and
        /// DirFinder_OnCompleted control.
        /// </summary>
        private void linkLabelScan_VisibleChanged(object sender, EventArgs e)
        {
            labelWait.Visible = !linkLabelScan.Visible;
        }







    }

}
