namespace ArchManagerNs {
    partial class RecoverWizard_How {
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
            this.radioButton_byFolder = new System.Windows.Forms.RadioButton();
            this.radioButton_byFilename = new System.Windows.Forms.RadioButton();
            this.radioButton_byDate = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioButton_byFolder
            // 
            this.radioButton_byFolder.AutoSize = true;
            this.radioButton_byFolder.Checked = true;
            this.radioButton_byFolder.Location = new System.Drawing.Point(129, 60);
            this.radioButton_byFolder.Name = "radioButton_byFolder";
            this.radioButton_byFolder.Size = new System.Drawing.Size(70, 17);
            this.radioButton_byFolder.TabIndex = 0;
            this.radioButton_byFolder.TabStop = true;
            this.radioButton_byFolder.Text = "By folder";
            this.radioButton_byFolder.UseVisualStyleBackColor = true;
            // 
            // radioButton_byFilename
            // 
            this.radioButton_byFilename.AutoSize = true;
            this.radioButton_byFilename.Location = new System.Drawing.Point(129, 100);
            this.radioButton_byFilename.Name = "radioButton_byFilename";
            this.radioButton_byFilename.Size = new System.Drawing.Size(85, 17);
            this.radioButton_byFilename.TabIndex = 1;
            this.radioButton_byFilename.Text = "By file name";
            this.radioButton_byFilename.UseVisualStyleBackColor = true;
            // 
            // radioButton_byDate
            // 
            this.radioButton_byDate.AutoSize = true;
            this.radioButton_byDate.Location = new System.Drawing.Point(129, 140);
            this.radioButton_byDate.Name = "radioButton_byDate";
            this.radioButton_byDate.Size = new System.Drawing.Size(63, 17);
            this.radioButton_byDate.TabIndex = 2;
            this.radioButton_byDate.Text = "By date";
            this.radioButton_byDate.UseVisualStyleBackColor = true;
            // 
            // RecoverWizard_How
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.radioButton_byDate);
            this.Controls.Add(this.radioButton_byFilename);
            this.Controls.Add(this.radioButton_byFolder);
            this.Name = "RecoverWizard_How";
            this.Size = new System.Drawing.Size(580, 250);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButton_byFolder;
        private System.Windows.Forms.RadioButton radioButton_byFilename;
        private System.Windows.Forms.RadioButton radioButton_byDate;
    }
}
