/*
 * Wizard page where the user builds a list of folder paths for a job, keeping the wizard's Next
 * button in step with whether that list is empty. Browsing adds a path and enables Next, while
 * removing the last path disables it; each change is pushed to the parent form through
 * UpdateWizardForm. setDefaultsForJob fills the list from an existing job, and setJobFromSettings
 * replaces a job's folders with the list. The page that follows depends on the IsSimpleWizard
 * flag, which the overview page sets on the shared JobWizard, and on IsLimitedWizard.
 */
using System;
using System.Windows.Forms;

namespace ArchManagerNs
{
   public partial class JobWizard_Folders : WizardPage
   {

      #region Construction

      /// <summary>
      /// Constructor
      /// </summary>
      public JobWizard_Folders()
         : base()
      {
         // The parameterless form has no parent wizard, so it only builds the controls and leaves
         // titles, button states and resource texts unset.
         InitializeComponent();
      }

      public JobWizard_Folders(WizardFormBase parent)
         : base(parent)
      {
          InitPage();
      }

      public JobWizard_Folders(WizardFormBase parent, WizardPageType pageType)
         : base(parent, pageType)
      {
          InitPage();
      }

      public void InitPage()
      {
          // Next starts disabled because the list is empty; adding a folder or loading a job that
          // has folders enables it.
          ButtonStateNext &= ~WizardButtonState.Enabled;
          ButtonStateCancel |= WizardButtonState.Enabled;

          InitializeComponent();
          this.Size = Size;

          Title = ArchManagerNs.Resources.ProductResources.str_job_creation_wizard;
          Subtitle = ArchManagerNs.Resources.ProductResources.str_folders_to_include;

          // This runs after InitializeComponent so that the parent measures the page at its
          // designer size.
          ParentWizardForm.DiscoverPagePanelSize(this.Size);

          label_selectFolders.Text = ArchManagerNs.Resources.ProductResources.str_select_folders_to_be_archived;
          button_removeFolder.Text = ArchManagerNs.Resources.ProductResources.str_remove;
          button_browseFolders.Text = ArchManagerNs.Resources.ProductResources.str_browse;
          // Remove stays off until the list reports a selection change.
          button_removeFolder.Enabled = false;
      }
      #endregion Construction

      #region Private methods and properties

      public override WizardPage GetNextPage()
      {

         JobWizard parentWizard = (ParentWizardForm as JobWizard);

         // Simple and limited wizards take NextPages[0], and the full wizard takes NextPages[1],
         // so this page needs two next pages for the advanced path.
         if (parentWizard.IsSimpleWizard || parentWizard.IsLimitedWizard)
         {
            return NextPages[0];
         }
         else
         {
            return NextPages[1];
         }
      }

      #endregion Private methods and properties

      private void button_browseFolders_Click(object sender, EventArgs e)
      {
         FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
         DialogResult browse_result;
         browse_result = folderBrowser.ShowDialog();

         if (browse_result == DialogResult.OK)
         {
            listBox_folderList.Items.Add(folderBrowser.SelectedPath);
            ButtonStateNext |= WizardButtonState.Enabled;
            // Lets the parent form redraw its buttons from this page's new ButtonStateNext.
            ParentWizardForm.UpdateWizardForm(this);

         }
         folderBrowser.Dispose();
      }

      private void button_removeFolder_Click(object sender, EventArgs e)
      {
         // The list allows several selections, but SelectedIndex gives only the lowest selected
         // index, so each click removes a single item.
         int selectedIndex = listBox_folderList.SelectedIndex;
         if(selectedIndex != -1) // then at least one is selected.
         {
            listBox_folderList.Items.RemoveAt(selectedIndex);
            button_removeFolder.Enabled = false;
         }
         // This is checked even when nothing was removed, so an empty list always leaves Next
         // disabled.
         if (listBox_folderList.Items.Count <= 0)
         {
            ButtonStateNext &= ~WizardButtonState.Enabled;
            ParentWizardForm.UpdateWizardForm(this);
         }
      }



      public void setDefaultsForJob(AMServeLib.Job job)
      {

         listBox_folderList.Items.Clear();
         int count = job.FolderCount;
         if (count > 0)
         {
            ButtonStateNext |= WizardButtonState.Enabled;
         }
         // Counts down from FolderCount, so for a job holding A, B and C at indices 0, 1 and 2,
         // the list shows C, B, A.
         while (count > 0)
         {
            count--;
            listBox_folderList.Items.Add(job.GetFolderAtIndex(count));
         }
      }

      public void setJobFromSettings(ref AMServeLib.Job job)
      {
         try
         {
            // Empties the job first, removing from the last index so that the lower indices stay
            // valid while the job shrinks.
            int count = job.FolderCount;
            while (count > 0)
            {
               count--;
               job.RemoveFolder(job.GetFolderAtIndex(count));
            }

            // Copies the list entries into the job in list order, starting at index 0.
            int i = 0;
            while (true)
            {
               string item = listBox_folderList.Items[i].ToString();
               if (item.Length == 0)
               {
                  break;
               }
               job.AddFolder(item);
               i++;
            }

         }
         catch (Exception)
         {

         }
      }

      private void listBox_folderList_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Any selection change, including one that clears the selection, turns Remove on.
         button_removeFolder.Enabled = true;
      }

      private void label_selectFolders_Click(object sender, EventArgs e)
      {

      }
   }
}
