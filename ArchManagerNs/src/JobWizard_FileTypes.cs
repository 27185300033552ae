/*
 * A wizard page for choosing which file groups a job includes. It shows two list views: the groups
 * already included at the top, and the groups still available below. Each row is keyed by the
 * group's Id, and items move between the two lists with the Add and Remove buttons or by
 * double-clicking. setDefaultsForJob loads a job's groups into the top list, and
 * setJobFromSettings writes that list back into the job. The edit and create links open
 * EditSpecDialog and then refresh the rows. mFocusIndex records which list was touched last, and
 * that decides which group the edit link opens.
 */
using System;
using System.Windows.Forms;
using System.Text;
using AMServeLib;
using ArchManagerNs.Resources;

namespace ArchManagerNs
{
    public class JobWizard_FileTypes : WizardPage
    {
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobWizard_FileTypes));
            this.button_addFileTypeToList = new System.Windows.Forms.Button();
            this.button_removeFileTypeFromList = new System.Windows.Forms.Button();
            this.label_fileGroups = new System.Windows.Forms.Label();
            this.listView_fileGroups = new System.Windows.Forms.ListView();
            this.columnHeader_groupName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_fileTypes = new System.Windows.Forms.ColumnHeader();
            this.listView_fileGroupsAvailable = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label_fileGroupsAvailable = new System.Windows.Forms.Label();
            this.linkLabel_editGroup = new System.Windows.Forms.LinkLabel();
            this.linkLabel_createFileGroup = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // button_addFileTypeToList
            // 
            this.button_addFileTypeToList.Image = ((System.Drawing.Image)(resources.GetObject("button_addFileTypeToList.Image")));
            this.button_addFileTypeToList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_addFileTypeToList.Location = new System.Drawing.Point(459, 118);
            this.button_addFileTypeToList.Name = "button_addFileTypeToList";
            this.button_addFileTypeToList.Size = new System.Drawing.Size(101, 23);
            this.button_addFileTypeToList.TabIndex = 2;
            this.button_addFileTypeToList.Text = "Add";
            this.button_addFileTypeToList.UseVisualStyleBackColor = true;
            this.button_addFileTypeToList.Click += new System.EventHandler(this.button_addFileTypeToList_Click);
            // 
            // button_removeFileTypeFromList
            // 
            this.button_removeFileTypeFromList.Image = ((System.Drawing.Image)(resources.GetObject("button_removeFileTypeFromList.Image")));
            this.button_removeFileTypeFromList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_removeFileTypeFromList.Location = new System.Drawing.Point(352, 118);
            this.button_removeFileTypeFromList.Name = "button_removeFileTypeFromList";
            this.button_removeFileTypeFromList.Size = new System.Drawing.Size(101, 23);
            this.button_removeFileTypeFromList.TabIndex = 3;
            this.button_removeFileTypeFromList.Text = "Remove";
            this.button_removeFileTypeFromList.UseVisualStyleBackColor = true;
            this.button_removeFileTypeFromList.Click += new System.EventHandler(this.button_removeFileTypeFromList_Click);
            // 
            // label_fileGroups
            // 
            this.label_fileGroups.AutoSize = true;
            this.label_fileGroups.Location = new System.Drawing.Point(11, 16);
            this.label_fileGroups.Name = "label_fileGroups";
            this.label_fileGroups.Size = new System.Drawing.Size(93, 13);
            this.label_fileGroups.TabIndex = 4;
            this.label_fileGroups.Text = "Include file groups";
            // 
            // listView_fileGroups
            // 
            this.listView_fileGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_groupName,
            this.columnHeader_fileTypes});
            this.listView_fileGroups.FullRowSelect = true;
            this.listView_fileGroups.Location = new System.Drawing.Point(14, 32);
            this.listView_fileGroups.Name = "listView_fileGroups";
            this.listView_fileGroups.Size = new System.Drawing.Size(546, 80);
            this.listView_fileGroups.TabIndex = 5;
            this.listView_fileGroups.UseCompatibleStateImageBehavior = false;
            this.listView_fileGroups.View = System.Windows.Forms.View.Details;
            this.listView_fileGroups.SelectedIndexChanged += new System.EventHandler(this.listView_fileGroups_SelectedIndexChanged);
            this.listView_fileGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_fileGroups_MouseDoubleClick);
            // 
            // columnHeader_groupName
            // 
            this.columnHeader_groupName.Text = "Group";
            this.columnHeader_groupName.Width = 135;
            // 
            // columnHeader_fileTypes
            // 
            this.columnHeader_fileTypes.Text = "File types";
            // 
            // listView_fileGroupsAvailable
            // 
            this.listView_fileGroupsAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView_fileGroupsAvailable.FullRowSelect = true;
            this.listView_fileGroupsAvailable.Location = new System.Drawing.Point(14, 147);
            this.listView_fileGroupsAvailable.Name = "listView_fileGroupsAvailable";
            this.listView_fileGroupsAvailable.Size = new System.Drawing.Size(546, 80);
            this.listView_fileGroupsAvailable.TabIndex = 6;
            this.listView_fileGroupsAvailable.UseCompatibleStateImageBehavior = false;
            this.listView_fileGroupsAvailable.View = System.Windows.Forms.View.Details;
            this.listView_fileGroupsAvailable.SelectedIndexChanged += new System.EventHandler(this.listView_fileGroupsAvailable_SelectedIndexChanged);
            this.listView_fileGroupsAvailable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_fileGroupsAvailable_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Group";
            this.columnHeader1.Width = 135;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "File types";
            // 
            // label_fileGroupsAvailable
            // 
            this.label_fileGroupsAvailable.AutoSize = true;
            this.label_fileGroupsAvailable.Location = new System.Drawing.Point(11, 130);
            this.label_fileGroupsAvailable.Name = "label_fileGroupsAvailable";
            this.label_fileGroupsAvailable.Size = new System.Drawing.Size(101, 13);
            this.label_fileGroupsAvailable.TabIndex = 7;
            this.label_fileGroupsAvailable.Text = "Available file groups";
            // 
            // linkLabel_editGroup
            // 
            this.linkLabel_editGroup.AutoSize = true;
            this.linkLabel_editGroup.Location = new System.Drawing.Point(11, 232);
            this.linkLabel_editGroup.Name = "linkLabel_editGroup";
            this.linkLabel_editGroup.Size = new System.Drawing.Size(71, 13);
            this.linkLabel_editGroup.TabIndex = 25;
            this.linkLabel_editGroup.TabStop = true;
            this.linkLabel_editGroup.Text = "Edit file group";
            this.linkLabel_editGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_editGroup_LinkClicked);
            // 
            // linkLabel_createFileGroup
            // 
            this.linkLabel_createFileGroup.AutoSize = true;
            this.linkLabel_createFileGroup.Location = new System.Drawing.Point(116, 232);
            this.linkLabel_createFileGroup.Name = "linkLabel_createFileGroup";
            this.linkLabel_createFileGroup.Size = new System.Drawing.Size(107, 13);
            this.linkLabel_createFileGroup.TabIndex = 26;
            this.linkLabel_createFileGroup.TabStop = true;
            this.linkLabel_createFileGroup.Text = "Create new file group";
            this.linkLabel_createFileGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_createFileGroup_LinkClicked);
            // 
            // JobWizard_FileTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.linkLabel_createFileGroup);
            this.Controls.Add(this.linkLabel_editGroup);
            this.Controls.Add(this.label_fileGroupsAvailable);
            this.Controls.Add(this.listView_fileGroupsAvailable);
            this.Controls.Add(this.listView_fileGroups);
            this.Controls.Add(this.label_fileGroups);
            this.Controls.Add(this.button_removeFileTypeFromList);
            this.Controls.Add(this.button_addFileTypeToList);
            this.Name = "JobWizard_FileTypes";
            this.Size = new System.Drawing.Size(580, 250);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //------------------------------------------------------
        #region Utility

        public void setDefaultsForJob( Job job )
        {
            // Only load valid groups. A group that fails to load is skipped, and the rest are
            // still listed.
            for (int i = 0; i < job.IncludeSpecificationGroupCount; ++i)
            {
                // Any exception while reading a group is swallowed here, and the loop moves on to
                // the next index.
                try
                {
                    SpecificationGroup sg = job.GetIncludeSpecificationGroupAtIndex(i);
                    if( sg.IsValid)
                    {
                        // The Id is stored as both Tag and Name. Name is the key that RemoveByKey,
                        // ContainsKey and Find match on. Tag is what setJobFromSettings and the
                        // edit link read back.
                        ListViewItem li = new ListViewItem();
                        li.Tag = sg.Id;
                        li.Name = sg.Id;
                        li.Text = sg.FriendlyName;
                        // The second column gets the group's specs joined by buildFriendlySpec.
                        li.SubItems.Add( buildFriendlySpec( sg ));
                        listView_fileGroups.Items.Add( li );

                        // Update the column width
                        listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;

                        // Remove the item from the available list as well
                        listView_fileGroupsAvailable.Items.RemoveByKey(sg.Id);
                    }
                }
                catch (System.Exception )
                {
                }
            }
        }

        /// <summary>
        /// Rebuilds the job's include list from the top list view. It removes every existing group
        /// first, then re-adds each listed group by looking up its Id among the user's groups. An
        /// Id that no longer resolves is silently dropped. Any exception is swallowed.
        /// </summary>
        public void setJobFromSettings(ref Job job )
        {
            try
            {
                // Remove all the current specification groups
                for (int i = job.IncludeSpecificationGroupCount; i > 0; --i)
                {
                    // Counting down from Count to 1 and reading i-1 removes from the end, so the
                    // remaining indices stay valid as the list shrinks.
                    SpecificationGroup sgTemp = job.GetIncludeSpecificationGroupAtIndex(i-1);

                    if (sgTemp != null)
                        job.RemoveIncludeSpecificationGroup(sgTemp);
                }
            
                // Now go through the list and add the current specifications
                foreach (ListViewItem li in listView_fileGroups.Items)
                {
                    SpecificationGroup sg = Utility.Host.AMUser.GetSpecificationGroupWithId((string)li.Tag);
                    if (sg != null)
                        job.AddIncludeSpecificationGroup(sg);
                }
            }
            catch (System.Exception )
            {
            }
        }

        #endregion

        //------------------------------------------------------
        #region Construction/Initialization

        public JobWizard_FileTypes()
        {
            // Only builds the controls. It does not set the title, button states or available
            // list, which InitPage handles.
            InitializeComponent();
        }

        public JobWizard_FileTypes(WizardFormBase parent) : base(parent)
        {
            InitPage();
        }

        public JobWizard_FileTypes(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitPage();
        }

        /// <summary>
        /// InitializeComponent must run before Size is read and passed to DiscoverPagePanelSize, so
        /// the parent sees the designed 580x250 page. updateSpecGroupList runs last because it
        /// fills a list view that must already exist.
        /// </summary>
        public void InitPage()
        {
            ButtonStateNext |= WizardButtonState.Enabled;
            ButtonStateCancel |= WizardButtonState.Enabled;

            InitializeComponent();
            Size = Size;                                    // refresh the size

            Title = ProductResources.str_job_creation_wizard;
            Subtitle = ProductResources.str_files_to_include;

            ParentWizardForm.DiscoverPagePanelSize(Size);

            updateSpecGroupList();
        }

        /// <summary>
        /// Joins the group's specs with ";" and puts no separator before the first one. For
        /// example, specs "*.doc" and "*.txt" give "*.doc;*.txt". A group with zero specs gives an
        /// empty string.
        /// </summary>
        private String buildFriendlySpec(SpecificationGroup sg)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < sg.SpecificationCount; ++i)
            {
                if (i > 0)
                {
                    sb.Append(";");
                }
                string spec = sg.GetSpecificationAtIndex(i);
                sb.Append(spec);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Clears and rebuilds only the available list from the user's groups. It skips invalid
        /// groups and any whose Id is already a key in the included list. Rows in the included list
        /// are not refreshed here.
        /// </summary>
        public void updateSpecGroupList()
        {
            // No included row counts as selected after a rebuild, so Remove starts disabled until
            // the top list's selection changes.
            button_removeFileTypeFromList.Enabled = false;

            listView_fileGroupsAvailable.Items.Clear();
            for (int i = 0; i < Utility.Host.AMUser.SpecificationGroupCount; ++i)
            {
                SpecificationGroup sg = Utility.Host.AMUser.GetSpecificationGroupAtIndex(i);

                // The ContainsKey test keeps a group from appearing in both lists at once.
                if (sg.IsValid && listView_fileGroups.Items.ContainsKey(sg.Id) == false)
                {
                    ListViewItem li = new ListViewItem();
                    li.Tag = sg.Id;
                    li.Name = sg.Id;
                    li.Text = sg.FriendlyName;

                    // Build up the entire specification string from all the spec groups in the group.

                    li.SubItems.Add(buildFriendlySpec(sg));

                    listView_fileGroupsAvailable.Items.Add(li);

                    // Update the column width
                    listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
                }
            }
        }

        #endregion

        //------------------------------------------------------
        #region Operations

        public override WizardPage GetNextPage()
        {
            // NextPages needs at least two entries whenever the wizard is neither simple nor
            // limited.
            if ((ParentWizardForm as JobWizard).IsSimpleWizard || (ParentWizardForm as JobWizard).IsLimitedWizard)
                return NextPages[0];        // The job details page

            return NextPages[1];            // The time collection page
        }

        #endregion

        //------------------------------------------------------
        #region UI Events

        private void listView_fileGroupsAvailable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The value 2 marks the available list as the one the edit link should read from.
            mFocusIndex = 2;

            // Selecting in the bottom list allows only Add, and selecting in the top list allows
            // only Remove.
            button_removeFileTypeFromList.Enabled = false;
            button_addFileTypeToList.Enabled = true;
        }

        private void listView_fileGroupsAvailable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            mFocusIndex = 2;
            addFileGroup();
        }

        private void button_removeFileTypeFromList_Click(object sender, System.EventArgs e)
        {
            removeFileGroup();
        }
        
        private void addFileGroup()
        {
            foreach (ListViewItem li in listView_fileGroupsAvailable.SelectedItems)
            {
                // A ListViewItem can belong to only one ListView, so it must leave the source list
                // before it is added to the other.
                listView_fileGroupsAvailable.Items.Remove(li);
                listView_fileGroups.Items.Add(li);
            }

            // Update the column width
            listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;
            // A width of -2 makes the ListView auto-size the last column to fit its contents and
            // header after rows move.
            listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
        }

        /// <summary>
        /// The mirror of addFileGroup. Returned items are appended to the end of the available list
        /// rather than put back in their earlier place.
        /// </summary>
        private void removeFileGroup()
        {
            foreach (ListViewItem li in listView_fileGroups.SelectedItems)
            {
                listView_fileGroups.Items.Remove(li);
                listView_fileGroupsAvailable.Items.Add(li);
            }

            // Update the column width
            listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;
            listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
        }

        private void button_addFileTypeToList_Click(object sender, System.EventArgs e)
        {
            addFileGroup();
        }

        /// <summary>
        /// Opens the editor on the first selected row of whichever list mFocusIndex names. If that
        /// list has no selection, or mFocusIndex is still 0 because neither list has been selected
        /// yet, specId stays empty and the dialog opens without an id.
        /// </summary>
        private void linkLabel_editGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EditSpecDialog specEditor = new ArchManagerNs.EditSpecDialog();

            // An empty specId later tells the code that no existing group was being edited.
            string specId = "";

            // The right window is the one that had focus
            int index;
            if (mFocusIndex == 2)
            {
                if (listView_fileGroupsAvailable.SelectedItems.Count > 0)
                {
                    // Only the first selected row is edited, even if several are selected.
                    index = listView_fileGroupsAvailable.SelectedIndices[0];
                    if (index != -1)
                    {
                        // The Tag Id is both handed to the dialog and kept locally for refreshing
                        // rows after the dialog closes.
                        specId = specEditor.SetSpecId = (string)listView_fileGroupsAvailable.Items[index].Tag;
                    }
                }
            }
            else if (mFocusIndex == 1)
            {
                if (listView_fileGroups.SelectedItems.Count > 0)
                {
                    index = listView_fileGroups.SelectedIndices[0];
                    if (index != -1)
                    {
                        specId = specEditor.SetSpecId = (string)listView_fileGroups.Items[index].Tag;
                    }
                }
            }

            // Modal, so the checks below run only after the user closes the editor.
            specEditor.ShowDialog();

            if (specEditor.WasUpdated)
            {
                // The user may have selected new.  If this is the case, then simply recreate the list and go
                // back to the default view.
                if (specId.Length == 0)
                {
                    // You may have clicked new.
                    updateSpecGroupList();
                }
                else
                {
                    // Re-reads the edited group so both columns show its new name and specs. If
                    // the Id no longer resolves, the available list is rebuilt instead.
                    SpecificationGroup sg = Utility.Host.AMUser.GetSpecificationGroupWithId(specId);
                    if (sg != null)
                    {
                        ListViewItem[] li = listView_fileGroupsAvailable.Items.Find(specId, false);
                        if (li.Length > 0)
                        {
                            // Set the new spec name
                            li[0].Text = sg.FriendlyName;
                            // SubItems[1] is the "File types" column, and SubItems[0] is the row
                            // text itself.
                            li[0].SubItems[1].Text = buildFriendlySpec(sg);

                            // Update the column width
                            listView_fileGroupsAvailable.Columns[listView_fileGroupsAvailable.Columns.Count - 1].Width = -2;
                        }
                        // The edited group may sit in either list, so both lists are searched by
                        // key.
                        li = listView_fileGroups.Items.Find(specId, false);
                        if (li.Length > 0)
                        {
                            // Set the new spec name
                            li[0].Text = sg.FriendlyName;
                            li[0].SubItems[1].Text = buildFriendlySpec(sg);

                            // Update the column width
                            listView_fileGroups.Columns[listView_fileGroups.Columns.Count - 1].Width = -2;
                        }
                    }
                    else
                    {
                        // Might just do a full reload
                        updateSpecGroupList();
                    }
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            specEditor.Dispose();
        }

        private void listView_fileGroups_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The value 1 marks the included list for the edit link.
            mFocusIndex = 1;

            button_removeFileTypeFromList.Enabled = true;
            button_addFileTypeToList.Enabled = false;
        }

        private void listView_fileGroups_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            mFocusIndex = 1;
            // Double-clicking a row in the top list removes it, just as double-clicking in the
            // bottom list adds it.
            removeFileGroup();
        }

        private void linkLabel_createFileGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the editor with no id set. If it reports a change, the available list is
            // rebuilt so the new group appears there.
            EditSpecDialog specEditor = new ArchManagerNs.EditSpecDialog();
            specEditor.ShowDialog();

            if (specEditor.WasUpdated)
                updateSpecGroupList();
            specEditor.Dispose();
        }

        #endregion

        private System.Windows.Forms.Button button_addFileTypeToList;
        private System.Windows.Forms.Button button_removeFileTypeFromList;

        private System.Windows.Forms.Label label_fileGroups;
        private System.Windows.Forms.ListView listView_fileGroups;
        private System.Windows.Forms.ColumnHeader columnHeader_groupName;
        private System.Windows.Forms.ColumnHeader columnHeader_fileTypes;


        private System.Windows.Forms.ListView listView_fileGroupsAvailable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label_fileGroupsAvailable;

        // Variables needed to support the specification groups
        private int mFocusIndex;

        private System.Windows.Forms.LinkLabel linkLabel_editGroup;
        private System.Windows.Forms.LinkLabel linkLabel_createFileGroup;

    }

}
