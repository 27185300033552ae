namespace ArchManagerNs
{
    partial class JobWizard_Schedule
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        // MEMBER VARIABLE DECLARATIONS
        private System.Windows.Forms.RadioButton radioButton_runManually;
        private System.Windows.Forms.RadioButton radioButton_runOnSchedule;
        private System.Windows.Forms.ComboBox comboBox_scheduleType;
        private System.Windows.Forms.Panel panel_daily;
        private System.Windows.Forms.Label label_dailyStartTime;
        private System.Windows.Forms.Panel panel_selectableDays;
        private System.Windows.Forms.CheckBox checkBox_saturday;
        private System.Windows.Forms.Label label_friday;
        private System.Windows.Forms.CheckBox checkBox_friday;
        private System.Windows.Forms.Label label_thursday;
        private System.Windows.Forms.CheckBox checkBox_thursday;
        private System.Windows.Forms.Label label_wednesday;
        private System.Windows.Forms.CheckBox checkBox_wednesday;
        private System.Windows.Forms.Label label_tuesday;
        private System.Windows.Forms.CheckBox checkBox_tuesday;
        private System.Windows.Forms.Label label_monday;
        private System.Windows.Forms.CheckBox checkBox_monday;
        private System.Windows.Forms.Label label_sunday;
        private System.Windows.Forms.CheckBox checkBox_sunday;
        private System.Windows.Forms.Label label_selectTimeOfDay;
        private System.Windows.Forms.Label label_saturday;
        private System.Windows.Forms.DateTimePicker dateTimePicker_dailyStart;
        private System.Windows.Forms.DateTimePicker dateTimePicker_selectableDayStart;
        private System.Windows.Forms.Panel panel_hourly;
        private System.Windows.Forms.DateTimePicker dateTimePicker_hourlyStart;
        private System.Windows.Forms.Label label_selectMinutes;
        private System.Windows.Forms.Panel panel_weekly;
        private System.Windows.Forms.DateTimePicker dateTimePicker_weeklyStart;
        private System.Windows.Forms.Label label_selectWeekly;
        private System.Windows.Forms.Panel panel_monthly;
        private System.Windows.Forms.DateTimePicker dateTimePicker_monthlyStart;
        private System.Windows.Forms.Label label_selectDayMonth;
        private System.Windows.Forms.Panel panel_onEvent;
        private System.Windows.Forms.CheckBox checkBox_fileSizeChange;
        private System.Windows.Forms.CheckBox checkBox_fileCountChange;
        private System.Windows.Forms.ComboBox comboBox_fileSizeChangeUnits;
        private System.Windows.Forms.PictureBox pictureBox_jobFromScratch;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBox_runNow;
        private System.Windows.Forms.Label label_runHow;
        private System.Windows.Forms.NumericUpDown numericUpDown_fileSize;
        private System.Windows.Forms.NumericUpDown numericUpDown_fileCount;
        private System.Windows.Forms.Label label_fileChangeInfo;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobWizard_Schedule));
            this.radioButton_runManually = new System.Windows.Forms.RadioButton();
            this.radioButton_runOnSchedule = new System.Windows.Forms.RadioButton();
            this.comboBox_scheduleType = new System.Windows.Forms.ComboBox();
            this.panel_daily = new System.Windows.Forms.Panel();
            this.dateTimePicker_dailyStart = new System.Windows.Forms.DateTimePicker();
            this.label_dailyStartTime = new System.Windows.Forms.Label();
            this.panel_monthly = new System.Windows.Forms.Panel();
            this.dateTimePicker_monthlyStart = new System.Windows.Forms.DateTimePicker();
            this.label_selectDayMonth = new System.Windows.Forms.Label();
            this.panel_selectableDays = new System.Windows.Forms.Panel();
            this.dateTimePicker_selectableDayStart = new System.Windows.Forms.DateTimePicker();
            this.label_saturday = new System.Windows.Forms.Label();
            this.checkBox_saturday = new System.Windows.Forms.CheckBox();
            this.label_friday = new System.Windows.Forms.Label();
            this.checkBox_friday = new System.Windows.Forms.CheckBox();
            this.label_thursday = new System.Windows.Forms.Label();
            this.checkBox_thursday = new System.Windows.Forms.CheckBox();
            this.label_wednesday = new System.Windows.Forms.Label();
            this.checkBox_wednesday = new System.Windows.Forms.CheckBox();
            this.label_tuesday = new System.Windows.Forms.Label();
            this.checkBox_tuesday = new System.Windows.Forms.CheckBox();
            this.label_monday = new System.Windows.Forms.Label();
            this.checkBox_monday = new System.Windows.Forms.CheckBox();
            this.label_sunday = new System.Windows.Forms.Label();
            this.checkBox_sunday = new System.Windows.Forms.CheckBox();
            this.label_selectTimeOfDay = new System.Windows.Forms.Label();
            this.panel_hourly = new System.Windows.Forms.Panel();
            this.dateTimePicker_hourlyStart = new System.Windows.Forms.DateTimePicker();
            this.label_selectMinutes = new System.Windows.Forms.Label();
            this.panel_weekly = new System.Windows.Forms.Panel();
            this.dateTimePicker_weeklyStart = new System.Windows.Forms.DateTimePicker();
            this.label_selectWeekly = new System.Windows.Forms.Label();
            this.panel_onEvent = new System.Windows.Forms.Panel();
            this.label_fileChangeInfo = new System.Windows.Forms.Label();
            this.numericUpDown_fileSize = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_fileCount = new System.Windows.Forms.NumericUpDown();
            this.comboBox_fileSizeChangeUnits = new System.Windows.Forms.ComboBox();
            this.checkBox_fileSizeChange = new System.Windows.Forms.CheckBox();
            this.checkBox_fileCountChange = new System.Windows.Forms.CheckBox();
            this.pictureBox_jobFromScratch = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBox_runNow = new System.Windows.Forms.CheckBox();
            this.label_runHow = new System.Windows.Forms.Label();
            this.panel_daily.SuspendLayout();
            this.panel_monthly.SuspendLayout();
            this.panel_selectableDays.SuspendLayout();
            this.panel_hourly.SuspendLayout();
            this.panel_weekly.SuspendLayout();
            this.panel_onEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_fileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_fileCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_jobFromScratch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButton_runManually
            // 
            this.radioButton_runManually.AutoSize = true;
            this.radioButton_runManually.Location = new System.Drawing.Point(71, 46);
            this.radioButton_runManually.Name = "radioButton_runManually";
            this.radioButton_runManually.Size = new System.Drawing.Size(89, 17);
            this.radioButton_runManually.TabIndex = 0;
            this.radioButton_runManually.Text = "Run manually";
            this.radioButton_runManually.UseVisualStyleBackColor = true;
            this.radioButton_runManually.CheckedChanged += new System.EventHandler(this.radioButton_runManually_CheckedChanged);
            // 
            // radioButton_runOnSchedule
            // 
            this.radioButton_runOnSchedule.AutoSize = true;
            this.radioButton_runOnSchedule.Location = new System.Drawing.Point(71, 102);
            this.radioButton_runOnSchedule.Name = "radioButton_runOnSchedule";
            this.radioButton_runOnSchedule.Size = new System.Drawing.Size(96, 17);
            this.radioButton_runOnSchedule.TabIndex = 1;
            this.radioButton_runOnSchedule.Text = "Set a schedule";
            this.radioButton_runOnSchedule.UseVisualStyleBackColor = true;
            this.radioButton_runOnSchedule.CheckedChanged += new System.EventHandler(this.radioButton_runOnSchedule_CheckedChanged);
            // 
            // comboBox_scheduleType
            // 
            this.comboBox_scheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_scheduleType.FormattingEnabled = true;
            this.comboBox_scheduleType.Location = new System.Drawing.Point(91, 125);
            this.comboBox_scheduleType.Name = "comboBox_scheduleType";
            this.comboBox_scheduleType.Size = new System.Drawing.Size(142, 21);
            this.comboBox_scheduleType.TabIndex = 2;
            this.comboBox_scheduleType.SelectedIndexChanged += new System.EventHandler(this.comboBox_scheduleType_SelectedIndexChanged);
            // 
            // panel_daily
            // 
            this.panel_daily.Controls.Add(this.dateTimePicker_dailyStart);
            this.panel_daily.Controls.Add(this.label_dailyStartTime);
            this.panel_daily.Location = new System.Drawing.Point(250, 30);
            this.panel_daily.Name = "panel_daily";
            this.panel_daily.Size = new System.Drawing.Size(196, 36);
            this.panel_daily.TabIndex = 3;
            // 
            // dateTimePicker_dailyStart
            // 
            this.dateTimePicker_dailyStart.CustomFormat = "hh:mm tt";
            this.dateTimePicker_dailyStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_dailyStart.Location = new System.Drawing.Point(91, 7);
            this.dateTimePicker_dailyStart.Name = "dateTimePicker_dailyStart";
            this.dateTimePicker_dailyStart.ShowUpDown = true;
            this.dateTimePicker_dailyStart.Size = new System.Drawing.Size(90, 20);
            this.dateTimePicker_dailyStart.TabIndex = 1;
            // 
            // label_dailyStartTime
            // 
            this.label_dailyStartTime.AutoSize = true;
            this.label_dailyStartTime.Location = new System.Drawing.Point(10, 10);
            this.label_dailyStartTime.Name = "label_dailyStartTime";
            this.label_dailyStartTime.Size = new System.Drawing.Size(75, 13);
            this.label_dailyStartTime.TabIndex = 0;
            this.label_dailyStartTime.Text = "Daily start time";
            // 
            // panel_monthly
            // 
            this.panel_monthly.Controls.Add(this.dateTimePicker_monthlyStart);
            this.panel_monthly.Controls.Add(this.label_selectDayMonth);
            this.panel_monthly.Location = new System.Drawing.Point(250, 30);
            this.panel_monthly.Name = "panel_monthly";
            this.panel_monthly.Size = new System.Drawing.Size(209, 38);
            this.panel_monthly.TabIndex = 6;
            // 
            // dateTimePicker_monthlyStart
            // 
            this.dateTimePicker_monthlyStart.CustomFormat = "dd, hh:mm tt";
            this.dateTimePicker_monthlyStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_monthlyStart.Location = new System.Drawing.Point(86, 7);
            this.dateTimePicker_monthlyStart.Name = "dateTimePicker_monthlyStart";
            this.dateTimePicker_monthlyStart.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker_monthlyStart.TabIndex = 1;
            // 
            // label_selectDayMonth
            // 
            this.label_selectDayMonth.AutoSize = true;
            this.label_selectDayMonth.Location = new System.Drawing.Point(10, 10);
            this.label_selectDayMonth.Name = "label_selectDayMonth";
            this.label_selectDayMonth.Size = new System.Drawing.Size(70, 13);
            this.label_selectDayMonth.TabIndex = 0;
            this.label_selectDayMonth.Text = "Day of month";
            // 
            // panel_selectableDays
            // 
            this.panel_selectableDays.Controls.Add(this.dateTimePicker_selectableDayStart);
            this.panel_selectableDays.Controls.Add(this.label_saturday);
            this.panel_selectableDays.Controls.Add(this.checkBox_saturday);
            this.panel_selectableDays.Controls.Add(this.label_friday);
            this.panel_selectableDays.Controls.Add(this.checkBox_friday);
            this.panel_selectableDays.Controls.Add(this.label_thursday);
            this.panel_selectableDays.Controls.Add(this.checkBox_thursday);
            this.panel_selectableDays.Controls.Add(this.label_wednesday);
            this.panel_selectableDays.Controls.Add(this.checkBox_wednesday);
            this.panel_selectableDays.Controls.Add(this.label_tuesday);
            this.panel_selectableDays.Controls.Add(this.checkBox_tuesday);
            this.panel_selectableDays.Controls.Add(this.label_monday);
            this.panel_selectableDays.Controls.Add(this.checkBox_monday);
            this.panel_selectableDays.Controls.Add(this.label_sunday);
            this.panel_selectableDays.Controls.Add(this.checkBox_sunday);
            this.panel_selectableDays.Controls.Add(this.label_selectTimeOfDay);
            this.panel_selectableDays.Location = new System.Drawing.Point(250, 30);
            this.panel_selectableDays.Name = "panel_selectableDays";
            this.panel_selectableDays.Size = new System.Drawing.Size(289, 90);
            this.panel_selectableDays.TabIndex = 4;
            // 
            // dateTimePicker_selectableDayStart
            // 
            this.dateTimePicker_selectableDayStart.CustomFormat = "hh:mm tt";
            this.dateTimePicker_selectableDayStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_selectableDayStart.Location = new System.Drawing.Point(67, 6);
            this.dateTimePicker_selectableDayStart.Name = "dateTimePicker_selectableDayStart";
            this.dateTimePicker_selectableDayStart.ShowUpDown = true;
            this.dateTimePicker_selectableDayStart.Size = new System.Drawing.Size(122, 20);
            this.dateTimePicker_selectableDayStart.TabIndex = 15;
            // 
            // label_saturday
            // 
            this.label_saturday.AutoSize = true;
            this.label_saturday.Location = new System.Drawing.Point(194, 39);
            this.label_saturday.Name = "label_saturday";
            this.label_saturday.Size = new System.Drawing.Size(23, 13);
            this.label_saturday.TabIndex = 14;
            this.label_saturday.Text = "Sat";
            // 
            // checkBox_saturday
            // 
            this.checkBox_saturday.AutoSize = true;
            this.checkBox_saturday.Location = new System.Drawing.Point(199, 63);
            this.checkBox_saturday.Name = "checkBox_saturday";
            this.checkBox_saturday.Size = new System.Drawing.Size(15, 14);
            this.checkBox_saturday.TabIndex = 13;
            this.checkBox_saturday.UseVisualStyleBackColor = true;
            // 
            // label_friday
            // 
            this.label_friday.AutoSize = true;
            this.label_friday.Location = new System.Drawing.Point(170, 39);
            this.label_friday.Name = "label_friday";
            this.label_friday.Size = new System.Drawing.Size(18, 13);
            this.label_friday.TabIndex = 12;
            this.label_friday.Text = "Fri";
            // 
            // checkBox_friday
            // 
            this.checkBox_friday.AutoSize = true;
            this.checkBox_friday.Location = new System.Drawing.Point(175, 63);
            this.checkBox_friday.Name = "checkBox_friday";
            this.checkBox_friday.Size = new System.Drawing.Size(15, 14);
            this.checkBox_friday.TabIndex = 11;
            this.checkBox_friday.UseVisualStyleBackColor = true;
            // 
            // label_thursday
            // 
            this.label_thursday.AutoSize = true;
            this.label_thursday.Location = new System.Drawing.Point(138, 39);
            this.label_thursday.Name = "label_thursday";
            this.label_thursday.Size = new System.Drawing.Size(26, 13);
            this.label_thursday.TabIndex = 10;
            this.label_thursday.Text = "Thu";
            // 
            // checkBox_thursday
            // 
            this.checkBox_thursday.AutoSize = true;
            this.checkBox_thursday.Location = new System.Drawing.Point(143, 63);
            this.checkBox_thursday.Name = "checkBox_thursday";
            this.checkBox_thursday.Size = new System.Drawing.Size(15, 14);
            this.checkBox_thursday.TabIndex = 9;
            this.checkBox_thursday.UseVisualStyleBackColor = true;
            // 
            // label_wednesday
            // 
            this.label_wednesday.AutoSize = true;
            this.label_wednesday.Location = new System.Drawing.Point(106, 39);
            this.label_wednesday.Name = "label_wednesday";
            this.label_wednesday.Size = new System.Drawing.Size(30, 13);
            this.label_wednesday.TabIndex = 8;
            this.label_wednesday.Text = "Wed";
            // 
            // checkBox_wednesday
            // 
            this.checkBox_wednesday.AutoSize = true;
            this.checkBox_wednesday.Location = new System.Drawing.Point(111, 63);
            this.checkBox_wednesday.Name = "checkBox_wednesday";
            this.checkBox_wednesday.Size = new System.Drawing.Size(15, 14);
            this.checkBox_wednesday.TabIndex = 7;
            this.checkBox_wednesday.UseVisualStyleBackColor = true;
            // 
            // label_tuesday
            // 
            this.label_tuesday.AutoSize = true;
            this.label_tuesday.Location = new System.Drawing.Point(74, 39);
            this.label_tuesday.Name = "label_tuesday";
            this.label_tuesday.Size = new System.Drawing.Size(26, 13);
            this.label_tuesday.TabIndex = 6;
            this.label_tuesday.Text = "Tue";
            // 
            // checkBox_tuesday
            // 
            this.checkBox_tuesday.AutoSize = true;
            this.checkBox_tuesday.Location = new System.Drawing.Point(79, 63);
            this.checkBox_tuesday.Name = "checkBox_tuesday";
            this.checkBox_tuesday.Size = new System.Drawing.Size(15, 14);
            this.checkBox_tuesday.TabIndex = 5;
            this.checkBox_tuesday.UseVisualStyleBackColor = true;
            // 
            // label_monday
            // 
            this.label_monday.AutoSize = true;
            this.label_monday.Location = new System.Drawing.Point(42, 39);
            this.label_monday.Name = "label_monday";
            this.label_monday.Size = new System.Drawing.Size(28, 13);
            this.label_monday.TabIndex = 4;
            this.label_monday.Text = "Mon";
            // 
            // checkBox_monday
            // 
            this.checkBox_monday.AutoSize = true;
            this.checkBox_monday.Location = new System.Drawing.Point(47, 63);
            this.checkBox_monday.Name = "checkBox_monday";
            this.checkBox_monday.Size = new System.Drawing.Size(15, 14);
            this.checkBox_monday.TabIndex = 3;
            this.checkBox_monday.UseVisualStyleBackColor = true;
            // 
            // label_sunday
            // 
            this.label_sunday.AutoSize = true;
            this.label_sunday.Location = new System.Drawing.Point(10, 39);
            this.label_sunday.Name = "label_sunday";
            this.label_sunday.Size = new System.Drawing.Size(26, 13);
            this.label_sunday.TabIndex = 2;
            this.label_sunday.Text = "Sun";
            // 
            // checkBox_sunday
            // 
            this.checkBox_sunday.AutoSize = true;
            this.checkBox_sunday.Location = new System.Drawing.Point(15, 63);
            this.checkBox_sunday.Name = "checkBox_sunday";
            this.checkBox_sunday.Size = new System.Drawing.Size(15, 14);
            this.checkBox_sunday.TabIndex = 1;
            this.checkBox_sunday.UseVisualStyleBackColor = true;
            // 
            // label_selectTimeOfDay
            // 
            this.label_selectTimeOfDay.AutoSize = true;
            this.label_selectTimeOfDay.Location = new System.Drawing.Point(10, 10);
            this.label_selectTimeOfDay.Name = "label_selectTimeOfDay";
            this.label_selectTimeOfDay.Size = new System.Drawing.Size(51, 13);
            this.label_selectTimeOfDay.TabIndex = 0;
            this.label_selectTimeOfDay.Text = "Start time";
            // 
            // panel_hourly
            // 
            this.panel_hourly.Controls.Add(this.dateTimePicker_hourlyStart);
            this.panel_hourly.Controls.Add(this.label_selectMinutes);
            this.panel_hourly.Location = new System.Drawing.Point(250, 30);
            this.panel_hourly.Name = "panel_hourly";
            this.panel_hourly.Size = new System.Drawing.Size(196, 38);
            this.panel_hourly.TabIndex = 5;
            // 
            // dateTimePicker_hourlyStart
            // 
            this.dateTimePicker_hourlyStart.CustomFormat = "mm";
            this.dateTimePicker_hourlyStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_hourlyStart.Location = new System.Drawing.Point(126, 7);
            this.dateTimePicker_hourlyStart.Name = "dateTimePicker_hourlyStart";
            this.dateTimePicker_hourlyStart.ShowUpDown = true;
            this.dateTimePicker_hourlyStart.Size = new System.Drawing.Size(52, 20);
            this.dateTimePicker_hourlyStart.TabIndex = 1;
            // 
            // label_selectMinutes
            // 
            this.label_selectMinutes.AutoSize = true;
            this.label_selectMinutes.Location = new System.Drawing.Point(10, 10);
            this.label_selectMinutes.Name = "label_selectMinutes";
            this.label_selectMinutes.Size = new System.Drawing.Size(110, 13);
            this.label_selectMinutes.TabIndex = 0;
            this.label_selectMinutes.Text = "Minutes after the hour";
            // 
            // panel_weekly
            // 
            this.panel_weekly.Controls.Add(this.dateTimePicker_weeklyStart);
            this.panel_weekly.Controls.Add(this.label_selectWeekly);
            this.panel_weekly.Location = new System.Drawing.Point(250, 30);
            this.panel_weekly.Name = "panel_weekly";
            this.panel_weekly.Size = new System.Drawing.Size(266, 40);
            this.panel_weekly.TabIndex = 5;
            // 
            // dateTimePicker_weeklyStart
            // 
            this.dateTimePicker_weeklyStart.CustomFormat = "dddd hh:mm tt";
            this.dateTimePicker_weeklyStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_weeklyStart.Location = new System.Drawing.Point(104, 7);
            this.dateTimePicker_weeklyStart.Name = "dateTimePicker_weeklyStart";
            this.dateTimePicker_weeklyStart.Size = new System.Drawing.Size(140, 20);
            this.dateTimePicker_weeklyStart.TabIndex = 1;
            // 
            // label_selectWeekly
            // 
            this.label_selectWeekly.AutoSize = true;
            this.label_selectWeekly.Location = new System.Drawing.Point(10, 10);
            this.label_selectWeekly.Name = "label_selectWeekly";
            this.label_selectWeekly.Size = new System.Drawing.Size(88, 13);
            this.label_selectWeekly.TabIndex = 0;
            this.label_selectWeekly.Text = "Weekly start time";
            // 
            // panel_onEvent
            // 
            this.panel_onEvent.Controls.Add(this.label_fileChangeInfo);
            this.panel_onEvent.Controls.Add(this.numericUpDown_fileSize);
            this.panel_onEvent.Controls.Add(this.numericUpDown_fileCount);
            this.panel_onEvent.Controls.Add(this.comboBox_fileSizeChangeUnits);
            this.panel_onEvent.Controls.Add(this.checkBox_fileSizeChange);
            this.panel_onEvent.Controls.Add(this.checkBox_fileCountChange);
            this.panel_onEvent.Location = new System.Drawing.Point(75, 152);
            this.panel_onEvent.Name = "panel_onEvent";
            this.panel_onEvent.Size = new System.Drawing.Size(464, 87);
            this.panel_onEvent.TabIndex = 7;
            // 
            // label_fileChangeInfo
            // 
            this.label_fileChangeInfo.AutoSize = true;
            this.label_fileChangeInfo.Location = new System.Drawing.Point(15, 10);
            this.label_fileChangeInfo.Name = "label_fileChangeInfo";
            this.label_fileChangeInfo.Size = new System.Drawing.Size(351, 13);
            this.label_fileChangeInfo.TabIndex = 12;
            this.label_fileChangeInfo.Text = "Also, the job can scheduled automatically based on real-time file changes";
            // 
            // numericUpDown_fileSize
            // 
            this.numericUpDown_fileSize.Location = new System.Drawing.Point(252, 55);
            this.numericUpDown_fileSize.Maximum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
            this.numericUpDown_fileSize.Name = "numericUpDown_fileSize";
            this.numericUpDown_fileSize.Size = new System.Drawing.Size(68, 20);
            this.numericUpDown_fileSize.TabIndex = 6;
            // 
            // numericUpDown_fileCount
            // 
            this.numericUpDown_fileCount.Location = new System.Drawing.Point(252, 32);
            this.numericUpDown_fileCount.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.numericUpDown_fileCount.Name = "numericUpDown_fileCount";
            this.numericUpDown_fileCount.Size = new System.Drawing.Size(68, 20);
            this.numericUpDown_fileCount.TabIndex = 5;
            // 
            // comboBox_fileSizeChangeUnits
            // 
            this.comboBox_fileSizeChangeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_fileSizeChangeUnits.FormattingEnabled = true;
            this.comboBox_fileSizeChangeUnits.Location = new System.Drawing.Point(326, 54);
            this.comboBox_fileSizeChangeUnits.Name = "comboBox_fileSizeChangeUnits";
            this.comboBox_fileSizeChangeUnits.Size = new System.Drawing.Size(74, 21);
            this.comboBox_fileSizeChangeUnits.TabIndex = 4;
            // 
            // checkBox_fileSizeChange
            // 
            this.checkBox_fileSizeChange.AutoSize = true;
            this.checkBox_fileSizeChange.Location = new System.Drawing.Point(18, 60);
            this.checkBox_fileSizeChange.Name = "checkBox_fileSizeChange";
            this.checkBox_fileSizeChange.Size = new System.Drawing.Size(203, 17);
            this.checkBox_fileSizeChange.TabIndex = 2;
            this.checkBox_fileSizeChange.Text = "File size change equal or greater than";
            this.checkBox_fileSizeChange.UseVisualStyleBackColor = true;
            this.checkBox_fileSizeChange.CheckedChanged += new System.EventHandler(this.checkBox_fileSizeChange_CheckedChanged);
            // 
            // checkBox_fileCountChange
            // 
            this.checkBox_fileCountChange.AutoSize = true;
            this.checkBox_fileCountChange.Location = new System.Drawing.Point(18, 33);
            this.checkBox_fileCountChange.Name = "checkBox_fileCountChange";
            this.checkBox_fileCountChange.Size = new System.Drawing.Size(212, 17);
            this.checkBox_fileCountChange.TabIndex = 0;
            this.checkBox_fileCountChange.Text = "File count change equal or greater than";
            this.checkBox_fileCountChange.UseVisualStyleBackColor = true;
            this.checkBox_fileCountChange.CheckedChanged += new System.EventHandler(this.checkBox_fileCountChange_CheckedChanged);
            // 
            // pictureBox_jobFromScratch
            // 
            this.pictureBox_jobFromScratch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_jobFromScratch.Image")));
            this.pictureBox_jobFromScratch.Location = new System.Drawing.Point(17, 36);
            this.pictureBox_jobFromScratch.Name = "pictureBox_jobFromScratch";
            this.pictureBox_jobFromScratch.Size = new System.Drawing.Size(48, 48);
            this.pictureBox_jobFromScratch.TabIndex = 8;
            this.pictureBox_jobFromScratch.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(17, 98);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // checkBox_runNow
            // 
            this.checkBox_runNow.AutoSize = true;
            this.checkBox_runNow.Location = new System.Drawing.Point(91, 69);
            this.checkBox_runNow.Name = "checkBox_runNow";
            this.checkBox_runNow.Size = new System.Drawing.Size(69, 17);
            this.checkBox_runNow.TabIndex = 10;
            this.checkBox_runNow.Text = "Run now";
            this.checkBox_runNow.UseVisualStyleBackColor = true;
            // 
            // label_runHow
            // 
            this.label_runHow.AutoSize = true;
            this.label_runHow.Location = new System.Drawing.Point(17, 15);
            this.label_runHow.Name = "label_runHow";
            this.label_runHow.Size = new System.Drawing.Size(168, 13);
            this.label_runHow.TabIndex = 11;
            this.label_runHow.Text = "When do you want to run the job?";
            // 
            // JobWizard_Schedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label_runHow);
            this.Controls.Add(this.checkBox_runNow);
            this.Controls.Add(this.panel_monthly);
            this.Controls.Add(this.panel_hourly);
            this.Controls.Add(this.panel_selectableDays);
            this.Controls.Add(this.panel_daily);
            this.Controls.Add(this.panel_onEvent);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox_jobFromScratch);
            this.Controls.Add(this.panel_weekly);
            this.Controls.Add(this.comboBox_scheduleType);
            this.Controls.Add(this.radioButton_runOnSchedule);
            this.Controls.Add(this.radioButton_runManually);
            this.Name = "JobWizard_Schedule";
            this.Size = new System.Drawing.Size(580, 250);
            this.panel_daily.ResumeLayout(false);
            this.panel_daily.PerformLayout();
            this.panel_monthly.ResumeLayout(false);
            this.panel_monthly.PerformLayout();
            this.panel_selectableDays.ResumeLayout(false);
            this.panel_selectableDays.PerformLayout();
            this.panel_hourly.ResumeLayout(false);
            this.panel_hourly.PerformLayout();
            this.panel_weekly.ResumeLayout(false);
            this.panel_weekly.PerformLayout();
            this.panel_onEvent.ResumeLayout(false);
            this.panel_onEvent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_fileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_fileCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_jobFromScratch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
