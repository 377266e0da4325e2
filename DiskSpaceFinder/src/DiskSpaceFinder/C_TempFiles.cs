using System;
using System.IO;

namespace DiskSpaceFinder
{
  public class C_TempFiles
  {

    public  void DeleteInternetTempFiles()
    {
        string strCacheDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache);

        DirectoryInfo Dir = new DirectoryInfo(strCacheDir);
        // A file or folder in use is left in place, and the rest is still deleted.
        foreach (FileInfo file in Dir.GetFiles()) 
        {
            try { file.Delete(); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        //Delete the Sub Directories. 
        foreach (DirectoryInfo subDirectory in Dir.GetDirectories())
        {
            try { subDirectory.Delete(true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
  }
}
