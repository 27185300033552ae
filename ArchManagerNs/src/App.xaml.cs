namespace ArchManagerNs
{
	using System;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows;
	using ArchManagerNs.Properties;
	using ArchManagerNs.Resources;

	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		[DllImport("user32.dll")]
		public static extern Int32 FindWindowEx(
									  Int32 hwndParent,
									  Int32 hwndEnfant,
									  Int32 lpClasse,
									  String lpTitre);
									  
		[DllImport("User32.dll")]
		private static extern IntPtr ShowWindow(Int32 hWnd, Int32 showFlag);
		
		/* ShowWindow function flags */
		public const int SW_MINIMIZE = 6;
		public const int SW_RESTORE = 9;
		public const int SW_FORCEMINIMIZE = 11;

		/// Indicates if the system is shutting down.
		private static bool mbSystemShutdown = false;

		/// Indicates system startup option to start minimized.
		private static bool mbStartMinimized = false;

		/// Uniquely identifies this instance of the application.
		private static Mutex mRunningMutex;

		/// <summary>
		/// Indicates whether the system is shutting down.
		/// </summary>
		public static bool IsSystemShuttingDown
		{
			get
			{
				return mbSystemShutdown;
			}
			set
			{
				mbSystemShutdown = value;
			}
		}

		/// <summary>
		/// Indicates whether the app should start minimized to tray.
		/// </summary>
		public static bool IsStartupMinimized
		{
			get
			{
				return mbStartMinimized;
			}
		}

		/// <summary>
		/// Event that catches the startup of the application and it's parameters.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Application_Startup(object sender, StartupEventArgs e)
		{
			mbStartMinimized = false;
			// The /S switch is matched without regard to case, and any position in the argument
			// list counts.
			for(int i = 0; i != e.Args.Length; i++)
				if(e.Args[i].ToUpper() == "/S")
					mbStartMinimized = true;

			/* Determine uniqueness */
			bool bAlreadyRunning = true;
			try
			{
				bAlreadyRunning = false;
				bool bNewMutex;
				// The Local\ prefix scopes the name to the current user session. The static field
				// keeps the handle open while this copy runs.
				mRunningMutex = new Mutex(false, @"Local\SelnodorArchiveManager_100", out bNewMutex);
				// bAlreadyRunning is true only when the mutex already existed, meaning another
				// copy holds it.
				bAlreadyRunning = !bNewMutex;
			}
			catch (System.Exception)
			{
				// If the mutex cannot be created, this copy opens its own window rather than
				// exiting.
				bAlreadyRunning = false;
			}
			
			if(false == bAlreadyRunning)
			{
				MainWindow mainWindow = new MainWindow();
				mainWindow.WindowState = 
					mbStartMinimized ? System.Windows.WindowState.Minimized : System.Windows.WindowState.Normal;
				mainWindow.Show();
			}
			else
			{
				// The running copy is found only if its window carries exactly this title, taken
				// from settings or the resource fallback.
				string sTitle = Settings.Default.MainDialogTitle;
				if(sTitle.Length == 0)
				{
					sTitle = ProductResources.str_main_window_title_do_not_localize;
				}
				
				// Another instance is already running, so bring it to the top
				int nWindowHandle = FindWindowEx(0, 0, 0, sTitle);
				if(nWindowHandle != 0)
				{
					// With /S the running copy is minimized instead of restored.
					App.ShowWindow(nWindowHandle, mbStartMinimized ? SW_MINIMIZE : SW_RESTORE);
				}
				
				// Exit code 1 marks a launch that handed over to the running copy.
				this.Shutdown(1);
			}
		}

		/// <summary>
		/// Event handler for session ending messages.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Application_SessionEnding(object sender, SessionEndingCancelEventArgs e)
		{
			// Exposed through IsSystemShuttingDown.
			mbSystemShutdown = true;
		}
	}
}
