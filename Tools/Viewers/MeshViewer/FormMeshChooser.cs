using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Tools.Viewers.MeshViewer
{
    public partial class FormMeshChooser : Form
    {
        /// <summary>
        /// Gets the name of the mesh.
        /// </summary>
        public string MeshName
        {
            get {
                FileInfo fi = new FileInfo(MeshFileName);

                if (fi != null && fi.Extension.ToLower() == ".mesh")
                {
                    return fi.Name;
                }

                return null;
            }
        }
        /// <summary>
        /// Gets or sets the name of the mesh file.
        /// </summary>
        public string MeshFileName
        {
            get {
                return this.textBoxBrowser.Text;
            }
            set { 
                // Disable buttons
                buttonOpenMesh.Enabled = false;
                buttonAdd.Enabled = false;
                buttonRemove.Enabled = false;

                // Check for a valid file
                if (value != null && File.Exists(value))
                {
                    // Only mesh files
                    FileInfo fi = new FileInfo(value);
                    if (fi != null && fi.Extension.ToLower() == ".mesh")
                    {
                        // Enable open button
                        buttonOpenMesh.Enabled = true;
                        buttonAdd.Enabled = true;
                        buttonRemove.Enabled = true;

                        // Clear resource tree
                        treeResources.Nodes.Clear();
                        ResourcePaths.Clear();

                        // Add default resources
                        addAutoResources(fi.DirectoryName);
                    }
                }

                // Set browse text
                this.textBoxBrowser.Text = value;
            }
        }
        /// <summary>
        /// Resource Paths to add to the page.
        /// </summary>
        public List<ResourcePath> ResourcePaths;

        /// <summary>
        /// Creates a new mesh chooser. Equivalent to OpenFileDialog
        /// </summary>
        public FormMeshChooser()
        {
            InitializeComponent();

            ResourcePaths = new List<ResourcePath>();
            MeshFileName = null;
        }

        public FormMeshChooser(string fileName)
        {
            InitializeComponent();

            ResourcePaths = new List<ResourcePath>();
            MeshFileName = fileName;

            if (buttonOpenMesh.Enabled)
            {
                buttonBrowser.Enabled = false;
            }
        }

        /// <summary>
        /// Populates the resource tree with default files and folders.
        /// </summary>
        private void addAutoResources(string directoryPath)
        {
            // Grab parent & subdir
            DirectoryInfo dir = new DirectoryInfo(directoryPath);

            // If no parent, add the directory and exit
            if (dir.Parent == null)
            {
                addResources(dir);
                return;
            }
            else
            {
                addResources(dir.Parent);
                foreach (DirectoryInfo subdir in dir.Parent.GetDirectories())
                    addResources(subdir);
            }
        }

        /// <summary>
        /// Adds the directory and its .zip files to the resource tree.
        /// </summary>
        private void addResources(DirectoryInfo dir)
        {
            // Add directory
            string directoryPath = dir.FullName;
            ResourcePaths.Add(new ResourcePath(directoryPath, "Folder"));
            treeResources.Nodes.Add("(Folder) - " + directoryPath);

            // Add .zip files
            foreach (FileInfo file in dir.GetFiles())
            {
                string externalPath = file.FullName;

                if (file.Extension.ToLower() == ".zip")
                {
                    ResourcePaths.Add(new ResourcePath(externalPath, "ZipFile"));
                    treeResources.Nodes.Add("(ZipFile) - " + externalPath);
                }
            }
        }
        #region Events

        private void buttonBrowser_Click(object sender, EventArgs e)
        {
            // Show open dialog
            browserOpenMesh.FileName = MeshFileName;
            if (browserOpenMesh.ShowDialog() == DialogResult.OK)
            {
                // Grab mesh path and repopulate tree
                MeshFileName = browserOpenMesh.FileName;
            }
        }

        private void buttonOpenMesh_Click(object sender, EventArgs e)
        {
            // Close form for open
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonAddFolder_Click(object sender, EventArgs e)
        {
            // Show open dialog
            if (browserAddFolder.ShowDialog() == DialogResult.OK)
            {
                // Add folder
                ResourcePaths.Add(new ResourcePath(browserAddFolder.SelectedPath, "Folder"));
                treeResources.Nodes.Add("(Folder) - " + browserAddFolder.SelectedPath);
            }
        }

        private void buttonAddZipFile_Click(object sender, EventArgs e)
        {
            // Show open dialog
            if (browserAddZipFile.ShowDialog() == DialogResult.OK)
            {
                // Add zip file
                ResourcePaths.Add(new ResourcePath(browserAddZipFile.FileName, "ZipFile"));
                treeResources.Nodes.Add("(ZipFile) - " + browserAddZipFile.FileName);
            }
        }

        private void buttonRemoveSelected_Click(object sender, EventArgs e)
        {
            if (treeResources.SelectedNode != null)
            {
                int index = treeResources.SelectedNode.Index;

                // Remove resource
                ResourcePaths.RemoveAt(index);
                treeResources.Nodes.RemoveAt(index);
            }
        }

        private void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            // Clear everything
            ResourcePaths.Clear();
            treeResources.Nodes.Clear();
        }

        #endregion
    }
}
