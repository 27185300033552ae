/*
 * Shows one device's properties, found by id in the engine's device list, and lets the user change
 * its automatic prune threshold, its container folder and its access settings. The constructor
 * fills read-only text boxes from the device and splits the stored threshold into a number and a
 * unit. The Save handler joins them back into bytes, writes them to the device and flushes the
 * device settings. The folder and password buttons open child dialogs, and a folder change is
 * flushed right away once it reads back as expected. All handlers share the device held in
 * mDevice, and CenterToRange leaves a position in mcx and mcy for the Load handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ArchManagerNs
{
    public partial class DeviceSettingsDialog : Form
    {
        /// <summary>
        /// The id picks the device, and everything else is read from it here, once. The fields are
        /// not refreshed while the dialog is open.
        /// </summary>
        public DeviceSettingsDialog(string deviceId)
        {
            InitializeComponent();
            // Off by default. Only UNC path and online backup host devices turn it on.
            button_devicePassword.Enabled = false;
            // The device list is fetched fresh here, and the matching device object is kept for
            // the click handlers to read and modify.
            AMServeLib.Devices devices = Utility.Host.AMEngine.GetDevices();
            mDevice = devices.GetDeviceWithId( deviceId );
            // If no device matches the id, the fields keep their designer placeholder text. The
            // labels below are still localized.
            if (mDevice != null)
            {
                textBox_deviceName.Text = mDevice.FriendlyName;
                textBox_deviceSize.Text = Utility.FormatSize(mDevice.TotalBytes);
                textBox_usedSpace.Text = Utility.FormatSize(mDevice.UsedBytes);
                textBox_deviceType.Text = Utility.getDeviceType(mDevice.DeviceType);
                textBox_deviceAvailable.Text = mDevice.Online ? ArchManagerNs.Resources.ProductResources.str_yes : ArchManagerNs.Resources.ProductResources.str_no;
                // UInt64.MaxValue marks a device with no file size limit, shown as "not
                // applicable" instead of a size.
                textBox_maximumFilesize.Text = mDevice.MaximumFilesize == UInt64.MaxValue ? ArchManagerNs.Resources.ProductResources.str_not_applicable : Utility.FormatSize(mDevice.MaximumFilesize);
                textBox_deviceAverageTransferRate.Text = Utility.FormatRate(mDevice.AverageTransferRate);
                textBox_containerFolder.Text = mDevice.ContainingFolder;
                // Unit items are added only when a device exists. With no device the combo box
                // stays empty and its SelectedIndex stays -1, which Save never reads because it
                // skips that case.
                comboBox_pruneThresholdUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_bytes);
                comboBox_pruneThresholdUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_kb);
                comboBox_pruneThresholdUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_mb);
                comboBox_pruneThresholdUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_gb);
                comboBox_pruneThresholdUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_tb);
                UInt64 value = 0;
                int index = 0;
                // Splits the raw byte count into a value and a unit index. The index must follow
                // the order of the unit items added above (bytes, KB, MB, GB, TB), and the save
                // handler reverses it with that same index.
                Utility.convertFileSize(mDevice.PruneStorageThreshold, ref value, ref index);
                // NumericUpDown throws if Value is outside Minimum..Maximum, so the value from the
                // split must be within 0..99999.
                numericUpDown_pruneThreshold.Value = value;
                comboBox_pruneThresholdUnits.SelectedIndex = index;
                // Only these two device types can open the password button's handler, so that
                // handler only ever sees one of them.
                if ((mDevice.DeviceType == AMServeLib.DeviceObjType.DOT_UncPath) || (mDevice.DeviceType == AMServeLib.DeviceObjType.DOT_SelnodorOnlineBackupHost))
                {
                    button_devicePassword.Enabled = true;
                }
				if ( mDevice.DeviceType == AMServeLib.DeviceObjType.DOT_SelnodorOnlineBackupHost )
				{
					// The container folder of an online backup host cannot be changed from here.
					button_setContainerFolder.Enabled = false;
				}
            }
            else
            {
                // With no device there is no container folder to change.
                button_setContainerFolder.Enabled = false;
            }

            // These run whether or not a device was found, replacing the designer's English text
            // on every label and button.
            this.Text = ArchManagerNs.Resources.ProductResources.str_device_settings;
            label_deviceName.Text = ArchManagerNs.Resources.ProductResources.str_name;
            label_deviceSize.Text = ArchManagerNs.Resources.ProductResources.str_total_space;
            label_usedSpace.Text = ArchManagerNs.Resources.ProductResources.str_used_space;
            label_deviceType.Text = ArchManagerNs.Resources.ProductResources.str_type ;
            label_deviceAvailable.Text = ArchManagerNs.Resources.ProductResources.str_is_available;
            label_deviceMaxFilesize.Text = ArchManagerNs.Resources.ProductResources.str_max_filesize;
            label_averageTransferRate.Text = ArchManagerNs.Resources.ProductResources.str_average_transfer_rate;
            label_automaticPruneThreshold.Text = ArchManagerNs.Resources.ProductResources.str_automatic_prune_threshold;
            label_containerFolder.Text = ArchManagerNs.Resources.ProductResources.str_container_folder;
            button_setContainerFolder.Text = ArchManagerNs.Resources.ProductResources.str_set_container_folder;
            button_devicePassword.Text = ArchManagerNs.Resources.ProductResources.str_set_password;
            button_deviceSettingsSave.Text = ArchManagerNs.Resources.ProductResources.str_save;
        }

        /// <summary>
        /// Builds two groups. The upper group holds borderless, read-only, non-tab-stop text boxes
        /// that look like plain values, and the lower group holds the editable threshold and the
        /// action buttons. The numeric control keeps its default minimum of 0 and gets a maximum of
        /// 99999, which bounds the threshold value the constructor may assign. The click handlers
        /// and the Load handler are wired here.
        /// </summary>
        private void InitializeComponent()
        {
			this.label_deviceName = new System.Windows.Forms.Label();
			this.textBox_deviceName = new System.Windows.Forms.TextBox();
			this.label_deviceSize = new System.Windows.Forms.Label();
			this.textBox_deviceSize = new System.Windows.Forms.TextBox();
			this.label_usedSpace = new System.Windows.Forms.Label();
			this.textBox_usedSpace = new System.Windows.Forms.TextBox();
			this.label_deviceType = new System.Windows.Forms.Label();
			this.textBox_deviceType = new System.Windows.Forms.TextBox();
			this.label_deviceAvailable = new System.Windows.Forms.Label();
			this.textBox_deviceAvailable = new System.Windows.Forms.TextBox();
			this.label_deviceMaxFilesize = new System.Windows.Forms.Label();
			this.textBox_maximumFilesize = new System.Windows.Forms.TextBox();
			this.label_averageTransferRate = new System.Windows.Forms.Label();
			this.textBox_deviceAverageTransferRate = new System.Windows.Forms.TextBox();
			this.label_automaticPruneThreshold = new System.Windows.Forms.Label();
			this.comboBox_pruneThresholdUnits = new System.Windows.Forms.ComboBox();
			this.button_devicePassword = new System.Windows.Forms.Button();
			this.button_setContainerFolder = new System.Windows.Forms.Button();
			this.button_deviceSettingsSave = new System.Windows.Forms.Button();
			this.numericUpDown_pruneThreshold = new System.Windows.Forms.NumericUpDown();
			this.label_containerFolder = new System.Windows.Forms.Label();
			this.textBox_containerFolder = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button_exit = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_pruneThreshold)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_deviceName
			// 
			this.label_deviceName.AutoSize = true;
			this.label_deviceName.Location = new System.Drawing.Point(6, 16);
			this.label_deviceName.Name = "label_deviceName";
			this.label_deviceName.Size = new System.Drawing.Size(38, 13);
			this.label_deviceName.TabIndex = 0;
			this.label_deviceName.Text = "Name:";
			// 
			// textBox_deviceName
			// 
			this.textBox_deviceName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_deviceName.Location = new System.Drawing.Point(152, 16);
			this.textBox_deviceName.Name = "textBox_deviceName";
			this.textBox_deviceName.ReadOnly = true;
			this.textBox_deviceName.Size = new System.Drawing.Size(141, 13);
			this.textBox_deviceName.TabIndex = 1;
			this.textBox_deviceName.TabStop = false;
			this.textBox_deviceName.Text = "device";
			// 
			// label_deviceSize
			// 
			this.label_deviceSize.AutoSize = true;
			this.label_deviceSize.Location = new System.Drawing.Point(6, 41);
			this.label_deviceSize.Name = "label_deviceSize";
			this.label_deviceSize.Size = new System.Drawing.Size(66, 13);
			this.label_deviceSize.TabIndex = 2;
			this.label_deviceSize.Text = "Total space:";
			// 
			// textBox_deviceSize
			// 
			this.textBox_deviceSize.AllowDrop = true;
			this.textBox_deviceSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_deviceSize.Location = new System.Drawing.Point(152, 41);
			this.textBox_deviceSize.Name = "textBox_deviceSize";
			this.textBox_deviceSize.ReadOnly = true;
			this.textBox_deviceSize.Size = new System.Drawing.Size(141, 13);
			this.textBox_deviceSize.TabIndex = 3;
			this.textBox_deviceSize.TabStop = false;
			this.textBox_deviceSize.Text = "size GB";
			// 
			// label_usedSpace
			// 
			this.label_usedSpace.AutoSize = true;
			this.label_usedSpace.Location = new System.Drawing.Point(6, 66);
			this.label_usedSpace.Name = "label_usedSpace";
			this.label_usedSpace.Size = new System.Drawing.Size(67, 13);
			this.label_usedSpace.TabIndex = 4;
			this.label_usedSpace.Text = "Used space:";
			// 
			// textBox_usedSpace
			// 
			this.textBox_usedSpace.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_usedSpace.Location = new System.Drawing.Point(152, 66);
			this.textBox_usedSpace.Name = "textBox_usedSpace";
			this.textBox_usedSpace.ReadOnly = true;
			this.textBox_usedSpace.Size = new System.Drawing.Size(141, 13);
			this.textBox_usedSpace.TabIndex = 5;
			this.textBox_usedSpace.TabStop = false;
			this.textBox_usedSpace.Text = "size GB";
			// 
			// label_deviceType
			// 
			this.label_deviceType.AutoSize = true;
			this.label_deviceType.Location = new System.Drawing.Point(6, 91);
			this.label_deviceType.Name = "label_deviceType";
			this.label_deviceType.Size = new System.Drawing.Size(34, 13);
			this.label_deviceType.TabIndex = 6;
			this.label_deviceType.Text = "Type:";
			// 
			// textBox_deviceType
			// 
			this.textBox_deviceType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_deviceType.Location = new System.Drawing.Point(152, 91);
			this.textBox_deviceType.Name = "textBox_deviceType";
			this.textBox_deviceType.ReadOnly = true;
			this.textBox_deviceType.Size = new System.Drawing.Size(141, 13);
			this.textBox_deviceType.TabIndex = 7;
			this.textBox_deviceType.TabStop = false;
			this.textBox_deviceType.Text = "type";
			// 
			// label_deviceAvailable
			// 
			this.label_deviceAvailable.AutoSize = true;
			this.label_deviceAvailable.Location = new System.Drawing.Point(6, 116);
			this.label_deviceAvailable.Name = "label_deviceAvailable";
			this.label_deviceAvailable.Size = new System.Drawing.Size(63, 13);
			this.label_deviceAvailable.TabIndex = 8;
			this.label_deviceAvailable.Text = "Is available:";
			// 
			// textBox_deviceAvailable
			// 
			this.textBox_deviceAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_deviceAvailable.Location = new System.Drawing.Point(152, 116);
			this.textBox_deviceAvailable.Name = "textBox_deviceAvailable";
			this.textBox_deviceAvailable.ReadOnly = true;
			this.textBox_deviceAvailable.Size = new System.Drawing.Size(141, 13);
			this.textBox_deviceAvailable.TabIndex = 9;
			this.textBox_deviceAvailable.TabStop = false;
			this.textBox_deviceAvailable.Text = "available";
			// 
			// label_deviceMaxFilesize
			// 
			this.label_deviceMaxFilesize.AutoSize = true;
			this.label_deviceMaxFilesize.Location = new System.Drawing.Point(6, 141);
			this.label_deviceMaxFilesize.Name = "label_deviceMaxFilesize";
			this.label_deviceMaxFilesize.Size = new System.Drawing.Size(88, 13);
			this.label_deviceMaxFilesize.TabIndex = 10;
			this.label_deviceMaxFilesize.Text = "Maximum filesize:";
			// 
			// textBox_maximumFilesize
			// 
			this.textBox_maximumFilesize.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_maximumFilesize.Location = new System.Drawing.Point(152, 141);
			this.textBox_maximumFilesize.Name = "textBox_maximumFilesize";
			this.textBox_maximumFilesize.ReadOnly = true;
			this.textBox_maximumFilesize.Size = new System.Drawing.Size(141, 13);
			this.textBox_maximumFilesize.TabIndex = 11;
			this.textBox_maximumFilesize.TabStop = false;
			this.textBox_maximumFilesize.Text = "size GB";
			// 
			// label_averageTransferRate
			// 
			this.label_averageTransferRate.AutoSize = true;
			this.label_averageTransferRate.Location = new System.Drawing.Point(6, 166);
			this.label_averageTransferRate.Name = "label_averageTransferRate";
			this.label_averageTransferRate.Size = new System.Drawing.Size(109, 13);
			this.label_averageTransferRate.TabIndex = 12;
			this.label_averageTransferRate.Text = "Average transfer rate:";
			// 
			// textBox_deviceAverageTransferRate
			// 
			this.textBox_deviceAverageTransferRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_deviceAverageTransferRate.Location = new System.Drawing.Point(152, 166);
			this.textBox_deviceAverageTransferRate.Name = "textBox_deviceAverageTransferRate";
			this.textBox_deviceAverageTransferRate.ReadOnly = true;
			this.textBox_deviceAverageTransferRate.Size = new System.Drawing.Size(141, 13);
			this.textBox_deviceAverageTransferRate.TabIndex = 13;
			this.textBox_deviceAverageTransferRate.TabStop = false;
			this.textBox_deviceAverageTransferRate.Text = "MB/Sec";
			// 
			// label_automaticPruneThreshold
			// 
			this.label_automaticPruneThreshold.AutoSize = true;
			this.label_automaticPruneThreshold.Location = new System.Drawing.Point(6, 20);
			this.label_automaticPruneThreshold.Name = "label_automaticPruneThreshold";
			this.label_automaticPruneThreshold.Size = new System.Drawing.Size(133, 13);
			this.label_automaticPruneThreshold.TabIndex = 0;
			this.label_automaticPruneThreshold.Text = "Automatic prune threshold:";
			// 
			// comboBox_pruneThresholdUnits
			// 
			this.comboBox_pruneThresholdUnits.FormattingEnabled = true;
			this.comboBox_pruneThresholdUnits.Location = new System.Drawing.Point(236, 18);
			this.comboBox_pruneThresholdUnits.Name = "comboBox_pruneThresholdUnits";
			this.comboBox_pruneThresholdUnits.Size = new System.Drawing.Size(69, 21);
			this.comboBox_pruneThresholdUnits.TabIndex = 2;
			// 
			// button_devicePassword
			// 
			this.button_devicePassword.Location = new System.Drawing.Point(175, 76);
			this.button_devicePassword.Name = "button_devicePassword";
			this.button_devicePassword.Size = new System.Drawing.Size(130, 23);
			this.button_devicePassword.TabIndex = 6;
			this.button_devicePassword.Text = "Change password";
			this.button_devicePassword.UseVisualStyleBackColor = true;
			this.button_devicePassword.Click += new System.EventHandler(this.button_devicePassword_Click);
			// 
			// button_setContainerFolder
			// 
			this.button_setContainerFolder.Location = new System.Drawing.Point(6, 76);
			this.button_setContainerFolder.Name = "button_setContainerFolder";
			this.button_setContainerFolder.Size = new System.Drawing.Size(130, 23);
			this.button_setContainerFolder.TabIndex = 5;
			this.button_setContainerFolder.Text = "Set container folder";
			this.button_setContainerFolder.UseVisualStyleBackColor = true;
			this.button_setContainerFolder.Click += new System.EventHandler(this.button_setContainerFolder_Click);
			// 
			// button_deviceSettingsSave
			// 
			this.button_deviceSettingsSave.Location = new System.Drawing.Point(18, 329);
			this.button_deviceSettingsSave.Name = "button_deviceSettingsSave";
			this.button_deviceSettingsSave.Size = new System.Drawing.Size(130, 23);
			this.button_deviceSettingsSave.TabIndex = 2;
			this.button_deviceSettingsSave.Text = "Save";
			this.button_deviceSettingsSave.UseVisualStyleBackColor = true;
			this.button_deviceSettingsSave.Click += new System.EventHandler(this.button_deviceSettingsSave_Click);
			// 
			// numericUpDown_pruneThreshold
			// 
			this.numericUpDown_pruneThreshold.Location = new System.Drawing.Point(152, 18);
			this.numericUpDown_pruneThreshold.Maximum = new decimal(new int[] {
			99999,
			0,
			0,
			0});
			this.numericUpDown_pruneThreshold.Name = "numericUpDown_pruneThreshold";
			this.numericUpDown_pruneThreshold.Size = new System.Drawing.Size(78, 20);
			this.numericUpDown_pruneThreshold.TabIndex = 1;
			// 
			// label_containerFolder
			// 
			this.label_containerFolder.AutoSize = true;
			this.label_containerFolder.Location = new System.Drawing.Point(6, 48);
			this.label_containerFolder.Name = "label_containerFolder";
			this.label_containerFolder.Size = new System.Drawing.Size(84, 13);
			this.label_containerFolder.TabIndex = 3;
			this.label_containerFolder.Text = "Container folder:";
			// 
			// textBox_containerFolder
			// 
			this.textBox_containerFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_containerFolder.Location = new System.Drawing.Point(152, 49);
			this.textBox_containerFolder.Name = "textBox_containerFolder";
			this.textBox_containerFolder.ReadOnly = true;
			this.textBox_containerFolder.Size = new System.Drawing.Size(133, 13);
			this.textBox_containerFolder.TabIndex = 4;
			this.textBox_containerFolder.TabStop = false;
			this.textBox_containerFolder.Text = "folder";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label_automaticPruneThreshold);
			this.groupBox1.Controls.Add(this.comboBox_pruneThresholdUnits);
			this.groupBox1.Controls.Add(this.button_devicePassword);
			this.groupBox1.Controls.Add(this.textBox_containerFolder);
			this.groupBox1.Controls.Add(this.button_setContainerFolder);
			this.groupBox1.Controls.Add(this.label_containerFolder);
			this.groupBox1.Controls.Add(this.numericUpDown_pruneThreshold);
			this.groupBox1.Location = new System.Drawing.Point(12, 212);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(311, 111);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// button_exit
			// 
			this.button_exit.Location = new System.Drawing.Point(187, 329);
			this.button_exit.Name = "button_exit";
			this.button_exit.Size = new System.Drawing.Size(130, 23);
			this.button_exit.TabIndex = 1;
			this.button_exit.Text = "Exit";
			this.button_exit.UseVisualStyleBackColor = true;
			this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label_deviceName);
			this.groupBox2.Controls.Add(this.textBox_deviceName);
			this.groupBox2.Controls.Add(this.label_deviceSize);
			this.groupBox2.Controls.Add(this.textBox_deviceSize);
			this.groupBox2.Controls.Add(this.label_usedSpace);
			this.groupBox2.Controls.Add(this.textBox_usedSpace);
			this.groupBox2.Controls.Add(this.label_deviceType);
			this.groupBox2.Controls.Add(this.textBox_deviceType);
			this.groupBox2.Controls.Add(this.label_deviceAvailable);
			this.groupBox2.Controls.Add(this.textBox_deviceAvailable);
			this.groupBox2.Controls.Add(this.label_deviceMaxFilesize);
			this.groupBox2.Controls.Add(this.textBox_deviceAverageTransferRate);
			this.groupBox2.Controls.Add(this.textBox_maximumFilesize);
			this.groupBox2.Controls.Add(this.label_averageTransferRate);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(311, 194);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			// 
			// DeviceSettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(324, 355);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.button_exit);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_deviceSettingsSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceSettingsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Device Settings";
			this.Load += new System.EventHandler(this.DeviceSettingsDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_pruneThreshold)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
        }

        /// <summary>
        /// Integer division truncates, so an odd sum or an odd size rounds each coordinate down by
        /// half a pixel.
        /// </summary>
        public void CenterToRange(Point upperLeft, Point lowerRight)
        {
            // Stores a top-left corner that centers the dialog in the range. For example, corners
            // (100,100) and (500,300) with a 340x390 size give (130,5). Call this before the
            // dialog is shown, because the Load handler reads the result.
            mcx = (upperLeft.X + lowerRight.X) / 2 - Size.Width / 2;
            mcy = (upperLeft.Y + lowerRight.Y) / 2 - Size.Height / 2;
        }

        private void button_devicePassword_Click(object sender, EventArgs e)
        {
            // Online backup hosts are set up through activation. Other devices that reach here get
            // the password dialog.
            if (mDevice.DeviceType == AMServeLib.DeviceObjType.DOT_SelnodorOnlineBackupHost)
            {
				// Given the host and this device, so the activation dialog works on the existing
				// device rather than a new one.
				ActivateDeviceDialog dlg = new ActivateDeviceDialog( Utility.Host );
				dlg.ExistingDevice = mDevice;
				dlg.ShowDialog();
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here after it returns.
				dlg.Dispose();
            }
            else
            {
                // Only the id is passed, so the access dialog looks the device up on its own.
                DeviceAccessDialog dlg = new DeviceAccessDialog(mDevice.Id);
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }

        private void button_setContainerFolder_Click(object sender, EventArgs e)
        {
            // Seeded with the current folder. Nothing on the device changes unless the child
            // dialog reports an update request.
            ChangeContainerFolderDialog dlg = new ChangeContainerFolderDialog();
            dlg.SetCurrentContainerFolder = mDevice.ContainingFolder;
            dlg.ShowDialog();
            if (dlg.WasUpdateRequested)
            {
                // The new folder is written to the device first. The read-back below then shows
                // whether the device accepted it.
                mDevice.ContainingFolder = dlg.NewContainerFolder;
				string expectedContainerFolder = dlg.NewContainerFolder;
				// For example, "D:\Backups" is compared as "D:\Backups\", while a value already
				// ending in a backslash is compared unchanged.
				if ( ! expectedContainerFolder.EndsWith( "\\" ) )
				{
					expectedContainerFolder = expectedContainerFolder + "\\";
				}
                // The device is expected to store the folder with a trailing backslash, so the
                // value read back is compared with that form. A mismatch is treated as a rejected
                // change, and the settings are then not flushed.
                if( mDevice.ContainingFolder != expectedContainerFolder )
                {
                    // On failure the text box keeps showing the old folder, and nothing is
                    // flushed.
                    MessageBoxEx.Show(this, ArchManagerNs.Resources.ProductResources.str_container_folder_change_failed, Utility.ProductShortName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Persists the new folder only after the read-back matched.
                    Utility.Host.AMEngine.GetDevices().FlushSettings();
                    // Shows the value read back from the device, in its trailing-backslash form.
                    textBox_containerFolder.Text = mDevice.ContainingFolder;
                }
            }
            // Reached on every path, including when no update was requested.
            dlg.Dispose();
        }

        private void button_deviceSettingsSave_Click(object sender, EventArgs e)
        {
            if (mDevice != null)
            {
                // Turns the value and unit back into bytes, using the same unit index order as the
                // constructor.
                UInt64 threshold = Utility.getRawFileSize((UInt64)numericUpDown_pruneThreshold.Value, comboBox_pruneThresholdUnits.SelectedIndex);
                mDevice.PruneStorageThreshold = threshold;
                // Writes the changed threshold to the stored device settings.
                Utility.Host.AMEngine.GetDevices().FlushSettings();
            }
            // Closes in both cases. With no device found, Save writes nothing.
            Close();
        }

        /// <summary>
        /// Load runs once, just before the dialog first appears, so CenterToRange must already have
        /// been called by then.
        /// </summary>
        private void DeviceSettingsDialog_Load(object sender, EventArgs e)
        {
            // Applied only when both coordinates are positive. Otherwise the CenterParent start
            // position stays in effect.
            if ((mcx > 0) && (mcy > 0))
            {
                // This corner replaces the position the dialog would otherwise take from centering
                // on its parent.
                Location = new Point(mcx, mcy);
            }
        }

        private void button_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// This is null when no device matched the id. Setting its properties changes the device
        /// object, but storage is updated only through the FlushSettings calls.
        /// </summary>
        private AMServeLib.Device mDevice;

        private Label label_deviceName;
        private TextBox textBox_deviceName;
        private Label label_deviceSize;
        private TextBox textBox_deviceSize;
        private Label label_usedSpace;
        private TextBox textBox_usedSpace;
        private Label label_deviceType;
        private TextBox textBox_deviceType;
        private Label label_deviceAvailable;
        private TextBox textBox_deviceAvailable;
        private Label label_deviceMaxFilesize;
        private TextBox textBox_maximumFilesize;
        private Label label_averageTransferRate;
        private TextBox textBox_deviceAverageTransferRate;
        private Label label_automaticPruneThreshold;
        private ComboBox comboBox_pruneThresholdUnits;
        private Button button_devicePassword;
        private Button button_setContainerFolder;
        private Button button_deviceSettingsSave;
        private NumericUpDown numericUpDown_pruneThreshold;
        private Label label_containerFolder;
        private TextBox textBox_containerFolder;
        private GroupBox groupBox1;
        private Button button_exit;
        private GroupBox groupBox2;
        /// <summary>
        /// These are the dialog's top-left corner in screen pixels. Both stay 0 until CenterToRange
        /// runs, and 0 leaves the default position in place.
        /// </summary>
        private int mcx;
        private int mcy;
    }
}
