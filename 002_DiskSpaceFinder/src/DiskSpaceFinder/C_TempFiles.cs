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
        foreach (FileInfo file in Dir.GetFiles()) 
        {
            file.Delete();
        }

        //Delete the Sub Directories. 
        foreach (DirectoryInfo subDirectory in Dir.GetDirectories())
        {
            subDirectory.Delete(true);
        }
    }
  }
}
