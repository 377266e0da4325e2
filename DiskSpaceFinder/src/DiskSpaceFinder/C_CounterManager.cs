/*
 * Reads and writes values under a registry path in the current user hive that the caller supplies,
 * without the company and application prefix that C_Functions adds. GetUserValueString builds on
 * GetUserValue. The getters fall back to the default on any failure, and SetUserValue returns the
 * caught exception.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;


namespace DiskSpaceFinder
{
	public class C_CounterManager
	{
		public static string GetUserValueString(string registryPath, string valueName, string defaultValue)
		{
			string ret = defaultValue;
			object o = GetUserValue(registryPath, valueName, defaultValue);
			if (o != null) ret = o.ToString();
			return ret;
		}

		public static object GetUserValue(string registryPath, string valueName, object defaultValue)
		{
			object ret = null;
			try
			{
				// A missing key gives the default rather than null, matching the result for a
				// missing value.
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(registryPath);
				if (rk != null)
				{
					ret = rk.GetValue(valueName, defaultValue);
					rk.Close();
				}
				else ret = defaultValue;
			}
			catch (Exception ex)
			{
				ret = defaultValue;
			}

			return ret;
		}

		public static Exception SetUserValue(string registryPath, string valueName, object value)
		{
			Exception ret = null;
			try
			{
				using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(registryPath))
				{
					rk.SetValue(valueName, value);
				}
			}
			catch (Exception ex)
			{
				ret = ex;
			}

			return ret;
		}

	}
}
