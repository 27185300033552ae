/*
 * Shows a small form where the user re-types an encryption key. Verify sets a flag and closes,
 * while Cancel only closes, so the caller reads wasValidated to learn which button ended the form
 * and encryptionKey for the typed text; nothing here compares keys.
 */
namespace ArchManagerNs
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using ArchManagerNs.Resources;
	using AMServeLib;

	public class VerifyEncryptionKeyDialog : System.Windows.Forms.Form
	{
		#region Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_verifyEncryptionKey;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Label label_verifyEncryptionKey;
		private System.Windows.Forms.TextBox textBox_encryptionKey;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.button_verifyEncryptionKey = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.label_verifyEncryptionKey = new System.Windows.Forms.Label();
			this.textBox_encryptionKey = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// button_verifyEncryptionKey
			// 
			this.button_verifyEncryptionKey.Location = new System.Drawing.Point(280, 132);
			this.button_verifyEncryptionKey.Name = "button_verifyEncryptionKey";
			this.button_verifyEncryptionKey.Size = new System.Drawing.Size(75, 23);
			this.button_verifyEncryptionKey.TabIndex = 0;
			this.button_verifyEncryptionKey.Text = "Verify";
			this.button_verifyEncryptionKey.UseVisualStyleBackColor = true;
			this.button_verifyEncryptionKey.Click += new System.EventHandler(this.button_verifyEncryptionKey_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(199, 132);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(75, 23);
			this.button_cancel.TabIndex = 1;
			this.button_cancel.Text = "Cancel";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// label_verifyEncryptionKey
			// 
			this.label_verifyEncryptionKey.AutoSize = true;
			this.label_verifyEncryptionKey.Location = new System.Drawing.Point(9, 40);
			this.label_verifyEncryptionKey.Name = "label_verifyEncryptionKey";
			this.label_verifyEncryptionKey.Size = new System.Drawing.Size(221, 13);
			this.label_verifyEncryptionKey.TabIndex = 2;
			this.label_verifyEncryptionKey.Text = "Re-enter your encryption key and press Verify";
			// 
			// textBox_encryptionKey
			// 
			this.textBox_encryptionKey.Location = new System.Drawing.Point(12, 65);
			this.textBox_encryptionKey.MaxLength = 32;
			this.textBox_encryptionKey.Name = "textBox_encryptionKey";
			this.textBox_encryptionKey.Size = new System.Drawing.Size(343, 20);
			this.textBox_encryptionKey.TabIndex = 3;
			// 
			// VerifyEncryptionKeyDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(367, 167);
			this.ControlBox = false;
			this.Controls.Add(this.textBox_encryptionKey);
			this.Controls.Add(this.label_verifyEncryptionKey);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_verifyEncryptionKey);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "VerifyEncryptionKeyDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Verify encryption key";
			this.Load += new System.EventHandler(this.VerifyEncryptionKeyDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Returns the box text whichever button closed the form, at most 32 characters because of
		/// MaxLength.
		/// </summary>
		public string encryptionKey
		{
			get
			{
				return textBox_encryptionKey.Text;
			}
		}

		public bool wasValidated
		{
			get
			{
				return mbValidated;
			}
		}
		#endregion

		#region Private member variables
		private bool mbValidated = false;
		#endregion

		#region Constructor
		public VerifyEncryptionKeyDialog()
		{
			this.InitializeComponent();
			// Makes the key box the active control when the form first appears.
			this.textBox_encryptionKey.Select();
		}
		#endregion

		#region Events
		/// <summary>
		/// Replaces the designer's English captions with resource strings, so those literals are
		/// only defaults.
		/// </summary>
		private void VerifyEncryptionKeyDialog_Load(object sender, EventArgs e)
		{
			this.Text = ProductResources.str_verify_encryption_key;
			this.label_verifyEncryptionKey.Text = ProductResources.str_re_enter_encryption_key;
			this.button_cancel.Text = ProductResources.str_cancel;
			this.button_verifyEncryptionKey.Text = ProductResources.str_verify;
		}

		private void button_verifyEncryptionKey_Click(object sender, EventArgs e)
		{
			this.mbValidated = true;
			this.Close();
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
