// --- Client API Functions ---

using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml;
using System.Security;

namespace DraraVo
{
    /// <summary>
    /// The DispId values fix the dispatch numbers that late-bound callers use; renumbering or
    /// reusing one changes which method those callers reach.
    /// </summary>
    [GuidAttribute("06D0F7F5-64BA-42DC-9CB7-1282ABD72659"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IDraraVo
    {
        [DispId(1)]
        void LogToFile(string Name);
        
        [DispId(2)]
        bool Configure(IConnectionDetail cd);

        [DispId(3)]
        void GetConnectionDetail([Out] out IConnectionDetail cd);

        /// <summary>
        /// DeviceDetail is passed by ref, so the implementation may hand back a different object
        /// from the one the caller supplied.
        /// </summary>
        [DispId(4)]
        void Activate(string AccessId, ref IDeviceDetail DeviceDetail);

        [DispId(5)]
        void Login(ref IDeviceDetail DeviceDetail);

        [DispId(6)]
        bool Logout();

        [DispId(7)]
        IStatsInfo GetStats();

        /// <summary>
        /// SizeParamIndex is zero-based, so 2 names Count: with Count = 4096 the marshaler copies
        /// 4096 bytes from the caller's Buffer.
        /// </summary>
        [DispId(8)]
        bool UploadPiece(ref IFileHandle Handle, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] Buffer, int Count);

        [DispId(9)]
        bool UploadFinalize(ref IFileHandle Handle, ISyncDetail SyncDetail, string ClientXml);

        [DispId(10)]
        bool DownloadInitialize(ref IFileHandle Handle, ref string ClientXml);

        /// <summary>
        /// Here the array is Out with byte elements and Count again sets its size, so the marshaler
        /// copies Count bytes back to the caller; BytesRead is returned as a separate value.
        /// </summary>
        [DispId(11)]
        bool DownloadPiece(ref IFileHandle Handle, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)] byte[] Buffer, int Count, out int BytesRead);

        [DispId(12)]
        bool GetFileInfo(ref IFileHandle Handle, ref string Xml);

        [DispId(13)]
        bool GetFolderInfo(ref IFileHandle Handle, ref string Xml);

        [DispId(14)]
        bool DeleteFileObject(ref IFileHandle Handle);

        [DispId(15)]
        bool DeleteFolder(ref IFileHandle Handle);

        [DispId(16)]
        bool RenameFileObject(ref IFileHandle Handle, string NewFilename);

        [DispId(17)]
        bool RenameFolder(ref IFileHandle Handle, string NewFoldername);

        [DispId(18)]
        bool SyncDatabase(ref IFileHandle Handle, string AckId, bool bRequestSync, bool bForceResync, ref string Xml);
    }
}
