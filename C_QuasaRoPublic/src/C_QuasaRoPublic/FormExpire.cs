/*
 * Warns that the licence has expired or will soon expire, offering buttons to purchase, to
 * activate, and to continue. The static ShowModal decides from the caller's status object whether
 * the warning is needed, and returns None when it does not show it. The constructor picks a
 * days-left or days-expired message from the same status. Purchase opens the status object's
 * PurchaseUrl, and Activate opens the activation dialog on top of this one.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Warns that the licence is not valid or ends soon, with purchase and activation.
    /// </summary>
    public class FormExpire : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by the message text, the purchase URL and the activation dialog.
        /// </summary>
        private C_QuasaRo.C_AppInfo.TStatValue _statValue;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonPurchase;
        private System.Windows.Forms.Button buttonActivate;
        private System.Windows.Forms.Button buttonContinue;

        private FormExpire(C_QuasaRo.C_AppInfo.TStatValue statValue)
        {
            InitializeComponent();

            _statValue = statValue;
            // A positive ValidDays shows the days left, for example 5; otherwise the message shows
            // ExpiredDays instead.
            if (_statValue.ValidDays > 0)
            {
                labelMessage.Text = string.Format(Properties.Resources.ExpireValidDays, _statValue.ValidDays);
            }
            else
            {
                labelMessage.Text = string.Format(Properties.Resources.ExpireExpired, _statValue.ExpiredDays);
            }
        }

        /// <summary>
        /// Shows the form when the licence is not valid or ends within the given days.
        /// Returns OK only when it was shown and the user continued.
        /// </summary>
        public static DialogResult ShowModal(C_QuasaRo.C_AppInfo.TStatValue statValue, int days)
        {
            DialogResult result = DialogResult.None;
            // With days = 10, a valid licence with 30 days left shows nothing and returns None;
            // one with 7 days left, or any invalid licence, shows the form. A null status also
            // returns None.
            if (statValue != null && (!statValue.Valid || statValue.ValidDays <= days))
            {
                using (FormExpire formExpire = new FormExpire(statValue))
                {
                    // Continue closes with OK; closing the window any other way gives a different
                    // result.
                    result = formExpire.ShowDialog();
                }
            }
            return result;
        }

        private void buttonPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(_statValue.PurchaseUrl);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            // The activation result is ignored; this form stays open and its message is not
            // refreshed.
            FormActivation.ShowDialog(_statValue, false);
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonPurchase = new System.Windows.Forms.Button();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Padding = new System.Windows.Forms.Padding(10);
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonPurchase);
            this.panelButtons.Controls.Add(this.buttonActivate);
            this.panelButtons.Controls.Add(this.buttonContinue);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(400, 40);
            // 
            // buttonPurchase
            // 
            this.buttonPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPurchase.Location = new System.Drawing.Point(151, 8);
            this.buttonPurchase.Name = "buttonPurchase";
            this.buttonPurchase.Size = new System.Drawing.Size(75, 23);
            this.buttonPurchase.TabIndex = 0;
            this.buttonPurchase.Text = Properties.Resources.ExpirePurchase;
            this.buttonPurchase.UseVisualStyleBackColor = true;
            this.buttonPurchase.Click += new System.EventHandler(this.buttonPurchase_Click);
            // 
            // buttonActivate
            // 
            this.buttonActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonActivate.Location = new System.Drawing.Point(232, 8);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(75, 23);
            this.buttonActivate.TabIndex = 1;
            this.buttonActivate.Text = Properties.Resources.ExpireActivate;
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // buttonContinue
            // 
            this.buttonContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonContinue.Location = new System.Drawing.Point(313, 8);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(75, 23);
            this.buttonContinue.TabIndex = 2;
            this.buttonContinue.Text = Properties.Resources.ExpireContinue;
            this.buttonContinue.UseVisualStyleBackColor = true;
            // 
            // FormExpire
            // 
            this.AcceptButton = this.buttonContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 120);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExpire";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.ExpireTitle;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
