using System;
using AMServeLib;

namespace ArchManagerNs {
    public partial class RecoverWizard_ByDate : WizardPage
    {
        /// <summary>
        /// The picker starts at the archive's date once, on the first fill; the archive is looked
        /// up then.
        /// </summary>
        private bool _bListInited;
        ArchiveData _archive;
        string _archiveId = "";

        /// <summary>
        /// Each listed folder is recovered with its subfolders. A bad index gives eUnknown.
        /// </summary>
        public Utility.RestoreItemType GetRestoreItemType(int index) {
            return index >= 0 && index < listBox_folders.Items.Count ? Utility.RestoreItemType.eSubFolders : Utility.RestoreItemType.eUnknown;
        }

        /// <summary>
        /// The folder's archive path with a trailing backslash, as the folder page writes a folder
        /// row; "" past the end.
        /// </summary>
        public string GetRestoreItemName(int index) {
            return index >= 0 && index < listBox_folders.Items.Count ? listBox_folders.Items[index] + "\\" : "";
        }

        public ulong GetRestoreItemSize(int index) {
            return 0;
        }

        /// <summary>
        /// The picked date and time as a version id, to the second; 0 past the end.
        /// </summary>
        public ulong GetRestoreItemVersionId(int index) {
            return index >= 0 && index < listBox_folders.Items.Count ? ulong.Parse(Utility.DateTimeToVersionId(dateTimePicker_date.Value)) : 0;
        }

        public RecoverWizard_ByDate() {
            InitializeComponent();
        }
        public RecoverWizard_ByDate(WizardFormBase parent, string archiveId)
            : base(parent) {
            _archiveId = archiveId;
            InitPage();
        }

        /// <summary>
        /// Next stays disabled until initializeFolderList lists at least one folder.
        /// </summary>
        public void InitPage() {
            ButtonStateNext &= ~WizardButtonState.Enabled;
            ButtonStateCancel |= WizardButtonState.Enabled;
            InitializeComponent();
            this.Size = this.Size;
            Title = Resources.ProductResources.str_recover_files_wizard;
            Subtitle = Resources.ProductResources.str_recover_by_date;

            ParentWizardForm.DiscoverPagePanelSize(this.Size);
        }

        /// <summary>
        /// Lists the archive's top folders each time the page is shown.
        /// </summary>
        public void initializeFolderList() {
            if(!_bListInited) {
                _bListInited = true;
                _archive = Utility.Host.AMUser.GetArchiveWithId(_archiveId);
                if(_archive != null)
                    dateTimePicker_date.Value = _archive.Date;
            }
            listBox_folders.Items.Clear();
            if(_archive != null) {
                FileObject fileObject = new FileObject();
                long handle = _archive.GetFirstFileObject("", AMServeLib.FileObjectSearch.FOS_Folder, 0, fileObject);
                if(handle != 0) {
                    while(fileObject.IsValid) {
                        listBox_folders.Items.Add(fileObject.Name);
                        _archive.GetNextFileObject(handle, fileObject);
                    }
                    _archive.CloseFileObject(handle);
                }
            }
            updateUI();
        }

        /// <summary>
        /// Empties the list when another route is taken, so that Finish submits none of its rows.
        /// </summary>
        public void clearFolderList() {
            listBox_folders.Items.Clear();
            updateUI();
        }

        private void updateUI() {
            if(listBox_folders.Items.Count > 0)
                ButtonStateNext |= WizardButtonState.Enabled;
            else
                ButtonStateNext &= ~WizardButtonState.Enabled;
            ParentWizardForm.UpdateWizardForm(this);
        }
    }
}
