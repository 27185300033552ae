namespace ArchManagerNs {
	partial class JobWizard_SelectTemplate {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.label_selectTemplate = new System.Windows.Forms.Label();
			this.listView_jobs = new System.Windows.Forms.ListView();
			this.columnHeader_jobName = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_jobType = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_jobDevice = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// label_selectTemplate
			// 
			this.label_selectTemplate.AutoSize = true;
			this.label_selectTemplate.Location = new System.Drawing.Point( 19, 19 );
			this.label_selectTemplate.Name = "label_selectTemplate";
			this.label_selectTemplate.Size = new System.Drawing.Size( 330, 13 );
			this.label_selectTemplate.TabIndex = 1;
			this.label_selectTemplate.Text = "Select an existing job.  The new job starts with its settings.";
			// 
			// listView_jobs
			// 
			this.listView_jobs.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader_jobName,
				this.columnHeader_jobType,
				this.columnHeader_jobDevice} );
			this.listView_jobs.FullRowSelect = true;
			this.listView_jobs.Location = new System.Drawing.Point( 22, 36 );
			this.listView_jobs.MultiSelect = false;
			this.listView_jobs.Name = "listView_jobs";
			this.listView_jobs.Size = new System.Drawing.Size( 533, 194 );
			this.listView_jobs.TabIndex = 2;
			this.listView_jobs.UseCompatibleStateImageBehavior = false;
			this.listView_jobs.View = System.Windows.Forms.View.Details;
			this.listView_jobs.SelectedIndexChanged += new System.EventHandler( this.listView_jobs_SelectedIndexChanged );
			// 
			// columnHeader_jobName
			// 
			this.columnHeader_jobName.Text = "Job name";
			this.columnHeader_jobName.Width = 234;
			// 
			// columnHeader_jobType
			// 
			this.columnHeader_jobType.Text = "Type";
			this.columnHeader_jobType.Width = 105;
			// 
			// columnHeader_jobDevice
			// 
			this.columnHeader_jobDevice.Text = "Device name";
			this.columnHeader_jobDevice.Width = 134;
			// 
			// JobWizard_SelectTemplate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.Controls.Add( this.listView_jobs );
			this.Controls.Add( this.label_selectTemplate );
			this.Name = "JobWizard_SelectTemplate";
			this.Size = new System.Drawing.Size( 580, 250 );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label_selectTemplate;
		private System.Windows.Forms.ListView listView_jobs;
		private System.Windows.Forms.ColumnHeader columnHeader_jobName;
		private System.Windows.Forms.ColumnHeader columnHeader_jobType;
		private System.Windows.Forms.ColumnHeader columnHeader_jobDevice;
	}
}
