namespace DiskSpaceFinder
{
    partial class C_DiskInfoControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_DiskInfoControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelScaned = new System.Windows.Forms.Label();
            this.imageListFolder = new System.Windows.Forms.ImageList(this.components);
            this.bindingSourceFileTypes = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewFiles = new System.Windows.Forms.DataGridView();
            this.ColumnFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFileFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFiles = new System.Windows.Forms.Panel();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.numericUpDownFileSizeLimit = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonMoveTo = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonMoveToTrash = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.backgroundWorkerFiles = new System.ComponentModel.BackgroundWorker();
            this.panelMain = new System.Windows.Forms.Panel();
            this.progressBarCommand = new System.Windows.Forms.ProgressBar();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tabControlInfo = new EasyEmailClient.C_TabControl(this.components);
            this.tabPageFolders = new System.Windows.Forms.TabPage();
            this.dataGridViewFolders = new System.Windows.Forms.DataGridView();
            this.ColumnFolderName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFolderSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFolderFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFolderFiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCreationTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.button4 = new System.Windows.Forms.Button();
            this.buttonDeleteFile = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPageFileExt = new System.Windows.Forms.TabPage();
            this.dataGridViewFileExt = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFiles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceFolders = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceFiles = new System.Windows.Forms.BindingSource(this.components);
            this.folderBrowserDialogSave = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerShowFiles = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFiles)).BeginInit();
            this.panelFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFileSizeLimit)).BeginInit();
            this.panelMain.SuspendLayout();
            this.tabControlInfo.SuspendLayout();
            this.tabPageFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.tabPageFileExt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // labelScaned
            // 
            resources.ApplyResources(this.labelScaned, "labelScaned");
            this.labelScaned.Name = "labelScaned";
            this.toolTip1.SetToolTip(this.labelScaned, resources.GetString("labelScaned.ToolTip"));
            // 
            // imageListFolder
            // 
            this.imageListFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFolder.ImageStream")));
            this.imageListFolder.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFolder.Images.SetKeyName(0, "Folder_16x16.png");
            this.imageListFolder.Images.SetKeyName(1, "FolderOpen_16x16_72.png");
            // 
            // bindingSourceFileTypes
            // 
            this.bindingSourceFileTypes.PositionChanged += new System.EventHandler(this.bindingSourceFileTypes_PositionChanged);
            // 
            // dataGridViewFiles
            // 
            resources.ApplyResources(this.dataGridViewFiles, "dataGridViewFiles");
            this.dataGridViewFiles.AllowUserToAddRows = false;
            this.dataGridViewFiles.AllowUserToDeleteRows = false;
            this.dataGridViewFiles.AllowUserToOrderColumns = true;
            this.dataGridViewFiles.AllowUserToResizeRows = false;
            this.dataGridViewFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFileName,
            this.ColumnFileType,
            this.ColumnFileSize,
            this.ColumnLastModified,
            this.ColumnFileFolder});
            this.dataGridViewFiles.Name = "dataGridViewFiles";
            this.dataGridViewFiles.ReadOnly = true;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Khaki;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewFiles.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFiles.ShowCellErrors = false;
            this.dataGridViewFiles.ShowCellToolTips = false;
            this.dataGridViewFiles.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.dataGridViewFiles, resources.GetString("dataGridViewFiles.ToolTip"));
            this.dataGridViewFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFiles_CellClick);
            this.dataGridViewFiles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFiles_CellDoubleClick);
            this.dataGridViewFiles.CurrentCellChanged += new System.EventHandler(this.dataGridViewFiles_CurrentCellChanged);
            this.dataGridViewFiles.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewFiles_DataBindingComplete);
            this.dataGridViewFiles.SelectionChanged += new System.EventHandler(this.dataGridViewFiles_SelectionChanged);
            this.dataGridViewFiles.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewFiles_SortCompare);
            this.dataGridViewFiles.Sorted += new System.EventHandler(this.dataGridViewFiles_Sorted);
            // 
            // ColumnFileName
            // 
            this.ColumnFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFileName.DataPropertyName = "Name";
            resources.ApplyResources(this.ColumnFileName, "ColumnFileName");
            this.ColumnFileName.Name = "ColumnFileName";
            this.ColumnFileName.ReadOnly = true;
            // 
            // ColumnFileType
            // 
            this.ColumnFileType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFileType.DataPropertyName = "Type";
            resources.ApplyResources(this.ColumnFileType, "ColumnFileType");
            this.ColumnFileType.Name = "ColumnFileType";
            this.ColumnFileType.ReadOnly = true;
            // 
            // ColumnFileSize
            // 
            this.ColumnFileSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFileSize.DataPropertyName = "Size";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.ColumnFileSize.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.ColumnFileSize, "ColumnFileSize");
            this.ColumnFileSize.Name = "ColumnFileSize";
            this.ColumnFileSize.ReadOnly = true;
            // 
            // ColumnLastModified
            // 
            this.ColumnLastModified.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLastModified.DataPropertyName = "LastModified";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ColumnLastModified.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.ColumnLastModified, "ColumnLastModified");
            this.ColumnLastModified.Name = "ColumnLastModified";
            this.ColumnLastModified.ReadOnly = true;
            // 
            // ColumnFileFolder
            // 
            this.ColumnFileFolder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFileFolder.DataPropertyName = "Folder";
            resources.ApplyResources(this.ColumnFileFolder, "ColumnFileFolder");
            this.ColumnFileFolder.Name = "ColumnFileFolder";
            this.ColumnFileFolder.ReadOnly = true;
            // 
            // panelFiles
            // 
            resources.ApplyResources(this.panelFiles, "panelFiles");
            this.panelFiles.Controls.Add(this.buttonFolder);
            this.panelFiles.Controls.Add(this.numericUpDownFileSizeLimit);
            this.panelFiles.Controls.Add(this.label2);
            this.panelFiles.Controls.Add(this.buttonOpen);
            this.panelFiles.Controls.Add(this.buttonMoveTo);
            this.panelFiles.Controls.Add(this.buttonCopy);
            this.panelFiles.Controls.Add(this.buttonDelete);
            this.panelFiles.Controls.Add(this.dataGridViewFiles);
            this.panelFiles.Controls.Add(this.buttonMoveToTrash);
            this.panelFiles.Controls.Add(this.label3);
            this.panelFiles.Name = "panelFiles";
            this.toolTip1.SetToolTip(this.panelFiles, resources.GetString("panelFiles.ToolTip"));
            // 
            // buttonFolder
            // 
            resources.ApplyResources(this.buttonFolder, "buttonFolder");
            this.buttonFolder.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonFolder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonFolder.Name = "buttonFolder";
            this.toolTip1.SetToolTip(this.buttonFolder, resources.GetString("buttonFolder.ToolTip"));
            this.buttonFolder.UseVisualStyleBackColor = false;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // numericUpDownFileSizeLimit
            // 
            resources.ApplyResources(this.numericUpDownFileSizeLimit, "numericUpDownFileSizeLimit");
            this.numericUpDownFileSizeLimit.Increment = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownFileSizeLimit.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.numericUpDownFileSizeLimit.Name = "numericUpDownFileSizeLimit";
            this.toolTip1.SetToolTip(this.numericUpDownFileSizeLimit, resources.GetString("numericUpDownFileSizeLimit.ToolTip"));
            this.numericUpDownFileSizeLimit.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // buttonOpen
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonOpen.Name = "buttonOpen";
            this.toolTip1.SetToolTip(this.buttonOpen, resources.GetString("buttonOpen.ToolTip"));
            this.buttonOpen.UseVisualStyleBackColor = false;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonMoveTo
            // 
            resources.ApplyResources(this.buttonMoveTo, "buttonMoveTo");
            this.buttonMoveTo.BackColor = System.Drawing.Color.Khaki;
            this.buttonMoveTo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonMoveTo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonMoveTo.Name = "buttonMoveTo";
            this.toolTip1.SetToolTip(this.buttonMoveTo, resources.GetString("buttonMoveTo.ToolTip"));
            this.buttonMoveTo.UseVisualStyleBackColor = false;
            this.buttonMoveTo.Click += new System.EventHandler(this.buttonMoveTo_Click);
            // 
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.BackColor = System.Drawing.Color.Khaki;
            this.buttonCopy.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonCopy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCopy.Name = "buttonCopy";
            this.toolTip1.SetToolTip(this.buttonCopy, resources.GetString("buttonCopy.ToolTip"));
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.Color.Khaki;
            this.buttonDelete.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDelete.Name = "buttonDelete";
            this.toolTip1.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonMoveToTrash
            // 
            resources.ApplyResources(this.buttonMoveToTrash, "buttonMoveToTrash");
            this.buttonMoveToTrash.BackColor = System.Drawing.Color.Khaki;
            this.buttonMoveToTrash.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonMoveToTrash.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonMoveToTrash.Name = "buttonMoveToTrash";
            this.toolTip1.SetToolTip(this.buttonMoveToTrash, resources.GetString("buttonMoveToTrash.ToolTip"));
            this.buttonMoveToTrash.UseVisualStyleBackColor = false;
            this.buttonMoveToTrash.Click += new System.EventHandler(this.buttonMoveToTrash_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // backgroundWorkerFiles
            // 
            this.backgroundWorkerFiles.WorkerReportsProgress = true;
            this.backgroundWorkerFiles.WorkerSupportsCancellation = true;
            this.backgroundWorkerFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFiles_DoWork);
            this.backgroundWorkerFiles.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFiles_ProgressChanged);
            this.backgroundWorkerFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerFiles_RunWorkerCompleted);
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.progressBarCommand);
            this.panelMain.Controls.Add(this.labelScaned);
            this.panelMain.Controls.Add(this.panelFiles);
            this.panelMain.Controls.Add(this.splitter1);
            this.panelMain.Controls.Add(this.tabControlInfo);
            this.panelMain.Name = "panelMain";
            this.toolTip1.SetToolTip(this.panelMain, resources.GetString("panelMain.ToolTip"));
            // 
            // progressBarCommand
            // 
            resources.ApplyResources(this.progressBarCommand, "progressBarCommand");
            this.progressBarCommand.Name = "progressBarCommand";
            this.progressBarCommand.Step = 1;
            this.toolTip1.SetToolTip(this.progressBarCommand, resources.GetString("progressBarCommand.ToolTip"));
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip1.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            // 
            // tabControlInfo
            // 
            resources.ApplyResources(this.tabControlInfo, "tabControlInfo");
            this.tabControlInfo.Controls.Add(this.tabPageFolders);
            this.tabControlInfo.Controls.Add(this.tabPageFileExt);
            this.tabControlInfo.EnableTabCaptions = true;
            this.tabControlInfo.Name = "tabControlInfo";
            this.tabControlInfo.OrderIndexOfSelectedPage = 0;
            this.tabControlInfo.SelectedIndex = 0;
            this.tabControlInfo.ShowBoder = false;
            this.tabControlInfo.ShowTabCaptions = true;
            this.toolTip1.SetToolTip(this.tabControlInfo, resources.GetString("tabControlInfo.ToolTip"));
            this.tabControlInfo.SelectedIndexChanged += new System.EventHandler(this.tabControlInfo_SelectedIndexChanged);
            this.tabControlInfo.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlInfo_Selected);
            // 
            // tabPageFolders
            // 
            resources.ApplyResources(this.tabPageFolders, "tabPageFolders");
            this.tabPageFolders.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFolders.Controls.Add(this.dataGridViewFolders);
            this.tabPageFolders.Controls.Add(this.panelButtons);
            this.tabPageFolders.Name = "tabPageFolders";
            this.toolTip1.SetToolTip(this.tabPageFolders, resources.GetString("tabPageFolders.ToolTip"));
            // 
            // dataGridViewFolders
            // 
            resources.ApplyResources(this.dataGridViewFolders, "dataGridViewFolders");
            this.dataGridViewFolders.AllowUserToAddRows = false;
            this.dataGridViewFolders.AllowUserToDeleteRows = false;
            this.dataGridViewFolders.AllowUserToOrderColumns = true;
            this.dataGridViewFolders.AllowUserToResizeRows = false;
            this.dataGridViewFolders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFolders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFolderName,
            this.ColumnFolderSize,
            this.ColumnFolderFolder,
            this.ColumnFolderFiles,
            this.ColumnCreationTime});
            this.dataGridViewFolders.Name = "dataGridViewFolders";
            this.dataGridViewFolders.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewFolders.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewFolders.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewFolders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFolders.ShowCellErrors = false;
            this.dataGridViewFolders.ShowCellToolTips = false;
            this.dataGridViewFolders.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.dataGridViewFolders, resources.GetString("dataGridViewFolders.ToolTip"));
            this.dataGridViewFolders.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFolders_CellClick);
            this.dataGridViewFolders.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewFolders_DataBindingComplete);
            this.dataGridViewFolders.SelectionChanged += new System.EventHandler(this.dataGridViewFolders_SelectionChanged);
            this.dataGridViewFolders.Sorted += new System.EventHandler(this.dataGridViewFolders_Sorted);
            // 
            // ColumnFolderName
            // 
            this.ColumnFolderName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFolderName.DataPropertyName = "Name";
            resources.ApplyResources(this.ColumnFolderName, "ColumnFolderName");
            this.ColumnFolderName.Name = "ColumnFolderName";
            this.ColumnFolderName.ReadOnly = true;
            // 
            // ColumnFolderSize
            // 
            this.ColumnFolderSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnFolderSize.DataPropertyName = "Size";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            dataGridViewCellStyle6.Format = "0,#.";
            dataGridViewCellStyle6.NullValue = null;
            this.ColumnFolderSize.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.ColumnFolderSize, "ColumnFolderSize");
            this.ColumnFolderSize.Name = "ColumnFolderSize";
            this.ColumnFolderSize.ReadOnly = true;
            // 
            // ColumnFolderFolder
            // 
            this.ColumnFolderFolder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnFolderFolder.DataPropertyName = "Folders";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.ColumnFolderFolder.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.ColumnFolderFolder, "ColumnFolderFolder");
            this.ColumnFolderFolder.Name = "ColumnFolderFolder";
            this.ColumnFolderFolder.ReadOnly = true;
            // 
            // ColumnFolderFiles
            // 
            this.ColumnFolderFiles.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnFolderFiles.DataPropertyName = "Files";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.ColumnFolderFiles.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.ColumnFolderFiles, "ColumnFolderFiles");
            this.ColumnFolderFiles.Name = "ColumnFolderFiles";
            this.ColumnFolderFiles.ReadOnly = true;
            // 
            // ColumnCreationTime
            // 
            this.ColumnCreationTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnCreationTime.DataPropertyName = "Date";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ColumnCreationTime.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.ColumnCreationTime, "ColumnCreationTime");
            this.ColumnCreationTime.Name = "ColumnCreationTime";
            this.ColumnCreationTime.ReadOnly = true;
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.flowLayoutPanelButtons);
            this.panelButtons.Name = "panelButtons";
            this.toolTip1.SetToolTip(this.panelButtons, resources.GetString("panelButtons.ToolTip"));
            // 
            // flowLayoutPanelButtons
            // 
            resources.ApplyResources(this.flowLayoutPanelButtons, "flowLayoutPanelButtons");
            this.flowLayoutPanelButtons.Controls.Add(this.button4);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonDeleteFile);
            this.flowLayoutPanelButtons.Controls.Add(this.button1);
            this.flowLayoutPanelButtons.Controls.Add(this.button2);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.toolTip1.SetToolTip(this.flowLayoutPanelButtons, resources.GetString("flowLayoutPanelButtons.ToolTip"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.button4.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button4.Name = "button4";
            this.toolTip1.SetToolTip(this.button4, resources.GetString("button4.ToolTip"));
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // buttonDeleteFile
            // 
            resources.ApplyResources(this.buttonDeleteFile, "buttonDeleteFile");
            this.buttonDeleteFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.buttonDeleteFile.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonDeleteFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDeleteFile.Name = "buttonDeleteFile";
            this.toolTip1.SetToolTip(this.buttonDeleteFile, resources.GetString("buttonDeleteFile.ToolTip"));
            this.buttonDeleteFile.UseVisualStyleBackColor = false;
            this.buttonDeleteFile.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Name = "button1";
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button2.Name = "button2";
            this.toolTip1.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPageFileExt
            // 
            resources.ApplyResources(this.tabPageFileExt, "tabPageFileExt");
            this.tabPageFileExt.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFileExt.Controls.Add(this.dataGridViewFileExt);
            this.tabPageFileExt.Name = "tabPageFileExt";
            this.toolTip1.SetToolTip(this.tabPageFileExt, resources.GetString("tabPageFileExt.ToolTip"));
            this.tabPageFileExt.Enter += new System.EventHandler(this.tabPageFileExt_Enter);
            // 
            // dataGridViewFileExt
            // 
            resources.ApplyResources(this.dataGridViewFileExt, "dataGridViewFileExt");
            this.dataGridViewFileExt.AllowUserToAddRows = false;
            this.dataGridViewFileExt.AllowUserToDeleteRows = false;
            this.dataGridViewFileExt.AllowUserToOrderColumns = true;
            this.dataGridViewFileExt.AllowUserToResizeRows = false;
            this.dataGridViewFileExt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFileExt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnSize,
            this.ColumnFiles});
            this.dataGridViewFileExt.Name = "dataGridViewFileExt";
            this.dataGridViewFileExt.ReadOnly = true;
            this.dataGridViewFileExt.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFileExt.ShowCellErrors = false;
            this.dataGridViewFileExt.ShowCellToolTips = false;
            this.dataGridViewFileExt.ShowRowErrors = false;
            this.toolTip1.SetToolTip(this.dataGridViewFileExt, resources.GetString("dataGridViewFileExt.ToolTip"));
            this.dataGridViewFileExt.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFileExt_CellClick);
            this.dataGridViewFileExt.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewFileExt_DataBindingComplete);
            this.dataGridViewFileExt.Sorted += new System.EventHandler(this.dataGridViewFileExt_Sorted);
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnName.DataPropertyName = "Name";
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnSize
            // 
            this.ColumnSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnSize.DataPropertyName = "Size";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.ColumnSize.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.ColumnSize, "ColumnSize");
            this.ColumnSize.Name = "ColumnSize";
            this.ColumnSize.ReadOnly = true;
            // 
            // ColumnFiles
            // 
            this.ColumnFiles.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnFiles.DataPropertyName = "Files";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.ColumnFiles.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.ColumnFiles, "ColumnFiles");
            this.ColumnFiles.Name = "ColumnFiles";
            this.ColumnFiles.ReadOnly = true;
            // 
            // bindingSourceFolders
            // 
            this.bindingSourceFolders.PositionChanged += new System.EventHandler(this.bindingSourceFolders_PositionChanged);
            // 
            // bindingSourceFiles
            // 
            this.bindingSourceFiles.CurrentChanged += new System.EventHandler(this.bindingSourceFiles_CurrentChanged);
            // 
            // folderBrowserDialogSave
            // 
            resources.ApplyResources(this.folderBrowserDialogSave, "folderBrowserDialogSave");
            // 
            // timerShowFiles
            // 
            this.timerShowFiles.Interval = 1;
            this.timerShowFiles.Tick += new System.EventHandler(this.timerShowFiles_Tick);
            // 
            // C_DiskInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "C_DiskInfoControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFileTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFiles)).EndInit();
            this.panelFiles.ResumeLayout(false);
            this.panelFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFileSizeLimit)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.tabControlInfo.ResumeLayout(false);
            this.tabPageFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFolders)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.tabPageFileExt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFileExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFiles)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelScaned;
        private System.Windows.Forms.ImageList imageListFolder;
        private System.Windows.Forms.DataGridView dataGridViewFiles;
        private System.Windows.Forms.Panel panelFiles;
        private System.Windows.Forms.BindingSource bindingSourceFileTypes;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFiles;
        private System.Windows.Forms.TabPage tabPageFileExt;
        private System.Windows.Forms.DataGridView dataGridViewFileExt;
        private System.Windows.Forms.TabPage tabPageFolders;
        private System.Windows.Forms.DataGridView dataGridViewFolders;
        private EasyEmailClient.C_TabControl tabControlInfo;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.BindingSource bindingSourceFolders;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button buttonMoveToTrash;
        private System.Windows.Forms.Button buttonMoveTo;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button buttonDeleteFile;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.BindingSource bindingSourceFiles;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSave;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ProgressBar progressBarCommand;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown numericUpDownFileSizeLimit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFolderName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFolderSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFolderFolder;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFolderFiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCreationTime;
        private System.Windows.Forms.Button buttonFolder;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFileType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFileSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastModified;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFileFolder;
        private System.Windows.Forms.Timer timerShowFiles;
    }
}
