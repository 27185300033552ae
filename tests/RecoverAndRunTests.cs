using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AMServeLib;
using ArchManagerNs;
using Xunit;

namespace Tests
{
	public class RecoverAndRunTests
	{
		// a job over the folder on the engine's first (local) device, added and run as the main
		// window's Run does; returns once the run has ended
		internal static Job RunNewJob(string folder)
		{
			Job job = new Job();
			job.FriendlyName = "job-" + Guid.NewGuid().ToString("N");
			job.AddFolder(folder);
			job.AttachDeviceWithId(ProgramHost.Instance.AMDevices.GetDeviceAtIndex(0).Id);
			ProgramHost.Instance.AMUser.AddJob(job);
			return Run(job);
		}

		internal static Job Run(Job job)
		{
			// WaitForEvent counts the completed events before RunJob starts, so an event from an
			// earlier run is not taken for this one.
			ProgramHost.WaitForEvent(EventType.ET_JobCompleted, () => ProgramHost.Instance.AMUser.RunJob(job));
			return job;
		}

		// the archive of the job's latest run
		internal static ArchiveData ArchiveOf(Job job)
		{
			User user = ProgramHost.Instance.AMUser;
			// The scan runs backwards so that the newest archive tied to the job wins. It returns
			// null when there is none, as after a cancel.
			for (int i = user.ArchiveCount - 1; i >= 0; i--)
				if (user.GetArchiveAtIndex(i).AssociatedJobId == job.Id)
					return user.GetArchiveAtIndex(i);
			return null;
		}

		// the job's history event of that type, as the main window's history list reads it
		internal static EventNotification FindEvent(Job job, EventType type)
		{
			IAMHost engine = ProgramHost.Instance.AMEngine;
			EventNotification found = new EventNotification();
			long search = engine.OpenHistoryEventSearch();
			// The same EventNotification is refilled on each call. A break leaves it valid on the
			// match, and running out leaves it invalid, which maps to null below.
			for (engine.GetNextHistoryEvent(search, found); found.IsValid; engine.GetNextHistoryEvent(search, found))
				if (found.Type == type && found.ParentJob != null && found.ParentJob.Id == job.Id)
					break;
			// The search handle is closed on both paths.
			engine.CloseHistoryEventSearch(search);
			return found.IsValid ? found : null;
		}

		static List<string> CatalogueFiles(ArchiveData archive)
		{
			List<string> names = new List<string>();
			FileObject file = new FileObject();
			long handle = archive.SearchFirstFileObject("", file);
			// The first search call fills file and returns a handle, and the loop keeps refilling
			// the same object until it comes back invalid.
			for (; file.IsValid; archive.SearchNextFileObject(handle, file))
				names.Add(file.Name);
			// The handle is closed only when the search opened one.
			if (handle != 0)
				archive.CloseFileObject(handle);
			return names;
		}

		[Fact]
		public void RunArchivesTheJobsFilesAndCancelEndsTheRunCancelled()
		{
			string src = ProgramHost.MakeFolder("a.txt", "sub/b.txt");
			Job job = RunNewJob(src);
			Assert.Equal(ActivityState.AS_Completed, job.State);
			ArchiveData archive = ArchiveOf(job);
			Assert.Equal(job.FriendlyName, archive.FriendlyName);
			// Catalogue names use backslashes with one leading backslash. For example, a source of
			// /tmp/am-src-x lists a.txt as \tmp\am-src-x\a.txt.
			string top = "\\" + src.Replace('/', '\\').Trim('\\');
			// Sorting makes the check independent of catalogue order.
			Assert.Equal(new[] { top + "\\a.txt", top + "\\sub\\b.txt" }, CatalogueFiles(archive).OrderBy(n => n));

			// big enough to be still running when cancelled, as the main window's Cancel does
			string big = ProgramHost.MakeFolder(Enumerable.Range(0, 5000).Select(i => "f" + i).ToArray());
			Job bigJob = new Job();
			bigJob.FriendlyName = "big-" + Guid.NewGuid().ToString("N");
			bigJob.AddFolder(big);
			bigJob.AttachDeviceWithId(ProgramHost.Instance.AMDevices.GetDeviceAtIndex(0).Id);
			ProgramHost.Instance.AMUser.AddJob(bigJob);
			// RunJob is called directly, not through WaitForEvent, because the test has to act
			// while the run is still going.
			ProgramHost.Instance.AMUser.RunJob(bigJob);
			IStatus status = null;
			// This polls for up to thirty seconds until an active status appears. If none does,
			// status stays null and the next line throws.
			for (DateTime end = DateTime.Now.AddSeconds(30); status == null && DateTime.Now < end; )
				status = ProgramHost.Instance.AMUser.GetActiveStatus();
			status.GetParentJob().Cancel();
			ProgramHost.WaitFor(() => bigJob.State == ActivityState.AS_Cancelled);
			// A cancelled run leaves no archive, but it does leave a cancelled event.
			Assert.Null(ArchiveOf(bigJob));
			Assert.NotNull(FindEvent(bigJob, EventType.ET_JobCancelled));
		}

		// right-clicks the file row and picks the revision of that version from the page's menu
		static void PickRevision(RecoverWizard wizard, string file, ulong versionId)
		{
			// The first control in pagePanel is taken as the current page.
			Control page = Ui.Find<Panel>(wizard, "pagePanel").Controls[0];
			ListView files = Ui.Find<ListView>(page, "listView_files");
			files.SelectedItems.Clear();
			// The selection is cleared first, so only the one row whose subitem ends with the file
			// name is selected.
			files.Items.Cast<ListViewItem>().Single(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text.EndsWith(file))).Selected = true;
			// The protected OnMouseClick is called through reflection with the right button, as a
			// right-click on the list would.
			typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(files, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0) });
			// The menu is a private field of the page, so it is read through reflection.
			ContextMenuStrip menu = (ContextMenuStrip)page.GetType().GetField("contextMenuStrip_selectRevision", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
			// Items are matched on versionIdToDateTime(id).ToString(), the same text the page
			// lists, so both are formatted with the current culture.
			ToolStripItem item = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == Utility.versionIdToDateTime(versionId.ToString()).ToString());
			// OnItemClicked raises ItemClicked for the item, as a real click on it would.
			typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(item) });
			menu.Close();
		}

		// the filename page searches on a thread of its own; waits for its list to fill
		static void Search(RecoverWizard wizard, string text)
		{
			// Each UI access gets its own Ui.Run, and the polling happens on the test thread, so
			// the UI thread is free between checks for the search to fill the list.
			Ui.Run(() => Ui.Find<TextBox>(wizard, "textBox_fileName").Text = text);
			int count = 0;
			ProgramHost.WaitFor(delegate
			{
				Ui.Run(() => count = Ui.Find<ListView>(wizard, "listView_files").Items.Count);
				return count > 0;
			});
		}

		static void Where(RecoverWizard wizard, string alternate, bool overwrite)
		{
			Ui.Find<TextBox>(wizard, "textBox_alternatePath").Text = alternate;
			Ui.Find<RadioButton>(wizard, "radioButton_alternateLocation").Checked = true;
			Ui.Find<CheckBox>(wizard, "checkBox_overwriteExisting").Checked = overwrite;
			Ui.Click(wizard, "buttonNext");
			Ui.Click(wizard, "buttonNext");
			// The second Next launches the recovery. The file copy itself is awaited by the
			// callers through WaitForEvent.
			Assert.True(wizard.didLaunchRecoverOperation);
		}

		[Fact]
		public void RecoverWizardByFolderAndByFilenameRecoversEachItemAtItsVersion()
		{
			// a.txt and sub/c.txt in both versions, b.txt only in the second
			string src = ProgramHost.MakeFolder("a.txt", "sub/c.txt");
			Job job = RunNewJob(src);
			ulong first = ArchiveOf(job).VersionId;
			// b.txt is written after the first run, so only the second version holds it.
			File.WriteAllText(Path.Combine(src, "b.txt"), "b.txt");
			Run(job);
			ArchiveData archive = ArchiveOf(job);
			ulong second = archive.VersionId;
			// Version ids grow from one run to the next.
			Assert.True(second > first);

			string alt = ProgramHost.MakeFolder();
			// TrimStart keeps src relative, because Path.Combine returns its second argument alone
			// when that argument is rooted, which would drop alt.
			string recovered = Path.Combine(alt, src.TrimStart('/'));
			Directory.CreateDirectory(recovered);
			// The pre-existing a.txt lets the later asserts show that the overwrite flag decides
			// whether it is replaced.
			File.WriteAllText(Path.Combine(recovered, "a.txt"), "keep");

			// by folder: a.txt at the first version and the folder sub; then by file name: b.txt at
			// the second version, which the first version does not hold
			RecoverWizard wizard = null;
			Ui.Run(delegate
			{
				wizard = new RecoverWizard();
				wizard.archiveId = archive.Id;
				wizard.Show();
				Ui.Click(wizard, "buttonNext");
				TreeView tree = Ui.Find<TreeView>(wizard, "treeView_folders");
				TreeNode node = tree.Nodes.Cast<TreeNode>().Single();
				// The tree's one root stands for the first path segment. For example,
				// /tmp/am-src-x splits into tmp and am-src-x, the root is taken as tmp, and the
				// walk expands it down to am-src-x.
				foreach (string name in src.Trim('/').Split('/').Skip(1))
				{
					node.Expand();
					node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
				}
				tree.SelectedNode = node;
				PickRevision(wizard, "a.txt", first);
				node.Expand();
				tree.SelectedNode = node.Nodes.Cast<TreeNode>().Single(n => n.Text == "sub");
				// The sub folder is added as a whole item, alongside a.txt at the first version,
				// making two items to restore.
				Ui.Click(wizard, "button_addFolder");
				Assert.Equal(2, Ui.Find<ListView>(wizard, "listView_itemsToRestore").Items.Count);
				Ui.Click(wizard, "buttonBack");
				Ui.Find<RadioButton>(wizard, "radioButton_byFilename").Checked = true;
				Ui.Click(wizard, "buttonNext");
			});
			// Search runs outside Ui.Run so that the UI thread can fill the result list meanwhile.
			Search(wizard, "b.txt");
			// The recovery-completed count is taken before the UI steps, so the wait ends with
			// this recovery.
			ProgramHost.WaitForEvent(EventType.ET_RecoveryCompleted, () => Ui.Run(delegate
			{
				PickRevision(wizard, "b.txt", second);
				Ui.Click(wizard, "buttonNext");
				Where(wizard, alt, false);
			}));
			Assert.Equal("b.txt", File.ReadAllText(Path.Combine(recovered, "b.txt")));
			Assert.Equal("sub/c.txt", File.ReadAllText(Path.Combine(recovered, "sub", "c.txt")));
			// Overwrite was false, so the a.txt written earlier keeps its text.
			Assert.Equal("keep", File.ReadAllText(Path.Combine(recovered, "a.txt")));

			// by file name, the latest a.txt, overwriting
			Ui.Run(delegate
			{
				wizard = new RecoverWizard();
				wizard.archiveId = archive.Id;
				wizard.Show();
				Ui.Find<RadioButton>(wizard, "radioButton_byFilename").Checked = true;
				Ui.Click(wizard, "buttonNext");
			});
			Search(wizard, "a.txt");
			ProgramHost.WaitForEvent(EventType.ET_RecoveryCompleted, () => Ui.Run(delegate
			{
				// The first search hit is added without PickRevision.
				Ui.Find<ListView>(wizard, "listView_files").Items[0].Selected = true;
				Ui.Click(wizard, "button_AddFile");
				Ui.Click(wizard, "buttonNext");
				Where(wizard, alt, true);
			}));
			// This time overwrite was set, so a.txt is replaced. MakeFolder wrote each file's
			// relative path as its text.
			Assert.Equal("a.txt", File.ReadAllText(Path.Combine(recovered, "a.txt")));
		}

		[Fact]
		public void RecoverWizardByDateRecoversTheTopFoldersAsTheyWereAtThePickedTime()
		{
			string src = ProgramHost.MakeFolder("a.txt", "sub/c.txt");
			Job job = RunNewJob(src);
			ulong first = ArchiveOf(job).VersionId;
			File.WriteAllText(Path.Combine(src, "b.txt"), "b.txt");
			Run(job);
			string alt = ProgramHost.MakeFolder();
			string recovered = Path.Combine(alt, src.TrimStart('/'));
			ProgramHost.WaitForEvent(EventType.ET_RecoveryCompleted, () => Ui.Run(delegate
			{
				RecoverWizard wizard = new RecoverWizard();
				wizard.archiveId = ArchiveOf(job).Id;
				wizard.Show();
				Ui.Find<RadioButton>(wizard, "radioButton_byDate").Checked = true;
				Ui.Click(wizard, "buttonNext");
				ListBox folders = Ui.Find<ListBox>(wizard, "listBox_folders");
				// The date page lists the job's single top folder.
				Assert.Single(folders.Items);
				Ui.Click(wizard, "buttonBack");
				// Going back empties the list, and the next Next fills it again.
				Assert.Empty(folders.Items);
				Ui.Click(wizard, "buttonNext");
				// The picker is set to the first version's time, so b.txt, which only the second
				// version holds, must not be recovered.
				Ui.Find<DateTimePicker>(wizard, "dateTimePicker_date").Value = Utility.versionIdToDateTime(first.ToString());
				Ui.Click(wizard, "buttonNext");
				Where(wizard, alt, false);
			}));
			Assert.Equal("a.txt", File.ReadAllText(Path.Combine(recovered, "a.txt")));
			Assert.Equal("sub/c.txt", File.ReadAllText(Path.Combine(recovered, "sub", "c.txt")));
			Assert.False(File.Exists(Path.Combine(recovered, "b.txt")));
		}
	}
}
