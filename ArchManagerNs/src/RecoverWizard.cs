/*
 * Runs a wizard that lets the user pick items to recover from one archive by folder, by filename
 * or by date, choose where they go, and then submits a restore job. The archive id has to be set
 * through archiveId before the form loads, because the Load handler passes it to the three
 * selection pages as it creates them. Load wires the buttons, builds the six pages, links them
 * into a chain and starts the wizard. Each page activation updates the Back and Next buttons and
 * prepares the page being shown. On the Stop page, Next saves the chain's data, collects the items
 * from all three selection pages into the archive, applies the destination choices, submits the
 * job and records that it was launched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ArchManagerNs
{
    public class RecoverWizard : WizardFormBase
    {
        private System.ComponentModel.IContainer components;
        private RecoverWizard_How pageHow;
        private RecoverWizard_ByFolder pageFolder;
        private RecoverWizard_ByFilename pageFilename;
        private RecoverWizard_ByDate pageDate;
        private RecoverWizard_Where pageWhere;
        private RecoverWizard_Complete pageComplete;
        /// <summary>
        /// Set only through archiveId; it is read in the Load handler, when the pages are built,
        /// and again in buttonNext_Click, when the archive is looked up.
        /// </summary>
        private string _archiveId = "";
        /// <summary>
        /// Becomes true only after RecoverArchive has been called. It stays false if the wizard is
        /// cancelled or if the archive lookup returns null.
        /// </summary>
        private bool _bLaunchedOperation = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the sizes and positions of the base form's buttons and panels, and hooks up the
        /// Load handler that builds the pages.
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
            // RecoverWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 209);
            this.Name = "RecoverWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.RecoverWizard_Load);
            this.graphicPanelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public RecoverWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Pages get the value when Load creates them, so assigning it after Load
        /// changes only the archive looked up when the wizard finishes.
        /// </summary>
        public string archiveId { set { _archiveId = value; } }

        private void RecoverWizard_Load(object sender, EventArgs e)
        {
            Text = Utility.ProductShortName;
            GraphicPanelImagePosition = ArchManagerNs.WizardImagePosition.Right;
            GraphicBitmap = ArchManagerNs.Resources.ProductResources.am128;
            GraphicPanelGradientColor = System.Drawing.ColorTranslator.FromHtml(Utility.WizardTitleBackgroundGradientColor);
            ButtonHelpHide = true;
            ButtonStartHide = true;

            // The buttons are wired here rather than in InitializeComponent, so the handlers are
            // attached once, when the form loads.
            buttonBack.Click += new EventHandler(buttonBack_Click);
            buttonNext.Click += new EventHandler(buttonNext_Click);
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            buttonHelp.Click += new EventHandler(buttonHelp_Click);

            // Create the Wizard pages
            //
            pageHow = new RecoverWizard_How(this, ArchManagerNs.WizardPageType.Start);
            // The how page is created as the Start page, which keeps Back disabled there. The
            // complete page is the Stop page, which turns Next into the finish button.
            pageFolder = new RecoverWizard_ByFolder(this, _archiveId);
            pageFilename = new RecoverWizard_ByFilename(this, _archiveId);
            pageDate = new RecoverWizard_ByDate(this, _archiveId);
            pageWhere = new RecoverWizard_Where(this);
            pageComplete = new RecoverWizard_Complete(this, ArchManagerNs.WizardPageType.Stop);

            // Add delegates
            //
            pageHow.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageFolder.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageFilename.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageDate.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageWhere.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);
            pageComplete.WizardPageActivated += new ArchManagerNs.WizardPageActivateHandler(WizardPageActivated);

            // Add several pages to the chain, in order to mimic the wizard's flow
            //
            pageHow.AddNextPage(pageFolder);
            // The how page has three possible next pages. When Next is pressed, the current page's
            // GetNextPage result decides which one is shown.
            pageHow.AddNextPage(pageFilename);
            pageHow.AddNextPage(pageDate);
            // All three selection pages lead to the same where page, so every route ends at the
            // where page and then the complete page.
            pageFolder.AddNextPage(pageWhere);
            pageFilename.AddNextPage(pageWhere);
            pageDate.AddNextPage(pageWhere);
            pageWhere.AddNextPage(pageComplete);

            // Start the wizard
            //
            StartWizard();
        }

        /// <summary>
        /// Called on every page activation. It repaints the title, sets the button state from the
        /// page type, then runs whatever preparation the activated page needs.
        /// </summary>
        private void WizardPageActivated(object sender, WizardPageActivateArgs e)
        {
            PaintTitle();

            // Update the buttons according to the page type

            // Back button
            buttonBack.Enabled = (e.ActivatedPage.WizardPageType == WizardPageType.Start) ? false : true;
            // Next button
            if (e.ActivatedPage.WizardPageType == WizardPageType.Stop)
            {
                buttonNext.Text = Resources.ProductResources.str_finished;
            }
            else
            {
                buttonNext.Text = String.Format("{0} >", Resources.ProductResources.str_next);
            }

            if (e.ActivatedPage == pageFolder)
            {
                // Initialize page, if necessary
                //
                pageFolder.initializeBrowseFolder();
            }
            if (e.ActivatedPage == pageFilename)
            {
                pageFilename.displayView();
            }
            if (e.ActivatedPage == pageDate)
            {
                pageDate.initializeFolderList();
            }
            // Going back to the how page clears the date page's folder list. The list is refilled
            // by initializeFolderList the next time the date page is activated.
            if (e.ActivatedPage == pageHow)
            {
                pageDate.clearFolderList();
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // GoBack returns the previous page in the chain, and raising the change event with
            // Previous shows it.
            WizardPage oPreviousPage = PageChain.GoBack();
            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(oPreviousPage, WizardStepType.Previous));
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Last page?
            if (PageChain.GetCurrentPage().WizardPageType == WizardPageType.Stop)
            {
                // Forst try saving the page's data
                string sErr = PageChain.SaveData();

                // No error
                if (sErr == null)
                {
                    // Create a restore job
                    AMServeLib.ArchiveData archive = Utility.Host.AMUser.GetArchiveWithId(_archiveId);
                    // When no archive matches the id, no job is submitted, but the wizard still
                    // closes and the launch flag stays false.
                    if (archive != null)
                    {
                        // NOTE: Three seperate parts to building the Restore Item List!
                        // Part 1: Folder Browsing Page List
                        int iIndex = 0;
                        Utility.RestoreItemType iType = Utility.RestoreItemType.eUnknown;
                        string sName = "";

                        // Indexes start at 0 and continue until a page returns an empty name,
                        // which ends the list. For example, two picked items use indexes 0 and 1,
                        // index 2 returns an empty name, and the loop stops.
                        while (true)
                        {
                            sName = pageFolder.GetRestoreItemName(iIndex);

                            if (sName.Length == 0)
                                break;

                            iType = pageFolder.GetRestoreItemType(iIndex);

                            AMServeLib.FileObject pnewRestoreFileData = new AMServeLib.FileObject();
                            // Single folders and subfolder items both count as folders. The second
                            // argument to AddRecoveryItem is true only for eSubFolders.
                            pnewRestoreFileData.IsFolder = (iType == ArchManagerNs.Utility.RestoreItemType.eSingleFolder || iType == ArchManagerNs.Utility.RestoreItemType.eSubFolders);
                            pnewRestoreFileData.Name = sName;
                            pnewRestoreFileData.Size = pageFolder.GetRestoreItemSize(iIndex);
                            pnewRestoreFileData.VersionId = pageFolder.GetRestoreItemVersionId(iIndex);
                            archive.AddRecoveryItem(pnewRestoreFileData, iType == ArchManagerNs.Utility.RestoreItemType.eSubFolders);
                            iIndex++;
                        }
                        // Part 2: FileName Browsing Page List
                        iIndex = 0;
                        while (true)
                        {
                            sName = pageFilename.GetRestoreItemName(iIndex);

                            if (sName.Length == 0)
                                break;

                            AMServeLib.FileObject pnewRestoreFileData = new AMServeLib.FileObject();
                            // Items from the filename page are always added as files, with the
                            // second argument false.
                            pnewRestoreFileData.IsFolder = false;
                            pnewRestoreFileData.Name = sName;
                            pnewRestoreFileData.Size = pageFilename.GetRestoreItemSize(iIndex);
                            pnewRestoreFileData.VersionId = pageFilename.GetRestoreItemVersionId(iIndex);
                            archive.AddRecoveryItem(pnewRestoreFileData, false);

                            iIndex++;
                        }
                        // Part 3: Date Page List, each top folder at the picked date
                        iIndex = 0;
                        while (true)
                        {
                            sName = pageDate.GetRestoreItemName(iIndex);

                            if (sName.Length == 0)
                                break;

                            AMServeLib.FileObject pnewRestoreFileData = new AMServeLib.FileObject();
                            // Items from the date page are always folders. The second argument
                            // comes from each item's type on the date page.
                            pnewRestoreFileData.IsFolder = true;
                            pnewRestoreFileData.Name = sName;
                            pnewRestoreFileData.Size = pageDate.GetRestoreItemSize(iIndex);
                            pnewRestoreFileData.VersionId = pageDate.GetRestoreItemVersionId(iIndex);
                            archive.AddRecoveryItem(pnewRestoreFileData, pageDate.GetRestoreItemType(iIndex) == ArchManagerNs.Utility.RestoreItemType.eSubFolders);
                            iIndex++;
                        }
                        // Find out if the user specified an alternate location
                        archive.AlternateFolder = (pageWhere.RecoverToAlternateFolder) ? pageWhere.AlternateFolder : "";
                        archive.OverwriteOriginal = pageWhere.OverwriteOriginal;

                        // Submit the restore job
                        Utility.Host.AMUser.RecoverArchive(archive);

                        // Set only after submission, so didLaunchRecoverOperation reports a job
                        // that really was sent.
                        _bLaunchedOperation = true;
                    }
                    // Close the wizard
                    Close();
                }
            }
            else
            {
                // Normal walkthrough
                WizardPage oNextPage = PageChain.GoNext(PageChain.GetCurrentPage().GetNextPage());
                Raise_WizardPageChangeEvent(new WizardPageChangeArgs(oNextPage, WizardStepType.Next));
            }
        }

        /// <summary>
        /// Closes without submitting anything, so the launch flag keeps its current value.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Not implemented yet.");
        }

        /// <summary>
        /// Moves the chain back to its first page and shows it, raising the change event with the
        /// Previous step type.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Show the first page of the wizard
            WizardPage oFirstPage = PageChain.GoFirst();
            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(oFirstPage, WizardStepType.Previous));
        }

        /// <summary>
        /// Readable after the wizard closes. It is true only when a recovery job was submitted.
        /// </summary>
        public bool didLaunchRecoverOperation { get { return _bLaunchedOperation; } }
    }
}
