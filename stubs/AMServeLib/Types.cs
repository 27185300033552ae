// Stand-in for the backup engine service's COM type library (AMServeLib): its enums and interfaces.
// The stand-in works in memory, so that this program runs without the engine.
using System;
using System.Runtime.InteropServices;

namespace AMServeLib
{
    public enum DeviceObjType { DOT_LocalFileSystem, DOT_UncPath, DOT_SelnodorOnlineBackupHost }

    public enum ScheduleRuleType { SRT_None, SRT_Hourly, SRT_Daily, SRT_Weekly, SRT_Monthly, SRT_SelectableDays }

    public enum JobAttribute { JA_Compressed, JA_Encrypted, JA_VerifyAfter, JA_DeleteOriginal, JA_AutoPrune }

    public enum StatusReportType { SR_None, SR_Basic, SR_Detailed }

    public enum DayOfWeekType { DOW_Sunday, DOW_Monday, DOW_Tuesday, DOW_Wednesday, DOW_Thursday, DOW_Friday, DOW_Saturday }

    public enum AttributeType { AT_ReadOnly, AT_Hidden, AT_System, AT_Archive, AT_Temporary }

    public enum FileObjectSearch { FOS_Folder, FOS_File }

    public enum ActivityState { AS_Idle, AS_Running, AS_Completed, AS_Cancelled }

    public enum ArchiveType { ART_Full, ART_Incremental }

    public enum EventType { ET_JobStarted, ET_JobCompleted, ET_JobCancelled, ET_RecoveryStarted, ET_RecoveryCompleted, ET_RecoveryCancelled, ET_DeviceAdded, ET_DeviceRemoved, ET_JobEstimate, ET_ScheduledJob }

    public interface IAMHost
    {
        User GetUser();
        Devices GetDevices();
        void FlushSettings();
        void GetDynamicUpdate(ref string url, ref string shortLink, ref string longMessage);
        bool NewHistoryEventAvailable { get; }
        long OpenHistoryEventSearch();
        void GetNextHistoryEvent(long searchId, EventNotification notification);
        void CloseHistoryEventSearch(long searchId);
        void GetHistoryEventFromId(string id, EventNotification notification);
        void ClearHistoryEventId(string id);
        void ClearAllHistoryEvents();
        void GetScheduledEventAtIndex(int index, EventNotification notification);
        void GetScheduledEventFromId(string id, EventNotification notification);
        bool ScheduledEventUpdate { get; }
        bool PauseScheduledEvents { get; set; }
    }

    [ComImport, Guid("D93FD0C6-91E4-493E-8E79-F4A78B96FE44"), CoClass(typeof(AMHostClass))]
    public interface AMHost : IAMHost
    {
    }

    public interface IJob
    {
        string Id { get; }
        string FriendlyName { get; set; }
        Device Device { get; }
        void AttachDeviceWithId(string deviceId);
        string ProxyDeviceId { get; set; }
        ActivityState State { get; }
        void Cancel();
        void FlushJobUpdates();
        int FolderCount { get; }
        string GetFolderAtIndex(int index);
        void AddFolder(string folder);
        void RemoveFolder(string folder);
        int ExcludeFolderCount { get; }
        string GetExcludeFolderAtIndex(int index);
        void AddExcludeFolder(string folder);
        void RemoveExcludeFolder(string folder);
        bool get_ExcludeFolderAttribute(AttributeType attribute);
        void set_ExcludeFolderAttribute(AttributeType attribute, bool exclude);
        bool get_ExcludeFileAttribute(AttributeType attribute);
        void set_ExcludeFileAttribute(AttributeType attribute, bool exclude);
        int IncludeSpecificationGroupCount { get; }
        SpecificationGroup GetIncludeSpecificationGroupAtIndex(int index);
        void AddIncludeSpecificationGroup(SpecificationGroup group);
        void RemoveIncludeSpecificationGroup(SpecificationGroup group);
        int ExcludeSpecificationGroupCount { get; }
        SpecificationGroup GetExcludeSpecificationGroupAtIndex(int index);
        void AddExcludeSpecificationGroup(SpecificationGroup group);
        void RemoveExcludeSpecificationGroup(SpecificationGroup group);
        bool this[JobAttribute attribute] { get; set; }
        bool IncrementalOnly { get; set; }
        int MaximumIncrementalCount { get; set; }
        int MinimumFullArchivesToKeep { get; set; }
        StatusReportType StatusReport { get; set; }
        int QueueCount { get; set; }
        ScheduleRuleType ScheduleRuleType { get; set; }
        DateTime TriggerDate { get; set; }
        bool get_ScheduleDayOfWeek(DayOfWeekType day);
        void set_ScheduleDayOfWeek(DayOfWeekType day, bool scheduled);
        ulong TriggerFileSize { get; set; }
        ulong TriggerFileCount { get; set; }
    }

    [ComImport, Guid("08404A3D-8B52-4A92-86A8-54C9CE1220DC"), CoClass(typeof(JobClass))]
    public interface Job : IJob
    {
    }

    public interface ISpecificationGroup
    {
        string Id { get; }
        string FriendlyName { get; set; }
        bool IsValid { get; }
        int SpecificationCount { get; }
        string GetSpecificationAtIndex(int index);
        void AddSpecification(string specification);
        void RemoveSpecification(string specification);
    }

    [ComImport, Guid("1FE5AA72-2643-42AA-B9B1-2E1BF3BBA958"), CoClass(typeof(SpecificationGroupClass))]
    public interface SpecificationGroup : ISpecificationGroup
    {
    }

    public interface IEventNotification
    {
        bool IsValid { get; }
        string Id { get; }
        DateTime Date { get; }
        EventType Type { get; }
        Job ParentJob { get; }
        string AssociatedArchiveId { get; }
        string AssociatedDeviceId { get; }
        string AssociatedExtraLogId { get; }
        ulong FileCount { get; }
        ulong TotalSize { get; }
    }

    [ComImport, Guid("AAF40C82-F74B-4E4F-BBA4-AE4C0AD81119"), CoClass(typeof(EventNotificationClass))]
    public interface EventNotification : IEventNotification
    {
    }

    public interface IFileObject
    {
        bool IsValid { get; }
        string Name { get; set; }
        ulong Size { get; set; }
        ulong VersionId { get; set; }
        bool IsFolder { get; set; }
    }

    [ComImport, Guid("D1DC601F-A705-468E-BE31-949EFE7DCB8F"), CoClass(typeof(FileObjectClass))]
    public interface FileObject : IFileObject
    {
    }

    /// <summary>
    /// The progress of the run or recovery under way.
    /// </summary>
    public interface IStatus
    {
        Job GetParentJob();
        ArchiveData GetParentArchive();
        string CurrentFilename { get; }
        ulong ProcessedFileCount { get; }
        ulong ProcessedFileSize { get; }
        ulong TotalFileCount { get; }
        ulong TotalFileSize { get; }
        int Progress { get; }
    }
}
