/*
 * Shows a hint dialog with a caller-supplied title and message, an icon, an OK button and a "do
 * not show again" checkbox. Callers set the text, the title and an optional centering range before
 * showing it. The Load handler copies these onto the controls, replaces the button and checkbox
 * labels with resource strings, and, given a positive width, centers the form on that range.
 * Pressing OK records the checkbox state, which the caller reads from DoNotShowAgain after the
 * dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArchManagerNs.Resources;

namespace ArchManagerNs
{
    /// <summary>
    /// Pointer hint box with a "do not show again" checkbox.
    /// </summary>
    public class PointerDialog : Form
    {
        /// <summary>
        /// Starts false, so a dialog closed without OK reports false.
        /// </summary>
        private bool mbDoNotShow = false;
        private string mText;
        private string mTitle;

        /// <summary>
        /// The text and title are only read in Load, so set them before the dialog is shown; later
        /// changes are not displayed.
        /// </summary>
        public string SetText
        {
            set { this.mText = value; }
        }
        public string SetTitle
        {
            set { this.mTitle = value; }
        }
        public bool DoNotShowAgain
        {
            get { return mbDoNotShow; }
        }

        /// <summary>
        /// Values are truncated to whole pixels and only applied in Load, so call this before
        /// showing. A width of zero or less keeps the default placement.
        /// </summary>
        public void CenterToRange(double left, double top, double width, double height)
        {
            m_CenterLeft = (int)left;
            m_CenterTop = (int)top;
            m_CenterWidth = (int)width;
            m_CenterHeight = (int)height;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Only the OK button sets this; closing the dialog any other way leaves DoNotShowAgain
            // unchanged.
            this.mbDoNotShow = this.checkBox_doNotShow.Checked ? true : false;
            this.Close();
        }

        /// <summary>
        /// These stay zero until CenterToRange is called, so by default the width check in Load
        /// leaves the form where it is.
        /// </summary>
        private int m_CenterLeft, m_CenterTop, m_CenterWidth, m_CenterHeight;
        private void PointerDialog_Load(object sender, EventArgs e)
        {
            this.Text = this.mTitle;
            this.textBox_info.Text = this.mText;
            // Load runs after the constructor, so these resource strings replace the literal
            // labels set in InitializeComponent.
            this.button_ok.Text = ProductResources.str_ok;
            this.checkBox_doNotShow.Text = ProductResources.str_do_not_show_again;

            if(this.m_CenterWidth > 0)
            {
                // A range with left 100 and width 400, and a dialog 200 wide, gives left 100 + 200
                // - 100 = 200.
                int left = m_CenterLeft + m_CenterWidth / 2 - this.Width / 2;
                // Integer division truncates, so a dialog 101 high is treated as 50 on each side
                // of the center.
                int top = m_CenterTop + m_CenterHeight / 2 - this.Height / 2;
                this.Location = new System.Drawing.Point(left, top);
            }
        }

        #region Constructor

        public PointerDialog()
        {
            // This creates the controls that the Load and click handlers use, so it has to run
            // first.
            InitializeComponent();
        }
        #endregion

        #region Dispose
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointerDialog));
            this.button_ok = new System.Windows.Forms.Button();
            this.checkBox_doNotShow = new System.Windows.Forms.CheckBox();
            this.textBox_info = new System.Windows.Forms.TextBox();
            this.pictureBox_infoIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_infoIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(420, 100);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(87, 25);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // checkBox_doNotShow
            // 
            this.checkBox_doNotShow.AutoSize = true;
            this.checkBox_doNotShow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_doNotShow.Location = new System.Drawing.Point(12, 107);
            this.checkBox_doNotShow.Name = "checkBox_doNotShow";
            this.checkBox_doNotShow.Size = new System.Drawing.Size(152, 18);
            this.checkBox_doNotShow.TabIndex = 1;
            this.checkBox_doNotShow.Text = "Do not show this again";
            this.checkBox_doNotShow.UseVisualStyleBackColor = true;
            // 
            // textBox_info
            // 
            this.textBox_info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_info.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_info.Location = new System.Drawing.Point(105, 23);
            this.textBox_info.Multiline = true;
            this.textBox_info.Name = "textBox_info";
            this.textBox_info.ReadOnly = true;
            this.textBox_info.Size = new System.Drawing.Size(368, 59);
            this.textBox_info.TabIndex = 2;
            // 
            // pictureBox_infoIcon
            // 
            this.pictureBox_infoIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_infoIcon.Image")));
            this.pictureBox_infoIcon.Location = new System.Drawing.Point(39, 23);
            this.pictureBox_infoIcon.Name = "pictureBox_infoIcon";
            this.pictureBox_infoIcon.Size = new System.Drawing.Size(48, 48);
            this.pictureBox_infoIcon.TabIndex = 3;
            this.pictureBox_infoIcon.TabStop = false;
            // 
            // PointerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 136);
            this.Controls.Add(this.pictureBox_infoIcon);
            this.Controls.Add(this.textBox_info);
            this.Controls.Add(this.checkBox_doNotShow);
            this.Controls.Add(this.button_ok);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PointerDialog";
            this.Text = "PointerDialog";
            this.Load += new System.EventHandler(this.PointerDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_infoIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.CheckBox checkBox_doNotShow;
        private System.Windows.Forms.TextBox textBox_info;
        private System.Windows.Forms.PictureBox pictureBox_infoIcon;
        #endregion
    }
}
