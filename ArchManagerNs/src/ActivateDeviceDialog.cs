/*
 * Collects the source of a device configuration file, a user name, an access code and a password,
 * then asks the engine either to create a new online backup device or to check a new identity on
 * ExistingDevice. The two radio buttons switch the path box between local-file mode, where Browse
 * fills it, and URL mode, where Verify first downloads the file to a temporary .cfg. That
 * temporary path is passed to the engine in place of the typed address and is deleted afterwards.
 * CenterToRange and ExistingDevice must be set before the form loads, since the Load handler reads
 * both. Verify runs the download and the engine calls synchronously on the UI thread, reports each
 * outcome in a message box, and closes the dialog only on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace ArchManagerNs
{
    /// <summary>
    /// Activates a new online backup device, or validates a new identity for ExistingDevice. It
    /// takes a configuration file, given as a local path or a web address, plus user name, access
    /// code and password.
    /// </summary>
    public class ActivateDeviceDialog : Form
    {
        /// <summary>
        /// The host interface given to the constructor. Here it is read once, to take the current
        /// AMUser into _User.
        /// </summary>
        IAMAccess _Parent;
        AMServeLib.User _User;

        /// <summary>
        /// InitializeComponent must run first, because it creates the controls whose Text is then
        /// replaced. The resource strings override the English texts set in the designer code.
        /// </summary>
        public ActivateDeviceDialog(IAMAccess Parent)
        {
            _Parent = Parent;
            _User = _Parent.AMUser;

            InitializeComponent();
            Text = Resources.ProductResources.str_device_verification;
            textBox_registration.Text = Resources.ProductResources.str_verification_text;
            label_registrationPrompt.Text = Resources.ProductResources.str_verification_prompt;
            radioButton_localFile.Text = Resources.ProductResources.str_on_local_filesystem;
            button_browseForConfigFile.Text = Resources.ProductResources.str_browse;
            radioButton_url.Text = Resources.ProductResources.str_on_url;
            label_UrlOrFilename.Text = Resources.ProductResources.str_filename;
            label_userName.Text = Resources.ProductResources.str_username;
            label_accessCode.Text = Resources.ProductResources.str_access_code;
            label_newPassword.Text = Resources.ProductResources.str_password;
            label_verifyPassword.Text = Resources.ProductResources.str_verify_password;
            button_Cancel.Text = Resources.ProductResources.str_cancel;
            button_VerifyDevice.Text = Resources.ProductResources.str_verify;
        }

        /// <summary>
        /// Top-left corner computed by CenterToRange. Zero means it was never set, or the result
        /// was not positive.
        /// </summary>
        private int mcx = 0;
        private int mcy = 0;

        /// <summary>
        /// When set before the dialog loads, the user name is fixed to the current user, and Verify
        /// checks a new identity on this device instead of configuring a new one.
        /// </summary>
        public AMServeLib.Device ExistingDevice { get { return mExistingDevice; } set { mExistingDevice = value; } }
        /// <summary>
        /// Null selects new-device mode in both the Load and Verify handlers.
        /// </summary>
        private AMServeLib.Device mExistingDevice;

        private void ActivateDeviceDialog_Load(object sender, EventArgs e)
        {
            // The position from CenterToRange is applied only when both coordinates are positive;
            // otherwise the form keeps its CenterParent placement.
            if (mcx > 0 && mcy > 0)
                Location = new System.Drawing.Point(mcx, mcy);
            // Checking this fires radioButton_localFile_CheckedChanged, so the browse button and
            // the Filename label start in the local-file state.
            radioButton_localFile.Checked = true;
            if (mExistingDevice != null)
            {
                textBox_username.Enabled = false;
                // The name comes from Utility.Host.AMUser rather than from the _User field
                // captured in the constructor.
                textBox_username.Text = Utility.Host.AMUser.Username;
            }
        }

        /// <summary>
        /// Call before the dialog loads; it uses the Size at the time of the call. Example: range
        /// (100,100)-(900,700) with a 500x300 dialog gives (1000/2 - 250, 800/2 - 150) = (250,250).
        /// </summary>
        public void CenterToRange(Point upperLeft, Point lowerRight)
        {
            // Integer division truncates. For example, (101 + 900) / 2 gives 500, not 500.5. A
            // range smaller than the dialog near the screen origin can yield zero or less, which
            // Load then ignores.
            mcx = (upperLeft.X + lowerRight.X) / 2 - Size.Width / 2;
            mcy = (upperLeft.Y + lowerRight.Y) / 2 - Size.Height / 2;
        }

        private void radioButton_localFile_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked. This check makes that call
            // do nothing, so only the newly checked button's handler sets the state.
            if (radioButton_localFile.Checked)
            {
                button_browseForConfigFile.Enabled = true;
                label_UrlOrFilename.Text = Resources.ProductResources.str_filename;
            }
        }

        /// <summary>
        /// Browsing picks local files only, so the button is disabled while a URL is chosen.
        /// </summary>
        private void radioButton_url_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_url.Checked)
            {
                button_browseForConfigFile.Enabled = false;
                label_UrlOrFilename.Text = Resources.ProductResources.str_url;
            }
        }

        private void button_browseForConfigFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog oDlg = new OpenFileDialog();
            // Only .cfg files are listed. If the user cancels, the path box keeps its previous
            // text.
            oDlg.Filter = "device configuration files (*.cfg)|*.cfg";
            if (oDlg.ShowDialog() == DialogResult.OK)
            {
                // The chosen path replaces anything typed. Browse is enabled only in local-file
                // mode, so the radio state already matches.
                textBox_urlOrFilename.Text = oDlg.FileName;
                // Focus moves to the first field the user can still edit. The user name box is
                // disabled when an existing device is being validated.
                if (textBox_username.Enabled)
                    textBox_username.Focus();
                else
                    textBox_accessCode.Focus();
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns true only after the whole response body has been written. Any exception, such as
        /// a malformed URL, an HTTP error or a write error, returns false.
        /// </summary>
        private bool DownloadFile(string url, string fileName)
        {
            bool bRet = false;
            try
            {
                HttpWebRequest httpRequest = null;
                // A relative or malformed address throws here, before the FileStream is opened, so
                // no file is created on that path and the method returns false.
                Uri newUri = new Uri(url);
                httpRequest = (HttpWebRequest)WebRequest.Create(newUri);
                // The request ignores any system proxy setting and connects directly.
                httpRequest.Proxy = null;
                httpRequest.Method = "GET";
                // FileMode.Create creates or truncates the file before the request is sent, so the
                // file can exist even when the download fails. The caller deletes it on every
                // path.
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    using (BinaryWriter oWriter = new BinaryWriter(fs))
                    {
                        // HttpWebRequest throws WebException for error status codes, so an error
                        // page is never written out as configuration.
                        using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                        {
                            using (Stream streamResponse = httpResponse.GetResponseStream())
                            {
                                // Read may return fewer bytes than requested. Only nCount bytes
                                // are written each pass, and a return of zero ends the stream.
                                byte[] buf = new byte[65536];
                                int nCount;
                                while ((nCount = streamResponse.Read(buf, 0, buf.Length)) > 0)
                                {
                                    oWriter.Write(buf, 0, nCount);
                                }
                            }
                            // Reached only after the read loop drains the stream. The file and
                            // writer are closed by the enclosing using blocks before the method
                            // returns.
                            bRet = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        private void button_VerifyDevice_Click(object sender, EventArgs e)
        {
            // An empty password is rejected along with a mismatch. No other field is checked
            // before the device calls.
            if (textBox_newPassword.Text != textBox_verifyPassword.Text || textBox_newPassword.Text.Length == 0)
            {
                MessageBoxEx.Show(this, Resources.ProductResources.str_password_did_not_match, Resources.ProductResources.str_invalid_registration, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Both buttons stay disabled while the download and device calls run on the UI thread,
            // and are re-enabled at the end whatever the outcome.
            button_VerifyDevice.Enabled = false;
            button_Cancel.Enabled = false;
            // Stays true in local-file mode. The typed path is not checked for existence here and
            // goes to the engine as entered.
            bool bGood = true;
            String myTempFile = "";
            if (radioButton_url.Checked)
            {
                // A new GUID per attempt gives each download its own file under the per-user
                // application data folder.
                String myTempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ArchiveManager";
                myTempFile = String.Format("{0}\\{1}.cfg", myTempPath, System.Guid.NewGuid().ToString());
                // The folder must exist before DownloadFile opens the FileStream, which does not
                // create missing folders. CreateDirectory does nothing when the folder is already
                // there.
                System.IO.Directory.CreateDirectory(myTempPath);
                // The text box value is passed untrimmed. A failed download skips the engine calls
                // entirely and shows the URL error instead.
                bGood = DownloadFile(textBox_urlOrFilename.Text, myTempFile);
            }
            if (bGood)
            {
                bool bValidated = false;

                // An engine error while the device is created or checked leaves it not validated.
                try
                {
                    AMServeLib.Devices pDevices = Utility.Host.AMEngine.GetDevices();
                    // A null collection leaves bValidated false, so the user sees the
                    // unable-to-verify message rather than an error.
                    if (pDevices != null)
                    {
                        if (mExistingDevice == null)
                        {
                            // When a URL was used, the downloaded temp file is passed instead of
                            // the text box value. A local path is passed unchanged.
                            AMServeLib.Device pDevice = pDevices.ConfigureNewDevice(AMServeLib.DeviceObjType.DOT_SelnodorOnlineBackupHost,
                                                                                    textBox_username.Text,
                                                                                    textBox_newPassword.Text,
                                                                                    myTempFile.Length > 0 ? myTempFile : textBox_urlOrFilename.Text,
                                                                                    textBox_accessCode.Text,
                                                                                    0, 0);
                            // A new device counts as validated once it is created and Ping
                            // returns.
                            if (pDevice != null)
                            {
                                // Ping's result, if any, is not read. Only an exception from it
                                // prevents validation, through the catch below.
                                pDevice.Ping();
                                bValidated = true;
                            }
                        }
                        else if (mExistingDevice.ValidateNewIdentity(textBox_username.Text,
                                                                     textBox_newPassword.Text,
                                                                     myTempFile.Length > 0 ? myTempFile : textBox_urlOrFilename.Text,
                                                                     textBox_accessCode.Text,
                                                                     0, 0))
                        {
                            bValidated = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Every failure inside the try lands here, whether an exception, a null device, a
                // null collection or a false result.
                if (!bValidated)
                {
                    MessageBoxEx.Show(this, Resources.ProductResources.str_unable_to_verify_activation, Resources.ProductResources.str_invalid_registration, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBoxEx.Show(this, Resources.ProductResources.str_activation_complete, Resources.ProductResources.str_success, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The dialog closes only on success. After a failure it stays open with every
                    // field kept, so the user can correct them and retry.
                    Close();
                }
            }
            else
            {
                // Reached only in URL mode, when DownloadFile returned false.
                MessageBoxEx.Show(this, Resources.ProductResources.str_unable_to_verify_url, Resources.ProductResources.str_invalid_registration, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Removes the downloaded copy on success and failure alike. A local file chosen by the
            // user is never deleted, because myTempFile stays empty for that path.
            if (myTempFile.Length > 0)
            {
                // Runs after the message box is dismissed, so the temporary file exists while the
                // engine may still refer to it.
                File.Delete(myTempFile);
            }
            // These lines run on every path that got past the password check, whether it succeeded
            // or failed.
            button_VerifyDevice.Enabled = true;
            button_Cancel.Enabled = true;
        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox_username;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_VerifyDevice;
        private System.Windows.Forms.TextBox textBox_registration;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton radioButton_localFile;
        private System.Windows.Forms.Label label_userName;
        private System.Windows.Forms.RadioButton radioButton_url;
        private System.Windows.Forms.Label label_registrationPrompt;
        private System.Windows.Forms.Label label_accessCode;
        private System.Windows.Forms.TextBox textBox_accessCode;
        private System.Windows.Forms.Label label_newPassword;
        private System.Windows.Forms.TextBox textBox_newPassword;
        private System.Windows.Forms.TextBox textBox_verifyPassword;
        private System.Windows.Forms.Label label_verifyPassword;
        private System.Windows.Forms.Button button_browseForConfigFile;
        private System.Windows.Forms.TextBox textBox_urlOrFilename;
        private System.Windows.Forms.Label label_UrlOrFilename;

        /// <summary>
        /// Passing true means the form is being disposed from code, so owned components may be
        /// released. The base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs from the path box (0) through user name, access code and both passwords
        /// to Cancel (5) and Verify (6), followed by the radio buttons and Browse. The user can
        /// therefore type a path and fill the form without using the mouse.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivateDeviceDialog));
            this.textBox_username = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_VerifyDevice = new System.Windows.Forms.Button();
            this.textBox_registration = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioButton_localFile = new System.Windows.Forms.RadioButton();
            this.label_userName = new System.Windows.Forms.Label();
            this.radioButton_url = new System.Windows.Forms.RadioButton();
            this.label_registrationPrompt = new System.Windows.Forms.Label();
            this.label_accessCode = new System.Windows.Forms.Label();
            this.textBox_accessCode = new System.Windows.Forms.TextBox();
            this.label_newPassword = new System.Windows.Forms.Label();
            this.textBox_newPassword = new System.Windows.Forms.TextBox();
            this.textBox_verifyPassword = new System.Windows.Forms.TextBox();
            this.label_verifyPassword = new System.Windows.Forms.Label();
            this.button_browseForConfigFile = new System.Windows.Forms.Button();
            this.textBox_urlOrFilename = new System.Windows.Forms.TextBox();
            this.label_UrlOrFilename = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_username
            // 
            this.textBox_username.Location = new System.Drawing.Point(240, 182);
            this.textBox_username.Name = "textBox_username";
            this.textBox_username.Size = new System.Drawing.Size(283, 20);
            this.textBox_username.TabIndex = 1;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(341, 291);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(88, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_VerifyDevice
            // 
            this.button_VerifyDevice.Location = new System.Drawing.Point(435, 291);
            this.button_VerifyDevice.Name = "button_VerifyDevice";
            this.button_VerifyDevice.Size = new System.Drawing.Size(88, 23);
            this.button_VerifyDevice.TabIndex = 6;
            this.button_VerifyDevice.Text = "Verify";
            this.button_VerifyDevice.UseVisualStyleBackColor = true;
            this.button_VerifyDevice.Click += new System.EventHandler(this.button_VerifyDevice_Click);
            // 
            // textBox_registration
            // 
            this.textBox_registration.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_registration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_registration.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox_registration.Location = new System.Drawing.Point(133, 12);
            this.textBox_registration.Multiline = true;
            this.textBox_registration.Name = "textBox_registration";
            this.textBox_registration.ReadOnly = true;
            this.textBox_registration.Size = new System.Drawing.Size(390, 44);
            this.textBox_registration.TabIndex = 10;
            this.textBox_registration.TabStop = false;
            this.textBox_registration.Text = "To use this software, you must register it with your personal online data host.  You can use this software free of charge as long as your subscription to personal online data host remains valid.  ";
            this.textBox_registration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(-2, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(125, 280);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 40;
            this.pictureBox1.TabStop = false;
            // 
            // radioButton_localFile
            // 
            this.radioButton_localFile.AutoSize = true;
            this.radioButton_localFile.Location = new System.Drawing.Point(133, 99);
            this.radioButton_localFile.Name = "radioButton_localFile";
            this.radioButton_localFile.Size = new System.Drawing.Size(194, 17);
            this.radioButton_localFile.TabIndex = 7;
            this.radioButton_localFile.TabStop = true;
            this.radioButton_localFile.Text = "a file on my local computer (e.g. c:\\)";
            this.radioButton_localFile.UseVisualStyleBackColor = true;
            this.radioButton_localFile.CheckedChanged += new System.EventHandler(this.radioButton_localFile_CheckedChanged);
            // 
            // label_userName
            // 
            this.label_userName.AutoSize = true;
            this.label_userName.Location = new System.Drawing.Point(150, 185);
            this.label_userName.Name = "label_userName";
            this.label_userName.Size = new System.Drawing.Size(61, 13);
            this.label_userName.TabIndex = 13;
            this.label_userName.Text = "User name:";
            // 
            // radioButton_url
            // 
            this.radioButton_url.AutoSize = true;
            this.radioButton_url.Location = new System.Drawing.Point(133, 122);
            this.radioButton_url.Name = "radioButton_url";
            this.radioButton_url.Size = new System.Drawing.Size(164, 17);
            this.radioButton_url.TabIndex = 8;
            this.radioButton_url.TabStop = true;
            this.radioButton_url.Text = "a url on the internet (e.g. http)";
            this.radioButton_url.UseVisualStyleBackColor = true;
            this.radioButton_url.CheckedChanged += new System.EventHandler(this.radioButton_url_CheckedChanged);
            // 
            // label_registrationPrompt
            // 
            this.label_registrationPrompt.AutoSize = true;
            this.label_registrationPrompt.Location = new System.Drawing.Point(130, 65);
            this.label_registrationPrompt.Name = "label_registrationPrompt";
            this.label_registrationPrompt.Size = new System.Drawing.Size(328, 13);
            this.label_registrationPrompt.TabIndex = 11;
            this.label_registrationPrompt.Text = "Where is your personal online host device configuration file located?";
            // 
            // label_accessCode
            // 
            this.label_accessCode.AutoSize = true;
            this.label_accessCode.Location = new System.Drawing.Point(150, 211);
            this.label_accessCode.Name = "label_accessCode";
            this.label_accessCode.Size = new System.Drawing.Size(72, 13);
            this.label_accessCode.TabIndex = 14;
            this.label_accessCode.Text = "Access code:";
            // 
            // textBox_accessCode
            // 
            this.textBox_accessCode.Location = new System.Drawing.Point(240, 208);
            this.textBox_accessCode.Name = "textBox_accessCode";
            this.textBox_accessCode.Size = new System.Drawing.Size(283, 20);
            this.textBox_accessCode.TabIndex = 2;
            // 
            // label_newPassword
            // 
            this.label_newPassword.AutoSize = true;
            this.label_newPassword.Location = new System.Drawing.Point(150, 237);
            this.label_newPassword.Name = "label_newPassword";
            this.label_newPassword.Size = new System.Drawing.Size(80, 13);
            this.label_newPassword.TabIndex = 15;
            this.label_newPassword.Text = "New password:";
            // 
            // textBox_newPassword
            // 
            this.textBox_newPassword.Location = new System.Drawing.Point(240, 234);
            this.textBox_newPassword.Name = "textBox_newPassword";
            this.textBox_newPassword.Size = new System.Drawing.Size(283, 20);
            this.textBox_newPassword.TabIndex = 3;
            this.textBox_newPassword.UseSystemPasswordChar = true;
            // 
            // textBox_verifyPassword
            // 
            this.textBox_verifyPassword.Location = new System.Drawing.Point(240, 260);
            this.textBox_verifyPassword.Name = "textBox_verifyPassword";
            this.textBox_verifyPassword.Size = new System.Drawing.Size(283, 20);
            this.textBox_verifyPassword.TabIndex = 4;
            this.textBox_verifyPassword.UseSystemPasswordChar = true;
            // 
            // label_verifyPassword
            // 
            this.label_verifyPassword.AutoSize = true;
            this.label_verifyPassword.Location = new System.Drawing.Point(150, 263);
            this.label_verifyPassword.Name = "label_verifyPassword";
            this.label_verifyPassword.Size = new System.Drawing.Size(84, 13);
            this.label_verifyPassword.TabIndex = 16;
            this.label_verifyPassword.Text = "Verify password:";
            // 
            // button_browseForConfigFile
            // 
            this.button_browseForConfigFile.Location = new System.Drawing.Point(333, 96);
            this.button_browseForConfigFile.Name = "button_browseForConfigFile";
            this.button_browseForConfigFile.Size = new System.Drawing.Size(81, 23);
            this.button_browseForConfigFile.TabIndex = 9;
            this.button_browseForConfigFile.Text = "Browse";
            this.button_browseForConfigFile.UseVisualStyleBackColor = true;
            this.button_browseForConfigFile.Click += new System.EventHandler(this.button_browseForConfigFile_Click);
            // 
            // textBox_urlOrFilename
            // 
            this.textBox_urlOrFilename.Location = new System.Drawing.Point(240, 156);
            this.textBox_urlOrFilename.Name = "textBox_urlOrFilename";
            this.textBox_urlOrFilename.Size = new System.Drawing.Size(283, 20);
            this.textBox_urlOrFilename.TabIndex = 0;
            // 
            // label_UrlOrFilename
            // 
            this.label_UrlOrFilename.AutoSize = true;
            this.label_UrlOrFilename.Location = new System.Drawing.Point(150, 159);
            this.label_UrlOrFilename.Name = "label_UrlOrFilename";
            this.label_UrlOrFilename.Size = new System.Drawing.Size(52, 13);
            this.label_UrlOrFilename.TabIndex = 12;
            this.label_UrlOrFilename.Text = "Filename:";
            // 
            // ActivateDeviceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(535, 325);
            this.ControlBox = false;
            this.Controls.Add(this.label_UrlOrFilename);
            this.Controls.Add(this.textBox_urlOrFilename);
            this.Controls.Add(this.button_browseForConfigFile);
            this.Controls.Add(this.label_verifyPassword);
            this.Controls.Add(this.textBox_verifyPassword);
            this.Controls.Add(this.textBox_newPassword);
            this.Controls.Add(this.label_newPassword);
            this.Controls.Add(this.textBox_accessCode);
            this.Controls.Add(this.label_accessCode);
            this.Controls.Add(this.label_registrationPrompt);
            this.Controls.Add(this.radioButton_url);
            this.Controls.Add(this.radioButton_localFile);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBox_registration);
            this.Controls.Add(this.button_VerifyDevice);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.textBox_username);
            this.Controls.Add(this.label_userName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivateDeviceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Online device verification";
            this.Load += new System.EventHandler(this.ActivateDeviceDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
