using System;
using System.Collections.Generic;

namespace ArchManagerNs
{
    /// <summary>
    /// The pages visited so far, from the start page to the current one. Back returns along the
    /// same path that Next took.
    /// </summary>
    public class PageChain
    {
        private List<WizardPage> mVisitedPages = new List<WizardPage>();

        public WizardPage GetCurrentPage()
        {
            return (mVisitedPages.Count > 0) ? mVisitedPages[mVisitedPages.Count - 1] : null;
        }

        public WizardPage GoNext(WizardPage nextPage)
        {
            mVisitedPages.Add(nextPage);
            return nextPage;
        }

        /// <summary>
        /// The start page stays when there is nothing to go back to.
        /// </summary>
        public WizardPage GoBack()
        {
            if (mVisitedPages.Count > 1)
            {
                mVisitedPages.RemoveAt(mVisitedPages.Count - 1);
            }
            return GetCurrentPage();
        }

        public WizardPage GoFirst()
        {
            if (mVisitedPages.Count > 1)
            {
                mVisitedPages.RemoveRange(1, mVisitedPages.Count - 1);
            }
            return GetCurrentPage();
        }

        /// <summary>
        /// Asks each visited page to save. Returns null when all of them succeed, otherwise the
        /// error text of the first page that failed.
        /// </summary>
        public string SaveData()
        {
            foreach (WizardPage page in mVisitedPages)
            {
                string error = page.SaveData();
                if (error != null)
                {
                    return error;
                }
            }
            return null;
        }
    }
}
