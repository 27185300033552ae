namespace ArchManagerNs {
	partial class SetupWizard_Complete {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SetupWizard_Complete ) );
			this.textBox_setupComplete = new System.Windows.Forms.TextBox();
			this.pictureBox_checkComplete = new System.Windows.Forms.PictureBox();
			this.checkBox_createJobOnExit = new System.Windows.Forms.CheckBox();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox_checkComplete ) ).BeginInit();
			this.SuspendLayout();
			// 
			// textBox_setupComplete
			// 
			this.textBox_setupComplete.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_setupComplete.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.textBox_setupComplete.Location = new System.Drawing.Point( 123, 64 );
			this.textBox_setupComplete.Multiline = true;
			this.textBox_setupComplete.Name = "textBox_setupComplete";
			this.textBox_setupComplete.ReadOnly = true;
			this.textBox_setupComplete.Size = new System.Drawing.Size( 243, 48 );
			this.textBox_setupComplete.TabIndex = 0;
			this.textBox_setupComplete.TabStop = false;
			this.textBox_setupComplete.Text = "Congratulations! Archive Manager is now configured and ready to use.  ";
			// 
			// pictureBox_checkComplete
			// 
			this.pictureBox_checkComplete.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_checkComplete.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureBox_checkComplete.Image" ) ) );
			this.pictureBox_checkComplete.Location = new System.Drawing.Point( 55, 49 );
			this.pictureBox_checkComplete.Name = "pictureBox_checkComplete";
			this.pictureBox_checkComplete.Size = new System.Drawing.Size( 48, 48 );
			this.pictureBox_checkComplete.TabIndex = 6;
			this.pictureBox_checkComplete.TabStop = false;
			// 
			// checkBox_createJobOnExit
			// 
			this.checkBox_createJobOnExit.AutoSize = true;
			this.checkBox_createJobOnExit.Checked = true;
			this.checkBox_createJobOnExit.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_createJobOnExit.Location = new System.Drawing.Point( 123, 139 );
			this.checkBox_createJobOnExit.Name = "checkBox_createJobOnExit";
			this.checkBox_createJobOnExit.Size = new System.Drawing.Size( 194, 17 );
			this.checkBox_createJobOnExit.TabIndex = 1;
			this.checkBox_createJobOnExit.Text = "Launch the job creation wizard now";
			this.checkBox_createJobOnExit.UseVisualStyleBackColor = true;
			this.checkBox_createJobOnExit.CheckedChanged += new System.EventHandler( this.checkBox_createJobOnExit_CheckedChanged );
			// 
			// SetupWizard_Complete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.Controls.Add( this.checkBox_createJobOnExit );
			this.Controls.Add( this.pictureBox_checkComplete );
			this.Controls.Add( this.textBox_setupComplete );
			this.Name = "SetupWizard_Complete";
			this.Size = new System.Drawing.Size( 462, 224 );
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox_checkComplete ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox textBox_setupComplete;
		private System.Windows.Forms.PictureBox pictureBox_checkComplete;
		private System.Windows.Forms.CheckBox checkBox_createJobOnExit;
	}
}
