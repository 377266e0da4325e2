/*
 * Shows an exception in a modal dialog, keeps its text and time in user settings, and passes it to
 * one shared C_ExceptionSender once the user agrees to sending. ShowException saves the exception,
 * shows the dialog, then asks for the agreement if no answer is stored, and sends on "1". The
 * agreement is a "1"/"0" string, or null when never answered, cached in a static field and stored
 * through C_ExceptionSender's user values. The sender is created lazily with statistics from
 * Program.FormMain when that form exists, and WaitToSent waits on it. Most steps swallow their own
 * exceptions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Web;
using DiskSpaceFinder;
using Properties = DiskSpaceFinder.Properties;


public class C_Exception : Form
{
	System.Windows.Forms.Panel panelTop;
	private System.Windows.Forms.Label labelMessage;
	private System.Windows.Forms.Panel panelMessage;
	private System.Windows.Forms.CheckBox checkBoxShowDetails;
	private System.Windows.Forms.Panel panelButtons;
	private System.Windows.Forms.Button buttonOk;
	private System.Windows.Forms.Panel panelDetails;
	private System.Windows.Forms.Panel panelDetailsMessage;
	public System.Windows.Forms.TextBox textBoxDetails;
	private System.Windows.Forms.Panel panelDetailsTop;
	private System.Windows.Forms.Label labelDetails;

	private Exception _exception = null;

	/// <summary>
	/// Pixels added to panelBase.Height when the details are shown.
	/// </summary>
	Int32 _detailsHeight = 200;
	string _appName = Assembly.GetExecutingAssembly().GetName().Name.ToString();

	private System.Windows.Forms.Panel panelBase;
	private System.Windows.Forms.Button buttonSend;
	Int32 _smallHeight = 0;
	private System.Windows.Forms.Label textBoxMessage;
	private System.Windows.Forms.Panel panelMessageDetails;
	private System.Windows.Forms.LinkLabel linkLabelReport;
	private System.Windows.Forms.Panel panelButtonsMain;
	public System.Windows.Forms.CheckBox checkBoxReport;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	public C_Exception(Exception ex)
	{
		try
		{
			InitializeComponent();

			_smallHeight = this.Height - _detailsHeight;

			this.Text = _appName + " " + Properties.Resources.ErrorDialogTitle;

			// Setting Exception fills the message and detail controls, so it must follow
			// InitializeComponent.
			Exception = ex;

			try
			{
				SendingAgreement = C_ExceptionSender.GetUserValueString(_sendingAgreementReg);
			}
			catch { }

			// A null answer hides the checkbox; only "1" ticks it, and ticking raises
			// checkBoxReport_CheckedChanged, which stores "1" again.
			checkBoxReport.Visible = SendingAgreement != null;
			checkBoxReport.Checked = SendingAgreement == "1";


			CreateExceptionSenderIfNeeded();

		}
		catch { }
	}

	~C_Exception()
	{
		try
		{
			if (_exceptionSender != null)
			{
				_exceptionSender.WaitToSent();
			}
		}
		catch { }
	}

	/// <summary>
	/// One sender per process, shared by every dialog, ExceptionSave and WaitToSent.
	/// </summary>
	static C_ExceptionSender _exceptionSender = null;


	public static void WaitToSent()
	{
		try
		{
			if (_exceptionSender != null)
			{
				_exceptionSender.WaitToSent();
			}

		}
		catch { }
	}

	/// <summary>
	/// True when no sender exists or on any error, otherwise the sender's own IsEmpty.
	/// </summary>
	public static bool IsEmpty
	{
		get
		{
			bool ret = true;
			try
			{
				if (_exceptionSender != null)
				{
					ret = _exceptionSender.IsEmpty;
				}

			}
			catch { }

			return ret;
		}
	}

	/// <summary>
	/// A sender is replaced when missing or when its StatValue is null and FormMain can now supply
	/// one. Without FormMain an existing sender is kept, and on errors a null-stat sender is made
	/// only when none exists.
	/// </summary>
	private static void CreateExceptionSenderIfNeeded()
	{
		try
		{
			if (_exceptionSender == null || _exceptionSender.StatValue == null)
			{
				if (Program.FormMain != null)
				{
					_exceptionSender = new C_ExceptionSender(Program.FormMain.GetStatValue());
				}
				else
				{
					if (_exceptionSender == null)
					{
						_exceptionSender = new C_ExceptionSender(null);
					}
				}
			}
		}
		catch
		{
			if (_exceptionSender == null)
			{
				_exceptionSender = new C_ExceptionSender(null);
			}
		}

	}

	/// <summary>
	/// Saves without sending, because sending waits until after the dialog, when the agreement is
	/// known; a null exception shows nothing.
	/// </summary>
	public static void ShowException(Exception ex, bool saveException = true)
	{
		if (ex != null)
		{
			if (saveException)
			{
				ExceptionSave(ex, false);
			}

			try
			{
				using (C_Exception myex = new C_Exception(ex))
				{
					myex.ShowDialog();
					IfCanSendException(ex, myex);
				}
			}
			catch
			{ }
		}
	}

	/// <summary>
	/// Same as the overload above, but the dialog is modal to owner.
	/// </summary>
	public static void ShowException(IWin32Window owner, Exception ex, bool saveException = true)
	{
		if (ex != null)
		{
			if (saveException)
			{
				ExceptionSave(ex, false);
			}

			try
			{
				using (C_Exception myex = new C_Exception(ex))
				{
					myex.ShowDialog(owner);
					IfCanSendException(ex, myex);
				}
			}
			catch
			{ }
		}
	}

	/// <summary>
	/// Asks only when the stored answer is null or empty, stores the reply, and mirrors it on the
	/// form's checkbox before sending.
	/// </summary>
	static void IfCanSendException(Exception ex, C_Exception formException)
	{
		try
		{
			if (string.IsNullOrEmpty(SendingAgreement))
			{
				if (MessageBox.Show(Properties.Resources.ErrorSendingAgreement, Properties.Resources.ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					SendingAgreement = "1";
				else
					SendingAgreement = "0";
			}

			formException.checkBoxReport.Checked = SendingAgreement == "1";
			ExceptionSendIfCan(ex);
		}
		catch { }
	}

	private static void ExceptionSendIfCan(Exception ex)
	{
		// Only an explicit "1" sends; "0" and null do not.
		if (SendingAgreement == "1")
		{
			CreateExceptionSenderIfNeeded();
			if (_exceptionSender != null)
			{
				_exceptionSender.Send(ex);

			}
		}

	}

	/// <summary>
	/// Saving and sending sit in separate try blocks, so a failed save still lets the exception be
	/// sent.
	/// </summary>
	public static void ExceptionSave(Exception ex, bool sendExceptionIfCan = true)
	{
		try
		{
			string sException = ex.ToString();
			C_Functions.SetUserValue("LastException", sException);
			// Time is stored as yyMMddHHmm, the format GetLastException parses back.
			C_Functions.SetUserValue("Event", DateTime.Now.ToString("yyMMddHHmm"));


		}
		catch { }

		try
		{

			if (sendExceptionIfCan)
			{
				ExceptionSendIfCan(ex);
			}
		}
		catch { }
	}



	/// <summary>
	/// Null means not yet read or never answered.
	/// </summary>
	private static string _sendingAgreement = null;
	private static string _sendingAgreementReg = "SendExcept";


	public static string SendingAgreement
	{
		get
		{
			string ret = null;
			try
			{
				if (_sendingAgreement == null)
				{
					try
					{
						_sendingAgreement = C_ExceptionSender.GetUserValueString(_sendingAgreementReg);
					}
					catch { }
				}

				if (_sendingAgreement != null)
				{
					ret = _sendingAgreement.ToUpper();
				}

			}
			catch { }

			return ret;
		}

		// "1" stays "1", any other non-null value becomes "0", and null stays null; both the cache
		// and the user value are updated.
		set
		{
			string val = null;
			if (value == "1")
			{
				val = "1";
			}
			else if (value != null)
			{
				val = "0";
			}
			else
			{
				val = null;
			}

			_sendingAgreement = val;
			C_ExceptionSender.SetUserValue(_sendingAgreementReg, val);
		}
	}

	/// <summary>
	/// Returns the saved exception as "T=time,E=text", HTML-encoded, when its recorded time is
	/// within three days or cannot be parsed; with no recorded time or an older one it returns an
	/// empty string.
	/// </summary>
	public static string GetLastException()
	{
		string ret = "";
		try
		{
			bool firstTime = true;

			DateTime eventDate = DateTime.MinValue;
			try
			{
				string datePom = C_Functions.GetUserValueString("Event");
				if (!string.IsNullOrEmpty(datePom))
				{
					if (DateTime.TryParseExact(datePom, "yyMMddHHmm", null, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out eventDate))
					{
						if (eventDate < DateTime.Now.AddDays(-3))
						{
							firstTime = false;
						}
					}
				}
				else
				{//no recorded event, nothing to report
					firstTime = false;
				}
			}
			catch { }

			if (firstTime)
			{
				ret = C_Functions.GetUserValueString("LastException");
				if (ret != null)
				{
					int pos = ret.IndexOf("line", StringComparison.CurrentCultureIgnoreCase);
					if (pos >= 0)
					{
						int posEnd = ret.IndexOf("   at ", pos);
						if (posEnd >= 0)
						{
							ret = ret.Substring(0, posEnd);
						}
					}

					// If the stored time did not parse, eventDate is still DateTime.MinValue and T
					// shows that.
					ret = string.Format("T={0},E={1}", eventDate.ToString("yyMMddHHmm"), ret);
				}
			}

			ret = HttpUtility.HtmlEncode(ret);

		}
		catch { }

		return ret;
	}

	/// <summary>
	/// A System.Core 3.5 load failure is wrapped in a new exception asking to enable .NET Framework
	/// 3.5, in Slovak or Czech for those UI languages; the original becomes InnerException and the
	/// dialog shows the wrapper.
	/// </summary>
	public Exception Exception
	{
		get { return _exception; }
		set
		{
			_exception = value;
			if (_exception != null)
			{
				if (_exception.ToString().ToLower().Contains("Could not load file or assembly 'System.Core, Version=3.5.0.0".ToLower()))
				{
					//(file or assembly 'System.Core, Version=3.5.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089' or one of its dependencies. The system cannot find the file specified.)
					//http://stackoverflow.com/questions/3160361/could-not-load-file-or-assembly-system-core-version-3-5-0-0

					if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() == "sk" | System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() == "cs") _exception = new Exception("Skontrolujte, prosím, či máte povolený .NET Framework 3.5.", _exception);
					else _exception = new Exception("Please check, if you have .NET Framework 3.5 feature enabled.", _exception);
				}
			}

			// The label gets only Message; the details box gets ToString, which includes inner
			// exceptions and the stack trace.
			textBoxMessage.Text = Exception.Message;

			textBoxDetails.Text = Exception.ToString();

			buttonOk.Select();
		}
	}

	private void checkBoxShowDetails_CheckedChanged(object sender, EventArgs e)
	{
		SetFormSize();
	}

	/// <summary>
	/// Expanded, height is panelBase.Height plus 200 with a maximum of 800x600; collapsed, minimum
	/// and maximum both equal the base size, fixing the form. With panelBase 180 high, that is 380
	/// versus 180.
	/// </summary>
	private void SetFormSize()
	{
		panelDetails.Visible = checkBoxShowDetails.Checked;

		if (checkBoxShowDetails.Checked)
		{
			this.MinimumSize = new Size(this.MinimumSize.Width, panelBase.Height + _detailsHeight);
			this.MaximumSize = new Size(800, 600);
			this.Height = panelBase.Height + _detailsHeight;
		}
		else
		{
			this.MinimumSize = new Size(this.MinimumSize.Width, panelBase.Height);
			this.Height = panelBase.Height;
			this.MaximumSize = new Size(this.MinimumSize.Width, this.Height);
		}


	}

	private void buttonOk_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Applies the size for the checkbox's initial state before the form first appears.
	/// </summary>
	private void FormException_Load(object sender, EventArgs e)
	{
		SetFormSize();


	}

	/// <summary>
	/// Ctrl+S reloads the details from _exception and expands them.
	/// </summary>
	private void FormException_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.Control && e.KeyValue == (int)Keys.S)
		{
			textBoxDetails.Text = _exception.ToString();
			checkBoxShowDetails.Checked = true;
		}
	}

	private void FormException_KeyPress(object sender, KeyPressEventArgs e)
	{
	}

	private void FormException_Resize(object sender, EventArgs e)
	{

	}

	private void FormException_ResizeEnd(object sender, EventArgs e)
	{

	}
	private void buttonSend_Click(object sender, EventArgs e)
	{
		try
		{
			SetClipboardData(textBoxDetails.Text);
		}
		catch { }


	}

	/// <summary>
	/// Clipboard calls need an STA thread, so the copy runs on a new STA thread that is joined, and
	/// this returns only after copying.
	/// </summary>
	public void SetClipboardData(string text)
	{
		try
		{
			System.Threading.Thread staThread = new System.Threading.Thread(
				delegate()
				{
					Clipboard.SetText(text);
				}
				);

			staThread.SetApartmentState(System.Threading.ApartmentState.STA);
			staThread.Start();
			staThread.Join();
			staThread = null;
		}
		catch { }
	}
	public delegate void SetClipboardDataDelegate(string text);


	/// <summary>
	/// Copies the details, then opens UrlErrorReport with a title from BugReportTitle, product name
	/// and version as {0} and the URL-encoded details as {1}.
	/// </summary>
	private void linkLabelReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Clipboard.SetText(textBoxDetails.Text);


		try
		{
			string s = System.Web.HttpUtility.UrlEncode(textBoxDetails.Text);

			string url = string.Format(Properties.Resources.UrlErrorReport
				, string.Format(Properties.Resources.BugReportTitle, Application.ProductName, Application.ProductVersion)
				, s);

			Process.Start(url);
		}
		catch { }
	}

	/// <summary>
	/// The user's choice is stored at once, so later exceptions use it without asking.
	/// </summary>
	private void checkBoxReport_CheckedChanged(object sender, EventArgs e)
	{
		if (checkBoxReport.Checked)
			SendingAgreement = "1";
		else
			SendingAgreement = "0";
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_Exception));
		this.panelTop = new System.Windows.Forms.Panel();
		this.labelMessage = new System.Windows.Forms.Label();
		this.panelMessage = new System.Windows.Forms.Panel();
		this.textBoxMessage = new System.Windows.Forms.Label();
		this.checkBoxShowDetails = new System.Windows.Forms.CheckBox();
		this.panelButtons = new System.Windows.Forms.Panel();
		this.buttonOk = new System.Windows.Forms.Button();
		this.panelDetails = new System.Windows.Forms.Panel();
		this.panelDetailsMessage = new System.Windows.Forms.Panel();
		this.panelMessageDetails = new System.Windows.Forms.Panel();
		this.textBoxDetails = new System.Windows.Forms.TextBox();
		this.panelDetailsTop = new System.Windows.Forms.Panel();
		this.linkLabelReport = new System.Windows.Forms.LinkLabel();
		this.buttonSend = new System.Windows.Forms.Button();
		this.labelDetails = new System.Windows.Forms.Label();
		this.panelBase = new System.Windows.Forms.Panel();
		this.panelButtonsMain = new System.Windows.Forms.Panel();
		this.checkBoxReport = new System.Windows.Forms.CheckBox();
		this.panelTop.SuspendLayout();
		this.panelMessage.SuspendLayout();
		this.panelButtons.SuspendLayout();
		this.panelDetails.SuspendLayout();
		this.panelDetailsMessage.SuspendLayout();
		this.panelMessageDetails.SuspendLayout();
		this.panelDetailsTop.SuspendLayout();
		this.panelBase.SuspendLayout();
		this.panelButtonsMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// panelTop
		// 
		this.panelTop.Controls.Add(this.labelMessage);
		resources.ApplyResources(this.panelTop, "panelTop");
		this.panelTop.Name = "panelTop";
		// 
		// labelMessage
		// 
		resources.ApplyResources(this.labelMessage, "labelMessage");
		this.labelMessage.Name = "labelMessage";
		// 
		// panelMessage
		// 
		this.panelMessage.Controls.Add(this.textBoxMessage);
		resources.ApplyResources(this.panelMessage, "panelMessage");
		this.panelMessage.Name = "panelMessage";
		// 
		// textBoxMessage
		// 
		resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
		this.textBoxMessage.Name = "textBoxMessage";
		// 
		// checkBoxShowDetails
		// 
		resources.ApplyResources(this.checkBoxShowDetails, "checkBoxShowDetails");
		this.checkBoxShowDetails.ForeColor = System.Drawing.Color.Gray;
		this.checkBoxShowDetails.Name = "checkBoxShowDetails";
		this.checkBoxShowDetails.UseVisualStyleBackColor = true;
		this.checkBoxShowDetails.CheckedChanged += new System.EventHandler(this.checkBoxShowDetails_CheckedChanged);
		// 
		// panelButtons
		// 
		this.panelButtons.Controls.Add(this.buttonOk);
		resources.ApplyResources(this.panelButtons, "panelButtons");
		this.panelButtons.Name = "panelButtons";
		// 
		// buttonOk
		// 
		this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		resources.ApplyResources(this.buttonOk, "buttonOk");
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.UseVisualStyleBackColor = true;
		this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
		// 
		// panelDetails
		// 
		this.panelDetails.Controls.Add(this.panelDetailsMessage);
		this.panelDetails.Controls.Add(this.panelDetailsTop);
		resources.ApplyResources(this.panelDetails, "panelDetails");
		this.panelDetails.Name = "panelDetails";
		// 
		// panelDetailsMessage
		// 
		this.panelDetailsMessage.Controls.Add(this.panelMessageDetails);
		resources.ApplyResources(this.panelDetailsMessage, "panelDetailsMessage");
		this.panelDetailsMessage.Name = "panelDetailsMessage";
		// 
		// panelMessageDetails
		// 
		this.panelMessageDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
		this.panelMessageDetails.Controls.Add(this.textBoxDetails);
		resources.ApplyResources(this.panelMessageDetails, "panelMessageDetails");
		this.panelMessageDetails.Name = "panelMessageDetails";
		// 
		// textBoxDetails
		// 
		this.textBoxDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
		this.textBoxDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
		resources.ApplyResources(this.textBoxDetails, "textBoxDetails");
		this.textBoxDetails.ForeColor = System.Drawing.Color.Red;
		this.textBoxDetails.Name = "textBoxDetails";
		this.textBoxDetails.ReadOnly = true;
		// 
		// panelDetailsTop
		// 
		this.panelDetailsTop.Controls.Add(this.linkLabelReport);
		this.panelDetailsTop.Controls.Add(this.buttonSend);
		this.panelDetailsTop.Controls.Add(this.labelDetails);
		resources.ApplyResources(this.panelDetailsTop, "panelDetailsTop");
		this.panelDetailsTop.Name = "panelDetailsTop";
		// 
		// linkLabelReport
		// 
		this.linkLabelReport.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
		resources.ApplyResources(this.linkLabelReport, "linkLabelReport");
		this.linkLabelReport.Name = "linkLabelReport";
		this.linkLabelReport.TabStop = true;
		this.linkLabelReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelReport_LinkClicked);
		// 
		// buttonSend
		// 
		resources.ApplyResources(this.buttonSend, "buttonSend");
		this.buttonSend.Name = "buttonSend";
		this.buttonSend.UseVisualStyleBackColor = true;
		this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
		// 
		// labelDetails
		// 
		resources.ApplyResources(this.labelDetails, "labelDetails");
		this.labelDetails.Name = "labelDetails";
		// 
		// panelBase
		// 
		this.panelBase.Controls.Add(this.panelButtonsMain);
		this.panelBase.Controls.Add(this.panelButtons);
		this.panelBase.Controls.Add(this.panelMessage);
		this.panelBase.Controls.Add(this.panelTop);
		resources.ApplyResources(this.panelBase, "panelBase");
		this.panelBase.Name = "panelBase";
		// 
		// panelButtonsMain
		// 
		this.panelButtonsMain.Controls.Add(this.checkBoxReport);
		this.panelButtonsMain.Controls.Add(this.checkBoxShowDetails);
		resources.ApplyResources(this.panelButtonsMain, "panelButtonsMain");
		this.panelButtonsMain.Name = "panelButtonsMain";
		// 
		// checkBoxReport
		// 
		resources.ApplyResources(this.checkBoxReport, "checkBoxReport");
		this.checkBoxReport.ForeColor = System.Drawing.Color.Gray;
		this.checkBoxReport.Name = "checkBoxReport";
		this.checkBoxReport.UseVisualStyleBackColor = true;
		this.checkBoxReport.CheckedChanged += new System.EventHandler(this.checkBoxReport_CheckedChanged);
		// 
		// C_Exception
		// 
		this.AcceptButton = this.buttonOk;
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.panelDetails);
		this.Controls.Add(this.panelBase);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "C_Exception";
		this.TopMost = true;
		this.Load += new System.EventHandler(this.FormException_Load);
		this.ResizeEnd += new System.EventHandler(this.FormException_ResizeEnd);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormException_KeyDown);
		this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormException_KeyPress);
		this.Resize += new System.EventHandler(this.FormException_Resize);
		this.panelTop.ResumeLayout(false);
		this.panelTop.PerformLayout();
		this.panelMessage.ResumeLayout(false);
		this.panelButtons.ResumeLayout(false);
		this.panelDetails.ResumeLayout(false);
		this.panelDetailsMessage.ResumeLayout(false);
		this.panelMessageDetails.ResumeLayout(false);
		this.panelMessageDetails.PerformLayout();
		this.panelDetailsTop.ResumeLayout(false);
		this.panelDetailsTop.PerformLayout();
		this.panelBase.ResumeLayout(false);
		this.panelButtonsMain.ResumeLayout(false);
		this.panelButtonsMain.PerformLayout();
		this.ResumeLayout(false);

	}
	#endregion
}
