/*
 * Lets the user choose which file groups a job excludes, using two list views: the excluded groups
 * and the groups still available. Each row's Name and Tag both hold the group Id, so rows can be
 * found by key and moved between the lists. InitPage fills the available list from the user's
 * groups, and setDefaultsForJob then moves the job's groups across. setJobFromSettings rebuilds
 * the job's list from the excluded rows. mFocusIndex records which list was used last, so the edit
 * link knows which selection to open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ArchManagerNs.Resources;
using AMServeLib;

namespace ArchManagerNs {
    /// <summary>
    /// UI portion of File Types page
    /// </summary>
    public partial class JobWizard_ExcludeTypes : WizardPage {
        /// <summary>
        /// 1 means the excluded list was selected or double-clicked last, and 2 means the available
        /// list. It starts at 0, which matches neither branch, so the edit link then opens the
        /// dialog with no group id.
        /// </summary>
        private int mFocusIndex;
    
        /// <summary>
        /// Builds the controls only and does not call InitPage, so no title is set and the
        /// available list stays empty.
        /// </summary>
        public JobWizard_ExcludeTypes() {
            InitializeComponent();
        }

        #region Constructors
        public JobWizard_ExcludeTypes( WizardFormBase parent ) : base( parent ) { InitPage();}
        public JobWizard_ExcludeTypes( WizardFormBase parent, WizardPageType pageType )
            : base( parent, pageType ) { InitPage();}
        #endregion

        #region Initializiation
        /// <summary>
        /// Performs set up common to all constructors
        /// </summary>
        public void InitPage() {
            this.ButtonStateNext |= WizardButtonState.Enabled;
            this.ButtonStateCancel |= WizardButtonState.Enabled;
            InitializeComponent();

            this.Size = this.Size;

            Title = ProductResources.str_job_creation_wizard;
            Subtitle = ProductResources.str_files_to_exclude;
            ParentWizardForm.DiscoverPagePanelSize( this.Size );
            // The excluded list is still empty here, so every valid group is listed as available;
            // setDefaultsForJob later takes the job's groups out of this list.
            updateSpecGroupList();
        }
        #endregion

        #region Main Logic
        #region Configuration
        public void setDefaultsForJob( Job job ) {
            // A group that fails to load is skipped, and the rest are still listed.
            for( int i = 0; i < job.ExcludeSpecificationGroupCount; i++ ) {
                try {
                    SpecificationGroup sg = job.GetExcludeSpecificationGroupAtIndex( i );

                    // A group whose IsValid is false gets no row, so setJobFromSettings will not
                    // add it back when it rebuilds the job's list.
                    if( sg.IsValid ) {
                        ListViewItem lvi = new ListViewItem();
                        // Tag is read back as a string by setJobFromSettings and the edit link,
                        // while Name is the key used by RemoveByKey, ContainsKey and Find.
                        lvi.Tag = sg.Id;
                        lvi.Name = sg.Id;
                        lvi.Text = sg.FriendlyName;
                        lvi.SubItems.Add( buildFriendlySpec( sg ) );
                        listView_fileGroups.Items.Add( lvi );
                        // A width of -2 makes the list view size the last column (file types)
                        // automatically.
                        listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;
                        // The group has been listed as available since InitPage, so it is removed
                        // from there to keep it out of both lists.
                        listView_fileGroupsAvailable.Items.RemoveByKey( sg.Id );
                    }
                } catch( Exception ) { }
            }
        }

        /// <summary>
        /// Updates the protected job object with UI settings
        /// </summary>
        public void setJobFromSettings( ref Job job ) {
            try {
                // Groups are removed from the last index down, so the indices still to be visited
                // do not shift.
                int count = job.ExcludeSpecificationGroupCount;
                while( count > 0 ) {
                    --count;
                    SpecificationGroup sg = job.GetExcludeSpecificationGroupAtIndex( count );
                    if( sg != null ) {
                        job.RemoveExcludeSpecificationGroup( sg );
                    }
                }

                foreach( ListViewItem lvi in listView_fileGroups.Items ) {
                    // Each group is looked up again by Id, so the job gets the user's current
                    // group object; an Id that no longer resolves is skipped.
                    SpecificationGroup specGroup = Utility.Host.AMUser.GetSpecificationGroupWithId( (string)lvi.Tag );

                    if( specGroup != null )
                        job.AddExcludeSpecificationGroup( specGroup );
                }
            } catch( Exception ) { }
        }
        #endregion
        #endregion

        #region Helpers
        /// <summary>
        /// Joins the group's specifications with ";", e.g. "*.tmp" and "*.bak" give "*.tmp;*.bak",
        /// and a group with none gives an empty string.
        /// </summary>
        private string buildFriendlySpec( SpecificationGroup sg ) {
            StringBuilder sb = new StringBuilder();

            for( int i = 0; i < sg.SpecificationCount; i++ ) {
                if( i > 0 )
                    sb.Append( ";" );

                string spec = sg.GetSpecificationAtIndex( i );
                sb.Append( spec );
            }

            return sb.ToString();
        }

        public void updateSpecGroupList() {
            button_removeFileTypeFromList.Enabled = false;

            listView_fileGroupsAvailable.Items.Clear();

            for( int i = 0; i < Utility.Host.AMUser.SpecificationGroupCount; i++ ) {
                SpecificationGroup sg = Utility.Host.AMUser.GetSpecificationGroupAtIndex( i );

                // Skipping Ids already in the excluded list keeps any group from appearing in both
                // lists.
                if( sg.IsValid && !listView_fileGroups.Items.ContainsKey( sg.Id ) ) {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Tag = sg.Id;
                    lvi.Name = sg.Id;
                    lvi.Text = sg.FriendlyName;
                    lvi.SubItems.Add( buildFriendlySpec( sg ) );
                    listView_fileGroupsAvailable.Items.Add( lvi );
                    listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
                }
            }
        }
        #endregion

        #region Events
        private void listView_fileGroupsAvailable_SelectedIndexChanged( object sender, EventArgs e ) {
            // Only the add button applies to a selection in the available list.
            mFocusIndex = 2;
            button_removeFileTypeFromList.Enabled = false;
            button_addFileTypeToList.Enabled = true;
        }

        private void listView_fileGroupsAvailable_MouseDoubleClick( object sender, MouseEventArgs e ) {
            mFocusIndex = 2;
            addFileGroup();
        }

        private void button_removeFileTypeFromList_Click( object sender, EventArgs e ) {
            removeFileGroup();
        }

        private void addFileGroup() {
            // A row is removed from its list before it is added to the other, because WinForms
            // lets a ListViewItem belong to only one ListView at a time.
            foreach( ListViewItem lvi in listView_fileGroupsAvailable.SelectedItems ) {
                listView_fileGroupsAvailable.Items.Remove( lvi );
                listView_fileGroups.Items.Add( lvi );
            }
            listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;
            listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
        }

        private void removeFileGroup() {
            foreach( ListViewItem lvi in listView_fileGroups.SelectedItems ) {
                listView_fileGroups.Items.Remove( lvi );
                listView_fileGroupsAvailable.Items.Add( lvi );
            }
            listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;
            listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
        }

        private void button_addFileTypeToList_Click( object sender, EventArgs e ) {
            addFileGroup();
        }

        private void linkLabel_editGroup_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            EditSpecDialog dialog = new EditSpecDialog();

            // specId stays empty when nothing in the focused list is selected; in that case the
            // dialog gets no id, and an update rebuilds the whole available list.
            string specId = "";
            if( mFocusIndex == 2 ) {
                if( listView_fileGroupsAvailable.SelectedItems.Count > 0 ) {
                    int index = listView_fileGroupsAvailable.SelectedIndices[0];
                    if( index != -1 ) {
                        dialog.SetSpecId = specId = (string)listView_fileGroupsAvailable.Items[index].Tag;
                    }
                }
            } else if( mFocusIndex == 1 ){
                if( listView_fileGroups.SelectedItems.Count > 0 ) {
                    int index = listView_fileGroups.SelectedIndices[0];
                    if( index != -1 ) {
                        dialog.SetSpecId = specId = (string)listView_fileGroups.Items[index].Tag;
                    }
                }
            }
            dialog.ShowDialog();
            dialog.Dispose();

            if( dialog.WasUpdated ) {
                if( specId.Length == 0 ) {
                    updateSpecGroupList();
                    return;
                }

                // The group is read again so the rows show its changed name and specifications; if
                // the id no longer resolves, the available list is rebuilt instead.
                SpecificationGroup sg = Utility.Host.AMUser.GetSpecificationGroupWithId( specId );

                if( sg != null ) {
                    // With searchAllSubItems false, Find matches the row Name, which is the group
                    // id; the group may be in either list, so both lists are searched. SubItems[1]
                    // is the file types column.
                    ListViewItem[] lvis = listView_fileGroupsAvailable.Items.Find( specId, false );
                    if( lvis.Length > 0 ) {
                        lvis[0].Text = sg.FriendlyName;
                        lvis[0].SubItems[1].Text = buildFriendlySpec( sg );
                        listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
                    }

                    lvis = listView_fileGroups.Items.Find( specId, false );
                    if( lvis.Length > 0 ) {
                        lvis[0].Text = sg.FriendlyName;
                        lvis[0].SubItems[1].Text = buildFriendlySpec( sg );
                        listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;
                    }

                } else {
                    updateSpecGroupList();
                }
            }
        }

        private void listView_fileGroups_SelectedIndexChanged( object sender, EventArgs e ) {
            mFocusIndex = 1;
            // Only the remove button applies to a selection in the excluded list.
            button_removeFileTypeFromList.Enabled = true;
            button_addFileTypeToList.Enabled = false;
        }

        private void listView_fileGroups_MouseDoubleClick( object sender, MouseEventArgs e ) {
            mFocusIndex = 1;
            // A double-click on the excluded list moves the selected groups back to the available
            // list.
            removeFileGroup();
        }

        private void linkLabel_createFileGroup_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            EditSpecDialog dialog = new EditSpecDialog();
            dialog.ShowDialog();

            if( dialog.WasUpdated ) {
                // The available list is rebuilt so a newly created group appears there; groups
                // already excluded are left out by the ContainsKey check.
                updateSpecGroupList();
            }
            dialog.Dispose();
        }
        #endregion
    }
}
