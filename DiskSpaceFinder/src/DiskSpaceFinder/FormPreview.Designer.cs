namespace DiskSpaceFinder
{
    partial class FormPreview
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreview));
            this.c_FilePreview = new C_FilePreview();
            this.SuspendLayout();
            // 
            // c_FilePreview
            // 
            resources.ApplyResources(this.c_FilePreview, "c_FilePreview");
            this.c_FilePreview.FilePath = null;
            this.c_FilePreview.FocusedConrol = null;
            this.c_FilePreview.HtmlFilePath = null;
            this.c_FilePreview.Name = "c_FilePreview";
            // 
            // FormPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_FilePreview);
            this.Name = "FormPreview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPreview_FormClosing);
            this.ResumeLayout(false);
        }

        public C_FilePreview c_FilePreview;
    }
}
