using System;
using System.Windows.Forms;
using AMServeLib;
using ArchManagerNs.Resources;

namespace ArchManagerNs {
	public partial class JobWizard_StorageDevice : WizardPage {

		private string mUserUpdatedDeviceId = "";
		private bool bmUserUpdatedDeviceId = false;

		public JobWizard_StorageDevice() {
			InitializeComponent();
		}
		public JobWizard_StorageDevice( WizardFormBase parent ):base(parent) {
			InitPage();
		}
		public JobWizard_StorageDevice( WizardFormBase parent, WizardPageType pageType ):base(parent, pageType) {
			InitPage();
		}


		public void InitPage() {

			// Next is enabled once a device is selected.
			ButtonStateNext &= ~WizardButtonState.Enabled;
			ButtonStateCancel |= WizardButtonState.Enabled;

			InitializeComponent();

			Size = Size;
			Title = ProductResources.str_job_creation_wizard;
			Subtitle = ProductResources.str_storage_device_to_use;
			ParentWizardForm.DiscoverPagePanelSize( Size );

			label_selectStorageTarget.Text = ProductResources.str_select_storage_device;

			columnHeader_deviceName.Text = ProductResources.str_device_name;
			columnHeader_totalSpace.Text = ProductResources.str_total_space;
			columnHeader_deviceType.Text = ProductResources.str_device_type;

			updateDeviceList();
		}

		/// <summary>
		/// Selects the device of the job being edited.
		/// </summary>
		public string ForceToDeviceId {
			set { selectDevice( value ); }
		}

		/// <summary>
		/// A local disk cannot hold a proxy for another local disk, so only the other device types
		/// lead to the proxy page.
		/// </summary>
		public bool DeviceSupportsProxyStorage {
			get {
				Device dev = Utility.Host.AMEngine.GetDevices().GetDeviceWithId( getSelectedDeviceId() );
				return ( dev != null ) && ( dev.DeviceType != DeviceObjType.DOT_LocalFileSystem );
			}
		}

		public override WizardPage GetNextPage() {
			return DeviceSupportsProxyStorage ? NextPages[1] : NextPages[0];
		}

		private void updateDeviceList() {
			Devices devs = Utility.Host.AMEngine.GetDevices();
			if( devs != null ) {
				listView_storageDevices.Items.Clear();

				// Devices appear in reverse index order, as on the proxy page.
				int ndx = devs.DeviceCount;
				while( ndx > 0 ) {
					ndx--;
					Device dev = devs.GetDeviceAtIndex( ndx );
					ListViewItem item = new ListViewItem();
					item.Tag = dev.Id;
					item.Name = dev.Id;
					item.Text = dev.FriendlyName;
					item.SubItems.Add( Utility.FormatSize( dev.TotalBytes ) );
					item.SubItems.Add( Utility.getDeviceType( dev.DeviceType ) );
					listView_storageDevices.Items.Add( item );
				}
			}
			listView_storageDevices.Columns[listView_storageDevices.Columns.Count - 1].Width = -2;
		}

		private void selectDevice( string deviceId ) {
			int ndx = listView_storageDevices.Items.IndexOfKey( deviceId );
			if( ndx != -1 ) {
				listView_storageDevices.Focus();
				listView_storageDevices.Items[ndx].Selected = true;
				ButtonStateNext |= WizardButtonState.Enabled;
				Application.DoEvents();
			}
		}

		public void setDefaultsForJob( Job job ) {

			// The row selected below is not the user's choice, so the flag keeps its value.
			bool bUserUpdated = bmUserUpdatedDeviceId;
			updateDeviceList();

			// A choice the user made on this page wins over the job's device.
			selectDevice( bmUserUpdatedDeviceId ? mUserUpdatedDeviceId : job.Device.Id );
			bmUserUpdatedDeviceId = bUserUpdated;
		}

		public void selectDeviceInListView() {
			if( listView_storageDevices.SelectedIndices.Count > 0 ) {
				listView_storageDevices.Focus();
				listView_storageDevices.Items[listView_storageDevices.SelectedIndices[0]].Selected = true;
			}

			Application.DoEvents();
		}

		/// <summary>
		/// Returns an empty string when nothing is selected.
		/// </summary>
		public string getSelectedDeviceId() {

			string selId = "";

			try {

				selId = listView_storageDevices.SelectedItems[0].Tag.ToString();

			}
			catch( Exception ) {
			}
			return selId;
		}
		private void listView_storageDevices_SelectedIndexChanged( object sender, EventArgs e ) {
			if( listView_storageDevices.SelectedItems.Count > 0 ) {
				// Remembered so a later rebuild in setDefaultsForJob restores this choice. Only a
				// row the user picks in the focused list is the user's choice.
				mUserUpdatedDeviceId = listView_storageDevices.SelectedItems[0].Tag.ToString();
				bmUserUpdatedDeviceId |= listView_storageDevices.Focused;
				ButtonStateNext |= WizardButtonState.Enabled;
			}
			else {
				ButtonStateNext &= ~WizardButtonState.Enabled;
			}
			ParentWizardForm.UpdateWizardForm( this );
		}
	}
}
