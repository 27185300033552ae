// Stand-in for the backup engine service's COM type library (AMServeLib): the storage devices.
// The stand-in works in memory, so that this program runs without the engine; a device is a
// folder of the file system, and nothing is written to it.
using System;
using System.Collections.Generic;
using System.IO;

namespace AMServeLib
{
    public class Devices
    {
        static readonly DeviceObjType[] configurableTypes = { DeviceObjType.DOT_UncPath, DeviceObjType.DOT_SelnodorOnlineBackupHost };

        readonly List<Device> devices = new List<Device>();

        /// <summary>
        /// Starts with one local device over AMSERVELIB_DEVICE_FOLDER, else over a folder in the
        /// user's local application data, created if missing.
        /// </summary>
        internal Devices()
        {
            string folder = Environment.GetEnvironmentVariable("AMSERVELIB_DEVICE_FOLDER");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ArchiveManager", "Device");
            Directory.CreateDirectory(folder);
            devices.Add(new Device(DeviceObjType.DOT_LocalFileSystem, folder));
        }

        public int DeviceCount
        {
            get { lock (Engine.Sync) return devices.Count; }
        }

        public Device GetDeviceAtIndex(int index)
        {
            lock (Engine.Sync)
                return index >= 0 && index < devices.Count ? devices[index] : null;
        }

        public Device GetDeviceWithId(string id)
        {
            lock (Engine.Sync)
                return devices.Find(d => d.Id == id);
        }

        /// <summary>
        /// The device types a user may add.
        /// </summary>
        public int ConfigurableDeviceTypeCount
        {
            get { return configurableTypes.Length; }
        }

        public DeviceObjType this[int index]
        {
            get { return configurableTypes[index]; }
        }

        /// <summary>
        /// Adds a device over an existing folder path. The online host's subscription is a
        /// licence, which this stand-in never grants, so that type is refused like any other.
        /// </summary>
        public Device ConfigureNewDevice(DeviceObjType type, string username, string password, string path, string accessCode, long reserved1, long reserved2)
        {
            if (type != DeviceObjType.DOT_UncPath || !Directory.Exists(path))
                return null;
            Device device = new Device(type, path);
            device.Username = username;
            device.Password = password;
            Add(device);
            return device;
        }

        public void RemoveDeviceWithId(string id)
        {
            int removed;
            lock (Engine.Sync)
                removed = devices.RemoveAll(d => d.Id == id);
            if (removed > 0)
                Engine.AddEvent(EventType.ET_DeviceRemoved, null, "", id, "", 0, 0);
        }

        public bool get_DoesDeviceIdHaveAssociatedArchivesOrJobs(string id)
        {
            lock (Engine.Sync)
                return Engine.User.Jobs.Exists(j => (j.Device != null && j.Device.Id == id) || j.ProxyDeviceId == id) || Engine.User.Archives.Exists(a => a.AssociatedDeviceId == id);
        }

        /// <summary>
        /// Adds a local device for each ready fixed drive that no local device is on yet.
        /// </summary>
        public void RescanDevices()
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType != DriveType.Fixed || !drive.IsReady)
                    continue;
                string root = drive.RootDirectory.FullName;
                bool listed;
                lock (Engine.Sync)
                    listed = devices.Exists(d => d.DeviceType == DeviceObjType.DOT_LocalFileSystem && Device.DriveOf(d.Folder)?.RootDirectory.FullName == root);
                if (!listed)
                    Add(new Device(DeviceObjType.DOT_LocalFileSystem, root));
            }
        }

        public void FlushSettings()
        {
        }

        void Add(Device device)
        {
            lock (Engine.Sync)
                devices.Add(device);
            Engine.AddEvent(EventType.ET_DeviceAdded, null, "", device.Id, "", 0, 0);
        }
    }

    public class Device
    {
        string containingFolder;

        internal Device(DeviceObjType type, string folder)
        {
            Id = Guid.NewGuid().ToString();
            DeviceType = type;
            FriendlyName = folder;
            ContainingFolder = folder;
            Username = "";
        }

        public string Id { get; private set; }
        public string FriendlyName { get; private set; }
        public DeviceObjType DeviceType { get; private set; }
        public string Username { get; set; }
        public string Password { internal get; set; }
        public ulong PruneStorageThreshold { get; set; }

        /// <summary>
        /// Bytes per second of the last run on this device, 0 before any.
        /// </summary>
        public ulong AverageTransferRate { get; internal set; }

        public ulong MaximumFilesize
        {
            get { return ulong.MaxValue; }
        }

        /// <summary>
        /// Stored with a trailing backslash. A folder that does not exist is refused, and the old
        /// one stays.
        /// </summary>
        public string ContainingFolder
        {
            get { return containingFolder; }
            set
            {
                if (Directory.Exists(LocalFolder(value)))
                    containingFolder = value.EndsWith("\\") ? value : value + "\\";
            }
        }

        internal string Folder
        {
            get { return LocalFolder(containingFolder); }
        }

        public bool Online
        {
            get { return DeviceType != DeviceObjType.DOT_SelnodorOnlineBackupHost && Directory.Exists(Folder); }
        }

        public ulong TotalBytes
        {
            get
            {
                DriveInfo drive = DriveOf(Folder);
                return drive != null ? (ulong)drive.TotalSize : 0;
            }
        }

        public ulong UsedBytes
        {
            get
            {
                DriveInfo drive = DriveOf(Folder);
                return drive != null ? (ulong)(drive.TotalSize - drive.TotalFreeSpace) : 0;
            }
        }

        public bool Ping()
        {
            return Online;
        }

        /// <summary>
        /// Accepts the new identity while the device's folder can be reached; never for the online
        /// host, whose stand-in refuses.
        /// </summary>
        public bool ValidateNewIdentity(string username, string password, string path, string accessCode, long reserved1, long reserved2)
        {
            return Online;
        }

        static string LocalFolder(string folder)
        {
            string trimmed = folder.TrimEnd('\\', '/');
            return trimmed.Length > 0 || folder.Length == 0 ? trimmed : folder.Substring(0, 1);
        }

        /// <summary>
        /// The ready drive whose root is the longest one holding the path.
        /// </summary>
        internal static DriveInfo DriveOf(string path)
        {
            DriveInfo found = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string root = drive.RootDirectory.FullName.TrimEnd('\\', '/');
                if (path.StartsWith(root, StringComparison.OrdinalIgnoreCase) && (path.Length == root.Length || path[root.Length] == '\\' || path[root.Length] == '/')
                    && drive.IsReady && (found == null || root.Length >= found.RootDirectory.FullName.TrimEnd('\\', '/').Length))
                    found = drive;
            }
            return found;
        }
    }
}
