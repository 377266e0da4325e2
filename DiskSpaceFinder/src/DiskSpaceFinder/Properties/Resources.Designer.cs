namespace DiskSpaceFinder.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DiskSpaceFinder.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Diskspace Analyzer – Bug Report.
        /// </summary>
        internal static string BugReportTitle {
            get {
                return ResourceManager.GetString("BugReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string CancelText {
            get {
                return ResourceManager.GetString("CancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DiskSpaceAnalyzer - Confirmation.
        /// </summary>
        internal static string ConfirmationTitle {
            get {
                return ResourceManager.GetString("ConfirmationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy of directory &apos;{0}&apos; was successfully created in directory &apos;{1}&apos;. 
        ///
        ///Do you want to browse the new directory?
        ///.
        /// </summary>
        internal static string CopyDir {
            get {
                return ResourceManager.GetString("CopyDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy of file &apos;{0}&apos; was successfully created file in directory &apos;{1}&apos;. 
        ///
        ///Do you want to browse the new directory?.
        /// </summary>
        internal static string CopyFile {
            get {
                return ResourceManager.GetString("CopyFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy to....
        /// </summary>
        internal static string CopyTo {
            get {
                return ResourceManager.GetString("CopyTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete directory &apos;{0}&apos;?.
        /// </summary>
        internal static string DeleteDir {
            get {
                return ResourceManager.GetString("DeleteDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete file &apos;{0}&apos;?.
        /// </summary>
        internal static string DeleteFile {
            get {
                return ResourceManager.GetString("DeleteFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory &apos;{0}&apos; does not exist..
        /// </summary>
        internal static string DirectoryNotExists {
            get {
                return ResourceManager.GetString("DirectoryNotExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0,#..
        /// </summary>
        internal static string DiskSizeFormat {
            get {
                return ResourceManager.GetString("DiskSizeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DiskSpace {
            get {
                object obj = ResourceManager.GetObject("DiskSpace", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DiskSpaceFinder {
            get {
                object obj = ResourceManager.GetObject("DiskSpaceFinder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DiskSpaceAnalyzer - Error.
        /// </summary>
        internal static string ErrorDialogTitle {
            get {
                return ResourceManager.GetString("ErrorDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected folder &quot;{0}&quot; is not empty. \n\n  Do you still want to proceed with deletion?.
        /// </summary>
        internal static string ErrorNotEmtyFolder {
            get {
                return ResourceManager.GetString("ErrorNotEmtyFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an error sending the license agreement. Please send a copy of this e-mail to {0}.
        /// </summary>
        internal static string ErrorSendingAgreement {
            get {
                return ResourceManager.GetString("ErrorSendingAgreement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application data (Roaming).
        /// </summary>
        internal static string FolderApplicationData {
            get {
                return ResourceManager.GetString("FolderApplicationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shared application data.
        /// </summary>
        internal static string FolderCommonApplicationData {
            get {
                return ResourceManager.GetString("FolderCommonApplicationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Files, non-localized version.
        /// </summary>
        internal static string FolderCommonProgramFiles {
            get {
                return ResourceManager.GetString("FolderCommonProgramFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client cookies.
        /// </summary>
        internal static string FolderCookies {
            get {
                return ResourceManager.GetString("FolderCookies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My desktop (Virtual directory).
        /// </summary>
        internal static string FolderDesktop {
            get {
                return ResourceManager.GetString("FolderDesktop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Desktop (Physical directory).
        /// </summary>
        internal static string FolderDesktopDirectory {
            get {
                return ResourceManager.GetString("FolderDesktopDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favorite Internet links.
        /// </summary>
        internal static string FolderFavorites {
            get {
                return ResourceManager.GetString("FolderFavorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visited Internet addresses.
        /// </summary>
        internal static string FolderHistory {
            get {
                return ResourceManager.GetString("FolderHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temporary Internet Files.
        /// </summary>
        internal static string FolderInternetCache {
            get {
                return ResourceManager.GetString("FolderInternetCache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local application data.
        /// </summary>
        internal static string FolderLocalApplicationData {
            get {
                return ResourceManager.GetString("FolderLocalApplicationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My computer (Virtual directory).
        /// </summary>
        internal static string FolderMyComputer {
            get {
                return ResourceManager.GetString("FolderMyComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My documents.
        /// </summary>
        internal static string FolderMyDocuments {
            get {
                return ResourceManager.GetString("FolderMyDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My music.
        /// </summary>
        internal static string FolderMyMusic {
            get {
                return ResourceManager.GetString("FolderMyMusic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My pictures.
        /// </summary>
        internal static string FolderMyPictures {
            get {
                return ResourceManager.GetString("FolderMyPictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My documents.
        /// </summary>
        internal static string FolderPersonal {
            get {
                return ResourceManager.GetString("FolderPersonal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program files, localized version.
        /// </summary>
        internal static string FolderProgramFiles {
            get {
                return ResourceManager.GetString("FolderProgramFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Programs.
        /// </summary>
        internal static string FolderPrograms {
            get {
                return ResourceManager.GetString("FolderPrograms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recently accessed documents.
        /// </summary>
        internal static string FolderRecent {
            get {
                return ResourceManager.GetString("FolderRecent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shortcuts in the Send To menu.
        /// </summary>
        internal static string FolderSendTo {
            get {
                return ResourceManager.GetString("FolderSendTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Task bar Start menu.
        /// </summary>
        internal static string FolderStartMenu {
            get {
                return ResourceManager.GetString("FolderStartMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Common programs and shortcuts under Start menu All Programs.
        /// </summary>
        internal static string FolderStartup {
            get {
                return ResourceManager.GetString("FolderStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows system directory.
        /// </summary>
        internal static string FolderSystem {
            get {
                return ResourceManager.GetString("FolderSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Templates for new file formats.
        /// </summary>
        internal static string FolderTemplates {
            get {
                return ResourceManager.GetString("FolderTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temporary Directory.
        /// </summary>
        internal static string FolderTemporary {
            get {
                return ResourceManager.GetString("FolderTemporary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose automatically.
        /// </summary>
        internal static string LanguageAuto {
            get {
                return ResourceManager.GetString("LanguageAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English (English).
        /// </summary>
        internal static string LanguageEn {
            get {
                return ResourceManager.GetString("LanguageEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slovak (Slovenčina).
        /// </summary>
        internal static string LanguageSk {
            get {
                return ResourceManager.GetString("LanguageSk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move of directory &apos;{0}&apos; was successfully created in directory &apos;{1}&apos;. 
        ///
        ///Do you want to browse the new directory?
        ///.
        /// </summary>
        internal static string MoveDir {
            get {
                return ResourceManager.GetString("MoveDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move of file &apos;{0}&apos; was successfully created file in directory &apos;{1}&apos;. 
        ///
        ///Do you want to browse the new directory?.
        /// </summary>
        internal static string MoveFile {
            get {
                return ResourceManager.GetString("MoveFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move to....
        /// </summary>
        internal static string MoveTo {
            get {
                return ResourceManager.GetString("MoveTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a folder before showing pie diagram..
        /// </summary>
        internal static string NotSelectedFolder {
            get {
                return ResourceManager.GetString("NotSelectedFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PhotoResizerIco {
            get {
                object obj = ResourceManager.GetObject("PhotoResizerIco", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait while the folders on your disk are analyzed... .
        /// </summary>
        internal static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove folder &apos;{0}&apos; and all it&apos;s files and subfolders?.
        /// </summary>
        internal static string RecycleDir {
            get {
                return ResourceManager.GetString("RecycleDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove file &apos;{0}&apos;?.
        /// </summary>
        internal static string RecycleFile {
            get {
                return ResourceManager.GetString("RecycleFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings of windows Disk Analyzer was changed. It is necessary to restart the application. Do you want to restart now?.
        /// </summary>
        internal static string Restart {
            get {
                return ResourceManager.GetString("Restart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rescan.
        /// </summary>
        internal static string RunText {
            get {
                return ResourceManager.GetString("RunText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan a folder first, please.
        /// </summary>
        internal static string ScanFolderFirst {
            get {
                return ResourceManager.GetString("ScanFolderFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Folder (Folder occupy space on disk ({0})) for ({1}) ({2}) Time.
        /// </summary>
        internal static string ScanFormat {
            get {
                return ResourceManager.GetString("ScanFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Complete Disk.
        /// </summary>
        internal static string ScanModeAllFolders {
            get {
                return ResourceManager.GetString("ScanModeAllFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personal Data.
        /// </summary>
        internal static string ScanModeDataOnly {
            get {
                return ResourceManager.GetString("ScanModeDataOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data and Windows.
        /// </summary>
        internal static string ScanModeNoProgram {
            get {
                return ResourceManager.GetString("ScanModeNoProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programs and Data.
        /// </summary>
        internal static string ScanModeNoSystem {
            get {
                return ResourceManager.GetString("ScanModeNoSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extension &apos;{0}&apos;, Files: {1}, Used space: {2}%  , Size: {3}.
        /// </summary>
        internal static string ShowExtensionFormat {
            get {
                return ResourceManager.GetString("ShowExtensionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File &amp;apos;{0}&amp;apos;, Modification Date {1}, Modification Time {2}, File Size {3}, Allocated Space {4}.
        /// </summary>
        internal static string ShowFileFormat {
            get {
                return ResourceManager.GetString("ShowFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder &apos;{0}&apos;, Strorage space: {1} , Folder Disk size: {2} , Modification date: {3}.
        /// </summary>
        internal static string ShowFolderFormat {
            get {
                return ResourceManager.GetString("ShowFolderFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temporary Directory.
        /// </summary>
        internal static string TempFolder {
            get {
                return ResourceManager.GetString("TempFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trial version is limited to the convention of {0} items.. You will not be able to scan the full disk space. Please purchase a valid license using DiskSpace Finder License or use our Free Edition. Do you really want to continue scanning?.
        /// </summary>
        internal static string TrialLimit {
            get {
                return ResourceManager.GetString("TrialLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Software is the latest version (version {0}).
        /// </summary>
        internal static string UpdateIsUpdated {
            get {
                return ResourceManager.GetString("UpdateIsUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while contacting the update server.  \n\n%E% 
        ///\n\nCheck, if you’re connected to the Internet, check if the firewall settings allow connection and try again..
        /// </summary>
        internal static string UpdateNoConnection {
            get {
                return ResourceManager.GetString("UpdateNoConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string holding the address of the bug report page.
        /// </summary>
        internal static string UrlErrorReport {
            get {
                return ResourceManager.GetString("UrlErrorReport", resourceCulture);
            }
        }
    }
}
