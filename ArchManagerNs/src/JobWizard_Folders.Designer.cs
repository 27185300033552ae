namespace ArchManagerNs
{
    partial class JobWizard_Folders
    {
       /// <summary> 
       /// Required designer variable.
       /// </summary>
       private System.ComponentModel.IContainer components = null;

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

       #region Component Designer generated code

       /// <summary> 
       /// Required method for Designer support - do not modify 
       /// the contents of this method with the code editor.
       /// </summary>
       private void InitializeComponent()
       {
          this.listBox_folderList = new System.Windows.Forms.ListBox();
          this.label_selectFolders = new System.Windows.Forms.Label();
          this.button_browseFolders = new System.Windows.Forms.Button();
          this.button_removeFolder = new System.Windows.Forms.Button();
          this.SuspendLayout();
          // 
          // listBox_folderList
          // 
          this.listBox_folderList.FormattingEnabled = true;
          this.listBox_folderList.Location = new System.Drawing.Point(25, 38);
          this.listBox_folderList.Name = "listBox_folderList";
          this.listBox_folderList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
          this.listBox_folderList.Size = new System.Drawing.Size(529, 147);
          this.listBox_folderList.TabIndex = 1;
          this.listBox_folderList.SelectedIndexChanged += new System.EventHandler(this.listBox_folderList_SelectedIndexChanged);
          // 
          // label_selectFolders
          // 
          this.label_selectFolders.AutoSize = true;
          this.label_selectFolders.Location = new System.Drawing.Point(22, 21);
          this.label_selectFolders.Name = "label_selectFolders";
          this.label_selectFolders.Size = new System.Drawing.Size(160, 13);
          this.label_selectFolders.TabIndex = 0;
          this.label_selectFolders.Text = "Select the folders to be archived";
          this.label_selectFolders.Click += new System.EventHandler(this.label_selectFolders_Click);
          // 
          // button_browseFolders
          // 
          this.button_browseFolders.Location = new System.Drawing.Point(479, 191);
          this.button_browseFolders.Name = "button_browseFolders";
          this.button_browseFolders.Size = new System.Drawing.Size(75, 23);
          this.button_browseFolders.TabIndex = 3;
          this.button_browseFolders.Text = "Browse";
          this.button_browseFolders.UseVisualStyleBackColor = true;
          this.button_browseFolders.Click += new System.EventHandler(this.button_browseFolders_Click);
          // 
          // button_removeFolder
          // 
          this.button_removeFolder.Location = new System.Drawing.Point(398, 191);
          this.button_removeFolder.Name = "button_removeFolder";
          this.button_removeFolder.Size = new System.Drawing.Size(75, 23);
          this.button_removeFolder.TabIndex = 2;
          this.button_removeFolder.Text = "Remove";
          this.button_removeFolder.UseVisualStyleBackColor = true;
          this.button_removeFolder.Click += new System.EventHandler(this.button_removeFolder_Click);
          // 
          // JobWizard_Folders
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.Controls.Add(this.button_removeFolder);
          this.Controls.Add(this.button_browseFolders);
          this.Controls.Add(this.label_selectFolders);
          this.Controls.Add(this.listBox_folderList);
          this.Name = "JobWizard_Folders";
          this.Size = new System.Drawing.Size(580, 250);
          this.ResumeLayout(false);
          this.PerformLayout();
       }

       #endregion Component Designer generated code


        private System.Windows.Forms.ListBox listBox_folderList;
        private System.Windows.Forms.Label label_selectFolders;
        private System.Windows.Forms.Button button_browseFolders;
        private System.Windows.Forms.Button button_removeFolder;
    }
}
