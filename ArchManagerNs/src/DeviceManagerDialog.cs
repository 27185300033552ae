/*
 * Lists the engine's storage devices and lets the user add, rescan, open settings for or delete
 * them. refreshDeviceList rebuilds the list from Utility.Host.AMEngine.GetDevices() when the
 * dialog loads and after each action that may change devices. Each row keeps its device id in
 * Name, and the settings, delete and double-click handlers read that id to act on the engine.
 * Settings and Delete are disabled after every rebuild and are enabled again by a selection
 * change.
 */
using System;
using System.Windows.Forms;

namespace ArchManagerNs
{
    public partial class DeviceManagerDialog : Form
    {
        public DeviceManagerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer captions with localized resource strings. Columns are addressed by
        /// position 0–5, in the order InitializeComponent adds them. The list is filled last.
        /// </summary>
        private void DeviceManagerDialog_Load(object sender, EventArgs e)
        {
            this.Text = Resources.ProductResources.str_device_manager;
            this.button_addDevice.Text = Resources.ProductResources.str_add;
            this.button_scanDevices.Text = Resources.ProductResources.str_scan;
            this.button_deleteDevices.Text = Resources.ProductResources.str_delete;
            this.button_viewSettings.Text = Resources.ProductResources.str_settings;
            this.button_exit.Text = Resources.ProductResources.str_exit;
            this.listView_devices.Columns[0].Text = Resources.ProductResources.str_device_name;
            this.listView_devices.Columns[1].Text = Resources.ProductResources.str_device_type;
            this.listView_devices.Columns[2].Text = Resources.ProductResources.str_total_space;
            this.listView_devices.Columns[3].Text = Resources.ProductResources.str_used_space;
            this.listView_devices.Columns[4].Text = Resources.ProductResources.str_average_transfer_rate;
            this.listView_devices.Columns[5].Text = Resources.ProductResources.str_is_available;

            button_viewSettings.Enabled = false;
            button_deleteDevices.Enabled = false;

            refreshDeviceList();
        }

        /// <summary>
        /// A width of -2 makes the ListView stretch the last column over the space left, so it
        /// follows the window as it is resized.
        /// </summary>
        private void DeviceManagerDialog_SizeChanged(object sender, EventArgs e)
        {
            listView_devices.Columns[listView_devices.Columns.Count - 1].Width = -2;
        }

        /// <summary>
        /// Rebuilds every row from the engine's current device set. The index runs from
        /// DeviceCount-1 down to 0, so rows appear in the reverse of the engine's order, and null
        /// devices are skipped. Sub-items are added in the order of columns 1–5, so the two must
        /// change together. If GetDevices returns null, the list stays empty.
        /// </summary>
        private void refreshDeviceList()
        {
            listView_devices.Items.Clear();
            AMServeLib.Devices devices;
            devices = Utility.Host.AMEngine.GetDevices();
            if (devices != null)
            {
                int i = devices.DeviceCount;
                while (i > 0)
                {
                    i--;
                    AMServeLib.Device device;
                    device = devices.GetDeviceAtIndex(i);
                    if (device != null)
                    {
                        ListViewItem item = new ListViewItem();
                        // The id goes in both Tag and Name; the handlers below look the device up
                        // again by Name.
                        item.Tag = device.Id;
                        item.Name = device.Id;
                        item.Text = device.FriendlyName;
                        item.SubItems.Add(Utility.getDeviceType(device.DeviceType));
                        item.SubItems.Add(Utility.FormatSize(device.TotalBytes));
                        item.SubItems.Add(Utility.FormatSize(device.UsedBytes));
                        item.SubItems.Add(Utility.FormatRate(device.AverageTransferRate));
                        item.SubItems.Add(device.Online ? Resources.ProductResources.str_yes : Resources.ProductResources.str_no);
                        listView_devices.Items.Add(item);
                    }
                }

                listView_devices.Columns[listView_devices.Columns.Count - 1].Width = -2;
            }
            
            // Clearing the list drops any selection, so the two selection-dependent buttons go
            // back to disabled.
            button_viewSettings.Enabled = false;
            button_deleteDevices.Enabled = false;
        }

        private void button_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the modal settings dialog for the selected device and rebuilds the list
        /// afterwards, whatever the dialog did. The selection check matters because
        /// SelectedIndexChanged also enables this button when a row is deselected.
        /// </summary>
        private void button_viewSettings_Click(object sender, EventArgs e)
        {
            int baseIndex = listView_devices.SelectedIndices.Count > 0 ? listView_devices.SelectedIndices[0] : -1;
            if (baseIndex != -1)
            {
                string selectedId = listView_devices.SelectedItems[0].Name;
                
                DeviceSettingsDialog deviceSettings = new DeviceSettingsDialog(selectedId);
                deviceSettings.ShowDialog();
                deviceSettings.Dispose();

                refreshDeviceList();
            }
        }

        /// <summary>
        /// A device that still has archives or jobs is refused with an error box. An online backup
        /// host needs a Yes to a restart prompt whose default is No; on Yes it is removed, the list
        /// is rebuilt, and then the process ends through Environment.Exit(1). Any other device type
        /// is removed without a prompt.
        /// </summary>
        private void button_deleteDevices_Click(object sender, EventArgs e)
        {
            int baseIndex = listView_devices.SelectedIndices.Count > 0 ? listView_devices.SelectedIndices[0] : -1;
            if (baseIndex != -1)
            {
                AMServeLib.Devices devices;
                devices = Utility.Host.AMEngine.GetDevices();
                if (devices != null)
                {
                    string selectedId = listView_devices.SelectedItems[0].Name;

                    if (devices.get_DoesDeviceIdHaveAssociatedArchivesOrJobs(selectedId))
                    {
                        MessageBoxEx.Show(this, Resources.ProductResources.str_unable_to_delete, Resources.ProductResources.str_error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }

                    bool restart = false;
                    bool doOperation = true;

                    AMServeLib.Device d = devices.GetDeviceWithId(selectedId);
                    if (d != null && d.DeviceType == AMServeLib.DeviceObjType.DOT_SelnodorOnlineBackupHost)
                    {
                        DialogResult res = MessageBoxEx.Show(this, Resources.ProductResources.str_restart_required, Resources.ProductResources.str_verify, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                        if (res == System.Windows.Forms.DialogResult.Yes)
                        {
                            restart = true;

                        }
                        else
                        {
                            doOperation = false;
                        }
                    }

                    if (doOperation)
                    {
                        devices.RemoveDeviceWithId(selectedId);
                        refreshDeviceList();
                    }

                    if (restart)
                    {
                        Environment.Exit(1);
                    }

                }
            }
        }

        /// <summary>
        /// Enables both buttons on any selection change, including one that leaves nothing
        /// selected. The click handlers check the selection themselves before acting.
        /// </summary>
        private void listView_devices_SelectedIndexChanged(object sender, EventArgs e)
        {
            button_viewSettings.Enabled = true;
            button_deleteDevices.Enabled = true;
        }

        /// <summary>
        /// The message shows the net change in the device count. For example, 3 devices before and
        /// 5 after shows 2. If as many devices vanish as appear, it shows 0.
        /// </summary>
        private void button_scanDevices_Click(object sender, EventArgs e)
        {
            AMServeLib.Devices devices;
            devices = Utility.Host.AMEngine.GetDevices();
            if (devices != null)
            {
                int countBefore, countAfter;
                countBefore = devices.DeviceCount;
                devices.RescanDevices();
                refreshDeviceList();
                countAfter = devices.DeviceCount;

                MessageBoxEx.Show(this, String.Format(Resources.ProductResources.str_device_scan_complete, (countAfter - countBefore)), Resources.ProductResources.str_success, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// DeviceAdded is read before Dispose, and the list is rebuilt only when a device was
        /// actually added.
        /// </summary>
        private void button_addDevice_Click(object sender, EventArgs e)
        {
            AddDeviceDialog add = new AddDeviceDialog();
            add.ShowDialog();

            if (add.DeviceAdded)
            {
                refreshDeviceList();
            }
            add.Dispose();

        }

        /// <summary>
        /// Follows the same path as the Settings button, but it also fetches the engine's device
        /// set first and does nothing if that is null.
        /// </summary>
        private void listView_devices_DoubleClick(object sender, EventArgs e)
        {
            int baseIndex = listView_devices.SelectedIndices.Count > 0 ? listView_devices.SelectedIndices[0] : -1;
            if (baseIndex != -1)
            {
                AMServeLib.Devices devices;
                devices = Utility.Host.AMEngine.GetDevices();
                if (devices != null)
                {
                    string selectedId = listView_devices.SelectedItems[0].Name;

                    DeviceSettingsDialog deviceSettings = new DeviceSettingsDialog(selectedId);
                    deviceSettings.ShowDialog();
                    deviceSettings.Dispose();

                    refreshDeviceList();

                }
            }
        }


    }
}
