namespace ArchManagerNs {
	partial class JobWizard_Complete {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.label_jobReady = new System.Windows.Forms.Label();
			this.label_jobName = new System.Windows.Forms.Label();
			this.textBox_jobName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label_jobReady
			// 
			this.label_jobReady.AutoSize = true;
			this.label_jobReady.Location = new System.Drawing.Point( 92, 67 );
			this.label_jobReady.Name = "label_jobReady";
			this.label_jobReady.Size = new System.Drawing.Size( 318, 13 );
			this.label_jobReady.TabIndex = 0;
			this.label_jobReady.Text = "The job is ready.  Enter its name, then press Finish to save it.";
			// 
			// label_jobName
			// 
			this.label_jobName.AutoSize = true;
			this.label_jobName.Location = new System.Drawing.Point( 92, 104 );
			this.label_jobName.Name = "label_jobName";
			this.label_jobName.Size = new System.Drawing.Size( 52, 13 );
			this.label_jobName.TabIndex = 1;
			this.label_jobName.Text = "Job name";
			// 
			// textBox_jobName
			// 
			this.textBox_jobName.Location = new System.Drawing.Point( 95, 120 );
			this.textBox_jobName.Name = "textBox_jobName";
			this.textBox_jobName.Size = new System.Drawing.Size( 390, 20 );
			this.textBox_jobName.TabIndex = 2;
			// 
			// JobWizard_Complete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.Controls.Add( this.textBox_jobName );
			this.Controls.Add( this.label_jobName );
			this.Controls.Add( this.label_jobReady );
			this.Name = "JobWizard_Complete";
			this.Size = new System.Drawing.Size( 580, 250 );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label_jobReady;
		private System.Windows.Forms.Label label_jobName;
		private System.Windows.Forms.TextBox textBox_jobName;
	}
}
