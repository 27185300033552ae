/*
 * Main window of a WPF tray application that works with an AMHost engine: it lists jobs, archives,
 * history and upcoming events, shows progress and a storage pie, and lets the user run, edit,
 * delete, estimate and cancel jobs and recover or delete archives. A System.Timers.Timer drives
 * polling. OnTimedEvent runs on a pool thread and calls refresh methods that do their UI work
 * through Dispatcher.Invoke, then re-arms the timer with an interval chosen from the window mode
 * and whether work is active. Minimizing switches to tray mode: the window leaves the taskbar, a
 * NotifyIcon appears, and polling only watches for new activity so it can show a balloon.
 * Restoring the window switches back to full refreshes. The job, archive and history lists grow
 * incrementally, using static per-type id sets to skip rows already shown, and are rebuilt from
 * scratch when a row must change or disappear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;

using AMServeLib;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using System.Resources;
using ArchManagerNs.Resources;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml;

namespace ArchManagerNs
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window, IAMAccess, IWin32Window
  {
    #region members

    /// <summary>
    /// Row model for the jobs list view. DoesGuidMatch and IsEqualTo compare only the Guid string,
    /// so two rows for the same job match even if their other fields differ.
    /// </summary>
    public class JobDataObject
    {
      public string Name { get; set; }
      public string Type { get; set; }
      public string Device { get; set; }
      public string Status { get; set; }
      public string Guid { get; set; }

      public bool DoesGuidMatch(string guid)
      {
        return (guid == this.Guid) ? true : false;
      }
      public bool IsEqualTo(JobDataObject jd)
      {
        return (this.Guid == jd.Guid) ? true : false;
      }

      /// <summary>
      /// Ids of the jobs currently in mJobCollection, used as a set (the bool value is always true)
      /// so an incremental refreshJobList can skip jobs already shown. It is static, so every
      /// MainWindow instance shares it, and it must be cleared and updated in step with the
      /// collection.
      /// </summary>
      public static SortedList<string, bool> GuidList = new SortedList<string, bool>();
    }

    /// <summary>
    /// Row model for the archives list. Size holds text already formatted by Utility.FormatSize,
    /// not a byte count.
    /// </summary>
    public class ArchiveDataObject
    {
      public string Name { get; set; }
      public DateTime Date { get; set; }
      public string Size { get; set; }
      public string Type { get; set; }
      public string Device { get; set; }
      public string Guid { get; set; }

      public bool DoesGuidMatch(string guid)
      {
        return (guid == this.Guid) ? true : false;
      }
      public bool IsEqualTo(ArchiveDataObject ad)
      {
        return (this.Guid == ad.Guid) ? true : false;
      }

      /// <summary>
      /// Id set mirroring mArchiveCollection. refreshArchiveList fills and clears it the same way
      /// refreshJobList handles JobDataObject.GuidList.
      /// </summary>
      public static SortedList<string, bool> GuidList = new SortedList<string, bool>();

    }

    /// <summary>
    /// Row model for the history list. Its Guid is the engine's history event id, and the same id
    /// is passed back to the engine to clear the event.
    /// </summary>
    public class HistoryDataObject
    {
      public string Description { get; set; }
      public string Type { get; set; }
      public DateTime Date { get; set; }
      public string Guid { get; set; }

      public bool DoesGuidMatch(string guid)
      {
        return (guid == this.Guid) ? true : false;
      }
      public bool IsEqualTo(HistoryDataObject hd)
      {
        return (this.Guid == hd.Guid) ? true : false;
      }

      /// <summary>
      /// Id set of the history rows shown. refreshHistoryList uses it to add only unseen events and
      /// removes ids when rows beyond the limit are dropped.
      /// </summary>
      public static SortedList<string, bool> GuidList = new SortedList<string, bool>();
    }

    /// <summary>
    /// Row model for the upcoming events list. It has no id set, because refreshScheduledEvents
    /// always clears and rebuilds its collection.
    /// </summary>
    public class ScheduledDataObject
    {
      public string Description { get; set; }
      public string Guid { get; set; }
      public DateTime Date { get; set; }

      public bool DoesGuidMatch(string guid)
      {
        return (guid == this.Guid) ? true : false;
      }
      public bool IsEqualTo(ScheduledDataObject sd)
      {
        return (Guid == sd.Guid) ? true : false;
      }
      /// <summary>
      /// Returns Description, so the item reads as its event text wherever it is converted to a
      /// string.
      /// </summary>
      public override String ToString()
      {
        return Description;
      }

    }

    /// <summary>
    /// Timer intervals in milliseconds: 60 s in tray mode, 5 s for normal full-status polling, 250
    /// ms while a job or archive is processing, and 50 ms to refresh almost at once after the
    /// window is restored.
    /// </summary>
    private const double mMinimizedTimerDelay = 60000.0;
    private const double mStandardTimerDelay = 5000.0;
    private const double mFastTimerDelay = 250.0;
    private const double mImmediateTimerDelay = 50.0;

    /// <summary>
    /// Most history rows kept. refreshHistoryList drops the oldest rows beyond this and clears
    /// those events in the engine too.
    /// </summary>
    private const int mMaxHistoryLimit = 100;

    private AMServeLib.AMHost mAM = null;
    private Devices mDevices = null;
    private NotifyIcon mNotifyIcon = null;
    private System.Windows.Forms.ContextMenu mContextMenu = null;
    private System.Windows.Forms.MenuItem mContextMenuItem = null;

    /// <summary>
    /// Fixed id given to the single placeholder row shown when scheduled events are paused.
    /// listview_upcoming_MouseDoubleClick compares against it to open the options dialog instead of
    /// a job.
    /// </summary>
    private const string specialEventPausedGuid = "68069BAA-50FF-4879-B57D-BE81ED5E5DBB";

    private ObservableCollection<JobDataObject> mJobCollection;            // observable job collection
    private ObservableCollection<ArchiveDataObject> mArchiveCollection;    // observable archive collection
    private ObservableCollection<HistoryDataObject> mHistoryCollection;    // observable history collection
    private ObservableCollection<ScheduledDataObject> mScheduledCollection;// observable scheduled events collection

    /// <summary>
    /// Index into mDevices of the device drawn in the storage pie. The next and previous buttons
    /// change it, and so does the timer's automatic choice.
    /// </summary>
    private int mCurrentDeviceIndex = 0;
    /// <summary>
    /// DateTime ticks of the last time the user browsed devices or closed the device dialog. A
    /// value of 0 means never, which lets the timer pick a device on its first full refresh.
    /// </summary>
    private long mlastAccessDeviceView = 0;
    /// <summary>
    /// Set while the device settings dialog is open, so the timer does not switch the displayed
    /// device underneath it.
    /// </summary>
    private bool mbFreezeDeviceView = false;

    private System.Timers.Timer mperiodicTimer;
    /// <summary>
    /// True while an operation is known to be running. OnTimedEvent shows one balloon per run in
    /// tray mode when this changes from false to true, and refreshProgress keeps it current in full
    /// mode so a run already seen does not raise a balloon after minimizing.
    /// </summary>
    private static bool mProcessingActive = false;

    /// <summary>
    /// Link opened by the dynamic content button. It stays null until refreshDynamicOption first
    /// runs.
    /// </summary>
    private string mDynamicContentUrl = null;

    /// <summary>
    /// True in full mode, where each timer tick refreshes every panel; false in tray mode, where a
    /// tick only checks for activity.
    /// </summary>
    private Boolean mbDisplayFullStatus = false;

    #endregion members

    #region methods

    public MainWindow()
    {
      // The list bindings read these once, so they exist before the XAML loads.
      mJobCollection = new ObservableCollection<JobDataObject>();
      mArchiveCollection = new ObservableCollection<ArchiveDataObject>();
      mHistoryCollection = new ObservableCollection<HistoryDataObject>();
      mScheduledCollection = new ObservableCollection<ScheduledDataObject>();

      // The engine host is created and registered as Utility.Host before the device list is read
      // and before InitializeComponent, so the Utility.Host calls made throughout this window
      // reach this instance.
      mAM = new AMServeLib.AMHost();
      Utility.Host = this;
      mDevices = mAM.GetDevices();

      InitializeComponent();

      mContextMenuItem = new System.Windows.Forms.MenuItem(ProductResources.str_exit, mContextMenuItem_Click);
      mContextMenu = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[] { mContextMenuItem });
      // The tray icon and its single Exit item are built now but stay hidden until tray mode
      // begins, in Window_StateChanged or Window_Loaded.
      mNotifyIcon = new NotifyIcon();
      mNotifyIcon.Icon = System.Drawing.Icon.FromHandle(ProductResources.am128.GetHicon());
      mNotifyIcon.Text = Utility.ProductShortName;
      mNotifyIcon.ContextMenu = mContextMenu;
      mNotifyIcon.BalloonTipClicked += mNotifyIcon_BalloonTipClicked;
      mNotifyIcon.MouseDoubleClick += mNotifyIcon_MouseDoubleClick;

      // A normal start shows the full status; a /S start begins in tray mode from Window_Loaded.
      mbDisplayFullStatus = !App.IsStartupMinimized;
      mperiodicTimer = new System.Timers.Timer(mStandardTimerDelay);
      mperiodicTimer.Elapsed += OnTimedEvent;
      // Only a normal start runs the timer from here; a tray start leaves it off until
      // Window_Loaded enables it with the 60 s interval.
      mperiodicTimer.Enabled = mbDisplayFullStatus;

      // Applies the bounds saved by SaveWindowSizeAndPosition. That method never saves while
      // minimized, so the stored state is one the window had when it was not minimized.
      Top = Properties.Settings.Default.MainWindowTop;
      Left = Properties.Settings.Default.MainWindowLeft;
      Height = Properties.Settings.Default.MainWindowHeight;
      Width = Properties.Settings.Default.MainWindowWidth;
      WindowState = Properties.Settings.Default.MainWindowState;
    }

    /// <summary>
    /// Gets the observable job collection for this instance.
    /// This is to allow for proper binding of the data items to the listview element.
    /// </summary>
    public ObservableCollection<JobDataObject> JobCollection
    {
      get { return mJobCollection; }
    }

    /// <summary>
    /// Gets the observable archive collection for this instance.
    /// This is to allow for proper binding of the data items to the listview element.
    /// </summary>
    public ObservableCollection<ArchiveDataObject> ArchiveCollection
    {
      get { return mArchiveCollection; }
    }

    /// <summary>
    /// Gets the observable history collection for this instance.
    /// This is to allow for proper binding of the data items to the listview element.
    /// </summary>
    public ObservableCollection<HistoryDataObject> HistoryCollection
    {
      get { return mHistoryCollection; }
    }

    /// <summary>
    /// Gets the observable scheduled event collection for this instance.
    /// This is to allow for proper binding of the data items to the listview element.
    /// </summary>
    public ObservableCollection<ScheduledDataObject> ScheduledCollection
    {
      get { return mScheduledCollection; }
    }

    /// <summary>
    /// Part of IAMAccess; returns the same AMHost instance built in the constructor.
    /// </summary>
    public IAMHost AMEngine
    {
      get
      {
        return mAM;
      }
    }

    /// <summary>
    /// Asks the engine for the user object on every access instead of caching it.
    /// </summary>
    public User AMUser
    {
      get
      {
        return mAM.GetUser();
      }
    }

    /// <summary>
    /// Device list captured once in the constructor; refreshArchiveList and recoverFiles instead
    /// ask the engine for a fresh list each time.
    /// </summary>
    public Devices AMDevices
    {
      get
      {
        return mDevices;
      }
    }

    public string TargetDiagnosticPath
    {
      get
      {
        // Diagnostic output goes to the current user's desktop folder.
        return System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      }
    }

    public void OpenUrl(string url)
    {
      // Hands the URL to the shell through Process.Start. Any exception is caught and ignored, so
      // a bad or missing link leaves the UI running with no message.
      try
      {
        Process.Start(url);
      }
      catch
      {
      }
    }

    /// <summary>
    /// IWin32Window handle, so WinForms message boxes can take this WPF window as owner, as the
    /// MessageBoxEx calls with this do. WindowInteropHelper returns IntPtr.Zero until the native
    /// window exists.
    /// </summary>
    public IntPtr Handle
    {
      get
      {
        System.Windows.Interop.WindowInteropHelper window = new System.Windows.Interop.WindowInteropHelper(this);
        return window.Handle;
      }
    }

    //
    // Event handlers
    //

    private void refreshJobList(bool bClearFirst = false)
    {
      // Runs on the UI thread and blocks until done, so it works from any thread. With bClearFirst
      // it rebuilds both the list and the id set. Otherwise it only adds jobs whose id is missing
      // from GuidList, so renamed or removed jobs stay as shown until a rebuild. Insert(0)
      // reverses the engine order: jobs A, B, C at indexes 0 to 2 show as C, B, A.
      Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate
      {
        if (bClearFirst)
        {
          mJobCollection.Clear();
          JobDataObject.GuidList.Clear();
        }

        for (int i = 0; i < Utility.Host.AMUser.JobCount; i++)
        {
          Job j = Utility.Host.AMUser.GetJobAtIndex(i);

          if (j != null)
          {
            bool bAlreadyExists = false;

            if (!bClearFirst)
            {
              bAlreadyExists = JobDataObject.GuidList.ContainsKey(j.Id);
            }

            if (!bAlreadyExists)
            {
              JobDataObject jd = new JobDataObject();
              jd.Name = j.FriendlyName;
              jd.Type = Utility.getScheduleType(j.ScheduleRuleType);
              jd.Device = j.Device.FriendlyName;
              // The online or offline text is taken once, when the row is created; incremental
              // refreshes skip existing rows, so it changes only on a rebuild.
              jd.Status = j.Device.Online ? ProductResources.str_online : ProductResources.str_offline;
              jd.Guid = j.Id;
              mJobCollection.Insert(0, jd);

              JobDataObject.GuidList.Add(j.Id, true);
            }
          }
        }
      }));
    }

    /// <summary>
    /// Enable/disable job specific buttons.
    /// </summary>
    /// <param name="bEnable"></param>
    private void enableButtons(bool bEnable)
    {
      button_runJob.IsEnabled = bEnable;
      button_editJob.IsEnabled = bEnable;
      button_deleteJob.IsEnabled = bEnable;
    }

    private void promptSelectAJob()
    {
      // The don't-show choice is only set in Settings.Default here. It reaches storage on a later
      // Save, such as the one in SaveWindowSizeAndPosition.
      if (!Properties.Settings.Default.DoNotShowJobSelectionHelper)
      {
        PointerDialog pd = new PointerDialog();
        pd.SetText = ProductResources.str_select_a_job;
        pd.SetTitle = Utility.ProductShortName;
        pd.CenterToRange(Left, Top, ActualWidth, ActualHeight);
        pd.ShowDialog();
        if (pd.DoNotShowAgain)
        {
          Properties.Settings.Default.DoNotShowJobSelectionHelper = true;
        }
      }
    }

    private void listView_jobs_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Run, edit and delete stay enabled only while a row is selected.
      enableButtons(listView_jobs.SelectedItem != null);
    }

    private void button_createJob_Click(object sender, RoutedEventArgs e)
    {
      JobWizard jWizard = new JobWizard();
      jWizard.CenterToRange(Left, Top, ActualWidth, ActualHeight);
      jWizard.ShowDialog();

      // A new job has a new id, so an incremental refresh is enough to add it. Scheduled events
      // are forced to reload because the engine's upcoming list may now include it.
      if (jWizard.WasJobUpdated)
      {
        refreshJobList();
        refreshScheduledEvents(true);
      }
    }

    private void button_runJob_Click(object sender, RoutedEventArgs e)
    {
      if (listView_jobs.SelectedItem != null)
      {
        JobDataObject jd = (JobDataObject)listView_jobs.SelectedItem;
        string guid = jd.Guid;

        Job j = Utility.Host.AMUser.GetJobWithId(guid);

        if (j != null)
        {
          // Switches to tab index 1 before starting the job, the same tab recoverFiles selects
          // after launching an operation. The one-time hint below then names the job.
          tabControl_main.SelectedIndex = 1;
          Utility.Host.AMUser.RunJob(j);

          if (!Properties.Settings.Default.DoNotShowJobRunHelper)
          {
            PointerDialog pd = new PointerDialog();
            pd.SetText = String.Format(ProductResources.str_job_started, j.FriendlyName);
            pd.SetTitle = Utility.ProductShortName;
            pd.CenterToRange(Left, Top, ActualWidth, ActualHeight);
            pd.ShowDialog();
            if (pd.DoNotShowAgain)
            {
              Properties.Settings.Default.DoNotShowJobRunHelper = true;
            }
          }
        }
      }
    }

    private void button_deleteJob_Click(object sender, RoutedEventArgs e)
    {
      JobDataObject jd = (JobDataObject)listView_jobs.SelectedItem;
      string guid = jd.Guid;
      Job j = Utility.Host.AMUser.GetJobWithId(guid);

      if (j != null)
      {
        // MessageBoxDefaultButton.Button2 makes No the default, so pressing Enter does not delete.
        DialogResult dr = MessageBoxEx.Show(this, String.Format(ProductResources.str_verify_delete_job, j.FriendlyName),
          ProductResources.str_verify, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

        if (dr == System.Windows.Forms.DialogResult.Yes)
        {
          // The job leaves the engine, the list and the id set together, so a later incremental
          // refresh neither re-adds it nor mistakes another job for it. Scheduled events are then
          // reloaded without it.
          Utility.Host.AMUser.RemoveJob(j);
          mJobCollection.Remove(jd);
          JobDataObject.GuidList.Remove(j.Id);
          enableButtons(false);
          j.FlushJobUpdates();
          refreshScheduledEvents(true);
        }
      }
    }

    private void editJob(Job j)
    {
      // A null job, for example when no job has the selected id, does nothing.
      if (j != null)
      {
        JobWizard jWizard = new JobWizard();
        jWizard.CenterToRange(Left, Top, ActualWidth, ActualHeight);
        jWizard.EditExistingJob = j;
        jWizard.ShowDialog();

        if (jWizard.WasJobUpdated)
        {
          // An edited job keeps its id, so an incremental refresh would skip its changed row; the
          // list is rebuilt before the job is flushed and scheduled events reload.
          refreshJobList(true);
          j.FlushJobUpdates();
          refreshScheduledEvents(true);
        }
      }
    }

    private void button_editJob_Click(object sender, RoutedEventArgs e)
    {
      // With no selection the cast gives null, and the NullReferenceException on jd.Guid is
      // caught, so the click does nothing.
      try
      {
        JobDataObject jd = (JobDataObject)listView_jobs.SelectedItem;

        editJob(Utility.Host.AMUser.GetJobWithId(jd.Guid));
      }
      catch (Exception)
      {
      }
    }

    private void listView_jobs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // Same lookup as the edit button, so a double-click on empty space is ignored in the same
      // way.
      try
      {
        JobDataObject jd = (JobDataObject)listView_jobs.SelectedItem;

        editJob(Utility.Host.AMUser.GetJobWithId(jd.Guid));
      }
      catch (Exception)
      {
      }
    }

    private void button_estimateJob_Click(object sender, RoutedEventArgs e)
    {
      JobDataObject jd = (JobDataObject)listView_jobs.SelectedItem;
      string guid = jd.Guid;

      Job j = Utility.Host.AMUser.GetJobWithId(guid);

      if (j != null)
      {
        // Only queues an estimate query on the engine and reports that it was queued; no result is
        // shown by this handler.
        Utility.Host.AMUser.StartJobQuery(j);

        MessageBoxEx.Show(this, String.Format(ProductResources.str_estimate_queued, j.FriendlyName), 
          Utility.ProductShortName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    private void AMServiceShutdown()
    {
      // Sets the flag that Window_Closing checks before ending the process with exit code 1.
      App.IsSystemShuttingDown = true;
      Environment.Exit(1);
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      Title = Utility.ProductLongName; // As of V1.9 we always fill in the title so it's displayed in the task bar when this window is active.

      // Every panel is filled once with forced refreshes, because the timer's unforced refreshes
      // only pick up changes the engine flags.
      RefreshProductPanel();
      RefreshStoragePanel();
      RefreshStatusBar();
      refreshHistoryList(true);
      refreshScheduledEvents(true);
      refreshArchiveList(true, true);
      refreshProgress();
      refreshJobList(true);

      // Always set the dynamic content if it's available, because it could change while we're running.

      refreshDynamicOption();

      // Configure our task bar, context menu and start up visibility settings.

      if (App.IsStartupMinimized)
      {
        // Tray start: taskbar button hidden, tray icon shown and polling at the 60 s interval,
        // followed by a started balloon.
        ShowInTaskbar = false;
        mNotifyIcon.Visible = true;
        mperiodicTimer.Interval = mMinimizedTimerDelay;
        mperiodicTimer.Enabled = true;
        ShowBalloonTip(Utility.ProductShortName, String.Format(ProductResources.str_started_successfully, Utility.ProductShortName), ToolTipIcon.Info);
      }
    }

    private bool isProductObhEnabled()
    {
      // True only when Utility.ProductSku is one of the two listed values. This switches
      // activation, login and expiry handling throughout the window.
      return (Utility.ProductSku == "510" || Utility.ProductSku == "511") ? true : false;
    }

    private AMServeLib.Device getOBHDevice()
    {
      // Returns the first device whose type is the online backup host type checked below, or null
      // when mDevices is null or no device matches.
      AMServeLib.Device aDevice = null;

      if (mDevices != null)
      {
        AMServeLib.Device d = null;
        for (int i = 0; i < mDevices.DeviceCount; i++)
        {
          d = mDevices.GetDeviceAtIndex(i);

          if (d != null && d.DeviceType == DeviceObjType.DOT_SelnodorOnlineBackupHost)
          {
            aDevice = d;
            break;
          }
        }
      }
      return aDevice;
    }

    /// <summary>
    /// Runs on a thread-pool thread. The timer is switched off first so a slow pass cannot overlap
    /// the next tick, and switched back on after the try block, so even a failed pass keeps
    /// polling. Tray mode only checks for activity and raises one balloon when processing starts.
    /// Full mode refreshes the lists, status bar and progress, and the progress result decides fast
    /// polling.
    /// </summary>
    private void OnTimedEvent(Object source, ElapsedEventArgs e)
    {
      bool bIsFast = false;

      try
      {
        mperiodicTimer.Enabled = false;

        if (!mbDisplayFullStatus)
        {
          IStatus aStatus = Utility.Host.AMUser.GetActiveStatus();
          if (aStatus != null)
          {
            if (!mProcessingActive)
            {
              mProcessingActive = true;

              ShowBalloonTip(Utility.ProductShortName, String.Format(ProductResources.str_started_operation, Utility.ProductShortName), ToolTipIcon.Info);
            }
          }
          else
          {
            mProcessingActive = false;
          }
        }
        else
        {
          // slower text updates

          refreshHistoryList(false);
          refreshScheduledEvents(false);
          refreshArchiveList(false);

          RefreshStatusBar();

          bIsFast = refreshProgress();

          if (!mbFreezeDeviceView)
          {
            // 600,000,000 ticks of 100 ns each is 60 seconds. The timer therefore re-chooses the
            // busiest device only after the user has left the device view alone for a minute, or
            // if it was never touched.
            if (mlastAccessDeviceView == 0 || DateTime.Now.Ticks > (mlastAccessDeviceView + 600000000L))
            {
              mCurrentDeviceIndex = getDeviceIndexToDisplay();
              // RefreshStoragePanel touches controls directly, unlike the other refresh methods,
              // so it is marshalled to the UI thread here.
              Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate
              {
                RefreshStoragePanel();
              }));
            }
          }
        }
      }
      catch (Exception)
      {}

      // Example: in full mode with an active job, refreshProgress returned true, so the next tick
      // comes in 250 ms; when idle it comes in 5000 ms, and in tray mode in 60000 ms.
      if (!mbDisplayFullStatus)
      {
        mperiodicTimer.Interval = mMinimizedTimerDelay;
      }
      else
      {
        mperiodicTimer.Interval = bIsFast ? mFastTimerDelay : mStandardTimerDelay;
      }
      
      mperiodicTimer.Enabled = true;
    }

    private void mNotifyIcon_BalloonTipClicked(object sender, EventArgs e)
    {
      // Restoring the window raises Window_StateChanged, which leaves tray mode.
      WindowState = WindowState.Normal;
    }

    private void mNotifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      WindowState = WindowState.Normal;
    }

    private void mContextMenuItem_Click(System.Object Sender, EventArgs e)
    {
      // The tray menu is only visible while minimized, and Window_Closing lets a minimized window
      // close, so this Exit item really closes the window.
      this.Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      // A close request on a visible window minimizes it to the tray instead. It only goes through
      // while already minimized or when App.IsSystemShuttingDown is set.
      if (!App.IsSystemShuttingDown && WindowState != WindowState.Minimized)
      {
        WindowState = WindowState.Minimized;
        e.Cancel = true;
      }
    }
    private void SaveWindowSizeAndPosition()
    {
      // Skipped while minimized, so the minimized bounds never overwrite the last normal ones.
      // Each call persists the settings with Save.
      if (WindowState != WindowState.Minimized)
      {
        Properties.Settings.Default.MainWindowTop = Top;
        Properties.Settings.Default.MainWindowLeft = Left;
        Properties.Settings.Default.MainWindowHeight = Height;
        Properties.Settings.Default.MainWindowWidth = Width;
        Properties.Settings.Default.MainWindowState = WindowState;
        Properties.Settings.Default.Save();
      }
    }

    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      SaveWindowSizeAndPosition();
    }

    private void Window_LocationChanged(object sender, System.EventArgs e)
    {
      SaveWindowSizeAndPosition();
    }

    private void Window_StateChanged(object sender, EventArgs e)
    {
      // Minimizing enters tray mode without changing the interval; the next OnTimedEvent pass sets
      // it to 60 s. A restore to Normal re-enters full mode with a 50 ms interval so the panels
      // refresh almost at once. Other states, such as Maximized, change neither mode nor timer.
      if (WindowState == WindowState.Minimized)
      {
        ShowInTaskbar = false;
        mbDisplayFullStatus = false;
        mNotifyIcon.Visible = true;
        mperiodicTimer.Enabled = true;
        return;
      }
      else if (WindowState == WindowState.Normal)
      {
        // Try to refresh the dynamic option once and only once each time the 
        // window is restored.  This allows additional time between the host initialization and presentation of the value.

        refreshDynamicOption();

        mbDisplayFullStatus = true;
        mNotifyIcon.Visible = false;
        ShowInTaskbar = true;
        mperiodicTimer.Interval = mImmediateTimerDelay;
        mperiodicTimer.Enabled = true;
      }
    }

    private void ShowBalloonTip(string Title, string Text, ToolTipIcon IconType)
    {
      mNotifyIcon.BalloonTipText = Text;
      mNotifyIcon.BalloonTipTitle = Title;
      mNotifyIcon.BalloonTipIcon = IconType;
      // The 1000 ms timeout is only a request; the system may apply its own display time for
      // balloons.
      mNotifyIcon.ShowBalloonTip(1000);
    }

    private void WebBrowser_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
    {
    }


    /// <summary>
    /// Loads the default specification groups from the embedded SpecificationGroups.xml only when
    /// the user has none, then persists them with FlushSpecificationGroups. The reader is
    /// forward-only: a Group start allocates a new group and its end tag adds it, so Name and S
    /// elements must sit inside a Group.
    /// </summary>
    private void BuildSpecificationGroups()
    {

    /*
   * Expected format of SpecificationGroups.xml resource.
   * <?xml version='1.0' ?>
<SpecificationGroups>
  <Group>
    <Name>Microsoft Office 365 profiles</Name>
    <S></S>
    <S>Microsoft Office 365/Local Outlook PST Files/*.pst</S>
    <S>Microsoft Office 365/Local Outlook PST Files/*.pab</S>
    <S>Microsoft Office 365/Local Signatures/*</S>
    <S>Microsoft Office 365/Local Templates/*</S>
  </Group>
   * 
   */

      if  (Utility.Host.AMUser.SpecificationGroupCount == 0) 
      {
        try
        {
          System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("ArchManagerNs.Resources.SpecificationGroups.xml");
          SpecificationGroup g = null;

          XmlTextReader reader = new XmlTextReader(stream);
          // With no resolver, DTDs or external entities named in the XML are not fetched.
          reader.XmlResolver = null;
          while (reader.Read())
          {
            switch (reader.NodeType)
            {
              case XmlNodeType.Element: // The node is an element.
                if (reader.Name == "Group")
                {
                  // Allocate a specification group
                  g = new SpecificationGroup();
                }
                else if (reader.Name == "Name")
                {
                  // Moves to the element's text node. Its Value is first tried as a
                  // ProductResources key, so a name that matches a resource is replaced by that
                  // resource's string; otherwise the text is used literally.
                  reader.Read();
                  object resource = ProductResources.ResourceManager.GetObject(reader.Value);
                  if (resource == null)
                  {
                    g.FriendlyName = reader.Value;
                  }
                  else
                  {
                    g.FriendlyName = (string)resource;
                  }
                }
                else if (reader.Name == "S")
                {
                  // For an empty <S></S> the next node is the end tag, whose Value is an empty
                  // string, and that empty string is what AddSpecification receives.
                  reader.Read();
                  g.AddSpecification(reader.Value);
                }
                break;

              case XmlNodeType.EndElement: //Display the end of the element.
                  if (reader.Name == "Group" && g.SpecificationCount > 0 && g.FriendlyName.Length > 0)
                  {
                    // A group is only added when it has specifications and a non-empty name.
                    Utility.Host.AMUser.AddSpecificationGroup(g);
                  }
                  break;
            }
          }
          // Closing the reader closes the resource stream too.
          reader.Close();

          // Reached only if the whole resource parsed without throwing. An exception skips this
          // flush, though groups already passed to AddSpecificationGroup stay added.
          Utility.Host.AMUser.FlushSpecificationGroups();
        }
        catch (Exception)
        {
        }
      }
    }

    private void ToolBar_Loaded(object sender, RoutedEventArgs e)
    {
      // Collapses the toolbar template's part named OverflowGrid, hiding the overflow toggle; a
      // template without that part is left unchanged.
      System.Windows.Controls.ToolBar toolBar = sender as System.Windows.Controls.ToolBar;
      var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
      if (overflowGrid != null)
      {
        overflowGrid.Visibility = Visibility.Collapsed;
      }
    }

    private void Window_ContentRendered(object sender, EventArgs e)
    {
      // Runs first-use flows after the window has been drawn, so dialogs appear over a visible
      // main window. For the products where isProductObhEnabled is true, a missing host device
      // opens the activation dialog, and the process exits with code 1 if there is still none
      // afterward.
      if (isProductObhEnabled() && getOBHDevice() == null)
      {
        ActivateDeviceDialog dlg = new ActivateDeviceDialog(this);
        dlg.ShowDialog();
        if (getOBHDevice() == null)
        {
          System.Environment.Exit(1);
        }
        RefreshStatusBar();
        RefreshProductPanel();
      }

      // An unconfigured user gets the default specification groups, a login except on those
      // products, the setup wizard and optionally the job wizard. Settings are flushed at the end,
      // whatever the dialogs returned.
      if (!AMUser.Configured)
      {
        BuildSpecificationGroups();

        if (!isProductObhEnabled())
        {
          LoginDialog ld = new LoginDialog(this);
          ld.ShowDialog();
        }

        SetupWizard setupwizard = new SetupWizard();
        setupwizard.CenterToRange(Left, Top, ActualWidth, ActualHeight);
        setupwizard.ShowDialog();

        if (setupwizard.AutomaticallyRunJobWizardAfterSetup)
        {
          JobWizard jobWizard = new JobWizard();
          jobWizard.CenterToRange(Left, Top, ActualWidth, ActualHeight);
          jobWizard.ShowDialog();

          if (jobWizard.WasJobUpdated)
          {
            refreshJobList();
            tabControl_main.SelectedIndex = 1;
          }
        }

        Utility.Host.AMEngine.FlushSettings(); // flush configured settings here
      }
    }

    private void refreshDynamicOption()
    {
      // Starting with empty strings means anything the engine leaves unset counts as missing.
      string url = "";
      string shortLink = "";
      string longMessage = "";

      Utility.Host.AMEngine.GetDynamicUpdate(ref url, ref shortLink, ref longMessage);

      // If any of the three values is empty, all three fall back to the built-in tips text and
      // URL, so the button never shows a mix of engine and default content.
      if (url.Length == 0 || shortLink.Length == 0 || longMessage.Length == 0)
      {
        button_dynamicContent.Content = ProductResources.str_tips_and_tricks;
        textBlock_dynamicContent.Text = ProductResources.str_using_the_software;
        mDynamicContentUrl = ProductResources.str_default_tips_and_tricks_url;
      }
      else
      {
        button_dynamicContent.Content = shortLink;
        textBlock_dynamicContent.Text = longMessage;
        mDynamicContentUrl = url;
      }
    }

    /// <summary>
    /// Refresh the bottom bar. This function is thread safe and will update the status bar
    /// on both the UI and non-UI thread.
    /// </summary>
    private void RefreshStatusBar()
    {
      // Colour precedence is expired red, then active green, then trial yellow, then blue; an
      // expired trial user therefore shows red. The text reads active, paused or idle, except that
      // expired users of the products checked by isProductObhEnabled see the reconnect message.
      Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate
      {
        IStatus aStatus = AMUser.GetActiveStatus();

        Brush bodyColor;

        if (AMUser.IsExpired)
        {
          bodyColor = new SolidColorBrush(Colors.Red);
        }
        else if (aStatus != null)
        {
          bodyColor = new SolidColorBrush(Colors.Green);
        }
        else if (AMUser.IsTrial)
        {
          bodyColor = new SolidColorBrush(Colors.Yellow);
        }
        else
        {
          bodyColor = new SolidColorBrush(Colors.Blue);
        }

        if (isProductObhEnabled() && AMUser.IsExpired)
        {
          statusblock_main.Text = ProductResources.str_expired_reconnect;
        }
        else
        {
          statusblock_main.Text = aStatus == null ? Utility.Host.AMEngine.PauseScheduledEvents ? 
            ProductResources.str_paused : ProductResources.str_idle : ProductResources.str_active;
        }
        statusblock_color.Background = bodyColor;

        string userPart;
        if (AMUser.IsTrial) 
        {
          userPart = String.Format("{0} - {1} {2}", ProductResources.str_trial_version, AMUser.DaysRemaining, ProductResources.str_days_remaining);
        }
        else
        {
          userPart = String.Format("{0} {1}", ProductResources.str_licensed_to, Utility.Host.AMUser.Username);
        }
      
        // Product line: short name, version label and version, then in parentheses either the
        // trial days remaining or the licensed user name.
        statusblock_product.Text = String.Format("{0}, {1} {2}     ({3})",
          Utility.ProductShortName, ProductResources.str_version, Utility.ProductVersion, userPart);
      }));
    }

    /// <summary>
    /// Opens the same wizard as the job tab's create button, but does not force a scheduled events
    /// reload.
    /// </summary>
    private void button_createNewArchive_Click(object sender, RoutedEventArgs e)
    {
      JobWizard jWizard = new JobWizard();
      jWizard.CenterToRange(Left, Top, ActualWidth, ActualHeight);
      jWizard.ShowDialog();

      if (jWizard.WasJobUpdated)
      {
        refreshJobList();
      }
    }

    private void button_runArchive_Click(object sender, RoutedEventArgs e)
    {
      // Home menu action: moves to tab index 3 and shows the hint to pick a job.
      tabControl_main.SelectedIndex = 3;

      promptSelectAJob();
    }

    private void button_recoverFromArchive_Click(object sender, RoutedEventArgs e)
    {
      // Home menu action: moves to tab index 2 and shows the hint to pick an archive to recover.
      tabControl_main.SelectedIndex = 2;

      promptSelectAnArchive();
    }

    private void button_options_Click(object sender, RoutedEventArgs e)
    {
      MoreOptionsDialog mod = new MoreOptionsDialog(Utility.Host);
      mod.ShowDialog();

      // Scheduled events reload only when global settings changed. The product panel and status
      // bar always refresh, because registration may have happened in the dialog.
      if (mod.GlobalSettingsChanged)
      {
        refreshScheduledEvents(true);
      }

      RefreshProductPanel();    // Update license status if user has registered.
      RefreshStatusBar();
    }

    /// <summary>
    /// Home menu row highlighted last, 0 when none. It is static, so window instances share it.
    /// </summary>
    private static int lastHighlightedRow = 0;

    private void grid_homeOptions_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
      UIElement source = e.Source as UIElement;

      int c = Grid.GetColumn(source);
      int r = Grid.GetRow(source);

      // Hover highlight for column 0 of the home menu, where rows 1 to 5 map to Rect0 to Rect4 and
      // row 0 is ignored. The previous row's rectangle is reset before the new one is lit. For
      // example, moving from row 2 to row 4 resets Rect1, fills Rect3 with the selector colour and
      // stores 4. Colours are strings in settings, parsed by BrushConverter.
      if (c == 0 && r != 0)
      {
        BrushConverter converter = new BrushConverter();

        // lastHighlightedRow is the row highlighted last time; rows 1 to 5 map to Rect0 to
        // Rect4, and 0 means none is highlighted.
        switch (lastHighlightedRow)
        {
          case 1: Rect0.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
          case 2: Rect1.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
          case 3: Rect2.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
          case 4: Rect3.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
          case 5: Rect4.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
        }

        switch (r)
        {
          case 1: Rect0.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuSelector); break;
          case 2: Rect1.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuSelector); break;
          case 3: Rect2.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuSelector); break;
          case 4: Rect3.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuSelector); break;
          case 5: Rect4.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuSelector); break;
        }

        lastHighlightedRow = r;
      }
    }

    private void grid_homeOptions_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
      BrushConverter converter = new BrushConverter();

      // Leaving the grid resets whichever rectangle is lit and records that none is.
      switch (lastHighlightedRow)
      {
        case 1: Rect0.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
        case 2: Rect1.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
        case 3: Rect2.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
        case 4: Rect3.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
        case 5: Rect4.Fill = (Brush)converter.ConvertFrom(Properties.Settings.Default.ColorMainMenuBackground); break;
      }

      lastHighlightedRow = 0;
    }

    private void grid_homeOptions_MouseUp(object sender, MouseButtonEventArgs e)
    {
      UIElement source = e.Source as UIElement;

      int c = Grid.GetColumn(source);
      int r = Grid.GetRow(source);

      // Clicks in column 0, rows 1 to 5, run the same handlers as the matching buttons, in the
      // order of the highlight rectangles; other cells do nothing.
      if (c == 0)
      {
        switch (r)
        {
          case 1: button_runArchive_Click(sender, e); break;
          case 2: button_recoverFromArchive_Click(sender, e); break;
          case 3: button_createNewArchive_Click(sender, e); break;
          case 4: button_options_Click(sender, e); break;
          case 5: button_dynamicContent_Click(sender, e); break;
        }
      }
    }

    private void refreshArchiveList(bool bForce, bool bClearFirst = false)
    {
      // An incremental pass can only add rows, so when the engine reports a removed archive the
      // whole list is rebuilt.
      if (Utility.Host.AMUser.ExistingArchiveRemoved)
      {
        bClearFirst = true;
      }

      if (bForce || bClearFirst || Utility.Host.AMUser.NewArchiveAvailable)
      {
        ThreadStart updateArchives = new ThreadStart(delegate
        {
          if (bClearFirst)
          {
            mArchiveCollection.Clear();
            ArchiveDataObject.GuidList.Clear();
          }

          // Both buttons are disabled on every pass, since the rows may have been cleared; a later
          // selection change enables them again.
          button_deleteArchive.IsEnabled = false;
          button_recoverArchive.IsEnabled = false;

          Devices d = Utility.Host.AMEngine.GetDevices();

          for (int i = 0; i < Utility.Host.AMUser.ArchiveCount; i++)
          {
            ArchiveData a = Utility.Host.AMUser.GetArchiveAtIndex(i);

            if (a != null)
            {
              bool bAlreadyExists = false;

              if (!bClearFirst)
              {
                bAlreadyExists = ArchiveDataObject.GuidList.ContainsKey(a.Id);
              }

              if (!bAlreadyExists)
              {
                ArchiveDataObject ad = new ArchiveDataObject();
                ad.Name = a.FriendlyName;
                ad.Date = a.Date;
                ad.Size = Utility.FormatSize(a.TotalSize);
                ad.Type = Utility.getArchiveType(a.Type);
                // Device names come from a fresh engine device list, not the one cached in
                // mDevices.
                ad.Device = d.GetDeviceWithId(a.AssociatedDeviceId).FriendlyName;
                ad.Guid = a.Id;
                mArchiveCollection.Insert(0, ad);

                ArchiveDataObject.GuidList.Add(a.Id, true);
              }
            }
          }
        });

        // Invoke blocks until the delegate has run on the UI thread, so callers on the timer
        // thread see the finished list.
        Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, updateArchives);
      }
    }

    private void listView_archives_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Enables both archive buttons on any selection change, including one that leaves nothing
      // selected.
      button_deleteArchive.IsEnabled = true;
      button_recoverArchive.IsEnabled = true;
    }

    private void promptSelectAnArchive()
    {
      if (!Properties.Settings.Default.DoNotShowArchiveHelper)
      {
        PointerDialog pd = new PointerDialog();
        pd.SetText = ProductResources.str_select_an_archive;
        pd.SetTitle = Utility.ProductShortName;
        pd.CenterToRange(Left, Top, ActualWidth, ActualHeight);
        pd.ShowDialog();
        if (pd.DoNotShowAgain)
        {
          Properties.Settings.Default.DoNotShowArchiveHelper = true;
        }
      }
    }

    private void recoverFiles()
    {
      // With no selection, the Guid access on the cast result throws, and this outer handler
      // catches it.
      try
      {
        // Only launch the recover wizard if the archive's device is online.

        bool bDeviceOnline = true;
        string targetDeviceName = "";

        string guid = ((ArchiveDataObject)listView_archives.SelectedItem).Guid;
        try
        {
          Devices d = Utility.Host.AMEngine.GetDevices();

          ArchiveData archiveData = Utility.Host.AMUser.GetArchiveWithId(guid);
          Device theDeviceById = d.GetDeviceWithId(archiveData.AssociatedDeviceId);
          bDeviceOnline = theDeviceById.Online;
          targetDeviceName = theDeviceById.FriendlyName;
        }
        catch (Exception e)
        {
          Debug.WriteLine(e.StackTrace);
        }

        if (bDeviceOnline)
        {
          RecoverWizard recoverWizard = new RecoverWizard();
          recoverWizard.CenterToRange(Left, Top, ActualWidth, ActualHeight);
          recoverWizard.archiveId = guid;
          recoverWizard.ShowDialog();

          if (recoverWizard.didLaunchRecoverOperation)
          {
            tabControl_main.SelectedIndex = 1;
            // Polls at 250 ms so the new operation's progress shows quickly; the next OnTimedEvent
            // pass recalculates the interval.
            mperiodicTimer.Interval = mFastTimerDelay;
          }
        }
        else
        {
          MessageBoxEx.Show(this, String.Format(ProductResources.str_device_not_available, targetDeviceName),
                Utility.ProductShortName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch (Exception e)
      {
        Debug.WriteLine(e.StackTrace);
      }
    }

    private void button_recoverArchive_Click(object sender, RoutedEventArgs e)
    {
      recoverFiles();
    }

    private void listView_archives_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      recoverFiles();
    }

    private void button_deleteArchive_Click(object sender, RoutedEventArgs e)
    {
      // Confirmed with No as default. The archive is removed in the engine, settings are flushed,
      // and the list is rebuilt, because an incremental pass cannot drop the row.
      string guid = ((ArchiveDataObject)listView_archives.SelectedItem).Guid;
      ArchiveData a = Utility.Host.AMUser.GetArchiveWithId(guid);

      if (a != null)
      {
        DialogResult dr = MessageBoxEx.Show(this, String.Format(ProductResources.str_verify_delete_archive, a.FriendlyName),
          ProductResources.str_verify, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

        if (dr == System.Windows.Forms.DialogResult.Yes)
        {
          Utility.Host.AMUser.RemoveArchiveWithId(guid);
          Utility.Host.AMEngine.FlushSettings();
          refreshArchiveList(true, true); // mark the archive list dirty and let the thread refresh it.
        }
      }
    }

    /// <summary>
    /// Selects a device to display information for.
    /// </summary>
    /// <returns></returns>
    private int getDeviceIndexToDisplay()
    {
      // Picks the device with the highest used-to-total ratio, keeping the first on ties. It
      // returns 0 when there are no devices or no ratio is above 0; for example, ratios 0.3, 0.7
      // and 0.7 give index 1. The division is in doubles, so a zero total gives NaN when nothing
      // is used, which never wins, and infinity otherwise, which does.
      int highestIndex = 0;
      int i = 0;
      double highestUsage = 0.0;

      Device d = null;
      if (mDevices != null)
      {
        for (; i < mDevices.DeviceCount; i++            )
        {
          d = mDevices.GetDeviceAtIndex(i);
          double percentUsed = (double)d.UsedBytes / (double)d.TotalBytes;
          if (d != null && percentUsed > highestUsage)
          {
            highestUsage = percentUsed;
            highestIndex = i;
          }
        }
      }

      return highestIndex;
    }

    private void RefreshProductPanel()
    {
      textBlock_productName.Text = Utility.ProductShortName;
      textBlock_productVersion.Text = String.Format("{0}: {1}", ProductResources.str_version, Utility.ProductVersion);
      // Shows the trial label instead of a user name for trial users.
      textBlock_licensedTo.Text = String.Format("{0}: {1}", ProductResources.str_licensed_to, (AMUser.IsTrial) ? ProductResources.str_trial_version : AMUser.Username);

      // The activation button appears for expired accounts on the products checked by
      // isProductObhEnabled, and for trial users on the others.
      if (isProductObhEnabled())
      {
        button_activateProduct.Visibility = AMUser.IsExpired ? Visibility.Visible : Visibility.Collapsed;
      }
      else
      {
        button_activateProduct.Visibility = AMUser.IsTrial ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    private void RefreshStoragePanel()
    {
      drawStorageUsagePie(mCurrentDeviceIndex);
    }

    private void showDeviceProperties()
    {
      // Freezes automatic device switching while the dialog is open, then stamps the access time
      // so the timer waits another 60 seconds before choosing a device itself.
      Device d = mDevices.GetDeviceAtIndex(mCurrentDeviceIndex);
      if (d != null)
      {
        mbFreezeDeviceView = true;
        DeviceSettingsDialog dev = new DeviceSettingsDialog(d.Id);
        dev.ShowDialog();
        mlastAccessDeviceView = DateTime.Now.Ticks;
        mbFreezeDeviceView = false;
      }
    }

    private void drawStorageUsagePie(int deviceIndex)
    {
      Device d = mDevices.GetDeviceAtIndex(deviceIndex);
      if (d != null)
      {
        // A zero total counts as full. Example: 25 used of 100 gives 0.25.
        double percentage = (d.TotalBytes == 0) ? 1.0 : (double)d.UsedBytes / (double)d.TotalBytes;

        // A full 360-degree arc ends where it starts, which WPF draws as nothing, so full or
        // overfull devices are drawn just under 100%.
        if (d.UsedBytes >= d.TotalBytes)
        {
          percentage = 0.99999;
        }

        ellipse_storageUsage.Fill = new SolidColorBrush(Colors.MidnightBlue);

        System.Windows.Shapes.Path myPath = arc_storageUsage;
        myPath.Fill = Brushes.DarkRed;
        myPath.Stroke = Brushes.Black;
        PathGeometry myPathGeometry = new PathGeometry();
        PathFigure myPathFigure = new PathFigure();
        myPathFigure.StartPoint = new Point(0.0, 0.0);     // arc will turn clockwise around this point
        myPathFigure.IsClosed = true;

        double radius = 62.5;
        // The wedge runs from the centre (0,0) to (radius, 0), then sweeps clockwise by percentage
        // × 360 degrees; with y pointing down, clockwise turns toward positive y.
        double angle = percentage * 360.0;

        LineSegment myLineSegment = new LineSegment(new Point(radius, 0), true);
        ArcSegment myArcSegment = new ArcSegment();
        myArcSegment.IsLargeArc = (angle >= 180.0) ? true : false;
        // Example: 25% gives 90 degrees and an end point of (cos 90° × 62.5, sin 90° × 62.5) = (0,
        // 62.5), with a small arc. 60% gives 216 degrees, so IsLargeArc is true.
        myArcSegment.Point = new Point(Math.Cos(angle * Math.PI / 180.0) * radius, Math.Sin(angle * Math.PI / 180.0) * radius);
        myArcSegment.Size = new Size(radius, radius);
        myArcSegment.SweepDirection = SweepDirection.Clockwise;
        myPathFigure.Segments.Add(myLineSegment);
        myPathFigure.Segments.Add(myArcSegment);
        myPathGeometry.Figures.Add(myPathFigure);

        myPath.Data = myPathGeometry;

        textBlock_deviceName.Text = d.FriendlyName;
      }
    }

    private void button_nextDevice_Click(object sender, RoutedEventArgs e)
    {
      // Stamps the access time so the timer leaves the user's choice alone for 60 seconds, then
      // steps forward and wraps to 0 after the last device.
      mlastAccessDeviceView = DateTime.Now.Ticks;
      if (mDevices != null)
      {
        mCurrentDeviceIndex++;
        if (mCurrentDeviceIndex >= mDevices.DeviceCount)
        {
          mCurrentDeviceIndex = 0;
        }
        drawStorageUsagePie(mCurrentDeviceIndex);
      }
    }

    private void button_previousDevice_Click(object sender, RoutedEventArgs e)
    {
      // Steps back and wraps to the last device when going below 0.
      mlastAccessDeviceView = DateTime.Now.Ticks;
      if (mDevices != null)
      {
        mCurrentDeviceIndex--;
        if (mCurrentDeviceIndex < 0)
        {
          mCurrentDeviceIndex = mDevices.DeviceCount - 1;
        }
        drawStorageUsagePie(mCurrentDeviceIndex);
      }
    }

    private void button_dynamicContent_Click(object sender, RoutedEventArgs e)
    {
      // OpenUrl catches any failure, including mDynamicContentUrl still being null.
      Utility.Host.OpenUrl(mDynamicContentUrl);
    }

    private void button_activateProduct_Click(object sender, RoutedEventArgs e)
    {
      // On the products checked by isProductObhEnabled, this pings the host device and refreshes
      // the panels only when the ping succeeds. On the others it shows the login dialog and
      // refreshes the product panel once the user is configured.
      if (isProductObhEnabled())
      {
        Device obhDevice = getOBHDevice();

        if (obhDevice != null)
        {
          // This is an attempt to connect.

          if (!obhDevice.Ping())
          {
            MessageBoxEx.Show(this, String.Format(ProductResources.str_device_not_available, obhDevice.FriendlyName),
              Utility.ProductShortName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
          else
          {
            // A second attempt to connect via the plugin will restore the errorstate / expired flag if the account
            // has been addressed.  In the event the connect above is successful, updating the banner will clear the 
            // expired bits.

            RefreshProductPanel();
            RefreshStatusBar();
          }
        }
      }
      else
      {
        LoginDialog ld = new LoginDialog(this);
        ld.ShowDialog();
        if (AMUser.Configured)
        {
          RefreshProductPanel();
        }
      }
    }

    private void button_deviceName_Click(object sender, RoutedEventArgs e)
    {
      showDeviceProperties();
    }

    private void ellipse_storageUsage_MouseUp(object sender, MouseButtonEventArgs e)
    {
      showDeviceProperties();
    }

    private void arc_storageUsage_MouseUp(object sender, MouseButtonEventArgs e)
    {
      showDeviceProperties();
    }

    private void refreshHistoryList(bool bForce)
    {
      // Reads history through an engine search cursor, which fills one reused EventNotification
      // per call until the notification comes back invalid. A forced call rebuilds from scratch;
      // an unforced one runs only when the engine flags new history and adds only unseen ids.
      if (bForce || Utility.Host.AMEngine.NewHistoryEventAvailable)
      {
        ThreadStart loadHistoryList = new ThreadStart(delegate
        {
          try
          {
            if (bForce)
            {
              mHistoryCollection.Clear();
              HistoryDataObject.GuidList.Clear();
            }

            EventNotification evt = new EventNotification();

            long lSearchId = Utility.Host.AMEngine.OpenHistoryEventSearch();

            while (true)
            {
              Utility.Host.AMEngine.GetNextHistoryEvent(lSearchId, evt);

              if (!evt.IsValid)
              {
                break;
              }

              bool bAlreadyExists = false;

              if (!bForce)
              {
                bAlreadyExists = HistoryDataObject.GuidList.ContainsKey(evt.Id);
              }

              if (!bAlreadyExists)
              {
                HistoryDataObject hd = new HistoryDataObject();
                hd.Description = Utility.getEventString(evt, true);
                hd.Type = Utility.getEventTypeString(evt.Type);
                hd.Date = evt.Date;
                hd.Guid = evt.Id;
                // New events go to the top and become the selection. The newest event read in a
                // pass ends up first.
                mHistoryCollection.Insert(0, hd);

                HistoryDataObject.GuidList.Add(evt.Id, true);

                button_clearAllHistory.IsEnabled = true;
                listView_history.SelectedIndex = 0;

                // Trims from the bottom, where the oldest rows are. For example, a 101st row
                // removes the row at index 100 from the engine, the id set and the list.
                while (mHistoryCollection.Count > mMaxHistoryLimit)
                {
                  HistoryDataObject hdd = mHistoryCollection[mHistoryCollection.Count - 1];
                  Utility.Host.AMEngine.ClearHistoryEventId(hdd.Guid);
                  HistoryDataObject.GuidList.Remove(hdd.Guid);
                  mHistoryCollection.Remove(hdd);
                }
              }
            }
            // Button states are settled after the loop from the final row count and selection.
            Utility.Host.AMEngine.CloseHistoryEventSearch(lSearchId);

            button_clearAllHistory.IsEnabled = (mHistoryCollection.Count == 0 ? false : true);
            button_clearSelectHistory.IsEnabled = (listView_history.SelectedIndex == -1 ? false : true);
          }
          catch (Exception e)
          {
            Debug.WriteLine(e.StackTrace);
          }
        });        
        Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, loadHistoryList);
      }
    }

    /// <summary>
    /// Fills the status panel on the UI thread and returns true when the active status belongs to a
    /// job or an archive; OnTimedEvent uses that to poll at 250 ms. Dispatcher.Invoke waits for the
    /// delegate, so bActive is set before it is read below. A status with neither parent enables
    /// cancel, keeps the previous labels and returns false.
    /// </summary>
    private bool refreshProgress()
    {
      bool bActive = false;
      Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate
      {
        try
        {
          // Status section

          IStatus aStatus = Utility.Host.AMUser.GetActiveStatus();

          if (aStatus == null)
          {
            label_jobValue.Content = ProductResources.str_none;
            label_statusValue.Content = ProductResources.str_idle;
            label_filesProcessedValue.Content = "0";
            label_fileValue.Content = ProductResources.str_none;
            progressBar_fileProgress.Value = 0.0;
            progressBar_jobProgress.Value = 0.0;
            button_cancelArchive.IsEnabled = false;
          }
          else
          {
            button_cancelArchive.IsEnabled = true;

            Job j = aStatus.GetParentJob();

            if (j != null)
            {
              string current = aStatus.CurrentFilename;

              label_jobValue.Content = j.FriendlyName;
              label_statusValue.Content = Utility.getActivityStateString(j.State);
              label_filesProcessedValue.Content = String.Format("{0} of {1} files ({2} of {3})",
                aStatus.ProcessedFileCount, aStatus.TotalFileCount, Utility.FormatSize(aStatus.ProcessedFileSize), Utility.FormatSize(aStatus.TotalFileSize));
              label_fileValue.Content = current;
              progressBar_fileProgress.Value = aStatus.Progress;

              if (aStatus.TotalFileSize == 0)
              {
                progressBar_jobProgress.Value = 0;
              }
              else
              {
                // The float division keeps the fraction that integer division would drop. Example:
                // 250 of 1000 bytes gives 0.25 × 100 = 25.
                progressBar_jobProgress.Value = (int)(((float)aStatus.ProcessedFileSize / aStatus.TotalFileSize) * 100.0);
              }

              bActive = true;
            }
            else
            {
              ArchiveData a = aStatus.GetParentArchive();

              if (a != null)
              {
                string current = aStatus.CurrentFilename;

                label_jobValue.Content = a.FriendlyName;
                label_statusValue.Content = Utility.getActivityStateString(a.State);
                label_filesProcessedValue.Content = String.Format("{0} of {1} files ({2} of {3})",
                  aStatus.ProcessedFileCount, aStatus.TotalFileCount, Utility.FormatSize(aStatus.ProcessedFileSize), Utility.FormatSize(aStatus.TotalFileSize));
                label_fileValue.Content = current;
                progressBar_fileProgress.Value = aStatus.Progress;

                if (aStatus.TotalFileSize == 0)
                {
                  progressBar_jobProgress.Value = 0;
                }
                else
                {
                  progressBar_jobProgress.Value = (int)(((float)aStatus.ProcessedFileSize / aStatus.TotalFileSize) * 100.0);
                }

                bActive = true;
              }
            }
          }
        }
        catch (Exception e)
        {
          Debug.WriteLine(e.StackTrace);
        }
      }));

      if (bActive)
      {
        if (!mProcessingActive)
        {
          mProcessingActive = true;
        }
      }
      else
      {
        mProcessingActive = false;  // Don't trigger another banner as the status is idle.
      }

      return bActive;
  }

    private void refreshScheduledEvents(bool bForce)
    {
      // When it runs, it always clears and reloads the whole list. Paused scheduling shows one
      // placeholder row carrying the fixed id and the current time instead of events; otherwise
      // events are read by index from 0 until the engine returns an invalid notification.
      if (bForce || Utility.Host.AMEngine.ScheduledEventUpdate)
      {
        ThreadStart loadScheduledEvents = new ThreadStart(delegate
        {
          try
          {
            mScheduledCollection.Clear();

            if (Utility.Host.AMEngine.PauseScheduledEvents)
            {
              ScheduledDataObject sd = new ScheduledDataObject();
              sd.Description = ProductResources.str_scheduled_events_paused;
              sd.Guid = specialEventPausedGuid;
              sd.Date = System.DateTime.Now;
              mScheduledCollection.Add(sd);
            }
            else
            {
              EventNotification eventNotification = new EventNotification();
              int seIndex = 0;

              while (true)
              {
                Utility.Host.AMEngine.GetScheduledEventAtIndex(seIndex, eventNotification);

                if (!eventNotification.IsValid)
                {
                  break;
                }

                ScheduledDataObject sd = new ScheduledDataObject();
                sd.Description = Utility.getEventString(eventNotification, true);
                sd.Guid = eventNotification.Id;
                sd.Date = eventNotification.Date;
                mScheduledCollection.Add(sd);
                seIndex++;
              }
            }
          }
          catch (Exception e)
          {
            Debug.WriteLine(e.StackTrace);
          }
        });
        Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, loadScheduledEvents);
      }
    }
    private void button_clearSelectHistory_Click(object sender, RoutedEventArgs e)
    {
      int index = listView_history.SelectedIndex;

      // Walks the selection backwards, because removing a row changes SelectedItems while it is
      // being read.
      for (int i = (listView_history.SelectedItems.Count - 1); i >= 0; i--)
      {
        HistoryDataObject hd = (HistoryDataObject)listView_history.SelectedItems[i];
        Utility.Host.AMEngine.ClearHistoryEventId(hd.Guid);
        mHistoryCollection.Remove(hd);
      }

      if (mHistoryCollection.Count == 0)
      {
        button_clearAllHistory.IsEnabled = false;
        button_clearSelectHistory.IsEnabled = false;
        button_detailedHistory.IsEnabled = false;
        return;
      }

      // Reselects at the old index, clamped to the new last row. For example, 5 rows with row 4
      // selected and deleted leave 4 rows, so row 3 is selected.
      if (index >= listView_history.Items.Count - 1)
      {
        index = listView_history.Items.Count - 1;
      }
      listView_history.SelectedIndex = index;
    }

    private void listView_history_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Any selection change enables these buttons.
      button_clearSelectHistory.IsEnabled = true;
      button_detailedHistory.IsEnabled = true;
    }

    private void button_copyHistory_Click(object sender, RoutedEventArgs e)
    {
      StringBuilder sb = new StringBuilder();
      foreach (HistoryDataObject hd in mHistoryCollection)
      {
        // Fixed-width columns: the type is padded to 15 characters, the short date and short time
        // to 10 each, then the description, with each line ending in CRLF, top row first.
        sb.Append(String.Format("{0,-15} {1,-10} {2,-10} {3}\r\n", hd.Type, hd.Date.ToShortDateString(), hd.Date.ToShortTimeString(), hd.Description));
      }
      System.Windows.Clipboard.SetText(sb.ToString());
    }

    private void button_clearAllHistory_Click(object sender, RoutedEventArgs e)
    {
      DialogResult dr = MessageBoxEx.Show(this, ProductResources.str_prompt_delete_all_history, ProductResources.str_verify, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

      if (dr == System.Windows.Forms.DialogResult.Yes)
      {
        // don't click with the timer.. might result in invalid event located errors
        button_clearSelectHistory.IsEnabled = false;
        button_detailedHistory.IsEnabled = false;
        Utility.Host.AMEngine.ClearAllHistoryEvents();
        mHistoryCollection.Clear();
        button_clearAllHistory.IsEnabled = false;
      }
    }

    private void listview_upcoming_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {

      try
      {
        // With no selection, the Guid access throws and the exception is ignored.
        ScheduledDataObject sd = (ScheduledDataObject)listview_upcoming.SelectedItem;
        string guid = sd.Guid;
        if (guid == specialEventPausedGuid)
        {
          // Launch scheduling options dialog.
          MoreOptionsDialog mod = new MoreOptionsDialog(Utility.Host);
          mod.ShowDialog();

          if (mod.GlobalSettingsChanged)
          {
            refreshScheduledEvents(true);
          }
        }
        else
        {
          EventNotification notification = new EventNotification();

          // The event is fetched again by id, and its parent job is edited only if the engine
          // returns a valid event with the same id.
          Utility.Host.AMEngine.GetScheduledEventFromId(guid, notification);

          if (notification.IsValid)
          {
            if (notification.Id == guid)
            {
              Job j = notification.ParentJob;
              editJob(j);
            }
          }
        }
      }
      catch (Exception)
      {
      }

    }

    private void viewHistoryDetail()
    {
      try
      {
        // Events tied to a device open that device's settings; others open the event viewer. Both
        // need a valid event whose id matches the selected row, and with no selection the
        // exception is ignored.
        HistoryDataObject hd = (HistoryDataObject)listView_history.SelectedItem;
        string guid = hd.Guid;
        EventNotification notification = new EventNotification();

        Utility.Host.AMEngine.GetHistoryEventFromId(guid, notification);

        if (notification.IsValid)
        {
          if (notification.Id == guid)
          {
            if (notification.AssociatedDeviceId.Length > 0)
            {
              DeviceSettingsDialog dev = new DeviceSettingsDialog(notification.AssociatedDeviceId);
              dev.ShowDialog();
            }
            else
            {
              EventViewerDialog ev = new EventViewerDialog();
              ev.Notification = notification;
              ev.CenterToRange(Left, Top, ActualWidth, ActualHeight);
              ev.ShowDialog();
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }

    private void button_detailedHistory_Click(object sender, RoutedEventArgs e)
    {
      viewHistoryDetail();
    }

    private void listView_history_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      viewHistoryDetail();
    }

    private void button_cancelArchive_Click(object sender, RoutedEventArgs e)
    {
      // Reads the active status again at click time. Cancel goes to the job if there is one,
      // otherwise to the archive, and the button is disabled at once until refreshProgress enables
      // it again for a still-active status.
      IStatus activeStatus = Utility.Host.AMUser.GetActiveStatus();

      if (activeStatus != null)
      {
        DialogResult dr = MessageBoxEx.Show(this, ProductResources.str_verify_cancel, ProductResources.str_verify, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

        if (dr == System.Windows.Forms.DialogResult.Yes)
        {
          button_cancelArchive.IsEnabled = false;

          Job j = activeStatus.GetParentJob();
          if (j != null)
          {
            j.Cancel();
          }
          else
          {
            ArchiveData a = activeStatus.GetParentArchive();
            if (a != null)
            {
              a.Cancel();
            }
          }
        }
      }
    }

    #endregion methods
  }
}
