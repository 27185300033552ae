namespace ArchManagerNs
{
    partial class WizardFormBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.graphicPanelTop = new System.Windows.Forms.Panel();
            this.pagePanel = new System.Windows.Forms.Panel();
            this.labelBottomSeparatorLine = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.graphicPanelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // graphicPanelTop
            // 
            this.graphicPanelTop.BackColor = System.Drawing.Color.White;
            this.graphicPanelTop.Location = new System.Drawing.Point(0, 0);
            this.graphicPanelTop.Name = "graphicPanelTop";
            this.graphicPanelTop.Size = new System.Drawing.Size(370, 76);
            this.graphicPanelTop.TabIndex = 0;
            this.graphicPanelTop.Paint += new System.Windows.Forms.PaintEventHandler(this.graphicPanelTop_Paint);
            // 
            // pagePanel
            // 
            this.pagePanel.Location = new System.Drawing.Point(0, 77);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(370, 78);
            this.pagePanel.TabIndex = 1;
            // 
            // labelBottomSeparatorLine
            // 
            this.labelBottomSeparatorLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBottomSeparatorLine.Location = new System.Drawing.Point(0, 157);
            this.labelBottomSeparatorLine.Name = "labelBottomSeparatorLine";
            this.labelBottomSeparatorLine.Size = new System.Drawing.Size(370, 2);
            this.labelBottomSeparatorLine.TabIndex = 2;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(9, 164);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(65, 23);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "Help";
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(80, 164);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(65, 23);
            this.buttonStart.TabIndex = 4;
            this.buttonStart.Text = "<< Start";
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(153, 164);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(65, 23);
            this.buttonBack.TabIndex = 5;
            this.buttonBack.Text = "< Back";
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(226, 164);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(65, 23);
            this.buttonNext.TabIndex = 6;
            this.buttonNext.Text = "Next >";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(299, 164);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // WizardFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 209);
            this.Controls.Add(this.graphicPanelTop);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.labelBottomSeparatorLine);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardFormBase";
            this.graphicPanelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Panel graphicPanelTop;
        protected System.Windows.Forms.Panel pagePanel;
        protected System.Windows.Forms.Label labelBottomSeparatorLine;
        protected System.Windows.Forms.Button buttonHelp;
        protected System.Windows.Forms.Button buttonStart;
        protected System.Windows.Forms.Button buttonBack;
        protected System.Windows.Forms.Button buttonNext;
        protected System.Windows.Forms.Button buttonCancel;
    }
}
