/*
 * Asks whether to install an update now or later, returning OK for now and Cancel for later. The
 * caller fills the public message and version labels and MoreInfoUrl, and may call GetTimeItems
 * again with the update mode. The combo then offers reminder delays in minutes, and its
 * SelectedValue gives the caller the choice. The more-information link opens MoreInfoUrl and
 * reports errors through C_Exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Dialog asking whether to install an available update now or to be reminded later.
    /// </summary>
    public class FormUpdateProgram : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the caller through MoreInfoUrl; the link handler opens it.
        /// </summary>
        private string _moreInfoUrl;
        public System.Windows.Forms.Label labelMessage;
        public System.Windows.Forms.Label labelVersions;
        public System.Windows.Forms.LinkLabel linkLabelMoreInfo;
        private System.Windows.Forms.Label labelRemind;
        public System.Windows.Forms.ComboBox comboBoxTime;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonLater;

        public FormUpdateProgram()
        {
            InitializeComponent();

            // Fills the Standard choices so the combo always has items, even if the caller never
            // picks a mode.
            GetTimeItems(C_UpdateProgram.UpdateModeEnum.Standard);
        }

        /// <summary>
        /// Gets or sets the URL opened by the "More information" link.
        /// </summary>
        public string MoreInfoUrl
        {
            get { return _moreInfoUrl; }
            set { _moreInfoUrl = value; }
        }

        /// <summary>
        /// Fills the reminder choices (value in minutes, 0 = skip this version) for the update mode.
        /// </summary>
        /// <param name="mode">The update mode.</param>
        public void GetTimeItems(C_UpdateProgram.UpdateModeEnum mode)
        {
            List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
            // The 60-minute and 240-minute choices are offered for every mode.
            items.Add(new KeyValuePair<int, string>(60, Properties.Resources.TimeHour));
            items.Add(new KeyValuePair<int, string>(240, string.Format(Properties.Resources.TimeHours, 4)));
            // Standard and Recommended end with five choices, including 0 for skipping this
            // version. Important has three choices and cannot skip. Any other mode keeps only the
            // hour and four-hour choices.
            switch (mode)
            {
                case C_UpdateProgram.UpdateModeEnum.Standard:
                case C_UpdateProgram.UpdateModeEnum.Recommended:
                    items.Add(new KeyValuePair<int, string>(1440, Properties.Resources.TimeDay));
                    items.Add(new KeyValuePair<int, string>(10080, Properties.Resources.TimeWeek));
                    items.Add(new KeyValuePair<int, string>(0, Properties.Resources.TimeSkipVersion));
                    break;
                case C_UpdateProgram.UpdateModeEnum.Important:
                    items.Add(new KeyValuePair<int, string>(1440, Properties.Resources.TimeDay));
                    break;
            }

            // Clearing the data source first drops the previous binding when this runs a second
            // time, after the constructor's call.
            comboBoxTime.DataSource = null;
            comboBoxTime.DisplayMember = "Value";
            comboBoxTime.ValueMember = "Key";
            comboBoxTime.DataSource = items;
            // The first item, one hour (60), is always the default selection.
            comboBoxTime.SelectedIndex = 0;
        }

        private void linkLabelMoreInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Errors from opening the address, such as an empty or bad MoreInfoUrl, are shown
                // instead of being thrown.
                Global_FunLib.OpenWebAddress(MoreInfoUrl);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelVersions = new System.Windows.Forms.Label();
            this.linkLabelMoreInfo = new System.Windows.Forms.LinkLabel();
            this.labelRemind = new System.Windows.Forms.Label();
            this.comboBoxTime = new System.Windows.Forms.ComboBox();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonLater = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(536, 44);
            this.labelMessage.TabIndex = 0;
            // 
            // labelVersions
            // 
            this.labelVersions.Location = new System.Drawing.Point(12, 62);
            this.labelVersions.Name = "labelVersions";
            this.labelVersions.Size = new System.Drawing.Size(536, 20);
            this.labelVersions.TabIndex = 1;
            // 
            // linkLabelMoreInfo
            // 
            this.linkLabelMoreInfo.AutoSize = true;
            this.linkLabelMoreInfo.Location = new System.Drawing.Point(12, 88);
            this.linkLabelMoreInfo.Name = "linkLabelMoreInfo";
            this.linkLabelMoreInfo.TabIndex = 2;
            this.linkLabelMoreInfo.TabStop = true;
            this.linkLabelMoreInfo.Text = Properties.Resources.UpdateMoreInfo;
            this.linkLabelMoreInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreInfo_LinkClicked);
            // 
            // labelRemind
            // 
            this.labelRemind.AutoSize = true;
            this.labelRemind.Location = new System.Drawing.Point(12, 127);
            this.labelRemind.Name = "labelRemind";
            this.labelRemind.TabIndex = 3;
            this.labelRemind.Text = Properties.Resources.UpdateRemind;
            // 
            // comboBoxTime
            // 
            this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTime.Location = new System.Drawing.Point(130, 124);
            this.comboBoxTime.Name = "comboBoxTime";
            this.comboBoxTime.Size = new System.Drawing.Size(170, 21);
            this.comboBoxTime.TabIndex = 4;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonUpdate.Location = new System.Drawing.Point(362, 166);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(90, 25);
            this.buttonUpdate.TabIndex = 5;
            this.buttonUpdate.Text = Properties.Resources.UpdateNow;
            this.buttonUpdate.UseVisualStyleBackColor = true;
            // 
            // buttonLater
            // 
            this.buttonLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonLater.Location = new System.Drawing.Point(458, 166);
            this.buttonLater.Name = "buttonLater";
            this.buttonLater.Size = new System.Drawing.Size(90, 25);
            this.buttonLater.TabIndex = 6;
            this.buttonLater.Text = Properties.Resources.UpdateLater;
            this.buttonLater.UseVisualStyleBackColor = true;
            // 
            // FormUpdateProgram
            // 
            this.AcceptButton = this.buttonUpdate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonLater;
            this.ClientSize = new System.Drawing.Size(560, 203);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelVersions);
            this.Controls.Add(this.linkLabelMoreInfo);
            this.Controls.Add(this.labelRemind);
            this.Controls.Add(this.comboBoxTime);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonLater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateProgram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Properties.Resources.UpdateProgramTitle;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
