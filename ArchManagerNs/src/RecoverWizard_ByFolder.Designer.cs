namespace ArchManagerNs {
    partial class RecoverWizard_ByFolder {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoverWizard_ByFolder));
            this.splitContainer_filesAndFolders = new System.Windows.Forms.SplitContainer();
            this.treeView_folders = new System.Windows.Forms.TreeView();
            this.listView_files = new System.Windows.Forms.ListView();
            this.columnHeader_filename = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_revisions = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_fileSize = new System.Windows.Forms.ColumnHeader();
            this.button_addFolder = new System.Windows.Forms.Button();
            this.button_folderAndSubFolder = new System.Windows.Forms.Button();
            this.button_AddFile = new System.Windows.Forms.Button();
            this.button_removeFileItem = new System.Windows.Forms.Button();
            this.listView_itemsToRestore = new System.Windows.Forms.ListView();
            this.columnHeader_itemType = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_revision = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_itemToRestore = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip_selectRevision = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_filesAndFolders)).BeginInit();
            this.splitContainer_filesAndFolders.Panel1.SuspendLayout();
            this.splitContainer_filesAndFolders.Panel2.SuspendLayout();
            this.splitContainer_filesAndFolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer_filesAndFolders
            // 
            this.splitContainer_filesAndFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer_filesAndFolders.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_filesAndFolders.Name = "splitContainer_filesAndFolders";
            // 
            // splitContainer_filesAndFolders.Panel1
            // 
            this.splitContainer_filesAndFolders.Panel1.Controls.Add(this.treeView_folders);
            // 
            // splitContainer_filesAndFolders.Panel2
            // 
            this.splitContainer_filesAndFolders.Panel2.Controls.Add(this.listView_files);
            this.splitContainer_filesAndFolders.Size = new System.Drawing.Size(751, 296);
            this.splitContainer_filesAndFolders.SplitterDistance = 287;
            this.splitContainer_filesAndFolders.TabIndex = 0;
            // 
            // treeView_folders
            // 
            this.treeView_folders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_folders.Location = new System.Drawing.Point(0, 0);
            this.treeView_folders.Name = "treeView_folders";
            this.treeView_folders.Size = new System.Drawing.Size(287, 296);
            this.treeView_folders.TabIndex = 0;
            this.treeView_folders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_folders_BeforeExpand);
            this.treeView_folders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_folders_AfterSelect);
            // 
            // listView_files
            // 
            this.listView_files.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_filename,
            this.columnHeader_revisions,
            this.columnHeader_fileSize});
            this.listView_files.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_files.FullRowSelect = true;
            this.listView_files.Location = new System.Drawing.Point(0, 0);
            this.listView_files.Name = "listView_files";
            this.listView_files.Size = new System.Drawing.Size(460, 296);
            this.listView_files.TabIndex = 0;
            this.listView_files.UseCompatibleStateImageBehavior = false;
            this.listView_files.View = System.Windows.Forms.View.Details;
            this.listView_files.SelectedIndexChanged += new System.EventHandler(this.listView_files_SelectedIndexChanged);
            this.listView_files.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_files_MouseClick);
            this.listView_files.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_files_MouseDoubleClick);
            // 
            // columnHeader_filename
            // 
            this.columnHeader_filename.Text = "Filename";
            this.columnHeader_filename.Width = 323;
            // 
            // columnHeader_revisions
            // 
            this.columnHeader_revisions.Text = "Revisions";
            // 
            // columnHeader_fileSize
            // 
            this.columnHeader_fileSize.Text = "File size";
            this.columnHeader_fileSize.Width = 128;
            // 
            // button_addFolder
            // 
            this.button_addFolder.Image = ((System.Drawing.Image)(resources.GetObject("button_addFolder.Image")));
            this.button_addFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_addFolder.Location = new System.Drawing.Point(3, 302);
            this.button_addFolder.Name = "button_addFolder";
            this.button_addFolder.Size = new System.Drawing.Size(133, 23);
            this.button_addFolder.TabIndex = 0;
            this.button_addFolder.Text = "Add folder";
            this.button_addFolder.UseVisualStyleBackColor = true;
            this.button_addFolder.Click += new System.EventHandler(this.button_addFolder_Click);
            // 
            // button_folderAndSubFolder
            // 
            this.button_folderAndSubFolder.Image = ((System.Drawing.Image)(resources.GetObject("button_folderAndSubFolder.Image")));
            this.button_folderAndSubFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_folderAndSubFolder.Location = new System.Drawing.Point(142, 302);
            this.button_folderAndSubFolder.Name = "button_folderAndSubFolder";
            this.button_folderAndSubFolder.Size = new System.Drawing.Size(133, 23);
            this.button_folderAndSubFolder.TabIndex = 1;
            this.button_folderAndSubFolder.Text = "Add all subfolders";
            this.button_folderAndSubFolder.UseVisualStyleBackColor = true;
            this.button_folderAndSubFolder.Click += new System.EventHandler(this.button_folderAndSubFolder_Click);
            // 
            // button_AddFile
            // 
            this.button_AddFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_AddFile.Image = ((System.Drawing.Image)(resources.GetObject("button_AddFile.Image")));
            this.button_AddFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_AddFile.Location = new System.Drawing.Point(291, 302);
            this.button_AddFile.Name = "button_AddFile";
            this.button_AddFile.Size = new System.Drawing.Size(133, 23);
            this.button_AddFile.TabIndex = 2;
            this.button_AddFile.Text = "Add file";
            this.button_AddFile.UseVisualStyleBackColor = true;
            this.button_AddFile.Click += new System.EventHandler(this.button_addFile_Click);
            // 
            // button_removeFileItem
            // 
            this.button_removeFileItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button_removeFileItem.Image = ((System.Drawing.Image)(resources.GetObject("button_removeFileItem.Image")));
            this.button_removeFileItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_removeFileItem.Location = new System.Drawing.Point(615, 302);
            this.button_removeFileItem.Name = "button_removeFileItem";
            this.button_removeFileItem.Size = new System.Drawing.Size(133, 23);
            this.button_removeFileItem.TabIndex = 3;
            this.button_removeFileItem.Text = "Remove";
            this.button_removeFileItem.UseVisualStyleBackColor = true;
            this.button_removeFileItem.Click += new System.EventHandler(this.button_removeFileItem_Click);
            // 
            // listView_itemsToRestore
            // 
            this.listView_itemsToRestore.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_itemType,
            this.columnHeader_revision,
            this.columnHeader_itemToRestore});
            this.listView_itemsToRestore.FullRowSelect = true;
            this.listView_itemsToRestore.Location = new System.Drawing.Point(0, 331);
            this.listView_itemsToRestore.Name = "listView_itemsToRestore";
            this.listView_itemsToRestore.Size = new System.Drawing.Size(751, 103);
            this.listView_itemsToRestore.TabIndex = 4;
            this.listView_itemsToRestore.UseCompatibleStateImageBehavior = false;
            this.listView_itemsToRestore.View = System.Windows.Forms.View.Details;
            this.listView_itemsToRestore.SelectedIndexChanged += new System.EventHandler(this.listView_itemsToRestore_SelectedIndexChanged);
            // 
            // columnHeader_itemType
            // 
            this.columnHeader_itemType.Text = "Type";
            this.columnHeader_itemType.Width = 91;
            // 
            // columnHeader_revision
            // 
            this.columnHeader_revision.Text = "Revision";
            this.columnHeader_revision.Width = 150;
            // 
            // columnHeader_itemToRestore
            // 
            this.columnHeader_itemToRestore.Text = "Item to recover";
            this.columnHeader_itemToRestore.Width = 643;
            // 
            // contextMenuStrip_selectRevision
            // 
            this.contextMenuStrip_selectRevision.Name = "contextMenuStrip_selectRevision";
            this.contextMenuStrip_selectRevision.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip_selectRevision.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_selectRevision_ItemClicked);
            // 
            // RecoverWizard_ByFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listView_itemsToRestore);
            this.Controls.Add(this.button_removeFileItem);
            this.Controls.Add(this.button_AddFile);
            this.Controls.Add(this.button_folderAndSubFolder);
            this.Controls.Add(this.button_addFolder);
            this.Controls.Add(this.splitContainer_filesAndFolders);
            this.Name = "RecoverWizard_ByFolder";
            this.Size = new System.Drawing.Size(751, 434);
            this.splitContainer_filesAndFolders.Panel1.ResumeLayout(false);
            this.splitContainer_filesAndFolders.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_filesAndFolders)).EndInit();
            this.splitContainer_filesAndFolders.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer_filesAndFolders;
        private System.Windows.Forms.TreeView treeView_folders;
        private System.Windows.Forms.ListView listView_files;
        private System.Windows.Forms.ColumnHeader columnHeader_filename;
        private System.Windows.Forms.ColumnHeader columnHeader_fileSize;
        private System.Windows.Forms.Button button_addFolder;
        private System.Windows.Forms.Button button_folderAndSubFolder;
        private System.Windows.Forms.Button button_AddFile;
        private System.Windows.Forms.Button button_removeFileItem;
        private System.Windows.Forms.ListView listView_itemsToRestore;
        private System.Windows.Forms.ColumnHeader columnHeader_itemType;
        private System.Windows.Forms.ColumnHeader columnHeader_itemToRestore;
        private System.Windows.Forms.ColumnHeader columnHeader_revisions;
        private System.Windows.Forms.ColumnHeader columnHeader_revision;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_selectRevision;
    }
}
