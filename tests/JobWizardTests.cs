/*
 * Drives the job wizard page by page on the shared UI thread and then checks the job the engine
 * ends up holding. It also drives the file group editor and the options dialog. ToFolders walks
 * the first two pages, AddFolder stands in for the Browse button, and CreateJob runs the whole
 * path and reads back the name the job was saved under. All tests share one engine through
 * ProgramHost.Instance, so jobs and groups added by one test remain for the next, and each name
 * carries a Guid to keep lookups unambiguous. Form work must go inside Ui.Run, while the engine
 * checks run afterwards on the test thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AMServeLib;
using ArchManagerNs;
using Xunit;

namespace Tests
{
	// The job wizard as the main window's create and edit handlers open it, the file group editor
	// and the options dialog.
	public class JobWizardTests
	{
		// the engine's local device, over ProgramHost.DeviceFolder
		internal static string DeviceId
		{
			get
			{
				Devices devs = ProgramHost.Instance.AMDevices;
				// First throws if no device has that friendly name, so a test using this fails at
				// once instead of working on some other device.
				return Enumerable.Range(0, devs.DeviceCount).Select(i => devs.GetDeviceAtIndex(i)).First(d => d.FriendlyName == ProgramHost.DeviceFolder).Id;
			}
		}

		internal static WizardPage Page(JobWizard w)
		{
			// The tests check this with Assert.IsType to see which page a Next or Back landed on.
			return w.PageChain.GetCurrentPage();
		}

		internal static void Next(JobWizard w)
		{
			// Ui.Click also pumps the message queue, so the page change is handled before the next
			// step reads the form.
			Ui.Click(w, "buttonNext");
		}

		internal static Job JobNamed(string name)
		{
			User user = ProgramHost.Instance.AMUser;
			// SingleOrDefault returns null when no job has the name, which WizardFrameworkTests
			// relies on before finishing, and it throws if two jobs share the name.
			return Enumerable.Range(0, user.JobCount).Select(i => user.GetJobAtIndex(i)).SingleOrDefault(j => j.FriendlyName == name);
		}

		// a job added to the engine directly, on the local device
		internal static Job AddJob(string name, string folder)
		{
			Job job = new Job();
			// The job is fully set up before AddJob hands it to the user. Tests that need another
			// device re-attach it afterwards.
			job.AttachDeviceWithId(DeviceId);
			job.FriendlyName = name;
			job.AddFolder(folder);
			ProgramHost.Instance.AMUser.AddJob(job);
			return job;
		}

		static SpecificationGroup AddGroup(string spec)
		{
			SpecificationGroup g = new SpecificationGroup();
			// The Guid keeps group names distinct, because every test adds to the same user.
			g.FriendlyName = "Group " + Guid.NewGuid();
			g.AddSpecification(spec);
			ProgramHost.Instance.AMUser.AddSpecificationGroup(g);
			return g;
		}

		// on the folders page: what the Browse button does with the folder the user picked
		internal static void AddFolder(JobWizard w, string folder)
		{
			Ui.Find<ListBox>(w, "listBox_folderList").Items.Add(folder);
			// Filling the list by hand skips the Browse handler, so this step enables Next itself.
			// The |= keeps the page's other button flags, and UpdateWizardForm then carries the
			// page's state over to the form's buttons.
			Page(w).ButtonStateNext |= WizardButtonState.Enabled;
			w.UpdateWizardForm(Page(w));
		}

		// a wizard (a new one, shown, if none) walked from scratch over the local device to the
		// folders page
		internal static JobWizard ToFolders(JobWizard w = null)
		{
			// A wizard that is passed in is walked as it is, without a second Show.
			// LimitedWizardSkipsTheExclusionPagesWithoutPremium does this after first touching its
			// checkbox.
			if (w == null)
			{
				w = new JobWizard();
				w.Show();
			}
			Ui.Find<RadioButton>(w, "radioButton_newJob").Checked = true;
			Next(w);
			// The device list is indexed by item key, which here is the device Id. DoEvents lets
			// the selection change be handled before Next reads it.
			Ui.Find<ListView>(w, "listView_storageDevices").Items[DeviceId].Selected = true;
			Application.DoEvents();
			Next(w);
			return w;
		}

		// a job made from scratch with the folder, run manually, named as given; returns its name
		internal static string CreateJob(string name, string folder)
		{
			// This is written inside the UI delegate and read after Ui.Run returns, because Run
			// blocks until the delegate has finished.
			string saved = null;
			Ui.Run(delegate
			{
				JobWizard w = ToFolders();
				AddFolder(w, folder);
				// This Next leaves the options page at its defaults and moves on to the schedule
				// page.
				Next(w);
				Next(w);
				Ui.Find<RadioButton>(w, "radioButton_runManually").Checked = true;
				Next(w);
				Ui.Find<TextBox>(w, "textBox_jobName").Text = name;
				Next(w);
				// Finishing saves the job and closes the wizard, which is why IsDisposed is true
				// here.
				Assert.True(w.WasJobUpdated && w.IsDisposed);
				User user = ProgramHost.Instance.AMUser;
				// The last job is read back instead of being looked up by name, because the saved
				// name can differ from the typed one: typing a taken name N saves "N (1)".
				saved = user.GetJobAtIndex(user.JobCount - 1).FriendlyName;
			});
			return saved;
		}

		[Fact]
		public void CreatesJobFromScratchAndNumbersASecondOfTheSameName()
		{
			string name = "Scratch " + Guid.NewGuid(), folder = ProgramHost.MakeFolder("a.txt");
			// The weekly schedule takes its day from this start value. The asserts below check
			// that only the matching weekday flag is set.
			DateTime start = new DateTime(2031, 1, 8, 21, 30, 0); // a Wednesday
			Ui.Run(delegate
			{
				JobWizard w = ToFolders();
				AddFolder(w, folder);
				Next(w);
				Ui.Find<CheckBox>(w, "checkBox_compress").Checked = true;
				Ui.Find<RadioButton>(w, "radioButton_basicReport").Checked = true;
				Next(w);
				Ui.Find<RadioButton>(w, "radioButton_runOnSchedule").Checked = true;
				Ui.Find<ComboBox>(w, "comboBox_scheduleType").SelectedIndex = 2; // weekly
				Ui.Find<DateTimePicker>(w, "dateTimePicker_weeklyStart").Value = start;
				Next(w);
				Ui.Find<TextBox>(w, "textBox_jobName").Text = name;
				Next(w);
				Assert.True(w.WasJobUpdated);
			});
			Job job = JobNamed(name);
			Assert.Equal(DeviceId, job.Device.Id);
			// The method group maps each index to its folder. The comparison is ordered and
			// expects exactly the one folder.
			Assert.Equal(new[] { folder }, Enumerable.Range(0, job.FolderCount).Select(job.GetFolderAtIndex));
			Assert.True(job[JobAttribute.JA_Compressed]);
			Assert.False(job[JobAttribute.JA_Encrypted]);
			Assert.Equal(StatusReportType.SR_Basic, job.StatusReport);
			Assert.Equal(ScheduleRuleType.SRT_Weekly, job.ScheduleRuleType);
			Assert.Equal(start, job.TriggerDate);
			Assert.True(job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Wednesday));
			Assert.False(job.get_ScheduleDayOfWeek(DayOfWeekType.DOW_Sunday));

			// A second job under the same name is saved with " (1)" appended.
			Assert.Equal(name + " (1)", CreateJob(name, folder));
		}

		[Fact]
		public void CreatesJobFromTemplateWithTheTemplatesSettings()
		{
			string folder = ProgramHost.MakeFolder("a.txt"), name = "From template " + Guid.NewGuid();
			Job template = AddJob("Template " + Guid.NewGuid(), folder);
			Device share = DialogTests.NewUncDevice();
			// The template now points at the share instead of the local device that AddJob gave
			// it, so a copied device shows up as share.Id below.
			template.AttachDeviceWithId(share.Id);
			// picked first, then taken back: its device and proxy must not stay chosen
			Job other = AddJob("Other " + Guid.NewGuid(), folder);
			other.AttachDeviceWithId(DialogTests.NewUncDevice().Id);
			// Because this job has a proxy set, picking it first leads the wizard onto the proxy
			// page asserted below.
			other.ProxyDeviceId = DeviceId;
			template[JobAttribute.JA_Encrypted] = true;
			template.StatusReport = StatusReportType.SR_Detailed;
			template.ScheduleRuleType = ScheduleRuleType.SRT_Daily;
			template.TriggerDate = new DateTime(2031, 3, 4, 5, 6, 0);
			template.AddExcludeFolder("Temp");
			SpecificationGroup group = AddGroup("*.txt");
			template.AddIncludeSpecificationGroup(group);
			Ui.Run(delegate
			{
				JobWizard w = new JobWizard();
				w.Show();
				Ui.Find<RadioButton>(w, "radioButton_newJobFromTemplate").Checked = true;
				Next(w);
				// The job list is indexed by job Id.
				Ui.Find<ListView>(w, "listView_jobs").Items[other.Id].Selected = true;
				Application.DoEvents();
				Next(w);
				Next(w);
				Assert.IsType<JobWizard_ProxyStorageDevice>(Page(w));
				// Two Back steps retrace the path to the template list, where the template is
				// picked in place of the other job.
				Ui.Click(w, "buttonBack");
				Ui.Click(w, "buttonBack");
				Ui.Find<ListView>(w, "listView_jobs").Items[template.Id].Selected = true;
				Application.DoEvents();
				for (int i = 0; i < 6; i++) // template, device, proxy, folders, options, schedule
					Next(w);
				// From the template list, six Next steps reach the complete page.
				Assert.IsType<JobWizard_Complete>(Page(w));
				Ui.Find<TextBox>(w, "textBox_jobName").Text = name;
				Next(w);
			});
			Job job = JobNamed(name);
			// A new job is made as a copy, so its Id differs from the template's.
			Assert.NotEqual(template.Id, job.Id);
			Assert.Equal(share.Id, job.Device.Id);
			// The empty proxy shows that nothing chosen from the other job remained after going
			// back.
			Assert.Equal("", job.ProxyDeviceId);
			Assert.Equal(folder, job.GetFolderAtIndex(0));
			Assert.True(job[JobAttribute.JA_Encrypted]);
			Assert.Equal(StatusReportType.SR_Detailed, job.StatusReport);
			Assert.Equal(ScheduleRuleType.SRT_Daily, job.ScheduleRuleType);
			Assert.Equal(template.TriggerDate, job.TriggerDate);
			Assert.Equal("Temp", job.GetExcludeFolderAtIndex(0));
			// Assert.Same shows that the new job refers to the very group object the template
			// holds.
			Assert.Same(group, job.GetIncludeSpecificationGroupAtIndex(0));
		}

		[Fact]
		public void EditsTheSameJobAndKeepsWhatTheLimitedWizardHides()
		{
			string folder = ProgramHost.MakeFolder("a.txt"), added = ProgramHost.MakeFolder("b.txt"), name = "Edited " + Guid.NewGuid();
			Job job = AddJob("Edit me " + Guid.NewGuid(), folder);
			job.AddExcludeFolder("Cache");
			job.set_ExcludeFolderAttribute(AttributeType.AT_Hidden, true);
			job.set_ExcludeFileAttribute(AttributeType.AT_System, true);
			SpecificationGroup include = AddGroup("*.doc"), exclude = AddGroup("*.tmp");
			job.AddIncludeSpecificationGroup(include);
			job.AddExcludeSpecificationGroup(exclude);
			int jobs = ProgramHost.Instance.AMUser.JobCount;
			Ui.Run(delegate
			{
				JobWizard w = new JobWizard();
				// Setting EditExistingJob before Show makes the wizard open on the storage device
				// page, as asserted next.
				w.EditExistingJob = job;
				w.Show();
				Assert.IsType<JobWizard_StorageDevice>(Page(w));
				Next(w);
				// The added folder goes after the job's existing one, in the order checked below.
				AddFolder(w, added);
				Next(w);
				Ui.Find<CheckBox>(w, "checkBox_compress").Checked = true;
				Next(w);
				// These two Next steps pass the options page and then the schedule page, reaching
				// the name page.
				Next(w);
				Ui.Find<TextBox>(w, "textBox_jobName").Text = name;
				Next(w);
				Assert.True(w.WasJobUpdated && w.IsDisposed);
			});
			// An unchanged count shows that the edit changed the existing job and added none.
			Assert.Equal(jobs, ProgramHost.Instance.AMUser.JobCount);
			Assert.Same(job, JobNamed(name));
			Assert.Equal(new[] { folder, added }, Enumerable.Range(0, job.FolderCount).Select(job.GetFolderAtIndex));
			Assert.True(job[JobAttribute.JA_Compressed]);
			// Exclusions, attributes and file groups are not shown by the limited wizard, yet all
			// of them must survive the edit unchanged.
			Assert.Equal(new[] { "Cache" }, Enumerable.Range(0, job.ExcludeFolderCount).Select(job.GetExcludeFolderAtIndex));
			Assert.True(job.get_ExcludeFolderAttribute(AttributeType.AT_Hidden));
			Assert.True(job.get_ExcludeFileAttribute(AttributeType.AT_System));
			Assert.Equal(1, job.IncludeSpecificationGroupCount);
			Assert.Same(include, job.GetIncludeSpecificationGroupAtIndex(0));
			Assert.Equal(1, job.ExcludeSpecificationGroupCount);
			Assert.Same(exclude, job.GetExcludeSpecificationGroupAtIndex(0));
		}

		[Fact]
		public void LimitedWizardSkipsTheExclusionPagesWithoutPremium()
		{
			// The test needs a host without premium, and this fails it early otherwise.
			Assert.False(Utility.IsPremium);
			Ui.Run(delegate
			{
				JobWizard w = new JobWizard();
				w.Show();
				Assert.True(w.IsLimitedWizard);
				CheckBox advanced = Ui.Find<CheckBox>(w, "checkBox_useAdvancedWizard");
				Assert.False(advanced.Enabled);
				advanced.Checked = true; // were it ticked, the licence still decides
				// The same wizard is passed in, so ToFolders walks it without showing a new one.
				ToFolders(w);
				AddFolder(w, ProgramHost.MakeFolder("a.txt"));
				Next(w);
				// Next from the folders page lands straight on the options page, so no exclusion
				// page was shown in between.
				Assert.IsType<JobWizard_Options>(Page(w));
				// The wizard is closed here because it was never finished.
				w.Close();
			});
		}

		[Fact]
		public void FileGroupEditorCreatesAndEditsGroups()
		{
			string name = "Docs " + Guid.NewGuid();
			User user = ProgramHost.Instance.AMUser;
			Ui.Run(delegate
			{
				EditSpecDialog d = new EditSpecDialog();
				d.Show();
				Ui.Find<TextBox>(d, "textBox_groupName").Text = name;
				foreach (string spec in new[] { "*.doc", "*.txt" })
				{
					Ui.Find<TextBox>(d, "textBox_fileType").Text = spec;
					// Each spec is typed and then added, so the list holds both specs in this
					// order.
					Ui.Click(d, "button_addFileType");
				}
				Ui.Click(d, "button_saveFileGroup");
				Assert.True(d.WasUpdated);
			});
			// Single throws unless exactly one group carries the new name.
			SpecificationGroup g = Enumerable.Range(0, user.SpecificationGroupCount).Select(user.GetSpecificationGroupAtIndex).Single(s => s.FriendlyName == name);
			Assert.Equal(new[] { "*.doc", "*.txt" }, Enumerable.Range(0, g.SpecificationCount).Select(g.GetSpecificationAtIndex));
			int groups = user.SpecificationGroupCount;

			Ui.Run(delegate
			{
				EditSpecDialog d = new EditSpecDialog();
				// SetSpecId must be set before Show so that the dialog loads the existing group.
				d.SetSpecId = g.Id;
				d.Show();
				ListBox types = Ui.Find<ListBox>(d, "listBox_fileTypes");
				Assert.Equal(2, types.Items.Count);
				types.SelectedIndex = 0;
				// Removing the first entry (*.doc) and then adding *.rtf leaves *.txt, *.rtf, as
				// asserted below.
				Ui.Click(d, "button_removeFileType");
				Ui.Find<TextBox>(d, "textBox_fileType").Text = "*.rtf";
				Ui.Click(d, "button_addFileType");
				Ui.Find<TextBox>(d, "textBox_groupName").Text = name + " edited";
				Ui.Click(d, "button_saveFileGroup");
			});
			// An unchanged count shows that saving edited the group in place.
			Assert.Equal(groups, user.SpecificationGroupCount);
			Assert.Equal(name + " edited", g.FriendlyName);
			Assert.Equal(new[] { "*.txt", "*.rtf" }, Enumerable.Range(0, g.SpecificationCount).Select(g.GetSpecificationAtIndex));

			// the name alone
			Ui.Run(delegate
			{
				EditSpecDialog d = new EditSpecDialog();
				d.SetSpecId = g.Id;
				d.Show();
				TextBox box = Ui.Find<TextBox>(d, "textBox_groupName");
				box.Text = name + " renamed";
				box.Modified = true; // as typing leaves it
				Ui.Click(d, "button_saveFileGroup");
				// WasUpdated is set even when only the name changed.
				Assert.True(d.WasUpdated);
			});
			Assert.Equal(name + " renamed", g.FriendlyName);
			// A rename alone leaves the two specs untouched.
			Assert.Equal(2, g.SpecificationCount);
		}

		[Fact]
		public void OptionsDialogPausesAndResumesScheduledEvents()
		{
			IAMHost engine = ProgramHost.Instance.AMEngine;
			// The engine is shared between tests, so the test starts from a known value.
			engine.PauseScheduledEvents = false;
			// The first round ticks pause and the second clears it. Each round opens a fresh
			// dialog and checks that it shows the engine's current value.
			foreach (bool pause in new[] { true, false })
			{
				Ui.Run(delegate
				{
					MoreOptionsDialog d = new MoreOptionsDialog(ProgramHost.Instance);
					d.Show();
					CheckBox box = Ui.Find<CheckBox>(d, "checkBox_pauseScheduledEvents");
					Assert.Equal(!pause, box.Checked);
					Assert.False(d.GlobalSettingsChanged);
					box.Checked = pause;
					// The engine changes as soon as the box is ticked, before the dialog is
					// exited.
					Assert.Equal(pause, engine.PauseScheduledEvents);
					Assert.True(d.GlobalSettingsChanged);
					Ui.Click(d, "button_exit");
				});
			}
		}
	}
}
