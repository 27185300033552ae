/*
 * A wizard page that shows a job's archive options: compression, encryption, verification,
 * deletion of originals, incremental counts, pruning, status reporting and queue speed.
 * setDefaultsForJob copies a job's values into the controls, and setJobFromSettings copies the
 * controls' state back into a job. Two CheckedChanged handlers keep dependent controls enabled,
 * disabled or cleared, both when the user clicks and when the load method sets values. The
 * constructors that take a parent run InitPage, which builds the controls, sets the buttons and
 * title, replaces the designer texts with resource strings and reports the page size to the parent
 * wizard form.
 */
using System;
using System.Windows.Forms;

namespace ArchManagerNs
{
    #region Class Definitions

    public class JobWizard_Options : WizardPage
    {
        /// <summary>
        /// Fast and Normal share the value 2, so both store the same queue count; only Slow stores
        /// a different one.
        /// </summary>
        private class QueueCount
        {
            public const int Minimum = 1;  //  Slow...
            public const int Standard = 2;
            /// <summary>
            /// Only the loading code reads Maxium; saving Fast writes Standard, which has the same
            /// value.
            /// </summary>
            public const int Maxium = 2;
        }

        #region Designer Fields

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose only reaches
        /// the base call.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBox_encryption;
        private System.Windows.Forms.CheckBox checkBox_compress;
        private System.Windows.Forms.CheckBox checkBox_verifyAfterArchive;
        private System.Windows.Forms.CheckBox checkBox_deleteOriginal;
        private System.Windows.Forms.GroupBox groupBox_statusReporting;
        private System.Windows.Forms.RadioButton radioButton_fullReport;
        private System.Windows.Forms.RadioButton radioButton_basicReport;
        private System.Windows.Forms.RadioButton radioButton_noReport;
        private System.Windows.Forms.Label label_incrementalCount;
        private System.Windows.Forms.Label label_minimumFullArchives;
        private System.Windows.Forms.NumericUpDown numericUpDown_incrementalCount;
        private System.Windows.Forms.NumericUpDown numericUpDown_minimumFullArchives;
        private System.Windows.Forms.CheckBox checkBox_autoPrune;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox_queueProcessing;
        private System.Windows.Forms.RadioButton radioButton_queueSlow;
        private System.Windows.Forms.RadioButton radioButton_queueNormal;
        private System.Windows.Forms.RadioButton radioButton_queueFast;
        private System.Windows.Forms.CheckBox checkBox_incrementalOnly;

        #endregion

        #region Functions - Defaults and Settings

        /// <summary>
        /// The controls must already exist, which every constructor ensures. The boolean options
        /// are read through the job's indexer, one JobAttribute at a time.
        /// </summary>
        public void setDefaultsForJob(AMServeLib.Job job)
        {
            // Any exception stops the copy at the step that threw and is discarded. The method
            // then returns normally, and the controls after that step keep the values they already
            // had.
            try
            {
                checkBox_compress.Checked = job[AMServeLib.JobAttribute.JA_Compressed];
                checkBox_encryption.Checked = job[AMServeLib.JobAttribute.JA_Encrypted];
                // VerifyAfter is set before DeleteOriginal because clearing it raises the handler
                // that unchecks DeleteOriginal; in this order the job's own DeleteOriginal value
                // is the one that stays.
                checkBox_verifyAfterArchive.Checked = job[AMServeLib.JobAttribute.JA_VerifyAfter];
                checkBox_deleteOriginal.Checked = job[AMServeLib.JobAttribute.JA_DeleteOriginal];
                checkBox_autoPrune.Checked = job[AMServeLib.JobAttribute.JA_AutoPrune];
                // NumericUpDown throws when Value is outside Minimum..Maximum, and the designer
                // leaves those at 0 and 100. A count outside that range skips every assignment
                // after this one, so those controls keep their earlier state.
                numericUpDown_incrementalCount.Value = job.MaximumIncrementalCount;
                numericUpDown_minimumFullArchives.Value = job.MinimumFullArchivesToKeep;
                // Setting this raises the incremental-only handler, which enables or disables the
                // count and prune controls to match.
                checkBox_incrementalOnly.Checked = job.IncrementalOnly;

                // Any status value other than Basic or Detailed, SR_None included, selects None.
                if (job.StatusReport == AMServeLib.StatusReportType.SR_Basic)
                {
                    radioButton_basicReport.Checked = true;
                }
                else if (job.StatusReport == AMServeLib.StatusReportType.SR_Detailed)
                {
                    radioButton_fullReport.Checked = true;
                }
                else
                {
                    radioButton_noReport.Checked = true;
                }
                
                // Because Maxium equals Standard, a stored count of 2 selects Fast rather than
                // Normal, and any count other than 1 or 2 falls through to Normal.
                if(job.QueueCount == QueueCount.Minimum)
                {
                    radioButton_queueSlow.Checked = true;
                }
                else if (job.QueueCount == QueueCount.Maxium)
                {
                    radioButton_queueFast.Checked = true;
                }
                else
                {
                    radioButton_queueNormal.Checked = true;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Reads each control's current state whether or not the control is enabled, so disabled
        /// controls still contribute their values.
        /// </summary>
        public void setJobFromSettings(ref AMServeLib.Job job)
        {
            // An exception at any step is discarded. The members written before that step keep
            // their new values, and those after it stay as they were.
            try
            {
                job[AMServeLib.JobAttribute.JA_Compressed] = checkBox_compress.Checked;
                job[AMServeLib.JobAttribute.JA_Encrypted] = checkBox_encryption.Checked;
                job[AMServeLib.JobAttribute.JA_VerifyAfter] = checkBox_verifyAfterArchive.Checked;
                job[AMServeLib.JobAttribute.JA_DeleteOriginal] = checkBox_deleteOriginal.Checked;
                job[AMServeLib.JobAttribute.JA_AutoPrune] = checkBox_autoPrune.Checked;
                job.IncrementalOnly = checkBox_incrementalOnly.Checked;
                // These values are written even while incremental-only has disabled their
                // controls, so the job keeps whatever counts the controls last held.
                job.MaximumIncrementalCount = (int)numericUpDown_incrementalCount.Value;
                job.MinimumFullArchivesToKeep = (int)numericUpDown_minimumFullArchives.Value;
                // This reads the radio buttons through the property below, so SR_None is written
                // when neither Basic nor Full is checked.
                job.StatusReport = getStatusReportType;

                //  Currently, Faster and Normal are the same, because we aren't processing
                //  the queue in parallel, at the moment.  No point plugging the PC with
                //  crazy work sessions.
                if (radioButton_queueSlow.Checked)
                {
                    // Slow is the only choice that stores 1, and 1 is the only count that
                    // setDefaultsForJob turns back into Slow.
                    job.QueueCount = QueueCount.Minimum;
                }
                else if (radioButton_queueFast.Checked)
                {
                    // Fast stores Standard rather than Maxium, although both constants hold 2.
                    job.QueueCount = QueueCount.Standard;
                }
                else
                {
                    // This branch also runs when no queue button is checked, so the count written
                    // is always 1 or 2.
                    job.QueueCount = QueueCount.Standard;
                }
            }
            catch (Exception e)
            {
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls only; InitPage is not run, so the designer texts stay and no button
        /// states or panel size are set.
        /// </summary>
        public JobWizard_Options()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The designer checks Basic, so a page that has not been loaded from a job reports
        /// SR_Basic.
        /// </summary>
        public AMServeLib.StatusReportType getStatusReportType
        {
            get
            {
                // None is returned unless Basic or Full is checked.
                AMServeLib.StatusReportType ReportType = AMServeLib.StatusReportType.SR_None;

                // The three buttons share one group box, so checking one clears the others and at
                // most one test here can be true.
                if (radioButton_basicReport.Checked)
                {
                    ReportType = AMServeLib.StatusReportType.SR_Basic;
                }
                else if (radioButton_fullReport.Checked)
                {
                    ReportType = AMServeLib.StatusReportType.SR_Detailed;
                }

                return ReportType;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Unlike the parameterless constructor, these overloads pass the parent to the base class
        /// and then run InitPage, which needs ParentWizardForm to report the page size.
        /// </summary>
        public JobWizard_Options(WizardFormBase parent)
            : base(parent)
        {
            InitPage();
        }
        public JobWizard_Options(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitPage();
        }

        /// <summary>
        /// Every step after InitializeComponent needs the controls and the Size it creates.
        /// </summary>
        public void InitPage()
        {
            // |= adds Enabled to the existing button state and keeps any flags already set.
            this.ButtonStateNext |= WizardButtonState.Enabled;
            this.ButtonStateCancel |= WizardButtonState.Enabled;

            // These constructors do not chain to the parameterless one, so this is the only place
            // they build the controls. Calling InitPage a second time would create a second set of
            // controls.
            InitializeComponent();
            // Assigning Size to itself keeps the 580 by 250 value that InitializeComponent just
            // set.
            Size = this.Size;  //  For Design

            // Title and Subtitle take resource strings, so the page shows the wizard's name and
            // the options heading in the current resource language.
            Title = ArchManagerNs.Resources.ProductResources.str_job_creation_wizard;
            Subtitle = ArchManagerNs.Resources.ProductResources.str_job_options;

            // This must follow InitializeComponent, which sets the 580 by 250 page size that is
            // reported to the parent here.
            this.ParentWizardForm.DiscoverPagePanelSize(Size);

            // The resource strings replace the designer texts, so the designer texts show only in
            // design view.
            checkBox_encryption.Text = ArchManagerNs.Resources.ProductResources.str_encrypt;
            checkBox_compress.Text = ArchManagerNs.Resources.ProductResources.str_compress;
            checkBox_verifyAfterArchive.Text = ArchManagerNs.Resources.ProductResources.str_verify_after;
            checkBox_deleteOriginal.Text = ArchManagerNs.Resources.ProductResources.str_delete_after;

            label_incrementalCount.Text = ArchManagerNs.Resources.ProductResources.str_incremental_archives_between_full;
            label_minimumFullArchives.Text = ArchManagerNs.Resources.ProductResources.str_min_full_archives_to_keep;

            groupBox_statusReporting.Text = ArchManagerNs.Resources.ProductResources.str_status_reporting;
            radioButton_noReport.Text = ArchManagerNs.Resources.ProductResources.str_none;
            radioButton_basicReport.Text = ArchManagerNs.Resources.ProductResources.str_basic;
            radioButton_fullReport.Text = ArchManagerNs.Resources.ProductResources.str_full;

            checkBox_incrementalOnly.Text = ArchManagerNs.Resources.ProductResources.str_only_new_and_changed_files;
            checkBox_autoPrune.Text = ArchManagerNs.Resources.ProductResources.str_auto_prune;

            groupBox_queueProcessing.Text = ArchManagerNs.Resources.ProductResources.str_queue_processing;
            radioButton_queueFast.Text = ArchManagerNs.Resources.ProductResources.str_fast;
            radioButton_queueNormal.Text = ArchManagerNs.Resources.ProductResources.str_normal;
            radioButton_queueSlow.Text = ArchManagerNs.Resources.ProductResources.str_slow;
        }

        /// <summary>
        /// Deleting originals is offered only while verification is on, and turning verification
        /// off also clears it. The handler runs only when the state changes.
        /// </summary>
        private void checkBox_verifyAfterArchive_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_verifyAfterArchive.Checked == false)
            {
                checkBox_deleteOriginal.Enabled = false;
                // The box is disabled before it is cleared. When the user turns verification off
                // by hand, setJobFromSettings therefore saves DeleteOriginal as false.
                checkBox_deleteOriginal.Checked = false;
            }
            else
                checkBox_deleteOriginal.Enabled = true;
        }

        /// <summary>
        /// Disabling these controls does not reset their values.
        /// </summary>
        private void checkBox_incrementalOnly_CheckedChanged(object sender, EventArgs e)
        {
            // A checked box disables the label together with its numeric box, so each count and
            // its text look inactive at the same time.
            bool Checked = checkBox_incrementalOnly.Checked;

            //  Disable archive count and auto prune
            //  deletes anything not new or modified.
            //  (Makes no sense to have interplay.)
            label_incrementalCount.Enabled = !Checked;
            // The numeric boxes keep their values while disabled, and setJobFromSettings still
            // writes those values.
            numericUpDown_incrementalCount.Enabled = !Checked;
            numericUpDown_minimumFullArchives.Enabled = !Checked;
            label_minimumFullArchives.Enabled = !Checked;
            checkBox_autoPrune.Enabled = !Checked;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposing the base control also disposes the child controls that InitializeComponent
        /// added, because they sit in its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, wires the two CheckedChanged handlers and sets the page to 580 by
        /// 250. Basic reporting and Normal queue are checked here, so these are the selections
        /// shown before setDefaultsForJob runs. The numeric boxes keep their default 0 to 100
        /// range, and every Text set here is later replaced by InitPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox_encryption = new System.Windows.Forms.CheckBox();
            this.checkBox_compress = new System.Windows.Forms.CheckBox();
            this.checkBox_verifyAfterArchive = new System.Windows.Forms.CheckBox();
            this.checkBox_deleteOriginal = new System.Windows.Forms.CheckBox();
            this.groupBox_statusReporting = new System.Windows.Forms.GroupBox();
            this.radioButton_fullReport = new System.Windows.Forms.RadioButton();
            this.radioButton_basicReport = new System.Windows.Forms.RadioButton();
            this.radioButton_noReport = new System.Windows.Forms.RadioButton();
            this.label_incrementalCount = new System.Windows.Forms.Label();
            this.label_minimumFullArchives = new System.Windows.Forms.Label();
            this.numericUpDown_incrementalCount = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_minimumFullArchives = new System.Windows.Forms.NumericUpDown();
            this.checkBox_autoPrune = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_incrementalOnly = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox_queueProcessing = new System.Windows.Forms.GroupBox();
            this.radioButton_queueSlow = new System.Windows.Forms.RadioButton();
            this.radioButton_queueNormal = new System.Windows.Forms.RadioButton();
            this.radioButton_queueFast = new System.Windows.Forms.RadioButton();
            this.groupBox_statusReporting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_incrementalCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_minimumFullArchives)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_queueProcessing.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_encryption
            // 
            this.checkBox_encryption.AutoSize = true;
            this.checkBox_encryption.Location = new System.Drawing.Point(21, 19);
            this.checkBox_encryption.Name = "checkBox_encryption";
            this.checkBox_encryption.Size = new System.Drawing.Size(65, 17);
            this.checkBox_encryption.TabIndex = 0;
            this.checkBox_encryption.Text = "Encrypt ";
            this.checkBox_encryption.UseVisualStyleBackColor = true;
            // 
            // checkBox_compress
            // 
            this.checkBox_compress.AutoSize = true;
            this.checkBox_compress.Location = new System.Drawing.Point(21, 42);
            this.checkBox_compress.Name = "checkBox_compress";
            this.checkBox_compress.Size = new System.Drawing.Size(72, 17);
            this.checkBox_compress.TabIndex = 1;
            this.checkBox_compress.Text = "Compress";
            this.checkBox_compress.UseVisualStyleBackColor = true;
            // 
            // checkBox_verifyAfterArchive
            // 
            this.checkBox_verifyAfterArchive.AutoSize = true;
            this.checkBox_verifyAfterArchive.Location = new System.Drawing.Point(21, 66);
            this.checkBox_verifyAfterArchive.Name = "checkBox_verifyAfterArchive";
            this.checkBox_verifyAfterArchive.Size = new System.Drawing.Size(114, 17);
            this.checkBox_verifyAfterArchive.TabIndex = 2;
            this.checkBox_verifyAfterArchive.Text = "Verify after archive";
            this.checkBox_verifyAfterArchive.UseVisualStyleBackColor = true;
            this.checkBox_verifyAfterArchive.CheckedChanged += new System.EventHandler(this.checkBox_verifyAfterArchive_CheckedChanged);
            // 
            // checkBox_deleteOriginal
            // 
            this.checkBox_deleteOriginal.AutoSize = true;
            this.checkBox_deleteOriginal.Location = new System.Drawing.Point(21, 88);
            this.checkBox_deleteOriginal.Name = "checkBox_deleteOriginal";
            this.checkBox_deleteOriginal.Size = new System.Drawing.Size(229, 17);
            this.checkBox_deleteOriginal.TabIndex = 3;
            this.checkBox_deleteOriginal.Text = "Delete original files after successful archive";
            this.checkBox_deleteOriginal.UseVisualStyleBackColor = true;
            // 
            // groupBox_statusReporting
            // 
            this.groupBox_statusReporting.Controls.Add(this.radioButton_fullReport);
            this.groupBox_statusReporting.Controls.Add(this.radioButton_basicReport);
            this.groupBox_statusReporting.Controls.Add(this.radioButton_noReport);
            this.groupBox_statusReporting.Location = new System.Drawing.Point(395, 5);
            this.groupBox_statusReporting.Name = "groupBox_statusReporting";
            this.groupBox_statusReporting.Size = new System.Drawing.Size(164, 115);
            this.groupBox_statusReporting.TabIndex = 8;
            this.groupBox_statusReporting.TabStop = false;
            this.groupBox_statusReporting.Text = "Status reporting";
            // 
            // radioButton_fullReport
            // 
            this.radioButton_fullReport.AutoSize = true;
            this.radioButton_fullReport.Location = new System.Drawing.Point(21, 76);
            this.radioButton_fullReport.Name = "radioButton_fullReport";
            this.radioButton_fullReport.Size = new System.Drawing.Size(41, 17);
            this.radioButton_fullReport.TabIndex = 2;
            this.radioButton_fullReport.Text = "Full";
            this.radioButton_fullReport.UseVisualStyleBackColor = true;
            // 
            // radioButton_basicReport
            // 
            this.radioButton_basicReport.AutoSize = true;
            this.radioButton_basicReport.Checked = true;
            this.radioButton_basicReport.Location = new System.Drawing.Point(21, 53);
            this.radioButton_basicReport.Name = "radioButton_basicReport";
            this.radioButton_basicReport.Size = new System.Drawing.Size(51, 17);
            this.radioButton_basicReport.TabIndex = 1;
            this.radioButton_basicReport.TabStop = true;
            this.radioButton_basicReport.Text = "Basic";
            this.radioButton_basicReport.UseVisualStyleBackColor = true;
            // 
            // radioButton_noReport
            // 
            this.radioButton_noReport.AutoSize = true;
            this.radioButton_noReport.Location = new System.Drawing.Point(21, 30);
            this.radioButton_noReport.Name = "radioButton_noReport";
            this.radioButton_noReport.Size = new System.Drawing.Size(51, 17);
            this.radioButton_noReport.TabIndex = 0;
            this.radioButton_noReport.Text = "None";
            this.radioButton_noReport.UseVisualStyleBackColor = true;
            // 
            // label_incrementalCount
            // 
            this.label_incrementalCount.AutoSize = true;
            this.label_incrementalCount.Location = new System.Drawing.Point(20, 64);
            this.label_incrementalCount.Name = "label_incrementalCount";
            this.label_incrementalCount.Size = new System.Drawing.Size(230, 13);
            this.label_incrementalCount.TabIndex = 4;
            this.label_incrementalCount.Text = "Incremental archives between each full archive";
            // 
            // label_minimumFullArchives
            // 
            this.label_minimumFullArchives.AutoSize = true;
            this.label_minimumFullArchives.Location = new System.Drawing.Point(20, 88);
            this.label_minimumFullArchives.Name = "label_minimumFullArchives";
            this.label_minimumFullArchives.Size = new System.Drawing.Size(235, 13);
            this.label_minimumFullArchives.TabIndex = 6;
            this.label_minimumFullArchives.Text = "Minimum full archives to keep before auto-delete";
            // 
            // numericUpDown_incrementalCount
            // 
            this.numericUpDown_incrementalCount.Location = new System.Drawing.Point(274, 62);
            this.numericUpDown_incrementalCount.Name = "numericUpDown_incrementalCount";
            this.numericUpDown_incrementalCount.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_incrementalCount.TabIndex = 5;
            // 
            // numericUpDown_minimumFullArchives
            // 
            this.numericUpDown_minimumFullArchives.Location = new System.Drawing.Point(274, 86);
            this.numericUpDown_minimumFullArchives.Name = "numericUpDown_minimumFullArchives";
            this.numericUpDown_minimumFullArchives.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_minimumFullArchives.TabIndex = 7;
            // 
            // checkBox_autoPrune
            // 
            this.checkBox_autoPrune.AutoSize = true;
            this.checkBox_autoPrune.Location = new System.Drawing.Point(21, 40);
            this.checkBox_autoPrune.Name = "checkBox_autoPrune";
            this.checkBox_autoPrune.Size = new System.Drawing.Size(313, 17);
            this.checkBox_autoPrune.TabIndex = 9;
            this.checkBox_autoPrune.Text = "Automatically delete outdated archives after each full archive";
            this.checkBox_autoPrune.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_incrementalOnly);
            this.groupBox1.Controls.Add(this.label_incrementalCount);
            this.groupBox1.Controls.Add(this.numericUpDown_minimumFullArchives);
            this.groupBox1.Controls.Add(this.checkBox_autoPrune);
            this.groupBox1.Controls.Add(this.numericUpDown_incrementalCount);
            this.groupBox1.Controls.Add(this.label_minimumFullArchives);
            this.groupBox1.Location = new System.Drawing.Point(21, 126);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 115);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // checkBox_incrementalOnly
            // 
            this.checkBox_incrementalOnly.AutoSize = true;
            this.checkBox_incrementalOnly.Location = new System.Drawing.Point(21, 17);
            this.checkBox_incrementalOnly.Name = "checkBox_incrementalOnly";
            this.checkBox_incrementalOnly.Size = new System.Drawing.Size(195, 17);
            this.checkBox_incrementalOnly.TabIndex = 10;
            this.checkBox_incrementalOnly.Text = "Only archive new and changed files";
            this.checkBox_incrementalOnly.UseVisualStyleBackColor = true;
            this.checkBox_incrementalOnly.CheckedChanged += new System.EventHandler(this.checkBox_incrementalOnly_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox_compress);
            this.groupBox2.Controls.Add(this.checkBox_encryption);
            this.groupBox2.Controls.Add(this.checkBox_verifyAfterArchive);
            this.groupBox2.Controls.Add(this.checkBox_deleteOriginal);
            this.groupBox2.Location = new System.Drawing.Point(21, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(363, 115);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            // 
            // groupBox_queueProcessing
            // 
            this.groupBox_queueProcessing.Controls.Add(this.radioButton_queueSlow);
            this.groupBox_queueProcessing.Controls.Add(this.radioButton_queueNormal);
            this.groupBox_queueProcessing.Controls.Add(this.radioButton_queueFast);
            this.groupBox_queueProcessing.Location = new System.Drawing.Point(395, 126);
            this.groupBox_queueProcessing.Name = "groupBox_queueProcessing";
            this.groupBox_queueProcessing.Size = new System.Drawing.Size(164, 115);
            this.groupBox_queueProcessing.TabIndex = 12;
            this.groupBox_queueProcessing.TabStop = false;
            this.groupBox_queueProcessing.Text = "Queue processing";
            // 
            // radioButton_queueSlow
            // 
            this.radioButton_queueSlow.AutoSize = true;
            this.radioButton_queueSlow.Location = new System.Drawing.Point(21, 76);
            this.radioButton_queueSlow.Name = "radioButton_queueSlow";
            this.radioButton_queueSlow.Size = new System.Drawing.Size(48, 17);
            this.radioButton_queueSlow.TabIndex = 2;
            this.radioButton_queueSlow.Text = "Slow";
            this.radioButton_queueSlow.UseVisualStyleBackColor = true;
            // 
            // radioButton_queueNormal
            // 
            this.radioButton_queueNormal.AutoSize = true;
            this.radioButton_queueNormal.Checked = true;
            this.radioButton_queueNormal.Location = new System.Drawing.Point(21, 53);
            this.radioButton_queueNormal.Name = "radioButton_queueNormal";
            this.radioButton_queueNormal.Size = new System.Drawing.Size(58, 17);
            this.radioButton_queueNormal.TabIndex = 1;
            this.radioButton_queueNormal.TabStop = true;
            this.radioButton_queueNormal.Text = "Normal";
            this.radioButton_queueNormal.UseVisualStyleBackColor = true;
            // 
            // radioButton_queueFast
            // 
            this.radioButton_queueFast.AutoSize = true;
            this.radioButton_queueFast.Location = new System.Drawing.Point(21, 30);
            this.radioButton_queueFast.Name = "radioButton_queueFast";
            this.radioButton_queueFast.Size = new System.Drawing.Size(45, 17);
            this.radioButton_queueFast.TabIndex = 0;
            this.radioButton_queueFast.Text = "Fast";
            this.radioButton_queueFast.UseVisualStyleBackColor = true;
            // 
            // JobWizard_Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupBox_queueProcessing);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox_statusReporting);
            this.Name = "JobWizard_Options";
            this.Size = new System.Drawing.Size(580, 250);
            this.groupBox_statusReporting.ResumeLayout(false);
            this.groupBox_statusReporting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_incrementalCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_minimumFullArchives)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox_queueProcessing.ResumeLayout(false);
            this.groupBox_queueProcessing.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

    #endregion
}
