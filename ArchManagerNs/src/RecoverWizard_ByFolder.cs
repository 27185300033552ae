/*
 * A wizard page for choosing what to recover from one archive. The user browses the archive's
 * folders in a tree, sees the files of the selected folder with a revision count, and adds single
 * files (latest or a chosen revision), single folders or folders with subfolders to a recovery
 * list. The folder tree is loaded lazily: top-level folders come from initializeBrowseFolder, and
 * each node's subfolders are fetched on its first expand. Each recovery-list row keeps its item
 * type in Tag, the file size in Name, the revision text in column 1 and the path in column 2, and
 * the public Get* accessors read these back by index. Next is enabled only while the recovery list
 * has at least one row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AMServeLib;

namespace ArchManagerNs {
    public partial class RecoverWizard_ByFolder : WizardPage {
        /// <summary>
        /// Ensures the root folders are queried and added only once; later calls only clear the
        /// file list.
        /// </summary>
        private bool _bListInited;
        /// <summary>
        /// Stays null until initializeBrowseFolder finds the archive, and every tree handler checks
        /// it before querying.
        /// </summary>
        ArchiveData _archive;

        /// <summary>
        /// Returns eUnknown if the index is out of range or the Tag is not a RestoreItemType,
        /// because the exception is swallowed.
        /// </summary>
        public Utility.RestoreItemType GetRestoreItemType(int index) {
            Utility.RestoreItemType ret = Utility.RestoreItemType.eUnknown;
            try {
                ret = (Utility.RestoreItemType)listView_itemsToRestore.Items[index].Tag;
            } catch { }
            return ret;
        }

        /// <summary>
        /// Column 2 holds the full path; folder rows end with a backslash, file rows do not. A bad
        /// index yields "".
        /// </summary>
        public string GetRestoreItemName(int index) {
            string ret = "";
            try {
                ret = listView_itemsToRestore.Items[index].SubItems[2].Text;
            } catch { }

            return ret;
        }

        /// <summary>
        /// Only file rows store a size in Name; folder rows never set it, so the conversion throws
        /// and 0 is returned.
        /// </summary>
        public ulong GetRestoreItemSize(int index) {
            ulong ret = 0;
            try {
                ret = Convert.ToUInt64(listView_itemsToRestore.Items[index].Name);
            } catch { }
            return ret;
        }

        /// <summary>
        /// Parses the revision text back into a DateTime and then into a version id, the reverse of
        /// what the context menu does. The most-recent label normally fails to parse, giving 0.
        /// Both steps use the current culture, so the text must have been written under the same
        /// culture.
        /// </summary>
        public ulong GetRestoreItemVersionId(int index) {
            ulong ret = 0;
            try {
                string versionid = Utility.DateTimeToVersionId(DateTime.Parse(listView_itemsToRestore.Items[index].SubItems[1].Text));
                ret = ulong.Parse(versionid);
            } catch { }
            return ret;
        }

        /// <summary>
        /// Set only by the constructor that takes an archive id; initializeBrowseFolder looks the
        /// archive up with it.
        /// </summary>
        string _archiveId = "";
        /// <summary>
        /// Builds the controls without calling InitPage, so titles, localized texts and button
        /// states are not set.
        /// </summary>
        public RecoverWizard_ByFolder() {
            InitializeComponent();
        }

        /// <summary>
        /// Full path of the last selected tree node; file names are appended to it when adding
        /// files and when listing revisions.
        /// </summary>
        string _SelectedPath = "";
        public RecoverWizard_ByFolder(WizardFormBase parent, string archiveId) : base(parent) {
            _archiveId = archiveId;
            InitPage();
        }

        public RecoverWizard_ByFolder(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType) {
            InitPage();
        }

        /// <summary>
        /// Next starts disabled and is enabled later by updateUI. InitializeComponent must run
        /// before the localized texts below are assigned to its controls.
        /// </summary>
        public void InitPage() {
            ButtonStateNext &= ~WizardButtonState.Enabled;
            ButtonStateCancel |= WizardButtonState.Enabled;
            InitializeComponent();
            this.Size = this.Size;
            Title = Resources.ProductResources.str_recover_files_wizard;
            Subtitle = Resources.ProductResources.str_recover_by_folder;

            // because the wizard is designed one way, and the page is shown another
            // we have to make these padding adjustments for the containing panel.
            // then turn around and pretend it's the size it was originally designed at
            // so that the dock=fill in the derived class actually works.
            ParentWizardForm.DiscoverPagePanelSize(this.Size);
            // intl text
            columnHeader_filename.Text = Resources.ProductResources.str_filename;
            columnHeader_revisions.Text = Resources.ProductResources.str_revisions;
            columnHeader_fileSize.Text = Resources.ProductResources.str_filesize;
            button_addFolder.Text = Resources.ProductResources.str_add_folder;
            button_folderAndSubFolder.Text = Resources.ProductResources.str_add_all_subfolders;
            button_AddFile.Text = Resources.ProductResources.str_add_file;
            button_removeFileItem.Text = Resources.ProductResources.str_remove;
            columnHeader_itemType.Text = Resources.ProductResources.str_type;
            columnHeader_revision.Text = Resources.ProductResources.str_revision_number;
            columnHeader_itemToRestore.Text = Resources.ProductResources.str_item_to_recover;

            // Nothing is selected yet, so every add and remove button starts disabled.
            updateSelectionButtons(false, false, false);
        }
        /// <summary>
        /// Each handler passes exactly one true flag, so selecting in one control disables the
        /// buttons tied to the other two.
        /// </summary>
        private void updateSelectionButtons(bool bFolderSelected, bool bFileSelected, bool bRestoreItemSelected) {
            button_addFolder.Enabled = bFolderSelected;
            button_folderAndSubFolder.Enabled = bFolderSelected;
            button_AddFile.Enabled = bFileSelected;
            button_removeFileItem.Enabled = bRestoreItemSelected;
        }

        /// <summary>
        /// Must be called after the archive id is set; the file list is cleared on every call, the
        /// tree only filled the first time.
        /// </summary>
        public void initializeBrowseFolder() {
            listView_files.Items.Clear();
            if(!_bListInited) {
                _bListInited = true;
                // After we are provided with a single archive, we ask the list of folders that are in it.
                _archive = Utility.Host.AMUser.GetArchiveWithId(_archiveId);
                if(_archive != null) {
                    FileObject fileObject = new FileObject(); 
                    // An empty path with FOS_Folder lists the root folders. A zero handle means
                    // nothing to enumerate; otherwise GetNextFileObject refills the same object
                    // until it is no longer valid, and the handle is closed afterwards.
                    long handle = _archive.GetFirstFileObject("", AMServeLib.FileObjectSearch.FOS_Folder, 0, fileObject);
                    if(handle!=0) {
                        while(fileObject.IsValid) {
                            TreeNode node = treeView_folders.Nodes.Add(fileObject.Name);
                            // The placeholder child makes the node show an expand glyph; a null
                            // Tag marks it as not yet loaded.
                            node.Nodes.Add("\\");
                            node.Tag = null;
                            _archive.GetNextFileObject(handle, fileObject);
                        }
                        _archive.CloseFileObject(handle);
                    }
                }
            }
        }

        // expand folder by one
        private void treeView_folders_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            // Loads subfolders only on a real expand of a node whose Tag is still null, so each
            // node is queried once.
            if (e.Action == TreeViewAction.Expand && e.Node.Tag == null  && _archive != null) {
                    // now ask deeper into the file structure for folders that are in the folder that was clicked to expand
                    TreeNode node = new TreeNode();
                    FileObject fileObject = new FileObject();
                    // FullPath joins node texts with the tree's separator, e.g. "Docs" then
                    // "Reports" gives "Docs\Reports", which is passed to the archive as the folder
                    // path.
                    string s = e.Node.FullPath;
                    // Tagged before the query, so even a folder with no subfolders is not queried
                    // again; clearing the placeholder then leaves it without an expand glyph.
                    e.Node.Tag = "cached";
                    e.Node.Nodes.Clear();
                    long handle = _archive.GetFirstFileObject(s,AMServeLib.FileObjectSearch.FOS_Folder,
                    0,fileObject);
                    if (handle != 0) {
                        while (fileObject.IsValid) {
                            node = e.Node.Nodes.Add(fileObject.Name);
                            node.Nodes.Add("\\");
                            node.Tag = null;
                            _archive.GetNextFileObject(handle, fileObject);
                        }
                        _archive.CloseFileObject(handle);
                    }
            }
        }

        /// <summary>
        /// Lists the files of the selected folder and enables both folder buttons.
        /// </summary>
        private void treeView_folders_AfterSelect(object sender, TreeViewEventArgs e) {
            if(_archive!=null) {
                updateSelectionButtons(true, false, false);

                listView_files.Items.Clear();
                string path = e.Node.FullPath;
                _SelectedPath = path;
                FileObject fileobject = new FileObject();
                long handle = _archive.GetFirstFileObject(path, AMServeLib.FileObjectSearch.FOS_File,
                0, fileobject);
                if (handle != 0) {
                    while (fileobject.IsValid) {
                        // look for existing item (to update file number) instead of adding a new row.
                        int n = listView_files.Items.IndexOfKey(fileobject.Name);
                        if (n != -1) {
                            ListViewItem existing = listView_files.Items[n];
                            int count = int.Parse(existing.SubItems[1].Text);
                            existing.SubItems[1].Text = (count + 1).ToString();
                        } else {
                            ListViewItem newItem = new ListViewItem();
                            newItem.Text = fileobject.Name;
                            newItem.Name = fileobject.Name;
                            // The raw size kept here is copied into the recovery row's Name by
                            // addSingleFile.
                            newItem.Tag = fileobject.Size;

                            newItem.SubItems.Add("1"); // number of revisions (no date)
                            newItem.SubItems.Add(Utility.FormatSize(fileobject.Size));
                            listView_files.Items.Add(newItem);
                        }
                        _archive.GetNextFileObject(handle, fileobject);
                    }
                    _archive.CloseFileObject(handle);
                }
                // to generously fill in the filename column.
                listView_files.Columns[listView_files.Columns.Count - 1].Width = -2;
            }
        }


        /// <summary>
        /// Recomputes Next from the row count and asks the parent wizard to refresh its buttons.
        /// </summary>
        private void updateUI() {
            if (listView_itemsToRestore.Items.Count > 0)
                ButtonStateNext |= WizardButtonState.Enabled;
            else
                ButtonStateNext &= ~WizardButtonState.Enabled;
            ParentWizardForm.UpdateWizardForm(this);
        }

        private void listView_files_SelectedIndexChanged(object sender, EventArgs e) {
            updateSelectionButtons(false, true, false);
        }

        private void listView_itemsToRestore_SelectedIndexChanged(object sender, EventArgs e) {
            updateSelectionButtons(false, false, true);
        }

        /// <summary>
        /// Adds every selected file as a single-file row; a year of 1 in revisionDate means the
        /// most recent revision. Any exception ends the method silently, keeping rows already
        /// added.
        /// </summary>
        void addSingleFile(DateTime revisionDate) {
            try {
                // ignore clicks when file selections are empty, or are duplicates of thing already selected.
                foreach (ListViewItem itm in listView_files.SelectedItems) {
                    // E.g. a selected path of "Docs\Reports" and file a.txt give
                    // "Docs\Reports\a.txt".
                    string filename = _SelectedPath + "\\" + itm.Text;
                    // look for duplicate before adding ok
                    bool duplicate = false;
                    foreach (ListViewItem itmToRestore in listView_itemsToRestore.Items) 
                        if (itmToRestore.SubItems[2].Text == filename) {
                            duplicate = true; break;
                    }

                    if (!duplicate) {
                        ListViewItem newItem = new ListViewItem();
                        newItem.Tag = Utility.RestoreItemType.eSingleFile;
                        newItem.Text = Resources.ProductResources.str_single_file;
                        // name is used to store file size.
                        newItem.Name = itm.Tag.ToString();
                        // A real date is stored as text so GetRestoreItemVersionId can parse it
                        // back.
                        newItem.SubItems.Add(revisionDate.Year == 1 ? Resources.ProductResources.str_most_recent : revisionDate.ToString());
                        newItem.SubItems.Add(filename);
                        listView_itemsToRestore.Items.Add(newItem);
                    }
                }
                // to generously fill in the filename column.
                listView_itemsToRestore.Columns[listView_itemsToRestore.Columns.Count - 1].Width = -2;
                listView_files.SelectedItems.Clear();
                // Set after clearing the selection, which can raise SelectedIndexChanged and
                // re-enable the button.
                button_AddFile.Enabled = false; // disable until the next folder is picked with other files selected.
                updateUI();
            } catch(Exception) { }
        }

        private void listView_files_MouseDoubleClick(object sender, MouseEventArgs e) {
            // One tick after the minimum date, i.e. year 1, the marker for the most recent
            // revision.
            DateTime revDate = new DateTime(1); // year is 1 (invalid) if recent is used
            addSingleFile(revDate);
        }
        private void button_addFile_Click(object sender, EventArgs e) {
            DateTime revDate = new DateTime(1); // year is 1 (invalid) if recent is used
            addSingleFile(revDate);
        }

        /// <summary>
        /// Removing rows may leave the list empty, which updateUI turns into a disabled Next.
        /// </summary>
        private void button_removeFileItem_Click(object sender, EventArgs e) {
            foreach (ListViewItem itm in listView_itemsToRestore.SelectedItems)
                listView_itemsToRestore.Items.Remove(itm);
            button_removeFileItem.Enabled = false;
            updateUI();
        }

        private void button_addFolder_Click(object sender, EventArgs e) {
            // The trailing backslash marks the row as a folder; the button is enabled only after a
            // node is selected.
            string filename = treeView_folders.SelectedNode.FullPath + "\\";
                        // look for duplicate before adding ok
                        bool duplicate = false;
                        // Folder rows of either kind share this check, so a folder added as a
                        // single folder blocks adding it with subfolders, and the reverse.
                        foreach (ListViewItem itmToRestore in listView_itemsToRestore.Items) 
                            if (itmToRestore.SubItems[2].Text == filename) {
                                duplicate = true; break;
                            }

                        if (!duplicate) {
                            ListViewItem newItem = new ListViewItem();
                            newItem.Tag = Utility.RestoreItemType.eSingleFolder;
                            newItem.Text = Resources.ProductResources.str_single_folder;
                            newItem.SubItems.Add(Resources.ProductResources.str_most_recent);
                            newItem.SubItems.Add(filename);
                            listView_itemsToRestore.Items.Add(newItem);
                        }
                // Both folder buttons stay disabled until another folder is selected.
                button_folderAndSubFolder.Enabled = false;
                button_addFolder.Enabled = false;
            updateUI();
        }

        /// <summary>
        /// Same as adding a folder, but the row is typed eSubFolders.
        /// </summary>
        private void button_folderAndSubFolder_Click(object sender, EventArgs e) {
            string filename = treeView_folders.SelectedNode.FullPath + "\\";
                        // look for duplicate before adding ok
                        bool duplicate = false;
                        foreach (ListViewItem itmToRestore in listView_itemsToRestore.Items)
                            if (itmToRestore.SubItems[2].Text == filename) {
                                duplicate = true; break;
                            }

                        if (!duplicate) {
                            ListViewItem newItem = new ListViewItem();
                            newItem.Tag = Utility.RestoreItemType.eSubFolders;
                            newItem.Text = Resources.ProductResources.str_sub_folders;
                            newItem.SubItems.Add(Resources.ProductResources.str_most_recent);
                            newItem.SubItems.Add(filename);
                            listView_itemsToRestore.Items.Add(newItem);
                        }
                button_folderAndSubFolder.Enabled = false;
                button_addFolder.Enabled = false;
            updateUI();
        }


        private void contextMenuStrip_selectRevision_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // The item text was written by the right-click handler with DateTime.ToString, so it
            // parses back under the same culture.
            DateTime revDate = DateTime.Parse(e.ClickedItem.Text);
                    addSingleFile(revDate);
        }

        /// <summary>
        /// Right-click builds a menu of the first selected file's revisions and shows it at the
        /// cursor; picking one calls addSingleFile with that date.
        /// </summary>
        private void listView_files_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                if (int.Parse(listView_files.SelectedItems[0].SubItems[1].Text) > 0) {
                    contextMenuStrip_selectRevision.Items.Clear();
                    FileObject fileObject = new FileObject();
                    string filename = _SelectedPath + "\\" + listView_files.SelectedItems[0].Text;
                    long handle = _archive.GetFirstFileObjectVersion(filename, fileObject);
                    if (handle != 0) {
                        while (fileObject.IsValid) {
                            // An archive VersionId of 0 allows every version; otherwise only
                            // versions at or before it are offered.
                            if (_archive.VersionId == 0 || fileObject.VersionId <= _archive.VersionId) {
                                // Converts the version id to a date for display;
                                // GetRestoreItemVersionId performs the reverse conversion.
                                DateTime revDate = Utility.versionIdToDateTime(fileObject.VersionId.ToString());
                                contextMenuStrip_selectRevision.Items.Add(revDate.ToString(), null, null);
                            }
                            _archive.GetNextFileObjectVersion(handle, fileObject);
                        }
                        _archive.CloseFileObject(handle);
                        contextMenuStrip_selectRevision.Show(listView_files.PointToScreen(e.Location));
                    }
                }
            }
        }

    }
}
