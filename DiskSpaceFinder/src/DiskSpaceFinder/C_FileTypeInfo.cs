/*
 * Per-extension tally kept in a folder's FileTypes: total bytes and file count, plus the name and
 * last-write time of the file that created the entry.
 */
using System;
using System.IO;

namespace DiskSpaceFinder
{
  public   class C_FileTypeInfo
   {
      private C_DirInfo _parent = null;
      private string _fileName = null;
      private string _fileExtension = null;
      private long _size = 0;
      private long _fileCount = 0;
      private DateTime _modified = DateTime.MinValue;


      public C_FileTypeInfo(C_DirInfo parentDir, FileInfo fileInfo) {    
         _parent = parentDir;
         _fileName = fileInfo.Name;
         _size = fileInfo.Length;
         _modified = fileInfo.LastWriteTime;
         _fileExtension = fileInfo.Extension;

      }

        /// <summary>
        /// Copies everything except the count, which starts at zero for the caller to add; Parent
        /// is kept, so a merged entry still points at the folder where it was first made.
        /// </summary>
        public C_FileTypeInfo(C_FileTypeInfo fileTypeInfo) {
           _parent = fileTypeInfo.Parent;
           _fileName = fileTypeInfo.FileName;
           _size = fileTypeInfo.Size;
           _modified = fileTypeInfo.Modified;
           _fileExtension = fileTypeInfo.FileExtension;
        }

   

      public string FileName {
         get { return _fileName; }
      }

        /// <summary>
        /// Returned in upper case while FileTypes keys are lower case, so callers lower-case it
        /// again before a lookup.
        /// </summary>
        public string FileExtension {
         get {
             if (_fileExtension == null) return null;
             else return _fileExtension.ToUpper(); 
         }
      }

      public C_DirInfo Parent {
         get { return _parent; }
         set { _parent = value; }
      }

      public DateTime Modified {
         get { return _modified; }
      }

      public long Size {
         get { return _size; }
         set { _size = value; }
      }

      public long FilesCount {
         get { return _fileCount; }
         set { _fileCount = value; }

      }
   }
}
