/*
 * A modal dialog that shows the current container folder and lets the user type or browse for a
 * new one. The caller sets the current folder before showing it, and Load copies that value into
 * both the read-only label and the editable box. OK stores the box's text as the result and raises
 * the request flag before closing. Cancel only closes, so the flag stays false and the result
 * stays empty. Callers should check WasUpdateRequested before reading NewContainerFolder.
 */
using System;
using System.Windows.Forms;

namespace ArchManagerNs
{
    public partial class ChangeContainerFolderDialog : Form
    {
        /// <summary>
        /// Stays empty if the caller never sets it, so Load then shows an empty label and an empty
        /// box.
        /// </summary>
        private string mCurrentContainerFolder = "";
        private string mNewContainerFolder = "";
        private bool mWasUpdateRequested = false;

        public ChangeContainerFolderDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set this before the form loads; Load shows it and starts the new folder from it.
        /// </summary>
        public string SetCurrentContainerFolder
        {
            set { mCurrentContainerFolder = value; }
        }

        /// <summary>
        /// True only when the dialog was closed with OK.
        /// </summary>
        public bool WasUpdateRequested
        {
            get { return mWasUpdateRequested; }
        }

        /// <summary>
        /// Holds the box's text exactly as typed at OK time; it is the empty string whenever
        /// WasUpdateRequested is false.
        /// </summary>
        public string NewContainerFolder
        {
            get { return mNewContainerFolder; }
        }

        private void ChangeContainerFolderDialog_Load(object sender, EventArgs e)
        {
            this.Text = Resources.ProductResources.str_set_container_folder;
            label_currentFolder.Text = Resources.ProductResources.str_container_folder;
            label_currentFolderText.Text = mCurrentContainerFolder;
            label_newFolder.Text = Resources.ProductResources.str_new_container_folder;
            // Because the box starts from the current folder, pressing OK without edits returns
            // the current folder unchanged.
            textBox_newFolder.Text = mCurrentContainerFolder;
            button_browse.Text = Resources.ProductResources.str_browse;
            button_ok.Text = Resources.ProductResources.str_ok;
            button_cancel.Text = Resources.ProductResources.str_cancel;
        }

        private void button_browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            // The browser opens at whatever is typed; if the user cancels it, the box keeps its
            // text.
            folderBrowserDialog.SelectedPath = textBox_newFolder.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_newFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            mNewContainerFolder = textBox_newFolder.Text;
            // Set before Close so the caller can read it once ShowDialog returns.
            mWasUpdateRequested = true;
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
