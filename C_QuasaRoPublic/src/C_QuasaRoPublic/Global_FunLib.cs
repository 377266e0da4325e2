using System;
using System.Data;
using System.Text.RegularExpressions;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// General helpers of the library (it cannot reach the program's Global_Fun).
    /// </summary>
    public static class Global_FunLib
    {
        /// <summary>
        /// Text value of a field of the row; null for no row, no such column or DBNull.
        /// </summary>
        public static string GetFieldValueString(DataRow row, string fieldName)
        {
            string value = null;
            if (row != null && row.Table.Columns.Contains(fieldName) && row[fieldName] != DBNull.Value)
            {
                value = row[fieldName].ToString();
            }
            return value;
        }

        /// <summary>
        /// Replaces every occurrence of the literal text oldValue in text with newValue.
        /// </summary>
        public static string Replace(string text, string oldValue, string newValue, RegexOptions options)
        {
            return Regex.Replace(text, Regex.Escape(oldValue), newValue.Replace("$", "$$"), options);
        }

        /// <summary>
        /// Opens a link that comes from the update list, but only a web (http or https) address.
        /// </summary>
        public static void OpenWebAddress(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                System.Diagnostics.Process.Start(url);
        }
    }
}
