/*
 * First page of the job wizard, where the user chooses to build a new job from scratch or from an
 * existing job, and on premium installs can opt into the advanced wizard. The chosen radio button
 * decides which of the page's two next pages follows. The advanced check box writes IsSimpleWizard
 * on the parent JobWizard, and later pages such as the folders page read that flag to choose their
 * own next page. Next stays disabled until a radio button changes.
 */
using System;
using System.Windows.Forms;

namespace ArchManagerNs
{
   public partial class JobWizard_Overview : WizardPage
   {
      #region Construction


      public JobWizard_Overview()
         : base()
      {
         InitializeComponent();
      }


      public JobWizard_Overview(WizardFormBase parent) : base(parent)
      {
          InitPage();
      }


      public JobWizard_Overview(WizardFormBase parent, WizardPageType pageType)
         : base(parent, pageType)
      {
          InitPage();
      }


      public void InitPage()
      {
          // Neither option counts as chosen yet, so Next waits for a radio button to change.
          ButtonStateNext &= ~WizardButtonState.Enabled;
          ButtonStateCancel |= WizardButtonState.Enabled;

         InitializeComponent();
         this.Size = Size;

         Title = ArchManagerNs.Resources.ProductResources.str_job_creation_wizard;
         Subtitle = ArchManagerNs.Resources.ProductResources.str_select_new_or_existing_job;

         ParentWizardForm.DiscoverPagePanelSize(this.Size);

         radioButton_newJob.Text = ArchManagerNs.Resources.ProductResources.str_create_new_job;
         textBox_newJob.Text = ArchManagerNs.Resources.ProductResources.str_create_new_job_info;
         radioButton_newJobFromTemplate.Text = ArchManagerNs.Resources.ProductResources.str_create_job_from_template;
         textBox_newJobFromTemplate.Text = ArchManagerNs.Resources.ProductResources.str_create_job_from_template_info;
         checkBox_useAdvancedWizard.Text = ArchManagerNs.Resources.ProductResources.str_use_advanced_wizard;

         JobWizard parentWizard = (ParentWizardForm as JobWizard);
         // Starts from the check box, which the designer leaves unchecked, so premium users begin
         // in the simple wizard.
         bool isSimpleWizard = !checkBox_useAdvancedWizard.Checked;
         if (Utility.IsPremium)
         {
            checkBox_useAdvancedWizard.Enabled = true;
         }
         else
         {
            // Non-premium installs are locked to the simple wizard, whatever the box holds.
            isSimpleWizard = true;
            checkBox_useAdvancedWizard.Enabled = false;
         }
         parentWizard.IsSimpleWizard = isSimpleWizard;
      }
      #endregion Construction


      #region Private methods and properties

      public override WizardPage GetNextPage()
      {
         // Exactly two next pages are required: index 0 for a job built from a template and index
         // 1 for a job built from scratch.
         if (NextPages.Count != 2)
         {
            throw new WizardFormException("Page 1 expects two \"next\" pages to be specified.");
         }

         if (radioButton_newJobFromTemplate.Checked)
         {
            return NextPages[0];
         }
         else
         {
            return NextPages[1];
         }

      }


      #endregion Private methods and properties

      private void radioButton_newJob_CheckedChanged(object sender, EventArgs e)
      {
         // CheckedChanged fires for both the newly checked and the newly unchecked button, so each
         // handler simply enables Next and asks the parent to refresh its buttons.
         ButtonStateNext |= WizardButtonState.Enabled;
         ParentWizardForm.UpdateWizardForm(this);
      }

      private void radioButton_newJobFromTemplate_CheckedChanged(object sender, EventArgs e)
      {
         ButtonStateNext |= WizardButtonState.Enabled;
         ParentWizardForm.UpdateWizardForm(this);
      }

      private void checkBox_useAdvancedWizard_CheckedChanged(object sender, EventArgs e)
      {
         JobWizard parentWizard = (ParentWizardForm as JobWizard);
         // Updated on every toggle; the user can only toggle the box on premium installs, because
         // it is disabled otherwise.
         parentWizard.IsSimpleWizard = !checkBox_useAdvancedWizard.Checked;
      }

   }
}
