namespace ArchManagerNs {
    partial class JobWizard_ExcludeAttributes {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_excludeAttributes;
        private System.Windows.Forms.CheckBox checkBox_readOnly;
        private System.Windows.Forms.CheckBox checkBox_hidden;
        private System.Windows.Forms.CheckBox checkBox_system;
        private System.Windows.Forms.CheckBox checkBox_archive;
        private System.Windows.Forms.CheckBox checkBox_temporary;

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.label_excludeAttributes = new System.Windows.Forms.Label();
            this.checkBox_readOnly = new System.Windows.Forms.CheckBox();
            this.checkBox_hidden = new System.Windows.Forms.CheckBox();
            this.checkBox_system = new System.Windows.Forms.CheckBox();
            this.checkBox_archive = new System.Windows.Forms.CheckBox();
            this.checkBox_temporary = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label_excludeAttributes
            // 
            this.label_excludeAttributes.AutoSize = true;
            this.label_excludeAttributes.Location = new System.Drawing.Point(25, 19);
            this.label_excludeAttributes.Name = "label_excludeAttributes";
            this.label_excludeAttributes.Size = new System.Drawing.Size(232, 13);
            this.label_excludeAttributes.TabIndex = 0;
            this.label_excludeAttributes.Text = "Exclude files that have any of these attributes";
            // 
            // checkBox_readOnly
            // 
            this.checkBox_readOnly.AutoSize = true;
            this.checkBox_readOnly.Location = new System.Drawing.Point(28, 45);
            this.checkBox_readOnly.Name = "checkBox_readOnly";
            this.checkBox_readOnly.Size = new System.Drawing.Size(76, 17);
            this.checkBox_readOnly.TabIndex = 1;
            this.checkBox_readOnly.Text = "Read-only";
            this.checkBox_readOnly.UseVisualStyleBackColor = true;
            // 
            // checkBox_hidden
            // 
            this.checkBox_hidden.AutoSize = true;
            this.checkBox_hidden.Location = new System.Drawing.Point(28, 68);
            this.checkBox_hidden.Name = "checkBox_hidden";
            this.checkBox_hidden.Size = new System.Drawing.Size(60, 17);
            this.checkBox_hidden.TabIndex = 2;
            this.checkBox_hidden.Text = "Hidden";
            this.checkBox_hidden.UseVisualStyleBackColor = true;
            // 
            // checkBox_system
            // 
            this.checkBox_system.AutoSize = true;
            this.checkBox_system.Location = new System.Drawing.Point(28, 91);
            this.checkBox_system.Name = "checkBox_system";
            this.checkBox_system.Size = new System.Drawing.Size(60, 17);
            this.checkBox_system.TabIndex = 3;
            this.checkBox_system.Text = "System";
            this.checkBox_system.UseVisualStyleBackColor = true;
            // 
            // checkBox_archive
            // 
            this.checkBox_archive.AutoSize = true;
            this.checkBox_archive.Location = new System.Drawing.Point(28, 114);
            this.checkBox_archive.Name = "checkBox_archive";
            this.checkBox_archive.Size = new System.Drawing.Size(62, 17);
            this.checkBox_archive.TabIndex = 4;
            this.checkBox_archive.Text = "Archive";
            this.checkBox_archive.UseVisualStyleBackColor = true;
            // 
            // checkBox_temporary
            // 
            this.checkBox_temporary.AutoSize = true;
            this.checkBox_temporary.Location = new System.Drawing.Point(28, 137);
            this.checkBox_temporary.Name = "checkBox_temporary";
            this.checkBox_temporary.Size = new System.Drawing.Size(76, 17);
            this.checkBox_temporary.TabIndex = 5;
            this.checkBox_temporary.Text = "Temporary";
            this.checkBox_temporary.UseVisualStyleBackColor = true;
            // 
            // JobWizard_ExcludeAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkBox_temporary);
            this.Controls.Add(this.checkBox_archive);
            this.Controls.Add(this.checkBox_system);
            this.Controls.Add(this.checkBox_hidden);
            this.Controls.Add(this.checkBox_readOnly);
            this.Controls.Add(this.label_excludeAttributes);
            this.Name = "JobWizard_ExcludeAttributes";
            this.Size = new System.Drawing.Size(580, 250);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
