/*
 * Shows an about dialog with the application name, product version and licence summary, and can
 * close itself after a set time. The caller calls Init, which fills the title and version labels
 * and then assigns StatValue, whose setter fills the licence and valid-to labels. The dialog
 * closes from the OK button, the Enter key or the auto-close timer.
 */
using System;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Base about form: application name, version and licence information.
    /// </summary>
    public class FormAbout : System.Windows.Forms.Form
    {
        private C_QuasaRo.C_AppInfo.TStatValue _statValue;
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel panelMain;
        protected System.Windows.Forms.Panel panelImage;
        protected System.Windows.Forms.PictureBox pictureBoxLogo;
        protected System.Windows.Forms.Panel panelText;
        protected System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelLicense;
        private System.Windows.Forms.Label labelValidTo;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonOk;
        protected System.Windows.Forms.Timer timerAutoClose;

        public FormAbout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the application name, the version and the licence; a non-zero showTime closes the form after that many milliseconds.
        /// </summary>
        public void Init(C_QuasaRo.C_AppInfo.TStatValue statValue, int showTime, string applicationName)
        {
            this.Text = applicationName;
            labelTitle.Text = applicationName;
            labelVersion.Text = string.Format(Properties.Resources.AboutVersion, Application.ProductVersion);
            // Assigned through the property so that its setter also fills the licence labels.
            StatValue = statValue;
            // showTime is in milliseconds; 0 leaves the timer off, so the dialog stays open until
            // the user closes it.
            if (showTime != 0)
            {
                timerAutoClose.Interval = showTime;
                timerAutoClose.Enabled = true;
            }
        }

        public C_QuasaRo.C_AppInfo.TStatValue StatValue
        {
            get { return _statValue; }
            set
            {
                _statValue = value;
                // Clearing first means a null value, or a ValidTo of DateTime.MinValue, leaves the
                // labels blank instead of keeping earlier text.
                labelLicense.Text = string.Empty;
                labelValidTo.Text = string.Empty;
                if (_statValue != null)
                {
                    labelLicense.Text = _statValue.ToInfoStringShort();
                    if (_statValue.ValidTo != DateTime.MinValue)
                    {
                        labelValidTo.Text = string.Format(Properties.Resources.AboutValidTo, _statValue.ValidTo);
                    }
                }
            }
        }

        private void timerAutoClose_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before closing so that the tick cannot fire a second time.
            timerAutoClose.Enabled = false;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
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

        /// <summary>
        /// Docked controls are laid out from the last one added to the first, so labelTitle sits at
        /// the top with version, licence and valid-to below it, and panelButtons takes the bottom
        /// before panelMain fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelImage = new System.Windows.Forms.Panel();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.panelText = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelLicense = new System.Windows.Forms.Label();
            this.labelValidTo = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.timerAutoClose = new System.Windows.Forms.Timer(this.components);
            this.panelMain.SuspendLayout();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panelText.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelText);
            this.panelMain.Controls.Add(this.panelImage);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.pictureBoxLogo);
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelImage.Name = "panelImage";
            this.panelImage.Padding = new System.Windows.Forms.Padding(10);
            this.panelImage.Size = new System.Drawing.Size(110, 150);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabStop = false;
            // 
            // panelText
            // 
            this.panelText.Controls.Add(this.labelValidTo);
            this.panelText.Controls.Add(this.labelLicense);
            this.panelText.Controls.Add(this.labelVersion);
            this.panelText.Controls.Add(this.labelTitle);
            this.panelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelText.Name = "panelText";
            this.panelText.Padding = new System.Windows.Forms.Padding(0, 10, 10, 0);
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(320, 28);
            // 
            // labelVersion
            // 
            this.labelVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(320, 22);
            // 
            // labelLicense
            // 
            this.labelLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new System.Drawing.Size(320, 48);
            // 
            // labelValidTo
            // 
            this.labelValidTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelValidTo.Name = "labelValidTo";
            this.labelValidTo.Size = new System.Drawing.Size(320, 22);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOk);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(440, 40);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(353, 8);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = Properties.Resources.AboutOk;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // timerAutoClose
            // 
            this.timerAutoClose.Tick += new System.EventHandler(this.timerAutoClose_Tick);
            // 
            // FormAbout
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 190);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panelMain.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panelText.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
