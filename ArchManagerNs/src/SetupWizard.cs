/*
 * Four-page setup wizard built on WizardFormBase. Load creates the pages, links them and starts
 * the wizard, while this form's own Back, Next and Cancel handlers move through PageChain. Next
 * normally asks the current page for its successor, except on the key page, where the scan flag
 * picks either the import page or the closing page. On the closing page, Next saves every visited
 * page and closes only if all saves succeed; Cancel closes without saving.
 */
using System;

namespace ArchManagerNs
{
    /// <summary>
    /// First-run setup: welcome, encryption key, the optional import of existing archives, and the
    /// closing page that offers to start the job wizard.
    /// </summary>
    public class SetupWizard : WizardFormBase
    {
        private System.ComponentModel.IContainer components;
        private SetupWizard_Welcome pageWelcome;
        private SetupWizard_SetEncryptionKey pageKey;
        private SetupWizard_Reattach pageReattach;
        private SetupWizard_Complete pageComplete;
        private bool _bRunJobWizard = false;
        private bool _bScanForArchives = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only moves the inherited buttons into one row 73 pixels apart, from Start at 80 to
        /// Cancel at 299, and hooks Load; the pages are created later, in SetupWizard_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.graphicPanelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Size = new System.Drawing.Size(370, 78);
            // 
            // labelBottomSeparatorLine
            // 
            this.labelBottomSeparatorLine.Location = new System.Drawing.Point(0, 157);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(9, 164);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(299, 164);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(226, 164);
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(153, 164);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(80, 164);
            // 
            // SetupWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 209);
            this.Name = "SetupWizard";
            this.Load += new System.EventHandler(this.SetupWizard_Load);
            this.graphicPanelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public SetupWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the closing page's check box, and already true once that page is built.
        /// </summary>
        public bool AutomaticallyRunJobWizardAfterSetup
        {
            get { return _bRunJobWizard; }
            set { _bRunJobWizard = value; }
        }

        /// <summary>
        /// Set by the welcome page's choice. Next on the key page goes to the import page only
        /// when this is true.
        /// </summary>
        public bool WantToScanForExistingArchives
        {
            get { return _bScanForArchives; }
            set { _bScanForArchives = value; }
        }

        private void SetupWizard_Load(object sender, EventArgs e)
        {
            Text = Utility.ProductShortName;
            GraphicPanelImagePosition = ArchManagerNs.WizardImagePosition.Right;
            GraphicBitmap = ArchManagerNs.Resources.ProductResources.am128;
            GraphicPanelGradientColor = System.Drawing.ColorTranslator.FromHtml(Utility.WizardTitleBackgroundGradientColor);
            ButtonHelpHide = true;
            ButtonStartHide = true;

            // The handlers are attached before StartWizard, so the first page shown already
            // responds to Back, Next and Cancel.
            buttonBack.Click += new EventHandler(buttonBack_Click);
            buttonNext.Click += new EventHandler(buttonNext_Click);
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            // Create the Wizard pages. The welcome and closing pages write the two flags above
            // while they are built.
            //
            pageWelcome = new SetupWizard_Welcome(this, ArchManagerNs.WizardPageType.Start);
            pageKey = new SetupWizard_SetEncryptionKey(this);
            pageReattach = new SetupWizard_Reattach(this);
            pageComplete = new SetupWizard_Complete(this, ArchManagerNs.WizardPageType.Stop);

            // Add delegates
            //
            pageWelcome.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageKey.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageReattach.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageComplete.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);

            // The key page has two successors: [0] the import page, [1] the closing page.
            //
            pageWelcome.AddNextPage(pageKey);
            pageKey.AddNextPage(pageReattach);
            pageKey.AddNextPage(pageComplete);
            pageReattach.AddNextPage(pageComplete);

            // Start the wizard
            //
            StartWizard();
        }

        private void WizardPageActivated(object sender, WizardPageActivateArgs e)
        {
            PaintTitle();

            // Back is off on the welcome page, where PageChain.GoBack would stay put anyway. Next
            // is relabelled Finished on the closing page, because the Next handler saves and
            // closes there.
            buttonBack.Enabled = (e.ActivatedPage.WizardPageType != WizardPageType.Start);
            if (e.ActivatedPage.WizardPageType == WizardPageType.Stop)
            {
                buttonNext.Text = Resources.ProductResources.str_finished;
            }
            else
            {
                buttonNext.Text = String.Format("{0} >", Resources.ProductResources.str_next);
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // GoBack drops the current page from the chain, so a page left with Back is not saved
            // on Finish unless it is visited again.
            WizardPage oPreviousPage = PageChain.GoBack();
            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(oPreviousPage, WizardStepType.Previous));
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (PageChain.GetCurrentPage().WizardPageType == WizardPageType.Stop)
            {
                // SaveData stops at the first page that returns error text, and the wizard then
                // stays open on the closing page.
                if (PageChain.SaveData() == null)
                {
                    Close();
                }
            }
            else
            {
                WizardPage oNextPage;
                if (PageChain.GetCurrentPage() == pageKey)
                {
                    // With the scan flag false, index 1 skips the import page, giving welcome,
                    // key, closing; with it true, the chain runs welcome, key, import, closing.
                    oNextPage = pageKey.NextPages[_bScanForArchives ? 0 : 1];
                }
                else
                {
                    oNextPage = PageChain.GetCurrentPage().GetNextPage();
                }
                // Arguments are evaluated first, so GoNext has already appended the page, making
                // it the chain's current page, before the change event is raised.
                Raise_WizardPageChangeEvent(new WizardPageChangeArgs(PageChain.GoNext(oNextPage), WizardStepType.Next));
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
