/*
 * Deletes files and folders by sending them to the recycle bin through the Visual Basic FileSystem
 * class, instead of removing them outright.
 */
using Microsoft.VisualBasic.FileIO;

namespace DiskSpaceFinder
{
    /// <summary>
    /// Class to move a file or directory into the recycle bin
    /// </summary>
    public class C_RecycleBin
    {
        /// <summary>
        /// Moves a directory to the recycle bin
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            // OnlyErrorDialogs shows no confirmation, only the system's error dialogs. A folder
            // goes to the bin with all of its contents.
            Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(path, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
        }

        /// <summary>
        /// Moves a file to the recycle bin
        /// </summary>
        public static void DeleteFile(string path)
        {
            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(path, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
        }
    }
}
