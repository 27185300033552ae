/*
 * Collects an encryption key, checks it is at least 8 characters, confirms it through a second
 * modal dialog, and stores a 32-character form of it in Utility.Host.AMUser.EncryptionKey.
 * InitPage builds the controls, loads resource text, masks the key if one is already configured,
 * disables Cancel and then calls updateUI. updateUI reads AMUser.Configured each time it runs and
 * sets the key controls and the Next button to match. The Set key handler runs updateUI and
 * refreshes the parent wizard after every attempt, whether or not the key was accepted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ArchManagerNs
{
    /// <summary>
    /// Wizard page for entering the encryption key, confirming it in a second dialog and storing it
    /// padded to 32 characters. InitPage disables Cancel on this page.
    /// </summary>
    public class SetupWizard_SetEncryptionKey : WizardPage
    {
        private System.ComponentModel.IContainer components = null;

        private Label label_enterEncryptionKey;
        private TextBox textBox_encryptionKey;
        private TextBox textBox_encTip1;
        private TextBox textBox_encTip3;
        private TextBox textBox_encTip4;
        private PictureBox pictureBox_check1;
        private PictureBox pictureBox_check3;
        private PictureBox pictureBox_check4;
        private PictureBox pictureBox_check2;
        private TextBox textBox_encTip2;
        private Button button_setKey;
        private TextBox textBox_encTips;

        /// <summary>
        /// Builds the controls only. It skips InitPage, so titles, resource text and button states
        /// stay at their designer defaults.
        /// </summary>
        public SetupWizard_SetEncryptionKey()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitPage already calls InitializeComponent, so this constructor must not call it as
        /// well.
        /// </summary>
        public SetupWizard_SetEncryptionKey(WizardFormBase parent)
            : base(parent)
        {
            InitPage();
        }
        public SetupWizard_SetEncryptionKey(WizardFormBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitPage();
        }

        /// <summary>
        /// Until AMUser reports Configured, key entry stays open and Next is disabled, so the
        /// wizard cannot move past this page. After that, entry is locked and Next is enabled.
        /// </summary>
        private void updateUI()
        {
            if (!Utility.Host.AMUser.Configured)
            {
                button_setKey.Enabled = true;
                textBox_encryptionKey.Enabled = true;
                // The button state is a set of flags. Clearing only Enabled leaves any other flags
                // on Next as they were.
                this.ButtonStateNext &= ~(WizardButtonState.Enabled);
            }
            else
            {
                button_setKey.Enabled = false;
                textBox_encryptionKey.Enabled = false;
                this.ButtonStateNext |= WizardButtonState.Enabled;
            }
        }

        public void InitPage()
        {
            InitializeComponent();

            this.Size = this.Size;

            this.Title = ArchManagerNs.Resources.ProductResources.str_encryption_key;
            this.Subtitle = ArchManagerNs.Resources.ProductResources.str_encryption_key_setup;
            // Reports the designer size so the parent wizard can size its page panel.
            ParentWizardForm.DiscoverPagePanelSize(this.Size);

            // These resource strings replace the English default text set in InitializeComponent.
            label_enterEncryptionKey.Text = ArchManagerNs.Resources.ProductResources.str_enter_encryption_key;
            button_setKey.Text = ArchManagerNs.Resources.ProductResources.str_set_key;
            textBox_encTips.Text = ArchManagerNs.Resources.ProductResources.str_enc_tips;
            textBox_encTip1.Text = ArchManagerNs.Resources.ProductResources.str_enc_tip1;
            textBox_encTip2.Text = ArchManagerNs.Resources.ProductResources.str_enc_tip2;
            textBox_encTip3.Text = ArchManagerNs.Resources.ProductResources.str_enc_tip3;
            textBox_encTip4.Text = ArchManagerNs.Resources.ProductResources.str_enc_tip4;

            // Shows a mask instead of the stored key. updateUI disables the box and button when
            // configured, so the mask is never submitted as a key.
            if (Utility.Host.AMUser.Configured)
                textBox_encryptionKey.Text = "***************************";

            // disables the cancel button so you can't close the form
            this.ButtonStateCancel &= ~(WizardButtonState.Enabled); // remove enabled state

            // Runs after the mask and the Cancel change, so the final control states depend only
            // on Configured.
            updateUI();
        }

        public override void ActivatingView()
        {
            // Puts the caret in the key box when the page is activated, so the user can start
            // typing straight away.
            textBox_encryptionKey.Select();
        }

        private void button_setKey_Click(object sender, EventArgs e)
        {
            // The text is used exactly as typed, with no trimming, so spaces count toward the
            // length.
            string key = textBox_encryptionKey.Text;

            // 8 is the minimum length here. The 32-character maximum comes from MaxLength on the
            // text box.
            if (key.Length < 8)
            {
                MessageBox.Show(ArchManagerNs.Resources.ProductResources.str_key_eight_chars,
                    ArchManagerNs.Resources.ProductResources.str_encryption_key_invalid, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The confirmation dialog is modal. The check below is an ordinal, case-sensitive
                // string comparison, so "Secret12" and "secret12" do not match.
                VerifyEncryptionKeyDialog verifyKeyDlg = new VerifyEncryptionKeyDialog();
                verifyKeyDlg.ShowDialog();

                // Closing the confirmation dialog without validating leaves the key unchanged and
                // shows no message.
                if (verifyKeyDlg.wasValidated)
                {
                    if (verifyKeyDlg.encryptionKey != key)
                    {
                        MessageBox.Show(ArchManagerNs.Resources.ProductResources.str_key_did_not_match, ArchManagerNs.Resources.ProductResources.str_encryption_key_invalid, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // always make the encryption key 32 chars long
                        // repeat the chars until the string is at least 32 chars long
                        while (key.Length < 32)
                        {
                            // Doubling ends because the key has at least 8 characters here. A key
                            // of 8 goes to 16, then 32. A key of 10 goes to 20, then 40, and is
                            // cropped, so the stored key is the typed text repeated from its
                            // start.
                            key += key;
                        }
                        // crop at the 32 char mark.
                        key = key.Substring(0, 32);

                        // A 32-character key skips the loop and is stored unchanged. For
                        // "abcdefgh", the stored key is that text repeated four times.
                        Utility.Host.AMUser.EncryptionKey = key;
                    }
                }
                // Forms opened with ShowDialog are not disposed when they close, so this call
                // releases the dialog once its fields have been read.
                verifyKeyDlg.Dispose();
            }

            // Runs after every outcome, including rejected keys, so the page and wizard buttons
            // reflect Configured.
            updateUI();
            // Hands this page to the parent wizard after updateUI may have changed the Next state.
            ParentWizardForm.UpdateWizardForm(this);

            // should give the accessibility tool a starting point to read from when the program starts
            button_setKey.Focus();
        }

        /// <summary>
        /// Releases the components container if one exists, then lets the base class dispose the
        /// child controls.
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
        /// Designer layout. MaxLength 32 on the key box sets the upper limit that the click handler
        /// depends on. Every tip text set here is overwritten in InitPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_enterEncryptionKey = new System.Windows.Forms.Label();
            this.textBox_encryptionKey = new System.Windows.Forms.TextBox();
            this.textBox_encTip1 = new System.Windows.Forms.TextBox();
            this.textBox_encTip3 = new System.Windows.Forms.TextBox();
            this.textBox_encTip4 = new System.Windows.Forms.TextBox();
            this.pictureBox_check1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_check3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_check4 = new System.Windows.Forms.PictureBox();
            this.pictureBox_check2 = new System.Windows.Forms.PictureBox();
            this.textBox_encTip2 = new System.Windows.Forms.TextBox();
            this.button_setKey = new System.Windows.Forms.Button();
            this.textBox_encTips = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check2)).BeginInit();
            this.SuspendLayout();
            // 
            // label_enterEncryptionKey
            // 
            this.label_enterEncryptionKey.AutoSize = true;
            this.label_enterEncryptionKey.Location = new System.Drawing.Point(25, 25);
            this.label_enterEncryptionKey.Name = "label_enterEncryptionKey";
            this.label_enterEncryptionKey.Size = new System.Drawing.Size(213, 13);
            this.label_enterEncryptionKey.TabIndex = 0;
            this.label_enterEncryptionKey.Text = "Enter an encryption key to secure your data";
            // 
            // textBox_encryptionKey
            // 
            this.textBox_encryptionKey.Location = new System.Drawing.Point(28, 45);
            this.textBox_encryptionKey.MaxLength = 32;
            this.textBox_encryptionKey.Name = "textBox_encryptionKey";
            this.textBox_encryptionKey.Size = new System.Drawing.Size(319, 20);
            this.textBox_encryptionKey.TabIndex = 1;
            // 
            // textBox_encTip1
            // 
            this.textBox_encTip1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_encTip1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_encTip1.Location = new System.Drawing.Point(54, 109);
            this.textBox_encTip1.Name = "textBox_encTip1";
            this.textBox_encTip1.ReadOnly = true;
            this.textBox_encTip1.Size = new System.Drawing.Size(374, 13);
            this.textBox_encTip1.TabIndex = 4;
            this.textBox_encTip1.TabStop = false;
            this.textBox_encTip1.Text = "An encryption key must be between 8 and 32 characters in length";
            // 
            // textBox_encTip3
            // 
            this.textBox_encTip3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_encTip3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_encTip3.Location = new System.Drawing.Point(54, 147);
            this.textBox_encTip3.Name = "textBox_encTip3";
            this.textBox_encTip3.ReadOnly = true;
            this.textBox_encTip3.Size = new System.Drawing.Size(374, 13);
            this.textBox_encTip3.TabIndex = 6;
            this.textBox_encTip3.TabStop = false;
            this.textBox_encTip3.Text = "If recovering existing archive sets then you must use your orignal key";
            // 
            // textBox_encTip4
            // 
            this.textBox_encTip4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_encTip4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_encTip4.Location = new System.Drawing.Point(54, 166);
            this.textBox_encTip4.Multiline = true;
            this.textBox_encTip4.Name = "textBox_encTip4";
            this.textBox_encTip4.ReadOnly = true;
            this.textBox_encTip4.Size = new System.Drawing.Size(374, 42);
            this.textBox_encTip4.TabIndex = 7;
            this.textBox_encTip4.TabStop = false;
            this.textBox_encTip4.Text = "Do NOT forget your encyption key!  If you lose your key then your encrypted data will not be recoverable";
            // 
            // pictureBox_check1
            // 
            this.pictureBox_check1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_check1.Image = ((System.Drawing.Image)(ArchManagerNs.Resources.ProductResources.checkmark));
            this.pictureBox_check1.Location = new System.Drawing.Point(28, 106);
            this.pictureBox_check1.Name = "pictureBox_check1";
            this.pictureBox_check1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_check1.TabIndex = 5;
            this.pictureBox_check1.TabStop = false;
            // 
            // pictureBox_check3
            // 
            this.pictureBox_check3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_check3.Image = ((System.Drawing.Image)(ArchManagerNs.Resources.ProductResources.checkmark));
            this.pictureBox_check3.Location = new System.Drawing.Point(28, 144);
            this.pictureBox_check3.Name = "pictureBox_check3";
            this.pictureBox_check3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_check3.TabIndex = 6;
            this.pictureBox_check3.TabStop = false;
            // 
            // pictureBox_check4
            // 
            this.pictureBox_check4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_check4.Image = ((System.Drawing.Image)(ArchManagerNs.Resources.ProductResources.checkmark));
            this.pictureBox_check4.Location = new System.Drawing.Point(28, 166);
            this.pictureBox_check4.Name = "pictureBox_check4";
            this.pictureBox_check4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_check4.TabIndex = 7;
            this.pictureBox_check4.TabStop = false;
            // 
            // pictureBox_check2
            // 
            this.pictureBox_check2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_check2.Image = ((System.Drawing.Image)(ArchManagerNs.Resources.ProductResources.checkmark));
            this.pictureBox_check2.Location = new System.Drawing.Point(28, 125);
            this.pictureBox_check2.Name = "pictureBox_check2";
            this.pictureBox_check2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox_check2.TabIndex = 9;
            this.pictureBox_check2.TabStop = false;
            // 
            // textBox_encTip2
            // 
            this.textBox_encTip2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_encTip2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_encTip2.Location = new System.Drawing.Point(54, 128);
            this.textBox_encTip2.Name = "textBox_encTip2";
            this.textBox_encTip2.ReadOnly = true;
            this.textBox_encTip2.Size = new System.Drawing.Size(374, 13);
            this.textBox_encTip2.TabIndex = 5;
            this.textBox_encTip2.TabStop = false;
            this.textBox_encTip2.Text = "You can use any combination of characters (numbers, letters, or symbols)";
            // 
            // button_setKey
            // 
            this.button_setKey.Location = new System.Drawing.Point(353, 43);
            this.button_setKey.Name = "button_setKey";
            this.button_setKey.Size = new System.Drawing.Size(75, 23);
            this.button_setKey.TabIndex = 2;
            this.button_setKey.Text = "Set key";
            this.button_setKey.UseVisualStyleBackColor = true;
            this.button_setKey.Click += new System.EventHandler(this.button_setKey_Click);
            // 
            // textBox_encTips
            // 
            this.textBox_encTips.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_encTips.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox_encTips.Location = new System.Drawing.Point(28, 84);
            this.textBox_encTips.Name = "textBox_encTips";
            this.textBox_encTips.ReadOnly = true;
            this.textBox_encTips.Size = new System.Drawing.Size(374, 13);
            this.textBox_encTips.TabIndex = 3;
            this.textBox_encTips.TabStop = false;
            this.textBox_encTips.Text = "Tips for creating an encryption key";
            // 
            // SetupWizard_SetEncryptionKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.textBox_encTips);
            this.Controls.Add(this.button_setKey);
            this.Controls.Add(this.pictureBox_check2);
            this.Controls.Add(this.textBox_encTip2);
            this.Controls.Add(this.pictureBox_check4);
            this.Controls.Add(this.pictureBox_check3);
            this.Controls.Add(this.pictureBox_check1);
            this.Controls.Add(this.textBox_encTip4);
            this.Controls.Add(this.textBox_encTip3);
            this.Controls.Add(this.textBox_encTip1);
            this.Controls.Add(this.textBox_encryptionKey);
            this.Controls.Add(this.label_enterEncryptionKey);
            this.Name = "SetupWizard_SetEncryptionKey";
            this.Size = new System.Drawing.Size(462, 224);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_check2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
