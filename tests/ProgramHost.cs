// Test-side stand-in for the program's main window, which cannot run here: an IAMAccess over the
// engine stand-in, set as Utility.Host, and one UI thread on which the Windows Forms tests run,
// with a way to answer the modal windows they open.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AMServeLib;
using ArchManagerNs;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class ProgramHost : IAMAccess
	{
		public static readonly string DeviceFolder = Path.Combine(Path.GetTempPath(), "am-device-" + Guid.NewGuid().ToString("N"));
		public static readonly ProgramHost Instance;
		readonly AMHost engine;

		static ProgramHost()
		{
			// the engine stand-in reads its device folder once, when it is first used
			Environment.SetEnvironmentVariable("AMSERVELIB_DEVICE_FOLDER", DeviceFolder);
			Instance = new ProgramHost();
			Utility.Host = Instance;
		}

		ProgramHost()
		{
			engine = new AMHost();
		}

		public IAMHost AMEngine { get { return engine; } }
		public User AMUser { get { return engine.GetUser(); } }
		public Devices AMDevices { get { return engine.GetDevices(); } }
		public string TargetDiagnosticPath { get { return Path.GetTempPath(); } }
		public void OpenUrl(string url) { }

		// a new folder holding the given files (relative path -> text)
		public static string MakeFolder(params string[] files)
		{
			string folder = Path.Combine(Path.GetTempPath(), "am-src-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			foreach (string f in files)
			{
				string path = Path.Combine(folder, f);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, f);
			}
			return folder;
		}

		// waits on the test thread (the UI thread stays free) until done holds, and asserts it
		public static void WaitFor(Func<bool> done)
		{
			for (int i = 0; i < 600 && !done(); i++)
				Thread.Sleep(50);
			Xunit.Assert.True(done());
		}

		// starts engine work and waits until the history holds one more event of the type
		public static void WaitForEvent(EventType type, Action start)
		{
			int before = EventCount(type);
			start();
			WaitFor(() => EventCount(type) > before);
		}

		static int EventCount(EventType type)
		{
			IAMHost engine = Instance.AMEngine;
			EventNotification evt = new EventNotification();
			int count = 0;
			long search = engine.OpenHistoryEventSearch();
			for (engine.GetNextHistoryEvent(search, evt); evt.IsValid; engine.GetNextHistoryEvent(search, evt))
				if (evt.Type == type)
					count++;
			engine.CloseHistoryEventSearch(search);
			return count;
		}
	}

	public static class Ui
	{
		static readonly Control invoker;

		static Ui()
		{
			Utility.Host = ProgramHost.Instance;
			ManualResetEvent ready = new ManualResetEvent(false);
			Control c = null;
			Thread t = new Thread(() =>
			{
				c = new Control();
				IntPtr handle = c.Handle;
				ready.Set();
				Application.Run();
			});
			t.SetApartmentState(ApartmentState.STA);
			t.IsBackground = true;
			t.Start();
			ready.WaitOne();
			invoker = c;
		}

		// runs the action on the UI thread and rethrows what it threw
		public static void Run(Action action)
		{
			Exception error = null;
			invoker.Invoke((MethodInvoker)delegate
			{
				try { action(); }
				catch (Exception e) { error = e; }
			});
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		public static void Click(Control parent, string name)
		{
			Find<Button>(parent, name).PerformClick();
			Application.DoEvents();
		}

		// once a form of type T is shown (by a ShowDialog that the test then starts), hands it to
		// the answer; call on the UI thread
		public static void When<T>(Action<T> answer) where T : Form
		{
			WhenShown(f => f is T, f => answer((T)f));
		}

		// answers the next message box with the button of that text, and gives back its message
		public static void WhenMessageBox(string button, Action<string> seen = null)
		{
			WhenShown(f => f.GetType().Name == "MessageBoxForm", delegate(Form box)
			{
				if (seen != null)
					seen((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
				box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			});
		}

		static void WhenShown(Func<Form, bool> match, Action<Form> answer)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
				if (form != null)
				{
					timer.Stop();
					timer.Dispose();
					answer(form);
				}
			};
			timer.Start();
		}
	}
}
