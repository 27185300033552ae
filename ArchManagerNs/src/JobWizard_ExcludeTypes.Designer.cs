using ArchManagerNs.Resources;

namespace ArchManagerNs {
    public partial class JobWizard_ExcludeTypes {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_fileGroupsAvailable;
        private System.Windows.Forms.ListView listView_fileGroupsAvailable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView listView_fileGroups;
        private System.Windows.Forms.ColumnHeader columnHeader_groupName;
        private System.Windows.Forms.ColumnHeader columnHeader_fileTypes;
        private System.Windows.Forms.Label label_fileGroups;
        private System.Windows.Forms.Button button_removeFileTypeFromList;
        private System.Windows.Forms.Button button_addFileTypeToList;
        private System.Windows.Forms.LinkLabel linkLabel_createFileGroup;
        private System.Windows.Forms.LinkLabel linkLabel_editGroup;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobWizard_ExcludeTypes));
            this.label_fileGroupsAvailable = new System.Windows.Forms.Label();
            this.listView_fileGroupsAvailable = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.listView_fileGroups = new System.Windows.Forms.ListView();
            this.columnHeader_groupName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader_fileTypes = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label_fileGroups = new System.Windows.Forms.Label();
            this.button_removeFileTypeFromList = new System.Windows.Forms.Button();
            this.button_addFileTypeToList = new System.Windows.Forms.Button();
            this.linkLabel_createFileGroup = new System.Windows.Forms.LinkLabel();
            this.linkLabel_editGroup = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label_fileGroupsAvailable
            // 
            this.label_fileGroupsAvailable.AutoSize = true;
            this.label_fileGroupsAvailable.Location = new System.Drawing.Point(11, 130);
            this.label_fileGroupsAvailable.Name = "label_fileGroupsAvailable";
            this.label_fileGroupsAvailable.Size = new System.Drawing.Size(101, 13);
            this.label_fileGroupsAvailable.TabIndex = 4;
            this.label_fileGroupsAvailable.Text = "Available file groups";
            // 
            // listView_fileGroupsAvailable
            // 
            this.listView_fileGroupsAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView_fileGroupsAvailable.FullRowSelect = true;
            this.listView_fileGroupsAvailable.Location = new System.Drawing.Point(14, 147);
            this.listView_fileGroupsAvailable.Name = "listView_fileGroupsAvailable";
            this.listView_fileGroupsAvailable.Size = new System.Drawing.Size(546, 80);
            this.listView_fileGroupsAvailable.TabIndex = 5;
            this.listView_fileGroupsAvailable.UseCompatibleStateImageBehavior = false;
            this.listView_fileGroupsAvailable.View = System.Windows.Forms.View.Details;
            this.listView_fileGroupsAvailable.SelectedIndexChanged += new System.EventHandler(this.listView_fileGroupsAvailable_SelectedIndexChanged);
            this.listView_fileGroupsAvailable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_fileGroupsAvailable_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Group";
            this.columnHeader1.Width = 135;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "File types";
            // 
            // listView_fileGroups
            // 
            this.listView_fileGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_groupName,
            this.columnHeader_fileTypes});
            this.listView_fileGroups.FullRowSelect = true;
            this.listView_fileGroups.Location = new System.Drawing.Point(14, 32);
            this.listView_fileGroups.Name = "listView_fileGroups";
            this.listView_fileGroups.Size = new System.Drawing.Size(546, 80);
            this.listView_fileGroups.TabIndex = 1;
            this.listView_fileGroups.UseCompatibleStateImageBehavior = false;
            this.listView_fileGroups.View = System.Windows.Forms.View.Details;
            this.listView_fileGroups.SelectedIndexChanged += new System.EventHandler(this.listView_fileGroups_SelectedIndexChanged);
            this.listView_fileGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_fileGroups_MouseDoubleClick);
            // 
            // columnHeader_groupName
            // 
            this.columnHeader_groupName.Text = "Group";
            this.columnHeader_groupName.Width = 135;
            // 
            // columnHeader_fileTypes
            // 
            this.columnHeader_fileTypes.Text = "File types";
            // 
            // label_fileGroups
            // 
            this.label_fileGroups.AutoSize = true;
            this.label_fileGroups.Location = new System.Drawing.Point(11, 16);
            this.label_fileGroups.Name = "label_fileGroups";
            this.label_fileGroups.Size = new System.Drawing.Size(86, 13);
            this.label_fileGroups.TabIndex = 0;
            this.label_fileGroups.Text = "Excluded groups";
            // 
            // button_removeFileTypeFromList
            // 
            this.button_removeFileTypeFromList.Image = ((System.Drawing.Image)(resources.GetObject("button_removeFileTypeFromList.Image")));
            this.button_removeFileTypeFromList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_removeFileTypeFromList.Location = new System.Drawing.Point(352, 118);
            this.button_removeFileTypeFromList.Name = "button_removeFileTypeFromList";
            this.button_removeFileTypeFromList.Size = new System.Drawing.Size(101, 23);
            this.button_removeFileTypeFromList.TabIndex = 2;
            this.button_removeFileTypeFromList.Text = "Remove";
            this.button_removeFileTypeFromList.UseVisualStyleBackColor = true;
            this.button_removeFileTypeFromList.Click += new System.EventHandler(this.button_removeFileTypeFromList_Click);
            // 
            // button_addFileTypeToList
            // 
            this.button_addFileTypeToList.Image = ((System.Drawing.Image)(resources.GetObject("button_addFileTypeToList.Image")));
            this.button_addFileTypeToList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_addFileTypeToList.Location = new System.Drawing.Point(459, 118);
            this.button_addFileTypeToList.Name = "button_addFileTypeToList";
            this.button_addFileTypeToList.Size = new System.Drawing.Size(101, 23);
            this.button_addFileTypeToList.TabIndex = 3;
            this.button_addFileTypeToList.Text = "Add";
            this.button_addFileTypeToList.UseVisualStyleBackColor = true;
            this.button_addFileTypeToList.Click += new System.EventHandler(this.button_addFileTypeToList_Click);
            // 
            // linkLabel_createFileGroup
            // 
            this.linkLabel_createFileGroup.AutoSize = true;
            this.linkLabel_createFileGroup.Location = new System.Drawing.Point(116, 232);
            this.linkLabel_createFileGroup.Name = "linkLabel_createFileGroup";
            this.linkLabel_createFileGroup.Size = new System.Drawing.Size(107, 13);
            this.linkLabel_createFileGroup.TabIndex = 7;
            this.linkLabel_createFileGroup.TabStop = true;
            this.linkLabel_createFileGroup.Text = "Create new file group";
            this.linkLabel_createFileGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_createFileGroup_LinkClicked);
            // 
            // linkLabel_editGroup
            // 
            this.linkLabel_editGroup.AutoSize = true;
            this.linkLabel_editGroup.Location = new System.Drawing.Point(11, 232);
            this.linkLabel_editGroup.Name = "linkLabel_editGroup";
            this.linkLabel_editGroup.Size = new System.Drawing.Size(71, 13);
            this.linkLabel_editGroup.TabIndex = 6;
            this.linkLabel_editGroup.TabStop = true;
            this.linkLabel_editGroup.Text = "Edit file group";
            this.linkLabel_editGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_editGroup_LinkClicked);
            // 
            // JobWizard_ExcludeTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.linkLabel_createFileGroup);
            this.Controls.Add(this.linkLabel_editGroup);
            this.Controls.Add(this.label_fileGroupsAvailable);
            this.Controls.Add(this.listView_fileGroupsAvailable);
            this.Controls.Add(this.listView_fileGroups);
            this.Controls.Add(this.label_fileGroups);
            this.Controls.Add(this.button_removeFileTypeFromList);
            this.Controls.Add(this.button_addFileTypeToList);
            this.Name = "JobWizard_ExcludeTypes";
            this.Size = new System.Drawing.Size(580, 250);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
