namespace DiskSpaceFinder
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.c_DiskTreeView1 = new C_DiskTreeView(this.components);
            this.contextMenuStripFolder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.scanFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxSpecialFolder = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxDisk = new System.Windows.Forms.ComboBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.c_FilePreview = new C_FilePreview();
            this.panelSeparator = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.labelDiskSize = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDiskFree = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxPreview = new System.Windows.Forms.ComboBox();
            this.c_DiskInfoControl1 = new C_DiskInfoControl();
            this.panelPath = new System.Windows.Forms.Panel();
            this.labelWait = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxScanMode = new System.Windows.Forms.ComboBox();
            this.linkLabelScan = new System.Windows.Forms.LinkLabel();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.textBoxFileMask = new System.Windows.Forms.TextBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.buttonRun = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.timerScan = new System.Windows.Forms.Timer(this.components);
            this.timerAdwords = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.c_UpdateProgram = new C_QuasaRoPublic.C_UpdateProgram(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStripFolder.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelSeparator.SuspendLayout();
            this.panelPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.c_DiskTreeView1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.splitter1);
            this.splitContainer1.Panel1.Controls.Add(this.c_FilePreview);
            this.splitContainer1.Panel1.Controls.Add(this.panelSeparator);
            this.toolTip1.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.c_DiskInfoControl1);
            this.toolTip1.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.toolTip1.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            // 
            // c_DiskTreeView1
            // 
            resources.ApplyResources(this.c_DiskTreeView1, "c_DiskTreeView1");
            this.c_DiskTreeView1.ContextMenuStrip = this.contextMenuStripFolder;
            this.c_DiskTreeView1.HideSelection = false;
            this.c_DiskTreeView1.Name = "c_DiskTreeView1";
            this.toolTip1.SetToolTip(this.c_DiskTreeView1, resources.GetString("c_DiskTreeView1.ToolTip"));
            this.c_DiskTreeView1.OnSelectDir += new System.Windows.Forms.TreeViewEventHandler(this.c_DiskTreeView1_OnSelectDir);
            // 
            // contextMenuStripFolder
            // 
            resources.ApplyResources(this.contextMenuStripFolder, "contextMenuStripFolder");
            this.contextMenuStripFolder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanFolderToolStripMenuItem});
            this.contextMenuStripFolder.Name = "contextMenuStripFolder";
            this.toolTip1.SetToolTip(this.contextMenuStripFolder, resources.GetString("contextMenuStripFolder.ToolTip"));
            this.contextMenuStripFolder.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripFolder_Opening);
            // 
            // scanFolderToolStripMenuItem
            // 
            resources.ApplyResources(this.scanFolderToolStripMenuItem, "scanFolderToolStripMenuItem");
            this.scanFolderToolStripMenuItem.Name = "scanFolderToolStripMenuItem";
            this.scanFolderToolStripMenuItem.Click += new System.EventHandler(this.scanFolderToolStripMenuItem_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.comboBoxSpecialFolder);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.comboBoxDisk);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // comboBoxSpecialFolder
            // 
            resources.ApplyResources(this.comboBoxSpecialFolder, "comboBoxSpecialFolder");
            this.comboBoxSpecialFolder.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxSpecialFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpecialFolder.DropDownWidth = 220;
            this.comboBoxSpecialFolder.FormattingEnabled = true;
            this.comboBoxSpecialFolder.Items.AddRange(new object[] {
            resources.GetString("comboBoxSpecialFolder.Items"),
            resources.GetString("comboBoxSpecialFolder.Items1"),
            resources.GetString("comboBoxSpecialFolder.Items2")});
            this.comboBoxSpecialFolder.Name = "comboBoxSpecialFolder";
            this.comboBoxSpecialFolder.Sorted = true;
            this.toolTip1.SetToolTip(this.comboBoxSpecialFolder, resources.GetString("comboBoxSpecialFolder.ToolTip"));
            this.comboBoxSpecialFolder.SelectedIndexChanged += new System.EventHandler(this.comboBoxSepcialFolder_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // comboBoxDisk
            // 
            resources.ApplyResources(this.comboBoxDisk, "comboBoxDisk");
            this.comboBoxDisk.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxDisk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDisk.FormattingEnabled = true;
            this.comboBoxDisk.Items.AddRange(new object[] {
            resources.GetString("comboBoxDisk.Items"),
            resources.GetString("comboBoxDisk.Items1"),
            resources.GetString("comboBoxDisk.Items2")});
            this.comboBoxDisk.Name = "comboBoxDisk";
            this.toolTip1.SetToolTip(this.comboBoxDisk, resources.GetString("comboBoxDisk.ToolTip"));
            this.comboBoxDisk.SelectedIndexChanged += new System.EventHandler(this.comboBoxDisk_SelectedIndexChanged);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip1.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            // 
            // c_FilePreview
            // 
            resources.ApplyResources(this.c_FilePreview, "c_FilePreview");
            this.c_FilePreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c_FilePreview.FilePath = null;
            this.c_FilePreview.FocusedConrol = null;
            this.c_FilePreview.HtmlFilePath = null;
            this.c_FilePreview.Name = "c_FilePreview";
            this.toolTip1.SetToolTip(this.c_FilePreview, resources.GetString("c_FilePreview.ToolTip"));
            this.c_FilePreview.OnFileDoubleClick += new System.EventHandler(this.c_FilePreview_OnDoubleClick);
            this.c_FilePreview.Load += new System.EventHandler(this.c_FilePreview_Load);
            // 
            // panelSeparator
            // 
            resources.ApplyResources(this.panelSeparator, "panelSeparator");
            this.panelSeparator.Controls.Add(this.label5);
            this.panelSeparator.Controls.Add(this.labelDiskSize);
            this.panelSeparator.Controls.Add(this.label2);
            this.panelSeparator.Controls.Add(this.labelDiskFree);
            this.panelSeparator.Controls.Add(this.label3);
            this.panelSeparator.Controls.Add(this.comboBoxPreview);
            this.panelSeparator.Name = "panelSeparator";
            this.toolTip1.SetToolTip(this.panelSeparator, resources.GetString("panelSeparator.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // labelDiskSize
            // 
            resources.ApplyResources(this.labelDiskSize, "labelDiskSize");
            this.labelDiskSize.Name = "labelDiskSize";
            this.toolTip1.SetToolTip(this.labelDiskSize, resources.GetString("labelDiskSize.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // labelDiskFree
            // 
            resources.ApplyResources(this.labelDiskFree, "labelDiskFree");
            this.labelDiskFree.Name = "labelDiskFree";
            this.toolTip1.SetToolTip(this.labelDiskFree, resources.GetString("labelDiskFree.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // comboBoxPreview
            // 
            resources.ApplyResources(this.comboBoxPreview, "comboBoxPreview");
            this.comboBoxPreview.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreview.FormattingEnabled = true;
            this.comboBoxPreview.Items.AddRange(new object[] {
            resources.GetString("comboBoxPreview.Items"),
            resources.GetString("comboBoxPreview.Items1"),
            resources.GetString("comboBoxPreview.Items2")});
            this.comboBoxPreview.Name = "comboBoxPreview";
            this.toolTip1.SetToolTip(this.comboBoxPreview, resources.GetString("comboBoxPreview.ToolTip"));
            this.comboBoxPreview.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreview_SelectedIndexChanged);
            // 
            // c_DiskInfoControl1
            // 
            resources.ApplyResources(this.c_DiskInfoControl1, "c_DiskInfoControl1");
            this.c_DiskInfoControl1.Cancel = false;
            this.c_DiskInfoControl1.FileMask = "*.*";
            this.c_DiskInfoControl1.IsBusy = false;
            this.c_DiskInfoControl1.Name = "c_DiskInfoControl1";
            this.c_DiskInfoControl1.RootPath = null;
            this.c_DiskInfoControl1.ScanMode = C_DirFinder.ScanModeEnum.OnlyDataFolders;
            this.c_DiskInfoControl1.SearchPatern = "*.*";
            this.toolTip1.SetToolTip(this.c_DiskInfoControl1, resources.GetString("c_DiskInfoControl1.ToolTip"));
            this.c_DiskInfoControl1.OnCommandCounter += new System.EventHandler<C_DiskInfoControl.C_BeforeCommand>(this.c_DiskInfoControl1_OnCommandCounter);
            this.c_DiskInfoControl1.OnBeforeCommand += new System.EventHandler<C_DiskInfoControl.C_BeforeCommand>(this.c_DiskInfoControl1_OnBeforeCommand);
            this.c_DiskInfoControl1.OnAfterCommand += new System.EventHandler<C_DiskInfoControl.C_BeforeCommand>(this.c_DiskInfoControl1_OnAfterCommand);
            this.c_DiskInfoControl1.OnFilePosChanged += new C_DiskInfoControl.C_FilePosHandler(this.c_DiskInfoControl1_OnFilePosChanged);
            this.c_DiskInfoControl1.OnGetFileMask += new System.EventHandler(this.c_DiskInfoControl1_OnGetFileMask);
            this.c_DiskInfoControl1.OnFileDoubleClick += new System.EventHandler(this.c_DiskInfoControl1_OnFileDoubleClick);
            this.c_DiskInfoControl1.Load += new System.EventHandler(this.c_DiskInfoControl1_Load);
            // 
            // panelPath
            // 
            resources.ApplyResources(this.panelPath, "panelPath");
            this.panelPath.Controls.Add(this.labelWait);
            this.panelPath.Controls.Add(this.label7);
            this.panelPath.Controls.Add(this.comboBoxScanMode);
            this.panelPath.Controls.Add(this.linkLabelScan);
            this.panelPath.Controls.Add(this.buttonAbout);
            this.panelPath.Controls.Add(this.textBoxFileMask);
            this.panelPath.Controls.Add(this.labelPath);
            this.panelPath.Controls.Add(this.buttonRun);
            this.panelPath.Controls.Add(this.label1);
            this.panelPath.Name = "panelPath";
            this.toolTip1.SetToolTip(this.panelPath, resources.GetString("panelPath.ToolTip"));
            // 
            // labelWait
            // 
            resources.ApplyResources(this.labelWait, "labelWait");
            this.labelWait.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWait.Name = "labelWait";
            this.toolTip1.SetToolTip(this.labelWait, resources.GetString("labelWait.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // comboBoxScanMode
            // 
            resources.ApplyResources(this.comboBoxScanMode, "comboBoxScanMode");
            this.comboBoxScanMode.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxScanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScanMode.DropDownWidth = 220;
            this.comboBoxScanMode.FormattingEnabled = true;
            this.comboBoxScanMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxScanMode.Items"),
            resources.GetString("comboBoxScanMode.Items1"),
            resources.GetString("comboBoxScanMode.Items2")});
            this.comboBoxScanMode.Name = "comboBoxScanMode";
            this.toolTip1.SetToolTip(this.comboBoxScanMode, resources.GetString("comboBoxScanMode.ToolTip"));
            this.comboBoxScanMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxScanMode_SelectedIndexChanged);
            // 
            // linkLabelScan
            // 
            resources.ApplyResources(this.linkLabelScan, "linkLabelScan");
            this.linkLabelScan.ForeColor = System.Drawing.Color.Gray;
            this.linkLabelScan.LinkColor = System.Drawing.Color.DarkGreen;
            this.linkLabelScan.Name = "linkLabelScan";
            this.linkLabelScan.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabelScan, resources.GetString("linkLabelScan.ToolTip"));
            this.linkLabelScan.UseCompatibleTextRendering = true;
            this.linkLabelScan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.linkLabelScan.VisibleChanged += new System.EventHandler(this.linkLabelScan_VisibleChanged);
            // 
            // buttonAbout
            // 
            resources.ApplyResources(this.buttonAbout, "buttonAbout");
            this.buttonAbout.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonAbout.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAbout.Name = "buttonAbout";
            this.toolTip1.SetToolTip(this.buttonAbout, resources.GetString("buttonAbout.ToolTip"));
            this.buttonAbout.UseVisualStyleBackColor = false;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // textBoxFileMask
            // 
            resources.ApplyResources(this.textBoxFileMask, "textBoxFileMask");
            this.textBoxFileMask.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource1"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource2"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource3"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource4"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource5"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource6"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource7"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource8"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource9"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource10"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource11"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource12"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource13"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource14"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource15"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource16"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource17"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource18"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource19"),
            resources.GetString("textBoxFileMask.AutoCompleteCustomSource20")});
            this.textBoxFileMask.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBoxFileMask.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxFileMask.Name = "textBoxFileMask";
            this.toolTip1.SetToolTip(this.textBoxFileMask, resources.GetString("textBoxFileMask.ToolTip"));
            // 
            // labelPath
            // 
            resources.ApplyResources(this.labelPath, "labelPath");
            this.labelPath.Name = "labelPath";
            this.toolTip1.SetToolTip(this.labelPath, resources.GetString("labelPath.ToolTip"));
            // 
            // buttonRun
            // 
            resources.ApplyResources(this.buttonRun, "buttonRun");
            this.buttonRun.BackColor = System.Drawing.Color.DarkGreen;
            this.buttonRun.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonRun.ForeColor = System.Drawing.Color.White;
            this.buttonRun.Name = "buttonRun";
            this.toolTip1.SetToolTip(this.buttonRun, resources.GetString("buttonRun.ToolTip"));
            this.buttonRun.UseVisualStyleBackColor = false;
            this.buttonRun.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // timerScan
            // 
            this.timerScan.Interval = 1000;
            this.timerScan.Tick += new System.EventHandler(this.timerScan_Tick);
            // 
            // c_UpdateProgram
            // 
            this.c_UpdateProgram.CurrentVersion = ((System.Version)(resources.GetObject("c_UpdateProgram.CurrentVersion")));
            this.c_UpdateProgram.DownloadFileIsOk = false;
            this.c_UpdateProgram.Exceptions = ((System.Collections.Generic.List<System.Exception>)(resources.GetObject("c_UpdateProgram.Exceptions")));
            this.c_UpdateProgram.Interval = 240;
            this.c_UpdateProgram.Owner = this;
            this.c_UpdateProgram.ProductCode = "DSF";
            this.c_UpdateProgram.OnUpdateRequired += new System.EventHandler(this.c_UpdateProgram_OnUpdateRequired);
            this.c_UpdateProgram.OnExitApplication += new System.EventHandler(this.c_UpdateProgram_OnExitApplication);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelPath);
            this.Name = "FormMain";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStripFolder.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelSeparator.ResumeLayout(false);
            this.panelSeparator.PerformLayout();
            this.panelPath.ResumeLayout(false);
            this.panelPath.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelPath;
        private System.Windows.Forms.Label labelPath;
        private C_DiskTreeView c_DiskTreeView1;
        private C_DiskInfoControl c_DiskInfoControl1;
        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxFileMask;
        private System.Windows.Forms.Timer timerScan;
        private System.Windows.Forms.Splitter splitter1;
        private C_FilePreview c_FilePreview;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxPreview;
        private System.Windows.Forms.Panel panelSeparator;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxDisk;
        private System.Windows.Forms.Timer timerAdwords;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelDiskFree;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelDiskSize;
        private System.Windows.Forms.LinkLabel linkLabelScan;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxSpecialFolder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxScanMode;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFolder;
        private System.Windows.Forms.ToolStripMenuItem scanFolderToolStripMenuItem;
        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.Label label8;
    }
}
