/*
 * Offers a "None" row plus the engine's local file system devices so the user can choose where
 * proxy data goes, then writes that choice into a Job. The parented constructors run InitPage,
 * which builds the controls and fills the list; setDefaultsForJob rebuilds the list and reselects
 * a row, and setJobFromSettings reads the selection back. A row clicked in the focused list is
 * remembered, and that id wins over the job's own ProxyDeviceId when defaults are applied again.
 */
using System;
using System.Windows.Forms;
using AMServeLib;
using ArchManagerNs.Resources;

namespace ArchManagerNs {
	public partial class JobWizard_ProxyStorageDevice : WizardPage {

		/// <summary>
		/// Tag and Name of the placeholder "None" row; setDefaultsForJob finds rows by Name, and
		/// setJobFromSettings turns this value into an empty ProxyDeviceId.
		/// </summary>
		private const string mDevIdNone = "20747BF3-A4C2-4EA2-8691-A52C7C2714AA";

		private string mUserUpdatedDeviceId = "";
		private bool bmUserUpdatedDeviceId = false;

		/// <summary>
		/// Builds only the controls: without InitPage the list stays empty and the texts keep their
		/// designer values.
		/// </summary>
		public JobWizard_ProxyStorageDevice() {
			InitializeComponent();
		}
		public JobWizard_ProxyStorageDevice( WizardFormBase parent ):base(parent) {
			InitPage();
		}
		public JobWizard_ProxyStorageDevice( WizardFormBase parent, WizardPageType pageType ):base(parent, pageType) {
			InitPage();
		}


		public void InitPage() {

			ButtonStateNext |= WizardButtonState.Enabled;
			ButtonStateCancel |= WizardButtonState.Enabled;

			InitializeComponent();

			Size = Size;
			Title = ProductResources.str_job_creation_wizard;
			Subtitle = ProductResources.str_proxy_storage_device_to_use;
			ParentWizardForm.DiscoverPagePanelSize( Size );

			label_selectStorageTarget.Text = ProductResources.str_proxy_storage_device;

			columnHeader_deviceName.Text = ProductResources.str_device_name;
			columnHeader_totalSpace.Text = ProductResources.str_total_space;
			columnHeader_deviceType.Text = ProductResources.str_device_type;
			

			updateDeviceList( true );
		}

		private void updateDeviceList( bool bFirstPass = false ) {
			Devices devs = Utility.Host.AMEngine.GetDevices();
			listView_storageDevices.Items.Clear();

			// The placeholder goes in first, so index 0 is always "None" and serves as the
			// fallback selection.
			ListViewItem item = new ListViewItem();
			item.Tag = mDevIdNone;
			item.Name = mDevIdNone;
			item.Text = ProductResources.str_none;

			listView_storageDevices.Items.Add( item );

			if( devs != null ) {
				int ndx = devs.DeviceCount;
				// Walks from the last device down to index 0, so devices appear in reverse engine
				// order; every type other than DOT_LocalFileSystem is skipped.
				while( ndx > 0 ) {
					ndx--;
					Device dev = devs.GetDeviceAtIndex( ndx );
					if( dev.DeviceType == DeviceObjType.DOT_LocalFileSystem ) {
						item = new ListViewItem();
						item.Tag = dev.Id;
						item.Name = dev.Id;
						item.Text = dev.FriendlyName;
						item.SubItems.Add( Utility.FormatSize( dev.TotalBytes ) );
						item.SubItems.Add( Utility.getDeviceType( dev.DeviceType ) );
						listView_storageDevices.Items.Add( item );
					}
				}
			}
			// A width of -2 lets the last column auto-size.
			listView_storageDevices.Columns[listView_storageDevices.Columns.Count - 1].Width = -2;

			if( bFirstPass == true ) {
				listView_storageDevices.Focus();
				listView_storageDevices.Items[0].Selected = true;
				Application.DoEvents();
			}

		}


		public void setJobFromSettings( ref Job job, bool bDoesDeviceSupportProxy ) {

			// With nothing selected this is "", which is not the placeholder id, so the later
			// assignment stores "" as well.
			string selId = getSelectedDeviceId();

			if( ( selId == mDevIdNone ) || bDoesDeviceSupportProxy == false ) {
				job.ProxyDeviceId = "";
				return;

			}

			job.ProxyDeviceId = selId;
		}


		public void setDefaultsForJob( Job job ) {

			// The row selected below is not the user's choice, so the flag keeps its value.
			bool bUserUpdated = bmUserUpdatedDeviceId;
			updateDeviceList();

			// Keys match item.Name, which holds the device id. Example: the user picked device A
			// earlier and the job holds B; A is reselected if it is still listed, and an id not in
			// the list falls back to the "None" row.
			int ndx = listView_storageDevices.Items.IndexOfKey( bmUserUpdatedDeviceId ? mUserUpdatedDeviceId : job.ProxyDeviceId );

			if( ndx != -1 ) {
				listView_storageDevices.Focus();
				listView_storageDevices.Items[ndx].Selected = true;
				Application.DoEvents();
			}
			else {
				listView_storageDevices.Focus();
				listView_storageDevices.Items[0].Selected = true;
				Application.DoEvents();
			}
			bmUserUpdatedDeviceId = bUserUpdated;
		}

		public void selectDeviceInListView()
		{
			int ndx = listView_storageDevices.SelectedIndices.Count > 0 ? listView_storageDevices.SelectedIndices[0] : -1;

			if (ndx != -1)
			{
				listView_storageDevices.Focus();
				listView_storageDevices.Items[ndx].Selected = true;
			}

			Application.DoEvents();
		}

		/// <summary>
		/// Returns "" when no row is selected, because SelectedItems[0] then throws and the
		/// exception is swallowed.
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
			try {
				// Only a row the user picks in the focused list is the user's choice.
				if( listView_storageDevices.SelectedItems.Count > 0 && listView_storageDevices.Focused ) {
					mUserUpdatedDeviceId = listView_storageDevices.SelectedItems[0].Tag.ToString();
					bmUserUpdatedDeviceId = true;
				}
			}
			catch( Exception ex ) {
				Console.Write( ex.Message );
			}
		}
	}
}
