namespace DiskSpaceFinder
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormConfirm : Form
    {
        public Button buttonYes;
        public Button buttonNo;
        public CheckBox checkBoxAll;
        public Label labelTitle;
        public Label labelText;
        private Panel panelCopy;
        public Label labelToFolder;
        private Label labelCopy;
        public Button buttonCancel;
        private IContainer components = null;

        // Methods
        public FormConfirm(C_DiskInfoControl.CommandEnum command)
        {
            this.InitializeComponent();
            this.panelCopy.Visible = false;
            this.labelCopy.Text = Properties.Resources.MoveTo;
            this.labelTitle.Text = "";
            switch (command)
            {
                case C_DiskInfoControl.CommandEnum.RecycleFile:
                    this.labelTitle.Text = Properties.Resources.RecycleFile;
                    break;

                case C_DiskInfoControl.CommandEnum.DeleteFile:
                    this.labelTitle.Text = Properties.Resources.DeleteFile;
                    break;

                case C_DiskInfoControl.CommandEnum.CopyFile:
                    this.labelCopy.Text = Properties.Resources.CopyTo;
                    this.labelTitle.Text = Properties.Resources.CopyFile;
                    this.panelCopy.Visible = true;
                    break;

                case C_DiskInfoControl.CommandEnum.MoveFile:
                    this.labelTitle.Text = Properties.Resources.MoveFile;
                    this.panelCopy.Visible = true;
                    break;

                case C_DiskInfoControl.CommandEnum.RecycleDir:
                    this.labelTitle.Text = Properties.Resources.RecycleDir;
                    break;

                case C_DiskInfoControl.CommandEnum.DeleteDir:
                    this.labelTitle.Text = Properties.Resources.DeleteDir;
                    break;

                case C_DiskInfoControl.CommandEnum.CopyDir:
                    this.labelCopy.Text = Properties.Resources.CopyTo;
                    this.labelTitle.Text = Properties.Resources.CopyDir;
                    this.panelCopy.Visible = true;
                    break;

                case C_DiskInfoControl.CommandEnum.MoveDir:
                    this.labelTitle.Text = Properties.Resources.MoveDir;
                    this.panelCopy.Visible = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormConfirm));
            this.buttonYes = new Button();
            this.buttonNo = new Button();
            this.checkBoxAll = new CheckBox();
            this.labelTitle = new Label();
            this.labelText = new Label();
            this.panelCopy = new Panel();
            this.labelToFolder = new Label();
            this.labelCopy = new Label();
            this.buttonCancel = new Button();
            this.panelCopy.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.buttonYes, "buttonYes");
            this.buttonYes.DialogResult = DialogResult.Yes;
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.buttonNo, "buttonNo");
            this.buttonNo.DialogResult = DialogResult.No;
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxAll, "checkBoxAll");
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = SystemColors.ActiveCaption;
            this.labelTitle.Name = "labelTitle";
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            resources.ApplyResources(this.panelCopy, "panelCopy");
            this.panelCopy.Controls.Add(this.labelToFolder);
            this.panelCopy.Controls.Add(this.labelCopy);
            this.panelCopy.Name = "panelCopy";
            resources.ApplyResources(this.labelToFolder, "labelToFolder");
            this.labelToFolder.Name = "labelToFolder";
            resources.ApplyResources(this.labelCopy, "labelCopy");
            this.labelCopy.Name = "labelCopy";
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.panelCopy);
            base.Controls.Add(this.labelText);
            base.Controls.Add(this.labelTitle);
            base.Controls.Add(this.checkBoxAll);
            base.Controls.Add(this.buttonNo);
            base.Controls.Add(this.buttonYes);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormConfirm";
            base.TopMost = true;
            this.panelCopy.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        // Properties
        public C_DiskInfoControl.CommandEnum Command { get; set; } = C_DiskInfoControl.CommandEnum.RecycleFile;
    }

}
