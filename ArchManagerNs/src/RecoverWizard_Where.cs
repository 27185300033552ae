/*
 * Lets a recovery wizard page record where files go and whether they overwrite existing ones, and
 * exposes those choices through read-only properties. InitPage sets the starting button states,
 * builds and labels the controls, fills in the default path, and greys out the alternate-path
 * controls. After that, the radio handlers and the Browse click recompute ButtonStateNext and pass
 * the page to ParentWizardForm.UpdateWizardForm. Next ends up enabled for any choice except
 * Alternate with an empty path.
 */
namespace ArchManagerNs
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using AMServeLib;
	using ArchManagerNs.Resources;

	/// <summary>
	/// Wizard page where the user picks the recovery destination and whether existing files are
	/// overwritten.
	/// </summary>
	public class RecoverWizard_Where : WizardPage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButton_originalLocation;
		private System.Windows.Forms.RadioButton radioButton_alternateLocation;
		private System.Windows.Forms.TextBox textBox_alternatePath;
		private System.Windows.Forms.Button button_browseAlternateFolder;
		private System.Windows.Forms.Label label_whereToRecover;
		private System.Windows.Forms.CheckBox checkBox_overwriteExisting;
		private System.Windows.Forms.PictureBox pictureBox1;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoverWizard_Where));
			this.radioButton_originalLocation = new System.Windows.Forms.RadioButton();
			this.radioButton_alternateLocation = new System.Windows.Forms.RadioButton();
			this.textBox_alternatePath = new System.Windows.Forms.TextBox();
			this.button_browseAlternateFolder = new System.Windows.Forms.Button();
			this.label_whereToRecover = new System.Windows.Forms.Label();
			this.checkBox_overwriteExisting = new System.Windows.Forms.CheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// radioButton_originalLocation
			// 
			this.radioButton_originalLocation.AutoSize = true;
			this.radioButton_originalLocation.Location = new System.Drawing.Point(109, 57);
			this.radioButton_originalLocation.Name = "radioButton_originalLocation";
			this.radioButton_originalLocation.Size = new System.Drawing.Size(100, 17);
			this.radioButton_originalLocation.TabIndex = 1;
			this.radioButton_originalLocation.TabStop = true;
			this.radioButton_originalLocation.Text = "Original location";
			this.radioButton_originalLocation.UseVisualStyleBackColor = true;
			this.radioButton_originalLocation.CheckedChanged += new System.EventHandler(this.radioButton_originalLocation_CheckedChanged);
			// 
			// radioButton_alternateLocation
			// 
			this.radioButton_alternateLocation.AutoSize = true;
			this.radioButton_alternateLocation.Location = new System.Drawing.Point(109, 80);
			this.radioButton_alternateLocation.Name = "radioButton_alternateLocation";
			this.radioButton_alternateLocation.Size = new System.Drawing.Size(107, 17);
			this.radioButton_alternateLocation.TabIndex = 2;
			this.radioButton_alternateLocation.TabStop = true;
			this.radioButton_alternateLocation.Text = "Alternate location";
			this.radioButton_alternateLocation.UseVisualStyleBackColor = true;
			this.radioButton_alternateLocation.CheckedChanged += new System.EventHandler(this.radioButton_alternateLocation_CheckedChanged);
			// 
			// textBox_alternatePath
			// 
			this.textBox_alternatePath.Location = new System.Drawing.Point(109, 103);
			this.textBox_alternatePath.Name = "textBox_alternatePath";
			this.textBox_alternatePath.ReadOnly = true;
			this.textBox_alternatePath.Size = new System.Drawing.Size(334, 20);
			this.textBox_alternatePath.TabIndex = 3;
			// 
			// button_browseAlternateFolder
			// 
			this.button_browseAlternateFolder.Location = new System.Drawing.Point(449, 101);
			this.button_browseAlternateFolder.Name = "button_browseAlternateFolder";
			this.button_browseAlternateFolder.Size = new System.Drawing.Size(75, 23);
			this.button_browseAlternateFolder.TabIndex = 4;
			this.button_browseAlternateFolder.Text = "Browse";
			this.button_browseAlternateFolder.UseVisualStyleBackColor = true;
			this.button_browseAlternateFolder.Click += new System.EventHandler(this.button_browseAlternateFolder_Click);
			// 
			// label_whereToRecover
			// 
			this.label_whereToRecover.AutoSize = true;
			this.label_whereToRecover.Location = new System.Drawing.Point(106, 25);
			this.label_whereToRecover.Name = "label_whereToRecover";
			this.label_whereToRecover.Size = new System.Drawing.Size(196, 13);
			this.label_whereToRecover.TabIndex = 0;
			this.label_whereToRecover.Text = "Where do you want to recover the files?";
			// 
			// checkBox_overwriteExisting
			// 
			this.checkBox_overwriteExisting.AutoSize = true;
			this.checkBox_overwriteExisting.Location = new System.Drawing.Point(109, 143);
			this.checkBox_overwriteExisting.Name = "checkBox_overwriteExisting";
			this.checkBox_overwriteExisting.Size = new System.Drawing.Size(130, 17);
			this.checkBox_overwriteExisting.TabIndex = 5;
			this.checkBox_overwriteExisting.Text = "Overwrite existing files";
			this.checkBox_overwriteExisting.UseVisualStyleBackColor = true;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(41, 25);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// RecoverWizard_Where
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.checkBox_overwriteExisting);
			this.Controls.Add(this.label_whereToRecover);
			this.Controls.Add(this.button_browseAlternateFolder);
			this.Controls.Add(this.textBox_alternatePath);
			this.Controls.Add(this.radioButton_alternateLocation);
			this.Controls.Add(this.radioButton_originalLocation);
			this.Name = "RecoverWizard_Where";
			this.Size = new System.Drawing.Size(546, 185);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region Public properties

		public bool RecoverToOriginalFolder
		{
			get
			{
				// The two radio buttons share one container, so at most one is checked. Before the
				// user picks, both this and RecoverToAlternateFolder return false.
				return radioButton_originalLocation.Checked;
			}
		}

		public bool RecoverToAlternateFolder
		{
			get
			{
				return radioButton_alternateLocation.Checked;
			}
		}

		public string AlternateFolder
		{
			get
			{
				// Returns the path even when Original is chosen, so check RecoverToAlternateFolder
				// first.
				return textBox_alternatePath.Text;
			}
		}

		public bool OverwriteOriginal
		{
			get
			{
				// Independent of which destination is chosen.
				return checkBox_overwriteExisting.Checked;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Builds the controls only. Titles, the default path and the Next state are set only by
		/// InitPage.
		/// </summary>
		public RecoverWizard_Where()
		{
			InitializeComponent();
		}

		private void enableAlternateLocation(bool bEnabled)
		{
			// The text box is ReadOnly, so the path changes only through Browse. Enabled only
			// controls whether it is greyed out.
			textBox_alternatePath.Enabled = bEnabled;
			button_browseAlternateFolder.Enabled = bEnabled;
		}

		#endregion

		#region WizardPage interface

		public RecoverWizard_Where(WizardFormBase parent)
			: base(parent) { InitPage(); }

		public RecoverWizard_Where(WizardFormBase parent, WizardPageType pageType)
			: base(parent, pageType) { InitPage(); }

		public void InitPage()
		{
			// Neither radio button starts checked, so Next stays disabled until the user chooses.
			ButtonStateNext &= ~WizardButtonState.Enabled;
			// Cancel is usable from the first display, whatever the user has chosen.
			ButtonStateCancel |= WizardButtonState.Enabled;

			InitializeComponent();
			Size = Size;

			Title = ProductResources.str_recover_files_wizard;
			Subtitle = ProductResources.str_where_recover;

			// Defaults to the Desktop, so choosing Alternate enables Next at once.
			textBox_alternatePath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			// Reports the size InitializeComponent gave the page so the parent can fit its panel.
			ParentWizardForm.DiscoverPagePanelSize(Size);
			
			label_whereToRecover.Text = ProductResources.str_where_to_recover;
			radioButton_originalLocation.Text = ProductResources.str_original_location;
			radioButton_alternateLocation.Text = ProductResources.str_alternate_location;
			button_browseAlternateFolder.Text = ProductResources.str_browse;
			checkBox_overwriteExisting.Text = ProductResources.str_overwrite_existing;
			
			// The alternate path and Browse stay greyed out until the Alternate handler turns them
			// on.
			enableAlternateLocation(false);
		}

		private void button_browseAlternateFolder_Click(object sender, EventArgs e)
		{
			// A new browser is created on each click and disposed afterwards. Cancelling leaves
			// the path and Next unchanged.
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			DialogResult dialogResult = folderBrowserDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				textBox_alternatePath.Text = folderBrowserDialog.SelectedPath;
				// A chosen folder enables Next whichever radio button is checked.
				ButtonStateNext |= WizardButtonState.Enabled;
				ParentWizardForm.UpdateWizardForm(this);
			}
			folderBrowserDialog.Dispose();
		}

		#endregion

		/// <summary>
		/// CheckedChanged fires on uncheck as well as check, so both handlers run on each switch.
		/// </summary>
		private void radioButton_originalLocation_CheckedChanged(object sender, EventArgs e)
		{
			// Choosing Original greys out the path controls but keeps the path text, which
			// AlternateFolder still returns.
			enableAlternateLocation(false);

			ButtonStateNext |= WizardButtonState.Enabled;
			ParentWizardForm.UpdateWizardForm(this);

		}

		private void radioButton_alternateLocation_CheckedChanged(object sender, EventArgs e)
		{
			enableAlternateLocation(true);

			// An empty path keeps Next disabled.
			if (textBox_alternatePath.Text.Length == 0)
			{
				ButtonStateNext &= ~WizardButtonState.Enabled;
			}
			else
			{
				ButtonStateNext |= WizardButtonState.Enabled;
			}

			// Both branches above only change ButtonStateNext, so this call is needed for the
			// wizard to see the new state.
			ParentWizardForm.UpdateWizardForm(this);
		}
	}
}
