using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ArchManagerNs
{
    /// <summary>
    /// One page of a wizard. The parent constructors register the page with its wizard before the
    /// derived page's InitPage runs, so InitPage can report its size to ParentWizardForm.
    /// </summary>
    public class WizardPage : UserControl
    {
        private WizardFormBase mParentWizardForm = null;
        private WizardPageType mWizardPageType = WizardPageType.Middle;
        private List<WizardPage> mNextPages = new List<WizardPage>();

        private WizardButtonState mButtonStateNext = WizardButtonState.Enabled;
        private WizardButtonState mButtonStateCancel = WizardButtonState.Enabled;
        private string mTitle = "";
        private string mSubtitle = "";

        public event WizardPageActivateHandler WizardPageActivated;

        public WizardPage()
        {
        }

        public WizardPage(WizardFormBase parent)
            : this(parent, WizardPageType.Middle)
        {
        }

        public WizardPage(WizardFormBase parent, WizardPageType pageType)
        {
            mParentWizardForm = parent;
            mWizardPageType = pageType;
            parent.RegisterPage(this);
        }

        public WizardFormBase ParentWizardForm
        {
            get { return mParentWizardForm; }
        }

        public WizardPageType WizardPageType
        {
            get { return mWizardPageType; }
        }

        public WizardButtonState ButtonStateNext
        {
            get { return mButtonStateNext; }
            set { mButtonStateNext = value; }
        }

        public WizardButtonState ButtonStateCancel
        {
            get { return mButtonStateCancel; }
            set { mButtonStateCancel = value; }
        }

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        public string Subtitle
        {
            get { return mSubtitle; }
            set { mSubtitle = value; }
        }

        public List<WizardPage> NextPages
        {
            get { return mNextPages; }
        }

        public void AddNextPage(WizardPage page)
        {
            mNextPages.Add(page);
        }

        /// <summary>
        /// Pages with several successors override this to pick one. The stop page has none.
        /// </summary>
        public virtual WizardPage GetNextPage()
        {
            return (mNextPages.Count > 0) ? mNextPages[0] : null;
        }

        /// <summary>
        /// Returns null when the page's data is fine, otherwise the text of what is wrong.
        /// </summary>
        public virtual string SaveData()
        {
            return null;
        }

        /// <summary>
        /// Called each time the page is shown, before WizardPageActivated is raised.
        /// </summary>
        public virtual void ActivatingView()
        {
        }

        internal void RaiseWizardPageActivated()
        {
            if (WizardPageActivated != null)
            {
                WizardPageActivated(this, new WizardPageActivateArgs(this));
            }
        }
    }
}
