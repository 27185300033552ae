// Stand-in for the backup engine service's COM type library (AMServeLib): archives, their
// catalogue and report logs, and the file objects that list them. The stand-in works in memory, so
// that this program runs without the engine; it keeps each file's path, size and time per version,
// and no file data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace AMServeLib
{
    internal class FileVersion
    {
        public readonly string[] Segments;
        public readonly ulong Size;
        public readonly DateTime Modified;
        public readonly ulong VersionId;

        public FileVersion(string[] segments, ulong size, DateTime modified, ulong versionId)
        {
            Segments = segments;
            Size = size;
            Modified = modified;
            VersionId = versionId;
        }
    }

    internal class RecoveryItem
    {
        public string Name;
        public bool IsFolder;
        public bool WithSubfolders;
        public ulong VersionId;
    }

    /// <summary>
    /// One run's archive. The archives of a job share its catalogue and logs, and each shows the
    /// catalogue up to its own version. Paths in the catalogue take the Windows form that the
    /// recover pages build: backslash separators, and on a system with "/" separators a leading
    /// backslash for the root, so "/home/a/b.txt" is "\home\a\b.txt" and its top folder is "\home".
    /// </summary>
    public class ArchiveData
    {
        static readonly bool slashSeparators = Path.DirectorySeparatorChar == '/';

        /// <summary>
        /// Each file's versions, oldest first, by its catalogue path.
        /// </summary>
        readonly Dictionary<string, List<FileVersion>> catalogue;
        readonly Dictionary<string, List<string>> logs;
        readonly List<string> reportLog = new List<string>();
        readonly Dictionary<long, Queue<FileObjectClass>> listings = new Dictionary<long, Queue<FileObjectClass>>();
        readonly Dictionary<long, Queue<string>> readings = new Dictionary<long, Queue<string>>();
        internal readonly List<RecoveryItem> RecoveryItems = new List<RecoveryItem>();
        internal int IncrementalsSinceFull;
        internal volatile bool CancelRequested;

        /// <summary>
        /// A run's archive, sharing the catalogue and logs of the job's previous archive, if any.
        /// </summary>
        internal ArchiveData(string jobId, ArchiveData previous)
        {
            catalogue = previous != null ? previous.catalogue : new Dictionary<string, List<FileVersion>>();
            logs = previous != null ? previous.logs : new Dictionary<string, List<string>>();
            Id = Guid.NewGuid().ToString();
            AssociatedJobId = jobId;
            AssociatedDeviceId = "";
            FriendlyName = "";
            Date = DateTime.Now;
            AlternateFolder = "";
        }

        public string Id { get; private set; }
        public string AssociatedJobId { get; private set; }
        public string AssociatedDeviceId { get; internal set; }
        public string FriendlyName { get; internal set; }
        public DateTime Date { get; private set; }
        public ulong TotalSize { get; private set; }
        public ArchiveType Type { get; private set; }
        public ActivityState State { get; internal set; }

        /// <summary>
        /// The version of the archive's run, 0 before it is committed.
        /// </summary>
        public ulong VersionId { get; private set; }

        /// <summary>
        /// Where the next recovery puts its files; "" is where they came from.
        /// </summary>
        public string AlternateFolder { internal get; set; }
        public bool OverwriteOriginal { internal get; set; }

        /// <summary>
        /// Stops the recovery under way after the file at hand.
        /// </summary>
        public void Cancel()
        {
            if (State == ActivityState.AS_Running)
                CancelRequested = true;
        }

        public void AddRecoveryItem(FileObject item, bool withSubfolders)
        {
            lock (Engine.Sync)
                RecoveryItems.Add(new RecoveryItem { Name = item.Name, IsFolder = item.IsFolder, WithSubfolders = withSubfolders, VersionId = item.VersionId });
        }

        #region Paths and versions
        internal static string[] Segments(string path)
        {
            return path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal static string CataloguePath(string[] segments)
        {
            return (slashSeparators ? "\\" : "") + string.Join("\\", segments);
        }

        internal static string LocalPath(string[] segments)
        {
            return slashSeparators ? "/" + string.Join("/", segments) : string.Join("\\", segments);
        }

        /// <summary>
        /// Where a recovery puts a file or folder: back in its place, or under the alternate folder
        /// by its whole path.
        /// </summary>
        internal static string Target(string[] segments, string alternateFolder)
        {
            return alternateFolder.Length == 0 ? LocalPath(segments) : Path.Combine(alternateFolder, string.Join(Path.DirectorySeparatorChar.ToString(), segments).Replace(":", ""));
        }

        static bool StartsWith(string[] path, string[] folder)
        {
            if (path.Length < folder.Length)
                return false;
            for (int i = 0; i < folder.Length; i++)
                if (path[i] != folder[i])
                    return false;
            return true;
        }

        /// <summary>
        /// A version id is its time to the second, as the number yyyyMMddHHmmss.
        /// </summary>
        internal static ulong ToVersionId(DateTime time)
        {
            return ulong.Parse(time.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The time of a new version: now to the second, and after the previous archive's version.
        /// </summary>
        internal static DateTime NextVersionTime(ArchiveData previous)
        {
            DateTime now = DateTime.Now;
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            return previous != null && ToVersionId(now) <= previous.VersionId ? DateTime.ParseExact(previous.VersionId.ToString(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture).AddSeconds(1) : now;
        }
        #endregion

        #region Catalogue
        internal FileVersion Latest(string[] segments)
        {
            List<FileVersion> versions;
            lock (Engine.Sync)
                return catalogue.TryGetValue(CataloguePath(segments), out versions) ? versions[versions.Count - 1] : null;
        }

        internal void Commit(List<FileVersion> versions, ArchiveType type, DateTime time, int incrementalsSinceFull)
        {
            foreach (FileVersion version in versions)
            {
                List<FileVersion> list;
                string path = CataloguePath(version.Segments);
                if (!catalogue.TryGetValue(path, out list))
                    catalogue[path] = list = new List<FileVersion>();
                list.Add(version);
                TotalSize += version.Size;
            }
            VersionId = ToVersionId(time);
            Date = time;
            Type = type;
            IncrementalsSinceFull = incrementalsSinceFull;
        }

        /// <summary>
        /// The versions that a recovery item stands for: its file, or the files in its folder (and
        /// in the folders below when asked), each at its latest version up to the archive's and
        /// the item's version (when that is not 0).
        /// </summary>
        internal List<FileVersion> Resolve(RecoveryItem item)
        {
            string[] target = Segments(item.Name);
            List<FileVersion> found = new List<FileVersion>();
            lock (Engine.Sync)
            {
                foreach (List<FileVersion> versions in catalogue.Values)
                {
                    string[] path = versions[0].Segments;
                    bool wanted = item.IsFolder ? path.Length > target.Length && (item.WithSubfolders || path.Length == target.Length + 1) : path.Length == target.Length;
                    FileVersion version = versions.FindLast(v => v.VersionId <= VersionId && (item.VersionId == 0 || v.VersionId <= item.VersionId));
                    if (wanted && StartsWith(path, target) && version != null)
                        found.Add(version);
                }
            }
            return found;
        }

        /// <summary>
        /// Lists the sub-folders or the files (one entry per version) of a catalogue folder, ""
        /// being the top, counting only versions up to the archive's and the given one (when it is
        /// not 0). Returns 0, with the file object not valid, when there are none.
        /// </summary>
        public long GetFirstFileObject(string path, FileObjectSearch type, ulong version, FileObject fileObject)
        {
            string[] folder = Segments(path);
            List<FileObjectClass> found = new List<FileObjectClass>();
            lock (Engine.Sync)
            {
                foreach (List<FileVersion> versions in catalogue.Values)
                {
                    string[] file = versions[0].Segments;
                    if (file.Length <= folder.Length || !StartsWith(file, folder))
                        continue;
                    foreach (FileVersion v in versions)
                    {
                        if (v.VersionId > VersionId || (version != 0 && v.VersionId > version))
                            continue;
                        if (type == FileObjectSearch.FOS_File && file.Length == folder.Length + 1)
                        {
                            found.Add(new FileObjectClass { Name = file[folder.Length], Size = v.Size, VersionId = v.VersionId });
                        }
                        else if (type == FileObjectSearch.FOS_Folder && file.Length > folder.Length + 1)
                        {
                            string name = folder.Length == 0 ? CataloguePath(new string[] { file[0] }) : file[folder.Length];
                            if (!found.Exists(f => f.Name == name))
                                found.Add(new FileObjectClass { Name = name, IsFolder = true });
                        }
                    }
                }
            }
            return Open(found, fileObject);
        }

        /// <summary>
        /// Lists, by catalogue path, the versions up to the archive's of the files whose name holds
        /// the text.
        /// </summary>
        public long SearchFirstFileObject(string text, FileObject fileObject)
        {
            List<FileObjectClass> found = new List<FileObjectClass>();
            lock (Engine.Sync)
            {
                foreach (List<FileVersion> versions in catalogue.Values)
                {
                    string[] file = versions[0].Segments;
                    if (file[file.Length - 1].IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        foreach (FileVersion v in versions.FindAll(f => f.VersionId <= VersionId))
                            found.Add(new FileObjectClass { Name = CataloguePath(file), Size = v.Size, VersionId = v.VersionId });
                }
            }
            return Open(found, fileObject);
        }

        public void SearchNextFileObject(long handle, FileObject fileObject)
        {
            GetNextFileObject(handle, fileObject);
        }

        /// <summary>
        /// Lists a file's versions up to the archive's, oldest first.
        /// </summary>
        public long GetFirstFileObjectVersion(string path, FileObject fileObject)
        {
            List<FileObjectClass> found = new List<FileObjectClass>();
            List<FileVersion> versions;
            lock (Engine.Sync)
            {
                if (catalogue.TryGetValue(CataloguePath(Segments(path)), out versions))
                    foreach (FileVersion v in versions.FindAll(f => f.VersionId <= VersionId))
                        found.Add(new FileObjectClass { Name = CataloguePath(v.Segments), Size = v.Size, VersionId = v.VersionId });
            }
            return Open(found, fileObject);
        }

        public void GetNextFileObjectVersion(long handle, FileObject fileObject)
        {
            GetNextFileObject(handle, fileObject);
        }

        public void GetNextFileObject(long handle, FileObject fileObject)
        {
            Queue<FileObjectClass> listing;
            lock (Engine.Sync)
                ((FileObjectClass)fileObject).CopyFrom(listings.TryGetValue(handle, out listing) && listing.Count > 0 ? listing.Dequeue() : null);
        }

        public void CloseFileObject(long handle)
        {
            lock (Engine.Sync)
                listings.Remove(handle);
        }

        long Open(List<FileObjectClass> found, FileObject fileObject)
        {
            found.Sort((a, b) => a.Name != b.Name ? string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase) : a.VersionId.CompareTo(b.VersionId));
            Queue<FileObjectClass> listing = new Queue<FileObjectClass>(found);
            ((FileObjectClass)fileObject).CopyFrom(listing.Count > 0 ? listing.Dequeue() : null);
            if (found.Count == 0)
                return 0;
            long handle = Engine.NewHandle();
            lock (Engine.Sync)
                listings[handle] = listing;
            return handle;
        }
        #endregion

        #region Report logs
        /// <summary>
        /// Starts the log of a run or a recovery; its lines also go to the archive's report log.
        /// </summary>
        internal string NewLog()
        {
            string logId = Guid.NewGuid().ToString();
            lock (Engine.Sync)
                logs[logId] = new List<string>();
            return logId;
        }

        internal void Write(string logId, string line)
        {
            lock (Engine.Sync)
            {
                logs[logId].Add(line);
                reportLog.Add(line);
            }
        }

        public long OpenArchiveReportLog()
        {
            lock (Engine.Sync)
                return OpenLog(reportLog);
        }

        /// <summary>
        /// Opens the log of one run or recovery; 0 when the archive has no log of that id.
        /// </summary>
        public long OpenExtraReportLog(string logId)
        {
            List<string> lines;
            lock (Engine.Sync)
                return logs.TryGetValue(logId, out lines) ? OpenLog(lines) : 0;
        }

        long OpenLog(List<string> lines)
        {
            long logId = Engine.NewHandle();
            readings[logId] = new Queue<string>(lines);
            return logId;
        }

        /// <summary>
        /// The next line, "" past the end.
        /// </summary>
        public string GetNextReportLogLine(long logId)
        {
            Queue<string> lines;
            lock (Engine.Sync)
                return readings.TryGetValue(logId, out lines) && lines.Count > 0 ? lines.Dequeue() : "";
        }

        public void CloseReportLog(long logId)
        {
            lock (Engine.Sync)
                readings.Remove(logId);
        }
        #endregion
    }

    /// <summary>
    /// A file or folder that a listing fills in; IsValid is false past its end.
    /// </summary>
    public class FileObjectClass : FileObject
    {
        public FileObjectClass()
        {
            Name = "";
        }

        public bool IsValid { get; private set; }
        public string Name { get; set; }
        public ulong Size { get; set; }
        public ulong VersionId { get; set; }
        public bool IsFolder { get; set; }

        internal void CopyFrom(FileObjectClass source)
        {
            IsValid = source != null;
            if (source != null)
            {
                Name = source.Name;
                Size = source.Size;
                VersionId = source.VersionId;
                IsFolder = source.IsFolder;
            }
        }
    }
}
