/*
 * Download progress window with a file-name label, a progress bar and a byte-count label that the
 * caller updates. Cancel does not close the window; it only raises a flag that the caller must
 * poll through the Cancel property.
 */
using System;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Window showing the download progress of an update.
    /// </summary>
    public class FormUpdateProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Once set it is never cleared, so each download needs a new form.
        /// </summary>
        private bool _cancel;
        public System.Windows.Forms.Label labelFileName;
        public System.Windows.Forms.ProgressBar progressBarPosition;
        public System.Windows.Forms.Label labelBytes;
        private System.Windows.Forms.Button buttonCancel;

        public FormUpdateProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets a value indicating whether the user asked to cancel the download.
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _cancel = true;
            // Disabling the button stops repeat clicks while the caller notices the flag and
            // stops.
            buttonCancel.Enabled = false;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelFileName = new System.Windows.Forms.Label();
            this.progressBarPosition = new System.Windows.Forms.ProgressBar();
            this.labelBytes = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFileName
            // 
            this.labelFileName.AutoEllipsis = true;
            this.labelFileName.Location = new System.Drawing.Point(12, 12);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(416, 20);
            this.labelFileName.TabIndex = 0;
            // 
            // progressBarPosition
            // 
            this.progressBarPosition.Location = new System.Drawing.Point(12, 36);
            this.progressBarPosition.Name = "progressBarPosition";
            this.progressBarPosition.Size = new System.Drawing.Size(416, 23);
            this.progressBarPosition.TabIndex = 1;
            // 
            // labelBytes
            // 
            this.labelBytes.Location = new System.Drawing.Point(12, 66);
            this.labelBytes.Name = "labelBytes";
            this.labelBytes.Size = new System.Drawing.Size(300, 20);
            this.labelBytes.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(338, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 25);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = Properties.Resources.UpdateProgressCancel;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormUpdateProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 107);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.progressBarPosition);
            this.Controls.Add(this.labelBytes);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.UpdateProgressTitle;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
