/*
 * About dialog built on FormAbout with this application's logo. The static ShowDialog builds a new
 * form on each call, fills it from the stat value and title, and shows it. A showTime of 0 shows
 * it modally and disposes it afterwards; any other value shows it modeless and arms its auto-close
 * timer. The static field blocks a reentrant call only while a form is being set up and shown.
 */
using System.Windows.Forms;
using C_QuasaRo;

namespace DiskSpaceFinder
{
  public class FormAboutSpaceFinder : C_QuasaRoPublic.FormAbout
  {

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Set only during a ShowDialog call and cleared before it returns.
    /// </summary>
    private static FormAboutSpaceFinder formAbout = null;

    #region Show
    /// <summary>
    /// Shows the image and does not auto-close.
    /// </summary>
    public static DialogResult ShowDialog(C_QuasaRo.C_AppInfo.TStatValue statValue, string applicationName) { return ShowDialog( statValue, true, 0, applicationName); }
    public static DialogResult ShowDialog(C_QuasaRo.C_AppInfo.TStatValue statValue, bool showImage, string applicationName) { return ShowDialog(statValue,showImage, 0, applicationName); }

    public static DialogResult ShowDialog(C_QuasaRo.C_AppInfo.TStatValue statValue, bool showImage, int showTime, string applicationName)
    {
      DialogResult dialogResult = DialogResult.None;
      if (formAbout == null)
      {
        formAbout = new FormAboutSpaceFinder();
        formAbout.Init(statValue, showTime, applicationName);
        formAbout.labelTitle.Text = Application.ProductName;


        formAbout.StatValue = statValue;
        formAbout.pictureBoxLogo.Visible = showImage;
        // A nonzero showTime becomes the auto-close interval, and the form opens modeless, so
        // DialogResult.None is returned at once.
        if (showTime != 0)
        {
          formAbout.timerAutoClose.Interval = showTime;
          formAbout.timerAutoClose.Enabled = true;
        }
        if (showTime == 0)
        {
          dialogResult=formAbout.ShowDialog();
          // Only the modal path disposes the form here; a modeless form is left open.
          formAbout.Dispose();
        }
        else
        {
          formAbout.Show();
        }
        formAbout = null;
      }
      return dialogResult;
    }
    #endregion //Show

    #region FormSystem
    public FormAboutSpaceFinder()
    {
      InitializeComponent();
    }

    public FormAboutSpaceFinder(C_QuasaRo.C_AppInfo.TStatValue statValue, int showTime, string applicationName)
    {
      // This constructor runs the base Init without InitializeComponent, so the logo and resources
      // are not applied.
      base.Init(statValue, showTime, applicationName);
    }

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAboutSpaceFinder));
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
      this.panelImage.SuspendLayout();
      this.panelMain.SuspendLayout();
      this.panelText.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBoxLogo
      // 
      this.pictureBoxLogo.Image = global::DiskSpaceFinder.Properties.Resources.DiskSpace;
      resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
      // 
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      // 
      // panelImage
      // 
      resources.ApplyResources(this.panelImage, "panelImage");
      // 
      // panelMain
      // 
      resources.ApplyResources(this.panelMain, "panelMain");
      // 
      // panelText
      // 
      resources.ApplyResources(this.panelText, "panelText");
      // 
      // FormAboutSpaceFinder
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "FormAboutSpaceFinder";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
      this.panelImage.ResumeLayout(false);
      this.panelMain.ResumeLayout(false);
      this.panelText.ResumeLayout(false);
      this.panelText.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion //FormSystem

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        // Opens the licence text file by relative path with its default handler; any failure, such
        // as a missing file, is ignored.
        System.Diagnostics.Process.Start("Apache2.0_LICENSE.txt");
      }
      catch { }
    }
  }


}
