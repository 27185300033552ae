/*
 * Defines the page kinds, button states, header image sides and step directions that the wizard
 * form and its pages share. It also holds the argument types for page activation and page changes,
 * and the exception raised when a wizard cannot start.
 */
using System;

namespace ArchManagerNs
{
    /// <summary>
    /// A wizard starts on its Start page and finishes on its Stop page; every other page is a
    /// Middle page.
    /// </summary>
    public enum WizardPageType
    {
        Start,
        Middle,
        Stop
    }

    /// <summary>
    /// The form tests a page's state with a bitwise and against Enabled, so None disables the
    /// button.
    /// </summary>
    [Flags]
    public enum WizardButtonState
    {
        None = 0,
        Enabled = 1
    }

    public enum WizardImagePosition
    {
        /// <summary>
        /// Left puts the image at the header's left with the gradient color on that side fading to
        /// white; Right mirrors both.
        /// </summary>
        Left,
        Right
    }

    public enum WizardStepType
    {
        /// <summary>
        /// Starting a wizard steps Next onto its start page.
        /// </summary>
        Next,
        Previous
    }

    public delegate void WizardPageActivateHandler(object sender, WizardPageActivateArgs e);

    /// <summary>
    /// The activated page passes itself both as sender and as ActivatedPage.
    /// </summary>
    public class WizardPageActivateArgs : EventArgs
    {
        private WizardPage mActivatedPage;

        public WizardPageActivateArgs(WizardPage activatedPage)
        {
            mActivatedPage = activatedPage;
        }

        public WizardPage ActivatedPage
        {
            get { return mActivatedPage; }
        }
    }

    public class WizardPageChangeArgs : EventArgs
    {
        private WizardPage mPage;
        private WizardStepType mStepType;

        public WizardPageChangeArgs(WizardPage page, WizardStepType stepType)
        {
            mPage = page;
            mStepType = stepType;
        }

        public WizardPage Page
        {
            get { return mPage; }
        }

        public WizardStepType StepType
        {
            get { return mStepType; }
        }
    }

    /// <summary>
    /// Thrown when a wizard is started with no registered Start page.
    /// </summary>
    public class WizardFormException : Exception
    {
        public WizardFormException(string message)
            : base(message)
        {
        }
    }
}
