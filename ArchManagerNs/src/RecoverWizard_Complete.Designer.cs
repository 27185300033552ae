namespace ArchManagerNs {
    partial class RecoverWizard_Complete {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoverWizard_Complete));
            this.label_recoveryReady = new System.Windows.Forms.Label();
            this.pictureBox_recoverReady = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_recoverReady)).BeginInit();
            this.SuspendLayout();
            // 
            // label_recoveryReady
            // 
            this.label_recoveryReady.AutoSize = true;
            this.label_recoveryReady.Location = new System.Drawing.Point(92, 67);
            this.label_recoveryReady.Name = "label_recoveryReady";
            this.label_recoveryReady.Size = new System.Drawing.Size(395, 13);
            this.label_recoveryReady.TabIndex = 0;
            this.label_recoveryReady.Text = "The recover process is ready to begin.  Press the Finsh button to start the proc" +
                "ess.";
            // 
            // pictureBox_recoverReady
            // 
            this.pictureBox_recoverReady.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_recoverReady.Image")));
            this.pictureBox_recoverReady.Location = new System.Drawing.Point(40, 47);
            this.pictureBox_recoverReady.Name = "pictureBox_recoverReady";
            this.pictureBox_recoverReady.Size = new System.Drawing.Size(46, 50);
            this.pictureBox_recoverReady.TabIndex = 7;
            this.pictureBox_recoverReady.TabStop = false;
            // 
            // RecoverWizard_Complete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pictureBox_recoverReady);
            this.Controls.Add(this.label_recoveryReady);
            this.Name = "RecoverWizard_Complete";
            this.Size = new System.Drawing.Size(508, 150);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_recoverReady)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_recoveryReady;
        private System.Windows.Forms.PictureBox pictureBox_recoverReady;
    }
}
