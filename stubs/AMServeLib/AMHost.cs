// Stand-in for the backup engine service's COM type library (AMServeLib): the host, its history
// and its scheduled events. The stand-in works in memory, so that this program runs without the
// engine; nothing is kept beyond the process.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace AMServeLib
{
    /// <summary>
    /// The engine's state, shared by every host object for the life of the process. Sync guards
    /// it where the worker thread of a run and the program's polling meet.
    /// </summary>
    internal static class Engine
    {
        public static readonly object Sync = new object();
        public static readonly DateTime Started = DateTime.Now;
        public static readonly Devices Devices = new Devices();
        public static readonly User User = new User();
        public static readonly List<EventRecord> History = new List<EventRecord>();
        public static bool NewHistory;
        public static bool ScheduleChanged = true;
        public static bool Paused;

        /// <summary>
        /// Runs the scheduled jobs that have come due, every few seconds.
        /// </summary>
        static readonly Timer scheduler = new Timer(AMHostClass.RunDueJobs, null, 3000, 3000);

        static long lastHandle;
        static readonly Queue<ThreadStart> work = new Queue<ThreadStart>();
        static bool working;

        public static long NewHandle()
        {
            return Interlocked.Increment(ref lastHandle);
        }

        public static void AddEvent(EventType type, Job job, string archiveId, string deviceId, string logId, ulong fileCount, ulong totalSize)
        {
            EventRecord record = new EventRecord(Guid.NewGuid().ToString(), DateTime.Now, type, job);
            record.ArchiveId = archiveId;
            record.DeviceId = deviceId;
            record.LogId = logId;
            record.FileCount = fileCount;
            record.TotalSize = totalSize;
            lock (Sync)
            {
                History.Add(record);
                NewHistory = true;
            }
        }

        /// <summary>
        /// Runs, recoveries and estimates wait their turn and run one at a time on a worker thread.
        /// </summary>
        public static void Queue(ThreadStart operation)
        {
            lock (Sync)
            {
                work.Enqueue(operation);
                if (working)
                    return;
                working = true;
            }
            Thread worker = new Thread(Work);
            worker.IsBackground = true;
            worker.Start();
        }

        static void Work()
        {
            while (true)
            {
                ThreadStart operation;
                lock (Sync)
                {
                    if (work.Count == 0)
                    {
                        working = false;
                        return;
                    }
                    operation = work.Dequeue();
                }
                operation();
            }
        }
    }

    internal class EventRecord
    {
        public static readonly EventRecord None = new EventRecord("", new DateTime(), EventType.ET_JobStarted, null);

        public readonly string Id;
        public readonly DateTime Date;
        public readonly EventType Type;
        public readonly Job Job;
        public string ArchiveId = "";
        public string DeviceId = "";
        public string LogId = "";
        public ulong FileCount;
        public ulong TotalSize;

        public EventRecord(string id, DateTime date, EventType type, Job job)
        {
            Id = id;
            Date = date;
            Type = type;
            Job = job;
        }
    }

    /// <summary>
    /// An event the host fills in; IsValid is false when the host had none to give.
    /// </summary>
    [Guid("66C3A27D-8D5C-4F42-9D0C-706B80BE289D")]
    public class EventNotificationClass : EventNotification
    {
        EventRecord record = EventRecord.None;

        internal void Fill(EventRecord source)
        {
            record = source ?? EventRecord.None;
        }

        public bool IsValid { get { return record != EventRecord.None; } }
        public string Id { get { return record.Id; } }
        public DateTime Date { get { return record.Date; } }
        public EventType Type { get { return record.Type; } }
        public Job ParentJob { get { return record.Job; } }
        public string AssociatedArchiveId { get { return record.ArchiveId; } }
        public string AssociatedDeviceId { get { return record.DeviceId; } }
        public string AssociatedExtraLogId { get { return record.LogId; } }
        public ulong FileCount { get { return record.FileCount; } }
        public ulong TotalSize { get { return record.TotalSize; } }
    }

    public class AMHostClass : AMHost
    {
        static readonly Dictionary<long, Queue<EventRecord>> searches = new Dictionary<long, Queue<EventRecord>>();
        static DateTime scheduledUntil = DateTime.Now;

        public User GetUser()
        {
            return Engine.User;
        }

        public Devices GetDevices()
        {
            return Engine.Devices;
        }

        public void FlushSettings()
        {
        }

        /// <summary>
        /// There is no update service, so the three values stay as they are.
        /// </summary>
        public void GetDynamicUpdate(ref string url, ref string shortLink, ref string longMessage)
        {
        }

        public bool NewHistoryEventAvailable
        {
            get { lock (Engine.Sync) return Engine.NewHistory; }
        }

        /// <summary>
        /// A search walks the history as it stands when opened, oldest event first.
        /// </summary>
        public long OpenHistoryEventSearch()
        {
            long searchId = Engine.NewHandle();
            lock (Engine.Sync)
            {
                Engine.NewHistory = false;
                searches[searchId] = new Queue<EventRecord>(Engine.History);
            }
            return searchId;
        }

        public void GetNextHistoryEvent(long searchId, EventNotification notification)
        {
            Queue<EventRecord> search;
            lock (Engine.Sync)
            {
                ((EventNotificationClass)notification).Fill(searches.TryGetValue(searchId, out search) && search.Count > 0 ? search.Dequeue() : null);
            }
        }

        public void CloseHistoryEventSearch(long searchId)
        {
            lock (Engine.Sync)
                searches.Remove(searchId);
        }

        public void GetHistoryEventFromId(string id, EventNotification notification)
        {
            lock (Engine.Sync)
                ((EventNotificationClass)notification).Fill(Engine.History.Find(e => e.Id == id));
        }

        public void ClearHistoryEventId(string id)
        {
            lock (Engine.Sync)
                Engine.History.RemoveAll(e => e.Id == id);
        }

        public void ClearAllHistoryEvents()
        {
            lock (Engine.Sync)
                Engine.History.Clear();
        }

        public void GetScheduledEventAtIndex(int index, EventNotification notification)
        {
            List<EventRecord> events = ScheduledEvents();
            ((EventNotificationClass)notification).Fill(index >= 0 && index < events.Count ? events[index] : null);
        }

        public void GetScheduledEventFromId(string id, EventNotification notification)
        {
            ((EventNotificationClass)notification).Fill(ScheduledEvents().Find(e => e.Id == id));
        }

        public bool ScheduledEventUpdate
        {
            get
            {
                lock (Engine.Sync)
                {
                    bool changed = Engine.ScheduleChanged;
                    Engine.ScheduleChanged = false;
                    return changed;
                }
            }
        }

        public bool PauseScheduledEvents
        {
            get { lock (Engine.Sync) return Engine.Paused; }
            set
            {
                lock (Engine.Sync)
                {
                    Engine.Paused = value;
                    Engine.ScheduleChanged = true;
                }
            }
        }

        /// <summary>
        /// One event per scheduled job, carrying the job's id and dated at its next run, soonest
        /// first.
        /// </summary>
        static List<EventRecord> ScheduledEvents()
        {
            List<EventRecord> events = new List<EventRecord>();
            DateTime now = DateTime.Now;
            lock (Engine.Sync)
            {
                foreach (Job job in Engine.User.Jobs)
                {
                    DateTime? next = NextRun(job, now);
                    if (next.HasValue)
                        events.Add(new EventRecord(job.Id, next.Value, EventType.ET_ScheduledJob, job));
                }
            }
            events.Sort((a, b) => a.Date.CompareTo(b.Date));
            return events;
        }

        /// <summary>
        /// While scheduled events are not paused, runs each job whose next run has come since the
        /// last look, as RunJob runs it, unless it is running already; the Upcoming list then moves
        /// on to the next date.
        /// </summary>
        internal static void RunDueJobs(object state)
        {
            List<Job> due = new List<Job>();
            lock (Engine.Sync)
            {
                DateTime now = DateTime.Now;
                if (!Engine.Paused)
                    due = Engine.User.Jobs.FindAll(j => j.State != ActivityState.AS_Running && NextRun(j, scheduledUntil) <= now);
                scheduledUntil = now.AddTicks(1);
                if (due.Count > 0)
                    Engine.ScheduleChanged = true;
            }
            foreach (Job job in due)
                Engine.User.RunJob(job);
        }

        /// <summary>
        /// The first time at or after both now and the trigger date that the job's rule gives: the
        /// trigger's minute of each hour, its time of each day, its day of each month, or its time
        /// on each chosen week day (weekly and selectable days).
        /// </summary>
        static DateTime? NextRun(Job job, DateTime now)
        {
            DateTime trigger = job.TriggerDate;
            DateTime start = trigger > now ? trigger : now;
            DateTime at = start.Date + trigger.TimeOfDay;
            switch (job.ScheduleRuleType)
            {
                case ScheduleRuleType.SRT_None:
                    return null;
                case ScheduleRuleType.SRT_Hourly:
                    at = start.Date.AddHours(start.Hour) + TimeSpan.FromTicks(trigger.Ticks % TimeSpan.TicksPerHour);
                    return at >= start ? at : at.AddHours(1);
                case ScheduleRuleType.SRT_Daily:
                    return at >= start ? at : at.AddDays(1);
                case ScheduleRuleType.SRT_Monthly:
                    for (int i = 0; ; i++)
                    {
                        DateTime month = new DateTime(start.Year, start.Month, 1).AddMonths(i);
                        DateTime day = month.AddDays(Math.Min(trigger.Day, DateTime.DaysInMonth(month.Year, month.Month)) - 1) + trigger.TimeOfDay;
                        if (day >= start)
                            return day;
                    }
                default:
                    for (int i = 0; i < 8; i++)
                    {
                        DateTime day = at.AddDays(i);
                        if (day >= start && job.get_ScheduleDayOfWeek((DayOfWeekType)day.DayOfWeek))
                            return day;
                    }
                    return null;
            }
        }
    }
}
