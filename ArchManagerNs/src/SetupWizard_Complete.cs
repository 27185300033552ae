/*
 * Final setup wizard page that shows the completion message and passes its checkbox state to the
 * parent SetupWizard as AutomaticallyRunJobWizardAfterSetup, once at init and again on every
 * change.
 */
using System;
using System.Windows.Forms;
using ArchManagerNs.Resources;

namespace ArchManagerNs {
	public partial class SetupWizard_Complete : WizardPage {

		public SetupWizard_Complete() {
			InitializeComponent();
		}
		public SetupWizard_Complete( WizardFormBase parent ):base(parent) {
			InitPage();
		}
		public SetupWizard_Complete( WizardFormBase parent, WizardPageType pageType ):base(parent, pageType) {
			InitPage();
		}

		public void InitPage() {

			ButtonStateNext |= WizardButtonState.Enabled;
			ButtonStateCancel |= WizardButtonState.Enabled;

			InitializeComponent();

			Size = Size;
			Title = ProductResources.str_welcome;
			Subtitle = ProductResources.str_one_time_setup_complete;

			ParentWizardForm.DiscoverPagePanelSize( Size );

			textBox_setupComplete.Text = string.Format( ProductResources.str_congratulations, Utility.ProductLongName );
			checkBox_createJobOnExit.Text = ProductResources.str_launch_job_wizard_now;

			// Pushed once here so the designer's checked default reaches the parent even if the
			// box is never toggled.
			updateRunJobSetting();
		}

		private void updateRunJobSetting() {
			// Requires the parent form to be a SetupWizard, since the cast result is used without
			// a null check.
			SetupWizard parentWiz = ParentWizardForm as SetupWizard;
			parentWiz.AutomaticallyRunJobWizardAfterSetup = checkBox_createJobOnExit.Checked;
		}


		private void checkBox_createJobOnExit_CheckedChanged( object sender, EventArgs e ) {
			updateRunJobSetting();
		}
	}
}
