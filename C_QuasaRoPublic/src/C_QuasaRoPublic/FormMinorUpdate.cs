/*
 * Minor-update notice whose public message and version labels are filled in by the caller; the
 * update button closes the dialog with OK, and the close button or Escape closes it with Cancel.
 */
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Dialog announcing a minor update with an optional link to its description.
    /// </summary>
    public class FormMinorUpdate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Public so the caller can set the text before showing the dialog.
        /// </summary>
        public System.Windows.Forms.Label labelMessage;
        public System.Windows.Forms.Label labelVersions;
        public System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonClose;

        public FormMinorUpdate()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelVersions = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(536, 52);
            this.labelMessage.TabIndex = 0;
            // 
            // labelVersions
            // 
            this.labelVersions.Location = new System.Drawing.Point(12, 70);
            this.labelVersions.Name = "labelVersions";
            this.labelVersions.Size = new System.Drawing.Size(536, 20);
            this.labelVersions.TabIndex = 1;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonUpdate.Location = new System.Drawing.Point(312, 104);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(140, 25);
            this.buttonUpdate.TabIndex = 2;
            this.buttonUpdate.Text = Properties.Resources.MinorUpdateDescription;
            this.buttonUpdate.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(458, 104);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 25);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = Properties.Resources.MinorUpdateClose;
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FormMinorUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(560, 141);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelVersions);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMinorUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.MinorUpdateTitle;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
