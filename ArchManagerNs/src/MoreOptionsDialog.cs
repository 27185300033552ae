/*
 * Modal options dialog that lets the user pause scheduled events in the engine reached through the
 * IAMAccess passed in, and open the device manager. Load copies the engine's pause state into the
 * check box. The check box handler writes back only real differences and records each one in a
 * flag that a caller can read through GlobalSettingsChanged.
 */
using System;
using System.Windows.Forms;

namespace ArchManagerNs
{
    public partial class MoreOptionsDialog : Form
    {
        private IAMAccess mAccess;
        private bool mGlobalSettingsChanged = false;

        public MoreOptionsDialog(IAMAccess access)
        {
            InitializeComponent();
            mAccess = access;
        }

        /// <summary>
        /// True once the dialog has changed an engine-wide setting, so the caller can refresh
        /// what depends on it.
        /// </summary>
        public bool GlobalSettingsChanged
        {
            get { return mGlobalSettingsChanged; }
        }

        private void MoreOptionsDialog_Load(object sender, EventArgs e)
        {
            // The designer texts are overwritten here by resource strings, so the localized text
            // appears only once Load runs.
            this.Text = Resources.ProductResources.str_options;
            this.checkBox_pauseScheduledEvents.Text = Resources.ProductResources.str_pause_scheduled_events;
            this.button_deviceManager.Text = Resources.ProductResources.str_device_manager;
            this.button_exit.Text = Resources.ProductResources.str_exit;

            // Matching the engine's state here is not a change, so the handler leaves the flag.
            checkBox_pauseScheduledEvents.Checked = mAccess.AMEngine.PauseScheduledEvents;
        }

        private void checkBox_pauseScheduledEvents_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is never cleared, so checking and then unchecking the box leaves it true
            // even though the engine ends where it began.
            if (mAccess.AMEngine.PauseScheduledEvents != checkBox_pauseScheduledEvents.Checked)
            {
                mAccess.AMEngine.PauseScheduledEvents = checkBox_pauseScheduledEvents.Checked;
                mGlobalSettingsChanged = true;
            }
        }

        private void button_deviceManager_Click(object sender, EventArgs e)
        {
            DeviceManagerDialog deviceManager = new DeviceManagerDialog();
            deviceManager.ShowDialog();
        }

        private void button_exit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
