// --- Extended Client API Functions ---

using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security;


namespace DraraVo
{
    /// <summary>
    /// Class to store the retrieved information from the GetStats function call in the DraraVo interface
    /// </summary>
    [GuidAttribute("D37DAF36-1273-4451-B69E-8504F7F000DD"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class StatsInfoClass : IStatsInfo
    {
        /// <summary>
        /// These two are public fields because Status and Valid have getters only, both here and on
        /// IStatsInfo; assigning the fields directly is the only way managed code can set them, and
        /// COM never sees the fields because ClassInterfaceType.None exposes just the interface.
        /// </summary>
        public bool mbValid;
        public int mStatus;

        /// <summary>
        /// Byte counts and bandwidth figures are held as given; nothing here checks that UsedBytes
        /// stays within TotalBytes or that BandwidthUsed stays within BandwidthLimit.
        /// </summary>
        private UInt64 mTotalBytes;
        private UInt64 mUsedBytes;
        private UInt64 mBandwidthLimit;
        private UInt64 mBandwidthUsed;
        private UInt64 mBandwidthLimitRange;
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned; over COM the DateTime is marshaled as an
        /// automation DATE.
        /// </summary>
        private DateTime mLastWriteDate;
        private string mDeviceId;

        public int Status
        {
            get { return mStatus; }
        }
        public bool Valid
        {
            get { return mbValid; }
        }
        public UInt64 TotalBytes
        {
            get { return mTotalBytes; }
            set { mTotalBytes = value; }
        }
        public UInt64 UsedBytes
        {
            get { return mUsedBytes; }
            set { mUsedBytes = value; }
        }
        public UInt64 BandwidthLimit
        {
            get { return mBandwidthLimit; }
            set { mBandwidthLimit = value; }
        }
        public UInt64 BandwidthUsed
        {
            get { return mBandwidthUsed; }
            set { mBandwidthUsed = value; }
        }
        public UInt64 BandwidthLimitRange
        {
            get { return mBandwidthLimitRange; }
            set { mBandwidthLimitRange = value; }
        }
        public DateTime LastWriteDate
        {
            get { return mLastWriteDate; }
            set { mLastWriteDate = value; }
        }
        public string DeviceId
        {
            get { return mDeviceId; }
            set { mDeviceId = value; }
        }
        
    }

    /// <summary>
    /// Class to store the retrieved information from the Upload and Download function calls in the DraraVo interface
    /// </summary>
    [GuidAttribute("AD676F61-7521-49E5-A333-D7E1DB330C2C"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class FileHandleClass : IFileHandle
    {
        /// <summary>
        /// Public for the same reason as in StatsInfoClass: Status and Sha1Hash have no setters, so
        /// code that fills a handle writes these fields directly.
        /// </summary>
        public int mStatus;

        public int mPiece;
        public UInt64 mFilesize;
        public UInt64 mFlags;
        public string mFilename;
        public string mFileId;
        public string mSha1Hash;

        public int Status
        {
            get { return mStatus; }
        }
        public int Piece
        {
            get { return mPiece; }
            set { mPiece = value; }
        }
        public UInt64 Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }
        public UInt64 Filesize
        {
            get { return mFilesize; }
            set { mFilesize = value; }
        }
        public string Filename
        {
            get { return mFilename; }
            set { mFilename = value; }
        }
        /// <summary>
        /// FileId has a setter on the class, but IFileHandle lists only its getter, so COM callers
        /// can read the id but cannot replace it.
        /// </summary>
        public string FileId
        {
            get { return mFileId; }
            set { mFileId = value; }
        }
        /// <summary>
        /// Returns whatever string was stored in mSha1Hash; no hashing happens in this class.
        /// </summary>
        public string Sha1Hash
        {
            get { return mSha1Hash; }
        }

    }

    // The Interfaces containing the structures to return using COM interface:

    [GuidAttribute("AA813BF8-B8D9-4366-B01B-A650D6C59531"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IStatsInfo
    {
        /// <summary>
        /// Every member is get-only, so COM clients receive the stats as values they cannot edit.
        /// </summary>
        bool Valid { get; }
        int Status { get; }
        UInt64 TotalBytes { get; }
        UInt64 UsedBytes { get; }
        UInt64 BandwidthLimit { get; }
        UInt64 BandwidthUsed { get; }
        UInt64 BandwidthLimitRange { get; }
        DateTime LastWriteDate { get; }
        string DeviceId { get; }
    }

    /// <summary>
    /// Piece, Filesize, Flags and Filename are writable through COM, while Status, FileId and
    /// Sha1Hash are read-only to COM callers.
    /// </summary>
    [GuidAttribute("03B8B5FD-11F7-40EC-82A6-50C1BC451108"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IFileHandle
    {
        int Status { get;}
        int Piece { get; set; }
        UInt64 Filesize { get; set; }
        UInt64 Flags { get; set; }
        string Filename { get; set; }
        string FileId { get; }
        string Sha1Hash { get; }
    }


}
