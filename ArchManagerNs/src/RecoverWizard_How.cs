/*
 * First page of the recover wizard, where three radio buttons pick how files are chosen.
 * GetNextPage maps the checked button to a fixed slot in NextPages. The choice is read only when
 * GetNextPage is called, so the page returned always follows the button checked at that moment.
 */
namespace ArchManagerNs {
    public partial class RecoverWizard_How : WizardPage
    {
        /// <summary>
        /// The parameterless constructor only builds the controls; it sets no title, button states
        /// or resource texts.
        /// </summary>
        public RecoverWizard_How() {
            InitializeComponent();
        }
        public RecoverWizard_How(WizardFormBase parent)
            : base(parent) {
            InitPage();
        }

        public RecoverWizard_How(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType) {
            InitPage();
        }

        /// <summary>
        /// The designer checks the by-folder choice, so Next is enabled from the start.
        /// </summary>
        public void InitPage() {
            ButtonStateNext |= WizardButtonState.Enabled;
            ButtonStateCancel |= WizardButtonState.Enabled;
            InitializeComponent();
            this.Size = this.Size;
            Title = Resources.ProductResources.str_recover_files_wizard;
            Subtitle = Resources.ProductResources.str_recover_how;

            // Must follow InitializeComponent, since the parent sizes its page panel from this
            // page's Size.
            ParentWizardForm.DiscoverPagePanelSize(this.Size);

            radioButton_byFolder.Text = Resources.ProductResources.str_by_folder;
            radioButton_byFilename.Text = Resources.ProductResources.str_by_filename;
            radioButton_byDate.Text = Resources.ProductResources.str_by_date;
        }

        /// <summary>
        /// NextPages holds the folder, file name and date pages, in the order RecoverWizard adds
        /// them.
        /// </summary>
        public override WizardPage GetNextPage() {
            if (NextPages.Count != 3) {
                throw new WizardFormException("The recover wizard's first page expects three \"next\" pages to be specified.");
            }

            // Only one radio button can be checked, so the by-folder slot [0] is also the fallback
            // when neither of the other choices is checked.
            if (radioButton_byFilename.Checked) {
                return NextPages[1];
            } else if (radioButton_byDate.Checked) {
                return NextPages[2];
            } else {
                return NextPages[0];
            }
        }
    }
}
