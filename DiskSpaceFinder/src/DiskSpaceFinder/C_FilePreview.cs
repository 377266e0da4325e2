/*
 * Previews one file at a time in a tab control whose page is chosen by file extension: text and
 * rich text go to a rich text box, web documents to a browser, and everything else is tried as an
 * image. Setting FilePath starts a background worker that loads the file. The worker sends each
 * control update back to the UI thread through InvokeEx and returns the tab page to show. The
 * completion handler then selects that page and moves focus back to FocusedConrol. The browser may
 * navigate only until a document finishes loading.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace DiskSpaceFinder
{
  public partial class C_FilePreview : UserControl
  {
    private string _filePath = null;
    /// <summary>
    /// A path waiting to be shown once the running load finishes; the completion handler assigns it
    /// to FilePath.
    /// </summary>
    private string _fileToShow = null;
    /// <summary>
    /// The decoded original image, kept until ClearPreview disposes it.
    /// </summary>
    private Image _image = null;
    private Control _focusedConrol = null;
    private string _htmlFilePath = null;

    /// <summary>
    /// Occurs when the file preview has been double clicked
    /// </summary>
    public event EventHandler OnFileDoubleClick = null;

    /// <summary>
    /// Gets or sets the file path to show 
    /// </summary>
    public string FilePath
    {
      get { return _filePath; }
      set
      {
        _filePath = value;

        // A null path leaves the current preview as it is.
        if (_filePath != null)
        {
          if (backgroundWorker.IsBusy)
          {
            backgroundWorker.CancelAsync();
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
          }

          if (!backgroundWorker.IsBusy)
          {
            // Drops any waiting path and the shown image before the new load starts.
            _fileToShow = null;
            pictureBox.Image = null;
            backgroundWorker.RunWorkerAsync(_filePath);
          }
          else
            _fileToShow = _filePath;
        }
      }
    }

    // Mono's WebBrowser has no engine and stays busy for ever, so the waits below are skipped there.
    private static readonly bool _noBrowserEngine = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// Gets or sets the file path to show in the web browser
    /// </summary>
    public string HtmlFilePath
    {
      get { return _htmlFilePath; }
      set
      {
        _htmlFilePath = value;
        // Navigation is allowed just for this load. webBrowser_DocumentCompleted turns it off
        // again, so the preview cannot follow links away from the document.
        webBrowser.AllowNavigation = true;
        if (webBrowser.IsBusy)
        {
          webBrowser.Stop();
          // Pumps messages until the stopped browser is idle, so that Navigate does not start
          // while the old load is still running.
          while (webBrowser.IsBusy && !_noBrowserEngine)
          {
            Application.DoEvents();
          }
        }
        webBrowser.Navigate(_htmlFilePath);     
      }
    }

    /// <summary>
    /// Gets or sets the focus control
    /// </summary>
    public Control FocusedConrol
    {
      get { return _focusedConrol; }
      set { _focusedConrol = value; }
    }

    /// <summary>
    /// Initializes a new instance of this class
    /// </summary>
    public C_FilePreview() : base() 
    {
      InitializeComponent();
    }

    /// <summary>
    /// Occurs when the page has been completed preview
    /// </summary>
    private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      webBrowser.AllowNavigation = false;
      timerShowFile.Enabled = false;
      if (_focusedConrol != null)
        _focusedConrol.Focus();
    }

    /// <summary>
    /// Working thread of backgroundWorker. It creates the preview image.
    /// </summary>
    private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      string filePath = e.Argument as string;
      // A worker replaced by a newer file is cancelled; the updates below then leave the controls
      // to the newer one.
      BackgroundWorker worker = sender as BackgroundWorker;
      if (filePath != null)
      {
        // Lowercased so that, for example, .TXT and .txt choose the same page.
        string ext = Path.GetExtension(filePath).ToLower();
        try
        {
          switch (ext)
          {
            case ".text":
            case ".txt":
            case ".js":
            case ".ini":
            case ".bat":
            case ".cs":
            case ".css":
            case ".eml":
            case ".sql":
            case ".xsl":
            case ".xslt":
              // On the worker thread InvokeRequired is true, so the load itself runs on the UI
              // thread that owns the rich text box.
              if (richTextBox.InvokeRequired)
                richTextBox.InvokeEx(c => { if (!worker.CancellationPending) c.LoadFile(filePath, RichTextBoxStreamType.PlainText); });
              else if (!worker.CancellationPending)
                richTextBox.LoadFile(filePath, RichTextBoxStreamType.PlainText);

              e.Result = tabPageRtf;
              break;
            case ".rtf":
              if (richTextBox.InvokeRequired)
                richTextBox.InvokeEx(c => { if (!worker.CancellationPending) c.LoadFile(filePath, RichTextBoxStreamType.RichText); });
              else if (!worker.CancellationPending)
                richTextBox.LoadFile(filePath, RichTextBoxStreamType.RichText);

              e.Result = tabPageRtf;
              break;
            case ".xml":
            case ".html":
            case ".htm":
            case ".pdf":      
              // The setter touches the browser, so it is marshalled to the UI thread like the
              // other control updates.
              if (this.InvokeRequired)
                this.InvokeEx(c => { if (!worker.CancellationPending) c.HtmlFilePath = filePath; });
              else if (!worker.CancellationPending)
                HtmlFilePath = filePath;
              e.Result = tabPageHtml;
              break;
            default:
              // Any extension not listed above is tried as an image. A file that cannot be opened
              // or decoded throws, and the preview ends on tabPageNone.
              FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
              try
              {
                Image image = Bitmap.FromStream(fileStream);

                Image newImage = null;
                // The image is re-encoded as a bitmap in memory and read back, so the shown
                // picture is not read from the file stream that is closed in finally.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                  image.Save(ms, ImageFormat.Bmp);
                  newImage = Image.FromStream(ms);
                }


                if (pictureBox.InvokeRequired)
                  pictureBox.InvokeEx(c => { if (!worker.CancellationPending) { _image = image; c.Image = newImage; } });
                else if (!worker.CancellationPending)
                {
                  _image = image;
                  pictureBox.Image = newImage;
                }
              }
              finally
              {
                fileStream.Close();
                fileStream.Dispose();
              }
              e.Result = tabPageImage;
              break;
          }
        }
        catch
        {
          e.Result = tabPageNone;
        }
        // A replaced load ends as cancelled, so that its page is not selected.
        e.Cancel = worker.CancellationPending;
      }
    }

    /// <summary>
    /// Occurs when the backgroundWorker completes the task
    /// </summary>
    private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      BackgroundWorker worker = sender as BackgroundWorker;

      // Only a worker that has not been asked to cancel selects its page and restarts with a
      // waiting path.
      if (!e.Cancelled && !worker.CancellationPending)
      {
        if (_fileToShow != null)
        {
          FilePath = _fileToShow;
        }

        TabPage page = e.Result as TabPage;

        // The page returned by DoWork is selected in code. This selection goes through because the
        // tab control has EnableTabCaptions set.
        c_TabControlFile.SelectedTab = page;

        if (c_TabControlFile.SelectedTab != null)
          c_TabControlFile.SelectedTab.Invalidate();
        
        if (_focusedConrol != null)
        {
          _focusedConrol.Focus();
        }
      }
    }

    /// <summary>
    /// Shows the path as html
    /// </summary>
    public void ShowHtml(string path)
    {
      // Waits for a busy browser the same way the HtmlFilePath setter does before it replaces the
      // document.
      if (webBrowser.IsBusy)
      {
        webBrowser.Stop();
        while (webBrowser.IsBusy && !_noBrowserEngine)
        {
          Application.DoEvents();
        }
      }
      // As in the HtmlFilePath setter, navigation is allowed again for this load.
      webBrowser.AllowNavigation = true;
      webBrowser.DocumentText = "<Html></Html>";
      webBrowser.Navigate(path);
    }

    /// <summary>
    /// Clears the active preview image.
    /// </summary>
    public void ClearPreview()
    {
      try
      {
        // Disposal errors are ignored, so the picture box is still emptied and the kept original
        // still disposed.
        try
        {
          if (pictureBox.Image != null)
          {
            pictureBox.Image.Dispose();
          }
        }
        catch
        {

        }
        pictureBox.Image = null;

        if (_image != null)
        {
          _image.Dispose();
          _image = null;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Occurs when a file preview has been double clicked
    /// </summary>
    private void pictureBox_DoubleClick(object sender, EventArgs e)
    {
      // The designer wires this handler to the picture box, the rich text box and the empty-page
      // label. A double click on any of them is forwarded with that control as the sender.
      if (OnFileDoubleClick != null)
      {
        OnFileDoubleClick(sender, e);
      }
    }

    /// <summary>
    /// Occurs before the web browser navigates
    /// </summary>
    private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
    }

    private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
    {

    }

    /// <summary>
    /// Occurs when the timer ticks
    /// </summary>
    private void timerShowFile_Tick(object sender, EventArgs e)
    {
      // Ticks every 300 milliseconds while enabled and turns itself off on the first tick. When
      // the web page is showing, it hides and reshows the browser, loads an empty page and
      // navigates to the stored path again.
      if (c_TabControlFile.SelectedTab == tabPageHtml)
      {
        if (_htmlFilePath != null)
        {
          webBrowser.Stop();
          webBrowser.Visible = false;
          Application.DoEvents();
          webBrowser.Visible = true;
          webBrowser.Focus();

          webBrowser.DocumentText = "<html><head><title></title></head><body></body></html>";

          webBrowser.Navigate(_htmlFilePath);
        }
        timerShowFile.Enabled = false;
      }
      else
      {
        timerShowFile.Enabled = false;
      }
    }
  }
}
