/*
 * Stores application state in the Windows registry and reads typed values out of ADO.NET data
 * rows. Registry paths take the form Software\<company name>\<entry assembly name>\..., with
 * control bounds under Controls\<control name> and settings under Settings\. Each Set/Get pair
 * works in either the current user hive or the local machine hive. Set methods catch errors and
 * return them instead of throwing, while Get methods fall back to the supplied default. The typed
 * getters add parsing on top of GetValue and GetUserValue. C_GridPosition records a DataGridView's
 * sort, scroll and current row in its constructor so that LoadGridPosition can restore them after
 * the grid is refilled.
 */
using System;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;

public class C_Functions
{

  /// <summary>
  /// Takes the entry assembly's file name without its extension, so a path ending in MyApp.exe
  /// gives MyApp; this name is a segment of every registry path and the name of the Run value.
  /// </summary>
  private static string GetAppName()
  {
    return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
  }



  #region Control Position


  /// <summary>
  /// Read once when the class is first used, and shared by every registry path built in this class.
  /// </summary>
  static string _companyName = Application.CompanyName;

  /// <summary>
  /// Create one before reloading or resorting the grid's data, then call LoadGridPosition
  /// afterwards; the constructor is the only place the snapshot is taken.
  /// </summary>
  public class C_GridPosition
  {

    private int _scrollIndex = 0;
    /// <summary>
    /// Id of the current row; LoadGridPosition does nothing while this is null.
    /// </summary>
    private object _currentId = null;
    /// <summary>
    /// Id of the row that was at the top of the view; it is used to find that row's new index after
    /// the data changes.
    /// </summary>
    private object _scrollToId = null;
    private string _columnIdName = null;
    private System.Windows.Forms.DataGridView _dataGridView = null;
    private System.Windows.Forms.DataGridViewColumn _sortedColumn = null;
    private System.Windows.Forms.SortOrder _sortOrder = System.Windows.Forms.SortOrder.None;
    private int _defaultColumnIndex = 0;

    public C_GridPosition(System.Windows.Forms.DataGridView dataGridView, string columnIdName, int defaultColumnIndex)
    {
      _dataGridView = dataGridView;
      _columnIdName = columnIdName;
      _defaultColumnIndex = defaultColumnIndex;

      // FirstDisplayedScrollingRowIndex is -1 when no row is shown, so the id lookup is skipped
      // and _scrollToId stays null.
      _scrollIndex = dataGridView.FirstDisplayedScrollingRowIndex;
      if (_scrollIndex >= 0)
        _scrollToId = dataGridView.Rows[_scrollIndex].Cells[columnIdName].Value;
      if (dataGridView.CurrentRow != null)
      {
        _currentId = dataGridView.CurrentRow.Cells[columnIdName].Value;
      }
      _sortedColumn = dataGridView.SortedColumn;
      _sortOrder = dataGridView.SortOrder;
    }

    /// <summary>
    /// Returns the row whose id matches the saved current row, or null if none matches or any step
    /// throws, since every exception is swallowed.
    /// </summary>
    public System.Windows.Forms.DataGridViewRow LoadGridPosition(bool setCurrentCell)
    {
      System.Windows.Forms.DataGridViewRow row = null;
      if (_currentId != null)
      {
        try
        {
          //---sort
          if (_sortedColumn != null)
          {
            // Reapplying the saved sort before the search makes row indexes follow the order the
            // user saw; SortOrder.None leaves the grid order unchanged.
            if (_sortOrder == System.Windows.Forms.SortOrder.Ascending) _dataGridView.Sort(_sortedColumn, System.ComponentModel.ListSortDirection.Ascending);
            if (_sortOrder == System.Windows.Forms.SortOrder.Descending) _dataGridView.Sort(_sortedColumn, System.ComponentModel.ListSortDirection.Descending);
          }

          bool isSet = false;
          foreach (System.Windows.Forms.DataGridViewRow r in _dataGridView.Rows)
          {
            // Ids are compared by unboxing to long, so the id column must hold long values; any
            // other type throws and the catch returns null.
            if ((long)r.Cells[_columnIdName].Value == (long)_scrollToId)
            {
              // The loop stops at the current row, so a top row that now sorts after the current
              // row keeps its old index.
              _scrollIndex = r.Index;
            }
            if ((long)r.Cells[_columnIdName].Value == (long)_currentId)
            {
              _dataGridView.FirstDisplayedScrollingRowIndex = _scrollIndex;
              row = r;
              if (setCurrentCell)
              {
                // Keeps the horizontally scrolled column when there is one, and otherwise uses the
                // column index given to the constructor.
                int colIndex = _dataGridView.FirstDisplayedScrollingColumnIndex;
                if (colIndex < 0) colIndex = _defaultColumnIndex;
                _dataGridView.CurrentCell = r.Cells[colIndex];
              }
              isSet = true;
              break;
            }
          }
          // If the current row is gone, the view returns to the old top index, clamped so that -1
          // becomes 0.
          if (!isSet)
          {
            int i = _scrollIndex;
            if (i < 0) i = 0;
            _dataGridView.FirstDisplayedScrollingRowIndex = i;
          }
        }
        catch { }
      }
      return row;
    }
  }



  #region Control

  /// <summary>
  /// Writes the control's bounds to its own key under Controls; a control's Name must be unique per
  /// application, or the saved bounds overwrite each other.
  /// </summary>
  public static Exception SaveControlPosition(System.Windows.Forms.Control control)
  {
    Exception error = null;
    try
    {
      AppDomain ad = AppDomain.CurrentDomain;
      string appName = GetAppName();

      RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + @"\" + appName + @"\Controls\" + control.Name);
      rk.SetValue("Left", control.Left);
      rk.SetValue("Top", control.Top);
      rk.SetValue("Width", control.Width);
      rk.SetValue("Height", control.Height);
      rk.Close();
    }
    catch (Exception e)
    {
      error = e;
    }
    return error;
  }

  public static Exception LoadControlPosition(System.Windows.Forms.Control control)
  {
    Exception error = null;
    try
    {
      AppDomain ad = AppDomain.CurrentDomain;
      string appName = GetAppName();
      // CreateSubKey also opens an existing key, so a control that was never saved gets an empty
      // key and every value below falls back to its default.
      RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + @"\" + appName + @"\Controls\" + control.Name);

      //---Left
      int left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - control.Width;
      // A missing or unparsable Left puts the control against the right edge; for example, with a
      // 1920 px screen and a 400 px control, left becomes 1520.
      if (!int.TryParse(Convert.ToString(rk.GetValue("Left")), out left))
      {
        left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - control.Width;
      }
      if (left < 0) left = 0;
      // A stored value past the screen width is also pulled back; for example, 2000 on a 1920 px
      // screen with a 400 px control gives 1520.
      if (left > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width) left = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - control.Width;
      control.Left = left;

      //---Top
      int top = 0;
      // A failed TryParse sets top to 0, so a missing value puts the control at the top edge.
      int.TryParse(Convert.ToString(rk.GetValue("Top")), out top);
      if (top < 0) top = 0;
      // Same clamp as for left: a stored 1200 on a 1080 px screen with a 300 px control gives 780.
      if (top > System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height) top = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - control.Height;
      control.Top = top;

      //---Width
      int width = 0;
      // Width and height change only when a stored number parses, so a missing value keeps the
      // designer size.
      if (Int32.TryParse(Convert.ToString(rk.GetValue("Width")), out width)) control.Width = width;

      //---Height
      int height = 0;
      if (Int32.TryParse(Convert.ToString(rk.GetValue("Height")), out height))
      {
        control.Height = height;
      }

      // A stored zero or negative size is raised to 16 px so that the control stays visible.
      if (control.Width <= 0) control.Width = 16;
      if (control.Height <= 0) control.Height = 16;

      rk.Close();
    }
    catch (Exception e)
    {
      error = e;
    }
    return error;
  }

  #endregion //Control


  #endregion //Control Position

  #region WindowsStartUp

  // Sets or Remove application for Auto StartUp in Local Machine
  public static bool GetWindowsStartUp()
  {
    // Reports whether the machine-wide Run key has a value named after the application; any
    // failure reads as false.
    bool isON = false;
    try
    {
      string appName = GetAppName();
      RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", false);
      if (key != null)
      {
        object o = key.GetValue(appName);
        isON = o != null;
      }
      key.Close();
    }
    catch { }
    return isON;
  }

  public static Exception SetWindowsStartUp(bool autorun)
  {
    Exception ex = null;
    try
    {
      string appName = GetAppName();

      RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
      try
      {
        // If any value name contains the application name in any letter case, the value named
        // exactly after the application is deleted, which clears the old entry before the optional
        // rewrite.
        foreach (string s in key.GetValueNames()) 
          if (s.ToLower().Contains(appName.ToLower()))
            if (key.GetValue(appName)!=null) key.DeleteValue(appName);
      }
      catch (Exception e)
      {
        { C_Exception.ShowException(e, true); }
      }
      try
      {
        // The value holds the full path of the entry assembly, so the entry points at wherever the
        // program runs from now.
        if (autorun)   key.SetValue(appName, Assembly.GetEntryAssembly().Location);
      }
      catch (Exception e)
      {
        {
          C_Exception.ShowException(e, true);
        }
      }
      key.Close();

    }
    catch (Exception e)
    {
      ex = e;
    }
    return ex;
  }

  #endregion WindowsStartUp





  /// <summary>
  /// Writes to the local machine hive, which GetValue reads; SetUserValue and GetUserValue use the
  /// current user hive instead.
  /// </summary>
  public static Exception SetValue(string valueName, object value)
  {
    Exception error = null;
    try
    {
      AppDomain ad = AppDomain.CurrentDomain;
      string appName = GetAppName();

      using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(@"Software\" + _companyName + @"\" + appName + @"\Settings\"))
        rk.SetValue(valueName, value);
    }
    catch (Exception e)
    {
      error = e;
    }
    return error;
  }


  public static Exception SetUserValue(string valueName, object value)
  {
    Exception error = null;
    try
    {
      AppDomain ad = AppDomain.CurrentDomain;
      string appName = GetAppName();

      using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\" + _companyName + @"\" + appName + @"\Settings\"))
        rk.SetValue(valueName, value);
    }
    catch (Exception e)
    {
      error = e;
    }
    return error;
  }



  /// <summary>
  /// Falls back twice: to the default when the value is absent, and again when its text is not a
  /// 32-bit integer, so a stored "abc" returns defaultValue.
  /// </summary>
  public static int GetIntegerValue(string valueName, int defaultValue)
  {
    object objectValue = GetValue(valueName, defaultValue);
    if (objectValue != null)
    {
      return StrToInt(objectValue.ToString(), defaultValue);
    }
    else return defaultValue;
  }

  public static bool GetBooleanValue(string valueName, bool defaultValue)
  {
    object objectValue = GetValue(valueName, defaultValue);
    if (objectValue != null)
    {
      // Boolean.Parse accepts True or False in any letter case; any other text throws to the
      // caller.
      return Boolean.Parse(objectValue.ToString());
    }
    else return defaultValue;
  }

  /// <summary>
  /// Returns defaultValue when the Settings key is absent, when the value is missing, or when the
  /// read throws.
  /// </summary>
  public static object GetValue(string valueName, object defaultValue)
  {
    object obj = null;
    try
    {
      AppDomain ad = AppDomain.CurrentDomain;
      string appName = GetAppName();
      RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\" + _companyName + @"\" + appName + @"\Settings\");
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


  public static int GetUserIntegerValue(string valueName, int defaultValue)
  {
    object objectValue = GetUserValue(valueName, defaultValue);
    if (objectValue != null)
    {
      return StrToInt(objectValue.ToString(), defaultValue);
    }
    else return defaultValue;
  }

  /// <summary>
  /// Converts any stored type to its text form; when nothing is found, the result is defaultValue,
  /// which may be null.
  /// </summary>
  public static string GetUserValueString(string valueName, string defaultValue = null)
  {
    string s = defaultValue;
    object o = GetUserValue(valueName, defaultValue);
    if (o != null) s = o.ToString();
    return s;
  }

  /// <summary>
  /// Same lookup as GetValue, but in the current user hive.
  /// </summary>
  public static object GetUserValue(string valueName, object defaultValue)
  {
    object obj = null;
    try
    {
      AppDomain ad = AppDomain.CurrentDomain;
      string appName = GetAppName();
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

  #region FieldValue


  #region FieldValueString


  /// <summary>
  /// Returns null both for a missing column and for DBNull, and any exception also gives null.
  /// </summary>
  public static string GetFieldValueString(System.Data.DataRow row, string fieldName)
  {
    string v = null;
    try
    {
      if (row.Table.Columns.Contains(fieldName))
      {
        if (row[fieldName] != DBNull.Value)
        {
          v = row[fieldName].ToString();
        }
      }
    }
    catch { }
    return v;
  }

  /// <summary>
  /// Same rules as the DataRow overload, checking the column on the view's underlying table.
  /// </summary>
  public static string GetFieldValueString(System.Data.DataRowView row, string fieldName)
  {
    string v = null;
    try
    {
      if (row.Row.Table.Columns.Contains(fieldName))
      {
        if (row[fieldName] != DBNull.Value)
        {
          v = row[fieldName].ToString();
        }
      }
    }
    catch { }
    return v;
  }

  /// <summary>
  /// Unlike the string getters, this method has no catch, so a column holding anything other than
  /// byte[] throws to the caller.
  /// </summary>
  public static string GetFieldBlobString(System.Data.DataRow row, string fieldName, System.Text.Encoding encoding)
  {
    string v = null;
    if (row.Table.Columns.Contains(fieldName))
    {
      if (row[fieldName] != DBNull.Value)
      {
        v = encoding.GetString((byte[])row[fieldName]);
      }
    }
    return v;
  }


  #endregion //FieldValueString


  #region FieldValueInteger


  /// <summary>
  /// Narrows GetFieldValueLong, so a missing, null or unparsable field gives 0.
  /// </summary>
  public static int GetFieldValueInteger(System.Data.DataRow row, string fieldName)
  {
    return (int)GetFieldValueLong(row, fieldName);
  }

  /// <summary>
  /// Parses the field's text rather than casting it, so "42" and a boxed 42 both give 42; a null
  /// row, missing column, DBNull or bad text gives 0.
  /// </summary>
  public static long GetFieldValueLong(System.Data.DataRow row, string fieldName)
  {
    long l = 0;
    if (row != null)
      if (row.Table.Columns.Contains(fieldName))
      {
        if (row[fieldName] != DBNull.Value)
        {
          Int64.TryParse(row[fieldName].ToString(), out l);
        }
      }
    return l;
  }

  #endregion //FieldValueInteger



  #region FieldValueEnum


  /// <summary>
  /// The enum type comes from defaultValue's runtime type, and parsing ignores case; for example, a
  /// default of AppMode.Trial with field text "basic" gives AppMode.Basic.
  /// </summary>
  public static object GetFieldValueEnum(System.Data.DataRow row, string fieldName, object defaultValue)
  {
    Type enumType = defaultValue.GetType();
    string value = GetFieldValueString(row, fieldName);
    if (string.IsNullOrEmpty(value))
      value = defaultValue.ToString();

    return Enum.Parse(enumType, value, true);
  }

  #endregion //FieldValueEnum


  #endregion //FieldValue

  public enum AppMode
  {
    Notifier = 0,
    Trial = 1,
    Basic = 2,
    Standard = 3,
    Manager = 4
  }




  /// <summary>
  /// Returns defaultValue for null, non-numeric or out-of-range text such as "3000000000".
  /// </summary>
  public static int StrToInt(string text, int defaultValue)
  {
    int value = defaultValue;
    if (Int32.TryParse(text, out value)) return value; else return defaultValue;
  }

  /// <summary>
  /// Keeps upper-case flags in a comma-wrapped list; for example, null plus "a" gives ",A,", adding
  /// "b" gives ",A,B,", and removing "A" leaves ",B,".
  /// </summary>
  public static string AddRemoveStatValue(string stat, string flag, bool value)
  {
    if (!string.IsNullOrEmpty(stat))
    {
      if (flag != null) flag = flag.ToUpper();
      stat = stat.ToUpper();
      if (value)
      {
        if (!stat.Contains("," + flag + ",")) stat += flag + ",";
      }
      else
      {
        if (stat.Contains("," + flag + ","))
        {
          stat = stat.Replace("," + flag + ",", ",");
          // Removing the last flag leaves a lone comma, which is turned into null so that an empty
          // list matches the starting state.
          if (stat == ",")
            stat = null;
        }
      }
    }
    else
    {
      // With no existing list, a false value leaves stat as it is, which is null or empty.
      if (value) stat = ("," + flag + ",").ToUpper();
    }
    return stat;
  }

  public static void DeleteDirectory(string _tempPath)
  {
      try
      {
        if (System.IO.Directory.Exists(_tempPath))
        {

          // A recursive delete happens only when the path contains lowercase temp\ after its first
          // character; the match is case-sensitive, so Temp\ does not qualify.
          int indexTempDir = _tempPath.IndexOf("temp\\");
          if (indexTempDir > 0)
          {
            string[] _fileNames = System.IO.Directory.GetFiles(_tempPath, "*.*",
            System.IO.SearchOption.AllDirectories);
            // Deletes files one at a time and ignores each failure, so locked files do not stop
            // the rest; the final recursive delete then fails silently if any file remains.
            foreach (string _file in _fileNames)
            {
              try
              {
                System.IO.File.Delete(_file);
              }
              catch
              { }
            }
            // remove the entire folder
            System.IO.Directory.Delete(_tempPath, true);
          }

        }
      }
      catch { }
  }


}
