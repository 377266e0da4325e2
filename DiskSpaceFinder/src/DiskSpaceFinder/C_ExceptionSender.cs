/*
 * Queues exception reports and uploads them one at a time to the LogError call of a SOAP client.
 * Send enqueues a report and arms a WinForms timer. The timer's Tick starts a BackgroundWorker on
 * the head of the queue, and that worker calls Archive, which serializes the report as DataSet
 * XML. When the worker completes, a success dequeues the report and a failure is retried a minute
 * later. A count of successful uploads is kept per day in the current user's registry value ExLog,
 * and Send refuses new reports once that count or the queue length reaches six. WaitToSent pumps
 * messages for up to 15 seconds so that waiting uploads can finish.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using DiskSpaceFinder.WebServiceLicense;
using System.ServiceModel;
using C_QuasaRo;
using Microsoft.Win32;

namespace DiskSpaceFinder
{
  public class C_ExceptionSender
  {

    /// <summary>
    /// Read once, when the class is first used; it forms part of the registry path.
    /// </summary>
    static string _companyName = Application.CompanyName;

    private WebServiceLicenseSoapClient webServiceLicense = null;

    string _webServiceUrl = "http://service.example/webservicelicense.asmx";
    private string _messageSource = null;
    private string _inputKey = null;

    /// <summary>
    /// True when nothing is waiting. Send sets it to false, and only a successful upload that
    /// leaves the queue empty sets it back to true.
    /// </summary>
    public bool IsEmpty
    {
      get { return _isEmpty; }
      set { _isEmpty = value; }
    }

    /// <summary>
    /// A queued report. It is passed as the worker's argument and reaches Archive field by field.
    /// </summary>
    public class TException
    {
      private string _messageSource = null;
      public TException(string messageSource, Exception exception, string data)
      {
        _messageSource = messageSource;
        _exception = exception;
        _data = data;
      }
      public string MessageSource
      {
        get { return _messageSource; }
        set { _messageSource = value; }
      }
      private Exception _exception = null;
      public Exception Exception
      {
        get { return _exception; }
        set { _exception = value; }
      }
      private string _data = null;
      public string Data
      {
        get { return _data; }
        set { _data = value; }
      }
    }
    /// <summary>
    /// Only the head is uploaded, and it is removed only after success, so reports go out in order.
    /// The Forms Timer ticks on the UI message loop, and _counter holds today's successful uploads.
    /// </summary>
    private Queue<TException> _queue = new Queue<TException>();
    private Timer _timer = new Timer();
    private int _counter = 0;
    private DateTime _lastDate = DateTime.MinValue;

    C_QuasaRo.C_AppInfo.TStatValue _statValue = null;
    private bool _isEmpty = true;

    public C_ExceptionSender(C_QuasaRo.C_AppInfo.TStatValue statValue)
    {
      _statValue = statValue;
      // With statValue, the key is its Hid, and the source string lists code, version, machine
      // name and Hid as quoted key=value pairs, each followed by a comma. Without it, the key is
      // the machine name plus the OS version, and the source lists product name, version and
      // machine name.
      if (_statValue != null)
        Init( statValue.Hid, string.Format("A=\"{0}\",V=\"{1}\",C=\"{2}\",H=\"{3}\",", statValue.Code, statValue.ApplicationVersion, Environment.MachineName, statValue.Hid));
      else
        Init(string.Format("{0},{1}", Environment.MachineName,Environment.OSVersion.ToString()), string.Format("P=\"{0}\",V=\"{1}\",C=\"{2}\",", Application.ProductName, Application.ProductVersion, Environment.MachineName));
    }


    public C_ExceptionSender(string inputKey, string messageSource)
    {
      Init(inputKey, messageSource);
    }

    public void Dispose()
    {
    }

    ~C_ExceptionSender()
    {
      WaitToSent();
    }

    public void WaitToSent()
    {
      try
      {
        DateTime d = DateTime.Now;
        // Ends when the queue drains or 15 seconds pass; DoEvents lets timer ticks and worker
        // completions run in the meantime.
        while (!_isEmpty & d.AddSeconds(15) > DateTime.Now)
        {
          System.Windows.Forms.Application.DoEvents();
        }
      }
      catch { }
    }

    private void Init(string inputKey, string messageSource)
    {
      try
      {
        _timer.Tick += new EventHandler(_timer_Tick);
        _inputKey = inputKey;
        _messageSource = messageSource;
        CreateService();
        try
        {
          // ExLog holds a yyMMdd date, a comma and the count. The count is restored only when that
          // date is today; if the value is missing or malformed, the counter stays 0.
          string counterValue = GetUserValueString("ExLog", null);
          if (counterValue != null)
          {
            string[] items = counterValue.Split(new char[] { ',' });
            if (items.Length >= 2)
            {
              if (DateTime.TryParseExact(items[0], "yyMMdd", null, System.Globalization.DateTimeStyles.None, out _lastDate))
              {
                if (_lastDate.Date == DateTime.Now.Date)
                {
                  _counter = Convert.ToInt32(items[1]);
                }
                else
                {
                  _counter = 0;
                }
              }
            }
          }
        }
        catch { }
      }
      catch { }
    }

    public C_QuasaRo.C_AppInfo.TStatValue StatValue
    {
      get { return _statValue; }
      set { _statValue = value; }
    }

    void _timer_Tick(object sender, EventArgs e)
    {
      try
      {
        // The timer is disabled first so that only one upload runs at a time; the completion
        // handler re-enables it.
        _timer.Enabled = false;
        if (_queue.Count > 0)
        {
          BackgroundWorker bgWorker = new BackgroundWorker();
          bgWorker.WorkerSupportsCancellation = false;
          bgWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
          bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
          // Peek, not Dequeue: the report stays queued until the worker reports success.
          bgWorker.RunWorkerAsync(_queue.Peek());
        }
      }
      catch { }
    }

    void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      bool isDone = false;
      try
      {
        try
        {
          // e.Result is Archive's bool. A Result left null, because there was no TException,
          // converts to false and counts as a failure.
          isDone = Convert.ToBoolean(e.Result);
          if (isDone)
          {
            _queue.Dequeue();
            _counter++;
            // Today's date and the new count are written back after each success, so the daily
            // limit holds across runs.
            SetUserValue("ExLog", string.Format("{0},{1}",  DateTime.Now.Date.ToString("yyMMdd"), _counter));
          }
        }
        catch { }
        // A failed upload is tried again a minute later, not at once.
        _timer.Interval = isDone ? 1 : 60000;
        // The timer runs again only while reports remain. After a success the 1 ms interval starts
        // the next upload on the next tick.
        _timer.Enabled = _queue.Count > 0;
      }
      catch { }
      finally
      {
        try
        {
          if (isDone)
          {
            // Updated only after a success; after a failure it stays false.
            _isEmpty = _queue.Count <= 0;
          }
        }
        catch { }
      }

    }

    /// <summary>
    /// Runs on a pool thread, calls Archive synchronously and returns its bool through e.Result.
    /// </summary>
    void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        TException ex = e.Argument as TException;
        if (ex!=null)
          e.Result = Archive(ex.MessageSource, ex.Exception, ex.Data);
      }
      catch { }
    }

    private void CreateService()
    {
      try
      {
        // The generated client's endpoint address is replaced with the fixed URL in
        // _webServiceUrl; the binding stays as the client configures it.
        webServiceLicense = new WebServiceLicenseSoapClient();
        Uri address = new Uri(_webServiceUrl);
        webServiceLicense.Endpoint.Address = new EndpointAddress(address);
        System.ServiceModel.BasicHttpBinding b = webServiceLicense.Endpoint.Binding as System.ServiceModel.BasicHttpBinding;
      }
      catch { }
    }


    public bool Send(Exception exception, string data = null)
    {
      return this.Send(_messageSource, exception, data);
    }

    public bool Send(string messageSource, Exception exception, string data = null)
    {
      bool isDone = false;
      try
      {
        // Six successful uploads per day and six queued reports are the limits; past either,
        // nothing is queued and false is returned.
        if (_counter < 6)
        {
          if (_queue.Count < 6)
          {
            try
            {
              // The thread's culture and UI culture are appended to the caller's data after a
              // blank line, or used alone when data is null.
              string culture = string.Format("CU=\"{0}\",CUI=\"{1}\",", System.Threading.Thread.CurrentThread.CurrentCulture, System.Threading.Thread.CurrentThread.CurrentUICulture );
              if (data == null)
                data = culture;
              else
                data = data + "\r\n\r\n" + culture;
              TException ex = new TException(messageSource, exception, data);
              _queue.Enqueue(ex);
              _isEmpty = false;
              _timer.Interval = 1;
              _timer.Enabled = true;
              System.Windows.Forms.Application.DoEvents();
            }
            catch
            { }
            // True means the report was queued, not that it was delivered.
            isDone = true;
          }
        }
      }
      catch { }
      return isDone;
    }


    /// <summary>
    /// The Archive overloads upload synchronously and skip the queue and the limits.
    /// </summary>
    public bool Archive(Exception exception, string data = null)
    {
      return Archive(_inputKey, _messageSource, exception, data);
    }

    public bool Archive(string messageSource, Exception exception, string data = null)
    {
      return Archive(_inputKey, messageSource, exception, data);
    }

    public bool Archive(string inputKey, string messageSource, Exception exception, string data = null)
    {
      bool isDone = false;
      try
      {
        // The key and the XML each pass through UfEncodeStrLen with 16 before LogError; any
        // exception gives false.
        string inPar1 = Global_Fun_Web.UfEncodeStrLen(inputKey, 16);
        string textException = ExceptionToXml(messageSource, exception, data);
        string inPar2 = Global_Fun_Web.UfEncodeStrLen(textException, 16);

        webServiceLicense.LogError(inPar1, inPar2);

        isDone = true;
      }
      catch { }
      return isDone;
    }


    protected string ExceptionToXml(string messageSource, Exception ex, string data = null)
    {
      // Stays null if building or writing the DataSet fails.
      string strXml = null;
      try
      {
        DataSet sqlErrorData = CreateDataSetException(messageSource, ex, data);


        using (StringWriter stw = new StringWriter())
        {
          sqlErrorData.WriteXml(stw);
          stw.Flush();

          strXml = stw.ToString();
        }
      }
      catch { }
      return strXml;
    }


    /// <summary>
    /// Builds a DataSet "DATASET" with one table "TabEx" and one row whose columns map to
    /// attributes, so WriteXml emits one element carrying Source, Message and Data. Message is
    /// exception.ToString(). If a step throws, for example on a null exception, the DataSet is
    /// returned without the table.
    /// </summary>
    private static DataSet CreateDataSetException(string messageSource, Exception exception, string data)
    {
      DataSet ds = new DataSet("DATASET");
      try
      {


        DataTable tab = new DataTable("TabEx");
        tab.Columns.Add("Source");
        tab.Columns.Add("Message");
        tab.Columns.Add("Data");

        foreach (DataColumn col in tab.Columns)
        {
          col.ColumnMapping = MappingType.Attribute;
        }




        DataRow row = tab.NewRow();

        row["Source"] = messageSource;
        row["Message"] = exception.ToString();
        row["Data"] = data;
        tab.Rows.Add(row);


        ds.Tables.Add(tab);
      }

      catch
      {
      }

      return ds;
    }



    #region RegistryUser

    /// <summary>
    /// The entry assembly's file name without its extension names the registry subkey.
    /// </summary>
    public static string GetAppName()
    {
      return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
    }

    /// <summary>
    /// Returns the value's string form, or defaultValue when the value is absent.
    /// </summary>
    public static string GetUserValueString(string valueName, string defaultValue = null)
    {
      string s = defaultValue;
      object o = GetUserValue(valueName, defaultValue);
      if (o != null) s = o.ToString();
      return s;
    }

    public static object GetUserValue(string valueName, object defaultValue)
    {
      object obj = null;
      try
      {
        AppDomain ad = AppDomain.CurrentDomain;
        string appName = GetAppName();
        // Opens HKCU\Software\<company>\<app>\Settings read-only; a missing key or any error
        // yields defaultValue.
        RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\" + _companyName + @"\" + appName + @"\Settings\");
        if (rk != null)
        {
          obj = rk.GetValue(valueName, defaultValue);
          rk.Close();
        }
        else
          obj = defaultValue;
      }
      catch (Exception e)
      {
        obj = defaultValue;
      }
      return obj;
    }

    /// <summary>
    /// Returns the exception instead of throwing, and null on success. CreateSubKey creates the
    /// path if it is missing, and a null value deletes the named value.
    /// </summary>
    public static Exception SetUserValue(string valueName, object value)
    {
      Exception error = null;
      try
      {
        AppDomain ad = AppDomain.CurrentDomain;
        string appName = GetAppName();
        try
        {
          RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + @"\" + appName + @"\Settings\");
          if (value!=null)
            rk.SetValue(valueName, value);
          else
            rk.DeleteValue(valueName);
          rk.Close();
        }
        catch (Exception e)
        {
          error = e;
        }
      }
      catch (Exception e)
      {
        error = e;
      }
      return error;
    }

    #endregion //RegistryUser


  }
}
