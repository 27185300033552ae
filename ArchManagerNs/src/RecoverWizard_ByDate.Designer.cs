namespace ArchManagerNs {
    partial class RecoverWizard_ByDate {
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
            this.dateTimePicker_date = new System.Windows.Forms.DateTimePicker();
            this.listBox_folders = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // dateTimePicker_date
            // 
            this.dateTimePicker_date.CustomFormat = "yyyy-MM-dd hh:mm:ss tt";
            this.dateTimePicker_date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_date.Location = new System.Drawing.Point(3, 3);
            this.dateTimePicker_date.Name = "dateTimePicker_date";
            this.dateTimePicker_date.Size = new System.Drawing.Size(180, 20);
            this.dateTimePicker_date.TabIndex = 0;
            // 
            // listBox_folders
            // 
            this.listBox_folders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_folders.FormattingEnabled = true;
            this.listBox_folders.Location = new System.Drawing.Point(3, 29);
            this.listBox_folders.Name = "listBox_folders";
            this.listBox_folders.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBox_folders.Size = new System.Drawing.Size(574, 212);
            this.listBox_folders.TabIndex = 1;
            // 
            // RecoverWizard_ByDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listBox_folders);
            this.Controls.Add(this.dateTimePicker_date);
            this.Name = "RecoverWizard_ByDate";
            this.Size = new System.Drawing.Size(580, 250);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dateTimePicker_date;
        private System.Windows.Forms.ListBox listBox_folders;
    }
}
