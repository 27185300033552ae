/*
 * Setup wizard page that imports archives already present on the machine. Pressing Scan starts a
 * worker thread that calls the import, then polls once a second until the user object reports
 * completion. On each pass it mirrors the archive names into the list box on the UI thread. When
 * polling ends it reports the count in a message box and enables Next.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using ArchManagerNs.Resources;

namespace ArchManagerNs
{
    public class SetupWizard_Reattach : WizardPage
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListBox listBox_existingArchives;
        private System.Windows.Forms.Button button_scanForArchives;
        private System.Windows.Forms.TextBox textBox_scanForArchives;
        private System.Windows.Forms.PictureBox pictureBox_reattachArchives;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupWizard_Reattach));
            this.listBox_existingArchives = new System.Windows.Forms.ListBox();
            this.button_scanForArchives = new System.Windows.Forms.Button();
            this.textBox_scanForArchives = new System.Windows.Forms.TextBox();
            this.pictureBox_reattachArchives = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_reattachArchives)).BeginInit();
            this.SuspendLayout();
            // 
            // listBox_existingArchives
            // 
            this.listBox_existingArchives.FormattingEnabled = true;
            this.listBox_existingArchives.Location = new System.Drawing.Point(25, 84);
            this.listBox_existingArchives.Name = "listBox_existingArchives";
            this.listBox_existingArchives.Size = new System.Drawing.Size(410, 82);
            this.listBox_existingArchives.TabIndex = 1;
            // 
            // button_scanForArchives
            // 
            this.button_scanForArchives.Location = new System.Drawing.Point(360, 172);
            this.button_scanForArchives.Name = "button_scanForArchives";
            this.button_scanForArchives.Size = new System.Drawing.Size(75, 23);
            this.button_scanForArchives.TabIndex = 2;
            this.button_scanForArchives.Text = "Scan";
            this.button_scanForArchives.UseVisualStyleBackColor = true;
            this.button_scanForArchives.Click += new System.EventHandler(this.button_scanForArchives_Click);
            // 
            // textBox_scanForArchives
            // 
            this.textBox_scanForArchives.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_scanForArchives.Location = new System.Drawing.Point(81, 25);
            this.textBox_scanForArchives.Multiline = true;
            this.textBox_scanForArchives.Name = "textBox_scanForArchives";
            this.textBox_scanForArchives.ReadOnly = true;
            this.textBox_scanForArchives.Size = new System.Drawing.Size(352, 53);
            this.textBox_scanForArchives.TabIndex = 0;
            this.textBox_scanForArchives.TabStop = false;
            this.textBox_scanForArchives.Text = "Press Scan to automatically import existing archives found on this system.  Make " +
                "sure all storage devices are powered-on and accessable before initiating the sca" +
                "nning process";
            // 
            // pictureBox_reattachArchives
            // 
            this.pictureBox_reattachArchives.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_reattachArchives.Image")));
            this.pictureBox_reattachArchives.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_reattachArchives.InitialImage")));
            this.pictureBox_reattachArchives.Location = new System.Drawing.Point(25, 25);
            this.pictureBox_reattachArchives.Name = "pictureBox_reattachArchives";
            this.pictureBox_reattachArchives.Size = new System.Drawing.Size(48, 48);
            this.pictureBox_reattachArchives.TabIndex = 3;
            this.pictureBox_reattachArchives.TabStop = false;

            // 
            // SetupWizard_Reattach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add( this.pictureBox_reattachArchives );
            this.Controls.Add( this.textBox_scanForArchives );
            this.Controls.Add( this.button_scanForArchives );
            this.Controls.Add( this.listBox_existingArchives );
            this.Name = "SetupWizard_Reattach";
            this.Size = new System.Drawing.Size( 462, 224 );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox_reattachArchives ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// The parameterless constructor builds only the controls, leaving the title, button states
        /// and resource texts unset.
        /// </summary>
        public SetupWizard_Reattach()
        {
            InitializeComponent();
        }
        public SetupWizard_Reattach( WizardFormBase parent ) : base( parent )
        {
            InitPage();
        }
        public SetupWizard_Reattach(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitPage();
        }

        public void InitPage()
        {
            // Next and Cancel stay off until a scan completes; Next is re-enabled after the
            // import.
            ButtonStateNext &= ~WizardButtonState.Enabled;
            ButtonStateCancel &= ~WizardButtonState.Enabled;
            InitializeComponent();
            this.Size = this.Size;
            Title = ProductResources.str_import_achives;
            Subtitle = ProductResources.str_import_archive_info;
            // Must follow InitializeComponent, since the parent sizes its panel from this page's
            // Size.
            ParentWizardForm.DiscoverPagePanelSize(this.Size);
            textBox_scanForArchives.Text = ProductResources.str_import_prompt;
            button_scanForArchives.Text = ProductResources.str_scan;
        }
        private void button_scanForArchives_Click(object sender, EventArgs e)
        {
            // Disabled so a second click cannot start another import thread; this page never
            // re-enables it, so the scan runs once.
            button_scanForArchives.Enabled = false;
            // A new Thread is a foreground thread by default, so the process keeps running until
            // the import loop finishes, even if the window closes.
            Thread worker = new Thread(ImportProcessing);
            worker.Start();
        }
        private void ImportProcessing()
        {
            // The import and its polling run on this worker thread. Invoke runs on the UI thread
            // only what touches the cursor, list box and wizard buttons.
            this.Invoke((ThreadStart)(() =>
            {
                // The cursor and list are reset before the import starts, so the list shows only
                // the archives found by this run.
                this.Cursor = Cursors.WaitCursor;
                listBox_existingArchives.Items.Clear();
            }));
            // import all archives and block until that is complete
            Utility.Host.AMUser.ImportExistingArchives();
            // Any exception ends the polling silently; the count message and the Next enabling
            // below still run.
            try
            {
                bool importComplete = false;
                // Completion is checked before the refresh, so the last pass still redraws the
                // list with the final count.
                while (!importComplete)
                {
                    // The sleep comes first, so even an import that is already complete costs one
                    // second before the list and message appear.
                    Thread.Sleep(1000);
                    if (Utility.Host.AMUser.IsArchiveImportComplete)
                    {
                        importComplete = true;
                    }
                    // Invoke waits for the UI thread, so each pass finishes its refresh before the
                    // next sleep begins.
                    this.Invoke((ThreadStart)(() =>
                    {
                        // Rebuilds only when the count changed, e.g. ArchiveCount 3 with 2 listed
                        // rebuilds all 3 names.
                        if (Utility.Host.AMUser.ArchiveCount != listBox_existingArchives.Items.Count)
                        {
                            listBox_existingArchives.Items.Clear();
                            // ArchiveCount is read again on each iteration, and names are taken
                            // from GetArchiveAtIndex in index order, from 0 up to ArchiveCount
                            // minus 1.
                            for (int i = 0; i < Utility.Host.AMUser.ArchiveCount; i++)
                            {
                                listBox_existingArchives.Items.Add(Utility.Host.AMUser.GetArchiveAtIndex(i).FriendlyName);
                            }
                        }
                    }));
                }
            }
            catch (Exception)
            {
            }
            // The wizard may have been closed while the import ran.
            if (IsHandleCreated)
            {
                this.Invoke((ThreadStart)(() =>
                {
                    // The message box is owned by this page and blocks the UI thread, so Next is
                    // enabled and the cursor restored only after the user dismisses it.
                    MessageBoxEx.Show(this, string.Format(ProductResources.str_imported_merged_archives, Utility.Host.AMUser.ArchiveCount), Utility.ProductShortName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ButtonStateNext |= WizardButtonState.Enabled;
                    ParentWizardForm.UpdateWizardForm( this );
                    this.Cursor = Cursors.Default;
                }));
            }
        }
    }
}
