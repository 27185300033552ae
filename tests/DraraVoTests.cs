/*
 * Tests the DraraVo client class against a DraraVoServer that DraraVoFixture starts in the same
 * process. xUnit creates the fixture once for the test class and shares it across the tests, so
 * uploads from one test stay in the shared folder while the others run, and each test uses its own
 * file names. Client builds a connection from the fixture's constants, LoggedIn adds a checked
 * login, and Upload sends data in 1000-byte pieces before finalizing. Results are checked both
 * through client calls and directly against the files the server stores under the fixture's
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using DraraVo;
using Xunit;

namespace Tests
{
	// starts the online host's stand-in server on a free loopback port, storing in a temp folder
	public class DraraVoFixture : IDisposable
	{
		public const string Username = "tester", UserId = "1001", Password = "secret", HostName = "testhost", AccessCode = "ACCESS-1";
		public const string HostId = "0123456789abcdef0123456789abcdef-host";
		/// <summary>
		/// 1 &lt;&lt; 20 is 1,048,576 bytes, which comes back as both MaximumFileSize and
		/// TotalBytes.
		/// </summary>
		public const long Quota = 1 << 20;
		/// <summary>
		/// A GUID in "N" format makes the folder unique per fixture; Dispose deletes it
		/// recursively.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "draravo-" + Guid.NewGuid().ToString("N"));
		public readonly int Port;

		public DraraVoFixture()
		{
			// Binding to port 0 lets the OS pick a free port, which is read and then released for
			// the server to use.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			Port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			// The server takes its settings as positional strings.
			new DraraVoServer.Server(new[] { Port.ToString(), Username, UserId, Password, HostId, HostName, AccessCode, Folder, Quota.ToString() }).Start();
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}
	}

	public class DraraVoTests : IClassFixture<DraraVoFixture>
	{
		readonly DraraVoFixture fx;

		public DraraVoTests(DraraVoFixture fx)
		{
			this.fx = fx;
		}

		/// <summary>
		/// Takes the password as a parameter so the refused-login test can pass a wrong one; the
		/// address carries no scheme.
		/// </summary>
		DraraVoClass Client(string password = DraraVoFixture.Password)
		{
			DraraVoClass dv = new DraraVoClass();
			dv.Configure(new ConnectionDetailClass { Url = "127.0.0.1:" + fx.Port, Username = DraraVoFixture.Username, UserId = DraraVoFixture.UserId,
				Password = password, HostId = DraraVoFixture.HostId, HostName = DraraVoFixture.HostName, ClientName = "tests", DeviceId = "dev-1" });
			return dv;
		}

		IDeviceDetail Login(DraraVoClass dv)
		{
			IDeviceDetail dd = new DeviceDetailClass();
			dv.Login(ref dd);
			return dd;
		}

		DraraVoClass LoggedIn()
		{
			DraraVoClass dv = Client();
			Assert.True(Login(dv).Valid);
			return dv;
		}

		/// <summary>
		/// Deterministic bytes (i * 7 + 3), truncated to a byte: i = 0 gives 3, i = 1 gives 10, i =
		/// 37 gives 262, which wraps to 6.
		/// </summary>
		static byte[] Data(int n)
		{
			return Enumerable.Range(0, n).Select(i => (byte)(i * 7 + 3)).ToArray();
		}

		static IFileHandle Handle(string name)
		{
			return new FileHandleClass { Filename = name };
		}

		// uploads data in pieces of 1000 bytes
		static IFileHandle Upload(DraraVoClass dv, string name, byte[] data, string clientXml = "")
		{
			IFileHandle h = Handle(name);
			for (int off = 0; off < data.Length; off += 1000)
				Assert.True(dv.UploadPiece(ref h, data.Skip(off).Take(1000).ToArray(), Math.Min(1000, data.Length - off)));
			h.Filesize = (ulong)data.Length;
			Assert.True(dv.UploadFinalize(ref h, new SyncDetailClass(), clientXml));
			return h;
		}

		string Stored(string name)
		{
			return Path.Combine(fx.Folder, name);
		}

		[Fact]
		public void ConfigureKeepsConnectionDetail()
		{
			DraraVoClass dv = Client();
			IConnectionDetail cd;
			dv.GetConnectionDetail(out cd);
			Assert.Equal("127.0.0.1:" + fx.Port, cd.Url);
			Assert.Equal(DraraVoFixture.HostId, cd.HostId);
			Assert.Equal("dev-1", cd.DeviceId);
		}

		[Fact]
		public void ActivateWithAccessCodeOpensSession()
		{
			DraraVoClass dv = Client();
			IDeviceDetail dd = new DeviceDetailClass();
			dv.Activate(DraraVoFixture.AccessCode, ref dd);
			Assert.True(dd.Valid);
			Assert.Equal((ulong)DraraVoFixture.Quota, dd.MaximumFileSize);
			Assert.True(dv.GetStats().Valid);
		}

		[Fact]
		public void LoginOpensSession()
		{
			DraraVoClass dv = Client();
			IDeviceDetail dd = Login(dv);
			IConnectionDetail cd;
			dv.GetConnectionDetail(out cd);
			Assert.True(dd.Valid);
			Assert.Equal(0, dd.Status);
			// After login the session id must have exactly SESSION_ID_LENGTH characters.
			Assert.Equal(DraraVoClass.SESSION_ID_LENGTH, cd.SessionId.Length);
		}

		[Fact]
		public void LogoutEndsSession()
		{
			DraraVoClass dv = LoggedIn();
			IConnectionDetail cd;
			dv.GetConnectionDetail(out cd);
			Assert.True(dv.Logout());
			// The detail fetched before logout shows an empty session afterwards, so logout clears
			// the same object the client handed out.
			Assert.Equal("", cd.SessionId);
		}

		[Fact]
		public void GetStatsReportsStorage()
		{
			DraraVoClass dv = LoggedIn();
			Upload(dv, "stats.bin", Data(1500));
			IStatsInfo stats = dv.GetStats();
			Assert.True(stats.Valid);
			Assert.Equal((ulong)DraraVoFixture.Quota, stats.TotalBytes);
			// Used bytes are compared with every file in the shared folder, which includes uploads
			// made by other tests.
			Assert.Equal((ulong)new DirectoryInfo(fx.Folder).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length), stats.UsedBytes);
			Assert.InRange(stats.LastWriteDate, DateTime.Now.AddMinutes(-1), DateTime.Now);
		}

		[Fact]
		public void UploadStoresPiecesInOrder()
		{
			DraraVoClass dv = LoggedIn();
			byte[] data = Data(2500);
			IFileHandle h = Upload(dv, "up/three.bin", data);
			// 2500 bytes leave the handle at piece 3; the expected hash is the lowercase hex SHA-1
			// with the dashes removed.
			Assert.Equal(3, h.Piece);
			Assert.Equal(BitConverter.ToString(SHA1.Create().ComputeHash(data)).Replace("-", "").ToLowerInvariant(), h.Sha1Hash);
			Assert.Equal(data, File.ReadAllBytes(Stored("up/three.bin")));
		}

		[Fact]
		public void DownloadReturnsUploadedBytes()
		{
			DraraVoClass dv = LoggedIn();
			byte[] data = Data(2300);
			Upload(dv, "down.bin", data, "<note>x</note>");
			IFileHandle d = Handle("down.bin");
			string clientXml = "";
			Assert.True(dv.DownloadInitialize(ref d, ref clientXml));
			Assert.Equal("<note>x</note>", clientXml);
			MemoryStream got = new MemoryStream();
			byte[] buffer = new byte[1000];
			// The piece count set by DownloadInitialize is read once into n, because the loop then
			// overwrites Piece with each index.
			for (int i = 0, n = d.Piece; i < n; i++)
			{
				int read;
				d.Piece = i;
				Assert.True(dv.DownloadPiece(ref d, buffer, buffer.Length, out read));
				got.Write(buffer, 0, read);
			}
			Assert.Equal(data, got.ToArray());
		}

		[Fact]
		public void FileAndFolderInfoListFolder()
		{
			DraraVoClass dv = LoggedIn();
			Upload(dv, "info/a.bin", Data(10));
			Upload(dv, "info/sub/b.bin", Data(10));
			IFileHandle h = Handle("info");
			string xml = "";
			// File info lists only the folder's direct files, and folder info lists only its
			// subfolders.
			Assert.True(dv.GetFileInfo(ref h, ref xml));
			Assert.Contains("<name>a.bin</name><size>10</size>", xml);
			Assert.DoesNotContain("b.bin", xml);
			Assert.Equal(1UL, h.Flags);
			h = Handle("info");
			Assert.True(dv.GetFolderInfo(ref h, ref xml));
			Assert.Contains("<folder><name>sub</name>", xml);
			Assert.DoesNotContain("a.bin", xml);
		}

		[Fact]
		public void RenameAndDeleteFile()
		{
			DraraVoClass dv = LoggedIn();
			IFileHandle h = Upload(dv, "ren/a.bin", Data(10));
			Assert.True(dv.RenameFileObject(ref h, "ren/b.bin"));
			Assert.False(File.Exists(Stored("ren/a.bin")));
			h = Handle("ren/b.bin");
			Assert.True(dv.DeleteFileObject(ref h));
			Assert.False(File.Exists(Stored("ren/b.bin")));
		}

		[Fact]
		public void RenameAndDeleteFolder()
		{
			DraraVoClass dv = LoggedIn();
			Upload(dv, "fold/x/a.bin", Data(10));
			IFileHandle h = Handle("fold/x");
			Assert.True(dv.RenameFolder(ref h, "fold/y"));
			Assert.True(File.Exists(Stored("fold/y/a.bin")));
			h = Handle("fold/y");
			Assert.True(dv.DeleteFolder(ref h));
			Assert.False(Directory.Exists(Stored("fold/y")));
		}

		[Fact]
		public void SyncDatabaseListsChangesSinceAck()
		{
			DraraVoClass dv = LoggedIn();
			IFileHandle h = Upload(dv, "sync/a.bin", Data(10));
			string xml = "";
			Assert.True(dv.SyncDatabase(ref h, "", true, false, ref xml));
			Assert.Contains("sync/a.bin", xml);
			// The ack token from the first sync, passed back, limits the next listing to changes
			// made after it.
			string ack = Regex.Match(xml, "<ack>(.*)</ack>").Groups[1].Value;
			Upload(dv, "sync/b.bin", Data(10));
			Assert.True(dv.SyncDatabase(ref h, ack, true, false, ref xml));
			Assert.Contains("sync/b.bin", xml);
			Assert.DoesNotContain("sync/a.bin", xml);
		}

		[Fact]
		public void LogToFileWritesCalls()
		{
			string log = Path.GetTempFileName();
			DraraVoClass dv = Client();
			dv.LogToFile(log);
			Login(dv);
			dv.LogToFile("");
			Assert.Contains("login: bLoggedIn=True", File.ReadAllText(log));
			File.Delete(log);
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			IDeviceDetail dd = Login(Client("wrong"));
			Assert.False(dd.Valid);
			// A wrong password gives an invalid detail carrying OBHE_InvalidPass.
			Assert.Equal(DraraVoClass.OBHE_InvalidPass, dd.Status);
		}

		[Fact]
		public void CallWithoutSessionFails()
		{
			DraraVoClass dv = LoggedIn();
			dv.Logout();
			IStatsInfo stats = dv.GetStats();
			Assert.False(stats.Valid);
			// After logout, calls fail locally with OBHE_LocalFailure.
			Assert.Equal(DraraVoClass.OBHE_LocalFailure, stats.Status);
		}

		[Fact]
		public void DownloadOfMissingFileFails()
		{
			DraraVoClass dv = LoggedIn();
			IFileHandle d = Handle("missing.bin");
			string clientXml = "";
			Assert.False(dv.DownloadInitialize(ref d, ref clientXml));
			Assert.Equal(DraraVoClass.OBHE_InvalidFile, d.Status);
		}
	}
}
