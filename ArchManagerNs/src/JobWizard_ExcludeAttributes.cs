/*
 * Wizard page with five checkboxes, one per file attribute; a checked box means the job leaves out
 * files carrying that attribute. setDefaultsForJob loads each box from the job's exclude flag for
 * that attribute, and setJobFromSettings writes every box back, so the two form a load and save
 * pair over the same five attributes. Constructors given a parent wizard run InitPage, which
 * enables Next and Cancel, builds the controls and replaces the designer text with resource
 * strings.
 */
using ArchManagerNs.Resources;
using AMServeLib;

namespace ArchManagerNs {
    public partial class JobWizard_ExcludeAttributes : WizardPage {

        #region Configuration
        /// <summary>
        /// Every box is overwritten, so calling this again discards any edits the user made on the
        /// page.
        /// </summary>
        public void setDefaultsForJob( AMServeLib.Job job ) {
            checkBox_readOnly.Checked = job.get_ExcludeFileAttribute( AttributeType.AT_ReadOnly );
            checkBox_hidden.Checked = job.get_ExcludeFileAttribute( AttributeType.AT_Hidden );
            checkBox_system.Checked = job.get_ExcludeFileAttribute( AttributeType.AT_System );
            checkBox_archive.Checked = job.get_ExcludeFileAttribute( AttributeType.AT_Archive );
            checkBox_temporary.Checked = job.get_ExcludeFileAttribute( AttributeType.AT_Temporary );
        }

        /// <summary>
        /// Updates the protected job object with UI settings
        /// </summary>
        public void setJobFromSettings( ref AMServeLib.Job job ) {
            // All five attributes are written, unchecked ones included, so clearing a box removes
            // an exclusion the job already had.
            job.set_ExcludeFileAttribute( AttributeType.AT_ReadOnly, checkBox_readOnly.Checked );
            job.set_ExcludeFileAttribute( AttributeType.AT_Hidden, checkBox_hidden.Checked );
            job.set_ExcludeFileAttribute( AttributeType.AT_System, checkBox_system.Checked );
            job.set_ExcludeFileAttribute( AttributeType.AT_Archive, checkBox_archive.Checked );
            job.set_ExcludeFileAttribute( AttributeType.AT_Temporary, checkBox_temporary.Checked );
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the controls only, leaving the designer text and button states untouched.
        /// </summary>
        public JobWizard_ExcludeAttributes() {
            InitializeComponent();
        }

        public JobWizard_ExcludeAttributes( WizardFormBase parent ) : base( parent ) { InitPage(); }
        public JobWizard_ExcludeAttributes( WizardFormBase parent, WizardPageType pageType ) : base( parent, pageType ) { InitPage(); }
        #endregion

        #region Initialization
        /// <summary>
        /// Performs set up common to all constructors
        /// </summary>
        public void InitPage() {
            // Next is enabled from the start because no box needs to be checked; all unchecked
            // means nothing is excluded.
            this.ButtonStateNext |= WizardButtonState.Enabled;
            this.ButtonStateCancel |= WizardButtonState.Enabled;
            // Runs here, after the button states are set, so the controls exist before the
            // resource text below is assigned to them.
            InitializeComponent();

            this.Size = this.Size;
            Title = ProductResources.str_job_creation_wizard;
            Subtitle = ProductResources.str_exclude_attributes_wizard;
            ParentWizardForm.DiscoverPagePanelSize( this.Size );

            label_excludeAttributes.Text = ProductResources.str_select_exclude_attributes;
            checkBox_readOnly.Text = ProductResources.str_attribute_read_only;
            checkBox_hidden.Text = ProductResources.str_attribute_hidden;
            checkBox_system.Text = ProductResources.str_attribute_system;
            checkBox_archive.Text = ProductResources.str_attribute_archive;
            checkBox_temporary.Text = ProductResources.str_attribute_temporary;
        }
        #endregion
    }
}
