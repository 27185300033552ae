/*
 * Wizard page where the user names the job before it is saved. Constructors given a parent wizard
 * run InitPage, which enables Next and Cancel, builds the controls, sets the title texts and
 * reports the page size to the parent. setDefaultsForJob prefills the name from a job, and
 * JobDescription returns whatever the box holds when it is read.
 */
using System;
using AMServeLib;
using ArchManagerNs.Resources;

namespace ArchManagerNs {
	public partial class JobWizard_Complete : WizardPage {

		/// <summary>
		/// Builds the controls only; no button states, titles or resource text are set.
		/// </summary>
		public JobWizard_Complete() {
			InitializeComponent();
		}
		public JobWizard_Complete( WizardFormBase parent ):base(parent) {
			InitPage();
		}
		public JobWizard_Complete( WizardFormBase parent, WizardPageType pageType ):base(parent, pageType) {
			InitPage();
		}

		public void InitPage() {

			ButtonStateNext |= WizardButtonState.Enabled;
			ButtonStateCancel |= WizardButtonState.Enabled;

			InitializeComponent();

			Size = Size;
			Title = ProductResources.str_job_creation_wizard;
			Subtitle = ProductResources.str_ready_to_save_job;

			ParentWizardForm.DiscoverPagePanelSize( Size );

			label_jobReady.Text = ProductResources.str_job_ready;
			label_jobName.Text = ProductResources.str_job_friendly_name;
		}

		/// <summary>
		/// The name the job is saved under.
		/// </summary>
		public string JobDescription {
			get { return textBox_jobName.Text; }
		}

		public void setDefaultsForJob( Job job ) {
			textBox_jobName.Text = job.FriendlyName;
		}
	}
}
