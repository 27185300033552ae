namespace ArchManagerNs
{
    partial class DeviceManagerDialog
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
            this.button_exit = new System.Windows.Forms.Button();
            this.button_viewSettings = new System.Windows.Forms.Button();
            this.button_deleteDevices = new System.Windows.Forms.Button();
            this.button_scanDevices = new System.Windows.Forms.Button();
            this.button_addDevice = new System.Windows.Forms.Button();
            this.listView_devices = new System.Windows.Forms.ListView();
            this.columnHeader_deviceName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_deviceType = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_totalSpace = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_usedSpace = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_averageTransferRate = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_isAvailable = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // button_exit
            // 
            this.button_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_exit.Location = new System.Drawing.Point(582, 299);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(75, 23);
            this.button_exit.TabIndex = 5;
            this.button_exit.Text = "Exit";
            this.button_exit.UseVisualStyleBackColor = true;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // button_viewSettings
            // 
            this.button_viewSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_viewSettings.Location = new System.Drawing.Point(501, 299);
            this.button_viewSettings.Name = "button_viewSettings";
            this.button_viewSettings.Size = new System.Drawing.Size(75, 23);
            this.button_viewSettings.TabIndex = 4;
            this.button_viewSettings.Text = "Settings";
            this.button_viewSettings.UseVisualStyleBackColor = true;
            this.button_viewSettings.Click += new System.EventHandler(this.button_viewSettings_Click);
            // 
            // button_deleteDevices
            // 
            this.button_deleteDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_deleteDevices.Location = new System.Drawing.Point(420, 299);
            this.button_deleteDevices.Name = "button_deleteDevices";
            this.button_deleteDevices.Size = new System.Drawing.Size(75, 23);
            this.button_deleteDevices.TabIndex = 3;
            this.button_deleteDevices.Text = "Delete";
            this.button_deleteDevices.UseVisualStyleBackColor = true;
            this.button_deleteDevices.Click += new System.EventHandler(this.button_deleteDevices_Click);
            // 
            // button_scanDevices
            // 
            this.button_scanDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_scanDevices.Location = new System.Drawing.Point(94, 299);
            this.button_scanDevices.Name = "button_scanDevices";
            this.button_scanDevices.Size = new System.Drawing.Size(75, 23);
            this.button_scanDevices.TabIndex = 2;
            this.button_scanDevices.Text = "Scan";
            this.button_scanDevices.UseVisualStyleBackColor = true;
            this.button_scanDevices.Click += new System.EventHandler(this.button_scanDevices_Click);
            // 
            // button_addDevice
            // 
            this.button_addDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_addDevice.Location = new System.Drawing.Point(13, 299);
            this.button_addDevice.Name = "button_addDevice";
            this.button_addDevice.Size = new System.Drawing.Size(75, 23);
            this.button_addDevice.TabIndex = 1;
            this.button_addDevice.Text = "Add";
            this.button_addDevice.UseVisualStyleBackColor = true;
            this.button_addDevice.Click += new System.EventHandler(this.button_addDevice_Click);
            // 
            // listView_devices
            // 
            this.listView_devices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_deviceName,
            this.columnHeader_deviceType,
            this.columnHeader_totalSpace,
            this.columnHeader_usedSpace,
            this.columnHeader_averageTransferRate,
            this.columnHeader_isAvailable});
            this.listView_devices.FullRowSelect = true;
            this.listView_devices.Location = new System.Drawing.Point(13, 13);
            this.listView_devices.MultiSelect = false;
            this.listView_devices.Name = "listView_devices";
            this.listView_devices.Size = new System.Drawing.Size(644, 280);
            this.listView_devices.TabIndex = 6;
            this.listView_devices.UseCompatibleStateImageBehavior = false;
            this.listView_devices.View = System.Windows.Forms.View.Details;
            this.listView_devices.SelectedIndexChanged += new System.EventHandler(this.listView_devices_SelectedIndexChanged);
            this.listView_devices.DoubleClick += new System.EventHandler(this.listView_devices_DoubleClick);
            // 
            // columnHeader_deviceName
            // 
            this.columnHeader_deviceName.Text = "Device name";
            this.columnHeader_deviceName.Width = 137;
            // 
            // columnHeader_deviceType
            // 
            this.columnHeader_deviceType.Text = "Device type";
            this.columnHeader_deviceType.Width = 80;
            // 
            // columnHeader_totalSpace
            // 
            this.columnHeader_totalSpace.Text = "Total space";
            this.columnHeader_totalSpace.Width = 108;
            // 
            // columnHeader_usedSpace
            // 
            this.columnHeader_usedSpace.Text = "Used space";
            this.columnHeader_usedSpace.Width = 101;
            // 
            // columnHeader_averageTransferRate
            // 
            this.columnHeader_averageTransferRate.Text = "Average transfer rate";
            this.columnHeader_averageTransferRate.Width = 101;
            // 
            // columnHeader_isAvailable
            // 
            this.columnHeader_isAvailable.Text = "Is available";
            this.columnHeader_isAvailable.Width = 109;
            // 
            // DeviceManagerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 354);
            this.Controls.Add(this.listView_devices);
            this.Controls.Add(this.button_addDevice);
            this.Controls.Add(this.button_scanDevices);
            this.Controls.Add(this.button_deleteDevices);
            this.Controls.Add(this.button_viewSettings);
            this.Controls.Add(this.button_exit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(685, 370);
            this.Name = "DeviceManagerDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device manager";
            this.Load += new System.EventHandler(this.DeviceManagerDialog_Load);
            this.SizeChanged += new System.EventHandler(this.DeviceManagerDialog_SizeChanged);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button_exit;
        private System.Windows.Forms.Button button_viewSettings;
        private System.Windows.Forms.Button button_deleteDevices;
        private System.Windows.Forms.Button button_scanDevices;
        private System.Windows.Forms.Button button_addDevice;
        private System.Windows.Forms.ListView listView_devices;
        private System.Windows.Forms.ColumnHeader columnHeader_deviceName;
        private System.Windows.Forms.ColumnHeader columnHeader_totalSpace;
        private System.Windows.Forms.ColumnHeader columnHeader_usedSpace;
        private System.Windows.Forms.ColumnHeader columnHeader_averageTransferRate;
        private System.Windows.Forms.ColumnHeader columnHeader_isAvailable;
        private System.Windows.Forms.ColumnHeader columnHeader_deviceType;
    }
}
