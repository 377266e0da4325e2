/*
 * Activates the licence with a key typed by the user, as a modal dialog. The static ShowDialog
 * creates the form around the caller's licence status, shows it, and disposes it when it closes.
 * The Activate button trims the key, passes it with that status object to the status object's
 * client, and closes with OK only when the client reports success. Empty keys, failed activations
 * and exceptions each show a message and leave the dialog open, so the user can try again or close
 * it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Activates the licence with a licence key.
    /// </summary>
    public class FormActivation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Licence status passed in by the caller; its UsClientPublic performs the activation, and
        /// the same object is handed to Activate.
        /// </summary>
        private C_QuasaRo.C_AppInfo.TStatValue _statValue;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonActivate;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Private, so the form can only be opened through the static ShowDialog, which also takes
        /// care of disposing it.
        /// </summary>
        private FormActivation(C_QuasaRo.C_AppInfo.TStatValue statValue)
        {
            InitializeComponent();

            _statValue = statValue;
        }

        /// <summary>
        /// Shows the activation form; returns OK when the licence was activated.
        /// The library has no image for this form, so showImage changes nothing.
        /// </summary>
        public static DialogResult ShowDialog(C_QuasaRo.C_AppInfo.TStatValue statValue, bool showImage)
        {
            // The modal result is read before the using block disposes the form.
            using (FormActivation formActivation = new FormActivation(statValue))
            {
                return formActivation.ShowDialog();
            }
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            // Trimming makes a whitespace-only entry count as empty, so a key of "   " gets the
            // empty-key message and no activation attempt.
            string key = textBoxKey.Text.Trim();
            if (key.Length == 0)
            {
                MessageBox.Show(Properties.Resources.ActivationEmptyKey, this.Text);
                return;
            }

            try
            {
                C_QuasaRo.C_QuasaRoClientPublic usClientPublic = _statValue.UsClientPublic;
                if (usClientPublic.Activate(key, _statValue, usClientPublic.GetDefaultFileName(2)))
                {
                    MessageBox.Show(Properties.Resources.ActivationDone, this.Text);
                    // Setting DialogResult closes the modal dialog with OK; on failure it stays
                    // open for another try.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ActivationFailed, this.Text);
                }
            }
            catch (Exception exc)
            {
                // Any exception from the client is shown by its message only, and the dialog stays
                // open.
                MessageBox.Show(exc.Message, this.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(12, 15);
            this.labelKey.Name = "labelKey";
            this.labelKey.Text = Properties.Resources.ActivationKey;
            // 
            // textBoxKey
            // 
            this.textBoxKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKey.Location = new System.Drawing.Point(12, 35);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(376, 20);
            this.textBoxKey.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonActivate);
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(400, 40);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonActivate
            // 
            this.buttonActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonActivate.Location = new System.Drawing.Point(232, 8);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(75, 23);
            this.buttonActivate.TabIndex = 0;
            this.buttonActivate.Text = Properties.Resources.ActivationActivate;
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(313, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = Properties.Resources.ActivationClose;
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FormActivation
            // 
            this.AcceptButton = this.buttonActivate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(400, 110);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.textBoxKey);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormActivation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.ActivationTitle;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
