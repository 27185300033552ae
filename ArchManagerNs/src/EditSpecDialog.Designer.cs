namespace ArchManagerNs
{
    partial class EditSpecDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_fileGroupName = new System.Windows.Forms.Label();
            this.textBox_groupName = new System.Windows.Forms.TextBox();
            this.label_spec = new System.Windows.Forms.Label();
            this.textBox_fileType = new System.Windows.Forms.TextBox();
            this.button_addFileType = new System.Windows.Forms.Button();
            this.listBox_fileTypes = new System.Windows.Forms.ListBox();
            this.button_removeFileType = new System.Windows.Forms.Button();
            this.button_saveFileGroup = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_fileGroupName
            // 
            this.label_fileGroupName.AutoSize = true;
            this.label_fileGroupName.Location = new System.Drawing.Point(12, 13);
            this.label_fileGroupName.Name = "label_fileGroupName";
            this.label_fileGroupName.Size = new System.Drawing.Size(82, 13);
            this.label_fileGroupName.TabIndex = 0;
            this.label_fileGroupName.Text = "File group name";
            // 
            // textBox_groupName
            // 
            this.textBox_groupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_groupName.Location = new System.Drawing.Point(101, 10);
            this.textBox_groupName.Name = "textBox_groupName";
            this.textBox_groupName.Size = new System.Drawing.Size(280, 20);
            this.textBox_groupName.TabIndex = 1;
            // 
            // label_spec
            // 
            this.label_spec.AutoSize = true;
            this.label_spec.Location = new System.Drawing.Point(12, 41);
            this.label_spec.Name = "label_spec";
            this.label_spec.Size = new System.Drawing.Size(46, 13);
            this.label_spec.TabIndex = 2;
            this.label_spec.Text = "File type";
            // 
            // textBox_fileType
            // 
            this.textBox_fileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_fileType.Location = new System.Drawing.Point(102, 38);
            this.textBox_fileType.Name = "textBox_fileType";
            this.textBox_fileType.Size = new System.Drawing.Size(198, 20);
            this.textBox_fileType.TabIndex = 3;
            // 
            // button_addFileType
            // 
            this.button_addFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_addFileType.Location = new System.Drawing.Point(307, 36);
            this.button_addFileType.Name = "button_addFileType";
            this.button_addFileType.Size = new System.Drawing.Size(75, 23);
            this.button_addFileType.TabIndex = 4;
            this.button_addFileType.Text = "Add";
            this.button_addFileType.UseVisualStyleBackColor = true;
            this.button_addFileType.Click += new System.EventHandler(this.button_addFileType_Click);
            // 
            // listBox_fileTypes
            // 
            this.listBox_fileTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_fileTypes.FormattingEnabled = true;
            this.listBox_fileTypes.Location = new System.Drawing.Point(16, 69);
            this.listBox_fileTypes.Name = "listBox_fileTypes";
            this.listBox_fileTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox_fileTypes.Size = new System.Drawing.Size(284, 186);
            this.listBox_fileTypes.TabIndex = 5;
            this.listBox_fileTypes.SelectedIndexChanged += new System.EventHandler(this.listBox_fileTypes_SelectedIndexChanged);
            // 
            // button_removeFileType
            // 
            this.button_removeFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_removeFileType.Location = new System.Drawing.Point(306, 69);
            this.button_removeFileType.Name = "button_removeFileType";
            this.button_removeFileType.Size = new System.Drawing.Size(75, 23);
            this.button_removeFileType.TabIndex = 6;
            this.button_removeFileType.Text = "Remove";
            this.button_removeFileType.UseVisualStyleBackColor = true;
            this.button_removeFileType.Click += new System.EventHandler(this.button_removeFileType_Click);
            // 
            // button_saveFileGroup
            // 
            this.button_saveFileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_saveFileGroup.Location = new System.Drawing.Point(307, 232);
            this.button_saveFileGroup.Name = "button_saveFileGroup";
            this.button_saveFileGroup.Size = new System.Drawing.Size(75, 23);
            this.button_saveFileGroup.TabIndex = 7;
            this.button_saveFileGroup.Text = "Save";
            this.button_saveFileGroup.UseVisualStyleBackColor = true;
            this.button_saveFileGroup.Click += new System.EventHandler(this.button_saveFileGroup_Click);
            // 
            // EditSpecDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 272);
            this.Controls.Add(this.button_saveFileGroup);
            this.Controls.Add(this.button_removeFileType);
            this.Controls.Add(this.listBox_fileTypes);
            this.Controls.Add(this.button_addFileType);
            this.Controls.Add(this.textBox_fileType);
            this.Controls.Add(this.label_spec);
            this.Controls.Add(this.textBox_groupName);
            this.Controls.Add(this.label_fileGroupName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(410, 310);
            this.Name = "EditSpecDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit file group";
            this.Load += new System.EventHandler(this.EditSpecDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label_fileGroupName;
        private System.Windows.Forms.TextBox textBox_groupName;
        private System.Windows.Forms.Label label_spec;
        private System.Windows.Forms.TextBox textBox_fileType;
        private System.Windows.Forms.Button button_addFileType;
        private System.Windows.Forms.ListBox listBox_fileTypes;
        private System.Windows.Forms.Button button_removeFileType;
        private System.Windows.Forms.Button button_saveFileGroup;
    }
}
