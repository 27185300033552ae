namespace ArchManagerNs
{
    partial class JobWizard_Overview
    {
       /// <summary> 
       /// Required designer variable.
       /// </summary>
       private System.ComponentModel.IContainer components = null;

       /// <summary> 
       /// Clean up any resources being used.
       /// </summary>
       /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
       protected override void Dispose(bool disposing)
       {
          if (disposing && (components != null))
          {
             components.Dispose();
          }
          base.Dispose(disposing);
       }

       #region Component Designer generated code

       /// <summary> 
       /// Required method for Designer support - do not modify 
       /// the contents of this method with the code editor.
       /// </summary>
       private void InitializeComponent()
       {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobWizard_Overview));
         this.textBox_newJob = new System.Windows.Forms.TextBox();
         this.radioButton_newJob = new System.Windows.Forms.RadioButton();
         this.radioButton_newJobFromTemplate = new System.Windows.Forms.RadioButton();
         this.checkBox_useAdvancedWizard = new System.Windows.Forms.CheckBox();
         this.pictureBox_jobFromScratch = new System.Windows.Forms.PictureBox();
         this.textBox_newJobFromTemplate = new System.Windows.Forms.TextBox();
         this.pictureBox_jobFromTemplate = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_jobFromScratch)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_jobFromTemplate)).BeginInit();
         this.SuspendLayout();
         // 
         // textBox_newJob
         // 
         this.textBox_newJob.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox_newJob.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textBox_newJob.Location = new System.Drawing.Point(158, 71);
         this.textBox_newJob.Multiline = true;
         this.textBox_newJob.Name = "textBox_newJob";
         this.textBox_newJob.ReadOnly = true;
         this.textBox_newJob.Size = new System.Drawing.Size(283, 37);
         this.textBox_newJob.TabIndex = 1;
         this.textBox_newJob.Text = "Define a new job.  Select the storage device, folders, file types, encryption and" +
    " compression levels you want to use";
         // 
         // radioButton_newJob
         // 
         this.radioButton_newJob.AutoSize = true;
         this.radioButton_newJob.Location = new System.Drawing.Point(129, 48);
         this.radioButton_newJob.Name = "radioButton_newJob";
         this.radioButton_newJob.Size = new System.Drawing.Size(166, 17);
         this.radioButton_newJob.TabIndex = 0;
         this.radioButton_newJob.TabStop = true;
         this.radioButton_newJob.Text = "Create a new job from scratch";
         this.radioButton_newJob.UseVisualStyleBackColor = true;
         this.radioButton_newJob.CheckedChanged += new System.EventHandler(this.radioButton_newJob_CheckedChanged);
         // 
         // radioButton_newJobFromTemplate
         // 
         this.radioButton_newJobFromTemplate.AutoSize = true;
         this.radioButton_newJobFromTemplate.Location = new System.Drawing.Point(129, 114);
         this.radioButton_newJobFromTemplate.Name = "radioButton_newJobFromTemplate";
         this.radioButton_newJobFromTemplate.Size = new System.Drawing.Size(260, 17);
         this.radioButton_newJobFromTemplate.TabIndex = 2;
         this.radioButton_newJobFromTemplate.TabStop = true;
         this.radioButton_newJobFromTemplate.Text = "Create a new job from an existing job specification";
         this.radioButton_newJobFromTemplate.UseVisualStyleBackColor = true;
         this.radioButton_newJobFromTemplate.CheckedChanged += new System.EventHandler(this.radioButton_newJobFromTemplate_CheckedChanged);
         // 
         // checkBox_useAdvancedWizard
         // 
         this.checkBox_useAdvancedWizard.AutoSize = true;
         this.checkBox_useAdvancedWizard.Location = new System.Drawing.Point(77, 203);
         this.checkBox_useAdvancedWizard.Name = "checkBox_useAdvancedWizard";
         this.checkBox_useAdvancedWizard.Size = new System.Drawing.Size(267, 17);
         this.checkBox_useAdvancedWizard.TabIndex = 4;
         this.checkBox_useAdvancedWizard.Text = "Use advanced wizard for more features and control";
         this.checkBox_useAdvancedWizard.UseVisualStyleBackColor = true;
         this.checkBox_useAdvancedWizard.CheckedChanged += new System.EventHandler(this.checkBox_useAdvancedWizard_CheckedChanged);
         // 
         // pictureBox_jobFromScratch
         // 
         this.pictureBox_jobFromScratch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_jobFromScratch.Image")));
         this.pictureBox_jobFromScratch.Location = new System.Drawing.Point(77, 48);
         this.pictureBox_jobFromScratch.Name = "pictureBox_jobFromScratch";
         this.pictureBox_jobFromScratch.Size = new System.Drawing.Size(48, 48);
         this.pictureBox_jobFromScratch.TabIndex = 4;
         this.pictureBox_jobFromScratch.TabStop = false;
         // 
         // textBox_newJobFromTemplate
         // 
         this.textBox_newJobFromTemplate.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.textBox_newJobFromTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.textBox_newJobFromTemplate.Location = new System.Drawing.Point(158, 137);
         this.textBox_newJobFromTemplate.Multiline = true;
         this.textBox_newJobFromTemplate.Name = "textBox_newJobFromTemplate";
         this.textBox_newJobFromTemplate.ReadOnly = true;
         this.textBox_newJobFromTemplate.Size = new System.Drawing.Size(283, 49);
         this.textBox_newJobFromTemplate.TabIndex = 3;
         this.textBox_newJobFromTemplate.Text = "Define a new job using an existing job as a template.  This is useful if you want" +
    " to create a job that is similar to an existing job you previously created";
         // 
         // pictureBox_jobFromTemplate
         // 
         this.pictureBox_jobFromTemplate.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_jobFromTemplate.Image")));
         this.pictureBox_jobFromTemplate.Location = new System.Drawing.Point(77, 114);
         this.pictureBox_jobFromTemplate.Name = "pictureBox_jobFromTemplate";
         this.pictureBox_jobFromTemplate.Size = new System.Drawing.Size(46, 50);
         this.pictureBox_jobFromTemplate.TabIndex = 6;
         this.pictureBox_jobFromTemplate.TabStop = false;
         // 
         // JobWizard_Overview
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.pictureBox_jobFromTemplate);
         this.Controls.Add(this.textBox_newJobFromTemplate);
         this.Controls.Add(this.pictureBox_jobFromScratch);
         this.Controls.Add(this.checkBox_useAdvancedWizard);
         this.Controls.Add(this.radioButton_newJobFromTemplate);
         this.Controls.Add(this.radioButton_newJob);
         this.Controls.Add(this.textBox_newJob);
         this.Name = "JobWizard_Overview";
         this.Size = new System.Drawing.Size(580, 250);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_jobFromScratch)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox_jobFromTemplate)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

       }

       #endregion Component Designer generated code

        private System.Windows.Forms.TextBox textBox_newJob;
        private System.Windows.Forms.RadioButton radioButton_newJob;
        private System.Windows.Forms.RadioButton radioButton_newJobFromTemplate;
        private System.Windows.Forms.CheckBox checkBox_useAdvancedWizard;
        private System.Windows.Forms.PictureBox pictureBox_jobFromScratch;
        private System.Windows.Forms.TextBox textBox_newJobFromTemplate;
        private System.Windows.Forms.PictureBox pictureBox_jobFromTemplate;
    }
}
