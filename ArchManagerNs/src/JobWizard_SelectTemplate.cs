/*
 * Wizard page that lists the user's existing jobs so one can be chosen as the starting point for a
 * new job. InitPage fills the list from the host's jobs, keying each row by job id. setDefaultJob
 * preselects a row by that id, and getSelectedJobId reads the id back. Next starts disabled; the
 * selection handler switches it on or off and asks the parent wizard to refresh its buttons.
 */
using System;
using System.Windows.Forms;
using AMServeLib;
using ArchManagerNs.Resources;

namespace ArchManagerNs {
	public partial class JobWizard_SelectTemplate : WizardPage {

		public JobWizard_SelectTemplate() {
			InitializeComponent();
		}
		public JobWizard_SelectTemplate( WizardFormBase parent ):base(parent) {
			InitPage();
		}
		public JobWizard_SelectTemplate( WizardFormBase parent, WizardPageType pageType ):base(parent, pageType) {
			InitPage();
		}


		public void InitPage() {

			// Next is enabled once a job is selected.
			ButtonStateNext &= ~WizardButtonState.Enabled;
			ButtonStateCancel |= WizardButtonState.Enabled;

			InitializeComponent();

			Size = Size;
			Title = ProductResources.str_job_creation_wizard;
			Subtitle = ProductResources.str_select_template_job;
			ParentWizardForm.DiscoverPagePanelSize( Size );

			label_selectTemplate.Text = ProductResources.str_select_template_job_info;

			columnHeader_jobName.Text = ProductResources.str_job_friendly_name;
			columnHeader_jobType.Text = ProductResources.str_type;
			columnHeader_jobDevice.Text = ProductResources.str_device_name;

			// The jobs appear in reverse index order, as in the main window's job list.
			int ndx = Utility.Host.AMUser.JobCount;
			while( ndx > 0 ) {
				// Decrementing before the fetch visits indices JobCount-1 down to 0; for example,
				// a count of 3 gives 2, 1, 0. Null jobs are skipped.
				ndx--;
				Job j = Utility.Host.AMUser.GetJobAtIndex( ndx );
				if( j != null ) {
					ListViewItem item = new ListViewItem();
					item.Tag = j.Id;
					// Name is the key that IndexOfKey matches in setDefaultJob; Tag is what
					// getSelectedJobId reads.
					item.Name = j.Id;
					item.Text = j.FriendlyName;
					item.SubItems.Add( Utility.getScheduleType( j.ScheduleRuleType ) );
					item.SubItems.Add( j.Device.FriendlyName );
					listView_jobs.Items.Add( item );
				}
			}
			// A width of -2 makes the last column fill the rest of the list's width.
			listView_jobs.Columns[listView_jobs.Columns.Count - 1].Width = -2;
		}

		public void setDefaultJob( string jobId ) {
			int ndx = listView_jobs.Items.IndexOfKey( jobId );
			// An unknown id leaves the selection as it is; a match fires SelectedIndexChanged,
			// which enables Next.
			if( ndx != -1 ) {
				listView_jobs.Focus();
				listView_jobs.Items[ndx].Selected = true;
			}
		}

		/// <summary>
		/// Returns an empty string when nothing is selected.
		/// </summary>
		public string getSelectedJobId() {

			string selId = "";

			try {

				// With nothing selected, index 0 throws and the empty catch leaves the empty
				// string.
				selId = listView_jobs.SelectedItems[0].Tag.ToString();

			}
			catch( Exception ) {
			}
			return selId;
		}
		private void listView_jobs_SelectedIndexChanged( object sender, EventArgs e ) {
			if( listView_jobs.SelectedItems.Count > 0 ) {
				ButtonStateNext |= WizardButtonState.Enabled;
			}
			else {
				ButtonStateNext &= ~WizardButtonState.Enabled;
			}
			// The parent is told so that it re-reads this page's button states.
			ParentWizardForm.UpdateWizardForm( this );
		}
	}
}
