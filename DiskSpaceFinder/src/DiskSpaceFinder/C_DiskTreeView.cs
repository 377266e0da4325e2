/*
 * Shows a folder tree that fills in subfolders on demand. AddRoot makes a single root node and
 * loads two levels below it, and each expansion reloads the expanded node through AddPath so that
 * its children gain children of their own. Every node's Tag holds its DirectoryInfo, which the
 * select and expand handlers copy into _selectedDir and pass on through OnSelectDir. SetPath walks
 * a full path part by part: it builds the root, then matches and expands each child in turn.
 * Folders that cannot be read are skipped silently and leave their branches empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DiskSpaceFinder
{
    public partial class C_DiskTreeView : TreeView
    {
        /// <summary>
        /// Filter passed to AddPath when a node is expanded; null lists every subfolder.
        /// </summary>
        private string searchPatern = null;
        private string _root = null;
        /// <summary>
        /// Taken from the Tag of the last selected or expanded node, so it can point at an expanded
        /// folder that is not the selected one.
        /// </summary>
        private DirectoryInfo _selectedDir = null;

        /// <summary>
        /// Occurs when a directory is selected
        /// </summary>
        public event TreeViewEventHandler OnSelectDir = null;

        /// <summary>
        /// Gets the directory of the selected node
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DirectoryInfo SelectedDir
        {
            get { return _selectedDir; }
        }

        /// <summary>
        /// Gets or sets the root directory of the tree view
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Root
        {
            get { return _root; }
            set
            {
                // Assigning rebuilds the whole tree. A null value is stored but leaves the current
                // nodes in place, since AddRoot ignores null.
                _root = value;
                AddRoot(_root);
            }
        }

        /// <summary>
        /// Initializes a new instance of this class
        /// </summary>
        public C_DiskTreeView() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of this class
        /// </summary>
        public C_DiskTreeView(System.ComponentModel.IContainer container) : base()
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Add a root directory to the tree view control
        /// </summary>
        /// <param name="path">Path of the root directory</param>
        public void AddRoot(string path)
        {
            if (path != null) 
            {
                try
                {
                    Nodes.Clear();
                    // Trailing separators are dropped for the node text, and one is added back
                    // for the DirectoryInfo because a bare drive such as C: would mean that
                    // drive's current folder. For example, C:\ gives the text C: and the directory
                    // C:\.
                    path = path.TrimEnd(new char[] { Path.DirectorySeparatorChar });
                    TreeNode node = new TreeNode(path);
                    DirectoryInfo directoryInfo = new DirectoryInfo(path + Path.DirectorySeparatorChar);
                    node.Tag = directoryInfo;
                    Nodes.Add(node);
                    // Selecting the new root raises AfterSelect, which sets _selectedDir and fires
                    // OnSelectDir before the subfolders are loaded.
                    SelectedNode = node;
                    AddPath(SelectedNode, directoryInfo, null);
                }
                catch
                {
                   
                }
            }
        }

        /// <summary>
        /// Add path to tree view control
        /// </summary>
        /// <param name="node">Parent node</param>
        /// <param name="root">Corresponding directory of the parent node</param>
        /// <param name="searchPatern">Search patern used to filter files and directories</param>
        public void AddPath(TreeNode node, DirectoryInfo root, string searchPatern)
        {
            DirectoryInfo[] di = null;

            try
            {
                if (Directory.Exists(root.FullName))
                {
                    // Children are cleared first, so expanding the same node again rebuilds its
                    // list instead of adding duplicates.
                    node.Nodes.Clear();

                    if (searchPatern != null)
                        di = root.GetDirectories(searchPatern);
                    else
                        di = root.GetDirectories();

                    foreach (DirectoryInfo item in di)
                    {
                        TreeNode childNode = new TreeNode(item.Name, 0, 0);
                        childNode.Tag = item;
                        node.Nodes.Add(childNode);

                        // Each child gets its own subfolders one level ahead, so the tree shows an
                        // expand sign only on folders that have any. A child whose subfolders
                        // cannot be read simply gets none.
                        DirectoryInfo[] subDirs = null;
                        try
                        {
                            if (searchPatern != null)
                                subDirs = item.GetDirectories(searchPatern);
                            else
                                subDirs = item.GetDirectories();

                            foreach (DirectoryInfo subDir in subDirs)
                            {
                                TreeNode tn = new TreeNode(subDir.Name, 0, 0);
                                tn.Tag = subDir;
                                childNode.Nodes.Add(tn);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Occurs when a node is selected
        /// </summary>
        private void C_DiskTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node whose Tag is not a DirectoryInfo sets _selectedDir to null.
            _selectedDir = e.Node.Tag as DirectoryInfo;

            if (OnSelectDir != null)
            {
                OnSelectDir(sender, e);
            }
        }

        /// <summary>
        /// Occurs after expanding a node
        /// </summary>
        private void C_DiskTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            DirectoryInfo directoryInfo = e.Node.Tag as DirectoryInfo;
            _selectedDir = directoryInfo;
            if (directoryInfo != null)
            {
                // Reloading on expand replaces the node's children and loads their grandchildren
                // one level ahead.
                AddPath(e.Node, directoryInfo, searchPatern);
            }
        }

        /// <summary>
        /// Set path relative to root path
        /// </summary>
        public TreeNode SetPath(string path)
        {
            TreeNode node = null;
            try
            {
                SuspendLayout();
                // The path is split on directory separators and rebuilt step by step. For C:\Data\Logs the
                // parts are C:, Data and Logs, which build C:, then C:\Data, then C:\Data\Logs. A
                // null path throws here, and the method returns null.
                string[] parts = path.Split(new char[] { Path.DirectorySeparatorChar });
                bool first = true;
                string str = null;
                foreach (string part in parts)
                {
                    try
                    {
                        if (!first)
                            str += Path.DirectorySeparatorChar;
                        str += part;

                        if (first)
                        {
                            AddRoot(str);
                            node = TopNode;
                        }
                        else
                        {
                            if (node != null)
                            {
                                foreach (TreeNode childNode in node.Nodes)
                                {																			
                                    // FullPath joins node texts with the tree's directory
                                    // separator, so a child matches when it equals the rebuilt
                                    // path. If no child matches, node stays at the parent.
                                    if (childNode.FullPath == str)
                                    {
                                        node = childNode;
                                        if (OnSelectDir != null)
                                        {
                                            // Subscribers are told with the action Expand before
                                            // the node is selected. The selection itself then
                                            // raises AfterSelect, and OnSelectDir again.
                                            OnSelectDir(this, new TreeViewEventArgs(node, TreeViewAction.Expand));
                                        }
                                        SelectedNode = node;
                                        break;
                                    }
                                }

                                // The node's own folder is reloaded, which is still the parent's
                                // when no child matched.
                                DirectoryInfo directoryInfo = node.Tag as DirectoryInfo;
                                AddPath(node, directoryInfo, searchPatern);
                            }
                        }

                        // Expanding raises AfterExpand, which reloads this node once more.
                        if (node != null)
                          node.Expand();

                        first = false;
                    }
                    catch { }
                }
              }
            catch
            {
            }
            finally
            {
              // This sits in finally so that layout always resumes, even when a step fails.
              ResumeLayout(true);
            }

            return node;
        }
    }
}
