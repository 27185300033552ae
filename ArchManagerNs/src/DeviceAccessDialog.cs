/*
 * Lets the user change the stored username and password of one device, found by id in the engine's
 * device list when the dialog is built. On load it fills the labels from resources and from the
 * device's current name and username, or closes at once when no device matched. Save copies the
 * fields to the device and flushes the device settings only if the device accepts the new
 * identity; otherwise it shows an error and stays open.
 */
using System;
using System.Windows.Forms;
using ArchManagerNs.Resources;

namespace ArchManagerNs {
    public partial class DeviceAccessDialog : Form {
        public DeviceAccessDialog(string deviceId) {
            InitializeComponent();

            // The lookup runs before Load, so an unknown id leaves mDevice null and the Load
            // handler closes the dialog.
            AMServeLib.Devices devices = Utility.Host.AMEngine.GetDevices();
            mDevice = devices.GetDeviceWithId(deviceId);
        }

        private AMServeLib.Device mDevice;

        private void DeviceAccessDialog_Load(object sender, EventArgs e) {
            if (mDevice == null) {
                Close(); return;
            }

            label_deviceName.Text = ProductResources.str_device_name;
            label_deviceNameText.Text = mDevice.FriendlyName;
            label_username.Text = ProductResources.str_username;
            textBox_username.Text = mDevice.Username;
            label_password.Text = ProductResources.str_password;
            button_cancel.Text = ProductResources.str_cancel;
            button_save.Text = ProductResources.str_save;

            // Typing starts in the password box, which also has TabIndex 0, while the username
            // stays prefilled.
            textBox_password.Focus();
        }

        private void button_cancel_Click(object sender, EventArgs e) {
            Close();
        }

        private void button_save_Click(object sender, EventArgs e) {
            // On failure nothing is written and the typed values remain for another try.
            if (mDevice.ValidateNewIdentity(textBox_username.Text, textBox_password.Text, "", "", 0, 0)) {
                // save the settings
                mDevice.Username = textBox_username.Text;
                mDevice.Password = textBox_password.Text;
                Utility.Host.AMEngine.GetDevices().FlushSettings();
                Close();
            } else {
                MessageBoxEx.Show(this, ProductResources.str_unable_to_locate_device,
                    ProductResources.str_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
