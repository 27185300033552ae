using System;
using System.Windows.Forms;
using ArchManagerNs.Resources;
using AMServeLib;

namespace ArchManagerNs {
    public partial class JobWizard_ExcludeFolders : WizardPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox textBox_folderWildcardToExclude;
        private System.Windows.Forms.Button button_browseExcludeFolders;
        private System.Windows.Forms.ListBox listBox_foldersToExclude;
        private System.Windows.Forms.Button button_removeFolderToExclude;
        private System.Windows.Forms.CheckBox checkBox_excludeHiddenFolders;
        private System.Windows.Forms.Label label_excludeFolder;
        private System.Windows.Forms.Button button_addWildCard;

        #region Configuration
        public void setDefaultsForJob( AMServeLib.Job job ) {

            listBox_foldersToExclude.Items.Clear();
            int count = job.ExcludeFolderCount;
            if( count > 0 ) {
                this.ButtonStateNext |= WizardButtonState.Enabled;
            }
            while( count > 0 ) {
                --count;
                listBox_foldersToExclude.Items.Add( job.GetExcludeFolderAtIndex( count ) );
            }

            checkBox_excludeHiddenFolders.Checked = job.get_ExcludeFolderAttribute( AttributeType.AT_Hidden );

        }

        /// <summary>
        /// Updates the protected job object with UI settings
        /// </summary>
        public void setJobFromSettings( ref AMServeLib.Job job ) {
            try {
                job.set_ExcludeFolderAttribute( AttributeType.AT_Hidden, checkBox_excludeHiddenFolders.Checked );

                int count = job.ExcludeFolderCount;
                while( count > 0 ) {
                    --count;
                    job.RemoveExcludeFolder( job.GetExcludeFolderAtIndex( count ) );
                }

                int index = 0;

                while( true ) {
                    string folder = listBox_foldersToExclude.Items[index].ToString();

                    if( folder.Length == 0 )
                        break;
    
                    job.AddExcludeFolder( folder );

                    index++;
                }
            } catch( Exception ) {
            }
        }
        #endregion

        #region Constructors
        public JobWizard_ExcludeFolders() {
            InitializeComponent();
        }

        public JobWizard_ExcludeFolders( WizardFormBase parent ) : base( parent ) { InitPage(); }
        public JobWizard_ExcludeFolders( WizardFormBase parent, WizardPageType pageType ) : base( parent, pageType ) { InitPage(); }
        #endregion

        #region Initialization
        /// <summary>
        /// Performs set up common to all constructors
        /// </summary>
        public void InitPage() {
            this.ButtonStateNext |= WizardButtonState.Enabled;
            this.ButtonStateCancel |= WizardButtonState.Enabled;
            InitializeComponent();

            this.Size = this.Size;
            Title = ProductResources.str_job_creation_wizard;
            Subtitle = ProductResources.str_exclude_folders_wizard;
            ParentWizardForm.DiscoverPagePanelSize( this.Size );

            label_excludeFolder.Text = ProductResources.str_select_exclude_folders;
            button_browseExcludeFolders.Text = ProductResources.str_select_full_path;
            button_addWildCard.Text = ProductResources.str_select_partial_path;
            checkBox_excludeHiddenFolders.Text = ProductResources.str_exclude_hidden_folders;
            button_removeFolderToExclude.Text = ProductResources.str_remove;
        }
        #endregion

        #region Events
        private void button_browseExcludeFolders_Click( object sender, EventArgs e ) {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            DialogResult result = dialog.ShowDialog();
            if( result == DialogResult.OK ) {
                listBox_foldersToExclude.Items.Add( dialog.SelectedPath );
            }
            dialog.Dispose();
        }

        private void button_removeFolderToExclude_Click( object sender, EventArgs e ) {
            try {
                int index = listBox_foldersToExclude.SelectedIndex;
                listBox_foldersToExclude.Items.RemoveAt( listBox_foldersToExclude.SelectedIndex );
                if( index >= listBox_foldersToExclude.Items.Count )
                    --index;
                listBox_foldersToExclude.SelectedIndex = index;

                if( listBox_foldersToExclude.Items.Count == 0 )
                    button_removeFolderToExclude.Enabled = false;
            } catch( Exception ) { }
        }

        private void button_addWildCard_Click( object sender, EventArgs e ) {
            if( textBox_folderWildcardToExclude.Text.Length > 0 ) {
                listBox_foldersToExclude.Items.Add( textBox_folderWildcardToExclude.Text );
                textBox_folderWildcardToExclude.Text = "";
                button_addWildCard.Enabled = false;
                button_removeFolderToExclude.Enabled = false;
            }
        }

        private void listBox_foldersToExclude_SelectedIndexChanged( object sender, EventArgs e ) {
            button_removeFolderToExclude.Enabled = true;
        }

        private void textBox_folderWildcardToExclude_TextChanged( object sender, EventArgs e ) {
            button_addWildCard.Enabled = true;
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.textBox_folderWildcardToExclude = new System.Windows.Forms.TextBox();
            this.button_browseExcludeFolders = new System.Windows.Forms.Button();
            this.listBox_foldersToExclude = new System.Windows.Forms.ListBox();
            this.button_removeFolderToExclude = new System.Windows.Forms.Button();
            this.checkBox_excludeHiddenFolders = new System.Windows.Forms.CheckBox();
            this.label_excludeFolder = new System.Windows.Forms.Label();
            this.button_addWildCard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_folderWildcardToExclude
            // 
            this.textBox_folderWildcardToExclude.Location = new System.Drawing.Point(28, 41);
            this.textBox_folderWildcardToExclude.Name = "textBox_folderWildcardToExclude";
            this.textBox_folderWildcardToExclude.Size = new System.Drawing.Size(392, 20);
            this.textBox_folderWildcardToExclude.TabIndex = 2;
            this.textBox_folderWildcardToExclude.TextChanged += new System.EventHandler(this.textBox_folderWildcardToExclude_TextChanged);
            // 
            // button_browseExcludeFolders
            // 
            this.button_browseExcludeFolders.Location = new System.Drawing.Point(435, 9);
            this.button_browseExcludeFolders.Name = "button_browseExcludeFolders";
            this.button_browseExcludeFolders.Size = new System.Drawing.Size(121, 23);
            this.button_browseExcludeFolders.TabIndex = 1;
            this.button_browseExcludeFolders.Text = "Add full path";
            this.button_browseExcludeFolders.UseVisualStyleBackColor = true;
            this.button_browseExcludeFolders.Click += new System.EventHandler(this.button_browseExcludeFolders_Click);
            // 
            // listBox_foldersToExclude
            // 
            this.listBox_foldersToExclude.FormattingEnabled = true;
            this.listBox_foldersToExclude.Location = new System.Drawing.Point(28, 68);
            this.listBox_foldersToExclude.Name = "listBox_foldersToExclude";
            this.listBox_foldersToExclude.Size = new System.Drawing.Size(528, 121);
            this.listBox_foldersToExclude.TabIndex = 4;
            this.listBox_foldersToExclude.SelectedIndexChanged += new System.EventHandler(this.listBox_foldersToExclude_SelectedIndexChanged);
            // 
            // button_removeFolderToExclude
            // 
            this.button_removeFolderToExclude.Location = new System.Drawing.Point(435, 195);
            this.button_removeFolderToExclude.Name = "button_removeFolderToExclude";
            this.button_removeFolderToExclude.Size = new System.Drawing.Size(121, 23);
            this.button_removeFolderToExclude.TabIndex = 6;
            this.button_removeFolderToExclude.Text = "Remove";
            this.button_removeFolderToExclude.UseVisualStyleBackColor = true;
            this.button_removeFolderToExclude.Click += new System.EventHandler(this.button_removeFolderToExclude_Click);
            // 
            // checkBox_excludeHiddenFolders
            // 
            this.checkBox_excludeHiddenFolders.AutoSize = true;
            this.checkBox_excludeHiddenFolders.Location = new System.Drawing.Point(28, 214);
            this.checkBox_excludeHiddenFolders.Name = "checkBox_excludeHiddenFolders";
            this.checkBox_excludeHiddenFolders.Size = new System.Drawing.Size(133, 17);
            this.checkBox_excludeHiddenFolders.TabIndex = 5;
            this.checkBox_excludeHiddenFolders.Text = "Exclude hidden folders";
            this.checkBox_excludeHiddenFolders.UseVisualStyleBackColor = true;
            // 
            // label_excludeFolder
            // 
            this.label_excludeFolder.AutoSize = true;
            this.label_excludeFolder.Location = new System.Drawing.Point(25, 19);
            this.label_excludeFolder.Name = "label_excludeFolder";
            this.label_excludeFolder.Size = new System.Drawing.Size(144, 13);
            this.label_excludeFolder.TabIndex = 0;
            this.label_excludeFolder.Text = "Select folders to be excluded";
            // 
            // button_addWildCard
            // 
            this.button_addWildCard.Location = new System.Drawing.Point(435, 38);
            this.button_addWildCard.Name = "button_addWildCard";
            this.button_addWildCard.Size = new System.Drawing.Size(121, 23);
            this.button_addWildCard.TabIndex = 3;
            this.button_addWildCard.Text = "Add partial path";
            this.button_addWildCard.UseVisualStyleBackColor = true;
            this.button_addWildCard.Click += new System.EventHandler(this.button_addWildCard_Click);
            // 
            // JobWizard_ExcludeFolders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.button_addWildCard);
            this.Controls.Add(this.label_excludeFolder);
            this.Controls.Add(this.checkBox_excludeHiddenFolders);
            this.Controls.Add(this.button_removeFolderToExclude);
            this.Controls.Add(this.listBox_foldersToExclude);
            this.Controls.Add(this.button_browseExcludeFolders);
            this.Controls.Add(this.textBox_folderWildcardToExclude);
            this.Name = "JobWizard_ExcludeFolders";
            this.Size = new System.Drawing.Size(580, 250);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
