namespace ArchManagerNs {
	partial class JobWizard_ProxyStorageDevice {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.label_selectStorageTarget = new System.Windows.Forms.Label();
			this.listView_storageDevices = new System.Windows.Forms.ListView();
			this.columnHeader_deviceName = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_totalSpace = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_deviceType = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// label_selectStorageTarget
			// 
			this.label_selectStorageTarget.AutoSize = true;
			this.label_selectStorageTarget.Location = new System.Drawing.Point( 19, 19 );
			this.label_selectStorageTarget.Name = "label_selectStorageTarget";
			this.label_selectStorageTarget.Size = new System.Drawing.Size( 344, 13 );
			this.label_selectStorageTarget.TabIndex = 1;
			this.label_selectStorageTarget.Text = "Select the PROXY storage device where the archive data will be stored";
			// 
			// listView_storageDevices
			// 
			this.listView_storageDevices.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader_deviceName,
				this.columnHeader_totalSpace,
				this.columnHeader_deviceType} );
			this.listView_storageDevices.FullRowSelect = true;
			this.listView_storageDevices.Location = new System.Drawing.Point( 22, 36 );
			this.listView_storageDevices.MultiSelect = false;
			this.listView_storageDevices.Name = "listView_storageDevices";
			this.listView_storageDevices.Size = new System.Drawing.Size( 533, 194 );
			this.listView_storageDevices.TabIndex = 2;
			this.listView_storageDevices.UseCompatibleStateImageBehavior = false;
			this.listView_storageDevices.View = System.Windows.Forms.View.Details;
			this.listView_storageDevices.SelectedIndexChanged += new System.EventHandler( this.listView_storageDevices_SelectedIndexChanged );
			// 
			// columnHeader_deviceName
			// 
			this.columnHeader_deviceName.Text = "Device name";
			this.columnHeader_deviceName.Width = 234;
			// 
			// columnHeader_totalSpace
			// 
			this.columnHeader_totalSpace.Text = "Total space";
			this.columnHeader_totalSpace.Width = 134;
			// 
			// columnHeader_deviceType
			// 
			this.columnHeader_deviceType.Text = "Device type";
			this.columnHeader_deviceType.Width = 105;
			// 
			// JobWizard_ProxyStorageDevice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.Controls.Add( this.listView_storageDevices );
			this.Controls.Add( this.label_selectStorageTarget );
			this.Name = "JobWizard_ProxyStorageDevice";
			this.Size = new System.Drawing.Size( 580, 250 );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label_selectStorageTarget;
		public System.Windows.Forms.ListView listView_storageDevices;
		private System.Windows.Forms.ColumnHeader columnHeader_deviceName;
		private System.Windows.Forms.ColumnHeader columnHeader_totalSpace;
		private System.Windows.Forms.ColumnHeader columnHeader_deviceType;
	}
}
