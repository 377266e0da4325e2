namespace DiskSpaceFinder
{
    partial class C_FilePreview
    {
        /// <summary>
        /// Der Komponenten-Designer benötigt diese Variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_FilePreview));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.c_TabControlFile = new EasyEmailClient.C_TabControl(this.components);
            this.tabPageNone = new System.Windows.Forms.TabPage();
            this.labelEmpty = new System.Windows.Forms.Label();
            this.tabPageImage = new System.Windows.Forms.TabPage();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.tabPageRtf = new System.Windows.Forms.TabPage();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.tabPageHtml = new System.Windows.Forms.TabPage();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.timerShowFile = new System.Windows.Forms.Timer(this.components);
            this.c_TabControlFile.SuspendLayout();
            this.tabPageNone.SuspendLayout();
            this.tabPageImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.tabPageRtf.SuspendLayout();
            this.tabPageHtml.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // c_TabControlFile
            // 
            resources.ApplyResources(this.c_TabControlFile, "c_TabControlFile");
            this.c_TabControlFile.Controls.Add(this.tabPageNone);
            this.c_TabControlFile.Controls.Add(this.tabPageImage);
            this.c_TabControlFile.Controls.Add(this.tabPageRtf);
            this.c_TabControlFile.Controls.Add(this.tabPageHtml);
            this.c_TabControlFile.EnableTabCaptions = true;
            this.c_TabControlFile.Name = "c_TabControlFile";
            this.c_TabControlFile.OrderIndexOfSelectedPage = 0;
            this.c_TabControlFile.SelectedIndex = 0;
            this.c_TabControlFile.ShowBoder = false;
            // 
            // tabPageNone
            // 
            resources.ApplyResources(this.tabPageNone, "tabPageNone");
            this.tabPageNone.Controls.Add(this.labelEmpty);
            this.tabPageNone.Name = "tabPageNone";
            this.tabPageNone.UseVisualStyleBackColor = true;
            // 
            // labelEmpty
            // 
            resources.ApplyResources(this.labelEmpty, "labelEmpty");
            this.labelEmpty.Name = "labelEmpty";
            this.labelEmpty.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
            // 
            // tabPageImage
            // 
            resources.ApplyResources(this.tabPageImage, "tabPageImage");
            this.tabPageImage.Controls.Add(this.pictureBox);
            this.tabPageImage.Name = "tabPageImage";
            this.tabPageImage.UseVisualStyleBackColor = true;
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
            // 
            // tabPageRtf
            // 
            resources.ApplyResources(this.tabPageRtf, "tabPageRtf");
            this.tabPageRtf.Controls.Add(this.richTextBox);
            this.tabPageRtf.Name = "tabPageRtf";
            this.tabPageRtf.UseVisualStyleBackColor = true;
            // 
            // richTextBox
            // 
            resources.ApplyResources(this.richTextBox, "richTextBox");
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.DoubleClick += new System.EventHandler(this.pictureBox_DoubleClick);
            // 
            // tabPageHtml
            // 
            resources.ApplyResources(this.tabPageHtml, "tabPageHtml");
            this.tabPageHtml.Controls.Add(this.webBrowser);
            this.tabPageHtml.Name = "tabPageHtml";
            this.tabPageHtml.UseVisualStyleBackColor = true;
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.CausesValidation = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            // 
            // timerShowFile
            // 
            this.timerShowFile.Interval = 300;
            this.timerShowFile.Tick += new System.EventHandler(this.timerShowFile_Tick);
            // 
            // C_FilePreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_TabControlFile);
            this.Name = "C_FilePreview";
            this.c_TabControlFile.ResumeLayout(false);
            this.tabPageNone.ResumeLayout(false);
            this.tabPageImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.tabPageRtf.ResumeLayout(false);
            this.tabPageHtml.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private EasyEmailClient.C_TabControl c_TabControlFile;
        private System.Windows.Forms.TabPage tabPageImage;
        private System.Windows.Forms.TabPage tabPageHtml;
        private System.Windows.Forms.RichTextBox richTextBox;
        public System.Windows.Forms.WebBrowser webBrowser;
        public System.Windows.Forms.PictureBox pictureBox;
        public System.Windows.Forms.TabPage tabPageRtf;
        private System.Windows.Forms.TabPage tabPageNone;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label labelEmpty;
        private System.Windows.Forms.Timer timerShowFile;

    }
}
