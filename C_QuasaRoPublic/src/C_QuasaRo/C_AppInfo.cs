/*
 * Turns a license string into named values and a TStatValue summary. The first two characters are
 * the license type. The rest is Base64-decoded, run through the client's Decode with key byte 27,
 * read as UTF-8, and passed to the client's "CheckCc" method, which returns the StringDictionary
 * of values. If a "TI" entry is present, it is unpacked into more name/value pairs in the same
 * dictionary, and a TStatValue is then built from them. TStatValue reads fields through GetValue,
 * works out the valid-to date from "VD" or "VT", gets its status from the client's "Validate"
 * method, and formats itself as text or a one-row XML string.
 */
using System;
using System.Text;
using System.Collections.Specialized;

namespace C_QuasaRo
{
  using System.Globalization;
  using System.Threading;
  using System.Management;
  using System.Web;
  using System.Reflection;

  using System.Deployment.Application;

  using C_QuasaRoPublic;
  // APP info
  // *******************************************************
  /// <summary>
  /// APP info
  /// </summary>
  public class C_AppInfo
  {
    protected C_QuasaRoClientPublic _usClientPublic;
    protected string _licenseType; // license type
    protected static char[] _dataIdentifier = { 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R', '_', 'D', 'A', 'T', 'A', '_', 'I', 'D', 'E', 'N', 'T', '_', 'X' }; // license identifier
    /// <summary>
    /// The length of this string is the number of leading bytes skipped when the "TI" value is
    /// unpacked in the data constructor.
    /// </summary>
    protected static string _ticketIdentifier = "TICKET_IDENTIFIER_XX"; // ticket identifier

    /// <summary>
    /// data identifier
    /// </summary>
    public static char[] DataIdentifier { get { return _dataIdentifier; } }

    /// <summary>
    /// ticket identifier
    /// </summary>
    public static string TicketIdentifier { get { return _ticketIdentifier; } }

    // ----------------------------------------------------------
    /// <summary>
    /// license data
    /// </summary>
    /// <param name="owner">owner</param>
    /// <param name="usClientPublic">usClientPublic</param>
    public C_AppInfo(object owner, C_QuasaRoClientPublic usClientPublic)
    {
      // With no license data, licenseCollection stays the empty dictionary, so every GetValue call
      // returns null and TStatValue falls back to the client's "CreateStatValue" for its hid.
      _owner = owner;
      _usClientPublic = usClientPublic;
      _statValue = new TStatValue(this);
    } // C_AppInfo
    // ----------------------------------------------------------

    protected object _owner; // license owner
    /// <summary>
    /// owner
    /// </summary>
    public object Owner
    {
      get
      {
        return _owner;
      }
      set
      {
        _owner = value;
      }
    }

    /// <summary>
    /// usClientPublic
    /// </summary>
    public C_QuasaRoClientPublic UsClientPublic { get { return _usClientPublic; } }

    /// <summary>
    /// StringDictionary stores its keys in lower case, which is why GetValue lowercases names
    /// before looking them up.
    /// </summary>
    protected StringDictionary licenseCollection = new StringDictionary(); // collection
    protected string[] licenseLines;
    // ----------------------------------------------------------
    /// <summary>
    /// license data
    /// </summary>
    /// <param name="owner">owner</param>
    /// <param name="usClientPublic">usClientPublic</param>
    /// <param name="data">input data</param>
    public C_AppInfo(object owner, C_QuasaRoClientPublic usClientPublic, string data)
    {
      _owner = owner;
      _usClientPublic = usClientPublic;
      C_QuasaRoClientPublic.CheckCulture();
      // The data must hold at least two characters, or Substring throws out of the constructor;
      // for example "AB" followed by Base64 gives type "AB".
      _licenseType = data.Substring(0, 2);
      byte[] getdata = Convert.FromBase64String(data.Substring(2));

      byte[] bytes = usClientPublic.Decode(getdata, (byte)27);
      string getstring = System.Text.Encoding.UTF8.GetString(bytes);

      // check cc
      object cobj = _usClientPublic.DoMethod("CheckCc", getstring);
      // If CheckCc returns something other than a StringDictionary, the "as" cast also leaves
      // licenseCollection null.
      if (cobj != null)
      {
        licenseCollection = cobj as StringDictionary;
      }
      else
      {
        licenseCollection = null;
      }

      // Layout after the identifier prefix: byte 0 minus 32 is the length of the ASCII string lc,
      // byte 1 minus 32 is the sum, then lc, then comma-separated name=value pairs. For example,
      // if byte 0 is 37, lc is the 5 bytes starting at index 2, and the pairs start at character
      // 7.
      string tickStr = this.GetValue("TI");
      if (tickStr != null)
      {
        byte[] tick = System.Convert.FromBase64String(tickStr);

        // The decoded ticket must be at least as long as TicketIdentifier, otherwise the array
        // size is negative and the allocation throws.
        byte[] b = new byte[tick.Length - TicketIdentifier.Length];
        Array.ConstrainedCopy(tick, TicketIdentifier.Length, b, 0, b.Length);

        byte lcCount = (byte)((byte)b[0] - (byte)32);
        string lc = System.Text.Encoding.ASCII.GetString(b, 2, lcCount);
        byte sum = (byte)((byte)b[1] - (byte)32);

        string h = System.Text.Encoding.UTF8.GetString(b).Substring(2 + lc.Length);
        // RemoveEmptyEntries drops empty gaps such as ",,", so they never reach the pair loop.
        string[] lines = h.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        bool valid = false;
        foreach (string it in lines)
        {
          // The split happens only at the first '=', so a value may itself contain '='.
          string[] ls = it.Split(new[] { '=' }, 2);
          if (ls.Length == 2)
          {
            // Names are trimmed of spaces and quotes and uppercased; values are trimmed but keep
            // their case. For example, ` "vd" = "x" ` gives n "VD" and v "x".
            string n = ls[0].Trim(new char[] { ' ', '"' }).ToUpper();
            string v = ls[1].Trim(new char[] { ' ', '"' });

            // "FH" must match the stored "HI" value, ignoring case. A mismatch stops the loop with
            // valid false, so no TStatValue is built, but pairs added before it stay in the
            // dictionary.
            if (n == "FH")
            {
              string hid = GetValue("HI");
              if (hid != null)
              {
                hid = hid.ToUpper();
              }
              if (v.ToUpper() != hid)
              {
                valid = false;
                break;
              }
            }

            // The value is Base64 for at least 8 bytes, read as an Int64 in machine byte order.
            // GetVT turns that value, lc and sum into DateTime ticks. The result is stored as
            // yyyyMMdd so TStatValue's ParseExact can read it back.
            if (n == "VT")
            {
              byte[] bp = Convert.FromBase64String(v);
              long longValue = BitConverter.ToInt64(bp, 0);
              DateTime date = new DateTime(Usd.QuasaRoDll.GetVT(longValue, lc, sum));
              v = (date).ToString("yyyyMMdd");
            }

            // The day count is the code of the value's first character, cut to a byte, minus 33
            // when it is at least 33. For example, '+' (43) becomes "10". TryParse always succeeds
            // here because it parses a byte's own ToString.
            if (n == "VD")
            {
              byte validDays = 0;
              if (v != null && v.Length > 0)
              {
                if (byte.TryParse(((byte)v[0]).ToString(), out validDays))
                {
                  if (validDays >= 33)
                  {
                    validDays -= 33;
                  }
                  v = validDays.ToString();
                }
              }
            }

            // Keys are stored in lower case, and StringDictionary.Add throws on a key that is
            // already present, so a ticket name that repeats an existing entry aborts the
            // constructor.
            licenseCollection.Add(n, v);
          }
          // Any entry that is not a mismatched "FH", even one without '=', sets valid to true.
          valid = true;
        }
        if (valid)
        {
          // The TStatValue is built only now, after the ticket values are in the dictionary, so
          // its GetValue calls can see them.
          _statValue = new TStatValue(this);
        }
      }
    } // C_AppInfo
    // ----------------------------------------------------------
    /// <summary>
    /// get value
    /// </summary>
    /// <param name="name">name</param>
    /// <returns></returns>
    public string GetValue(string name)
    {
      // Lookup is by lowercased name. An empty string counts as missing and returns null, and any
      // exception, such as a null name, also yields null.
      string result = null;
      try
      {
        if (licenseCollection != null)
        {
          name = name.ToLower();
          result = licenseCollection[name];
          if (string.IsNullOrEmpty(result))
          {
            result = null;
          }
          return result;
        }
        return null;
      }
      catch
      {
        return null;
      }
    } // GetValue
    // ----------------------------------------------------------

    protected TStatValue _statValue; // statistic value
    /// <summary>
    /// stat value
    /// </summary>
    public TStatValue StatValue { get { return _statValue; } }

    // TStatValue
    // *******************************************************
    /// <summary>
    /// statistic value
    /// </summary>
    public class TStatValue
    {
      /// <summary>
      /// statistic status
      /// </summary>
      public enum TStat
      {
        /// <summary>
        /// valid
        /// </summary>
        V,
        /// <summary>
        /// expired
        /// </summary>
        E,
        /// <summary>
        /// network clock error
        /// </summary>
        C,
        /// <summary>
        /// invalid license collection
        /// </summary>
        D,
        /// <summary>
        /// network clock error
        /// </summary>
        N,
        /// <summary>
        /// invalid hid
        /// </summary>
        H
      }; // TStat
      // ----------------------------------------------------------
      /// <summary>
      /// license type
      /// </summary>
      public enum LStat
      {
        /// <summary>
        /// on test
        /// </summary>
        B,
        /// <summary>
        /// demo
        /// </summary>
        D,
        /// <summary>
        /// demo day
        /// </summary>
        T,
        /// <summary>
        /// registered
        /// </summary>
        R,
        /// <summary>
        /// pay month
        /// </summary>
        P,
        /// <summary>
        /// pay year
        /// </summary>
        U,
        /// <summary>
        /// pro
        /// </summary>
        O,
        /// <summary>
        /// Pro
        /// </summary>
        M
      }; // LStat
      // ----------------------------------------------------------

      private TStat _stat = TStat.C; // status
      private string _lic; // license number
      /// <summary>
      /// Tick 0 is DateTime.MinValue; it stays this way when no constructor path sets a date.
      /// </summary>
      private DateTime _validTo = new DateTime(0); // valid date
      private LStat _lt = LStat.T;  // license type
      private DateTime _start = DateTime.MinValue; // start date
      private string _hid; // license hid
      private string _applicationDetails; // application details
      private string _un; // license owner
      private string _us; // street
      private string _upc; // postal code
      private string _uci; // city
      private string _ust; // state
      private string _uc; // country
      private string _ue; // e-mail
      private string _cn; // computer name
      private Guid _guid = Guid.Empty; // guid
      private Guid _lid = Guid.Empty; // lid
      private string _name; // name
      private string _code; // code
      private string _ver; // version
      private string _da; // DA
      private string _db; // DB
      private long _cc; // cousrCount
      private C_QuasaRoClientPublic _usClientPublic; // usClientPublic
      private string _companyName = string.Empty; // company name
      private string _applicationName = string.Empty; // AppName
      private string _purchaseUrl = string.Empty; // PurchaseUrl
      // ----------------------------------------------------------
      /// <summary>
      /// usClientPublic
      /// </summary>
      public C_QuasaRoClientPublic UsClientPublic { get { return _usClientPublic; } }
      // ----------------------------------------------------------
      /// <summary>
      /// stat value
      /// </summary>
      public TStatValue(C_AppInfo appInfo)
      {
        // Any exception is swallowed, leaving the fields set so far, and _stat keeps its default C
        // unless Validate has already run.
        try
        {
          C_QuasaRoClientPublic.CheckCulture();
          _usClientPublic = appInfo._usClientPublic;
          _start = _usClientPublic.GetStart();
          _cn = System.Environment.MachineName;
          _companyName = _usClientPublic.CompanyName;
          _applicationName = _usClientPublic.ApplicationName;
          _purchaseUrl = _usClientPublic.PurchaseUrl;

          // The hid comes from "HI", then "HID", and last from a TStatValue that the client's
          // "CreateStatValue" method returns.
          _hid = appInfo.GetValue("HI");
          if (string.IsNullOrEmpty(_hid))
          {
            _hid = appInfo.GetValue("HID");
          }
          if (string.IsNullOrEmpty(_hid))
          {
            TStatValue statValue = (TStatValue)_usClientPublic.DoMethod("CreateStatValue", appInfo);
            if (statValue != null)
            {
              _hid = statValue.Hid;
            }
          }

          _lic = appInfo.GetValue("LN");
          _ver = appInfo.GetValue("AV");

          string lid = appInfo.GetValue("LID");
          if (!string.IsNullOrEmpty(lid))
          {
            // A malformed GUID string throws FormatException. The outer catch then skips every
            // later step, including Validate.
            _lid = new Guid(lid);
          }

          string guid = appInfo.GetValue("UID");
          if (!string.IsNullOrEmpty(guid))
          {
            _guid = new Guid(guid);
          }

          _un = appInfo.GetValue("UN");
          _us = appInfo.GetValue("US");
          _upc = appInfo.GetValue("UPC");
          _uci = appInfo.GetValue("UCI");
          _ust = appInfo.GetValue("UST");
          _uc = appInfo.GetValue("UC");
          _ue = appInfo.GetValue("UE");
          _da = appInfo.GetValue("DA");
          _db = appInfo.GetValue("DB");

          string tstr = appInfo.GetValue("TT");
          if (!string.IsNullOrEmpty(tstr))
          {
            // The type name is chosen by the byte of the first character of "TT", or by 0 when
            // "TT" is missing or empty.
            _name = Usd.QuasaRoDll.GetTypeName((byte)tstr[0]);
          }
          else
          {
            _name = Usd.QuasaRoDll.GetTypeName((byte)0);
          }

          if (!string.IsNullOrEmpty(_name) && _name.Length >= 1)
          {
            // The first letter of the name, ignoring case, must be one of the LStat letters, or
            // Enum.Parse throws and construction stops in the catch. A name longer than two
            // characters loses its first two, so "R:Pro" gives _lt R and _name "Pro".
            _lt = (LStat)Enum.Parse(typeof(LStat), (_name.ToUpper()[0] + "").ToString(), true);
            if (_name.Length > 2)
            {
              _name = _name.Substring(2);
            }
          }
          _code = appInfo.GetValue("TC");
          if (string.IsNullOrEmpty(_code))
          {
            // When the license has no "TC" value, the client's TCode is used instead.
            _code = _usClientPublic.TCode;
          }
          bool lreturn = false;
          // "VD" takes priority: the valid-to date is _start plus that many days, for example
          // start plus 10. "VT" is only read when "VD" is missing or not a byte.
          string ltstr = appInfo.GetValue("VD"); //validDays
          if (!string.IsNullOrEmpty(ltstr) && ltstr.Length > 0)
          {
            byte validDays = 0;
            if (byte.TryParse(ltstr, out validDays))
            {
              _validTo = _start.AddDays(validDays);
              lreturn = true;
            }
          }
          if (!lreturn)
          {
            // "VT" holds the yyyyMMdd text written by the C_AppInfo constructor; unreadable text
            // gives MinValue. With no "VT" either, the license type is also forced to T.
            ltstr = appInfo.GetValue("VT");
            if (!string.IsNullOrEmpty(ltstr))
            {
              try
              {
                _validTo = DateTime.ParseExact(ltstr, "yyyyMMdd", null); // valid date
              }
              catch
              {
                _validTo = DateTime.MinValue;
              }
            }
            else
            {
              _validTo = DateTime.MinValue;
              _lt = LStat.T;
            }
          }
          // Validate receives the owner, this fully filled instance and the client's Codes, and
          // its result is cast to TStat.
          _stat = (TStat)_usClientPublic.DoMethod("Validate", appInfo.Owner, this, _usClientPublic.Codes);
        }
        catch
        {
        }
      } // TStatValue
      // --------------------------------------------------------

      /// <summary>
      /// stat value
      /// </summary>
      public TStatValue(C_AppInfo appInfo, string hid)
      {
        // Builds a summary from a given hid only: no license values are read, the start date comes
        // from "GetStartValue", and Validate is called without Codes.
        try
        {
          _usClientPublic = appInfo._usClientPublic;
          _hid = hid;
          _start = (DateTime)_usClientPublic.DoMethod("GetStartValue", null);
          _cn = System.Environment.MachineName;
          _stat = (TStat)_usClientPublic.DoMethod("Validate", appInfo.Owner, this);

          _companyName = _usClientPublic.CompanyName;
          _applicationName = _usClientPublic.ApplicationName;
          _purchaseUrl = _usClientPublic.PurchaseUrl;
        }
        catch
        {
        }
      } // TStatValue
      // --------------------------------------------------------
      /// <summary>
      /// stat value
      /// </summary>
      public TStatValue(object owner, C_QuasaRoClientPublic usClientPublic)
      {
        // Builds a summary straight from an owner and client, with no license values, so only the
        // start date, computer name, status and company and application details are set.
        try
        {
          _usClientPublic = usClientPublic;
          _start = _usClientPublic.GetStart();
          _cn = System.Environment.MachineName;
          _stat = (TStat)_usClientPublic.DoMethod("Validate", owner, this);

          _companyName = _usClientPublic.CompanyName;
          _applicationName = _usClientPublic.ApplicationName;
          _purchaseUrl = _usClientPublic.PurchaseUrl;
        }
        catch
        {
        }
      } // TStatValue
      // --------------------------------------------------------
      /// <summary>
      /// expired days
      /// </summary>
      /// <param name="today">today</param>
      public long GetExpiredDays(DateTime today)
      {
        long result = 0;
        try
        {
          // Takes today's midnight minus _validTo. If _validTo is later, the result falls outside
          // DateTime's range and throws, and the catch returns 0. For example, with _validTo at
          // midnight and today 3 days later at noon, the result is 3.
          DateTime vc = today.Date.AddTicks(-_validTo.Ticks);
          if (vc.Ticks > 0)
          {
            TimeSpan span = new TimeSpan(vc.Ticks);
            result = span.Days;
          }
          else
          {
            result = 0;
          }
        }
        catch
        {
          result = 0;
        }
        return result;
      } // GetExpiredDays
      // --------------------------------------------------------
      /// <summary>
      /// expired days
      /// </summary>
      public long ExpiredDays
      {
        get
        {
          return GetExpiredDays(System.DateTime.Now);
        }
      }
      // --------------------------------------------------------
      /// <summary>
      /// os version
      /// </summary>
      public Version OsVersion { get { return
        System.Environment.OSVersion.Version; } }

      /// <summary>
      /// application details
      /// </summary>
      public string ApplicationDetails
      {
        get
        {
          return _applicationDetails;
        }
        set
        {
          _applicationDetails = value;
        }
      }
      // --------------------------------------------------------
      /// <summary>
      /// net version
      /// </summary>
      public Version NetVersion { get { return
        System.Environment.Version; } }
      // --------------------------------------------------------
      /// <summary>
      /// current culture
      /// </summary>
      public CultureInfo CurrentCulture{ get
                                        { return 
                                          Thread.CurrentThread.CurrentCulture;
                                        } }
      // --------------------------------------------------------
      /// <summary>
      /// current UI culture
      /// </summary>
      public CultureInfo CurrentUICulture{ get
                                          { return 
                                            Thread.CurrentThread.CurrentUICulture;
                                          } }
      // --------------------------------------------------------
      /// <summary>
      /// valid days
      /// </summary>
      /// <param name="today">today</param>
      public long GetValidDays(DateTime today)
      {
        long result = 0;
        try
        {
          // Takes _validTo minus today's midnight. If _validTo is earlier, the subtraction throws
          // and the catch returns 0. For example, a _validTo 10 days after today's midnight gives
          // 10.
          DateTime vc = _validTo.AddTicks(-today.Date.Ticks);
          if (vc.Ticks > 0)
          {
            TimeSpan span = new TimeSpan(vc.Ticks);
            result = span.Days;
          }
          else
          {
            result = 0;
          }
        }
        catch
        {
          result = 0;
        }
        return result;
      } // GetValidDays
      // --------------------------------------------------------
      /// <summary>
      /// valid days
      /// </summary>
      public long ValidDays
      {
        get
        {
          // Positive means days left; otherwise the expired days are returned negated, so a
          // license 4 days past _validTo gives -4, and one that ends today gives 0.
          long result = GetValidDays(System.DateTime.Now);
          if (result<=0)
          {
            result = -GetExpiredDays(System.DateTime.Now);
          }
          return result;
        }
      }
      // --------------------------------------------------------
      /// <summary>
      /// copy TStatValue
      /// </summary>
      /// <returns></returns>
      public TStatValue Copy(C_AppInfo appInfo)
      {
        // The new TStatValue(appInfo) call already runs the full constructor, including Validate,
        // before every field is overwritten with this instance's values.
        TStatValue result = new TStatValue(appInfo);
        result._applicationName = _applicationName;
        result._cc = _cc;
        result._cn = _cn;
        result._code = _code;
        result._companyName = _companyName;
        result._da = _da;
        result._db = _db;
        result._guid = _guid;
        result._hid = _hid;
        result._lic = _lic;
        result._lid = _lid;
        result._lt = _lt;
        result._name = _name;
        result._purchaseUrl = _purchaseUrl;
        result._start = _start;
        result._stat = _stat;
        result._uc = _uc;
        result._uci = _uci;
        result._ue = _ue;
        result._un = _un;
        result._upc = _upc;
        result._us = _us;
        result._usClientPublic = _usClientPublic;
        result._ust = _ust;
        result._validTo = _validTo;
        result._ver = _ver;
        result._applicationDetails = _applicationDetails;

        // Validate runs again on the copied fields, so the copied _stat is replaced by a fresh
        // result.
        result._stat = (TStat)_usClientPublic.DoMethod("Validate", appInfo.Owner, result, _usClientPublic.Codes);

        return result;
      }
      // --------------------------------------------------------
      /// <summary>
      /// company name
      /// </summary>
      public string CompanyName { get { return _companyName; } }
      /// <summary>
      /// app name
      /// </summary>
      public string ApplicationName { get { return _applicationName; } }
      /// <summary>
      /// purchase url
      /// </summary>
      public string PurchaseUrl { get { return _purchaseUrl; } }
      /// <summary>
      /// appication version
      /// </summary>
      public Version ApplicationVersion 
      { 
        get 
        {
          // Windows Forms ProductVersion must parse as a Version, or the Version constructor
          // throws to the caller.
          return new Version(System.Windows.Forms.Application.ProductVersion);
        }
      }
      /// <summary>
      /// deployed version
      /// </summary>
      public Version DeployedVersion 
      { 
        get 
        {
          try
          {
            // CurrentDeployment throws when the application is not ClickOnce-deployed, and the
            // catch then falls back to the executing assembly's version.
            return ApplicationDeployment.CurrentDeployment.CurrentVersion;
          }
          catch
          {
            return 
                  System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
          }
        }
      }

      /// <summary>
      /// lid (license id)
      /// </summary>
      public Guid Lid { get { return _lid; } }
      /// <summary>
      /// cn (computer name)
      /// </summary>
      public string Cn { get { return _cn; } }
      /// <summary>
      /// guid
      /// </summary>
      public Guid Guid { get { return _guid; } }

      /// <summary>
      /// un (license owner)
      /// </summary>
      public string Un { get { return _un; } }//UserOwner

      /// <summary>
      /// ue (e-mail)
      /// </summary>
      public string Ue { get { return _ue; } }

      /// <summary>
      /// us (street)
      /// </summary>
      public string Us { get { return _us; } }

      /// <summary>
      /// ust (state)
      /// </summary>
      public string Ust { get { return _ust; } }
      /// <summary>
      /// upc (postal code)
      /// </summary>
      public string Upc { get { return _upc; } }
      /// <summary>
      /// uci (city)
      /// </summary>
      public string Uci { get { return _uci; } }
      /// <summary>
      /// uc (country)
      /// </summary>
      public string Uc { get { return _uc; } }
      /// <summary>
      /// name
      /// </summary>
      public string Name { get { return _name; } }
      /// <summary>
      /// version
      /// </summary>
      public string Ver { get { return _ver; } }
      /// <summary>
      /// da
      /// </summary>
      public string Da { get { return _da; } }
      /// <summary>
      /// db
      /// </summary>
      public string Db { get { return _db; } }
      /// <summary>
      /// is valid
      /// </summary>
      public bool Valid
      {
        get
        {
          // Status N counts as valid just like V; every other status is invalid.
          if (_stat == TStat.N)
          {
            return true;
          }
          return (_stat == TStat.V);
        }
      }
      /// <summary>
      /// cc
      /// </summary>
      public long Cc { get { return _cc; } set { _cc = value; } }

      /// <summary>
      /// set valid to
      /// </summary>
      /// <param name="value"></param>
      public void SetVal(DateTime value)
      {
        // Only the date changes; _stat is not recomputed, so Valid and Type keep their earlier
        // values.
        _validTo = value;
      }

      /// <summary>
      /// license type
      /// </summary>
      public string Lt { get { return _lt + ""; } }
      /// <summary>
      /// type
      /// </summary>
      public string Type { get { return _lt + "" + _stat; } }
      /// <summary>
      /// valid to date
      /// </summary>
      public DateTime ValidTo { get { return _validTo; } }
      /// <summary>
      /// license start date
      /// </summary>
      public DateTime Start { get { return _start; } }
      /// <summary>
      /// license number
      /// </summary>
      public string Lic { get { return _lic; } }
      /// <summary>
      /// license code
      /// </summary>
      public string Code { get { return _code; } }
      /// <summary>
      /// license hid
      /// </summary>
      public string Hid { get { return _hid; } }

      /// <summary>
      /// license owner
      /// </summary>
      public string LicenseOwner { 
        get
        {
          // Takes Un, Uci and Uc. Null values format as empty, and Trim removes the leading and
          // trailing commas and spaces, so only Un "X" gives "X". A missing middle value still
          // leaves ", ," inside the text.
          string result = ToInfoString("{5}, {8}, {10}");
          if (result != null)
          {
            result = result.Trim(new char[] { ' ', ','});
          }
          return result;
        }
      }
      /// <summary>
      /// license (only 5 parameter)
      /// </summary>
      public string ToInfoStringShort()
      {
        // The indexes refer to the argument order in ToInfoString(string): 0 Name, 1 Lic, 2 Ver, 5
        // Un, 8 Uci, 10 Uc.
        return ToInfoString("License type={0}, License number={1}, Version={2}, License owner={5}, City={8}, Country={10}");
      } // ToInfoStringShort
      // -----------------------------------------------------
      /// <summary>
      /// license
      /// </summary>
      public string ToInfoString()
      {
        return ToInfoString("License type={0}, License number={1}, Version={2}, Code={3}, Type={4}, License owner={5}, Street={6}, Postal code={7}, City={8}, State={9}, Country={10}, Email={11}");
      } // ToInfoString
      // -----------------------------------------------------
      /// <summary>
      /// license
      /// </summary>
      /// <param name="format">format</param>
      public string ToInfoString(string format)
      {
        string result = null;
        try
        {
          // The argument order fixes indexes 0 to 11. Type is the license letter followed by the
          // status letter, for example "RV". A bad format string returns null.
          result = string.Format(format, Name, Lic, Ver, Code, Type, Un, Us, Upc, Uci, Ust, Uc, Ue);
        }
        catch
        {
        }
        return result;
      } // ToInfoString
      // -----------------------------------------------------
      /// <summary>
      /// xml
      /// </summary>
      public string ToXmlString()
      {
        string result = null;
        // Builds one ROW element by joining strings in a fixed order. Each attribute name is
        // uppercased and each value is escaped by AddAttr, which also adds the trailing space
        // between attributes.
        result = "<DATASET><ROW ";
        result += AddAttr("Cc", Cc);
        result += AddAttr("Guid", Guid);
        result += AddAttr("Hid", Hid);
        result += AddAttr("ApplicationVersion", ApplicationVersion);
        result += AddAttr("DeployedVersion", DeployedVersion);
        result += AddAttr("Lic", Lic);
        result += AddAttr("Ver", Ver);
        result += AddAttr("Lid", Lid);
        result += AddAttr("Code", Code);
        result += AddAttr("Name", Name);
        result += AddAttr("Start", Start);
        result += AddAttr("Type", Type);
        result += AddAttr("Valid", Valid);
        result += AddAttr("ValidTo", ValidTo);
        result += AddAttr("ValidDays", ValidDays);
        result += AddAttr("LicenseOwner", LicenseOwner);
        result += AddAttr("Da", Da);
        result += AddAttr("Db", Db);
        result += AddAttr("ExpiredDays", ExpiredDays);
        result += AddAttr("Cn", Cn);
        result += AddAttr("Os", OsVersion.ToString());
        result += AddAttr("Net", NetVersion.ToString());
        result += AddAttr("Cu", CurrentCulture.ToString());
        result += AddAttr("CuUi", CurrentUICulture.ToString());
        result += AddAttr("Date", System.DateTime.Now.ToString());
        // The number is formatted with the current culture, so a culture with a comma as decimal
        // separator writes "1,1".
        result += AddAttr("StatVer", 1.1.ToString());
        result += AddAttr("AppDetails", ApplicationDetails);
        result += "/></DATASET>";
        return result;
      } // ToXmlString
      // -----------------------------------------------------
      /// <summary>
      /// add attribute
      /// </summary>
      /// <param name="name">name</param>
      /// <param name="value">value</param>
      protected string AddAttr(string name, object value)
      {
        // A DateTime is written as yyyyMMddHHmmss in en-US. Other values are HTML-encoded, which
        // escapes quotes, <, > and &, and a null value gives an empty attribute. For example,
        // AddAttr("Cc", 3) gives CC="3" followed by a space.
        if (value != null)
        {
          // The exact type is compared, and a boxed DateTime reports typeof(DateTime), so both
          // Start and ValidTo take the date branch.
          if (value.GetType() == typeof(System.DateTime))
          {
            return name.ToUpper() + "=\"" + ((System.DateTime)value).ToString("yyyyMMddHHmmss", new CultureInfo("en-US")) + "\" ";
          }
          else
          {
            return name.ToUpper() + "=\"" + HttpUtility.HtmlEncode(value.ToString()) + "\" ";
          }
        }
        return name.ToUpper() + "=\"\" ";
      } // AddAttr

    } // TStatValue 
    // *******************************************************

  } // C_AppInfo
  // *******************************************************
}
