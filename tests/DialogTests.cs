/*
 * Drives the product's WinForms dialogs end to end against the shared ProgramHost instance. Each
 * test sets controls by their designer names, clicks buttons, and then checks both the dialog's
 * state and the User and Devices objects behind it. Dialog work runs inside Ui.Run delegates.
 * Handlers for nested dialogs and message boxes are registered with Ui.When and Ui.WhenMessageBox
 * before the click that raises them, and the shown text is captured into a local so it can be
 * compared with ProductResources strings. Background work is awaited with ProgramHost.WaitFor,
 * polling a condition that is read back through Ui.Run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AMServeLib;
using ArchManagerNs;
using ArchManagerNs.Resources;
using Xunit;

namespace Tests
{
	public class DialogTests
	{
		/// <summary>
		/// Returns a UNC-path device configured through the shared Devices object in a freshly made
		/// folder, with user "user" and password "secret".
		/// </summary>
		internal static Device NewUncDevice()
		{
			return ProgramHost.Instance.AMDevices.ConfigureNewDevice(DeviceObjType.DOT_UncPath, "user", "secret", ProgramHost.MakeFolder(), "", 0, 0);
		}

		/// <summary>
		/// Walks the reattach path of the setup wizard: key page, then archive scan page, then the
		/// finish page.
		/// </summary>
		[Fact]
		public void SetupWizardRefusesAShortKeySetsAVerifiedOneScansAndAsksForTheJobWizard()
		{
			User user = ProgramHost.Instance.AMUser;
			SetupWizard wizard = null;
			string seen = null;
			DateTime clicked = DateTime.MinValue;
			Ui.Run(delegate
			{
				// Clearing the key starts the wizard from an unconfigured user; the later check
				// that a refused key leaves Configured false relies on this.
				user.EncryptionKey = "";
				wizard = new SetupWizard();
				wizard.Show();
				Ui.Find<RadioButton>(wizard, "radioButton_reattachToExistingArchives").Checked = true;
				Ui.Click(wizard, "buttonNext");

				// "short" has five characters, below the eight the wizard demands, so the key is
				// refused with str_key_eight_chars and Next stays disabled.
				Ui.Find<TextBox>(wizard, "textBox_encryptionKey").Text = "short";
				Ui.WhenMessageBox("OK", s => seen = s);
				Ui.Click(wizard, "button_setKey");
				Assert.Equal(ProductResources.str_key_eight_chars, seen);
				Assert.False(user.Configured);
				Assert.False(Ui.Find<Button>(wizard, "buttonNext").Enabled);

				Ui.Find<TextBox>(wizard, "textBox_encryptionKey").Text = "long enough";
				// The verify dialog opened by button_setKey must be answered with the same text
				// before the key is accepted.
				Ui.When<VerifyEncryptionKeyDialog>(delegate(VerifyEncryptionKeyDialog d)
				{
					Ui.Find<TextBox>(d, "textBox_encryptionKey").Text = "long enough";
					Ui.Click(d, "button_verifyEncryptionKey");
				});
				Ui.Click(wizard, "button_setKey");
				Assert.True(user.Configured);
				Ui.Click(wizard, "buttonNext");

				// On the scan page Next stays disabled until a scan has finished.
				Assert.False(Ui.Find<Button>(wizard, "buttonNext").Enabled);
				seen = null;
				Ui.WhenMessageBox("OK", s => seen = s);
				// Taken just before the click, so the elapsed-time check below can show the click
				// returned within one second.
				clicked = DateTime.Now;
				Ui.Click(wizard, "button_scanForArchives");
			});
			// the import runs on the page's worker: the window answers at once, showing the wait cursor
			bool waiting = false;
			ProgramHost.WaitFor(delegate
			{
				Ui.Run(() => waiting = Ui.Find<Button>(wizard, "button_scanForArchives").Parent.Cursor == Cursors.WaitCursor);
				return waiting;
			});
			Assert.True(DateTime.Now - clicked < TimeSpan.FromSeconds(1));
			bool next = false;
			// Next becoming enabled marks the end of the scan started on the page's worker.
			ProgramHost.WaitFor(delegate
			{
				Ui.Run(() => next = Ui.Find<Button>(wizard, "buttonNext").Enabled);
				return next;
			});
			Ui.Run(delegate
			{
				// By the time the scan ends, its result message must have been shown and captured.
				Assert.NotNull(seen);
				Ui.Click(wizard, "buttonNext");
				// Checking this box before the final Next is what makes the closed wizard report
				// AutomaticallyRunJobWizardAfterSetup as true.
				Ui.Find<CheckBox>(wizard, "checkBox_createJobOnExit").Checked = true;
				Ui.Click(wizard, "buttonNext");
				Assert.False(wizard.Visible);
				Assert.True(wizard.AutomaticallyRunJobWizardAfterSetup);
			});
		}

		[Fact]
		public void DeviceSettingsKeepThePruneThresholdRefuseAMissingFolderAndSetTheAccess()
		{
			Device device = NewUncDevice();
			string folder = device.ContainingFolder;
			Ui.Run(delegate
			{
				DeviceSettingsDialog dialog = new DeviceSettingsDialog(device.Id);
				dialog.Show();
				// A value of 5 with the unit at index 2 is stored as 5 << 20, that is 5,242,880
				// bytes.
				Ui.Find<NumericUpDown>(dialog, "numericUpDown_pruneThreshold").Value = 5;
				Ui.Find<ComboBox>(dialog, "comboBox_pruneThresholdUnits").SelectedIndex = 2;
				Ui.Click(dialog, "button_deviceSettingsSave");
				Assert.Equal(5UL << 20, device.PruneStorageThreshold);

				// A fresh dialog must read the stored byte count back as the same value and unit,
				// not as a converted number.
				dialog = new DeviceSettingsDialog(device.Id);
				dialog.Show();
				Assert.Equal(5, Ui.Find<NumericUpDown>(dialog, "numericUpDown_pruneThreshold").Value);
				Assert.Equal(2, Ui.Find<ComboBox>(dialog, "comboBox_pruneThresholdUnits").SelectedIndex);

				// This subfolder of the current container is never created, so the change fails
				// and both the device and the text box keep the old folder.
				string missing = Path.Combine(folder.TrimEnd('\\'), "missing");
				Ui.When<ChangeContainerFolderDialog>(delegate(ChangeContainerFolderDialog d)
				{
					Ui.Find<TextBox>(d, "textBox_newFolder").Text = missing;
					Ui.Click(d, "button_ok");
				});
				string seen = null;
				Ui.WhenMessageBox("OK", s => seen = s);
				Ui.Click(dialog, "button_setContainerFolder");
				Assert.Equal(ProductResources.str_container_folder_change_failed, seen);
				Assert.Equal(folder, device.ContainingFolder);
				Assert.Equal(folder, Ui.Find<TextBox>(dialog, "textBox_containerFolder").Text);

				Ui.When<DeviceAccessDialog>(delegate(DeviceAccessDialog d)
				{
					Ui.Find<TextBox>(d, "textBox_username").Text = "new user";
					Ui.Find<TextBox>(d, "textBox_password").Text = "new secret";
					Ui.Click(d, "button_save");
				});
				// The access dialog writes the new username straight onto the device object.
				Ui.Click(dialog, "button_devicePassword");
				Assert.Equal("new user", device.Username);
				dialog.Close();

				// an id that matches no device leaves no folder to change
				dialog = new DeviceSettingsDialog("no such device");
				dialog.Show();
				// Nothing is asserted here: the test only needs the click to return without
				// throwing.
				Ui.Click(dialog, "button_setContainerFolder");
				dialog.Close();
			});
		}

		[Fact]
		public void DeviceManagerAddsAUncDeviceScansAndDeletesOnlyAnUnusedDevice()
		{
			Devices devices = ProgramHost.Instance.AMDevices;
			string share = ProgramHost.MakeFolder();
			Ui.Run(delegate
			{
				DeviceManagerDialog manager = new DeviceManagerDialog();
				manager.Show();
				ListView list = Ui.Find<ListView>(manager, "listView_devices");
				Ui.When<AddDeviceDialog>(delegate(AddDeviceDialog d)
				{
					// Single throws unless exactly one template is tagged DOT_UncPath.
					Ui.Find<ListView>(d, "listView_deviceTemplates").Items.Cast<ListViewItem>().Single(i => (DeviceObjType)i.Tag == DeviceObjType.DOT_UncPath).Selected = true;
					Ui.Find<TextBox>(d, "textBox_uncPath").Text = share;
					Ui.Find<TextBox>(d, "textBox_username").Text = "share user";
					Ui.Click(d, "button_addDevice");
				});
				Ui.Click(manager, "button_addDevice");
				// The new device is taken to be the last one in the collection.
				Device added = devices.GetDeviceAtIndex(devices.DeviceCount - 1);
				// The stored folder is the share path with a trailing backslash added.
				Assert.Equal(share + "\\", added.ContainingFolder);
				Assert.Equal("share user", added.Username);
				// List items are named by device id, which is what lets list.Items[added.Id]
				// select the row below.
				Assert.Contains(added.Id, list.Items.Cast<ListViewItem>().Select(i => i.Name));

				// Counting before the scan makes the number in the completion message equal to the
				// devices the scan added.
				int before = devices.DeviceCount;
				string seen = null;
				Ui.WhenMessageBox("OK", s => seen = s);
				Ui.Click(manager, "button_scanDevices");
				Assert.Equal(string.Format(ProductResources.str_device_scan_complete, devices.DeviceCount - before), seen);
				Assert.Equal(devices.DeviceCount, list.Items.Count);

				// refused while a job uses it, deleted once it is free
				Job job = new Job();
				job.AttachDeviceWithId(added.Id);
				ProgramHost.Instance.AMUser.AddJob(job);
				list.Items[added.Id].Selected = true;
				Ui.WhenMessageBox("OK", s => seen = s);
				Ui.Click(manager, "button_deleteDevices");
				Assert.Equal(ProductResources.str_unable_to_delete, seen);
				Assert.NotNull(devices.GetDeviceWithId(added.Id));

				ProgramHost.Instance.AMUser.RemoveJob(job);
				list.Items[added.Id].Selected = true;
				Ui.Click(manager, "button_deleteDevices");
				Assert.Null(devices.GetDeviceWithId(added.Id));
				Assert.False(list.Items.ContainsKey(added.Id));
				manager.Close();
			});
		}

		[Fact]
		public void EventViewerShowsTheRunsLogWithItsTagsTranslated()
		{
			// Runs a job over a new folder so that a completed event exists for the viewer to
			// show.
			Job job = RecoverAndRunTests.RunNewJob(ProgramHost.MakeFolder("a.txt"));
			EventViewerDialog viewer = null;
			Ui.Run(delegate
			{
				viewer = new EventViewerDialog();
				viewer.Notification = RecoverAndRunTests.FindEvent(job, EventType.ET_JobCompleted);
				viewer.Show();
			});
			string[] lines = null;
			// The list box fills after Show returns, so the lines are polled until the
			// completed-at line appears.
			ProgramHost.WaitFor(delegate
			{
				Ui.Run(() => lines = Ui.Find<ListBox>(viewer, "listBox_eventInfo").Items.Cast<string>().ToArray());
				return lines.Any(l => l.StartsWith(ProductResources.str_completed_at));
			});
			Ui.Run(() => viewer.Close());
			// No "<%" left anywhere means every tag in the log was replaced by its resource text;
			// each line is a label and a value joined by a tab.
			Assert.DoesNotContain(lines, l => l.Contains("<%"));
			Assert.Contains(ProductResources.str_job_name + "\t" + job.FriendlyName, lines);
			Assert.Contains(ProductResources.str_archive_type + "\t" + ProductResources.str_full, lines);
			Assert.Contains(ProductResources.str_archived + "\t1 " + ProductResources.str_files + ", 5 " + ProductResources.str_bytes, lines);
		}

		[Fact]
		public void RegistrationAndOnlineHostActivationAreRefused()
		{
			User user = ProgramHost.Instance.AMUser;
			Devices devices = ProgramHost.Instance.AMDevices;
			Ui.Run(delegate
			{
				// Registration cannot authenticate, so the login stays open and the user stays an
				// unauthenticated trial.
				LoginDialog login = new LoginDialog(ProgramHost.Instance);
				login.Show();
				Ui.Find<TextBox>(login, "textBox_Email").Text = "someone@example.com";
				Ui.Find<TextBox>(login, "textBox_OrderId").Text = "order-1";
				string seen = null;
				Ui.WhenMessageBox("OK", s => seen = s);
				Ui.Click(login, "button_Register");
				Assert.Equal(ProductResources.str_unable_to_auth, seen);
				Assert.True(login.Visible);
				Assert.True(user.IsTrial);
				Assert.False(user.IsAuthenticated);
				Ui.Click(login, "button_UseTrial");

				int count = devices.DeviceCount;
				ActivateDeviceDialog activate = new ActivateDeviceDialog(ProgramHost.Instance);
				activate.Show();
				Ui.Find<TextBox>(activate, "textBox_urlOrFilename").Text = Path.Combine(ProgramHost.MakeFolder("host.cfg"), "host.cfg");
				Ui.Find<TextBox>(activate, "textBox_username").Text = "host user";
				Ui.Find<TextBox>(activate, "textBox_accessCode").Text = "code";
				Ui.Find<TextBox>(activate, "textBox_newPassword").Text = "secret";
				// Mismatched passwords are refused first; once they match, verification fails and
				// the device count stays unchanged.
				Ui.Find<TextBox>(activate, "textBox_verifyPassword").Text = "other";
				Ui.WhenMessageBox("OK", s => seen = s);
				Ui.Click(activate, "button_VerifyDevice");
				Assert.Equal(ProductResources.str_password_did_not_match, seen);

				Ui.Find<TextBox>(activate, "textBox_verifyPassword").Text = "secret";
				Ui.WhenMessageBox("OK", s => seen = s);
				Ui.Click(activate, "button_VerifyDevice");
				Assert.Equal(ProductResources.str_unable_to_verify_activation, seen);
				Assert.Equal(count, devices.DeviceCount);
				Assert.True(activate.Visible);
				Ui.Click(activate, "button_Cancel");
			});
		}

		[Fact]
		public void PointerDialogRemembersDoNotShowAgain()
		{
			Ui.Run(delegate
			{
				// Each pass uses a fresh dialog, so DoNotShowAgain reflects only the box state at
				// the moment OK is clicked.
				foreach (bool check in new[] { true, false })
				{
					PointerDialog pd = new PointerDialog();
					pd.SetTitle = Utility.ProductShortName;
					pd.SetText = "text";
					pd.Show();
					Ui.Find<CheckBox>(pd, "checkBox_doNotShow").Checked = check;
					Ui.Click(pd, "button_ok");
					Assert.Equal(check, pd.DoNotShowAgain);
				}
			});
		}
	}
}
