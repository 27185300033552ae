namespace ArchManagerNs {
    public partial class RecoverWizard_ByDate : WizardPage
    {
        public RecoverWizard_ByDate() {
            InitializeComponent();
        }
        public RecoverWizard_ByDate(WizardFormBase parent)
            : base(parent) {
            InitPage();
        }

        public RecoverWizard_ByDate(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType) {
            InitPage();
        }

        /// <summary>
        /// RecoverWizard reads no items from this page; Finish submits only the rows on the folder
        /// and file name pages.
        /// </summary>
        public void InitPage() {
            ButtonStateNext |= WizardButtonState.Enabled;
            ButtonStateCancel |= WizardButtonState.Enabled;
            InitializeComponent();
            this.Size = this.Size;
            Title = Resources.ProductResources.str_recover_files_wizard;
            Subtitle = Resources.ProductResources.str_recover_by_date;

            ParentWizardForm.DiscoverPagePanelSize(this.Size);
        }
    }
}
