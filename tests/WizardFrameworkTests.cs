/*
 * Checks the wizard chain's Next and Back, how a page's SaveData result blocks finishing, the
 * numbering of taken job names, and Utility's size-unit and version-id conversions. It reuses
 * JobWizardTests' helpers and the shared Ui thread, so it rests on the same engine state.
 */
using System;
using System.Windows.Forms;
using ArchManagerNs;
using Xunit;

namespace Tests
{
	// The rules the jobs rest on: the wizard chain, Utility's size units and version ids, and the
	// de-duplication of a new job's name.
	public class WizardFrameworkTests
	{
		// a final page whose data is wrong
		class FailingPage : WizardPage
		{
			/// <summary>
			/// As a Stop page, this page is treated as final, and its non-null SaveData result is
			/// what keeps the job from being saved.
			/// </summary>
			public FailingPage(WizardFormBase parent) : base(parent, WizardPageType.Stop) { }
			public override string SaveData() { return "wrong"; }
		}

		[Fact]
		public void ChainFollowsGetNextPageBackReturnsAlongThePathAndSaveDataStopsFinish()
		{
			string name = "Chain " + Guid.NewGuid();
			Ui.Run(delegate
			{
				JobWizard w = new JobWizard();
				w.Show();
				Button back = Ui.Find<Button>(w, "buttonBack");
				// Back is disabled on the first page.
				Assert.False(back.Enabled);
				Ui.Find<RadioButton>(w, "radioButton_newJobFromTemplate").Checked = true;
				JobWizardTests.Next(w);
				Assert.IsType<JobWizard_SelectTemplate>(JobWizardTests.Page(w));
				Ui.Click(w, "buttonBack");
				Assert.IsType<JobWizard_Overview>(JobWizardTests.Page(w));
				Ui.Find<RadioButton>(w, "radioButton_newJob").Checked = true;
				JobWizardTests.Next(w);
				Ui.Find<ListView>(w, "listView_storageDevices").Items[JobWizardTests.DeviceId].Selected = true;
				Application.DoEvents();
				JobWizardTests.Next(w);
				Assert.IsType<JobWizard_Folders>(JobWizardTests.Page(w));
				Assert.True(back.Enabled);
				Ui.Click(w, "buttonBack");
				Assert.IsType<JobWizard_StorageDevice>(JobWizardTests.Page(w));
				Ui.Click(w, "buttonBack");
				Assert.IsType<JobWizard_Overview>(JobWizardTests.Page(w));
				Assert.False(back.Enabled);

				JobWizardTests.Next(w);
				JobWizardTests.Next(w);
				JobWizardTests.AddFolder(w, ProgramHost.MakeFolder("a.txt"));
				JobWizardTests.Next(w);
				JobWizardTests.Next(w);
				Ui.Find<RadioButton>(w, "radioButton_runManually").Checked = true;
				JobWizardTests.Next(w);
				Ui.Find<TextBox>(w, "textBox_jobName").Text = name;
				// GoNext puts the failing page on top of the complete page, so the next Next tries
				// to finish with it.
				w.PageChain.GoNext(new FailingPage(w));
				JobWizardTests.Next(w);
				Assert.False(w.WasJobUpdated || w.IsDisposed);
				Assert.Null(JobWizardTests.JobNamed(name));
				// GoBack removes the failing page and returns to the complete page with the name
				// still typed.
				w.PageChain.GoBack();
				JobWizardTests.Next(w);
				Assert.True(w.WasJobUpdated);
			});
			Assert.NotNull(JobWizardTests.JobNamed(name));
		}

		[Fact]
		public void NewJobNamesAreNumberedPastTakenOnes()
		{
			string folder = ProgramHost.MakeFolder("a.txt"), x = "X " + Guid.NewGuid(), report = "Report " + Guid.NewGuid() + " (final)";
			JobWizardTests.AddJob(x + " (1)", folder);
			// A taken name that already ends in " (1)" is numbered on to " (2)", not given a
			// second suffix.
			Assert.Equal(x + " (2)", JobWizardTests.CreateJob(x + " (1)", folder));
			JobWizardTests.AddJob(report, folder);
			// A non-numeric bracket suffix such as " (final)" counts as part of the name, so "
			// (1)" is added after it.
			Assert.Equal(report + " (1)", JobWizardTests.CreateJob(report, folder));
		}

		[Fact]
		public void SizeUnitsSplitAndJoinBack()
		{
			foreach (ulong size in new ulong[] { 0, 1023, 1536, 5UL << 30, 99999UL << 10, 3UL << 40 })
			{
				ulong value = 0;
				int unit = 0;
				Utility.convertFileSize(size, ref value, ref unit);
				// Each of these sizes is a whole number of some unit within 99999, so it must come
				// back exact.
				Assert.Equal(size, Utility.getRawFileSize(value, unit));
			}
			ulong v = 0;
			int u = 0;
			Utility.convertFileSize(5UL << 30, ref v, ref u);
			Assert.Equal(5UL, v);
			// 5 << 30 is 5 × 1024³, so the value is 5 and the unit is index 3, with each unit step
			// being ×1024.
			Assert.Equal(3, u);
			// over 99999 in its exact unit: a larger unit, so the value fits the unit boxes, rounded down
			foreach (ulong size in new ulong[] { 100000, (100000UL << 20) + 7 })
			{
				Utility.convertFileSize(size, ref v, ref u);
				Assert.InRange(v, 1UL, 99999UL);
				ulong back = Utility.getRawFileSize(v, u);
				// The bound allows a loss from rounding down that is less than one of the chosen
				// unit.
				Assert.InRange(size - back, 0UL, Utility.getRawFileSize(1, u) - 1);
			}
		}

		[Fact]
		public void VersionIdsRoundTripThroughTheListedDate()
		{
			DateTime date = new DateTime(2024, 2, 29, 13, 5, 9);
			string id = Utility.DateTimeToVersionId(date);
			// The id is fourteen digits, year through second, with no separators.
			Assert.Equal("20240229130509", id);
			Assert.Equal(date, Utility.versionIdToDateTime(id));
			// the recover pages list versionIdToDateTime(id).ToString() and turn the text back
			Assert.Equal(id, Utility.DateTimeToVersionId(DateTime.Parse(Utility.versionIdToDateTime(id).ToString())));
		}
	}
}
