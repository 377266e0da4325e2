/*
 * Turns the rows of the first table in an advertising DataSet into a vertical list of clickable
 * links, each showing the row's Name field and carrying its Url field. Rows before the lastAdwords
 * index are skipped. The caller reads IsAdwords after construction to learn whether any link was
 * added. Clicking a link starts the stored URL with Process.Start and shows a message box when
 * that fails.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Shows the advertising messages left by C_Adwords.SynchronizeAdwords as links.
    /// </summary>
    public class FormAdwords : System.Windows.Forms.Form
    {
        /// <summary>
        /// Becomes true as soon as one link is added; it is never reset.
        /// </summary>
        private bool _isAdwords;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLinks;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Adds a link for each message of the first table's view, skipping the first lastAdwords messages.
        /// </summary>
        public FormAdwords(DataSet dsAdwords, C_QuasaRo.C_AppInfo.TStatValue statValue, int lastAdwords)
        {
            InitializeComponent();

            // A null DataSet or one with no tables adds no links, so IsAdwords stays false.
            if (dsAdwords != null && dsAdwords.Tables.Count > 0)
            {
                DataView dvAdwords = dsAdwords.Tables[0].DefaultView;
                // With lastAdwords = 2 and a view of 5 rows, rows 2, 3 and 4 become three links;
                // when lastAdwords is equal to or greater than the row count, no link is added.
                for (int i = lastAdwords; i < dvAdwords.Count; i++)
                {
                    LinkLabel linkLabel = new LinkLabel();
                    linkLabel.AutoSize = true;
                    linkLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
                    linkLabel.Text = C_Adwords.GetFieldValueString(dvAdwords[i], "Name");
                    // Links[0] is the default link covering the whole text; its LinkData holds the
                    // URL that the click handler reads back.
                    linkLabel.Links[0].LinkData = C_Adwords.GetFieldValueString(dvAdwords[i], "Url");
                    linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
                    flowLayoutPanelLinks.Controls.Add(linkLabel);
                    _isAdwords = true;
                }
            }
        }

        /// <summary>
        /// Indicates whether there is any message to show.
        /// </summary>
        public bool IsAdwords
        {
            get { return _isAdwords; }
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // LinkData is cast back to string, because the constructor stored a string there.
                Process.Start((string)e.Link.LinkData);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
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
            this.flowLayoutPanelLinks = new System.Windows.Forms.FlowLayoutPanel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelLinks
            // 
            this.flowLayoutPanelLinks.AutoScroll = true;
            this.flowLayoutPanelLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelLinks.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelLinks.Name = "flowLayoutPanelLinks";
            this.flowLayoutPanelLinks.Padding = new System.Windows.Forms.Padding(10);
            this.flowLayoutPanelLinks.WrapContents = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(400, 40);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(313, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = Properties.Resources.AdwordsClose;
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // FormAdwords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.flowLayoutPanelLinks);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAdwords";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Resources.AdwordsTitle;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
