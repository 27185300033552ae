// Stand-in for the backup engine service's COM type library (AMServeLib): jobs and specification
// groups. The stand-in works in memory, so that this program runs without the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace AMServeLib
{
    /// <summary>
    /// A job keeps what the wizard writes; a run reads it to choose the files.
    /// </summary>
    [Guid("C128B698-E731-4BFB-BD91-18DD44AF2C45")]
    public class JobClass : Job
    {
        static readonly FileAttributes[] attributeFlags = { FileAttributes.ReadOnly, FileAttributes.Hidden, FileAttributes.System, FileAttributes.Archive, FileAttributes.Temporary };

        string deviceId = "";
        readonly List<string> folders = new List<string>();
        readonly List<string> excludeFolders = new List<string>();
        readonly HashSet<AttributeType> excludeFolderAttributes = new HashSet<AttributeType>();
        readonly HashSet<AttributeType> excludeFileAttributes = new HashSet<AttributeType>();
        readonly List<SpecificationGroup> includeGroups = new List<SpecificationGroup>();
        readonly List<SpecificationGroup> excludeGroups = new List<SpecificationGroup>();
        readonly HashSet<JobAttribute> attributes = new HashSet<JobAttribute>();
        readonly bool[] scheduleDays = new bool[7];
        internal volatile bool CancelRequested;

        public JobClass()
        {
            Id = Guid.NewGuid().ToString();
            FriendlyName = "";
            ProxyDeviceId = "";
        }

        public string Id { get; private set; }
        public string FriendlyName { get; set; }
        public string ProxyDeviceId { get; set; }
        public ActivityState State { get; internal set; }
        public bool IncrementalOnly { get; set; }
        public int MaximumIncrementalCount { get; set; }
        public int MinimumFullArchivesToKeep { get; set; }
        public StatusReportType StatusReport { get; set; }
        public int QueueCount { get; set; }
        public ScheduleRuleType ScheduleRuleType { get; set; }
        public DateTime TriggerDate { get; set; }
        public ulong TriggerFileSize { get; set; }
        public ulong TriggerFileCount { get; set; }

        public Device Device
        {
            get { return Engine.Devices.GetDeviceWithId(deviceId); }
        }

        public void AttachDeviceWithId(string deviceId)
        {
            this.deviceId = deviceId;
        }

        /// <summary>
        /// Stops the job's run under way after the file at hand.
        /// </summary>
        public void Cancel()
        {
            if (State == ActivityState.AS_Running)
                CancelRequested = true;
        }

        public void FlushJobUpdates()
        {
            lock (Engine.Sync)
                Engine.ScheduleChanged = true;
        }

        public int FolderCount { get { return folders.Count; } }
        public string GetFolderAtIndex(int index) { return folders[index]; }
        public void AddFolder(string folder) { folders.Add(folder); }
        public void RemoveFolder(string folder) { folders.Remove(folder); }

        public int ExcludeFolderCount { get { return excludeFolders.Count; } }
        public string GetExcludeFolderAtIndex(int index) { return excludeFolders[index]; }
        public void AddExcludeFolder(string folder) { excludeFolders.Add(folder); }
        public void RemoveExcludeFolder(string folder) { excludeFolders.Remove(folder); }

        public bool get_ExcludeFolderAttribute(AttributeType attribute) { return excludeFolderAttributes.Contains(attribute); }
        public void set_ExcludeFolderAttribute(AttributeType attribute, bool exclude) { Set(excludeFolderAttributes, attribute, exclude); }
        public bool get_ExcludeFileAttribute(AttributeType attribute) { return excludeFileAttributes.Contains(attribute); }
        public void set_ExcludeFileAttribute(AttributeType attribute, bool exclude) { Set(excludeFileAttributes, attribute, exclude); }

        public int IncludeSpecificationGroupCount { get { return includeGroups.Count; } }
        public SpecificationGroup GetIncludeSpecificationGroupAtIndex(int index) { return includeGroups[index]; }
        public void AddIncludeSpecificationGroup(SpecificationGroup group) { includeGroups.Add(group); }
        public void RemoveIncludeSpecificationGroup(SpecificationGroup group) { includeGroups.Remove(group); }

        public int ExcludeSpecificationGroupCount { get { return excludeGroups.Count; } }
        public SpecificationGroup GetExcludeSpecificationGroupAtIndex(int index) { return excludeGroups[index]; }
        public void AddExcludeSpecificationGroup(SpecificationGroup group) { excludeGroups.Add(group); }
        public void RemoveExcludeSpecificationGroup(SpecificationGroup group) { excludeGroups.Remove(group); }

        public bool this[JobAttribute attribute]
        {
            get { return attributes.Contains(attribute); }
            set { Set(attributes, attribute, value); }
        }

        public bool get_ScheduleDayOfWeek(DayOfWeekType day) { return scheduleDays[(int)day]; }
        public void set_ScheduleDayOfWeek(DayOfWeekType day, bool scheduled) { scheduleDays[(int)day] = scheduled; }

        static void Set<T>(HashSet<T> set, T item, bool present)
        {
            if (present)
                set.Add(item);
            else
                set.Remove(item);
        }

        /// <summary>
        /// The files under the job's folders, less the excluded folders, the folders and files
        /// that carry an excluded attribute (a link to a folder is not followed), the files that
        /// match no include specification when there is one, and those that match an exclude
        /// specification. A folder that cannot be read adds a FAIL line to the log, if one is
        /// given.
        /// </summary>
        internal List<FileInfo> CollectFiles(Action<string> log)
        {
            List<FileInfo> files = new List<FileInfo>();
            List<Regex> skipFolders = excludeFolders.ConvertAll(f => new Regex((Path.IsPathRooted(f) ? "^" + Wildcard(f.TrimEnd('\\', '/')) : "(^|/)" + Wildcard(f.Trim('\\', '/'))) + "$", RegexOptions.IgnoreCase));
            Regex include = Specifications(includeGroups);
            Regex exclude = Specifications(excludeGroups);
            Stack<string> pending = new Stack<string>();
            for (int i = folders.Count - 1; i >= 0; i--)
                pending.Push(folders[i]);
            while (pending.Count > 0)
            {
                string folderPath = pending.Pop();
                try
                {
                    DirectoryInfo folder = new DirectoryInfo(folderPath);
                    foreach (FileInfo file in folder.GetFiles())
                    {
                        string path = file.FullName.Replace('\\', '/');
                        if (!Carries(file.Attributes, excludeFileAttributes) && (include == null || include.IsMatch(path)) && (exclude == null || !exclude.IsMatch(path)))
                            files.Add(file);
                    }
                    DirectoryInfo[] subfolders = folder.GetDirectories();
                    for (int i = subfolders.Length - 1; i >= 0; i--)
                    {
                        string path = subfolders[i].FullName.Replace('\\', '/');
                        if ((subfolders[i].Attributes & FileAttributes.ReparsePoint) == 0 && !Carries(subfolders[i].Attributes, excludeFolderAttributes) && !skipFolders.Exists(r => r.IsMatch(path)))
                            pending.Push(subfolders[i].FullName);
                    }
                }
                catch (Exception e)
                {
                    if (log != null)
                        log("<%FAIL%>\t" + folderPath + " " + e.Message);
                }
            }
            return files;
        }

        static bool Carries(FileAttributes present, HashSet<AttributeType> excluded)
        {
            foreach (AttributeType attribute in excluded)
                if ((present & attributeFlags[(int)attribute]) != 0)
                    return true;
            return false;
        }

        /// <summary>
        /// One pattern for all of the groups' specifications ("*.doc", "Letters/*.txt"), each
        /// matching the end of a path; null when the groups hold none.
        /// </summary>
        static Regex Specifications(List<SpecificationGroup> groups)
        {
            List<string> patterns = new List<string>();
            foreach (SpecificationGroup group in groups)
                for (int i = 0; i < group.SpecificationCount; i++)
                    if (group.GetSpecificationAtIndex(i).Trim().Length > 0)
                        patterns.Add("(^|/)" + Wildcard(group.GetSpecificationAtIndex(i).Trim()) + "$");
            return patterns.Count > 0 ? new Regex(string.Join("|", patterns), RegexOptions.IgnoreCase) : null;
        }

        /// <summary>
        /// A pattern for a path with "/" separators: "*" and "?" match within one folder name.
        /// </summary>
        static string Wildcard(string pattern)
        {
            return Regex.Escape(pattern.Replace('\\', '/')).Replace(@"\*", "[^/]*").Replace(@"\?", "[^/]");
        }
    }

    [Guid("C1C84B33-263C-4347-8B4A-9B47E5BD0AA3")]
    public class SpecificationGroupClass : SpecificationGroup
    {
        readonly List<string> specifications = new List<string>();

        public SpecificationGroupClass()
        {
            Id = Guid.NewGuid().ToString();
            FriendlyName = "";
        }

        public string Id { get; private set; }
        public string FriendlyName { get; set; }

        public bool IsValid
        {
            get { return FriendlyName.Length > 0 && specifications.Count > 0; }
        }

        public int SpecificationCount { get { return specifications.Count; } }
        public string GetSpecificationAtIndex(int index) { return specifications[index]; }
        public void AddSpecification(string specification) { specifications.Add(specification); }
        public void RemoveSpecification(string specification) { specifications.Remove(specification); }
    }
}
