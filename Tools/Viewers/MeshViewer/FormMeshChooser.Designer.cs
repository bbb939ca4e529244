namespace Tools.Viewers.MeshViewer
{
    partial class FormMeshChooser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel panelForm;
        private System.Windows.Forms.TableLayoutPanel panelBrowser;
        private System.Windows.Forms.TextBox textBoxBrowser;
        private System.Windows.Forms.Button buttonBrowser;
        private System.Windows.Forms.Label labelBrowse;
        private System.Windows.Forms.TreeView treeResources;
        private System.Windows.Forms.ToolStrip toolStripResources;
        private System.Windows.Forms.Button buttonOpenMesh;
        private System.Windows.Forms.FolderBrowserDialog browserAddFolder;
        private System.Windows.Forms.OpenFileDialog browserOpenMesh;
        private System.Windows.Forms.OpenFileDialog browserAddZipFile;
        private System.Windows.Forms.ToolStripLabel labelResources;
        private System.Windows.Forms.ToolStripSplitButton buttonAdd;
        private System.Windows.Forms.ToolStripMenuItem buttonAddFolder;
        private System.Windows.Forms.ToolStripMenuItem buttonAddZipFile;
        private System.Windows.Forms.ToolStripSplitButton buttonRemove;
        private System.Windows.Forms.ToolStripMenuItem buttonRemoveSelected;
        private System.Windows.Forms.ToolStripMenuItem buttonRemoveAll;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeshChooser));
            this.panelForm = new System.Windows.Forms.TableLayoutPanel();
            this.panelBrowser = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxBrowser = new System.Windows.Forms.TextBox();
            this.labelBrowse = new System.Windows.Forms.Label();
            this.treeResources = new System.Windows.Forms.TreeView();
            this.toolStripResources = new System.Windows.Forms.ToolStrip();
            this.labelResources = new System.Windows.Forms.ToolStripLabel();
            this.browserAddFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.browserOpenMesh = new System.Windows.Forms.OpenFileDialog();
            this.browserAddZipFile = new System.Windows.Forms.OpenFileDialog();
            this.buttonBrowser = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.buttonAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonAddZipFile = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonRemove = new System.Windows.Forms.ToolStripSplitButton();
            this.buttonRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonOpenMesh = new System.Windows.Forms.Button();
            this.panelForm.SuspendLayout();
            this.panelBrowser.SuspendLayout();
            this.toolStripResources.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelForm
            // 
            this.panelForm.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.panelForm.ColumnCount = 1;
            this.panelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelForm.Controls.Add(this.panelBrowser, 0, 0);
            this.panelForm.Controls.Add(this.treeResources, 0, 2);
            this.panelForm.Controls.Add(this.toolStripResources, 0, 1);
            this.panelForm.Controls.Add(this.buttonOpenMesh, 0, 3);
            this.panelForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForm.Location = new System.Drawing.Point(0, 0);
            this.panelForm.Name = "panelForm";
            this.panelForm.RowCount = 4;
            this.panelForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.panelForm.Size = new System.Drawing.Size(556, 368);
            this.panelForm.TabIndex = 0;
            // 
            // panelBrowser
            // 
            this.panelBrowser.ColumnCount = 3;
            this.panelBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.panelBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelBrowser.Controls.Add(this.textBoxBrowser, 1, 0);
            this.panelBrowser.Controls.Add(this.buttonBrowser, 2, 0);
            this.panelBrowser.Controls.Add(this.labelBrowse, 0, 0);
            this.panelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBrowser.Location = new System.Drawing.Point(2, 2);
            this.panelBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.panelBrowser.Name = "panelBrowser";
            this.panelBrowser.RowCount = 1;
            this.panelBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelBrowser.Size = new System.Drawing.Size(552, 28);
            this.panelBrowser.TabIndex = 0;
            // 
            // textBoxBrowser
            // 
            this.textBoxBrowser.BackColor = System.Drawing.Color.White;
            this.textBoxBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBrowser.Location = new System.Drawing.Point(58, 4);
            this.textBoxBrowser.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBrowser.Name = "textBoxBrowser";
            this.textBoxBrowser.ReadOnly = true;
            this.textBoxBrowser.Size = new System.Drawing.Size(462, 20);
            this.textBoxBrowser.TabIndex = 0;
            // 
            // labelBrowse
            // 
            this.labelBrowse.AutoSize = true;
            this.labelBrowse.BackColor = System.Drawing.Color.Transparent;
            this.labelBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBrowse.Location = new System.Drawing.Point(3, 0);
            this.labelBrowse.Name = "labelBrowse";
            this.labelBrowse.Size = new System.Drawing.Size(48, 28);
            this.labelBrowse.TabIndex = 2;
            this.labelBrowse.Text = "Browse";
            this.labelBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // treeResources
            // 
            this.treeResources.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeResources.Location = new System.Drawing.Point(8, 64);
            this.treeResources.Margin = new System.Windows.Forms.Padding(6);
            this.treeResources.Name = "treeResources";
            this.treeResources.ShowLines = false;
            this.treeResources.ShowPlusMinus = false;
            this.treeResources.ShowRootLines = false;
            this.treeResources.Size = new System.Drawing.Size(540, 240);
            this.treeResources.TabIndex = 1;
            // 
            // toolStripResources
            // 
            this.toolStripResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripResources.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripResources.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelResources,
            this.buttonRemove,
            this.buttonAdd});
            this.toolStripResources.Location = new System.Drawing.Point(2, 32);
            this.toolStripResources.Name = "toolStripResources";
            this.toolStripResources.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripResources.Size = new System.Drawing.Size(552, 24);
            this.toolStripResources.TabIndex = 3;
            this.toolStripResources.Text = "toolStripResources";
            // 
            // labelResources
            // 
            this.labelResources.Name = "labelResources";
            this.labelResources.Size = new System.Drawing.Size(60, 21);
            this.labelResources.Text = "Resources";
            // 
            // browserOpenMesh
            // 
            this.browserOpenMesh.FileName = "*.mesh";
            this.browserOpenMesh.Filter = "Mesh Files|*.mesh";
            // 
            // browserAddZipFile
            // 
            this.browserAddZipFile.FileName = "*.*";
            this.browserAddZipFile.Filter = "Zip Files|*.zip";
            // 
            // buttonBrowser
            // 
            this.buttonBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.buttonBrowser.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_find;
            this.buttonBrowser.Location = new System.Drawing.Point(524, 0);
            this.buttonBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.buttonBrowser.Name = "buttonBrowser";
            this.buttonBrowser.Size = new System.Drawing.Size(28, 28);
            this.buttonBrowser.TabIndex = 1;
            this.buttonBrowser.UseVisualStyleBackColor = true;
            this.buttonBrowser.Click += new System.EventHandler(this.buttonBrowser_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonAddFolder,
            this.buttonAddZipFile});
            this.buttonAdd.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_add;
            this.buttonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(61, 21);
            this.buttonAdd.Text = "Add";
            // 
            // buttonAddFolder
            // 
            this.buttonAddFolder.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_folder;
            this.buttonAddFolder.Name = "buttonAddFolder";
            this.buttonAddFolder.Size = new System.Drawing.Size(152, 22);
            this.buttonAddFolder.Text = "Add Folder...";
            this.buttonAddFolder.Click += new System.EventHandler(this.buttonAddFolder_Click);
            // 
            // buttonAddZipFile
            // 
            this.buttonAddZipFile.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_zip;
            this.buttonAddZipFile.Name = "buttonAddZipFile";
            this.buttonAddZipFile.Size = new System.Drawing.Size(152, 22);
            this.buttonAddZipFile.Text = "Add ZipFile...";
            this.buttonAddZipFile.Click += new System.EventHandler(this.buttonAddZipFile_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonRemove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonRemoveSelected,
            this.buttonRemoveAll});
            this.buttonRemove.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_remove;
            this.buttonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(82, 21);
            this.buttonRemove.Text = "Remove";
            // 
            // buttonRemoveSelected
            // 
            this.buttonRemoveSelected.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_remove;
            this.buttonRemoveSelected.Name = "buttonRemoveSelected";
            this.buttonRemoveSelected.Size = new System.Drawing.Size(164, 22);
            this.buttonRemoveSelected.Text = "Remove Selected";
            this.buttonRemoveSelected.Click += new System.EventHandler(this.buttonRemoveSelected_Click);
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_remove;
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new System.Drawing.Size(164, 22);
            this.buttonRemoveAll.Text = "Remove All";
            this.buttonRemoveAll.Click += new System.EventHandler(this.buttonRemoveAll_Click);
            // 
            // buttonOpenMesh
            // 
            this.buttonOpenMesh.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOpenMesh.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonOpenMesh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.buttonOpenMesh.Image = global::Tools.Viewers.MeshViewer.Properties.Resources.icon_apply;
            this.buttonOpenMesh.Location = new System.Drawing.Point(451, 316);
            this.buttonOpenMesh.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOpenMesh.Name = "buttonOpenMesh";
            this.buttonOpenMesh.Size = new System.Drawing.Size(99, 46);
            this.buttonOpenMesh.TabIndex = 4;
            this.buttonOpenMesh.Text = "Open";
            this.buttonOpenMesh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOpenMesh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOpenMesh.UseVisualStyleBackColor = true;
            this.buttonOpenMesh.Click += new System.EventHandler(this.buttonOpenMesh_Click);
            // 
            // FormMeshChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 368);
            this.Controls.Add(this.panelForm);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MeshChooserForm";
            this.Text = "Open a Mesh File";
            this.panelForm.ResumeLayout(false);
            this.panelForm.PerformLayout();
            this.panelBrowser.ResumeLayout(false);
            this.panelBrowser.PerformLayout();
            this.toolStripResources.ResumeLayout(false);
            this.toolStripResources.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
