namespace ArchManagerNs
{
    partial class ChangeContainerFolderDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label_currentFolder = new System.Windows.Forms.Label();
            this.label_currentFolderText = new System.Windows.Forms.Label();
            this.label_newFolder = new System.Windows.Forms.Label();
            this.textBox_newFolder = new System.Windows.Forms.TextBox();
            this.button_browse = new System.Windows.Forms.Button();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_currentFolder
            // 
            this.label_currentFolder.AutoSize = true;
            this.label_currentFolder.Location = new System.Drawing.Point(10, 20);
            this.label_currentFolder.Name = "label_currentFolder";
            this.label_currentFolder.Size = new System.Drawing.Size(88, 13);
            this.label_currentFolder.TabIndex = 4;
            this.label_currentFolder.Text = "Container folder:";
            // 
            // label_currentFolderText
            // 
            this.label_currentFolderText.AutoSize = true;
            this.label_currentFolderText.Location = new System.Drawing.Point(130, 20);
            this.label_currentFolderText.Name = "label_currentFolderText";
            this.label_currentFolderText.Size = new System.Drawing.Size(0, 13);
            this.label_currentFolderText.TabIndex = 5;
            // 
            // label_newFolder
            // 
            this.label_newFolder.AutoSize = true;
            this.label_newFolder.Location = new System.Drawing.Point(10, 50);
            this.label_newFolder.Name = "label_newFolder";
            this.label_newFolder.Size = new System.Drawing.Size(113, 13);
            this.label_newFolder.TabIndex = 6;
            this.label_newFolder.Text = "New container folder:";
            // 
            // textBox_newFolder
            // 
            this.textBox_newFolder.Location = new System.Drawing.Point(133, 47);
            this.textBox_newFolder.Name = "textBox_newFolder";
            this.textBox_newFolder.Size = new System.Drawing.Size(300, 20);
            this.textBox_newFolder.TabIndex = 0;
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(439, 45);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(75, 23);
            this.button_browse.TabIndex = 1;
            this.button_browse.Text = "Browse";
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(358, 94);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(439, 94);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // ChangeContainerFolderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 129);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_browse);
            this.Controls.Add(this.textBox_newFolder);
            this.Controls.Add(this.label_newFolder);
            this.Controls.Add(this.label_currentFolderText);
            this.Controls.Add(this.label_currentFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeContainerFolderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set container folder";
            this.Load += new System.EventHandler(this.ChangeContainerFolderDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_currentFolder;
        private System.Windows.Forms.Label label_currentFolderText;
        private System.Windows.Forms.Label label_newFolder;
        private System.Windows.Forms.TextBox textBox_newFolder;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
