namespace DiskSpaceFinder
{
    partial class C_DiskTreeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.Windows.Forms.ImageList imageListFolder;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_DiskTreeView));
            this.imageListFolder = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageListFolder
            // 
            this.imageListFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFolder.ImageStream")));
            this.imageListFolder.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFolder.Images.SetKeyName(0, "Folder_16x16.png");
            this.imageListFolder.Images.SetKeyName(1, "FolderOpen_16x16_72.png");
            // 
            // C_DiskTreeView
            // 
            this.ImageIndex = 0;
            this.ImageList = this.imageListFolder;
            this.LineColor = System.Drawing.Color.Black;
            this.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
            this.SelectedImageIndex = 0;
            this.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.C_DiskTreeView_AfterExpand);
            this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.C_DiskTreeView_AfterSelect);
            this.ResumeLayout(false);

        }
    }
}
