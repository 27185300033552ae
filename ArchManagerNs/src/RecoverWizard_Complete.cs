using System.Windows.Forms;

namespace ArchManagerNs {
    public partial class RecoverWizard_Complete : WizardPage
    {
        public RecoverWizard_Complete() {
            InitializeComponent();
        }
        public RecoverWizard_Complete(WizardFormBase parent)
            : base(parent) {
            InitPage();
        }

        public RecoverWizard_Complete(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType) {
            InitPage();
        }

        /// <summary>
        /// Next and Cancel start enabled because this closing page has nothing left to choose. The
        /// panel size is reported only after InitializeComponent, so the wizard sees the designed
        /// 508x150 page.
        /// </summary>
        public void InitPage() {
            ButtonStateNext |= WizardButtonState.Enabled;
            ButtonStateCancel |= WizardButtonState.Enabled;
            InitializeComponent();
            this.Size = this.Size;
            Title = Resources.ProductResources.str_recover_files_wizard;
            Subtitle = Resources.ProductResources.str_ready_to_recover;

            // because the wizard is designed one way, and the page is shown another
            // we have to make these padding adjustments for the containing panel.
            // then turn around and pretend it's the size it was originally designed at
            // so that the dock=fill in the derived class actually works.
            ParentWizardForm.DiscoverPagePanelSize(this.Size);
            // Replaces the designer text with the localized string.
            label_recoveryReady.Text = Resources.ProductResources.str_recovery_ready;
        }
    }
}
