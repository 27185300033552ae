namespace ArchManagerNs {
    partial class RecoverWizard_ByFilename {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoverWizard_ByFilename));
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox_fileName = new System.Windows.Forms.TextBox();
            this.label_fileName = new System.Windows.Forms.Label();
            this.listView_files = new System.Windows.Forms.ListView();
            this.columnHeader_revisions = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_fileSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_filename = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_foldername = new System.Windows.Forms.ColumnHeader();
            this.button_removeFile = new System.Windows.Forms.Button();
            this.button_AddFile = new System.Windows.Forms.Button();
            this.listView_itemsToRestore = new System.Windows.Forms.ListView();
            this.columnHeader_revision = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_itemToRestore = new System.Windows.Forms.ColumnHeader();
            this.timer_textInput = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip_selectRevision = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 0;
            // 
            // textBox_fileName
            // 
            this.textBox_fileName.Location = new System.Drawing.Point(117, 19);
            this.textBox_fileName.Name = "textBox_fileName";
            this.textBox_fileName.Size = new System.Drawing.Size(610, 20);
            this.textBox_fileName.TabIndex = 1;
            this.textBox_fileName.TextChanged += new System.EventHandler(this.textBox_fileName_TextChanged);
            // 
            // label_fileName
            // 
            this.label_fileName.AutoSize = true;
            this.label_fileName.Location = new System.Drawing.Point(12, 22);
            this.label_fileName.Name = "label_fileName";
            this.label_fileName.Size = new System.Drawing.Size(99, 13);
            this.label_fileName.TabIndex = 0;
            this.label_fileName.Text = "File name to search";
            // 
            // listView_files
            // 
            this.listView_files.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_revisions,
            this.columnHeader_fileSize,
            this.columnHeader_filename,
            this.columnHeader_foldername});
            this.listView_files.FullRowSelect = true;
            this.listView_files.Location = new System.Drawing.Point(0, 58);
            this.listView_files.Name = "listView_files";
            this.listView_files.Size = new System.Drawing.Size(751, 236);
            this.listView_files.TabIndex = 3;
            this.listView_files.UseCompatibleStateImageBehavior = false;
            this.listView_files.View = System.Windows.Forms.View.Details;
            this.listView_files.SelectedIndexChanged += new System.EventHandler(this.listView_files_SelectedIndexChanged);
            this.listView_files.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_files_MouseClick);
            this.listView_files.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_files_MouseDoubleClick);
            // 
            // columnHeader_revisions
            // 
            this.columnHeader_revisions.Text = "Revisions";
            // 
            // columnHeader_fileSize
            // 
            this.columnHeader_fileSize.Text = "File size";
            this.columnHeader_fileSize.Width = 73;
            // 
            // columnHeader_filename
            // 
            this.columnHeader_filename.Text = "Filename";
            this.columnHeader_filename.Width = 212;
            // 
            // columnHeader_foldername
            // 
            this.columnHeader_foldername.Text = "Foldername";
            this.columnHeader_foldername.Width = 386;
            // 
            // button_removeFile
            // 
            this.button_removeFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_removeFile.Image = ((System.Drawing.Image)(resources.GetObject("button_removeFile.Image")));
            this.button_removeFile.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_removeFile.Location = new System.Drawing.Point(465, 300);
            this.button_removeFile.Name = "button_removeFile";
            this.button_removeFile.Size = new System.Drawing.Size(133, 23);
            this.button_removeFile.TabIndex = 5;
            this.button_removeFile.Text = "Remove";
            this.button_removeFile.UseVisualStyleBackColor = true;
            this.button_removeFile.Click += new System.EventHandler(this.button_removeFile_Click);
            // 
            // button_AddFile
            // 
            this.button_AddFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_AddFile.Image = ((System.Drawing.Image)(resources.GetObject("button_AddFile.Image")));
            this.button_AddFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_AddFile.Location = new System.Drawing.Point(141, 300);
            this.button_AddFile.Name = "button_AddFile";
            this.button_AddFile.Size = new System.Drawing.Size(133, 23);
            this.button_AddFile.TabIndex = 4;
            this.button_AddFile.Text = "Add file";
            this.button_AddFile.UseVisualStyleBackColor = true;
            this.button_AddFile.Click += new System.EventHandler(this.button_AddFile_Click);
            // 
            // listView_itemsToRestore
            // 
            this.listView_itemsToRestore.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_revision,
            this.columnHeader_itemToRestore});
            this.listView_itemsToRestore.FullRowSelect = true;
            this.listView_itemsToRestore.Location = new System.Drawing.Point(0, 329);
            this.listView_itemsToRestore.Name = "listView_itemsToRestore";
            this.listView_itemsToRestore.Size = new System.Drawing.Size(751, 91);
            this.listView_itemsToRestore.TabIndex = 6;
            this.listView_itemsToRestore.UseCompatibleStateImageBehavior = false;
            this.listView_itemsToRestore.View = System.Windows.Forms.View.Details;
            this.listView_itemsToRestore.SelectedIndexChanged += new System.EventHandler(this.listView_itemsToRestore_SelectedIndexChanged);
            this.listView_itemsToRestore.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_itemsToRestore_MouseDoubleClick);
            // 
            // columnHeader_revision
            // 
            this.columnHeader_revision.Text = "Revision";
            this.columnHeader_revision.Width = 150;
            // 
            // columnHeader_itemToRestore
            // 
            this.columnHeader_itemToRestore.Text = "Item to recover";
            this.columnHeader_itemToRestore.Width = 400;
            // 
            // timer_textInput
            // 
            this.timer_textInput.Interval = 200;
            this.timer_textInput.Tick += new System.EventHandler(this.timer_textInput_Tick);
            // 
            // contextMenuStrip_selectRevision
            // 
            this.contextMenuStrip_selectRevision.Name = "contextMenuStrip_selectRevision";
            this.contextMenuStrip_selectRevision.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip_selectRevision.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_selectRevision_ItemClicked);
            // 
            // RecoverWizard_ByFilename
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.button_removeFile);
            this.Controls.Add(this.listView_itemsToRestore);
            this.Controls.Add(this.button_AddFile);
            this.Controls.Add(this.listView_files);
            this.Controls.Add(this.label_fileName);
            this.Controls.Add(this.textBox_fileName);
            this.Name = "RecoverWizard_ByFilename";
            this.Size = new System.Drawing.Size(751, 434);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox_fileName;
        private System.Windows.Forms.Label label_fileName;
        private System.Windows.Forms.ListView listView_files;
        private System.Windows.Forms.ColumnHeader columnHeader_filename;
        private System.Windows.Forms.ColumnHeader columnHeader_revisions;
        private System.Windows.Forms.ColumnHeader columnHeader_fileSize;
        private System.Windows.Forms.Button button_removeFile;
        private System.Windows.Forms.Button button_AddFile;
        private System.Windows.Forms.ListView listView_itemsToRestore;
        private System.Windows.Forms.ColumnHeader columnHeader_revision;
        private System.Windows.Forms.ColumnHeader columnHeader_itemToRestore;
        private System.Windows.Forms.Timer timer_textInput;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_selectRevision;
        private System.Windows.Forms.ColumnHeader columnHeader_foldername;
    }
}
