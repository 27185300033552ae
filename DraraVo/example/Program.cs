// Example: drives DraraVoClass against the online backup host (or its stand-in, stubs/DraraVoServer).

using System;
using System.IO;
using System.Linq;
using DraraVo;

namespace DraraVoExample
{
	class Program
	{
		/// <summary>
		/// Runs one full round trip against a server on this machine. It exits with 0 only when the
		/// downloaded copy matches the uploaded file, 1 when it differs, and 2 on a wrong argument
		/// count.
		/// </summary>
		static int Main(string[] args)
		{
			if (args.Length != 8)
			{
				Console.Error.WriteLine("usage: DraraVoExample PORT USERNAME USERID PASSWORD HOSTID HOSTNAME FILE DOWNLOADPATH");
				return 2;
			}
			DraraVoClass dv = new DraraVoClass();
			// Only the port comes from the command line for the address. Configure reports false
			// unless all eight strings are non-empty.
			ConnectionDetailClass cd = new ConnectionDetailClass { Url = "127.0.0.1:" + args[0], Username = args[1], UserId = args[2],
				Password = args[3], HostId = args[4], HostName = args[5], ClientName = "example", DeviceId = "example-device" };
			Console.WriteLine("configure: {0}", dv.Configure(cd));

			IDeviceDetail dd = new DeviceDetailClass();
			dv.Login(ref dd);
			Console.WriteLine("login: valid={0}, status={1}", dd.Valid, dd.Status);

			// upload in four pieces
			byte[] data = File.ReadAllBytes(args[6]);
			string name = "example/" + Path.GetFileName(args[6]);
			// Piece size is the length divided by four, rounded up, and at least 1. For example,
			// 10 bytes gives size 3 and pieces of 3, 3, 3 and 1. An empty file still sends one
			// empty piece, because the loop body runs once.
			int size = Math.Max(1, (data.Length + 3) / 4);
			IFileHandle h = new FileHandleClass { Filename = name };
			bool ok = true;
			int off = 0;
			do
			{
				byte[] piece = data.Skip(off).Take(size).ToArray();
				ok = dv.UploadPiece(ref h, piece, piece.Length);
				off += size;
			} while (ok && off < data.Length);
			h.Filesize = (ulong)data.Length;
			// UploadPiece advances h.Piece after each accepted piece, so here it holds the piece
			// count that UploadFinalize sends as the total.
			ok = ok && dv.UploadFinalize(ref h, new SyncDetailClass(), "");
			Console.WriteLine("upload {0}: {1}, {2} pieces, status={3}, fid={4}, sha1={5}", name, ok, h.Piece, h.Status, h.FileId, h.Sha1Hash);

			IFileHandle folder = new FileHandleClass { Filename = "example" };
			string xml = "";
			// GetFileInfo stores the next index in folder.Piece and sets Flags to 1 on the last
			// page, so this loop pages until then or until a call fails.
			do
			{
				ok = dv.GetFileInfo(ref folder, ref xml);
				Console.WriteLine("list example: {0}, {1}", ok, xml);
			} while (ok && folder.Flags == 0);

			IFileHandle d = new FileHandleClass { Filename = name };
			string clientXml = "";
			ok = dv.DownloadInitialize(ref d, ref clientXml);
			int pieces = d.Piece;
			// The download buffer has the upload piece size, so each returned piece must fit in
			// it. DownloadPiece reports 0 bytes read on failure, so nothing is written in that
			// case.
			byte[] buffer = new byte[size];
			using (FileStream fs = File.Create(args[7]))
			{
				for (int i = 0; ok && i < pieces; i++)
				{
					int read;
					// DownloadInitialize put the total piece count into Piece, so the index is set
					// before every request.
					d.Piece = i;
					ok = dv.DownloadPiece(ref d, buffer, buffer.Length, out read);
					fs.Write(buffer, 0, read);
				}
			}
			bool equal = File.ReadAllBytes(args[7]).SequenceEqual(data);
			Console.WriteLine("download to {0}: {1}, {2} pieces, equal to the uploaded file: {3}", args[7], ok, pieces, equal);

			string renamed = name + ".renamed";
			// Renames through the upload handle, whose Filename is still the uploaded name; the
			// delete below then needs a new handle with the new name.
			Console.WriteLine("rename to {0}: {1}", renamed, dv.RenameFileObject(ref h, renamed));

			IStatsInfo stats = dv.GetStats();
			Console.WriteLine("stats: valid={0}, used={1}, total={2}, last write={3}", stats.Valid, stats.UsedBytes, stats.TotalBytes, stats.LastWriteDate);

			IFileHandle r = new FileHandleClass { Filename = renamed };
			Console.WriteLine("delete {0}: {1}", renamed, dv.DeleteFileObject(ref r));
			Console.WriteLine("logout: {0}", dv.Logout());
			return equal ? 0 : 1;
		}
	}
}
