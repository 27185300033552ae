// --- Basic Client API Functions ---

using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security;

namespace DraraVo
{
    /// <summary>
    /// Class used to store all the information about the DraraVo class.
    /// </summary>
    [GuidAttribute("D566C5AF-8CCE-405A-B8D8-5DC587D355EC"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class ConnectionDetailClass : IConnectionDetail
    {
        /// <summary>
        /// Plain backing fields for the connection settings; the setters store whatever they
        /// receive, including null, with no trimming or validation.
        /// </summary>
        private string mUsername;
        private string mUserId;
        private string mPassword;
        private string mUrl;
        private string mHostId;
        private string mHostName;
        private string mClientName;
        private string mDeviceId;
        /// <summary>
        /// Configured and mAccessId are not members of IConnectionDetail, and
        /// ClassInterfaceType.None stops a class interface from being generated, so COM clients
        /// cannot reach them; only managed code holding a ConnectionDetailClass reference can read
        /// or set them.
        /// </summary>
        private bool mbconfigured;
        private string mSessionId;
        private string mAccessId;

        /// <summary>
        /// Starts false, as a new bool field does, and nothing in this class changes it; it stays
        /// false until a caller assigns it.
        /// </summary>
        public bool Configured
        {
            get { return mbconfigured; }
            set { mbconfigured = value; }
        }
        public string Username
        {
            get { return mUsername; }
            set { mUsername = value; }
        }
        public string UserId
        {
            get { return mUserId; }
            set { mUserId = value; }
        }
        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }
        public string Url
        {
            get { return mUrl; }
            set { mUrl = value; }
        }
        public string HostId
        {
            get { return mHostId; }
            set { mHostId = value; }
        }
        public string HostName
        {
            get { return mHostName; }
            set { mHostName = value; }
        }
        public string ClientName
        {
            get { return mClientName; }
            set { mClientName = value; }
        }
        public string DeviceId
        {
            get { return mDeviceId; }
            set { mDeviceId = value; }
        }
        public string SessionId
        {
            get { return mSessionId; }
            set { mSessionId = value; }
        }
        public string AccessId
        {
            get { return mAccessId; }
            set { mAccessId = value; }
        }
    }

    /// <summary>
    /// Class used for retrieving the Sync Detail's Flag and Sync Type that was sent previously by the client.
    /// </summary>
    [GuidAttribute("1C487F64-1EA0-474E-9ED5-71B42C6C1482"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class SyncDetailClass : ISyncDetail
    {
        /// <summary>
        /// Both values are stored as unsigned 64-bit numbers and passed through unchanged; this
        /// class does not interpret any flag bits or sync type codes.
        /// </summary>
        private UInt64 mFlags;
        private UInt64 mSyncType;
        /// <summary>
        /// False for a new instance; ISyncDetail has a setter for it, so COM clients as well as
        /// managed code can change it after creation.
        /// </summary>
        private bool mbIsCancelled;

        public UInt64 Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }

        public UInt64 SyncType
        {
            get { return mSyncType; }
            set { mSyncType = value; }
        }
        public bool IsCancelled
        {
            get { return mbIsCancelled; }
            set { mbIsCancelled = value; }
        }
    }

    /// <summary>
    /// Class used for storing the information recieved from the server upon the Activation of the Client.
    /// </summary>
    [GuidAttribute("67978F93-692A-4789-ADE3-D11B37A771B4"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class DeviceDetailClass : IDeviceDetail
    {
        /// <summary>
        /// IDeviceDetail exposes these values with getters only, so COM callers can read them but
        /// not change them; the public setters on this class serve managed code that builds the
        /// result.
        /// </summary>
        private bool mbValid;
        private int mStatus;

        /// <summary>
        /// All three start at zero until assigned, so reading the object alone cannot tell a zero
        /// RetrySeconds or MaximumFileSize apart from an unset one.
        /// </summary>
        private UInt64 mRetrySeconds;
        private UInt64 mMaximumFileSize;
        private UInt64 mAccessFlags;

        public int Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }
        public bool Valid
        {
            get { return mbValid; }
            set { mbValid = value; }
        }
        public UInt64 RetrySeconds
        {
            get { return mRetrySeconds; }
            set { mRetrySeconds = value; }
        }
        public UInt64 MaximumFileSize
        {
            get { return mMaximumFileSize; }
            set { mMaximumFileSize = value; }
        }
        public UInt64 AccessFlags
        {
            get { return mAccessFlags; }
            set { mAccessFlags = value; }
        }
    }

    /// <summary>
    /// A dual interface, so callers can bind through the vtable or late-bound through IDispatch;
    /// registered clients find the interface by this GUID, so changing it breaks them.
    /// </summary>
    [GuidAttribute("018CA7A8-08CC-4370-888F-FE8555F68D10"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface ISyncDetail
    {
        UInt64 Flags { get; set; }
        UInt64 SyncType { get; set; }
        bool IsCancelled { get; set; }
    }

    /// <summary>
    /// A read-only view of DeviceDetailClass; the order of the properties here sets the vtable slot
    /// order seen by early-bound clients.
    /// </summary>
    [GuidAttribute("FBB65F93-CC51-44AB-ADA8-70FFFDB832DF"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IDeviceDetail
    {
        bool Valid { get; }
        int Status { get; }
        UInt64 RetrySeconds { get; }
        UInt64 MaximumFileSize { get; }
        UInt64 AccessFlags { get; }
    }

    /// <summary>
    /// Every member has both get and set, so a COM client can fill in a ConnectionDetailClass
    /// itself before passing it to Configure.
    /// </summary>
    [GuidAttribute("47508BB3-82BA-4BBB-94E0-09FF25446F66"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IConnectionDetail
    {
        string Username { get; set; }
        string UserId { get; set; }
        string Password { get; set; }
        string Url { get; set; }
        string HostId { get; set; }
        string HostName { get; set; }
        string ClientName { get; set; }
        string DeviceId { get; set; }
        string SessionId { get; set; }
    }
}
