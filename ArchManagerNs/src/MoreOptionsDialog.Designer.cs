namespace ArchManagerNs
{
    partial class MoreOptionsDialog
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
            this.checkBox_pauseScheduledEvents = new System.Windows.Forms.CheckBox();
            this.button_deviceManager = new System.Windows.Forms.Button();
            this.button_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_pauseScheduledEvents
            // 
            this.checkBox_pauseScheduledEvents.AutoSize = true;
            this.checkBox_pauseScheduledEvents.Location = new System.Drawing.Point(20, 20);
            this.checkBox_pauseScheduledEvents.Name = "checkBox_pauseScheduledEvents";
            this.checkBox_pauseScheduledEvents.Size = new System.Drawing.Size(140, 17);
            this.checkBox_pauseScheduledEvents.TabIndex = 0;
            this.checkBox_pauseScheduledEvents.Text = "Pause scheduled events";
            this.checkBox_pauseScheduledEvents.UseVisualStyleBackColor = true;
            this.checkBox_pauseScheduledEvents.CheckedChanged += new System.EventHandler(this.checkBox_pauseScheduledEvents_CheckedChanged);
            // 
            // button_deviceManager
            // 
            this.button_deviceManager.Location = new System.Drawing.Point(20, 55);
            this.button_deviceManager.Name = "button_deviceManager";
            this.button_deviceManager.Size = new System.Drawing.Size(120, 23);
            this.button_deviceManager.TabIndex = 1;
            this.button_deviceManager.Text = "Device manager";
            this.button_deviceManager.UseVisualStyleBackColor = true;
            this.button_deviceManager.Click += new System.EventHandler(this.button_deviceManager_Click);
            // 
            // button_exit
            // 
            this.button_exit.Location = new System.Drawing.Point(229, 104);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(75, 23);
            this.button_exit.TabIndex = 2;
            this.button_exit.Text = "Exit";
            this.button_exit.UseVisualStyleBackColor = true;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // MoreOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 139);
            this.Controls.Add(this.button_exit);
            this.Controls.Add(this.button_deviceManager);
            this.Controls.Add(this.checkBox_pauseScheduledEvents);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoreOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.MoreOptionsDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_pauseScheduledEvents;
        private System.Windows.Forms.Button button_deviceManager;
        private System.Windows.Forms.Button button_exit;
    }
}
