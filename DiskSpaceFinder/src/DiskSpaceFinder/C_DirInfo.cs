/*
 * Tree node for one scanned folder, holding children keyed by name in SubDir and extension entries
 * keyed by lower-case extension in FileTypes. The scanner fills in the totals as it returns up the
 * tree, so Size, FoldersCount and FilesCount cover the whole subtree, not just the folder's own
 * contents.
 */
namespace DiskSpaceFinder
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class C_DirInfo
    {
        private System.Collections.Generic.SortedList<string, C_DirInfo> _subDir = new System.Collections.Generic.SortedList<string, C_DirInfo>();
        private System.Collections.Generic.SortedList<string, C_FileTypeInfo> _fileTypes = new System.Collections.Generic.SortedList<string, C_FileTypeInfo>();
        private string _name = null;
        private long _size = 0;
        private long _foldersCount = 0;
        private long _filesCount = 0;
        private long _subSize = 0;
        private long _subFoldersCount = 0;
        private long _subFilesCount = 0;

        private DateTime _date = DateTime.Now;
        private C_DirInfo _parent = null;

        /// <summary>
        /// Name starts as the short folder name and Date as the folder's creation time; the parent
        /// link is what FullPath walks.
        /// </summary>
        public C_DirInfo(C_DirInfo parent, DirectoryInfo dirInfo) {
            _parent = parent;
            _name = dirInfo.Name;
            _date = dirInfo.CreationTime;
        }

        public string Name {
            get { return _name; }
            set { _name = value; }
        }
        public C_DirInfo Parent {
            get { return _parent; }
            set { _parent = value; }
        }

       public long Size {
         get { return _size; }
         set { _size = value; }
      }

      public long FoldersCount {
         get { return _foldersCount; }
         set { _foldersCount = value; }
      }


      public long FilesCount {
         get { return _filesCount; }
         set { _filesCount = value; }
      }

      public long SubSize {
         get { return _subSize; }
         set { _subSize = value; }
      }

      public long SubFoldersCount {
         get { return _subFoldersCount; }
         set { _subFoldersCount = value; }
      }

      public long SubFilesCount {
         get { return _subFilesCount; }
         set { _subFilesCount = value; }
      }

      public DateTime Date {
         get { return _date; }
         set { _date = value; }
      }

      public SortedList<string, C_DirInfo> SubDir {
         get { return _subDir; }
         set { _subDir = value; }
      }

      public SortedList<string, C_FileTypeInfo> FileTypes {
         get { return _fileTypes; }
         set { _fileTypes = value; }
      }

      /// <summary>
      /// Joins names from this node up to the root with the directory separator; with a root named D:\Data, a
      /// child Photos and a grandchild 2019, the grandchild gives D:\Data\Photos\2019. The result
      /// is absolute only when the root's Name was set to a full path.
      /// </summary>
      public string FullPath {
            get {
                string result = _name;
                C_DirInfo d = this;
                while (d.Parent != null) { 
                     result = d.Parent.Name + Path.DirectorySeparatorChar + result;
                    d = d.Parent;
                }
                return result;
            }
      }

    } 
}
