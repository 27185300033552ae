// Stand-in for the online backup host's server that DraraVoClass talks to.
// Serves one account, all of whose values come from the command line, over HTTP on 127.0.0.1,
// and keeps the stored files in the storage folder on disk.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace DraraVoServer
{
	public class Server
	{
		const int Magic = 0x7068626F;
		const int PageSize = 20;
		const string XmlStart = "<?xml version=\"1.0";

		// error codes the client knows
		const int InvalidHost = 100, InvalidUserId = 101, InvalidUserName = 102, InvalidPass = 103, InvalidLogin = 104,
			InvalidPayload = 105, InvalidSession = 107, InvalidFile = 108, InvalidFolder = 109, InvalidFilePiece = 110,
			SizeMismatch = 111, StorageError = 300, DuplicateFile = 301, DuplicateFolder = 302, ServiceThrewException = 3000;

		class Upload
		{
			public MemoryStream Data = new MemoryStream();
			public List<int> Pieces = new List<int>();
		}

		class Stored
		{
			public string Fid;
			public List<int> Pieces;
			public string ClientXml = "";
			public long Ack;
		}

		readonly string mUsername, mUserId, mPassword, mHostId, mHostName, mAccessCode, mFolder;
		readonly long mQuota;
		readonly HttpListener mListener = new HttpListener();
		readonly HashSet<string> mSessions = new HashSet<string>();
		readonly Dictionary<string, Upload> mUploads = new Dictionary<string, Upload>();
		readonly Dictionary<string, Stored> mStored = new Dictionary<string, Stored>();
		long mAck;

		public Server(string[] args)
		{
			mListener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			mUsername = args[1];
			mUserId = args[2];
			mPassword = args[3];
			mHostId = args[4];
			mHostName = args[5];
			mAccessCode = args[6];
			mFolder = Path.GetFullPath(args[7]);
			mQuota = long.Parse(args[8]);
			Directory.CreateDirectory(mFolder);
			foreach (string f in Directory.GetFiles(mFolder, "*", SearchOption.AllDirectories))
				mStored[Name(f.Substring(mFolder.Length))] = new Stored { Fid = Guid.NewGuid().ToString("N"), Pieces = new List<int> { (int)new FileInfo(f).Length }, Ack = ++mAck };
		}

		public static int Main(string[] args)
		{
			if (args.Length != 9)
			{
				Console.Error.WriteLine("usage: DraraVoServer PORT USERNAME USERID PASSWORD HOSTID HOSTNAME ACCESSCODE STORAGEFOLDER QUOTABYTES");
				return 2;
			}
			new Server(args).Start();
			Console.WriteLine("DraraVoServer listening on http://127.0.0.1:{0}/, storage {1}", args[0], Path.GetFullPath(args[7]));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		public void Start()
		{
			mListener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext ctx = mListener.GetContext();
				byte[] reply;
				try
				{
					MemoryStream body = new MemoryStream();
					ctx.Request.InputStream.CopyTo(body);
					string name = Path.GetFileNameWithoutExtension(ctx.Request.Url.AbsolutePath).ToLowerInvariant();
					if (ctx.Request.QueryString["u"] != mUserId)
						reply = Error(InvalidUserId);
					else if (name == "login")
						reply = Login(body.ToArray());
					else
						reply = Command(name, body.ToArray());
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e.Message);
					reply = Error(e is IOException || e is UnauthorizedAccessException ? StorageError
						: e is XmlException || e is FormatException || e is CryptographicException ? InvalidPayload : ServiceThrewException);
				}
				ctx.Response.ContentType = "application/octet-stream";
				ctx.Response.ContentLength64 = reply.Length;
				ctx.Response.OutputStream.Write(reply, 0, reply.Length);
				ctx.Response.Close();
			}
		}

		// login.aspx: the body is the Rijndael-256 (CBC, zero padded) payload; the IV is the access code or password
		byte[] Login(byte[] body)
		{
			byte[] plain;
			using (RijndaelManaged alg = new RijndaelManaged())
			{
				alg.KeySize = 256;
				alg.BlockSize = 256;
				alg.Mode = CipherMode.CBC;
				alg.Padding = PaddingMode.None;
				alg.Key = Encoding.UTF8.GetBytes(mHostId.Substring(0, 32));
				alg.IV = new byte[32];
				using (ICryptoTransform dec = alg.CreateDecryptor())
					plain = dec.TransformFinalBlock(body, 0, body.Length);
			}
			// the first block is always the same text: what it decrypted to, xor that text, is the client's IV
			byte[] start = Encoding.Unicode.GetBytes(XmlStart.Substring(0, 16));
			byte[] iv = new byte[32];
			for (int i = 0; i < 32; i++)
			{
				iv[i] = (byte)(plain[i] ^ start[i]);
				plain[i] = start[i];
			}
			XmlDocument req = Parse(Encoding.Unicode.GetString(plain).TrimEnd('\0'));
			string aid = Field(req, "aid");
			string ivText = Encoding.UTF8.GetString(iv);
			if (Field(req, "host") != mHostName)
				return Error(InvalidHost);
			if (Field(req, "user") != mUsername)
				return Error(InvalidUserName);
			if (aid.Length > 0 && (aid != mAccessCode || ivText != Extend(aid)))
				return Error(InvalidLogin);
			if (aid.Length == 0 && (Field(req, "pass") != mPassword || ivText != Extend(mPassword)))
				return Error(InvalidPass);
			string sid = Guid.NewGuid().ToString();
			mSessions.Add(sid);
			return Reply(Encoding.UTF8.GetBytes(mHostId), req, "<retry>0</retry><sessionid>" + sid + "</sessionid><maxfilesize>" + mQuota
				+ "</maxfilesize><accessflags>0</accessflags>", null);
		}

		static string Extend(string s)
		{
			while (s.Length < 32)
				s += s;
			return s.Substring(0, 32);
		}

		// every other endpoint: [magic][0][P][payload xor session key][0][extra bytes]
		byte[] Command(string name, byte[] body)
		{
			if (BitConverter.ToInt32(body, 0) != Magic)
				return Error(InvalidPayload);
			int p = BitConverter.ToInt32(body, 8);
			// every payload starts with the same text, so its first 36 bytes give the session key
			byte[] key = Encoding.Unicode.GetBytes(XmlStart);
			for (int i = 0; i < key.Length; i++)
				key[i] ^= body[12 + i];
			string sid = Encoding.UTF8.GetString(key);
			if (!mSessions.Contains(sid))
				return Error(InvalidSession);
			Xor(body, 12, p, key);
			XmlDocument req = Parse(Encoding.Unicode.GetString(body, 12, p));
			if (Field(req, "host") != mHostName)
				return Error(InvalidHost);
			if (Field(req, "user") != mUsername)
				return Error(InvalidUserName);
			if (Field(req, "sid") != sid)
				return Error(InvalidSession);
			int extra = 16 + p;

			switch (name)
			{
				case "logout":
					mSessions.Remove(sid);
					return Reply(Encoding.UTF8.GetBytes(mHostId), req, "", null);
				case "getstats":
				{
					FileInfo[] files = new DirectoryInfo(mFolder).GetFiles("*", SearchOption.AllDirectories);
					string lwd = files.Length > 0 ? "<lwd>" + files.Max(f => f.LastWriteTime).ToFileTime() + "</lwd>" : "";
					return Reply(key, req, "<tb>" + mQuota + "</tb><ub>" + files.Sum(f => f.Length) + "</ub><bwl>0</bwl><ubw>0</ubw><bwlr>0</bwlr>" + lwd, null);
				}
				case "uploadpiece":
				{
					int index = int.Parse(Field(req, "index"));
					string fid = index == 0 ? Guid.NewGuid().ToString("N") : Field(req, "fid");
					if (index == 0)
						mUploads[fid] = new Upload();
					Upload up;
					if (!mUploads.TryGetValue(fid, out up))
						return Error(InvalidFile);
					if (index != up.Pieces.Count)
						return Error(InvalidFilePiece);
					up.Data.Write(body, extra, body.Length - extra);
					up.Pieces.Add(body.Length - extra);
					return Reply(key, req, "<br>" + (body.Length - extra) + "</br><fid>" + fid + "</fid>", null);
				}
				case "uploadfinalize":
				{
					string fid = Field(req, "fid");
					Upload up;
					if (!mUploads.TryGetValue(fid, out up))
						return Error(InvalidFile);
					mUploads.Remove(fid);
					byte[] data = up.Data.ToArray();
					if (Field(req, "cancel") != "1")
					{
						string file = Name(Field(req, "file"));
						string path = Local(file);
						if (int.Parse(Field(req, "totalpieces")) != up.Pieces.Count)
							return Error(InvalidFilePiece);
						if (long.Parse(Field(req, "fsize")) != data.Length)
							return Error(SizeMismatch);
						if (Used() - (File.Exists(path) ? new FileInfo(path).Length : 0) + data.Length > mQuota)
							return Error(StorageError);
						Directory.CreateDirectory(Path.GetDirectoryName(path));
						File.WriteAllBytes(path, data);
						int cb = Math.Max(0, body.Length - extra - 4);
						Xor(body, extra, cb, key);
						mStored[file] = new Stored { Fid = fid, Pieces = up.Pieces, ClientXml = Encoding.Unicode.GetString(body, extra, cb), Ack = ++mAck };
					}
					return Reply(key, req, "<fs>" + data.Length + "</fs><totalpieces>" + up.Pieces.Count + "</totalpieces><hash>" + Sha1(data)
						+ "</hash><fid>" + fid + "</fid>", null);
				}
				case "downloadinitialize":
				{
					string file = Name(Field(req, "file"));
					Stored st;
					if (!mStored.TryGetValue(file, out st) || !File.Exists(Local(file)))
						return Error(InvalidFile);
					return Reply(key, req, "<fid>" + st.Fid + "</fid><totalpieces>" + st.Pieces.Count + "</totalpieces><hash>"
						+ Sha1(File.ReadAllBytes(Local(file))) + "</hash><client>" + st.ClientXml + "</client>", null);
				}
				case "downloadpiece":
				{
					string file = Name(Field(req, "file"));
					int index = int.Parse(Field(req, "index"));
					Stored st;
					if (!mStored.TryGetValue(file, out st) || st.Fid != Field(req, "fid") || !File.Exists(Local(file)))
						return Error(InvalidFile);
					if (index < 0 || index >= st.Pieces.Count)
						return Error(InvalidFilePiece);
					byte[] data = new byte[st.Pieces[index]];
					using (FileStream fs = File.OpenRead(Local(file)))
					{
						fs.Seek(st.Pieces.Take(index).Sum(n => (long)n), SeekOrigin.Begin);
						if (fs.Read(data, 0, data.Length) != data.Length)
							return Error(SizeMismatch);
					}
					return Reply(key, req, "<fid>" + st.Fid + "</fid><index>" + index + "</index>", data);
				}
				case "getfileinfo":
				case "getfolderinfo":
				{
					DirectoryInfo dir = new DirectoryInfo(Local(Name(Field(req, "folder"))));
					if (!dir.Exists)
						return Error(InvalidFolder);
					FileSystemInfo[] all = name == "getfileinfo" ? (FileSystemInfo[])dir.GetFiles() : dir.GetDirectories();
					int index = int.Parse(Field(req, "index"));
					string items = String.Concat(all.OrderBy(i => i.Name, StringComparer.Ordinal).Skip(index).Take(PageSize).Select(i => Item(i, i.Name)));
					int next = Math.Min(all.Length, index + PageSize);
					return Reply(key, req, "<last>" + (next >= all.Length ? 1 : 0) + "</last><index>" + next + "</index><items>" + items + "</items>", null);
				}
				case "deletefile":
				{
					string file = Name(Field(req, "file"));
					bool existed = File.Exists(Local(file));
					if (existed)
						File.Delete(Local(file));
					mStored.Remove(file);
					return Reply(key, req, Existed(existed), null);
				}
				case "deletefolder":
				{
					string folder = Name(Field(req, "folder"));
					bool existed = folder.Length > 0 && Directory.Exists(Local(folder));
					if (existed)
						Directory.Delete(Local(folder), true);
					foreach (string k in mStored.Keys.Where(k => k.StartsWith(folder + "/")).ToList())
						mStored.Remove(k);
					return Reply(key, req, Existed(existed), null);
				}
				case "renamefile":
				{
					string file = Name(Field(req, "file")), to = Name(Field(req, "newfile"));
					bool existed = File.Exists(Local(file));
					if (existed)
					{
						if (File.Exists(Local(to)) || Directory.Exists(Local(to)))
							return Error(DuplicateFile);
						Directory.CreateDirectory(Path.GetDirectoryName(Local(to)));
						File.Move(Local(file), Local(to));
						Move(file, to);
					}
					return Reply(key, req, Existed(existed), null);
				}
				case "renamefolder":
				{
					string folder = Name(Field(req, "folder")), to = Name(Field(req, "newfolder"));
					bool existed = folder.Length > 0 && Directory.Exists(Local(folder));
					if (existed)
					{
						if (File.Exists(Local(to)) || Directory.Exists(Local(to)))
							return Error(DuplicateFolder);
						Directory.CreateDirectory(Path.GetDirectoryName(Local(to)));
						Directory.Move(Local(folder), Local(to));
						foreach (string k in mStored.Keys.Where(k => k.StartsWith(folder + "/")).ToList())
							Move(k, to + k.Substring(folder.Length));
					}
					return Reply(key, req, Existed(existed), null);
				}
				case "syncdatabase":
				{
					long since;
					if (Field(req, "forceresync") == "1" || !long.TryParse(Field(req, "ack"), out since))
						since = 0;
					string items = String.Concat(mStored.Where(e => e.Value.Ack > since).OrderBy(e => e.Key, StringComparer.Ordinal)
						.Select(e => Item(new FileInfo(Local(e.Key)), e.Key)));
					return Reply(key, req, "<ack>" + mAck + "</ack><items>" + items + "</items>", null);
				}
			}
			return Error(InvalidPayload);
		}

		void Move(string from, string to)
		{
			Stored st = mStored[from];
			mStored.Remove(from);
			st.Ack = ++mAck;
			mStored[to] = st;
		}

		// a stored name: its parts joined by '/', with no empty, "." or ".." part
		string Name(string s)
		{
			return String.Join("/", s.Split('/', '\\').Where(x => x.Length > 0 && x != "." && x != ".."));
		}

		string Local(string name)
		{
			return Path.Combine(mFolder, name.Replace('/', Path.DirectorySeparatorChar));
		}

		long Used()
		{
			return new DirectoryInfo(mFolder).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
		}

		static string Item(FileSystemInfo i, string name)
		{
			FileInfo f = i as FileInfo;
			return f != null
				? "<file><name>" + SecurityElement.Escape(name) + "</name><size>" + f.Length + "</size><lwd>" + f.LastWriteTime.ToFileTime() + "</lwd></file>"
				: "<folder><name>" + SecurityElement.Escape(name) + "</name><lwd>" + i.LastWriteTime.ToFileTime() + "</lwd></folder>";
		}

		static string Existed(bool existed)
		{
			return "<existed>" + (existed ? 1 : 0) + "</existed>";
		}

		static string Sha1(byte[] data)
		{
			using (SHA1 sha = SHA1.Create())
				return BitConverter.ToString(sha.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
		}

		static XmlDocument Parse(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc;
		}

		static string Field(XmlDocument doc, string name)
		{
			XmlNode n = doc.SelectSingleNode("/payload/" + name);
			if (n == null)
				throw new XmlException("missing " + name);
			return n.InnerText;
		}

		static void Xor(byte[] data, int offset, int count, byte[] key)
		{
			for (int i = 0; i < count; i++)
				data[offset + i] ^= key[i % key.Length];
		}

		// [magic][0][cb][reply xml xor key][file data]
		static byte[] Reply(byte[] key, XmlDocument req, string fields, byte[] data)
		{
			byte[] xml = Encoding.Unicode.GetBytes("<?xml version=\"1.0\" encoding=\"utf-16\"?><payload><version>1</version><status>0</status>" + fields
				+ "<deviceid>" + SecurityElement.Escape(Field(req, "deviceid")) + "</deviceid></payload>");
			Xor(xml, 0, xml.Length, key);
			MemoryStream m = new MemoryStream();
			m.Write(BitConverter.GetBytes(Magic), 0, 4);
			m.Write(BitConverter.GetBytes(0), 0, 4);
			m.Write(BitConverter.GetBytes(xml.Length), 0, 4);
			m.Write(xml, 0, xml.Length);
			if (data != null)
				m.Write(data, 0, data.Length);
			return m.ToArray();
		}

		static byte[] Error(int code)
		{
			byte[] r = new byte[12];
			BitConverter.GetBytes(Magic).CopyTo(r, 0);
			BitConverter.GetBytes(code).CopyTo(r, 4);
			return r;
		}
	}
}
