/*
 * Checks an update feed for the running product, decides whether a newer build applies, and takes
 * the user through download and setup. CheckUpdate fetches an XML table from the first URL in
 * _urlList that yields one, then filters and ranks its rows to set _updateStatus, _currentRow and
 * the minor-update row. AutoUpdate adds stored user choices (a postpone time and a blocked
 * version) and dialogs to that result, then calls DownloadFiles, RunSetup and ExitApplication in
 * that order. Every transfer goes through DownloadFile, which turns WebClient's asynchronous
 * download into a blocking call by pumping Windows messages until the completion handler clears
 * _downloadAsyncIsBusy. The busy flags, _downloadStarted, DownloadFileIsOk, Exceptions and the
 * shared progress form link these methods, and Application.DoEvents and the forms tie the code to
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Resources;
using System.Security.Authentication;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Usd;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections.Specialized;
using System.Management;
using System.Security.Principal;
using System.Xml;

namespace C_QuasaRoPublic
{
    /// <seealso cref="System.ComponentModel.Component" />
    public class C_UpdateProgram : Component
    {
        #region "Declarations"

        /// <summary>
        /// Pointer size in bytes as text, "4" or "8" after Init. It is pasted into the row filter's
        /// Word comparison and sent as the ws query value.
        /// </summary>
        private string _wordSize = "4";
        /// <summary>
        /// Download folder under the user's temp path, one for each application product name. The
        /// feed XML, every update file and the setup program are stored here by bare file name.
        /// </summary>
        private string _installPath = Path.Combine(Path.GetTempPath(), "EvraLia", "Download", "Update", Application.ProductName);
        /// <summary>
        /// Fixed name the feed is saved under in _installPath, so each feed download replaces the
        /// previous one.
        /// </summary>
        private string _xmlFileName = "Update.Xml";
        /// <summary>
        /// Feed locations that CheckUpdate tries in list order. The first one whose XML parses into
        /// at least one table is kept in _currentUrl.
        /// </summary>
        private List<string> _urlList = new List<string>() { "https://www.evralia.com/update.xml", "https://www.evralia.com/update/update.xml", "http://www.evralia.com/update.xml", "http://www.evralia.com/update/update.xml" };
        /// <summary>
        /// Passed to every C_WebClient that DownloadFile creates.
        /// </summary>
        private const int _connectiosCount = 8;
        /// <summary>
        /// Result of the last CheckUpdate. AutoUpdate later overwrites it with Interrupted,
        /// Undefined or IsCurrentVersion, depending on the user's choice.
        /// </summary>
        private UpdateStatEnum _updateStatus = UpdateStatEnum.Undefined;
        /// <summary>
        /// Severity taken from tags in the chosen row's Message. It is reset to Standard at the
        /// start of each AutoUpdate.
        /// </summary>
        private UpdateModeEnum _updateMode = UpdateModeEnum.Standard;
        /// <summary>
        /// Set by CheckUpdate when some row offers a higher major or minor version.
        /// _currentRowMinorUpdate holds the first such row.
        /// </summary>
        private bool _minorUpdateAvailable;
        /// <summary>
        /// True while DownloadFile or DownloadFileAsync owns the client. While it is set,
        /// CheckUpdate answers IsBusy and new downloads are refused.
        /// </summary>
        private bool _downloadFileIsBusy;
        /// <summary>
        /// True from the start of one transfer begun by DownloadFileAsyncWait until
        /// client_DownloadFileCompleted runs. DownloadFileAsyncWait spins on it both before and
        /// after starting a transfer.
        /// </summary>
        private bool _downloadAsyncIsBusy;
        /// <summary>
        /// Set by the progress handler once any progress event arrives for the current attempt.
        /// DownloadFile uses it to skip the proxy fallbacks and to stop retrying a transfer that
        /// began but did not finish.
        /// </summary>
        private bool _downloadStarted;
        /// <summary>
        /// Client of the latest DownloadFile call, created and disposed inside that call.
        /// </summary>
        private C_WebClient _webClient;
        /// <summary>
        /// Raised by Cancel or by a cancelled transfer. DownloadFiles clears it at its start and
        /// checks it before each file.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// Rebuilt by the XML completion handler on each feed download. ReadXmlFromUrl clears it
        /// first, so a read that never happens returns null.
        /// </summary>
        private DataSet _dsUpdate;
        private DataTable _tableUpdate;
        /// <summary>
        /// Row of the chosen update after CheckUpdate. Its Version, Message, Download,
        /// DescriptionUrl and Run fields drive AutoUpdate, DownloadFiles and RunSetup.
        /// </summary>
        private DataRow _currentRow;
        private DataRow _currentRowMinorUpdate;
        /// <summary>
        /// Created and closed by DownloadFiles. While it exists, the progress handler updates it
        /// and polls its Cancel flag.
        /// </summary>
        private FormUpdateProgress formUpdateProgress;
        /// <summary>
        /// File name shown in the progress window, taken from the last segment of the source URL.
        /// </summary>
        private string _downloadedFile;
        private string _productCode;
        /// <summary>
        /// Can be set through the constructor and CurrentVersion, but the version comparisons in
        /// CheckUpdate and the dialogs use _installedVersion instead.
        /// </summary>
        private Version _currentVersion = new Version(Application.ProductVersion);
        private IWin32Window _owner;
        private bool _downloadFileIsOk;
        /// <summary>
        /// Version of the running application. It is compared with each feed row's Version,
        /// VersionFrom and VersionTo.
        /// </summary>
        private Version _installedVersion = new Version(Application.ProductVersion);
        /// <summary>
        /// Feed URL that supplied the table in the last CheckUpdate, or null when none did.
        /// </summary>
        private string _currentUrl;
        /// <summary>
        /// Minutes between automatic checks, as last set through Interval. The timer gets this
        /// value only through that setter.
        /// </summary>
        private int _interval = 240;
        /// <summary>
        /// Errors reported by completed transfers. CheckUpdate replaces the list and
        /// DownloadFileAsync clears it. In AutoUpdate, the first entry becomes the inner exception
        /// of the download error that is shown.
        /// </summary>
        private List<Exception> _exceptions = new List<Exception>();
        private IContainer components;
        /// <summary>
        /// Drives periodic AutoUpdate(false) calls. InitializeComponent gives it 3600 ms and leaves
        /// it disabled until Interval is set or the user postpones an update.
        /// </summary>
        public System.Windows.Forms.Timer timerCheckUpdate;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="C_UpdateProgram"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="currentVersion">The current version.</param>
        public C_UpdateProgram(IWin32Window owner, string productCode, Version currentVersion)
        {
            InitializeComponent();
            _owner = owner;
            _productCode = productCode;
            _currentVersion = currentVersion;
            // Init sets the word size that the feed filter and the description link use.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C_UpdateProgram"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public C_UpdateProgram(IContainer container)
        {
            // Designer path. Owner, product code and version are not set here, so callers assign
            // Owner and ProductCode before checking for updates.
            container.Add(this);
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        public void Init()
        {
            try
            {
                // Starts from 4, so a failing 64-bit probe leaves the 32-bit value in place.
                _wordSize = "4";
                if (C_Is64Bit.Is64BitOperatingSystem())
                {
                    _wordSize = "8";
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the finalizer thread. It cancels any pending transfer on the last client; a null
        /// client only produces an exception that is swallowed.
        /// </summary>
        ~C_UpdateProgram()
        {
            try
            {
                _webClient.CancelAsync();
            }
            catch { }

            try
            {
                _downloadFileIsBusy = false;
                _downloadAsyncIsBusy = false;
            }
            catch { }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Occurs when [on check update interrupt].
        /// </summary>
        public event EventHandler OnCheckUpdateInterrupt;

        /// <summary>
        /// Occurs when [on check update continue].
        /// </summary>
        public event EventHandler OnCheckUpdateContinue;

        /// <summary>
        /// Occurs when [on checked update].
        /// </summary>
        public event EventHandler OnCheckedUpdate;

        /// <summary>
        /// Occurs when [on update required].
        /// </summary>
        public event EventHandler OnUpdateRequired;

        /// <summary>
        /// Occurs when [on download progress changed].
        /// </summary>
        public event DownloadProgressChangedEventHandler OnDownloadProgressChanged;

        /// <summary>
        /// Occurs when [on download start].
        /// </summary>
        public event EventHandler OnDownloadStart;

        /// <summary>
        /// Occurs when [on download completed].
        /// </summary>
        public event AsyncCompletedEventHandler OnDownloadCompleted;

        /// <summary>
        /// Occurs when [on installation done].
        /// </summary>
        public event EventHandler OnInstallationDone;

        /// <summary>
        /// Occurs when [on exit application].
        /// </summary>
        public event EventHandler OnExitApplication;

        #endregion

        #region "Properties"

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>
        /// The interval.
        /// </value>
        [Browsable(true)]
        public int Interval
        {
            get { return _interval; }
            // The value is in minutes: 240 becomes 240 × 60 × 1000 = 14,400,000 ms. Setting it
            // also starts the timer.
            set
            {
                _interval = value;
                timerCheckUpdate.Interval = value * 60 * 1000;
                timerCheckUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Gets the language URL.
        /// </summary>
        /// <value>
        /// The language URL.
        /// </value>
        public string LanguageUrl
        {
            get
            {
                // Slovak and Czech UI cultures both map to "sk". Every other culture, or a failure
                // reading the culture, gives "en". The value fills the language slot of the
                // download page opened after a failed update.
                string lang = "en";
                try
                {
                    string twoLetterLang = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
                    switch (twoLetterLang)
                    {
                        case "sk":
                        case "cs":
                            lang = "sk";
                            break;
                        default:
                            lang = "en";
                            break;
                    }
                }
                catch { }
                return lang;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [minor update available].
        /// </summary>
        /// <value>
        /// <c>true</c> if [minor update available]; otherwise, <c>false</c>.
        /// </value>
        public bool MinorUpdateAvailable
        {
            get { return _minorUpdateAvailable; }
        }

        /// <summary>
        /// Gets the current URL.
        /// </summary>
        /// <value>
        /// The current URL.
        /// </value>
        public string CurrentUrl
        {
            get { return _currentUrl; }
        }

        /// <summary>
        /// Gets the type of the update.
        /// </summary>
        /// <value>
        /// The type of the update.
        /// </value>
        public UpdateModeEnum UpdateMode
        {
            get { return _updateMode; }
        }

        /// <summary>
        /// Gets or sets the exceptions.
        /// </summary>
        /// <value>
        /// The exceptions.
        /// </value>
        public List<Exception> Exceptions
        {
            get { return _exceptions; }
            set { _exceptions = value; }
        }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>
        /// The owner.
        /// </value>
        [Browsable(true)]
        public IWin32Window Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        /// <value>
        /// The product code.
        /// </value>
        [Browsable(true)]
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }

        /// <summary>
        /// Gets or sets the current version.
        /// </summary>
        /// <value>
        /// The current version.
        /// </value>
        [Browsable(true)]
        public Version CurrentVersion
        {
            get { return _currentVersion; }
            set { _currentVersion = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [download file is ok].
        /// </summary>
        /// <value>
        /// <c>true</c> if [download file is ok]; otherwise, <c>false</c>.
        /// </value>
        public bool DownloadFileIsOk
        {
            get { return _downloadFileIsOk; }
            set { _downloadFileIsOk = value; }
        }

        /// <summary>
        /// Gets the NET version.
        /// </summary>
        /// <value>
        /// The NET version.
        /// </value>
        public Version NetVersion
        {
            get
            {
                // Runtime version, for example 4.0.30319.42000. CheckUpdate compares its leading
                // characters with each row's FrameworkVersion.
                return Environment.Version;
            }
        }

        /// <summary>
        /// Gets the update status.
        /// </summary>
        /// <value>
        /// The update status.
        /// </value>
        [Browsable(false)]
        public UpdateStatEnum UpdateStatus
        {
            get { return _updateStatus; }
        }

        #endregion
        #region "Methodes"

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        public void Cancel()
        {
            try
            {
                // The flag is set before cancelling, so DownloadFiles stops before its next file
                // even when no transfer is active.
                _cancel = true;
                CancelDownload();
            }
            catch { }
        }

        /// <summary>
        /// Cancels the download.
        /// </summary>
        private void CancelDownload()
        {
            if (_webClient != null)
            {
                // Cancels only a transfer this component started. The DoEvents call lets the
                // client's completion callback run, which releases the wait loop in
                // DownloadFileAsyncWait.
                if (_webClient.IsBusy && DownloadIsBusy)
                {
                    _webClient.CancelAsync();
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="sourceUrl">The source URL.</param>
        /// <param name="targetPath">The target path.</param>
        /// <returns></returns>
        public bool DownloadFile(string sourceUrl, string targetPath)
        {
            // Returns true only when the last attempt ended with no error and no cancellation. The
            // method blocks, while message pumping lets UI events run.
            bool ok = false;
            _webClient = null;
            try
            {
                // A second call while a download is in progress returns false at once.
                if (!_downloadFileIsBusy)
                {
                    DownloadFileIsOk = false;
                    _downloadStarted = false;
                    // The client lives only for this call. The using block disposes it on every
                    // exit, including the early return below.
                    using (_webClient = new C_WebClient(_connectiosCount))
                    {
                        try
                        {
                            _downloadFileIsBusy = true;
                            string dir = Path.GetDirectoryName(targetPath);
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }

                            // Used only as the label in the progress window.
                            _downloadedFile = Path.GetFileName(sourceUrl);
                            // Removing each handler before adding it keeps it attached only once.
                            _webClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                            _webClient.DownloadFileCompleted -= new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                            _webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                            _webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);

                            // At most two passes. The first uses sourceUrl as given and the second
                            // a rewritten URL. Each pass tries a plain request, then the system
                            // proxy, then stored proxy credentials.
                            for (int i = 0; i < 2; i++)
                            {
                                try
                                {
                                    // If _downloadStarted is still true here, the previous pass
                                    // received data but did not finish. No further pass is made
                                    // and false is returned.
                                    if (_downloadStarted)
                                    {
                                        return false;
                                    }

                                    // The second pass swaps a fixed path segment for an alternate
                                    // one at the same position. A URL without that segment ends
                                    // the loop, so only matching URLs get a second pass.
                                    if (i == 1)
                                    {
                                        string search = "evralia.com/download/";
                                        int s = sourceUrl.IndexOf(search);
                                        if (s >= 0)
                                        {
                                            sourceUrl = sourceUrl.Remove(s, search.Length);
                                            sourceUrl = sourceUrl.Insert(s, "evralia.com/http/download/");
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                catch { }

                                // An attempt is made only while no earlier attempt has succeeded;
                                // a success also breaks out of the loop below.
                                if(!DownloadFileIsOk)
                                {
                                    // An unparsable URL throws here and falls through to the outer
                                    // catch, which gives false.
                                    Uri sourceUri = new Uri(sourceUrl);

                                    // Delete existing
                                    try
                                    {
                                        // An earlier copy is removed before each attempt, so after
                                        // a failure the target holds at most what this attempt
                                        // wrote.
                                        if (File.Exists(targetPath))
                                        {
                                            File.Delete(targetPath);
                                        }
                                    }
                                    catch { }

                                    // DownloadFileAsyncWait for new version
                                    DownloadFileAsyncWait(targetPath, sourceUri);
                                    try
                                    {
                                        // No progress event means the first attempt got nowhere,
                                        // so it is repeated through the system proxy. A transfer
                                        // that started but failed is not retried this way.
                                        if (!_downloadStarted)
                                        {
                                            _webClient.Proxy = WebRequest.GetSystemWebProxy();
                                            DownloadFileAsyncWait(targetPath, sourceUri);
                                        }

                                        try
                                        {
                                            // The third try runs only when a ProxyUserName value
                                            // exists. The stored ProxyPassword goes through
                                            // C_AesEncryption.Decrypt before use, and a
                                            // ProxyDomain value, if present, selects the
                                            // credential that includes a domain.
                                            if (!_downloadStarted)
                                            {
                                                // Proxy
                                                string userName = C_Functions.GetUserValueString("ProxyUserName", null);
                                                if (userName != null)
                                                {
                                                    _webClient.Proxy = WebRequest.GetSystemWebProxy();
                                                    string password = C_Functions.GetUserValueString("ProxyPassword", null);
                                                    if (!string.IsNullOrEmpty(password))
                                                    {
                                                        password = C_AesEncryption.Decrypt(password);
                                                    }
                                                    string domain = C_Functions.GetUserValueString("ProxyDomain", null);
                                                    if (!string.IsNullOrEmpty(domain))
                                                    {
                                                        _webClient.Proxy.Credentials = new NetworkCredential(userName, password, domain);
                                                    }
                                                    else
                                                    {
                                                        _webClient.Proxy.Credentials = new NetworkCredential(userName, password);
                                                    }
                                                    DownloadFileAsyncWait(targetPath, sourceUri);
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            if (_webClient != null)
                                            {
                                                // The proxy is cleared after each pass, so the
                                                // second pass's first attempt goes out with no proxy
                                                // at all.
                                                _webClient.Proxy = null;
                                            }
                                        }
                                        catch { }
                                    }
                                    if(DownloadFileIsOk)
                                    {
                                        break;
                                    }
                                }
                            }

                            // Reflects the completion handler's verdict on the last attempt made.
                            ok = DownloadFileIsOk;
                        }
                        catch { }
                    }
                }
            }
            catch { }
            finally
            {
                // Cleared on every exit, including the early return and any exception.
                _downloadFileIsBusy = false;
            }

            return ok;
        }

        /// <summary>
        /// Downloads the file asynchronous wait.
        /// </summary>
        /// <param name="targetPath">The target path.</param>
        /// <param name="sourceUri">The source URI.</param>
        private void DownloadFileAsyncWait(string targetPath, Uri sourceUri)
        {
            // Waits for any earlier transfer on this flag to finish, because a WebClient runs only
            // one asynchronous operation at a time.
            while (_downloadAsyncIsBusy)
            {
                Application.DoEvents();
            }
            _downloadAsyncIsBusy = true;
            _downloadStarted = false;
            // The URI is also passed as the user state object.
            _webClient.DownloadFileAsync(sourceUri, targetPath, sourceUri);

            // When this runs on the UI thread, the completion event is posted back to that thread.
            // Without this pump the event could never run and the loop would not end.
            while (_downloadAsyncIsBusy)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Downloads the file asynchronous.
        /// </summary>
        /// <param name="sourceUrl">The source URL.</param>
        /// <param name="targetPath">The target path.</param>
        public void DownloadFileAsync(string sourceUrl, string targetPath)
        {
            // Starts a transfer and returns at once, unlike DownloadFile. It reuses the existing
            // _webClient instead of creating one, so a client must already exist.
            try
            {
                if (!_downloadFileIsBusy)
                {
                    _downloadFileIsBusy = true;
                    Exceptions.Clear();
                    string dir = Path.GetDirectoryName(targetPath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    _downloadedFile = Path.GetFileName(sourceUrl);
                    _webClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                    _webClient.DownloadFileCompleted -= new AsyncCompletedEventHandler(client_DownloadFileCompleted);
                    _webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                    _webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);

                    Uri sourceUri = new Uri(sourceUrl);

                    // Delete existing
                    try
                    {
                        if (File.Exists(targetPath))
                        {
                            File.Delete(targetPath);
                        }
                    }
                    catch { }

                    // There is no wait here: the caller learns the outcome from
                    // OnDownloadCompleted and DownloadIsBusy.
                    _webClient.DownloadFileAsync(sourceUri, targetPath, sourceUri);
                }
            }
            catch
            {
                // Anything that throws, including a null client, resets the busy flag and marks
                // the download as failed.
                _downloadFileIsBusy = false;
                DownloadFileIsOk = false;
            }
        }

        /// <summary>
        /// Handles the DownloadFileCompleted event of the client control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AsyncCompletedEventArgs"/> instance containing the event data.</param>
        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // Success needs both no cancellation and no error. A cancellation also sets
                // _cancel, so a cancelled file stops DownloadFiles before its next URL.
                if (!e.Cancelled & e.Error == null)
                {
                    DownloadFileIsOk = true;
                }
                if (e.Cancelled)
                {
                    _cancel = e.Cancelled;
                    DownloadFileIsOk = false;
                }
                if (e.Error != null)
                {
                    Exceptions.Add(e.Error);
                    DownloadFileIsOk = false;
                }
                // OnDownloadCompleted is raised on every completion, failed or not. ReadXmlFromUrl
                // relies on this to parse the feed file after each attempt.
                try
                {
                    if (OnDownloadCompleted != null)
                    {
                        OnDownloadCompleted(sender, e);
                    }
                }
                catch { }
            }
            finally
            {
                // Only DownloadFileAsyncWait sets _downloadAsyncIsBusy; a download begun by
                // DownloadFileAsync ends here, while DownloadFile clears its flag after its last try.
                if (!_downloadAsyncIsBusy)
                {
                    _downloadFileIsBusy = false;
                }
                _downloadAsyncIsBusy = false;
            }
        }

        /// <summary>
        /// Downloads the installer.
        /// </summary>
        /// <param name="sourceUrl">The source URL.</param>
        /// <param name="fileName">Name of the file.</param>
        private void DownloadInstaller(string sourceUrl, string fileName)
        {
            // Saves into the same folder where RunSetup later looks for the setup file.
            DownloadFile(sourceUrl, _installPath + Path.DirectorySeparatorChar + fileName);
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="installPath">The install path.</param>
        private static void DeleteFile(string installPath)
        {
            // A failed delete is ignored, so callers can't tell whether the file is gone.
            try
            {
                if (File.Exists(installPath))
                {
                    File.Delete(installPath);
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles the DownloadProgressChanged event of the Client control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DownloadProgressChangedEventArgs"/> instance containing the event data.</param>
        private void Client_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Set first, so DownloadFile knows the attempt reached the server even if the form
                // code below throws.
                _downloadStarted = true;
                if (formUpdateProgress != null)
                {
                    formUpdateProgress.labelFileName.Text = _downloadedFile;
                    formUpdateProgress.progressBarPosition.Value = e.ProgressPercentage;
                    try
                    {
                        // A formatting failure only leaves the byte label unchanged.
                        formUpdateProgress.labelBytes.Text = string.Format(Properties.Resources.UpdateProgramBytes, e.BytesReceived, e.TotalBytesToReceive);
                    }
                    catch { }
                    // The form's Cancel button is polled on each progress event. Cancelling here
                    // ends the transfer through the completion handler, which marks the download
                    // failed and sets _cancel.
                    if (formUpdateProgress.Cancel)
                    {
                        CancelDownload();
                    }
                }

                if (OnDownloadProgressChanged != null)
                {
                    OnDownloadProgressChanged(sender, e);
                }
            }
            catch { }
        }

        /// <summary>
        /// Gets a value indicating whether [download is busy].
        /// </summary>
        /// <value>
        /// <c>true</c> if [download is busy]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool DownloadIsBusy
        {
            // Covers downloads run by DownloadFile and DownloadFileAsync, not only the client's
            // own busy state.
            get { return _downloadFileIsBusy; }
        }

        /// <summary>
        /// Reads the XML from URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public DataTable ReadXmlFromUrl(string url)
        {
            // Cleared so that a result can only come from this call's download.
            _dsUpdate = null;
            try
            {
                // Removing the handler first keeps it from being attached twice if an earlier call
                // ended with an exception.
                OnDownloadCompleted -= C_UpdateProgram_OnDownloadCompletedXml;
            }
            catch { }

            OnDownloadCompleted += new AsyncCompletedEventHandler(C_UpdateProgram_OnDownloadCompletedXml);
            // Each attempt inside DownloadFile fires the handler, and each run rebuilds _dsUpdate,
            // so the data from the last attempt wins.
            DownloadFile(url, _installPath + Path.DirectorySeparatorChar + _xmlFileName);
            // Removed only after every try, so a retry through a proxy is still read.
            OnDownloadCompleted -= C_UpdateProgram_OnDownloadCompletedXml;
            // A missing or malformed feed file leaves _dsUpdate null or without tables. Null is
            // then returned, so CheckUpdate moves on to the next URL.
            if (_dsUpdate != null && _dsUpdate.Tables.Count > 0)
            {
                return _dsUpdate.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// C_s the update program on download completed XML.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AsyncCompletedEventArgs"/> instance containing the event data.</param>
        private void C_UpdateProgram_OnDownloadCompletedXml(object sender, AsyncCompletedEventArgs e)
        {
            // Parses the saved feed file whatever the transfer's outcome. Any parse error is
            // swallowed and leaves _tableUpdate null.
            _tableUpdate = null;
            try
            {
                _dsUpdate = new DataSet("DsUpdate");
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTD processing is refused and no resolver is set, so the parser fetches no
                // external entities or schemas.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(_installPath + Path.DirectorySeparatorChar + _xmlFileName, settings))
                {
                    // With no schema given, ReadXml infers tables and string columns from the
                    // element names, so each feed field arrives as a column of that name.
                    _dsUpdate.ReadXml(reader);
                }
                if(_dsUpdate != null && _dsUpdate.Tables.Count > 0)
                {
                    _tableUpdate = _dsUpdate.Tables[0];
                }
                else
                {
                    _tableUpdate = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the update.
        /// </summary>
        /// <returns></returns>
        public UpdateStatEnum CheckUpdate()
        {
            try
            {

                // A running download makes the check return IsBusy at once, without raising
                // OnCheckedUpdate.
                if (_downloadFileIsBusy)
                {
                    _updateStatus = UpdateStatEnum.IsBusy;
                    return _updateStatus;
                }

                // A progress window left over from an earlier download is closed and dropped
                // before a new check.
                if (formUpdateProgress != null)
                {
                    formUpdateProgress.Visible = false;
                    formUpdateProgress.Dispose();
                    formUpdateProgress = null;
                }

                Exceptions = new List<Exception>();

                RecreateWebClient();
            }
            catch { }

            // Per-check state is reset so that a failed fetch leaves no row from the previous
            // check. ret stays NotConnected unless some URL yields a table.
            _cancel = false;
            string productCode = _productCode;
            UpdateStatEnum ret = UpdateStatEnum.NotConnected;
            _currentRow = null;
            _currentRowMinorUpdate = null;
            _currentUrl = null;
            _minorUpdateAvailable = false;
            // Read Xml table from URL
            foreach (string url in _urlList)
            {
                try
                {
                    // The first URL that parses wins, and the later ones are not fetched.
                    _tableUpdate = ReadXmlFromUrl(url);
                    if (_tableUpdate != null)
                    {
                        _currentUrl = url;
                        break;
                    }
                }
                catch { }
            }


            if (_tableUpdate != null)
            {
                Version netVersion = NetVersion;
                // The two-letter code of the UI culture, for example "de", is compared with each
                // row's Language field.
                string lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

                DataRow[] rows = null;

                // Language desc places rows that have a language code ahead of rows with a blank
                // one. Ties then fall to ProductCode, Version and Word, all descending.
                string sort = "Language desc, ProductCode desc, Version desc, Word Desc";
                // Best
                try
                {
                    // The filter keeps enabled rows with a true Status for this product whose
                    // Language matches or is blank and whose Word is at most the machine's word
                    // size. lang, _wordSize and productCode are pasted into the expression text.
                    rows = _tableUpdate.Select("Enabled=true AND Status=true AND (Language='" + lang + "' OR Language='' OR Language is null) AND (Word<=" + _wordSize + " OR Word='' OR Word is null) AND ProductCode='" + productCode + "'", sort);
                }
                catch
                {
                    // An error occurred search without word field
                    sort = "ProductCode desc, Version desc";
                    try
                    {
                        rows = _tableUpdate.Select("Enabled=true AND Status=true AND (Language='" + lang + "' OR Language='' OR Language is null) AND ProductCode='" + productCode + "'", sort);
                    }
                    catch
                    {
                        // This last fallback drops the language test and keeps only the enabled,
                        // status and product conditions.
                        try
                        {
                            rows = _tableUpdate.Select("Enabled=true AND Status=true AND ProductCode='" + productCode + "'", sort);
                        }
                        catch { }
                    }

                }

                // A table with no matching row gives IsCurrentVersion rather than NotConnected.
                ret = UpdateStatEnum.IsCurrentVersion;
                if (rows == null)
                {
                    rows = new DataRow[0];
                }
                foreach (DataRow r in rows)
                {
                    try
                    {
                        // FrameworkVersion is matched as a text prefix of the runtime version. For
                        // "4.0" against 4.0.30319.42000, the first three characters are "4.0", so
                        // the row matches. A row without the field compares "2.0" with null and is
                        // passed over.
                        string frameworkVersion = Global_FunLib.GetFieldValueString(r, "FrameworkVersion");
                        string runningFrameworkVersion = "2.0"; // default
                        if (frameworkVersion != null)
                        {
                            runningFrameworkVersion = netVersion.ToString().Substring(0, frameworkVersion.Length);
                        }
                        if (runningFrameworkVersion == frameworkVersion)
                        {
                            string versionText = Global_FunLib.GetFieldValueString(r, "Version");
                            string versionFromText = Global_FunLib.GetFieldValueString(r, "VersionFrom");
                            string versionToText = Global_FunLib.GetFieldValueString(r, "VersionTo");

                            // A missing Version becomes "", which Version's constructor rejects,
                            // so the catch skips that row. Missing bounds widen the range to 0.0
                            // through 999.999.999.9999.
                            if (versionText == null) { versionText = ""; }
                            if (versionFromText == null) { versionFromText = "0.0"; }
                            if (versionToText == null) { versionToText = "999.999.999.9999"; }

                            Version version = new Version(versionText);
                            Version versionFrom = new Version(versionFromText);
                            Version versionTo = new Version(versionToText);

                            // Only rows whose VersionFrom–VersionTo range contains the installed
                            // version are considered. For example, a range of 2.0 to 2.9 accepts
                            // installed 2.3.1.
                            if (versionFrom <= _installedVersion & _installedVersion <= versionTo)
                            {
                                // A higher major, or the same major with a higher minor, counts as
                                // a minor update. Only the first such row in sort order is kept,
                                // and the loop goes on looking for a row on the same major.minor
                                // line.
                                if (version.Major > _installedVersion.Major || (version.Major == _installedVersion.Major && version.Minor > _installedVersion.Minor))
                                {
                                    if (!_minorUpdateAvailable)
                                    {
                                        _currentRowMinorUpdate = r;
                                        _minorUpdateAvailable = true;
                                    }
                                }

                                // Same major and minor with a higher build or revision is a
                                // regular update: installed 2.3.1 and row 2.3.4 give NeedUpdate
                                // and stop the scan.
                                if (version.Major == _installedVersion.Major && version.Minor == _installedVersion.Minor && version > _installedVersion)
                                {
                                    _currentRow = r;
                                    ret = UpdateStatEnum.NeedUpdate;
                                    break;
                                }

                                // Equal and lower versions also end the scan, so a higher-sorted
                                // row of either kind hides any NeedUpdate row that comes after it.
                                if (version == _installedVersion)
                                {
                                    _currentRow = r;
                                    ret = UpdateStatEnum.IsCurrentVersion;
                                    break;
                                }
                                if (version < _installedVersion)
                                {
                                    _currentRow = r;
                                    ret = UpdateStatEnum.IsNewest;
                                    break;
                                }
                            }
                        }
                    }
                    catch { }
                }
            }



            // OnCheckedUpdate is raised without a try, so an exception from a handler reaches the
            // caller after _updateStatus is already set.
            _updateStatus = ret;
            if (OnCheckedUpdate != null)
            {
                OnCheckedUpdate(this, new EventArgs());
            }

            return ret;
        }

        /// <summary>
        /// Recreates the web client.
        /// </summary>
        private void RecreateWebClient()
        {

        }

        /// <summary>
        /// Automatics the update.
        /// </summary>
        /// <param name="askForDownload">if set to <c>true</c> [ask for download].</param>
        public void AutoUpdate(bool askForDownload)
        {
            // Announces the check with OnCheckUpdateInterrupt, runs CheckUpdate, applies the
            // stored postponement and blocked version, offers any minor update, then handles
            // NeedUpdate by dialog or by events. OnCheckUpdateContinue follows only when neither
            // the minor-update OK path nor the update dialog is taken.
            _updateMode = UpdateModeEnum.Standard;
            if (OnCheckUpdateInterrupt != null)
            {
                try
                {
                    OnCheckUpdateInterrupt(this, new EventArgs());
                }
                catch { }
            }
            // userNo means the user postponed until a later time, and newestVersion means this
            // exact version was blocked. Either one suppresses both the dialog and
            // OnUpdateRequired.
            bool userNo = false;
            bool newestVersion = false;

            CheckUpdate();
            // Null when CheckUpdate chose no row; versionOfUpdate then stays null.
            string version = Global_FunLib.GetFieldValueString(_currentRow, "Version");

            // Check time
            try
            {
                // A missing or unreadable UpdateTime falls back to a far-past minimum, so no
                // postponement applies.
                DateTime minTime = new DateTime(1920, 1, 1);
                string updateTimeText = minTime.ToString("yyyyMMddHHmmss");
                // Read from register
                try
                {
                    updateTimeText = C_Functions.GetUserValueString("UpdateTime", minTime.ToString("yyyyMMddHHmmss"));
                }
                catch { }

                DateTime updateTime = minTime;
                try
                {
                    updateTime = DateTime.ParseExact(updateTimeText, "yyyyMMddHHmmss", null);
                }
                catch { }
                // A postponement of 60 minutes is stored as the save time plus 60 minutes, so any
                // check within that hour sets userNo.
                if (DateTime.Now < updateTime)
                {
                    userNo = true;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            Version versionOfUpdate = null;
            if (version != null)
            {
                try
                {
                    versionOfUpdate = new Version(version);
                }
                catch { }
            }

            Version blockedVersion = null;
            string blockedVersionText = C_Functions.GetUserValueString("BlockedVersion", null);
            if (blockedVersionText != null)
            {
                try
                {
                    blockedVersion = new Version(blockedVersionText);
                }
                catch { }
                // A stored BlockedVersion equal to the offered version marks it as declined. The
                // important, critical and security tags below override this.
                if (blockedVersion != null && blockedVersion == versionOfUpdate)
                {
                    newestVersion = true;
                }
            }

            // The minor-update dialog is shown whenever such a row exists, regardless of
            // postponement, blocking or askForDownload, so checks started by the timer can show it
            // too.
            if (MinorUpdateAvailable)
            {
                FormMinorUpdate formMinor = new FormMinorUpdate();
                string descriptionUrl = Global_FunLib.GetFieldValueString(_currentRowMinorUpdate, "DescriptionUrl");
                string message = Global_FunLib.GetFieldValueString(_currentRowMinorUpdate, "Message");
                if(!string.IsNullOrEmpty(message))
                {
                    int end = -1;
                    // A message containing a {...} pair is treated as a tag and not shown. Plain
                    // text is shown as written.
                    int start = message.IndexOf("{");
                    if(start >= 0)
                    {
                        end = message.IndexOf("}", start);
                    }
                    if(start >= 0 && end > start)
                    {
                        formMinor.labelMessage.Text = "";
                    }
                    else
                    {
                        formMinor.labelMessage.Text = message;
                    }
                }

                try
                {
                    Version minorVersion = new Version(Global_FunLib.GetFieldValueString(_currentRowMinorUpdate, "Version"));
                    formMinor.labelVersions.Text = string.Format(Properties.Resources.VersionsFormat, _installedVersion, minorVersion);
                }
                catch
                {
                    formMinor.labelVersions.Text = "";
                }

                // The Update button is offered only when the row has a DescriptionUrl.
                formMinor.buttonUpdate.Visible = !string.IsNullOrEmpty(descriptionUrl);

                DialogResult result = formMinor.ShowDialog();
                if (result == DialogResult.OK)
                {
                    try
                    {
                        // The description page gets lan, app, ver and ws query values on top of
                        // any it already has. For example, installed 2.3.1 on a 64-bit system
                        // sends ver=2.3.1 and ws=8.
                        UriBuilder uri = new UriBuilder(descriptionUrl);
                        NameValueCollection qs = HttpUtility.ParseQueryString(uri.Query);
                        qs["lan"] = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                        qs["app"] = _productCode;
                        qs["ver"] = _installedVersion.ToString();
                        qs["ws"] = _wordSize;
                        uri.Query = qs.ToString();
                        Global_FunLib.OpenWebAddress(uri.ToString());
                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }

                    // After the page is opened the method ends, and no regular-update handling or
                    // OnCheckUpdateContinue follows.
                    return;
                }
            }

            if (UpdateStatus == UpdateStatEnum.NeedUpdate)
            {
                string message = null;
                // Tags are checked in a fixed order, and each match overwrites both the mode and
                // the label. With both {critical} and {security}, the mode ends as Security. A
                // message without tags is shown as is.
                message = Global_FunLib.GetFieldValueString(_currentRow, "Message");

                FormUpdateProgram formProgram = new FormUpdateProgram();
                try
                {
                    try
                    {
                        formProgram.labelVersions.Text = string.Format(Properties.Resources.VersionsFormat, _installedVersion, versionOfUpdate);
                    }
                    catch
                    {
                        formProgram.labelVersions.Text = "";
                    }

                    formProgram.labelMessage.Visible = false;
                    if (!string.IsNullOrEmpty(message))
                    {
                        formProgram.labelMessage.Text = message;

                        if (message.IndexOf("{standard}", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            _updateMode = UpdateModeEnum.Standard;
                            formProgram.labelMessage.Text = Properties.Resources.UpdateStandard;
                            formProgram.GetTimeItems(_updateMode);
                        }
                        if (message.IndexOf("{recommended}", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            _updateMode = UpdateModeEnum.Recommended;
                            formProgram.labelMessage.Text = Properties.Resources.UpdateRecommended;
                            formProgram.GetTimeItems(_updateMode);
                        }
                        // Important and stronger tags clear the block, so a declined version is
                        // offered again; a postponement still holds.
                        if (message.IndexOf("{important}", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            _updateMode = UpdateModeEnum.Important;
                            newestVersion = false;
                            formProgram.labelMessage.Text = Properties.Resources.UpdateImportant;
                            formProgram.GetTimeItems(_updateMode);
                        }
                        if (message.IndexOf("{critical}", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            _updateMode = UpdateModeEnum.Critical;
                            newestVersion = false;
                            formProgram.labelMessage.Text = Properties.Resources.UpdateCritical;
                            formProgram.GetTimeItems(_updateMode);
                        }
                        if (message.IndexOf("{security}", StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            _updateMode = UpdateModeEnum.Security;
                            newestVersion = false;
                            formProgram.labelMessage.Text = Properties.Resources.UpdateSecurity;
                            formProgram.GetTimeItems(_updateMode);
                        }

                        formProgram.labelMessage.Visible = true;
                    }
                }
                catch { }

                // The dialog path runs only when the update is neither postponed nor blocked and
                // the caller allows asking. Otherwise the else branch only raises events.
                if (!userNo & !newestVersion && askForDownload)
                {
                    string descriptionUrl = null;
                    try
                    {
                        formProgram.linkLabelMoreInfo.Visible = false;
                        descriptionUrl = Global_FunLib.GetFieldValueString(_currentRow, "DescriptionUrl");
                        if(!string.IsNullOrEmpty(descriptionUrl))
                        {
                            formProgram.MoreInfoUrl = descriptionUrl;
                            formProgram.linkLabelMoreInfo.Visible = true;
                        }
                    }
                    catch { }

                    DialogResult result = formProgram.ShowDialog(_owner);
                    if (result == DialogResult.OK)
                    {
                        // OK downloads every file of the chosen row and runs its setup. If setup
                        // starts, the host is asked to exit through OnExitApplication.
                        _updateStatus = UpdateStatEnum.IsCurrentVersion;
                        if (DownloadFiles())
                        {
                            bool startSetup = RunSetup();
                            if (startSetup)
                            {
                                _updateStatus = UpdateStatEnum.IsCurrentVersion;
                                ExitApplication();
                            }
                        }
                        else
                        {
                            try
                            {
                                // On failure, the first recorded transfer error becomes the inner
                                // exception, and the language-specific download page opens for a
                                // manual install.
                                _updateStatus = UpdateStatEnum.Interrupted;
                                if (Exceptions.Count > 0)
                                {
                                    C_Exception.ShowException(new Exception(Properties.Resources.DownloadError, Exceptions[0]));
                                }
                                else
                                {
                                    C_Exception.ShowException(new Exception(Properties.Resources.DownloadError));
                                }
                                try
                                {
                                    Process.Start(string.Format("http://www.evralia.com/{0}/download/", LanguageUrl));
                                }
                                catch { }
                                RecreateWebClient();
                            }
                            catch
                            {
                            }
                        }
                    }
                    if (result == DialogResult.Cancel)
                    {
                        try
                        {
                            _updateStatus = UpdateStatEnum.Undefined;
                            // The postpone choice is a number of minutes: 60 gives 3,600,000 ms
                            // for the timer and stores UpdateTime as now plus that span. Zero
                            // keeps the timer interval, blocks this version and stores the current
                            // time, so only the block applies.
                            int interval = int.Parse(formProgram.comboBoxTime.SelectedValue.ToString()) * 60 * 1000;
                            if (interval > 0)
                            {
                                timerCheckUpdate.Interval = interval;
                            }

                            if (interval == 0)
                            {
                                C_Functions.SetUserValue("BlockedVersion", versionOfUpdate);
                            }

                            C_Functions.SetUserValue("UpdateTime", DateTime.Now.AddMilliseconds(interval).ToString("yyyyMMddHHmmss"));
                            // The timer restarts, so later checks happen in the background.
                            timerCheckUpdate.Enabled = true;
                        }
                        catch { }
                    }
                }
                else
                {
                    // Without a dialog, the host learns of a pending update through
                    // OnUpdateRequired, unless the user postponed or blocked it.
                    if (!userNo & !newestVersion)
                    {
                        if (OnUpdateRequired != null)
                        {
                            OnUpdateRequired(this, new EventArgs());
                        }
                    }
                    if (OnCheckUpdateContinue != null)
                    {
                        try
                        {
                            OnCheckUpdateContinue(this, new EventArgs());
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // With no regular update, the host is told to continue.
                if (OnCheckUpdateContinue != null)
                {
                    try
                    {
                        OnCheckUpdateContinue(this, new EventArgs());
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Update mode enum.
        /// </summary>
        public enum UpdateModeEnum
        {
            /// <summary>
            /// The standard
            /// </summary>
            Standard,
            /// <summary>
            /// The recommended
            /// </summary>
            Recommended,
            /// <summary>
            /// The important
            /// </summary>
            Important,
            /// <summary>
            /// The security
            /// </summary>
            Security,
            /// <summary>
            /// The critical
            /// </summary>
            Critical
        }

        /// <summary>
        /// Exits the application.
        /// </summary>
        public void ExitApplication()
        {
            // The component only raises the event; closing the application is up to the
            // OnExitApplication handler.
            if (OnExitApplication != null)
            {
                OnExitApplication(this, new EventArgs());
            }
        }

        /// <summary>
        /// Downloads the files.
        /// </summary>
        /// <returns></returns>
        public bool DownloadFiles()
        {
            bool ok = false;

            formUpdateProgress = null;
            // A fresh progress window is shown for the whole batch and closed in finally.
            // RunSetup, which AutoUpdate calls afterwards, therefore finds no window and starts
            // setup directly.
            formUpdateProgress = new FormUpdateProgress();
            formUpdateProgress.Show(_owner);
            try
            {
                string[] urlArray;

                // A null Download field leaves ok false. A Download value with a null Version
                // throws on the Replace and the exception is shown.
                string download = Global_FunLib.GetFieldValueString(_currentRow, "Download");
                string version = Global_FunLib.GetFieldValueString(_currentRow, "Version");
                if (download != null)
                {
                    // {version} is filled with the version's dots turned into underscores: Version
                    // 2.3.4 and "setup_{version}.exe" give "setup_2_3_4.exe". Entries may be
                    // separated by commas, semicolons or CRLF line breaks, and empty entries are
                    // dropped.
                    download = Global_FunLib.Replace(download, "{version}", version.Replace('.', '_'), RegexOptions.IgnoreCase);
                    urlArray = download.Split(new string[] { ",", ";", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // Files go to _installPath, where RunSetup expects to find the Run file.
                    ok = DownloadFiles(urlArray, _installPath);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                try
                {
                    formUpdateProgress.Close();
                    formUpdateProgress = null;
                }
                catch { }
            }
            return ok;
        }

        /// <summary>
        /// Downloads the files.
        /// </summary>
        /// <param name="fileUrl">The file URL.</param>
        /// <param name="targetDir">The target directory.</param>
        /// <returns></returns>
        public bool DownloadFiles(string[] fileUrl, string targetDir)
        {
            // Tries every URL even after one fails, so the result is false if any file failed
            // while the later files are still fetched. Only a cancel stops the batch early.
            bool ok = true;
            _cancel = false;
            foreach (string url in fileUrl)
            {
                DownloadFileIsOk = false;
               
                try
                {
                    // Either the component's flag or the form's Cancel button ends the loop before
                    // the next file.
                    if(_cancel | (formUpdateProgress != null && formUpdateProgress.Cancel))
                    {
                        DownloadFileIsOk = false;
                        break;
                    }

                    // Each file is saved under the last path segment of its URL.
                    if( DownloadFile(url, targetDir + Path.DirectorySeparatorChar + Path.GetFileName(url)))
                    {
                        DownloadFileIsOk = true;

                    }
                }
                catch
                {
                    DownloadFileIsOk = false;
                }

                if(!DownloadFileIsOk)
                {
                    ok = false;
                }

            }
            return ok;
        }

        /// <summary>
        /// Runs the setup.
        /// </summary>
        /// <returns></returns>
        public bool RunSetup()
        {
            bool ret = false;
            // Run names the downloaded file to start. A missing field, a missing file or a failed
            // start gives false.
            string fileName = Global_FunLib.GetFieldValueString(_currentRow, "Run");
            if (fileName != null)
            {
                string filePath = _installPath + Path.DirectorySeparatorChar + fileName;
                // The downloads are stored under their bare names, so a name with folder parts
                // would point outside the download folder and is not run.
                if (Path.GetFileName(fileName) == fileName && File.Exists(filePath))
                {
                    try
                    {
                        // While a progress window is still open, its Cancel button decides whether
                        // setup starts, and the window is closed either way.
                        if (formUpdateProgress != null)
                        {
                            if(!formUpdateProgress.Cancel)
                            {
                                Process.Start(filePath);
                            }
                            formUpdateProgress.Close();
                            formUpdateProgress = null;
                        }
                        else
                        {
                            Process.Start(filePath);
                        }
                        ret = true;
                    }
                    catch {}
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Handles the Tick event of the timerCheckUpdate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void timerCheckUpdate_Tick(object sender, EventArgs e)
        {
            // The timer is paused during AutoUpdate so that ticks can't pile up while dialogs or
            // downloads pump messages. Because askForDownload is false, a tick raises events
            // instead of showing the update dialog.
            timerCheckUpdate.Enabled = false;
            AutoUpdate(false);
            timerCheckUpdate.Enabled = true;
        }

        /// <summary>
        /// Status update
        /// </summary>
        public enum UpdateStatEnum
        {
            /// <summary>
            /// The undefined
            /// </summary>
            Undefined,
            /// <summary>
            /// The not connected
            /// </summary>
            NotConnected,
            /// <summary>
            /// The is current version
            /// </summary>
            IsCurrentVersion,
            /// <summary>
            /// The need update
            /// </summary>
            NeedUpdate,
            /// <summary>
            /// The is newest
            /// </summary>
            IsNewest,
            /// <summary>
            /// The interrupted
            /// </summary>
            Interrupted,
            /// <summary>
            /// The download is busy
            /// </summary>
            IsBusy
        }

        /// <summary>
        /// Check if this process is newest
        /// </summary>
        /// <param name="owner">Owner form</param>
        /// <returns>True if old version of program was started</returns>
        public static bool CheckNewestVersion(IWin32Window owner)
        {
            // StartPath holds a stored executable path. If it differs from this executable and its
            // file reports a higher ProductVersion, the user is asked to switch to it. OK starts
            // that file, ends this thread's message loop and returns true.
            bool ret = false;
            try
            {
                string path = C_Functions.GetUserValueString("StartPath", null);
                if (!string.IsNullOrEmpty(path))
                {
                    // Lowercasing both paths makes the comparison ignore case.
                    path = path.ToLower();
                    string thisPath = Application.ExecutablePath.ToLower();
                    if (path != thisPath && File.Exists(path))
                    {
                        FileVersionInfo vi = FileVersionInfo.GetVersionInfo(path);
                        Version newestVersion = new Version(vi.ProductVersion);
                        Version currentVersion = new Version(Application.ProductVersion);

                        if (newestVersion > currentVersion)
                        {
                            if (MessageBox.Show(owner, Properties.Resources.RunOlderVersion, Properties.Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                Process.Start(path);
                                Application.ExitThread();
                                ret = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            return ret;
        }

        /// <summary>
        /// Releases the unmanaged resources and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it stops the periodic checks.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container and the check timer. The 3600 here is in milliseconds and is
        /// replaced when Interval is set or the user postpones an update.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            timerCheckUpdate = new System.Windows.Forms.Timer(components);
            timerCheckUpdate.Interval = 3600;
            timerCheckUpdate.Tick += new EventHandler(timerCheckUpdate_Tick);
        }
    }
}
