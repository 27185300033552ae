/*
 * Runs one step of a job wizard: it loads a Job's schedule and file-change triggers into the
 * page's controls, lets the user choose manual or scheduled running, and writes the choices back
 * to the Job. setDefaultsForJob fills the page from a job and setJobFromSettings copies the page
 * back, and both depend on the schedule combo box positions matching the private scheduleIndexes
 * enum. enableScheduleControls hides and shows the schedule panels, and the radio button and combo
 * box handlers all route through it. The combo box items are only added by InitPage, so the
 * transfer methods need a page built through a constructor that calls it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AMServeLib;

namespace ArchManagerNs
{
    public partial class JobWizard_Schedule : WizardPage
    {
        /// <summary>
        /// Fills the page from an existing job; the visible panel ends up matching the job's rule
        /// type, and file triggers of zero leave their checkboxes clear.
        /// </summary>
        public void setDefaultsForJob(Job job)
        {
            // Starts with every panel hidden; setting the radio buttons and combo box below raises
            // their handlers, which show the right controls again.
            enableScheduleControls(false);
            if (job.ScheduleRuleType == ScheduleRuleType.SRT_None)
            {
                radioButton_runManually.Checked = true;
                checkBox_runNow.Checked = false;
            }
            else
            {
                // Checking this radio unchecks runManually, so both CheckedChanged handlers run;
                // the SelectedIndex assignments below raise SelectedIndexChanged only when the
                // index actually changes, which is why each case also calls Show on its panel.
                radioButton_runOnSchedule.Checked = true;
                switch (job.ScheduleRuleType)
                {
                    case ScheduleRuleType.SRT_Hourly:
                        comboBox_scheduleType.SelectedIndex = (int)scheduleIndexes.hourly;
                        // The hourly picker displays only minutes, but the job's full TriggerDate
                        // is kept in its Value.
                        dateTimePicker_hourlyStart.Value = job.TriggerDate;
                        panel_hourly.Show();
                        break;
                    
                    case ScheduleRuleType.SRT_Daily:
                        comboBox_scheduleType.SelectedIndex = (int)scheduleIndexes.daily;
                        dateTimePicker_dailyStart.Value = job.TriggerDate;
                        panel_daily.Show();
                        break;
                    
                    case ScheduleRuleType.SRT_Weekly:
                        comboBox_scheduleType.SelectedIndex = (int)scheduleIndexes.weekly;
                        dateTimePicker_weeklyStart.Value = job.TriggerDate;
                        panel_weekly.Show();
                        break;
                    
                    case ScheduleRuleType.SRT_Monthly:
                        comboBox_scheduleType.SelectedIndex = (int)scheduleIndexes.monthly;
                        dateTimePicker_monthlyStart.Value = job.TriggerDate;
                        panel_monthly.Show();
                        break;

                    case ScheduleRuleType.SRT_SelectableDays:
                        comboBox_scheduleType.SelectedIndex = (int)scheduleIndexes.custom_day;
                        dateTimePicker_selectableDayStart.Value = job.TriggerDate;
                        // Day flags are read back only for the selectable-days rule; the other
                        // rule types leave the seven checkboxes as they were.
                        checkBox_sunday.Checked = job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Sunday);
                        checkBox_monday.Checked = job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Monday);
                        checkBox_tuesday.Checked = job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Tuesday);
                        checkBox_wednesday.Checked = job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Wednesday);
                        checkBox_thursday.Checked = job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Thursday);
                        checkBox_friday.Checked = job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Friday);
                        checkBox_saturday.Checked = job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Saturday);
                        panel_selectableDays.Show();
                        break;
                }
            }
            
            // file change trigger event
            ulong lFileSize = job.TriggerFileSize;
            // A stored size of zero means no size trigger, so the else branch clears and disables
            // the size editors.
            if (lFileSize > 0)
            {
                ulong fileSizeValue = 0;
                int lFileSizeUnitIndex = 0;
                // convertFileSize returns, through its ref parameters, a display value and a
                // unit-list position; getRawFileSize in setJobFromSettings takes the same pair
                // back to a raw size.
                Utility.convertFileSize(lFileSize, ref fileSizeValue, ref lFileSizeUnitIndex);
                checkBox_fileSizeChange.Checked = true;
                // The value must lie within the NumericUpDown's Minimum and Maximum, otherwise
                // this assignment throws ArgumentOutOfRangeException.
                numericUpDown_fileSize.Value = fileSizeValue;
                comboBox_fileSizeChangeUnits.SelectedIndex = lFileSizeUnitIndex;
                comboBox_fileSizeChangeUnits.Enabled = true;
                numericUpDown_fileSize.Enabled = true;
            }
            else
            {
                checkBox_fileSizeChange.Checked = false;
                numericUpDown_fileSize.Value = 0;
                comboBox_fileSizeChangeUnits.SelectedIndex = 0; // default to bytes
                comboBox_fileSizeChangeUnits.Enabled = false;
                numericUpDown_fileSize.Enabled = false;
            }
            ulong lFileCount = job.TriggerFileCount;
            // Zero also means no count trigger; for example, a TriggerFileCount of 5 checks the
            // box, shows 5 and enables the up-down.
            bool boolFileCount = (lFileCount != 0) ? true : false;
            numericUpDown_fileCount.Value = lFileCount;
            checkBox_fileCountChange.Checked = boolFileCount;
            numericUpDown_fileCount.Enabled = boolFileCount;

            // Processes pending window messages so the visibility changes above are painted before
            // the caller continues.
            Application.DoEvents();
        }

        /// <summary>
        /// Copies the page back into the job; in manual mode only the rule type and date are
        /// written.
        /// </summary>
        public void setJobFromSettings(ref Job job)
        {
            // Any exception is swallowed by the catch below, so the job keeps whatever fields were
            // assigned before the failure and the caller gets no signal.
            try
            {
                if (radioButton_runManually.Checked)
                {
                    // The day flags and file triggers are left untouched here, and TriggerDate
                    // becomes DateTime's default value.
                    job.ScheduleRuleType = ScheduleRuleType.SRT_None;
                    job.TriggerDate = new DateTime();
                }
                else
                {
                    // Both properties read the controls through Invoke, so they give the same
                    // result whichever thread calls them.
                    job.ScheduleRuleType = GetScheduledRuleType;
                    job.TriggerDate = GetScheduledDate;

                    // For weekly and monthly rules the day flags come from the picked date, so
                    // exactly one flag is set; a date falling on a Wednesday gives DayOfWeek 3 and
                    // only DOW_Wednesday becomes true.
                    if (job.ScheduleRuleType == ScheduleRuleType.SRT_Weekly || job.ScheduleRuleType == ScheduleRuleType.SRT_Monthly)
                    {
                        int lDayOfWeek = (int)job.TriggerDate.DayOfWeek; // Sunday is 0
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Sunday, lDayOfWeek == 0);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Monday, lDayOfWeek == 1);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Tuesday, lDayOfWeek == 2);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Wednesday, lDayOfWeek == 3);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Thursday, lDayOfWeek == 4);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Friday, lDayOfWeek == 5);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Saturday, lDayOfWeek == 6);
                    }
                    else
                    {
                        // Hourly, daily and selectable-days rules copy the checkboxes, including
                        // when they sit on a hidden panel.
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Sunday, checkBox_sunday.Checked);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Monday, checkBox_monday.Checked);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Tuesday, checkBox_tuesday.Checked);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Wednesday, checkBox_wednesday.Checked);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Thursday, checkBox_thursday.Checked);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Friday, checkBox_friday.Checked);
                        job.set_ScheduleDayOfWeek(DayOfWeekType.DOW_Saturday, checkBox_saturday.Checked);
                    }
                    // file change trigger event
                    job.TriggerFileSize = checkBox_fileSizeChange.Checked ? Utility.getRawFileSize((ulong)numericUpDown_fileSize.Value, comboBox_fileSizeChangeUnits.SelectedIndex) : 0;
                    // An unchecked box stores zero, the same value setDefaultsForJob reads as no
                    // trigger; the decimal in the up-down is cast to ulong.
                    job.TriggerFileCount = checkBox_fileCountChange.Checked ? (ulong)numericUpDown_fileCount.Value : 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the checkbox even when it is hidden because scheduled mode is selected.
        /// </summary>
        public bool IsRunnableNow
        {
            get
            {
                if (!checkBox_runNow.Checked)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Invoke runs the lambda on the control's thread and blocks until it finishes, so the
        /// local is assigned before it is returned; an index of -1 or one outside the enum leaves
        /// SRT_None.
        /// </summary>
        public ScheduleRuleType GetScheduledRuleType
        {
            get
            {
                ScheduleRuleType mScheduledRuleType = ScheduleRuleType.SRT_None;
                this.Invoke(new ThreadStart(() =>
                {
                    switch ((scheduleIndexes)comboBox_scheduleType.SelectedIndex)
                    {
                        case scheduleIndexes.hourly:
                            mScheduledRuleType = ScheduleRuleType.SRT_Hourly;
                            break;
                        case scheduleIndexes.daily:
                            mScheduledRuleType = ScheduleRuleType.SRT_Daily;
                            break;
                        case scheduleIndexes.weekly:
                            mScheduledRuleType = ScheduleRuleType.SRT_Weekly;
                            break;
                        case scheduleIndexes.monthly:
                            mScheduledRuleType = ScheduleRuleType.SRT_Monthly;
                            break;
                        case scheduleIndexes.custom_day:
                            mScheduledRuleType = ScheduleRuleType.SRT_SelectableDays;
                            break;
                    }
                }));
                return mScheduledRuleType;
            }
        }

        /// <summary>
        /// Uses the same Invoke pattern as GetScheduledRuleType; with no matching index the result
        /// is DateTime's default value.
        /// </summary>
        public DateTime GetScheduledDate
        {
            get
            {
                DateTime mScheduledDate = new DateTime();
                this.Invoke(new ThreadStart(() =>
                {
                    switch ((scheduleIndexes)comboBox_scheduleType.SelectedIndex)
                    {
                        case scheduleIndexes.hourly:
                            mScheduledDate = dateTimePicker_hourlyStart.Value;
                            break;
                        case scheduleIndexes.daily:
                            mScheduledDate = dateTimePicker_dailyStart.Value;
                            break;
                        case scheduleIndexes.weekly:
                            mScheduledDate = dateTimePicker_weeklyStart.Value;
                            break;
                        case scheduleIndexes.monthly:
                            mScheduledDate = dateTimePicker_monthlyStart.Value;
                            break;
                        case scheduleIndexes.custom_day:
                            mScheduledDate = dateTimePicker_selectableDayStart.Value;
                            break;
                    }
                }));
                return mScheduledDate;
            }
        }

        /// <summary>
        /// Only builds the controls, so the combo boxes stay empty and the designer text stays in
        /// place.
        /// </summary>
        public JobWizard_Schedule()
        {
            InitializeComponent();
        }

        public JobWizard_Schedule(WizardFormBase parent) : base(parent)
        {
            InitPage();
        }

        public JobWizard_Schedule(WizardFormBase parent, WizardPageType pageType) : base(parent, pageType)
        {
            InitPage();
        }

        /// <summary>
        /// Sets the wizard button states, builds the controls, replaces their text with resource
        /// strings and fills both combo boxes.
        /// </summary>
        public void InitPage()
        {
            // Next stays disabled until one of the radio buttons raises CheckedChanged, whose
            // handlers enable it.
            ButtonStateNext &= ~(WizardButtonState.Enabled);
            ButtonStateCancel |= WizardButtonState.Enabled;

            // Must run before any line below that touches a control, since it creates them.
            InitializeComponent();
            Size = Size;

            Title = ArchManagerNs.Resources.ProductResources.str_job_creation_wizard;
            Subtitle = ArchManagerNs.Resources.ProductResources.str_schedule_a_job;

            ParentWizardForm.DiscoverPagePanelSize(Size);
            
            // These resource strings replace the fixed English text assigned in
            // InitializeComponent.
            label_runHow.Text = ArchManagerNs.Resources.ProductResources.str_how_to_run;
            radioButton_runManually.Text = ArchManagerNs.Resources.ProductResources.str_run_manually;
            checkBox_runNow.Text = ArchManagerNs.Resources.ProductResources.str_run_now;
            radioButton_runOnSchedule.Text = ArchManagerNs.Resources.ProductResources.str_run_on_schedule;
            label_fileChangeInfo.Text = ArchManagerNs.Resources.ProductResources.str_schedule_on_file_change;
            checkBox_fileCountChange.Text = ArchManagerNs.Resources.ProductResources.str_file_count_greater_than;
            checkBox_fileSizeChange.Text = ArchManagerNs.Resources.ProductResources.str_file_size_greater_than;
            label_dailyStartTime.Text = ArchManagerNs.Resources.ProductResources.str_daily_start_time;
            label_selectTimeOfDay.Text = ArchManagerNs.Resources.ProductResources.str_time_of_day;
            label_sunday.Text = ArchManagerNs.Resources.ProductResources.str_sun;
            label_monday.Text = ArchManagerNs.Resources.ProductResources.str_mon;
            label_tuesday.Text = ArchManagerNs.Resources.ProductResources.str_tue;
            label_wednesday.Text = ArchManagerNs.Resources.ProductResources.str_wed;
            label_thursday.Text = ArchManagerNs.Resources.ProductResources.str_thu;
            label_friday.Text = ArchManagerNs.Resources.ProductResources.str_fri;
            label_saturday.Text = ArchManagerNs.Resources.ProductResources.str_sat;
            label_selectDayMonth.Text = ArchManagerNs.Resources.ProductResources.str_day_of_month;
            label_selectWeekly.Text = ArchManagerNs.Resources.ProductResources.str_weekly_start_time;
            label_selectMinutes.Text = ArchManagerNs.Resources.ProductResources.str_minutes_after_hour;
            
            // init values
            radioButton_runManually.Checked = false;
            // Neither mode is preselected, so the user has to choose one before Next is enabled.
            radioButton_runOnSchedule.Checked = false;
            checkBox_runNow.Checked = false;
            numericUpDown_fileCount.Enabled = false;
            numericUpDown_fileSize.Enabled = false;
            comboBox_fileSizeChangeUnits.Enabled = false;
            // The order of these five items must follow scheduleIndexes, because positions are
            // cast straight to that enum.
            comboBox_scheduleType.Items.Add(ArchManagerNs.Resources.ProductResources.str_hourly);
            comboBox_scheduleType.Items.Add(ArchManagerNs.Resources.ProductResources.str_daily);
            comboBox_scheduleType.Items.Add(ArchManagerNs.Resources.ProductResources.str_weekly);
            comboBox_scheduleType.Items.Add(ArchManagerNs.Resources.ProductResources.str_monthly);
            comboBox_scheduleType.Items.Add(ArchManagerNs.Resources.ProductResources.str_custom_day);
            // This raises SelectedIndexChanged, which calls enableScheduleControls(true) and shows
            // the daily panel; the call at the end of this method hides it again.
            comboBox_scheduleType.SelectedIndex = (int)scheduleIndexes.daily;
            // The unit position, starting at 0 for bytes, is what gets passed to Utility, so this
            // order is part of that exchange.
            comboBox_fileSizeChangeUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_bytes);
            comboBox_fileSizeChangeUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_kb);
            comboBox_fileSizeChangeUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_mb);
            comboBox_fileSizeChangeUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_gb);
            comboBox_fileSizeChangeUnits.Items.Add(ArchManagerNs.Resources.ProductResources.str_tb);
            comboBox_fileSizeChangeUnits.SelectedIndex = 0; // default to bytes
            // Leaves the page with only the radio buttons and labels visible until a mode is
            // chosen.
            enableScheduleControls(false);
        }

        /// <summary>
        /// Maps positions in comboBox_scheduleType to schedule kinds, from 0 for hourly through 4
        /// for custom_day.
        /// </summary>
        private enum scheduleIndexes
        {
            hourly = 0,
            daily,
            weekly,
            monthly,
            custom_day
        }

        /// <summary>
        /// Runs on both checking and unchecking, and enables Next in either case.
        /// </summary>
        private void radioButton_runManually_CheckedChanged(object sender, EventArgs e)
        {
            ButtonStateNext |= WizardButtonState.Enabled;
            ParentWizardForm.UpdateWizardForm(this);
            enableScheduleControls(false);
        }

        private void radioButton_runOnSchedule_CheckedChanged(object sender, EventArgs e)
        {
            ButtonStateNext |= WizardButtonState.Enabled;
            ParentWizardForm.UpdateWizardForm(this);
            enableScheduleControls(true);
        }

        /// <summary>
        /// The five schedule panels share one position on the page, so each branch hides all of
        /// them before showing at most one.
        /// </summary>
        private void enableScheduleControls(bool bEnabled)
        {
            if (!bEnabled)
            {
                panel_daily.Hide();
                panel_hourly.Hide();
                panel_weekly.Hide();
                panel_monthly.Hide();
                panel_selectableDays.Hide();
                panel_onEvent.Hide();
                comboBox_scheduleType.Hide();
                // Run now is offered only in manual mode; with neither radio checked it stays
                // hidden.
                if (radioButton_runManually.Checked == true)
                {
                    checkBox_runNow.Show();
                }
                else
                {
                    checkBox_runNow.Hide();
                }
            }
            else
            {
                panel_daily.Hide();
                panel_hourly.Hide();
                panel_weekly.Hide();
                panel_monthly.Hide();
                panel_selectableDays.Hide();
                panel_onEvent.Show();
                comboBox_scheduleType.Show();
                checkBox_runNow.Hide();
                // An index of -1 or one outside the enum matches no case and leaves every schedule
                // panel hidden.
                switch ((scheduleIndexes)comboBox_scheduleType.SelectedIndex)
                {
                    case scheduleIndexes.hourly:
                        panel_hourly.Show();
                        break;
                    case scheduleIndexes.daily:
                        panel_daily.Show();
                        break;
                    case scheduleIndexes.weekly:
                        panel_weekly.Show();
                        break;
                    case scheduleIndexes.monthly:
                        panel_monthly.Show();
                        break;
                    case scheduleIndexes.custom_day:
                        panel_selectableDays.Show();
                        break;
                }
                // Lets the newly shown panel paint before control returns to the caller.
                Application.DoEvents();
            }
            // Requires the parent wizard to be a JobWizard, since the as cast yields null
            // otherwise; a limited wizard never shows the file-change triggers, in either branch.
            if ((ParentWizardForm as JobWizard).IsLimitedWizard)
            {
                panel_onEvent.Hide();
            }
        }

        /// <summary>
        /// Reshows the panel for the new schedule type, and also runs when setDefaultsForJob or
        /// InitPage sets SelectedIndex.
        /// </summary>
        private void comboBox_scheduleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableScheduleControls(true);
        }

        /// <summary>
        /// The value is kept while the box is unchecked, but setJobFromSettings then saves zero
        /// instead.
        /// </summary>
        private void checkBox_fileCountChange_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_fileCount.Enabled = checkBox_fileCountChange.Checked;
        }

        /// <summary>
        /// The size value and its unit are enabled together, since getRawFileSize needs both.
        /// </summary>
        private void checkBox_fileSizeChange_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_fileSize.Enabled = checkBox_fileSizeChange.Checked;
            comboBox_fileSizeChangeUnits.Enabled = checkBox_fileSizeChange.Checked;
        }
    }
}
