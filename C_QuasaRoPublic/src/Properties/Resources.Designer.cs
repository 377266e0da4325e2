namespace C_QuasaRoPublic.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("C_QuasaRoPublic.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate.
        /// </summary>
        internal static string ActivationActivate {
            get {
                return ResourceManager.GetString("ActivationActivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string ActivationClose {
            get {
                return ResourceManager.GetString("ActivationClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence was activated..
        /// </summary>
        internal static string ActivationDone {
            get {
                return ResourceManager.GetString("ActivationDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a licence key..
        /// </summary>
        internal static string ActivationEmptyKey {
            get {
                return ResourceManager.GetString("ActivationEmptyKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence could not be activated..
        /// </summary>
        internal static string ActivationExeption {
            get {
                return ResourceManager.GetString("ActivationExeption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence was not activated..
        /// </summary>
        internal static string ActivationFailed {
            get {
                return ResourceManager.GetString("ActivationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licence key:.
        /// </summary>
        internal static string ActivationKey {
            get {
                return ResourceManager.GetString("ActivationKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation of this licence is not enabled..
        /// </summary>
        internal static string ActivationNotEnabled {
            get {
                return ResourceManager.GetString("ActivationNotEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activation.
        /// </summary>
        internal static string ActivationTitle {
            get {
                return ResourceManager.GetString("ActivationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string AboutOk {
            get {
                return ResourceManager.GetString("AboutOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid to: {0:d}.
        /// </summary>
        internal static string AboutValidTo {
            get {
                return ResourceManager.GetString("AboutValidTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version {0}.
        /// </summary>
        internal static string AboutVersion {
            get {
                return ResourceManager.GetString("AboutVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string AdwordsClose {
            get {
                return ResourceManager.GetString("AdwordsClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to News.
        /// </summary>
        internal static string AdwordsTitle {
            get {
                return ResourceManager.GetString("AdwordsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update could not be downloaded..
        /// </summary>
        internal static string DownloadError {
            get {
                return ResourceManager.GetString("DownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate.
        /// </summary>
        internal static string ExpireActivate {
            get {
                return ResourceManager.GetString("ExpireActivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue.
        /// </summary>
        internal static string ExpireContinue {
            get {
                return ResourceManager.GetString("ExpireContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your licence expired {0} days ago..
        /// </summary>
        internal static string ExpireExpired {
            get {
                return ResourceManager.GetString("ExpireExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase.
        /// </summary>
        internal static string ExpirePurchase {
            get {
                return ResourceManager.GetString("ExpirePurchase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licence.
        /// </summary>
        internal static string ExpireTitle {
            get {
                return ResourceManager.GetString("ExpireTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your licence is valid for {0} more days..
        /// </summary>
        internal static string ExpireValidDays {
            get {
                return ResourceManager.GetString("ExpireValidDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string MinorUpdateClose {
            get {
                return ResourceManager.GetString("MinorUpdateClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show description.
        /// </summary>
        internal static string MinorUpdateDescription {
            get {
                return ResourceManager.GetString("MinorUpdateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new version is available.
        /// </summary>
        internal static string MinorUpdateTitle {
            get {
                return ResourceManager.GetString("MinorUpdateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A newer version of this program is installed. Do you want to start it instead?.
        /// </summary>
        internal static string RunOlderVersion {
            get {
                return ResourceManager.GetString("RunOlderVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 day.
        /// </summary>
        internal static string TimeDay {
            get {
                return ResourceManager.GetString("TimeDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 hour.
        /// </summary>
        internal static string TimeHour {
            get {
                return ResourceManager.GetString("TimeHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} hours.
        /// </summary>
        internal static string TimeHours {
            get {
                return ResourceManager.GetString("TimeHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip this version.
        /// </summary>
        internal static string TimeSkipVersion {
            get {
                return ResourceManager.GetString("TimeSkipVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 week.
        /// </summary>
        internal static string TimeWeek {
            get {
                return ResourceManager.GetString("TimeWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This licence has already been activated on too many computers..
        /// </summary>
        internal static string TooManyActivatedLicenses {
            get {
                return ResourceManager.GetString("TooManyActivatedLicenses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A critical update is available..
        /// </summary>
        internal static string UpdateCritical {
            get {
                return ResourceManager.GetString("UpdateCritical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An important update is available..
        /// </summary>
        internal static string UpdateImportant {
            get {
                return ResourceManager.GetString("UpdateImportant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Later.
        /// </summary>
        internal static string UpdateLater {
            get {
                return ResourceManager.GetString("UpdateLater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More information.
        /// </summary>
        internal static string UpdateMoreInfo {
            get {
                return ResourceManager.GetString("UpdateMoreInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        internal static string UpdateNow {
            get {
                return ResourceManager.GetString("UpdateNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0:N0} of {1:N0} bytes.
        /// </summary>
        internal static string UpdateProgramBytes {
            get {
                return ResourceManager.GetString("UpdateProgramBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program update.
        /// </summary>
        internal static string UpdateProgramTitle {
            get {
                return ResourceManager.GetString("UpdateProgramTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string UpdateProgressCancel {
            get {
                return ResourceManager.GetString("UpdateProgressCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading update.
        /// </summary>
        internal static string UpdateProgressTitle {
            get {
                return ResourceManager.GetString("UpdateProgressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A recommended update is available..
        /// </summary>
        internal static string UpdateRecommended {
            get {
                return ResourceManager.GetString("UpdateRecommended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remind me in:.
        /// </summary>
        internal static string UpdateRemind {
            get {
                return ResourceManager.GetString("UpdateRemind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A security update is available..
        /// </summary>
        internal static string UpdateSecurity {
            get {
                return ResourceManager.GetString("UpdateSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An update is available..
        /// </summary>
        internal static string UpdateStandard {
            get {
                return ResourceManager.GetString("UpdateStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to http://www.evralia.example/contact?subject={0}&amp;body={1}.
        /// </summary>
        internal static string UrlContact {
            get {
                return ResourceManager.GetString("UrlContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installed version: {0}    New version: {1}.
        /// </summary>
        internal static string VersionsFormat {
            get {
                return ResourceManager.GetString("VersionsFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
