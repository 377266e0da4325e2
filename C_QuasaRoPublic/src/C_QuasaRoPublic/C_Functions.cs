using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Funciones genereles de uso públic para el acceso a la configuración de la aplicación.
    /// </summary>
    public class C_Functions
    {
        private static string _companyName = System.Windows.Forms.Application.CompanyName;

        /// <summary>
        /// Obtiene el nombre de la aplicación inicial.
        /// </summary>
        /// <returns></returns>
        private static string GetAppName()
        {
            return Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
        }

        public static bool GetUserValueBoolean(string valueName, bool defaultValue)
        {
            bool result = defaultValue;
            object value = GetUserValue(valueName, defaultValue);
            try
            {
                if (value != null)
                {
                    result = bool.Parse(value.ToString());
                }
            }
            catch
            {
                //No hay que hacer nada.
            }
            return result;
        }

        public static int GetUserValueInteger(string valueName, int defaultValue)
        {
            int result = defaultValue;
            object value = GetUserValue(valueName, defaultValue);
            if (value != null && !int.TryParse(value.ToString(), out result))
            {
                result = defaultValue;
            }
            return result;
        }

        public static string GetUserValueString(string valueName, string defaultValue)
        {
            string result = defaultValue;
            object value = GetUserValue(valueName, defaultValue);
            if (value != null)
            {
                result = value.ToString();
            }
            return result;
        }

        /// <summary>
        /// Obtiene un array de string según un valor separador.
        /// </summary>
        /// <param name="valueName">Nombra del valor a buscar en configuración.</param>
        /// <param name="defaultValue">Valor por omisión.</param>
        /// <param name="separator">Carácter separador, si el nullo se usará el punto y coma por omisión.</param>
        /// <returns></returns>
        public static string[] GetUserValueStrings(string valueName, string defaultValue, string separator = ";")
        {
            string[] result = defaultValue.Split(new string[] { separator }, StringSplitOptions.None);
            object value = GetUserValue(valueName, defaultValue);
            if (value != null)
            {
                result = value.ToString().Split(new string[] { separator }, StringSplitOptions.None);
            }
            return result;
        }

        public static object GetUserValue(string valueName, object defaultValue)
        {
            object result = null;
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                string appName = GetAppName();
                RegistryKey key = Registry.CurrentUser;
                RegistryKey subKey = key.OpenSubKey("Software\\" + _companyName + "\\" + appName + "\\Settings\\");
                if (subKey != null)
                {
                    result = subKey.GetValue(valueName, defaultValue);
                    subKey.Close();
                }
                else
                {
                    result = defaultValue;
                }
            }
            catch (Exception)
            {
                result = defaultValue;
            }
            return result;
        }

        public static Exception SetUserValue(string valueName,  object value)
        {
            Exception exception = null;
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                string appName = GetAppName();
                RegistryKey key = Registry.CurrentUser;
                using (RegistryKey subKey = key.CreateSubKey("Software\\" + _companyName + "\\" + appName + "\\Settings\\"))
                {
                    subKey.SetValue(valueName, value);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            return exception;
        }

        /// <summary>
        /// Establece la configuración de un array de string según un valor separador.
        /// </summary>
        /// <param name="valueName">Nombra del valor a guardar en configuración.</param>
        /// <param name="value">Valor en sí.</param>
        /// <param name="separator">Carácter separador, si el nullo se usará el punto y coma por omisión.</param>
        public static Exception SetUserStrings(string valueName, string[] value, string separator = ";")
        {
            Exception exception = null;
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                string appName = GetAppName();
                RegistryKey key = Registry.CurrentUser;
                using (RegistryKey subKey = key.CreateSubKey("Software\\" + _companyName + "\\" + appName + "\\Settings\\"))
                {
                    if (value != null)
                    {
                        subKey.SetValue(valueName, string.Join(separator, value));
                    }
                    else
                    {
                        subKey.DeleteValue(valueName, false);
                    }
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            return exception;
        }

    }
}
