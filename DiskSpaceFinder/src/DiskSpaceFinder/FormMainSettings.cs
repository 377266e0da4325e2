/*
 * Settings window with a single tab holding a language picker and buttons for about, activation,
 * purchase and update checks. The constructor fills the language list from the stored user value
 * and only then arms the selection handler, so filling the list neither saves nor prompts. The
 * about and activation buttons ask Program.FormMain to load its module when GetStatValue is null,
 * then act only if a value exists. Picking a language stores it and, if it differs from the one at
 * open, offers to restart the application.
 */
namespace DiskSpaceFinder
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    public  class FormMainSettings : Form
    {
        private EasyEmailClient.C_TabControl c_NBTabControl;
        private TabPage tabPageLicense;
        private GroupBox groupBox2;
        private Button buttonPurchase;
        private GroupBox groupBox1;
        private Button button1;
        private GroupBox groupBoxAbout;
        private Button buttonAbout;
        /// <summary>
        /// Stored language code read when the form opens, with "auto" standing for an empty stored
        /// value; later picks are compared with it to decide whether to offer a restart.
        /// </summary>
        private string originalLanguage = null;
        private Panel panelLanguage;
        private ComboBox comboBoxLanguage;
        private Label labelLanguge;
     /// <summary>
     /// Stays false until the constructor has bound and preselected the combo box, so
     /// SelectedIndexChanged events raised during binding are ignored.
     /// </summary>
     private bool _enableChangeLanguage = false;
     private IContainer components = null;

      public FormMainSettings() {
         InitializeComponent();
         try {
             originalLanguage = C_Functions.GetUserValueString("Language", "auto");
             // Choosing the automatic entry saves an empty value, so an empty value is mapped back
             // to "auto" to match that entry.
             if (string.IsNullOrEmpty(originalLanguage))
                 originalLanguage = "auto";

             // Keys are the localized display texts and values are culture codes; the binding
             // shows Key and returns Value, so SelectedValue can be set straight from the stored
             // code.
             Dictionary<string, string> d = new Dictionary<string, string>();
             d.Add(Properties.Resources.LanguageAuto, "auto");
             d.Add(Properties.Resources.LanguageEn, "en-US");
             d.Add(Properties.Resources.LanguageSk, "sk-SK");


             comboBoxLanguage.DataSource = new BindingSource(d, null);
             comboBoxLanguage.DisplayMember = "Key";
             comboBoxLanguage.ValueMember = "Value";
             comboBoxLanguage.SelectedValue = originalLanguage;
             _enableChangeLanguage = true;
         } catch (Exception exc) { C_Exception.ShowException(exc, true); }
      }

      /// <summary>
      /// Any exception here is dropped without a message; the dialog title is the application name,
      /// " - " and the current AppMode.
      /// </summary>
      private void buttonAbout_Click(object sender, EventArgs e) {
         try {
             if (Program.FormMain.GetStatValue() == null) {
                 Program.FormMain.LoadModule();
             }
             if (Program.FormMain.GetStatValue() != null)
                FormAboutSpaceFinder.ShowDialog(Program.FormMain.GetStatValue(), true, 0, Program.FormMain.GetStatValue().ApplicationName + " - " + Program.FormMain.AppMode.ToString());
         } catch { }
      }

        private void button1_Click(object sender, EventArgs e) {
            if (Program.FormMain.GetStatValue() == null)
            {
                Program.FormMain.LoadModule();
            }
            if (Program.FormMain.GetStatValue() != null)
                C_QuasaRoPublic.FormActivation.ShowDialog(Program.FormMain.GetStatValue(), true);
        }

        /// <summary>
        /// Unlike the about and activation buttons, this one never loads the module, so it does
        /// nothing until GetStatValue already returns a value; a failure to open the address is
        /// shown in a plain message box.
        /// </summary>
        private void buttonPurchase_Click(object sender, EventArgs e) {
            try {
                if (Program.FormMain.GetStatValue() != null)
                  Process.Start(Program.FormMain.GetStatValue().PurchaseUrl);
            } catch (Exception exc) {
               MessageBox.Show(exc.Message);
            }
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e) {
            if (_enableChangeLanguage) {
                if (comboBoxLanguage.SelectedItem != null) {
                    KeyValuePair<string, string> v = (KeyValuePair<string, string>)comboBoxLanguage.SelectedItem;
                    // A concrete culture is written only when it differs from the stored one, so
                    // a pick made earlier in this dialog is replaced; the automatic entry is
                    // stored as an empty string.
                    if (v.Value != "auto") {
                        if (C_Functions.GetUserValueString("Language", "") != v.Value) {
                            C_Functions.SetUserValue("Language", v.Value);
                        }
                    }
                    else {
                        C_Functions.SetUserValue("Language", "");
                    }
                    // The restart is offered against the language at open, not against the current
                    // culture; on OK the main form is closed first, then a new process of the same
                    // executable is started.
                    if (originalLanguage != v.Value) {
                        if (MessageBox.Show(Properties.Resources.Restart, Properties.Resources.ConfirmationTitle, MessageBoxButtons.OKCancel) == DialogResult.OK) {
                            Program.FormMain.Close();
                            Process.Start(Application.ExecutablePath);
                        }
                    }
                }
            }
        }

        private void FormMainSettings_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Runs the update check, then reports by status: NotConnected, IsNewest and
        /// IsCurrentVersion show a message; Interrupted, Undefined (postponed) and any other
        /// status show nothing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Program.FormMain.c_UpdateProgram.AutoUpdate(true);
            switch (Program.FormMain.c_UpdateProgram.UpdateStatus)
            {

                case C_QuasaRoPublic.C_UpdateProgram.UpdateStatEnum.NotConnected:
                    MessageBox.Show(Properties.Resources.UpdateNoConnection);
                    break;

                case C_QuasaRoPublic.C_UpdateProgram.UpdateStatEnum.Interrupted:
                    break;

                case C_QuasaRoPublic.C_UpdateProgram.UpdateStatEnum.Undefined:
                    break;

                case C_QuasaRoPublic.C_UpdateProgram.UpdateStatEnum.IsNewest:
                case C_QuasaRoPublic.C_UpdateProgram.UpdateStatEnum.IsCurrentVersion:
                    MessageBox.Show(Properties.Resources.UpdateIsUpdated);
                    break;
            }
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private GroupBox groupBox3;
        private Button button2;
        protected  override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
               components.Dispose();
            }
         base.Dispose(disposing);
      }

      
      /// <summary>
      /// Applies texts and layout from the form's resources and wires the button and language
      /// handlers; the combo box handler is attached here, before the constructor fills the list.
      /// </summary>
      private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainSettings));
            this.c_NBTabControl = new EasyEmailClient.C_TabControl(this.components);
            this.tabPageLicense = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonPurchase = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBoxAbout = new System.Windows.Forms.GroupBox();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.panelLanguage = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelLanguge = new System.Windows.Forms.Label();
            this.c_NBTabControl.SuspendLayout();
            this.tabPageLicense.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxAbout.SuspendLayout();
            this.panelLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // c_NBTabControl
            // 
            resources.ApplyResources(this.c_NBTabControl, "c_NBTabControl");
            this.c_NBTabControl.Controls.Add(this.tabPageLicense);
            this.c_NBTabControl.Name = "c_NBTabControl";
            this.c_NBTabControl.OrderIndexOfSelectedPage = 0;
            this.c_NBTabControl.SelectedIndex = 0;
            // 
            // tabPageLicense
            // 
            resources.ApplyResources(this.tabPageLicense, "tabPageLicense");
            this.tabPageLicense.Controls.Add(this.groupBox3);
            this.tabPageLicense.Controls.Add(this.groupBox2);
            this.tabPageLicense.Controls.Add(this.groupBox1);
            this.tabPageLicense.Controls.Add(this.groupBoxAbout);
            this.tabPageLicense.Controls.Add(this.panelLanguage);
            this.tabPageLicense.Name = "tabPageLicense";
            this.tabPageLicense.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.buttonPurchase);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // buttonPurchase
            // 
            resources.ApplyResources(this.buttonPurchase, "buttonPurchase");
            this.buttonPurchase.Name = "buttonPurchase";
            this.buttonPurchase.UseVisualStyleBackColor = true;
            this.buttonPurchase.Click += new System.EventHandler(this.buttonPurchase_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBoxAbout
            // 
            resources.ApplyResources(this.groupBoxAbout, "groupBoxAbout");
            this.groupBoxAbout.Controls.Add(this.buttonAbout);
            this.groupBoxAbout.ForeColor = System.Drawing.Color.Black;
            this.groupBoxAbout.Name = "groupBoxAbout";
            this.groupBoxAbout.TabStop = false;
            // 
            // buttonAbout
            // 
            resources.ApplyResources(this.buttonAbout, "buttonAbout");
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // panelLanguage
            // 
            resources.ApplyResources(this.panelLanguage, "panelLanguage");
            this.panelLanguage.Controls.Add(this.pictureBox1);
            this.panelLanguage.Controls.Add(this.comboBoxLanguage);
            this.panelLanguage.Controls.Add(this.labelLanguge);
            this.panelLanguage.Name = "panelLanguage";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::DiskSpaceFinder.Properties.Resources.DiskSpace;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // comboBoxLanguage
            // 
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // labelLanguge
            // 
            resources.ApplyResources(this.labelLanguge, "labelLanguge");
            this.labelLanguge.Name = "labelLanguge";
            // 
            // FormMainSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.c_NBTabControl);
            this.Name = "FormMainSettings";
            this.Load += new System.EventHandler(this.FormMainSettings_Load);
            this.c_NBTabControl.ResumeLayout(false);
            this.tabPageLicense.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxAbout.ResumeLayout(false);
            this.panelLanguage.ResumeLayout(false);
            this.panelLanguage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

      }
   }

}
