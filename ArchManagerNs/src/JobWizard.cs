/*
 * Builds and runs a multi-page wizard that creates a new job or edits an existing one, then saves
 * it through the host user object. On load it creates the pages, links each page to its possible
 * successors, and starts the chain. With no existing job the chain begins at an overview page and
 * a template page; with one it begins at the storage device page. Each page activation updates the
 * buttons and runs page-specific setup. Finishing copies every page's settings into the job, picks
 * a unique name for a new job, and adds it to the host and optionally runs it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace ArchManagerNs
{
    /// <summary>
    /// Wizard form whose pages share the fields below; the Next button both advances the chain and,
    /// on the last page, commits the job.
    /// </summary>
    public class JobWizard : WizardFormBase
    {
        private System.ComponentModel.IContainer components;
        private JobWizard_Overview pageOverview;
        private JobWizard_SelectTemplate pageTemplate;
        private JobWizard_StorageDevice pageStorageDevice;
        private JobWizard_ProxyStorageDevice pageProxyStorageDevice;
        private JobWizard_Folders pageFolders;
        private JobWizard_ExcludeFolders pageExcludeFolders;
        private JobWizard_FileTypes pageFileTypes;
        private JobWizard_ExcludeTypes pageExcludeTypes;
        private JobWizard_ExcludeAttributes pageExcludeAttributes;
        private JobWizard_Options pageOptions;
        private JobWizard_Schedule pageSchedule;
        private JobWizard_Complete pageComplete;

        /// <summary>
        /// Job picked on the template page when Next is pressed; it is cleared whenever the
        /// overview page is activated and used to preselect the same template when returning to
        /// that page.
        /// </summary>
        private AMServeLib.Job templateJob = null;
        /// <summary>
        /// Job being edited; it must be set through EditExistingJob before the form loads, because
        /// the Load handler reads it to decide which pages to create.
        /// </summary>
        private AMServeLib.Job existingJob = null;
        /// <summary>
        /// Becomes true only after the finish path has filled in the job, so callers can tell a
        /// completed wizard from a cancelled one.
        /// </summary>
        private bool bUpdatedJob = false;
        private bool bSimpleWizard = false;
        /// <summary>
        /// True when the product is not premium; that build links only the device, proxy, folders,
        /// options, schedule and complete pages.
        /// </summary>
        private bool bLimitedWizardOnly = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
            // JobWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(370, 209);
            this.Name = "JobWizard";
            this.Load += new System.EventHandler(this.JobWizard_Load);
            this.graphicPanelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Read after the form closes to learn whether a job was added or edited.
        /// </summary>
        public bool WasJobUpdated
        {
            get { return bUpdatedJob; }
        }

        public bool IsLimitedWizard
        {
            get { return bLimitedWizardOnly; }
        }

        /// <summary>
        /// The Load handler overwrites this value, so anything assigned before the form loads is
        /// replaced.
        /// </summary>
        public bool IsSimpleWizard
        {
            get { return bSimpleWizard; }
            set { bSimpleWizard = value; }
        }

        /// <summary>
        /// Write-only; a null value means a new job is being created.
        /// </summary>
        public AMServeLib.Job EditExistingJob
        {
            set { existingJob = value; }
        }


        public JobWizard()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the form, creates the pages and their links, and starts the wizard; this order
        /// matters because pages must exist before they are linked, and the chain must be started
        /// before job defaults are pushed into the pages.
        /// </summary>
        private void JobWizard_Load(object sender, EventArgs e)
        {
            this.Text = Utility.ProductShortName;

            GraphicPanelImagePosition = WizardImagePosition.Right;
            GraphicBitmap = ArchManagerNs.Resources.ProductResources.am128;
            GraphicPanelGradientColor = System.Drawing.ColorTranslator.FromHtml(Utility.WizardTitleBackgroundGradientColor);

            ButtonHelpHide = true;
            ButtonStartHide = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);


            // Set defaults
            bSimpleWizard = true;
            // The limited build later forces bSimpleWizard back to true, even when an existing job
            // is being edited.
            bLimitedWizardOnly = !Utility.IsPremium;

            // Creates wizard pages
            if (existingJob == null)
            {
                // Only new jobs get the overview and template pages; the overview is marked as the
                // first page.
                pageOverview = new JobWizard_Overview(this, WizardPageType.Start);
                pageTemplate = new JobWizard_SelectTemplate(this);
                pageStorageDevice = new JobWizard_StorageDevice(this);
            }
            else
            {
                // When editing, the device page becomes the first page and is pinned to the job's
                // current device.
                pageStorageDevice = new JobWizard_StorageDevice(this, WizardPageType.Start);
                pageStorageDevice.ForceToDeviceId = existingJob.Device.Id;
            }

            pageProxyStorageDevice = new JobWizard_ProxyStorageDevice(this);
            pageFolders = new JobWizard_Folders(this);
            pageExcludeFolders = new JobWizard_ExcludeFolders(this);
            pageFileTypes = new JobWizard_FileTypes(this);
            pageExcludeTypes = new JobWizard_ExcludeTypes(this);
            pageExcludeAttributes = new JobWizard_ExcludeAttributes(this);
            pageOptions = new JobWizard_Options(this);
            pageSchedule = new JobWizard_Schedule(this);
            // Marked as the Stop page, which makes Next show the finish text and run the commit
            // path.
            pageComplete = new JobWizard_Complete(this, WizardPageType.Stop);


            // pageOverview and pageTemplate are null when editing, so their handlers are attached
            // only in this branch.
            if (existingJob == null)
            {
                // Add event handlers
                pageOverview.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
                pageTemplate.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            }
            else
            {
                // If we are editing an existing job we load display the advanced wizard
                bSimpleWizard = false;
            }

            // Every page shares one activation handler, which tells pages apart by reference.
            pageStorageDevice.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageProxyStorageDevice.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageFolders.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageExcludeFolders.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageFileTypes.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageExcludeTypes.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageExcludeAttributes.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageOptions.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageSchedule.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);
            pageComplete.WizardPageActivated += new WizardPageActivateHandler(WizardPageActivated);

            // Add next pages
            if (existingJob == null)
            {
                // The overview offers two successors, the template page or the device page
                // directly; which one GetNextPage returns is decided by the page.
                pageOverview.AddNextPage(pageTemplate);
                pageOverview.AddNextPage(pageStorageDevice);
                pageTemplate.AddNextPage(pageStorageDevice);
            }

            // Limited build: folders go straight to options, so the exclude and file-type pages
            // are never reached.
            if (bLimitedWizardOnly)
            {
                bSimpleWizard = true;

                pageStorageDevice.AddNextPage(pageFolders);
                pageStorageDevice.AddNextPage(pageProxyStorageDevice);
                pageProxyStorageDevice.AddNextPage(pageFolders);
                pageFolders.AddNextPage(pageOptions);
                pageOptions.AddNextPage(pageSchedule);
                pageSchedule.AddNextPage(pageComplete);
            }
            else
            {
                // Full build: each page that can be skipped is offered along with the page after
                // it, for example folders leads either to options or to the exclude and type
                // pages.
                pageStorageDevice.AddNextPage(pageFolders);
                pageStorageDevice.AddNextPage(pageProxyStorageDevice);
                pageProxyStorageDevice.AddNextPage(pageFolders);
                pageFolders.AddNextPage(pageOptions);
                pageFolders.AddNextPage(pageExcludeFolders);
                pageExcludeFolders.AddNextPage(pageFileTypes);
                pageFileTypes.AddNextPage(pageOptions);
                pageFileTypes.AddNextPage(pageExcludeTypes);
                pageExcludeTypes.AddNextPage(pageExcludeAttributes);
                pageExcludeAttributes.AddNextPage(pageOptions);
                pageOptions.AddNextPage(pageSchedule);
                pageSchedule.AddNextPage(pageComplete);
            }

            // Starting the chain activates the first page, so the activation handler runs before
            // the defaults below are filled in.
            base.StartWizard();


            // For a new job this does nothing; templates fill the pages later, from the Next
            // handler.
            fillPagesWithDefaultJobInfo(existingJob);
        }

        /// <summary>
        /// Runs on a worker thread started by WizardPageActivated, and hands its work back to the
        /// UI thread.
        /// </summary>
        void ShadySetListBoxFocus()
        {
            try
            {
                // Invoke runs the delegate on the UI thread and blocks until it finishes; because
                // the UI thread is still inside the activation handler, the delegate runs only
                // after that handler returns and the page is shown. Any exception, including one
                // from Invoke itself, is discarded.
                Invoke((ThreadStart)delegate
                {
                    if (existingJob != null)
                    {
                        // Pre-populate the list box with existing job setting.
                        if (PageChain.GetCurrentPage() == pageStorageDevice)
                        {
                            pageStorageDevice.setDefaultsForJob(existingJob);
                        }
                        if (PageChain.GetCurrentPage() == pageProxyStorageDevice)
                        {
                            pageProxyStorageDevice.setDefaultsForJob(existingJob);
                        }
                    }
                    else
                    {
                        if (PageChain.GetCurrentPage() == pageStorageDevice)
                        {
                            pageStorageDevice.selectDeviceInListView();
                        }
                        if (PageChain.GetCurrentPage() == pageProxyStorageDevice)
                        {
                            pageProxyStorageDevice.selectDeviceInListView();
                        }
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pushes one job's settings into every page, except the overview and the template page; a
        /// null job leaves all pages as they are.
        /// </summary>
        private void fillPagesWithDefaultJobInfo(AMServeLib.Job job)
        {
            if (job != null)
            {
                pageStorageDevice.setDefaultsForJob(job);
                pageProxyStorageDevice.setDefaultsForJob(job);
                pageOptions.setDefaultsForJob(job);
                pageFolders.setDefaultsForJob(job);
                pageExcludeAttributes.setDefaultsForJob(job);
                pageExcludeFolders.setDefaultsForJob(job);
                pageSchedule.setDefaultsForJob(job);
                pageComplete.setDefaultsForJob(job);
                pageFileTypes.setDefaultsForJob(job);
                pageExcludeTypes.setDefaultsForJob(job);
            }
        }

        /// <summary>
        /// Runs on every page change, whether it came from Back or Next.
        /// </summary>
        private void WizardPageActivated(object sender, WizardPageActivateArgs e)
        {
            PaintTitle();

            // Back is disabled only on the Start page, which is the overview for a new job and the
            // device page when editing.
            buttonBack.Enabled = (e.ActivatedPage.WizardPageType != WizardPageType.Start);
            if (e.ActivatedPage.WizardPageType == WizardPageType.Stop)
            {
                buttonNext.Text = Resources.ProductResources.str_finished;
            }
            else
            {
                buttonNext.Text = String.Format("{0} >", Resources.ProductResources.str_next);
            }

            // Returning to the overview forgets the template choice, so the template page no
            // longer preselects it.
            if (e.ActivatedPage == pageOverview)
            {
                templateJob = null;
            }
            else if (e.ActivatedPage == pageTemplate)
            {
                // Only non-null after Next has been pressed once on the template page, so a later
                // visit reselects the same template.
                if (templateJob != null)
                {
                    pageTemplate.setDefaultJob(templateJob.Id);
                }
            }
            else if (e.ActivatedPage == pageStorageDevice || e.ActivatedPage == pageProxyStorageDevice)
            {
                // Both device pages defer their list selection to a separate thread, so it happens
                // after activation instead of during it.
                Thread thread = new Thread(new ThreadStart(ShadySetListBoxFocus));
                thread.Start();
            }
            else if (e.ActivatedPage == pageFileTypes)
            {
                pageFileTypes.updateSpecGroupList();
            }
            else if (e.ActivatedPage == pageExcludeTypes)
            {
                pageExcludeTypes.updateSpecGroupList();
            }
        }

        /// <summary>
        /// GoBack returns the page that is now active, and raising the change event with it brings
        /// that page into view.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            WizardPage activePage = PageChain.GoBack();
            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(activePage, WizardStepType.Previous));
        }

        /// <summary>
        /// Handles Next and Finish; the page-specific step comes first so a template can change the
        /// pages before the chain moves on.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Processing for page before changing dlg
            if (PageChain.GetCurrentPage() == pageTemplate)
            {
                // A job id that matches no job gives null, and then the pages keep their current
                // values.
                templateJob = Utility.Host.AMUser.GetJobWithId(pageTemplate.getSelectedJobId());
                if (templateJob != null)
                {
                    fillPagesWithDefaultJobInfo(templateJob);
                }
            }

            // On the Stop page nothing advances; this branch commits the job instead.
            if (PageChain.GetCurrentPage().WizardPageType == WizardPageType.Stop)
            {
                // The job is built only when SaveData returns null; any other result leaves the
                // wizard open on the last page.
                if (PageChain.SaveData() == null)
                {
                    AMServeLib.Job job = null;
                    if (existingJob != null) // Lets update the exiting job.
                    {
                        job = existingJob;
                    }
                    else // Lets make a new job.
                    {
                        job = new AMServeLib.Job();
                    }
                    if (job != null)
                    {            
                        // The device is attached first because the proxy page is given the
                        // device's proxy support together with the job.
                        job.AttachDeviceWithId(pageStorageDevice.getSelectedDeviceId()); // Add the storage device.
                        pageProxyStorageDevice.setJobFromSettings(ref job, pageStorageDevice.DeviceSupportsProxyStorage);
                        pageOptions.setJobFromSettings(ref job);
                        pageFolders.setJobFromSettings(ref job);
                        pageExcludeFolders.setJobFromSettings(ref job);
                        pageFileTypes.setJobFromSettings(ref job);
                        pageExcludeTypes.setJobFromSettings(ref job);
                        pageExcludeAttributes.setJobFromSettings(ref job);
                        pageSchedule.setJobFromSettings(ref job);

                        // Come up with a good sets of initial defaults.
                        string sJobDescription = pageComplete.JobDescription;                        
                        // Edited jobs keep the description as entered; only new jobs are checked
                        // against existing names.
                        if (existingJob == null)
                        {
                            int duplicateNumber = 0;
                            // Each loop pass removes a short numeric suffix and adds the next
                            // counter value. Tracing "Backup" when "Backup" and "Backup (1)"
                            // exist: the first pass gives "Backup (1)"; the second finds
                            // parentheses at 7 and 9, cuts back to "Backup", and gives "Backup
                            // (2)".
                            while (Utility.Host.AMUser.DoesJobWithNameExist(sJobDescription))
                            {
                                if (sJobDescription.EndsWith(")"))
                                {
                                    int localRightParen = sJobDescription.LastIndexOf(")");
                                    int localLeftParen = sJobDescription.LastIndexOf("(");
                                    // A suffix is stripped only when the "(" is not at index 0 and
                                    // sits at most four characters before the last ")", that is,
                                    // at most three characters between them.
                                    if (localLeftParen > 0 && localLeftParen + 4 >= localRightParen)
                                    {
                                        // Cuts at localLeftParen - 1, which also drops the single
                                        // character before "(", normally the space that the format
                                        // below adds.
                                        sJobDescription = sJobDescription.Substring(0, localLeftParen - 1);
                                    }
                                }
                                // The counter only rises, so a name typed with its own suffix,
                                // such as "X (5)", is renumbered from 1.
                                sJobDescription = String.Format("{0} ({1})", sJobDescription, ++duplicateNumber);
                            }
                            
                        }

                        job.FriendlyName = sJobDescription;

                        // Only a new job is added to the host and flushed; edited jobs are changed
                        // on the existing object.
                        if (existingJob == null)
                        {
                            Utility.Host.AMUser.AddJob(job);
                            job.FlushJobUpdates();
                        }

                        bUpdatedJob = true;
                        // Running the job right away is left to the schedule page's setting and
                        // happens after the job has been added.
                        if (pageSchedule.IsRunnableNow)
                        {
                            Utility.Host.AMUser.RunJob(job);
                        }
                    }
                    // The form closes after a commit whenever SaveData returned null;
                    // WasJobUpdated tells the caller whether a job was saved.
                    Close();
                }
            }
            else
            {
                // The current page chooses its successor, and GoNext makes that page active and
                // returns it for the change event.
                WizardPage activePage = PageChain.GoNext(PageChain.GetCurrentPage().GetNextPage());
                Raise_WizardPageChangeEvent(new WizardPageChangeArgs(activePage, WizardStepType.Next));
            }
        }

        // Cancel button
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Help button
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Not implemented yet.");
        }

        // Start button
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Jumps back to the first page of the chain and signals the change as a backward step.
            WizardPage activePage = PageChain.GoFirst();
            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(activePage, WizardStepType.Previous));
        }
    }
}
