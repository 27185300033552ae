/*
 * A wizard page that searches one archive by file name and builds a list of single files to
 * recover. Each edit of the search box starts a background thread that fills the upper list with
 * one row per full path and a revision count. Edits made while a search runs set a stop flag and
 * restart a 200 ms timer, which starts a new search once the running one has ended. Selected rows
 * go to the lower list either as most recent or, through the right-click menu, at a chosen
 * revision date. The wizard reads that lower list through the restore query methods, and Next is
 * enabled only while it holds entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using ArchManagerNs.Resources;

namespace ArchManagerNs {
    public partial class RecoverWizard_ByFilename :WizardPage {
               /// <summary>
               /// Builds the controls only; titles, button states and the archive id are left
               /// unset.
               /// </summary>
               public RecoverWizard_ByFilename() {
            InitializeComponent();
        }

        /// <summary>
        /// The id is kept for ShowFiles, which looks up the archive again on every search.
        /// </summary>
        public RecoverWizard_ByFilename(WizardFormBase parent,string archiveId)
            : base(parent) {
            _archiveId = archiveId;
            InitPage();
        }

        /// <summary>
        /// _archiveId keeps its initializer value here, and ShowFiles uses it unchanged.
        /// </summary>
        public RecoverWizard_ByFilename(WizardFormBase parent,WizardPageType pageType)
            : base(parent,pageType) {

            InitPage();
        }

        /// <summary>
        /// InitPage calls InitializeComponent itself, so the constructors that call InitPage must
        /// not call it again. Next starts disabled, and only updateUI turns it on.
        /// </summary>
        public void InitPage() {
            // disable next button
            ButtonStateNext &= ~WizardButtonState.Enabled;
            ButtonStateCancel |= WizardButtonState.Enabled;

            InitializeComponent();

            Size = Size;
            Title = ProductResources.str_recover_files_wizard;
            Subtitle = ProductResources.str_recover_by_filename;
            // Passes the designer size of the page to the parent wizard form.
            ParentWizardForm.DiscoverPagePanelSize(Size);

            label_fileName.Text = ProductResources.str_file_to_search;
            columnHeader_revisions.Text = ProductResources.str_revisions;
            columnHeader_fileSize.Text = ProductResources.str_filesize;
            columnHeader_filename.Text = ProductResources.str_filename;
            columnHeader_foldername.Text = ProductResources.str_foldername;
            button_AddFile.Text = ProductResources.str_add_file;
            button_removeFile.Text = ProductResources.str_remove;
            columnHeader_revision.Text = ProductResources.str_revision_number;
            columnHeader_itemToRestore.Text = ProductResources.str_item_to_recover;

            button_removeFile.Enabled = false;
            button_AddFile.Enabled = false;

            // A width of -2 makes the last column stretch over the remaining width of the list.
            listView_itemsToRestore.Columns[listView_itemsToRestore.Columns.Count - 1].Width = -2;
        }

        #region Restore query overrides
        /// <summary>
        /// Every queued entry is a single file, whatever the index.
        /// </summary>
        public Utility.RestoreItemType GetRestoreItemType(int index) {
            return Utility.RestoreItemType.eSingleFile;
        }

        /// <summary>
        /// Column 1 holds the full path built in addSingleFile; an index out of range makes the
        /// indexer throw, and the catch returns the initial value.
        /// </summary>
        public string GetRestoreItemName(int index) {
            string filePath = "";

            try {
                filePath = listView_itemsToRestore.Items[index].SubItems[1].Text;
            } catch {
            }

            return filePath;
        }

        // return the size of the single file
        public ulong GetRestoreItemSize(int index) {
            // The item's Name holds the size taken from the file row's Tag, so parsing it back
            // gives the byte count, or 0 when the index or text is bad.
            ulong size = 0;
            try {
                size = Convert.ToUInt64(listView_itemsToRestore.Items[index].Name);
            } catch { 
            }

            return size;
        }

        // return the version id and it is a single file
        public ulong GetRestoreItemVersionId(int index) {
            // Column 0 holds either a revision date or the most-recent label. When Parse or the
            // conversion throws, as for text that is not a date, the version id stays 0.
            ulong versionId = 0;
            try {
                string strVersionId = Utility.DateTimeToVersionId(DateTime.Parse(listView_itemsToRestore.Items[index].SubItems[0].Text));
                versionId = Convert.ToUInt64(strVersionId);
            } catch {
            }

            return versionId;
        }
        #endregion

        //dispaly the view
        public void displayView() {
            textBox_fileName.Select(0, 0);
            textBox_fileName.Focus();
        }

        private String _archiveId = "";

        /// <summary>
        /// Queues every selected file row under one revision date. A date in year 1 means most
        /// recent. A path already in the queue is skipped even if a different revision is picked,
        /// so queuing a file at one date and then at another leaves only the first entry.
        /// </summary>
        private void addSingleFile(DateTime revisionDate) {
            try {
                foreach (ListViewItem selectedItem in listView_files.SelectedItems) {
                    // Column 3 is the folder and column 2 the file name, so the path is rebuilt as
                    // folder plus backslash plus name.
                    string fileName = selectedItem.SubItems[3].Text
                        + "\\" + selectedItem.SubItems[2].Text;

                    // check if the fileName is existent in the ist
                    bool bExist = false;
                    foreach (ListViewItem existingItem in listView_itemsToRestore.Items) {
                        if (existingItem.SubItems[1].Text == fileName) {
                            bExist = true; break;
                        }
                    }

                    if (!bExist) {
                        ListViewItem item = new ListViewItem();
                        item.Tag = Utility.RestoreItemType.eSingleFile;
                        item.Text = (revisionDate.Year == 1) ? ProductResources.str_most_recent : revisionDate.ToString();
                        // The row's Tag holds the file size set in ShowFiles; it is stored as text
                        // in Name for GetRestoreItemSize.
                        item.Name = selectedItem.Tag.ToString();
                        item.SubItems.Add(fileName);

                        listView_itemsToRestore.Items.Add(item);
                    }
                }
                listView_itemsToRestore.Columns[listView_itemsToRestore.Columns.Count - 1].Width = -2;
                button_AddFile.Enabled = false;
            } catch (Exception) {
            }
            // The catch swallows errors, but the Next button state is still refreshed.
            updateUI();
        }

        // slot for button_search
        private void button_search_Click(object sender, EventArgs e) {
        }

        // slot for button_AddFile
        private void button_AddFile_Click(object sender, EventArgs e) {
            // new DateTime(1) is one tick after DateTime.MinValue, so its Year is 1 and
            // addSingleFile labels the entry most recent.
            DateTime revisionDate = new DateTime(1);
            addSingleFile(revisionDate);
        }

        // double click
        private void listView_files_MouseDoubleClick(object sender, MouseEventArgs e) {
            DateTime revisionDate = new DateTime(1);
            addSingleFile(revisionDate);
        }

        // remove the files from the list
        private void removeFiles() {
            foreach (ListViewItem item in listView_itemsToRestore.SelectedItems) {
                listView_itemsToRestore.Items.Remove(item);
            }

            button_removeFile.Enabled = false;

            updateUI();
        }

        private void button_removeFile_Click(object sender, EventArgs e) {
            removeFiles();
        }

        private void listView_itemsToRestore_MouseDoubleClick(object sender, MouseEventArgs e) {
            removeFiles();
        }

        /// <summary>
        /// The two selection handlers flip the buttons, so only the action for the list last
        /// touched is available.
        /// </summary>
        private void listView_files_SelectedIndexChanged(object sender, EventArgs e) {
            button_removeFile.Enabled = false;
            button_AddFile.Enabled = true;
        }

        private void listView_itemsToRestore_SelectedIndexChanged(object sender, EventArgs e) {
            button_removeFile.Enabled = true;
            button_AddFile.Enabled = false;
        }

        #region searching
        // slot to set the search text
        private void textBox_fileName_TextChanged(object sender, EventArgs e) {
            // While a search is running, the edit asks it to stop and restarts the timer, which
            // launches the next search after the worker has cleared the flags.
            if (_bSearchingFiles) {
                _bForceExit = true;
                timer_textInput.Stop();
                timer_textInput.Start();
                return;
            }

            _bForceExit = false;
            _bSearchingFiles = true;

            Thread th = new Thread(ShowFiles);
            th.Start();
        }

        /// <summary>
        /// Both flags are shared between the UI thread and the worker. _bForceExit ends the worker
        /// loop early, and _bSearchingFiles is set from launch until ShowFiles returns.
        /// </summary>
        private bool _bForceExit = false;
        private bool _bSearchingFiles = false;

        // show files
        private void ShowFiles() {
            string search = "";
            // Controls are read and cleared through Invoke because ShowFiles runs off the UI
            // thread.
            Invoke(new ThreadStart(delegate() {
                search = textBox_fileName.Text;
                listView_files.Items.Clear();
            }));
            
            try {
                AMServeLib.FileObject fileObject = new AMServeLib.FileObject();

                // The archive is stored in _archive, where the right-click menu later uses it.
                _archive = Utility.Host.AMUser.GetArchiveWithId(_archiveId);

                // A handle of 0 leaves the list empty and skips the loop and the close call.
                long handle = _archive.SearchFirstFileObject(search, fileObject);

                if (handle != 0) {
                    // loop to populate the filelist
                    while (!_bForceExit && fileObject.IsValid) {
                        // increment the revisions field
                        int existingIndex = 0;

                        Invoke(new ThreadStart(delegate() {
                            // Rows are keyed by full path through Name. For example, the same path
                            // returned three times gives one row with Revisions "3".
                            existingIndex = listView_files.Items.IndexOfKey(fileObject.Name);
                        }));

                        if (existingIndex != -1) {
                            ThreadStart incRevisions = delegate() {
                                ListViewItem item = listView_files.Items[existingIndex];
                                int count = int.Parse(item.SubItems[0].Text) + 1;
                                item.SubItems[0].Text = count.ToString();
                            };

                            Invoke(incRevisions);
                        } else {
                            // new item as it does not exist
                            ListViewItem item = new ListViewItem();
                            item.Text = "1";
                            item.Name = fileObject.Name;
                            // The raw size goes in Tag, and the formatted size goes in the visible
                            // column.
                            item.Tag = fileObject.Size;
                            item.SubItems.Add(Utility.FormatSize(fileObject.Size));
                            item.SubItems.Add(Path.GetFileName(fileObject.Name));
                            item.SubItems.Add(Path.GetDirectoryName(fileObject.Name));

                            Invoke(new ThreadStart(delegate() {
                                listView_files.Items.Add(item);
                            }));
                        }

                        // The same fileObject is refilled by each call, so the loop stops once the
                        // archive marks it invalid.
                        _archive.SearchNextFileObject(handle, fileObject);
                    }

                    _archive.CloseFileObject(handle);

                    ThreadStart resizeColumn = delegate() {
                        listView_files.Columns[listView_files.Columns.Count - 1].Width = -2;
                    };

                    Invoke(resizeColumn);
                }
            } catch (Exception) {
            }

            // Both flags are cleared on every way out, including exceptions, so a pending timer
            // tick can start a new search.
            _bForceExit = false;
            _bSearchingFiles = false;
        }

        /// <summary>
        /// The timer keeps ticking every 200 ms until no search is running, then stops itself and
        /// searches with the current text.
        /// </summary>
        private void timer_textInput_Tick(object sender, EventArgs e) {
            if (!_bSearchingFiles) {
                timer_textInput.Stop();
                _bForceExit = false;
                _bSearchingFiles = true;

                Thread th = new Thread(ShowFiles);
                th.Start();
            }
        }
        #endregion

        #region right clik menu
        private void listView_files_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // Uses the first selected row and builds the menu only if its revision count is
                // above zero.
                if (Convert.ToInt32(listView_files.SelectedItems[0].SubItems[0].Text) > 0) {
                    contextMenuStrip_selectRevision.Items.Clear();

                    // get the revisions and add to the list
                    AMServeLib.FileObject fileObject = new AMServeLib.FileObject();
                    string fileName = listView_files.SelectedItems[0].SubItems[3].Text
                    + "\\" + listView_files.SelectedItems[0].SubItems[2].Text;

                    // the earliest versions
                    long handle = _archive.GetFirstFileObjectVersion(fileName, fileObject);

                    if (handle != 0) {
                        while (fileObject.IsValid) {
                            // Versions newer than the archive's own VersionId are left out of the
                            // menu.
                            if (fileObject.VersionId <= _archive.VersionId) {
                                DateTime rDate = Utility.versionIdToDateTime(fileObject.VersionId.ToString());
                                // Each menu item's text is a date string, which ItemClicked parses
                                // back into the revision date.
                                contextMenuStrip_selectRevision.Items.Add(rDate.ToString(), null, null);
                            }
                            _archive.GetNextFileObjectVersion(handle, fileObject);
                        }

                        _archive.CloseFileObject(handle);

                        // pop up the context list
                        contextMenuStrip_selectRevision.Show(listView_files.PointToScreen(e.Location));
                    }
                }
            }
        }

        private void contextMenuStrip_selectRevision_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            // A parsed revision date is not in year 1, so the queued entry shows that date instead
            // of the most-recent label.
            addSingleFile(DateTime.Parse(e.ClickedItem.Text));
        }
        #endregion

        private AMServeLib.ArchiveData _archive = null;

        // update UI on the parent WizardForm
        private void updateUI() {
            // Next follows the queue, enabled only when it has at least one item, and the parent
            // wizard is then told to redraw its buttons.
            if (listView_itemsToRestore.Items.Count > 0) {
                // enable next button
                ButtonStateNext |= WizardButtonState.Enabled;
            } else {             // disable next button
                ButtonStateNext &= ~WizardButtonState.Enabled;
            }

            ParentWizardForm.UpdateWizardForm(this);
        }
    }
}
