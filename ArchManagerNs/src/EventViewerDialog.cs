/*
 * Shows the details of one event notification and the report log that goes with it. On Load the
 * form fills read-only boxes from the notification and from the archive, device and job it points
 * to. It then starts a worker thread that reads the log line by line, replaces known <%tag%>
 * tokens with localized strings and adds each line to the list box through Invoke. The
 * Notification setter must run before the form loads, and CenterToRange must also run before Load
 * for its position to apply. Closing the form sets a flag that the worker checks before each line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace ArchManagerNs
{
    public class EventViewerDialog : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Supplied through the Notification property and read without a null check by Load and the
        /// worker thread.
        /// </summary>
        AMServeLib.EventNotification mNotification;

        /// <summary>
        /// Written on the UI thread when the form closes and read by the worker thread before it
        /// fetches each log line.
        /// </summary>
        bool m_bIsExiting = false;

        // window centering parameters
        int m_CenterLeft;
        int m_CenterTop;
        /// <summary>
        /// Stays zero unless CenterToRange is called, and a zero width makes Load keep the default
        /// window position.
        /// </summary>
        int m_CenterWidth;
        int m_CenterHeight;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load later replaces the title, label and button texts set here with localized resource
        /// strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_description = new System.Windows.Forms.Label();
            this.textBox_description = new System.Windows.Forms.TextBox();
            this.listBox_eventInfo = new System.Windows.Forms.ListBox();
            this.button_copyToClipboard = new System.Windows.Forms.Button();
            this.label_archive = new System.Windows.Forms.Label();
            this.textBox_archive = new System.Windows.Forms.TextBox();
            this.label_storageDevice = new System.Windows.Forms.Label();
            this.textBox_storageDevice = new System.Windows.Forms.TextBox();
            this.label_job = new System.Windows.Forms.Label();
            this.textBox_job = new System.Windows.Forms.TextBox();
            this.label_date = new System.Windows.Forms.Label();
            this.textBox_date = new System.Windows.Forms.TextBox();
            this.label_type = new System.Windows.Forms.Label();
            this.textBox_type = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_description
            // 
            this.label_description.AutoSize = true;
            this.label_description.Location = new System.Drawing.Point(11, 13);
            this.label_description.Name = "label_description";
            this.label_description.Size = new System.Drawing.Size(63, 13);
            this.label_description.TabIndex = 1;
            this.label_description.Text = "Description:";
            // 
            // textBox_description
            // 
            this.textBox_description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_description.Location = new System.Drawing.Point(100, 10);
            this.textBox_description.Name = "textBox_description";
            this.textBox_description.ReadOnly = true;
            this.textBox_description.Size = new System.Drawing.Size(434, 20);
            this.textBox_description.TabIndex = 2;
            // 
            // listBox_eventInfo
            // 
            this.listBox_eventInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_eventInfo.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox_eventInfo.FormattingEnabled = true;
            this.listBox_eventInfo.HorizontalScrollbar = true;
            this.listBox_eventInfo.ItemHeight = 16;
            this.listBox_eventInfo.Location = new System.Drawing.Point(14, 162);
            this.listBox_eventInfo.Name = "listBox_eventInfo";
            this.listBox_eventInfo.Size = new System.Drawing.Size(521, 276);
            this.listBox_eventInfo.TabIndex = 13;
            // 
            // button_copyToClipboard
            // 
            this.button_copyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_copyToClipboard.Location = new System.Drawing.Point(425, 464);
            this.button_copyToClipboard.Name = "button_copyToClipboard";
            this.button_copyToClipboard.Size = new System.Drawing.Size(112, 23);
            this.button_copyToClipboard.TabIndex = 0;
            this.button_copyToClipboard.Text = "Copy to clipboard";
            this.button_copyToClipboard.UseVisualStyleBackColor = true;
            this.button_copyToClipboard.Click += new System.EventHandler(this.button_copyToClipboard_Click);
            // 
            // label_archive
            // 
            this.label_archive.AutoSize = true;
            this.label_archive.Location = new System.Drawing.Point(12, 38);
            this.label_archive.Name = "label_archive";
            this.label_archive.Size = new System.Drawing.Size(46, 13);
            this.label_archive.TabIndex = 3;
            this.label_archive.Text = "Archive:";
            // 
            // textBox_archive
            // 
            this.textBox_archive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_archive.Location = new System.Drawing.Point(100, 35);
            this.textBox_archive.Name = "textBox_archive";
            this.textBox_archive.ReadOnly = true;
            this.textBox_archive.Size = new System.Drawing.Size(434, 20);
            this.textBox_archive.TabIndex = 4;
            // 
            // label_storageDevice
            // 
            this.label_storageDevice.AutoSize = true;
            this.label_storageDevice.Location = new System.Drawing.Point(12, 61);
            this.label_storageDevice.Name = "label_storageDevice";
            this.label_storageDevice.Size = new System.Drawing.Size(82, 13);
            this.label_storageDevice.TabIndex = 5;
            this.label_storageDevice.Text = "Storage device:";
            // 
            // textBox_storageDevice
            // 
            this.textBox_storageDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_storageDevice.Location = new System.Drawing.Point(100, 56);
            this.textBox_storageDevice.Name = "textBox_storageDevice";
            this.textBox_storageDevice.ReadOnly = true;
            this.textBox_storageDevice.Size = new System.Drawing.Size(434, 20);
            this.textBox_storageDevice.TabIndex = 6;
            // 
            // label_job
            // 
            this.label_job.AutoSize = true;
            this.label_job.Location = new System.Drawing.Point(12, 85);
            this.label_job.Name = "label_job";
            this.label_job.Size = new System.Drawing.Size(27, 13);
            this.label_job.TabIndex = 7;
            this.label_job.Text = "Job:";
            // 
            // textBox_job
            // 
            this.textBox_job.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_job.Location = new System.Drawing.Point(100, 82);
            this.textBox_job.Name = "textBox_job";
            this.textBox_job.ReadOnly = true;
            this.textBox_job.Size = new System.Drawing.Size(434, 20);
            this.textBox_job.TabIndex = 8;
            // 
            // label_date
            // 
            this.label_date.AutoSize = true;
            this.label_date.Location = new System.Drawing.Point(12, 108);
            this.label_date.Name = "label_date";
            this.label_date.Size = new System.Drawing.Size(33, 13);
            this.label_date.TabIndex = 9;
            this.label_date.Text = "Date:";
            // 
            // textBox_date
            // 
            this.textBox_date.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_date.Location = new System.Drawing.Point(100, 105);
            this.textBox_date.Name = "textBox_date";
            this.textBox_date.ReadOnly = true;
            this.textBox_date.Size = new System.Drawing.Size(434, 20);
            this.textBox_date.TabIndex = 10;
            // 
            // label_type
            // 
            this.label_type.AutoSize = true;
            this.label_type.Location = new System.Drawing.Point(12, 131);
            this.label_type.Name = "label_type";
            this.label_type.Size = new System.Drawing.Size(34, 13);
            this.label_type.TabIndex = 11;
            this.label_type.Text = "Type:";
            // 
            // textBox_type
            // 
            this.textBox_type.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_type.Location = new System.Drawing.Point(100, 128);
            this.textBox_type.Name = "textBox_type";
            this.textBox_type.ReadOnly = true;
            this.textBox_type.Size = new System.Drawing.Size(434, 20);
            this.textBox_type.TabIndex = 12;
            // 
            // EventViewerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 499);
            this.Controls.Add(this.textBox_type);
            this.Controls.Add(this.label_type);
            this.Controls.Add(this.textBox_date);
            this.Controls.Add(this.label_date);
            this.Controls.Add(this.textBox_job);
            this.Controls.Add(this.label_job);
            this.Controls.Add(this.textBox_storageDevice);
            this.Controls.Add(this.label_storageDevice);
            this.Controls.Add(this.textBox_archive);
            this.Controls.Add(this.label_archive);
            this.Controls.Add(this.button_copyToClipboard);
            this.Controls.Add(this.listBox_eventInfo);
            this.Controls.Add(this.textBox_description);
            this.Controls.Add(this.label_description);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(565, 350);
            this.Name = "EventViewerDialog";
            this.ShowIcon = false;
            this.Text = "EventViewerDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventViewerDialog_FormClosing);
            this.Load += new System.EventHandler(this.EventViewerDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label_description;
        private TextBox textBox_description;
        private ListBox listBox_eventInfo;
        private Button button_copyToClipboard;
        private Label label_archive;
        private TextBox textBox_archive;
        private Label label_storageDevice;
        private TextBox textBox_storageDevice;
        private Label label_job;
        private TextBox textBox_job;
        private Label label_date;
        private TextBox textBox_date;
        private Label label_type;
        private TextBox textBox_type;


        /// <summary>
        /// Write-only, and it must be set before the form is shown because Load dereferences the
        /// stored notification at once.
        /// </summary>
        public AMServeLib.EventNotification Notification
        {
            set { mNotification = value; }
        }

        /// <summary>
        /// Keys include the &lt;% and %&gt; delimiters and must match the log text exactly, case
        /// included; tags not found here stay in the line unchanged.
        /// </summary>
        private Dictionary<string, string> logStrings = new Dictionary<string, string>()
        {
            { "<%STARTING%>", ArchManagerNs.Resources.ProductResources.str_started_at }, 
            { "<%COMPLETED%>", ArchManagerNs.Resources.ProductResources.str_completed_at }, 
            { "<%ARCHIVE_NAME%>", ArchManagerNs.Resources.ProductResources.str_archive_name }, 
            { "<%JOB_NAME%>", ArchManagerNs.Resources.ProductResources.str_job_name }, 
            { "<%DEVICE_NAME%>", ArchManagerNs.Resources.ProductResources.str_device_name },
            { "<%PROXY_NAME%>", ArchManagerNs.Resources.ProductResources.str_proxy_device_name }, 
            { "<%ARCHIVE_TYPE%>", ArchManagerNs.Resources.ProductResources.str_archive_type }, 
            { "<%COMPRESSION%>", ArchManagerNs.Resources.ProductResources.str_compression }, 
            { "<%ENCRYPTION%>", ArchManagerNs.Resources.ProductResources.str_encryption }, 
            { "<%VERIFY_AFTER%>", ArchManagerNs.Resources.ProductResources.str_verify_after }, 
            { "<%DELETE_ORIGNAL%>", ArchManagerNs.Resources.ProductResources.str_delete_original }, 
            { "<%YES%>", ArchManagerNs.Resources.ProductResources.str_yes }, 
            { "<%NO%>", ArchManagerNs.Resources.ProductResources.str_no }, 
            { "<%PROTECTING_FOLDERS%>", ArchManagerNs.Resources.ProductResources.str_protecting_folders }, 
            { "<%PASS%>", ArchManagerNs.Resources.ProductResources.str_pass },
            { "<%SKIP%>", ArchManagerNs.Resources.ProductResources.str_skip }, 
            { "<%FAIL%>", ArchManagerNs.Resources.ProductResources.str_fail }, 
            { "<%INCREMENTAL%>", ArchManagerNs.Resources.ProductResources.str_incremental }, 
            { "<%FULL%>", ArchManagerNs.Resources.ProductResources.str_full }, 
            { "<%ARCHIVED%>", ArchManagerNs.Resources.ProductResources.str_archived }, 
            { "<%FILES%>", ArchManagerNs.Resources.ProductResources.str_files }, 
            { "<%BYTES%>", ArchManagerNs.Resources.ProductResources.str_bytes }, 
            { "<%NO_OVERWRITE%>", ArchManagerNs.Resources.ProductResources.str_no_overwrite }, 
            { "<%USER_CANCELLED%>", ArchManagerNs.Resources.ProductResources.str_user_cancelled }, 
            { "<%RECOVERED%>", ArchManagerNs.Resources.ProductResources.str_recovered }, 
            { "<%VERIFY%>", ArchManagerNs.Resources.ProductResources.str_verified },
            { "<%DELETE%>", ArchManagerNs.Resources.ProductResources.str_deleted }
        };

        public EventViewerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each double is truncated toward zero, so 100.7 is stored as 100; the values only take
        /// effect when Load runs.
        /// </summary>
        public void CenterToRange(double left, double top, double width, double height)
        {
            m_CenterLeft = (int)left;
            m_CenterTop = (int)top;
            m_CenterWidth = (int)width;
            m_CenterHeight = (int)height;
        }

        /// <summary>
        /// Runs on the worker thread started by Load, so every list box change goes through Invoke,
        /// which blocks until the UI thread has done it. Any exception is swallowed, and the list
        /// keeps whatever lines were added before it.
        /// </summary>
        private void DisplayLogLines()
        {
            listBox_eventInfo.Invoke((System.Threading.ThreadStart)
            delegate()
            {
                listBox_eventInfo.Items.Clear();
            });

            try
            {
                // If no archive has this id, nothing beyond the cleared list is shown.
                AMServeLib.ArchiveData ad = Utility.Host.AMUser.GetArchiveWithId(mNotification.AssociatedArchiveId);

                if (ad != null)
                {
                    // A non-empty extra log id selects that log; otherwise the archive's own
                    // report log is opened. A handle of 0 or -1 is treated as a failed open.
                    long logId = mNotification.AssociatedExtraLogId.Length > 0 ? ad.OpenExtraReportLog(mNotification.AssociatedExtraLogId) : ad.OpenArchiveReportLog();
                    if (logId != 0 && logId != -1)
                    {
                        // get entire log and display
                        while (!m_bIsExiting)
                        {
                            // get next line
                            string curLine = ad.GetNextReportLogLine(logId);
                            // An empty string from the reader ends the loop, so reading stops at
                            // the first empty line returned.
                            if (curLine.Length == 0)
                                break;

                            // look for tags in <%tag%> format
                            int searchStart = 0;
                            // Example: for "<%STARTING%> 10:00", the open tag is at 0 and "%>" is
                            // at 10, so the tag is Substring(0, 12). It is replaced, and scanning
                            // resumes at the end of the inserted text.
                            while (true)
                            {
                                int indexOpenTag = curLine.IndexOf("<%", searchStart);
                                if (indexOpenTag == -1)
                                    break;

                                // The search for "%>" starts after the two opening characters, so
                                // they cannot form part of the closing pair.
                                int indexCloseTag = curLine.IndexOf("%>", indexOpenTag + 2);
                                // An unclosed tag ends scanning, and the rest of the line is kept
                                // as read.
                                if (indexCloseTag == -1)
                                    break;

                                string tag = curLine.Substring(indexOpenTag, indexCloseTag - indexOpenTag + 2);

                                // the tag exists in our dictionary
                                if (logStrings.ContainsKey(tag))
                                {
                                    // get the string value from the resource
                                    string firstPart = curLine.Substring(0, indexOpenTag);
                                    string tagValue = logStrings[tag];
                                    string lastPart = curLine.Substring(indexCloseTag + 2, curLine.Length - indexCloseTag - 2);
                                    curLine = firstPart + tagValue + lastPart;
                                    // Skipping past the inserted value keeps any "<%" inside a
                                    // resource string from being treated as a tag.
                                    searchStart = indexOpenTag + tagValue.Length;
                                }
                                else
                                {
                                    // An unknown tag is left in the line, and scanning moves past
                                    // it.
                                    searchStart = indexCloseTag + 2;
                                }
                            }

                            listBox_eventInfo.Invoke((System.Threading.ThreadStart)
                            delegate()
                            {
                                listBox_eventInfo.Items.Add(curLine);
                            });
                        }

                        // Also reached when the loop stops because the form is closing.
                        ad.CloseReportLog(logId);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Labels are localized first, then the fields are filled, the window is placed, and
        /// finally the log thread starts, so the form shows while lines are still being read.
        /// </summary>
        private void EventViewerDialog_Load(object sender, EventArgs e)
        {
            this.Text = ArchManagerNs.Resources.ProductResources.str_event_viewer;
            label_description.Text = ArchManagerNs.Resources.ProductResources.str_description;
            label_archive.Text = ArchManagerNs.Resources.ProductResources.str_archive_name;
            label_storageDevice.Text = ArchManagerNs.Resources.ProductResources.str_storage_device;
            label_job.Text = ArchManagerNs.Resources.ProductResources.str_job_name;
            label_date.Text = ArchManagerNs.Resources.ProductResources.str_date;
            label_type.Text = ArchManagerNs.Resources.ProductResources.str_type;
            button_copyToClipboard.Text = ArchManagerNs.Resources.ProductResources.str_copy_to_clipboard;

            // The archive is only looked up when the notification carries an archive id.
            AMServeLib.ArchiveData ad = (mNotification.AssociatedArchiveId.Length > 0) ? Utility.Host.AMUser.GetArchiveWithId(mNotification.AssociatedArchiveId) : null;
            AMServeLib.Devices dev = Utility.Host.AMEngine.GetDevices();

            textBox_description.Text = Utility.getEventString(mNotification, true);
            textBox_archive.Text = ad != null ? ad.FriendlyName : "";
            // The notification's own device id takes priority, then the archive's device; with
            // neither, the box is left empty.
            textBox_storageDevice.Text = (mNotification.AssociatedDeviceId.Length > 0) ? dev.GetDeviceWithId(mNotification.AssociatedDeviceId).FriendlyName : ad != null ? dev.GetDeviceWithId(ad.AssociatedDeviceId).FriendlyName : "";

            try
            {
                // The parent job wins over the archive's job. Any failure in this chain is
                // swallowed and leaves the box as it was.
                textBox_job.Text = (mNotification.ParentJob != null) ? mNotification.ParentJob.FriendlyName : ad != null ? Utility.Host.AMUser.GetJobWithId(ad.AssociatedJobId).FriendlyName : "";
            }
            catch { }

            textBox_date.Text = mNotification.Date.ToLongDateString() + " " + mNotification.Date.ToLongTimeString();
            textBox_type.Text = ArchManagerNs.Utility.getEventTypeString(mNotification.Type);

            // should give the accessibility tool a starting point to read from when the program starts
            button_copyToClipboard.Focus();

            // set window location
            if (m_CenterWidth > 0)
            {
                // Example: with a range at left 100 and width 800, and a form 560 wide, newLeft is
                // 100 + 400 - 280 = 220, which centers the form horizontally in the range.
                int newLeft = m_CenterLeft + (m_CenterWidth / 2) - (this.Width / 2);
                int newTop = m_CenterTop + (m_CenterHeight / 2) - (this.Height / 2);
                this.Location = new System.Drawing.Point(newLeft, newTop);
            }

            // get event log lines
            System.Threading.Thread th = new System.Threading.Thread(DisplayLogLines);
            // Load returns without waiting, so the log fills in as the thread reads it.
            th.Start();
        }

        /// <summary>
        /// The button is disabled while the text is built and re-enabled afterwards. Only log lines
        /// already added by the worker thread are copied.
        /// </summary>
        private void button_copyToClipboard_Click(object sender, EventArgs e)
        {
            button_copyToClipboard.Enabled = false;

            // build clipboard string
            StringBuilder clipStr = new StringBuilder();

            clipStr.Append(label_description.Text + "\t: " + textBox_description.Text + "\r\n");
            clipStr.Append(label_archive.Text + "\t: " + textBox_archive.Text + "\r\n");
            clipStr.Append(label_storageDevice.Text + "\t: " + textBox_storageDevice.Text + "\r\n");
            clipStr.Append(label_job.Text + "\t: " + textBox_job.Text + "\r\n");
            // Date and Type get two tabs, unlike the other fields, which keeps their colons in
            // line with those of the longer labels.
            clipStr.Append(label_date.Text + "\t\t: " + textBox_date.Text + "\r\n");
            // The extra line break leaves a blank line between the fields and the log lines.
            clipStr.Append(label_type.Text + "\t\t: " + textBox_type.Text + "\r\n\r\n");

            for (int i = 0; i < listBox_eventInfo.Items.Count; i++)
            {
                clipStr.Append(listBox_eventInfo.Items[i].ToString() + "\r\n");
            }

            // set clipboard to string
            System.Windows.Forms.Clipboard.SetText(clipStr.ToString());

            button_copyToClipboard.Enabled = true;
        }

        /// <summary>
        /// The worker thread sees the flag before it reads its next line; the line in progress is
        /// still added.
        /// </summary>
        private void EventViewerDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_bIsExiting = true;
        }

    }
}
