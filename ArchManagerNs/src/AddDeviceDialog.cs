/*
 * Fills a list with the device types the engine reports as configurable and keeps each type's
 * DeviceObjType in the item's Tag. The selection handler switches the username, password and UNC
 * inputs on or off to match the chosen type. The Add click reads the same Tag and the entered
 * text, asks the engine for a new device, and either reports an error and stays open, or flushes
 * the engine's settings and closes. Load has to run before either handler, because it fills the
 * list and sets the starting disabled state. The caller reads DeviceAdded once the dialog has
 * closed.
 */
namespace ArchManagerNs
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using ArchManagerNs.Resources;
	using AMServeLib;

	/// <summary>
	/// Lists the device types the engine can configure and adds one from the entered credentials.
	/// DeviceAdded becomes true only after the engine returned a device and its settings were
	/// flushed.
	/// </summary>
	public class AddDeviceDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only the success path of the Add click sets this, so closing through Exit or the window
		/// frame leaves it false.
		/// </summary>
		private bool mbAddedDevice = false;

		public bool DeviceAdded
		{
			get
			{
				return mbAddedDevice;
			}
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_username;
		private System.Windows.Forms.TextBox textBox_username;
		private System.Windows.Forms.TextBox textBox_password;
		private System.Windows.Forms.Label label_password;
		private System.Windows.Forms.TextBox textBox_uncPath;
		private System.Windows.Forms.Label label_uncShare;
		private System.Windows.Forms.Button button_exit;
		private System.Windows.Forms.Button button_addDevice;
		private System.Windows.Forms.ListView listView_deviceTemplates;
		private System.Windows.Forms.ColumnHeader columnHeader_deviceType;

		public AddDeviceDialog()
		{
			this.InitializeComponent();
		}

		private void AddDeviceDialog_Load(object sender, EventArgs e)
		{
			this.Text = ProductResources.str_add_device;
			label_username.Text = ProductResources.str_username;
			label_password.Text = ProductResources.str_password;
			label_uncShare.Text = ProductResources.str_unc_path;
			button_addDevice.Text = ProductResources.str_add;
			button_exit.Text = ProductResources.str_exit;
			listView_deviceTemplates.Columns[0].Text = ProductResources.str_device_type;

			// If this is null, the list stays empty and nothing can be selected, so the inputs
			// never become enabled.
			AMServeLib.Devices devices = Utility.Host.AMEngine.GetDevices();
			if (devices != null)
			{
				// Walks from the count down to 1 and reads index i - 1, so items appear in reverse
				// engine order. With a count of 3 the items come from indices 2, 1, 0.
				for (int i = devices.ConfigurableDeviceTypeCount; i > 0; i--)
				{
					// Because the list is reversed, a list index does not match an engine index.
					// The handlers therefore read the type from Tag, not from the position.
					AMServeLib.DeviceObjType eType = devices[i - 1];

					ListViewItem item = new ListViewItem();
					// Only the display text comes from this call, and the handlers never read it
					// back.
					item.Text = Utility.getDeviceType(eType);
					item.Tag = eType;
					listView_deviceTemplates.Items.Add(item);
				}

				// Width -2 sizes the last column to fill the rest of the list, so it must be
				// reapplied whenever the list resizes.
				listView_deviceTemplates.Columns[listView_deviceTemplates.Columns.Count - 1].Width = -2;
			}

			// All inputs stay disabled until a type is picked. The UNC field stays hidden until
			// the picked type needs it.
			button_addDevice.Enabled = false;
			textBox_username.Enabled = false;
			textBox_password.Enabled = false;
			textBox_uncPath.Enabled = false;
			textBox_uncPath.Visible = false;
			label_uncShare.Visible = false;
		}

		private void listView_deviceTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The empty catch drops any exception, so the controls keep whatever state they had
			// reached when it was thrown.
			try
			{
				// MultiSelect is false, so at most one index exists. Moving from one item to
				// another first raises this event with an empty selection, so the else branch runs
				// in between.
				int nSelectedIndex = listView_deviceTemplates.SelectedIndices.Count > 0 ? listView_deviceTemplates.SelectedIndices[0] : -1;
				if (nSelectedIndex != -1)
				{
					button_addDevice.Enabled = true;
					textBox_username.Enabled = true;
					textBox_password.Enabled = true;
					// The UNC field is reset on every selection so that only DOT_UncPath turns it
					// back on. Other types get just username and password.
					textBox_uncPath.Enabled = false;
					textBox_uncPath.Visible = false;
					label_uncShare.Visible = false;

					ListViewItem item = listView_deviceTemplates.SelectedItems[0];
					AMServeLib.DeviceObjType eType = (AMServeLib.DeviceObjType)item.Tag;
					// DOT_UncPath is the only type with a case here. Every other type keeps the
					// reset state set just above.
					switch (eType)
					{
						case AMServeLib.DeviceObjType.DOT_UncPath:
						{
							textBox_uncPath.Enabled = true;
							textBox_uncPath.Visible = true;
							label_uncShare.Visible = true;
						}
						break;
					}
				}
				else
				{
					// With nothing selected the inputs go back to how Load leaves them.
					button_addDevice.Enabled = false;
					textBox_username.Enabled = false;
					textBox_password.Enabled = false;
					// The UNC box and its label keep their current visibility here, so after
					// DOT_UncPath they stay shown but disabled.
					textBox_uncPath.Enabled = false;
				}
			}
			catch
			{
			}
		}

		private void button_exit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void button_addDevice_Click(object sender, EventArgs e)
		{
			// An empty selection gives -1 here, and the click then does nothing.
			int nSelectedIndex = listView_deviceTemplates.SelectedIndices.Count > 0 ? listView_deviceTemplates.SelectedIndices[0] : -1;
			if (nSelectedIndex != -1)
			{
				ListViewItem item = listView_deviceTemplates.SelectedItems[0];
				AMServeLib.DeviceObjType eType = (AMServeLib.DeviceObjType)item.Tag;

				// Exit stays disabled while the engine configures the device, so the dialog cannot
				// be closed mid-call.
				button_exit.Enabled = false;

				// If GetDevices returns null, this stays null and the user sees the same error as
				// when the configure call fails.
				AMServeLib.Device newDevice = null;

				AMServeLib.Devices devices = Utility.Host.AMEngine.GetDevices();
				if (devices != null)
				{
					switch (eType)
					{
						case AMServeLib.DeviceObjType.DOT_UncPath:
						{
							// Only DOT_UncPath passes a path. A device the engine does not build
							// leaves newDevice null and shows the error below.
							newDevice = devices.ConfigureNewDevice(eType, textBox_username.Text, textBox_password.Text, textBox_uncPath.Text, "", 0L, 0L);
						}
						break;
						default:
						{
							// These last four arguments are passed unchanged for every type, so
							// the only input that differs between the two calls is the path.
							newDevice = devices.ConfigureNewDevice(eType, textBox_username.Text, textBox_password.Text, "", "", 0L, 0L);
						}
						break;
					}
				}

				if (newDevice == null)
				{
					// After this error the dialog stays open with its inputs intact, so the user
					// can correct them and press Add again.
					MessageBoxEx.Show(this, ProductResources.str_unable_to_locate_device, ProductResources.str_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// Settings are flushed before DeviceAdded turns true, so a true value means
					// the device was persisted.
					Utility.Host.AMEngine.GetDevices().FlushSettings();
					mbAddedDevice = true;

					this.Close();
				}

				// This runs on both paths. After an error it hands control back to the user; after
				// success it runs once Close has been called.
				button_exit.Enabled = true;
			}
		}

		private void listView_deviceTemplates_SizeChanged(object sender, EventArgs e)
		{
			listView_deviceTemplates.Columns[listView_deviceTemplates.Columns.Count - 1].Width = -2;
		}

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
			this.label_username = new System.Windows.Forms.Label();
			this.textBox_username = new System.Windows.Forms.TextBox();
			this.textBox_password = new System.Windows.Forms.TextBox();
			this.label_password = new System.Windows.Forms.Label();
			this.textBox_uncPath = new System.Windows.Forms.TextBox();
			this.label_uncShare = new System.Windows.Forms.Label();
			this.button_exit = new System.Windows.Forms.Button();
			this.button_addDevice = new System.Windows.Forms.Button();
			this.listView_deviceTemplates = new System.Windows.Forms.ListView();
			this.columnHeader_deviceType = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// label_username
			// 
			this.label_username.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_username.AutoSize = true;
			this.label_username.Location = new System.Drawing.Point(13, 177);
			this.label_username.Name = "label_username";
			this.label_username.Size = new System.Drawing.Size(58, 13);
			this.label_username.TabIndex = 8;
			this.label_username.Text = "Username:";
			// 
			// textBox_username
			// 
			this.textBox_username.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_username.Location = new System.Drawing.Point(77, 174);
			this.textBox_username.Name = "textBox_username";
			this.textBox_username.Size = new System.Drawing.Size(219, 20);
			this.textBox_username.TabIndex = 0;
			// 
			// textBox_password
			// 
			this.textBox_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_password.Location = new System.Drawing.Point(77, 200);
			this.textBox_password.Name = "textBox_password";
			this.textBox_password.PasswordChar = '*';
			this.textBox_password.Size = new System.Drawing.Size(219, 20);
			this.textBox_password.TabIndex = 2;
			// 
			// label_password
			// 
			this.label_password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_password.AutoSize = true;
			this.label_password.Location = new System.Drawing.Point(13, 203);
			this.label_password.Name = "label_password";
			this.label_password.Size = new System.Drawing.Size(53, 13);
			this.label_password.TabIndex = 1;
			this.label_password.Text = "Password";
			// 
			// textBox_uncPath
			// 
			this.textBox_uncPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_uncPath.Location = new System.Drawing.Point(77, 226);
			this.textBox_uncPath.Name = "textBox_uncPath";
			this.textBox_uncPath.Size = new System.Drawing.Size(219, 20);
			this.textBox_uncPath.TabIndex = 4;
			// 
			// label_uncShare
			// 
			this.label_uncShare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_uncShare.AutoSize = true;
			this.label_uncShare.Location = new System.Drawing.Point(13, 229);
			this.label_uncShare.Name = "label_uncShare";
			this.label_uncShare.Size = new System.Drawing.Size(54, 13);
			this.label_uncShare.TabIndex = 3;
			this.label_uncShare.Text = "UNC path";
			// 
			// button_exit
			// 
			this.button_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_exit.Location = new System.Drawing.Point(140, 277);
			this.button_exit.Name = "button_exit";
			this.button_exit.Size = new System.Drawing.Size(75, 23);
			this.button_exit.TabIndex = 5;
			this.button_exit.Text = "Exit";
			this.button_exit.UseVisualStyleBackColor = true;
			this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
			// 
			// button_addDevice
			// 
			this.button_addDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_addDevice.Location = new System.Drawing.Point(221, 277);
			this.button_addDevice.Name = "button_addDevice";
			this.button_addDevice.Size = new System.Drawing.Size(75, 23);
			this.button_addDevice.TabIndex = 6;
			this.button_addDevice.Text = "Add";
			this.button_addDevice.UseVisualStyleBackColor = true;
			this.button_addDevice.Click += new System.EventHandler(this.button_addDevice_Click);
			// 
			// listView_deviceTemplates
			// 
			this.listView_deviceTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listView_deviceTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader_deviceType});
			this.listView_deviceTemplates.FullRowSelect = true;
			this.listView_deviceTemplates.Location = new System.Drawing.Point(12, 12);
			this.listView_deviceTemplates.MultiSelect = false;
			this.listView_deviceTemplates.Name = "listView_deviceTemplates";
			this.listView_deviceTemplates.Size = new System.Drawing.Size(284, 156);
			this.listView_deviceTemplates.TabIndex = 7;
			this.listView_deviceTemplates.UseCompatibleStateImageBehavior = false;
			this.listView_deviceTemplates.View = System.Windows.Forms.View.Details;
			this.listView_deviceTemplates.SelectedIndexChanged += new System.EventHandler(this.listView_deviceTemplates_SelectedIndexChanged);
			this.listView_deviceTemplates.SizeChanged += new System.EventHandler(this.listView_deviceTemplates_SizeChanged);
			// 
			// columnHeader_deviceType
			// 
			this.columnHeader_deviceType.Text = "Device type";
			this.columnHeader_deviceType.Width = 151;
			// 
			// AddDeviceDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(308, 334);
			this.Controls.Add(this.listView_deviceTemplates);
			this.Controls.Add(this.button_addDevice);
			this.Controls.Add(this.button_exit);
			this.Controls.Add(this.textBox_uncPath);
			this.Controls.Add(this.label_uncShare);
			this.Controls.Add(this.textBox_password);
			this.Controls.Add(this.label_password);
			this.Controls.Add(this.textBox_username);
			this.Controls.Add(this.label_username);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(324, 350);
			this.Name = "AddDeviceDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Device";
			this.Load += new System.EventHandler(this.AddDeviceDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
