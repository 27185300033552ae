/*
 * Builds the setup wizard's first page: a welcome message, a picture, and a pair of radio buttons
 * asking whether archive sets already exist. InitPage enables Next, clears the Enabled flag on
 * Cancel, builds the controls, fills their text from ProductResources and asks the parent wizard
 * form to size its page panel to this page. The radio button handlers copy the chosen answer into
 * the parent SetupWizard's WantToScanForExistingArchives flag.
 */
using System;
using ArchManagerNs.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ArchManagerNs
{
    /// <summary>
    /// Setup wizard "Welcome" panel
    /// </summary>
    public class SetupWizard_Welcome : WizardPage
    {
        /// <summary>
        /// Skips InitPage, so no parent wizard form is needed.
        /// </summary>
        public SetupWizard_Welcome()
        {
            // Used by the form designer only
            InitializeComponent();
        }

        public SetupWizard_Welcome(WizardFormBase parent)
            : base(parent)
        {
            InitPage();
        }

        public SetupWizard_Welcome(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitPage();
        }

        /// <summary>
        /// Must run after a base constructor has set ParentWizardForm, because it calls
        /// DiscoverPagePanelSize on that form.
        /// </summary>
        public void InitPage()
        {

            ButtonStateNext |= WizardButtonState.Enabled;
            ButtonStateCancel &= ~WizardButtonState.Enabled;

            InitializeComponent();

            Size = this.Size;

            // Set the wizard page's labels
            this.Title = ProductResources.str_welcome;
            this.Subtitle = String.Format("{0} {1}", ProductResources.str_welcome_to,
                Utility.ProductLongName);
            // Tell the wizard form to resize itself to fit this page
            this.ParentWizardForm.DiscoverPagePanelSize(this.Size);

            // set the welcome info text
            this.textBox_welcome.Text = String.Format(ProductResources.str_welcome_info, Utility.ProductLongName);

            // set existing archives type info text
            this.label_installType.Text = ProductResources.str_existing_archives_to_import;
            this.radioButton_noExistingArchives.Text = ProductResources.str_no_existing_archive_sets;
            this.radioButton_reattachToExistingArchives.Text = ProductResources.str_have_existing_archive_sets;
            // Checking this button raises its CheckedChanged handler, which sets the parent's scan
            // flag to false from the start.
            this.radioButton_noExistingArchives.Checked = true;
        }

        /// <summary>
        /// Both handlers compute the same value from the buttons' current state, so whichever runs
        /// last leaves the flag matching the selected button.
        /// </summary>
        private void radioButton_reattachToExistingArchives_CheckedChanged(object sender, EventArgs e)
        {
            SetupWizard Sw = this.ParentWizardForm as SetupWizard;
            Sw.WantToScanForExistingArchives = (this.radioButton_noExistingArchives.Checked) ? false : true;
        }

        private void radioButton_noExistingArchives_CheckedChanged(object sender, EventArgs e)
        {
            SetupWizard Sw = this.ParentWizardForm as SetupWizard;
            Sw.WantToScanForExistingArchives = (this.radioButton_reattachToExistingArchives.Checked) ? true : false;
        }

        #region Dispose
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Releases the designer's component container, if one was created, before the base control
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupWizard_Welcome));
            this.textBox_welcome = new System.Windows.Forms.TextBox();
            this.label_installType = new System.Windows.Forms.Label();
            this.radioButton_noExistingArchives = new System.Windows.Forms.RadioButton();
            this.radioButton_reattachToExistingArchives = new System.Windows.Forms.RadioButton();
            this.pictureBox_setupInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_setupInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_welcome
            // 
            this.textBox_welcome.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_welcome.CausesValidation = false;
            this.textBox_welcome.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_welcome.Location = new System.Drawing.Point(77, 25);
            this.textBox_welcome.Multiline = true;
            this.textBox_welcome.Name = "textBox_welcome";
            this.textBox_welcome.ReadOnly = true;
            this.textBox_welcome.Size = new System.Drawing.Size(337, 60);
            this.textBox_welcome.TabIndex = 0;
            this.textBox_welcome.TabStop = false;
            this.textBox_welcome.Text = "Welcome to Archive Manager!  This one-time setup wizard will guide you through th" +
                "e simple process of configuring the software and creating your first archive";
            // 
            // label_installType
            // 
            this.label_installType.AutoSize = true;
            this.label_installType.Location = new System.Drawing.Point(74, 103);
            this.label_installType.Name = "label_installType";
            this.label_installType.Size = new System.Drawing.Size(282, 13);
            this.label_installType.TabIndex = 1;
            this.label_installType.Text = "Do you have existing archive sets that you want to import?";
            // 
            // radioButton_noExistingArchives
            // 
            this.radioButton_noExistingArchives.AutoSize = true;
            this.radioButton_noExistingArchives.Location = new System.Drawing.Point(77, 133);
            this.radioButton_noExistingArchives.Name = "radioButton_noExistingArchives";
            this.radioButton_noExistingArchives.Size = new System.Drawing.Size(206, 17);
            this.radioButton_noExistingArchives.TabIndex = 2;
            this.radioButton_noExistingArchives.TabStop = true;
            this.radioButton_noExistingArchives.Text = "No, I do not have existing archive sets";
            this.radioButton_noExistingArchives.UseVisualStyleBackColor = true;
            this.radioButton_noExistingArchives.CheckedChanged += new System.EventHandler(this.radioButton_noExistingArchives_CheckedChanged);
            // 
            // radioButton_reattachToExistingArchives
            // 
            this.radioButton_reattachToExistingArchives.AutoSize = true;
            this.radioButton_reattachToExistingArchives.Location = new System.Drawing.Point(77, 156);
            this.radioButton_reattachToExistingArchives.Name = "radioButton_reattachToExistingArchives";
            this.radioButton_reattachToExistingArchives.Size = new System.Drawing.Size(177, 17);
            this.radioButton_reattachToExistingArchives.TabIndex = 3;
            this.radioButton_reattachToExistingArchives.TabStop = true;
            this.radioButton_reattachToExistingArchives.Text = "Yes, I have existing archive sets";
            this.radioButton_reattachToExistingArchives.UseVisualStyleBackColor = true;
            this.radioButton_reattachToExistingArchives.CheckedChanged += new System.EventHandler(this.radioButton_reattachToExistingArchives_CheckedChanged);
            // 
            // pictureBox_setupInfo
            // 
            this.pictureBox_setupInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_setupInfo.Image")));
            this.pictureBox_setupInfo.Location = new System.Drawing.Point(25, 25);
            this.pictureBox_setupInfo.Name = "pictureBox_setupInfo";
            this.pictureBox_setupInfo.Size = new System.Drawing.Size(46, 50);
            this.pictureBox_setupInfo.TabIndex = 5;
            this.pictureBox_setupInfo.TabStop = false;
            // 
            // SetupWizard_Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pictureBox_setupInfo);
            this.Controls.Add(this.radioButton_reattachToExistingArchives);
            this.Controls.Add(this.radioButton_noExistingArchives);
            this.Controls.Add(this.label_installType);
            this.Controls.Add(this.textBox_welcome);
            this.Name = "SetupWizard_Welcome";
            this.Size = new System.Drawing.Size(462, 224);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_setupInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.TextBox textBox_welcome;
        private System.Windows.Forms.Label label_installType;
        private System.Windows.Forms.RadioButton radioButton_noExistingArchives;
        private System.Windows.Forms.RadioButton radioButton_reattachToExistingArchives;
        #endregion

        private System.Windows.Forms.PictureBox pictureBox_setupInfo;
    }
}
