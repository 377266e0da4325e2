/*
 * Starts the Windows Forms application: it sets up rendering and a handler for unhandled UI-thread
 * exceptions, picks a culture from the stored user language setting, narrows that culture to
 * Slovak or English, and then runs the main form. The chosen culture and the running main form are
 * kept in static fields and exposed through properties to the rest of the program.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Globalization;

namespace DiskSpaceFinder
{
    static class Program
    {
        /// <summary>
        /// Stays null until Main creates the form, which happens just before the message loop
        /// starts.
        /// </summary>
        static FormMain _formMain = null;
        static CultureInfo _currentCulture = null;

        /// <summary>
        /// Holds the culture settled on in Main: sk-SK, en-US, or the application culture if
        /// building the new culture failed. Setting it only replaces the stored value and leaves
        /// the thread cultures unchanged.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            set
            {
                _currentCulture = value;
            }
            get
            {
                return _currentCulture;
            }
        }
        
        public static FormMain FormMain
        {
            set
            {
                _formMain = value;
            }
            get
            {
                return _formMain;
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These two calls must run before any window is created, so they come first in Main.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Subscribing before any form exists means every exception left unhandled on the UI
            // thread, including those raised during startup, goes to C_Exception.ShowException.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            #region pouzitie jazyka podla uzivatelskych nastaveni
            
            try
            {
                String user_language = C_Functions.GetUserValueString("Language", "auto");
                // A stored empty value is treated the same as "auto", so the system culture stays
                // in effect.
                if (String.IsNullOrEmpty(user_language))
                    user_language = "auto";
                if (user_language != "auto")
                {
                    // An unknown culture name throws here, and the empty catch below then keeps
                    // the system culture.
                    CultureInfo userCulture = CultureInfo.GetCultureInfo(user_language);
                    Application.CurrentCulture = userCulture;
                    Thread.CurrentThread.CurrentCulture = userCulture;
                    Thread.CurrentThread.CurrentUICulture = userCulture;
                }
            }
            catch
            {
            }

            #endregion

            #region pouzije len SK a anglicky jazyk

            try
            {
                _currentCulture = Application.CurrentCulture;
                // The language picked above, or the system one, is reduced to its two-letter code.
                // For example, "cs-CZ" gives "cs", which maps to sk-SK, and "de-DE" gives "de",
                // which falls back to en-US.
                String language = _currentCulture.TwoLetterISOLanguageName.ToLower();
                switch (language)
                {
                    case "sk":
                    case "cs":
                        _currentCulture = new CultureInfo("sk-SK");
                        break;
                    default:
                        _currentCulture = new CultureInfo("en-US");
                        break;
                }

                Thread.CurrentThread.CurrentCulture = _currentCulture;
                Thread.CurrentThread.CurrentUICulture = _currentCulture;
            }
            catch(Exception ex)
            {
                C_Exception.ShowException(ex, true);
            }
            #endregion

            try
            {
                // The form is stored before Run so other code can reach the running main form
                // through Program.FormMain.
                _formMain = new FormMain();
                Application.Run(_formMain);
            }
            catch (Exception ex)
            {
                // This catches exceptions that escape the message loop or the form's constructor,
                // after which Main returns and the process ends.
                C_Exception.ShowException(ex, true);
            }
        }


        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            C_Exception.ShowException(e.Exception, true);
        }
    }
}
