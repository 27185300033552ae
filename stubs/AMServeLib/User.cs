// Stand-in for the backup engine service's COM type library (AMServeLib): the user, with the
// licence, jobs, specification groups and archives, and the runs, recoveries and estimates. The
// stand-in works in memory, so that this program runs without the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace AMServeLib
{
    public class User
    {
        internal readonly List<Job> Jobs = new List<Job>();
        internal readonly List<ArchiveData> Archives = new List<ArchiveData>();
        readonly List<SpecificationGroup> groups = new List<SpecificationGroup>();
        Status activeStatus;
        bool newArchiveAvailable;
        bool existingArchiveRemoved;
        bool importComplete;

        internal User()
        {
            Username = "";
        }

        #region Licence
        public string Username { get; set; }
        public string Password { internal get; set; }
        public string EncryptionKey { internal get; set; }

        public bool Configured
        {
            get { return !string.IsNullOrEmpty(EncryptionKey); }
        }

        /// <summary>
        /// The licence server's stand-in refuses every registration.
        /// </summary>
        public void Authenticate()
        {
        }

        public bool IsAuthenticated
        {
            get { return false; }
        }

        public bool IsTrial
        {
            get { return true; }
        }

        /// <summary>
        /// A 30-day trial, counted from the stand-in's start.
        /// </summary>
        public int DaysRemaining
        {
            get { return Math.Max(0, 30 - (int)(DateTime.Now - Engine.Started).TotalDays); }
        }

        public bool IsExpired
        {
            get { return DaysRemaining == 0; }
        }
        #endregion

        #region Jobs
        public int JobCount
        {
            get { lock (Engine.Sync) return Jobs.Count; }
        }

        public Job GetJobAtIndex(int index)
        {
            lock (Engine.Sync)
                return index >= 0 && index < Jobs.Count ? Jobs[index] : null;
        }

        public Job GetJobWithId(string id)
        {
            lock (Engine.Sync)
                return Jobs.Find(j => j.Id == id);
        }

        public bool DoesJobWithNameExist(string name)
        {
            lock (Engine.Sync)
                return Jobs.Exists(j => string.Equals(j.FriendlyName, name, StringComparison.OrdinalIgnoreCase));
        }

        public void AddJob(Job job)
        {
            lock (Engine.Sync)
            {
                if (!Jobs.Contains(job))
                    Jobs.Add(job);
                Engine.ScheduleChanged = true;
            }
        }

        public void RemoveJob(Job job)
        {
            lock (Engine.Sync)
            {
                Jobs.Remove(job);
                Engine.ScheduleChanged = true;
            }
        }
        #endregion

        #region Specification groups
        public int SpecificationGroupCount
        {
            get { lock (Engine.Sync) return groups.Count; }
        }

        public SpecificationGroup GetSpecificationGroupAtIndex(int index)
        {
            lock (Engine.Sync)
                return index >= 0 && index < groups.Count ? groups[index] : null;
        }

        public SpecificationGroup GetSpecificationGroupWithId(string id)
        {
            lock (Engine.Sync)
                return groups.Find(g => g.Id == id);
        }

        public void AddSpecificationGroup(SpecificationGroup group)
        {
            lock (Engine.Sync)
                if (!groups.Contains(group))
                    groups.Add(group);
        }

        public void RemoveSpecificationGroup(SpecificationGroup group)
        {
            lock (Engine.Sync)
                groups.Remove(group);
        }

        public void FlushSpecificationGroups()
        {
        }
        #endregion

        #region Archives
        public int ArchiveCount
        {
            get { lock (Engine.Sync) return Archives.Count; }
        }

        public ArchiveData GetArchiveAtIndex(int index)
        {
            lock (Engine.Sync)
                return index >= 0 && index < Archives.Count ? Archives[index] : null;
        }

        public ArchiveData GetArchiveWithId(string id)
        {
            lock (Engine.Sync)
                return Archives.Find(a => a.Id == id);
        }

        public void RemoveArchiveWithId(string id)
        {
            lock (Engine.Sync)
                if (Archives.RemoveAll(a => a.Id == id) > 0)
                    existingArchiveRemoved = true;
        }

        /// <summary>
        /// True once after a run has listed an archive.
        /// </summary>
        public bool NewArchiveAvailable
        {
            get { lock (Engine.Sync) return Take(ref newArchiveAvailable); }
        }

        public bool ExistingArchiveRemoved
        {
            get { lock (Engine.Sync) return Take(ref existingArchiveRemoved); }
        }

        /// <summary>
        /// The stand-in keeps no archives on disk, so there are none to import.
        /// </summary>
        public void ImportExistingArchives()
        {
            importComplete = true;
        }

        public bool IsArchiveImportComplete
        {
            get { return importComplete; }
        }

        static bool Take(ref bool flag)
        {
            bool value = flag;
            flag = false;
            return value;
        }
        #endregion

        #region Runs
        /// <summary>
        /// The status of the run or recovery under way, null when idle.
        /// </summary>
        public IStatus GetActiveStatus()
        {
            lock (Engine.Sync)
                return activeStatus;
        }

        /// <summary>
        /// Counts the files and bytes that a run of the job would take, into a history event.
        /// </summary>
        public void StartJobQuery(Job job)
        {
            Engine.Queue(delegate
            {
                ulong count = 0;
                ulong bytes = 0;
                foreach (FileInfo file in ((JobClass)job).CollectFiles(null))
                {
                    count++;
                    bytes += (ulong)file.Length;
                }
                Engine.AddEvent(EventType.ET_JobEstimate, job, "", "", "", count, bytes);
            });
        }

        public void RunJob(Job job)
        {
            Engine.Queue(delegate { Run((JobClass)job); });
        }

        /// <summary>
        /// Records each file's path, size and time in the job's catalogue as a new version, and
        /// lists the run as an archive of its own: all of the files in a full run, only the new and
        /// changed ones in an incremental run. A run is full when the job has no archive yet, or
        /// when the job allows incremental runs between full ones and has had its number of them.
        /// A cancelled run records nothing, and its last event names the job's previous archive.
        /// </summary>
        void Run(JobClass job)
        {
            DateTime started = DateTime.Now;
            Status status = new Status(job, null);
            ArchiveData archive;
            ArchiveData previous;
            string logId;
            bool full;
            lock (Engine.Sync)
            {
                previous = Archives.FindLast(a => a.AssociatedJobId == job.Id);
                archive = new ArchiveData(job.Id, previous);
                archive.FriendlyName = job.FriendlyName;
                archive.AssociatedDeviceId = job.Device != null ? job.Device.Id : "";
                full = previous == null || (!job.IncrementalOnly && previous.IncrementalsSinceFull >= job.MaximumIncrementalCount);
                logId = archive.NewLog();
                job.CancelRequested = false;
                job.State = ActivityState.AS_Running;
                activeStatus = status;
            }
            Action<string> log = line => archive.Write(logId, line);
            Engine.AddEvent(EventType.ET_JobStarted, job, archive.Id, "", logId, 0, 0);

            log("<%STARTING%>\t" + started);
            log("<%JOB_NAME%>\t" + job.FriendlyName);
            log("<%ARCHIVE_NAME%>\t" + archive.FriendlyName);
            log("<%DEVICE_NAME%>\t" + (job.Device != null ? job.Device.FriendlyName : ""));
            Device proxy = Engine.Devices.GetDeviceWithId(job.ProxyDeviceId);
            if (proxy != null)
                log("<%PROXY_NAME%>\t" + proxy.FriendlyName);
            log("<%ARCHIVE_TYPE%>\t" + (full ? "<%FULL%>" : "<%INCREMENTAL%>"));
            log("<%COMPRESSION%>\t" + YesNo(job[JobAttribute.JA_Compressed]));
            log("<%ENCRYPTION%>\t" + YesNo(job[JobAttribute.JA_Encrypted]));
            log("<%VERIFY_AFTER%>\t" + YesNo(job[JobAttribute.JA_VerifyAfter]));
            log("<%DELETE_ORIGNAL%>\t" + YesNo(job[JobAttribute.JA_DeleteOriginal]));
            for (int i = 0; i < job.FolderCount; i++)
                log("<%PROTECTING_FOLDERS%>\t" + job.GetFolderAtIndex(i));

            bool detailed = job.StatusReport == StatusReportType.SR_Detailed;
            bool failed = false;
            List<FileVersion> versions = new List<FileVersion>();
            ulong bytes = 0;
            DateTime versionTime;
            lock (Engine.Sync)
                versionTime = ArchiveData.NextVersionTime(previous);
            try
            {
                List<FileInfo> files = job.CollectFiles(log);
                ulong total = 0;
                foreach (FileInfo file in files)
                    total += (ulong)file.Length;
                status.SetTotals((ulong)files.Count, total);
                ulong versionId = ArchiveData.ToVersionId(versionTime);
                foreach (FileInfo file in files)
                {
                    if (job.CancelRequested)
                        break;
                    status.Begin(file.FullName);
                    FileVersion version = new FileVersion(ArchiveData.Segments(file.FullName), (ulong)file.Length, file.LastWriteTime, versionId);
                    FileVersion last = archive.Latest(version.Segments);
                    if (!full && last != null && last.Size == version.Size && last.Modified == version.Modified)
                    {
                        if (detailed)
                            log("<%SKIP%>\t" + file.FullName);
                    }
                    else
                    {
                        versions.Add(version);
                        bytes += version.Size;
                        if (detailed)
                            log("<%ARCHIVED%>\t" + file.FullName + " (" + version.Size + " <%BYTES%>)");
                    }
                    status.Done(version.Size);
                }
            }
            catch (Exception e)
            {
                log("<%FAIL%>\t" + e.Message);
                failed = true;
            }

            bool cancelled = job.CancelRequested || failed;
            double seconds = (DateTime.Now - started).TotalSeconds;
            if (job.CancelRequested)
                log("<%USER_CANCELLED%>");
            else if (!failed)
                log("<%ARCHIVED%>\t" + versions.Count + " <%FILES%>, " + bytes + " <%BYTES%>");
            log("<%COMPLETED%>\t" + DateTime.Now);
            lock (Engine.Sync)
            {
                if (!cancelled)
                {
                    archive.Commit(versions, full ? ArchiveType.ART_Full : ArchiveType.ART_Incremental, versionTime, full ? 0 : previous.IncrementalsSinceFull + 1);
                    Archives.Add(archive);
                    newArchiveAvailable = true;
                }
                if (job.Device != null)
                    job.Device.AverageTransferRate = (ulong)(bytes / Math.Max(seconds, 0.001));
                job.State = cancelled ? ActivityState.AS_Cancelled : ActivityState.AS_Completed;
                activeStatus = null;
            }
            Engine.AddEvent(cancelled ? EventType.ET_JobCancelled : EventType.ET_JobCompleted, job, cancelled ? (previous != null ? previous.Id : "") : archive.Id, "", logId, cancelled ? 0 : (ulong)versions.Count, cancelled ? 0 : bytes);
        }

        /// <summary>
        /// Takes the archive's recovery items, alternate folder and overwrite choice as they are
        /// now, and clears the items for the next recovery.
        /// </summary>
        public void RecoverArchive(ArchiveData archive)
        {
            List<RecoveryItem> items;
            string alternateFolder;
            bool overwrite;
            lock (Engine.Sync)
            {
                items = new List<RecoveryItem>(archive.RecoveryItems);
                archive.RecoveryItems.Clear();
                alternateFolder = archive.AlternateFolder ?? "";
                overwrite = archive.OverwriteOriginal;
            }
            Engine.Queue(delegate { Recover(archive, items, alternateFolder, overwrite); });
        }

        /// <summary>
        /// The stand-in keeps no file data, so each file is copied from where the catalogue says it
        /// was, to its place or under the alternate folder. An existing file is replaced only when
        /// overwriting.
        /// </summary>
        void Recover(ArchiveData archive, List<RecoveryItem> items, string alternateFolder, bool overwrite)
        {
            Status status = new Status(null, archive);
            string logId;
            lock (Engine.Sync)
            {
                logId = archive.NewLog();
                archive.CancelRequested = false;
                archive.State = ActivityState.AS_Running;
                activeStatus = status;
            }
            Action<string> log = line => archive.Write(logId, line);
            Engine.AddEvent(EventType.ET_RecoveryStarted, null, archive.Id, "", logId, 0, 0);

            log("<%STARTING%>\t" + DateTime.Now);
            log("<%ARCHIVE_NAME%>\t" + archive.FriendlyName);
            Device device = Engine.Devices.GetDeviceWithId(archive.AssociatedDeviceId);
            log("<%DEVICE_NAME%>\t" + (device != null ? device.FriendlyName : ""));

            ulong count = 0;
            ulong bytes = 0;
            try
            {
                List<FileVersion> files = new List<FileVersion>();
                ulong total = 0;
                foreach (RecoveryItem item in items)
                {
                    string target = ArchiveData.Target(ArchiveData.Segments(item.Name), alternateFolder);
                    log(item.Name + " -> " + (item.IsFolder ? target : Path.GetDirectoryName(target)));
                    List<FileVersion> found = archive.Resolve(item);
                    if (found.Count == 0)
                        log("<%FAIL%>\t" + item.Name);
                    foreach (FileVersion file in found)
                        total += file.Size;
                    files.AddRange(found);
                }
                status.SetTotals((ulong)files.Count, total);
                foreach (FileVersion file in files)
                {
                    if (archive.CancelRequested)
                        break;
                    string source = ArchiveData.LocalPath(file.Segments);
                    string target = ArchiveData.Target(file.Segments, alternateFolder);
                    status.Begin(source);
                    try
                    {
                        bool exists = File.Exists(target);
                        if (!File.Exists(source))
                        {
                            log("<%FAIL%>\t" + source);
                        }
                        else if (exists && !overwrite)
                        {
                            log("<%NO_OVERWRITE%>\t" + target);
                        }
                        else
                        {
                            if (source != target)
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(target));
                                File.Copy(source, target, true);
                            }
                            log("<%RECOVERED%>\t" + target + (exists ? " (overwritten)" : ""));
                            count++;
                            bytes += (ulong)new FileInfo(target).Length;
                        }
                    }
                    catch (Exception e)
                    {
                        log("<%FAIL%>\t" + target + " " + e.Message);
                    }
                    status.Done(file.Size);
                }
            }
            catch (Exception e)
            {
                log("<%FAIL%>\t" + e.Message);
            }

            bool cancelled = archive.CancelRequested;
            if (cancelled)
                log("<%USER_CANCELLED%>");
            log("<%RECOVERED%>\t" + count + " <%FILES%>, " + bytes + " <%BYTES%>");
            log("<%COMPLETED%>\t" + DateTime.Now);
            lock (Engine.Sync)
            {
                archive.State = cancelled ? ActivityState.AS_Cancelled : ActivityState.AS_Completed;
                activeStatus = null;
            }
            Engine.AddEvent(cancelled ? EventType.ET_RecoveryCancelled : EventType.ET_RecoveryCompleted, null, archive.Id, "", logId, count, bytes);
        }

        static string YesNo(bool value)
        {
            return value ? "<%YES%>" : "<%NO%>";
        }
        #endregion
    }

    internal class Status : IStatus
    {
        readonly Job job;
        readonly ArchiveData archive;
        string currentFilename = "";
        ulong processedFileCount;
        ulong processedFileSize;
        ulong totalFileCount;
        ulong totalFileSize;

        public Status(Job job, ArchiveData archive)
        {
            this.job = job;
            this.archive = archive;
        }

        public Job GetParentJob() { return job; }
        public ArchiveData GetParentArchive() { return archive; }
        public string CurrentFilename { get { lock (Engine.Sync) return currentFilename; } }
        public ulong ProcessedFileCount { get { lock (Engine.Sync) return processedFileCount; } }
        public ulong ProcessedFileSize { get { lock (Engine.Sync) return processedFileSize; } }
        public ulong TotalFileCount { get { lock (Engine.Sync) return totalFileCount; } }
        public ulong TotalFileSize { get { lock (Engine.Sync) return totalFileSize; } }

        /// <summary>
        /// The share of the files done, 0 to 100.
        /// </summary>
        public int Progress
        {
            get { lock (Engine.Sync) return totalFileCount == 0 ? 0 : (int)(processedFileCount * 100 / totalFileCount); }
        }

        internal void SetTotals(ulong count, ulong size)
        {
            lock (Engine.Sync)
            {
                totalFileCount = count;
                totalFileSize = size;
            }
        }

        internal void Begin(string filename)
        {
            lock (Engine.Sync)
                currentFilename = filename;
        }

        internal void Done(ulong size)
        {
            lock (Engine.Sync)
            {
                processedFileCount++;
                processedFileSize += size;
            }
        }
    }
}
