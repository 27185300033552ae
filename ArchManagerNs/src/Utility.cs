/*
 * Holds the host interface the main window sets, and turns product values, sizes, version ids and
 * engine enumerations into display text. IsPremium and getEventString both reach the user and
 * engine through the host, so it must be set before they are read. Sizes are either formatted as
 * text by FormatSize, or split into a value and unit by convertFileSize and rebuilt by
 * getRawFileSize. Version ids go to and from DateTime through one fixed format.
 */
using System;
using System.Globalization;
using System.Reflection;
using AMServeLib;
using ArchManagerNs.Resources;

namespace ArchManagerNs
{
    /// <summary>
    /// Product values and the formatting helpers shared by the main window, wizards and dialogs.
    /// </summary>
    public static class Utility
    {
        public enum RestoreItemType
        {
            eUnknown,
            eSingleFile,
            eSingleFolder,
            eSubFolders
        }

        /// <summary>
        /// A version id is its version's local date and time written as yyyyMMddHHmmss, so ids
        /// order as their dates do.
        /// </summary>
        private const string mVersionIdFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// Stays null until the main window assigns Host, so IsPremium and getEventString must not
        /// be used before that.
        /// </summary>
        private static IAMAccess mHost = null;

        /// <summary>
        /// The main window sets itself here when it starts.
        /// </summary>
        public static IAMAccess Host
        {
            get { return mHost; }
            set { mHost = value; }
        }

        public static string ProductShortName
        {
            get { return "Archive Manager"; }
        }

        public static string ProductLongName
        {
            get { return ProductResources.str_main_window_title_do_not_localize; }
        }

        public static string ProductVersion
        {
            // Reads the version from the executing assembly's own metadata and formats it as
            // Version.ToString gives it.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// This build's edition. It is not one of the online host editions (510, 511).
        /// </summary>
        public static string ProductSku
        {
            get { return "100"; }
        }

        public static string ProductPurchaseUrl
        {
            get { return "https://www.example.com/archive-manager/purchase"; }
        }

        /// <summary>
        /// The advanced wizard needs a registered licence: authenticated, not a trial and not
        /// expired.
        /// </summary>
        public static bool IsPremium
        {
            get
            {
                User user = Host.AMUser;
                // All three checks read the user the host reports at that moment, so the result
                // can change from one read to the next.
                return user.IsAuthenticated && !user.IsTrial && !user.IsExpired;
            }
        }

        public static string WizardTitleBackgroundGradientColor
        {
            get { return "#bebbb1"; }
        }

        /// <summary>
        /// A new array is built on each read. Its index matches the unit counter of FormatSize and
        /// the unitIndex of convertFileSize, from 0 for bytes up to 4 for TB.
        /// </summary>
        private static string[] SizeUnits
        {
            get { return new string[] { ProductResources.str_bytes, ProductResources.str_kb, ProductResources.str_mb, ProductResources.str_gb, ProductResources.str_tb }; }
        }

        public static string FormatSize(ulong size)
        {
            double value = size;
            int unit = 0;
            // Divides by 1024 while the value is at least 1024, stopping at TB. So 1536 gives 1.5
            // KB, 1023 stays 1023 bytes, and sizes beyond TB show as thousands of TB. Bytes print
            // with no decimals; larger units keep up to two, with the current culture's separator.
            while (value >= 1024 && unit < 4)
            {
                value /= 1024;
                unit++;
            }
            return String.Format((unit == 0) ? "{0:0} {1}" : "{0:0.##} {1}", value, SizeUnits[unit]);
        }

        public static string FormatRate(ulong bytesPerSecond)
        {
            // Appends a per-second suffix to FormatSize's text, so 1536 gives 1.5 KB/Sec.
            return String.Format("{0}/Sec", FormatSize(bytesPerSecond));
        }

        /// <summary>
        /// Splits a byte count into a value and a unit index (0 bytes, 1 KB, 2 MB, 3 GB, 4 TB),
        /// taking the largest unit that divides it exactly, and larger ones while the value is
        /// over 99999.
        /// </summary>
        public static void convertFileSize(ulong rawSize, ref ulong value, ref int unitIndex)
        {
            value = rawSize;
            unitIndex = 0;
            // The value > 0 test keeps zero at bytes, since zero would otherwise pass the modulo
            // test on every step. Division is integral: 2048 gives 2 KB, and 1536 stays 1536 bytes
            // because it is neither a multiple of 1024 nor over 99999. 200000 becomes 195 KB and
            // drops the remainder, so getRawFileSize gives back the input only when every division
            // was exact.
            while (unitIndex < 4 && value > 0 && (value % 1024 == 0 || value > 99999))
            {
                value /= 1024;
                unitIndex++;
            }
        }

        public static ulong getRawFileSize(ulong value, int unitIndex)
        {
            // Multiplies by 1024 once per unit step, so (2, 1) gives 2048 and (195, 1) gives
            // 199680. A unitIndex of zero or less returns the value unchanged.
            for (int i = 0; i < unitIndex; i++)
            {
                value *= 1024;
            }
            return value;
        }

        public static string DateTimeToVersionId(DateTime date)
        {
            // The invariant culture keeps the id as fourteen ASCII digits on the Gregorian
            // calendar, whatever the user's locale. The DateTime's Kind is not recorded.
            return date.ToString(mVersionIdFormat, CultureInfo.InvariantCulture);
        }

        public static DateTime versionIdToDateTime(string versionId)
        {
            // Accepts only that exact fourteen-digit form and throws FormatException on anything
            // else; the result has Kind Unspecified.
            return DateTime.ParseExact(versionId, mVersionIdFormat, CultureInfo.InvariantCulture);
        }

        public static string getScheduleType(ScheduleRuleType type)
        {
            switch (type)
            {
                case ScheduleRuleType.SRT_Hourly: return ProductResources.str_hourly;
                case ScheduleRuleType.SRT_Daily: return ProductResources.str_daily;
                case ScheduleRuleType.SRT_Weekly: return ProductResources.str_weekly;
                case ScheduleRuleType.SRT_Monthly: return ProductResources.str_monthly;
                case ScheduleRuleType.SRT_SelectableDays: return ProductResources.str_custom_day;
                // Any rule type not matched above, including unlisted values, reads as run
                // manually.
                default: return ProductResources.str_run_manually;
            }
        }

        public static string getArchiveType(ArchiveType type)
        {
            // Every archive type other than incremental is labelled full.
            return (type == ArchiveType.ART_Incremental) ? ProductResources.str_incremental : ProductResources.str_full;
        }

        public static string getActivityStateString(ActivityState state)
        {
            switch (state)
            {
                case ActivityState.AS_Running: return ProductResources.str_active;
                case ActivityState.AS_Completed: return ProductResources.str_completed;
                case ActivityState.AS_Cancelled: return ProductResources.str_user_cancelled;
                // Any state not matched above reads as idle.
                default: return ProductResources.str_idle;
            }
        }

        public static string getDeviceType(DeviceObjType type)
        {
            switch (type)
            {
                case DeviceObjType.DOT_UncPath: return ProductResources.str_unc_path;
                case DeviceObjType.DOT_SelnodorOnlineBackupHost: return ProductResources.str_online_backup_host;
                // Device types other than UNC path and online backup host read as local disk.
                default: return ProductResources.str_local_disk;
            }
        }

        public static string getEventTypeString(EventType type)
        {
            switch (type)
            {
                case EventType.ET_JobStarted: return ProductResources.str_event_job_started;
                case EventType.ET_JobCompleted: return ProductResources.str_event_job_completed;
                case EventType.ET_JobCancelled: return ProductResources.str_event_job_cancelled;
                case EventType.ET_RecoveryStarted: return ProductResources.str_event_recovery_started;
                case EventType.ET_RecoveryCompleted: return ProductResources.str_event_recovery_completed;
                case EventType.ET_RecoveryCancelled: return ProductResources.str_event_recovery_cancelled;
                case EventType.ET_DeviceAdded: return ProductResources.str_event_device_added;
                case EventType.ET_DeviceRemoved: return ProductResources.str_event_device_removed;
                case EventType.ET_JobEstimate: return ProductResources.str_event_job_estimate;
                // Unlisted event types read as a scheduled job event.
                default: return ProductResources.str_event_scheduled_job;
            }
        }

        /// <summary>
        /// The event's type and what it concerns: its job, else its archive, else its device.
        /// With bDetailed, the file count and size follow when the event carries them.
        /// </summary>
        public static string getEventString(EventNotification evt, bool bDetailed)
        {
            // The subject stays empty when the event has no job and neither id finds an object,
            // which leaves the type followed by a colon and a space.
            string subject = "";
            if (evt.ParentJob != null)
            {
                subject = evt.ParentJob.FriendlyName;
            }
            else if (evt.AssociatedArchiveId.Length > 0 && Host.AMUser.GetArchiveWithId(evt.AssociatedArchiveId) != null)
            {
                subject = Host.AMUser.GetArchiveWithId(evt.AssociatedArchiveId).FriendlyName;
            }
            else if (evt.AssociatedDeviceId.Length > 0 && Host.AMEngine.GetDevices().GetDeviceWithId(evt.AssociatedDeviceId) != null)
            {
                subject = Host.AMEngine.GetDevices().GetDeviceWithId(evt.AssociatedDeviceId).FriendlyName;
            }

            string text = String.Format("{0}: {1}", getEventTypeString(evt.Type), subject);
            // Events with no file count stay short even when bDetailed is set. For example, 12
            // files totalling 1536 bytes append 12, the localized word for files, and 1.5 KB in
            // parentheses.
            if (bDetailed && evt.FileCount > 0)
            {
                text = String.Format("{0} ({1} {2}, {3})", text, evt.FileCount, ProductResources.str_files, FormatSize(evt.TotalSize));
            }
            return text;
        }
    }
}
