/*
 * Client for a remote backup service that keeps its connection settings and session id in the
 * shared mCd and talks to the server by HTTP POST. Configure must succeed first. Login or Activate
 * then sends a Rijndael-encrypted login payload and stores the 36-character session id from the
 * reply, and every other command needs that id. Those commands build a UTF-16 XML payload;
 * sendCommand frames it, XOR-masks it with the session id, posts it, and unmasks the XML reply
 * plus any trailing file bytes. Each command writes its status into the caller's file handle, and
 * Logout always clears the session.
 */
namespace DraraVo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.IO;
    using System.Xml;
    using System.Net;
    using System.Security;
    using System.Security.Cryptography;
    using System.Xml.XPath;

    /// <summary>
    /// ClassInterfaceType.None gives COM clients no generated class interface, so they reach this
    /// object only through the interfaces it implements, such as IDraraVo.
    /// </summary>
    [ComVisible(true), Guid("1ECAD542-30FC-4094-AEE6-9AB4B0C0D85E"), ClassInterface(ClassInterfaceType.None)]
	public class DraraVoClass : IDraraVo
	{
		/// <summary>
		/// Compared with the first four bytes of every reply, read as an Int32 in machine byte
		/// order. A reply that does not start with it counts as a failure, and obhret keeps
		/// whatever value it had before the request.
		/// </summary>
		public const int peltefen_header_id = 0x7068626F;
		/// <summary>
		/// Exact length a session id must have. sendCommand, Logout, GetStats and each file command
		/// send nothing unless mCd.SessionId has exactly this many characters.
		/// </summary>
		public const int SESSION_ID_LENGTH = 36;

		// error handling
		public const int OBHE_None = 0;
		/// <summary>
		/// Status codes the server reports in bytes 4 to 7 of a reply. Only OBHE_None lets a method
		/// go on to parse the reply XML; any other value ends the method with false.
		/// </summary>
		public const int OBHE_InvalidHost = 100;
		public const int OBHE_InvalidUserId = 101;
		public const int OBHE_InvalidUserName = 102;
		public const int OBHE_InvalidPass = 103;
		public const int OBHE_InvalidLogin = 104;
		public const int OBHE_InvalidPayload = 105;
		public const int OBHE_InvalidIPAddress = 106;
		public const int OBHE_InvalidSession = 107;
		public const int OBHE_InvalidFile = 108;
		public const int OBHE_InvalidFolder = 109;
		public const int OBHE_InvalidFilePiece = 110;
		public const int OBHE_SizeMismatch = 111;
		public const int OBHE_StorageError = 300;
		public const int OBHE_DuplicateFile = 301;
		public const int OBHE_DuplicateFolder = 302;
		public const int OBHE_ServiceDisabled = 500;
		public const int OBHE_ServiceThrewException = 3000;
		public const int OBHE_Unknown = 99999;
		/// <summary>
		/// Each command method starts with this value and keeps it when no reply could be read or
		/// the header did not match, so callers can tell a local failure from a server code.
		/// </summary>
		public const int OBHE_LocalFailure = -1;

        // logging
        private System.IO.StreamWriter mLogFileStream;
		/// <summary>
		/// Writes one line only while LogToFile has a file open. Write errors are swallowed, so
		/// logging can never make a command fail.
		/// </summary>
		private void LogLine(string s)
		{
			try
			{
				if (mLogFileStream != null) {
					mLogFileStream.WriteLine(s);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Logs only show whether a session exists: any non-empty id becomes four asterisks, and
		/// null or empty becomes an empty string.
		/// </summary>
		private string MaskSessionId(string sessionId)
		{
			return (sessionId != null && sessionId.Length > 0) ? "****" : "";
		}

		// padding
		private string ExtendAccessId(string accessId)
		{
			// Doubles the string until it has at least 32 characters, for example 10 → 20 → 40,
			// and the caller keeps the first 32. DoLogin calls it only for a non-empty id, because
			// an empty string would never grow.
			while (accessId.Length < 32)
				accessId += accessId;
			return accessId;
		}

		/// <summary>
		/// Same doubling as ExtendAccessId, applied to the configured password, which Configure
		/// requires to be non-empty: "secret" grows 6 → 12 → 24 → 48 characters before the first 32
		/// are taken.
		/// </summary>
		private string ExtendPasswordHash()
		{
			string PasswordHash = this.mCd.Password;
			while (PasswordHash.Length < 32)
				PasswordHash += PasswordHash;
			return PasswordHash;
		}

		// obfuscate with a (pseudo) one-time pad
		private void ObfuscateData(byte[] pData, uint offset, uint cubData, byte[] pKey, uint cubKey) 
        { 
            // XOR with a repeating key: byte ui of the range uses pKey[ui % cubKey], so a 72-byte
            // key wraps after 72 bytes. Applying it twice with the same key restores the data,
            // which is how replies are unmasked.
            for (uint ui = 0; ui < cubData; ui++) 
            { 
                pData[(int)(ui+offset)] = (byte)(pData[(int)(ui+offset)] ^ pKey[ui % cubKey]); 
            } 
		} 

		// key bytes
		private byte[] KeyBytes(string key) 
        { 
			// UTF-8 bytes of the key string. ASCII text gives one byte per character, which is
			// what turns a 32-character HostId into a 32-byte Rijndael key.
			byte[] bytes = Encoding.UTF8.GetBytes(key);
			return bytes;
		}

		// peltefen header signature
		private byte[] BuildPELTEFENHeader() 
        { 
			// Fixed four signature bytes that open every framed request.
			byte[] header = new byte[4] { 111, 98, 104, 112 };
			return header;
		}

		// preceding error lookup numbers
		private byte[] BuildPELTEFENError() 
        { 
            // Four zero bytes, written after the signature and again after the payload in every
            // framed request.
            byte[] errHolder = new byte[4];
			Array.Clear(errHolder, 0, 4);
			return errHolder;
		}

		private byte[] EncryptBytes(SymmetricAlgorithm alg, byte[] message)
		{
			// Null or empty input comes back unchanged without touching alg.
			if (message == null || message.Length == 0)
                return message;
			if (alg == null)
                throw new ArgumentNullException("alg");

			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (ICryptoTransform transform = alg.CreateEncryptor())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
					{
						cryptoStream.Write(message, 0, message.Length);
						// FlushFinalBlock pads and writes the last block before the buffer is
						// read. With the zero padding DoLogin sets, a 1000-byte payload and
						// 32-byte blocks give 1024 bytes of ciphertext.
						cryptoStream.FlushFinalBlock();
						return memoryStream.ToArray();
					}
				}
			}
		}

		/// <summary>
		/// Mirror of EncryptBytes: a decryptor writes into a memory stream and the flushed plain
		/// text is returned. Null or empty input comes back unchanged.
		/// </summary>
		private byte[] DecryptBytes(SymmetricAlgorithm alg, byte[] message)
		{
			if (message == null || message.Length == 0)
				return message;
			if (alg == null)
				throw new ArgumentNullException("alg");

			using (MemoryStream stream = new MemoryStream())
			{
				using (ICryptoTransform transform = alg.CreateDecryptor())
				{
					using (CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write))
					{
                        cryptoStream.Write(message, 0, message.Length);
						cryptoStream.FlushFinalBlock();
						return stream.ToArray();
					}
				}
			}
		}

		/// <summary>
		/// Sends the login request and decodes its reply. It returns true only when a reply with
		/// the expected header arrived; obhret then holds the server's status and xml the decoded
		/// reply. Unlike sendCommand, the request body is the bare ciphertext with no frame around
		/// it.
		/// </summary>
		private bool DoLogin(ref int obhret, ref string xml) 
        { 
			bool success =  false;
			string o = 
				String.Format("http://{0}/login.aspx?u={1}&v={2}", 
					this.mCd.Url, this.mCd.UserId, 1);

			// Placeholders 0 to 5 are filled with host name, user name, password, access id,
			// device id and flags.
			string x =
				"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <pass>{2}</pass>\r\n  <aid>{3}</aid>\r\n  <deviceid>{4}</deviceid>\r\n  <flags>{5}</flags>\r\n</payload>"; 
			string s =
				String.Format(x,
					this.mCd.HostName, this.mCd.Username, this.mCd.Password, this.mCd.AccessId, this.mCd.DeviceId, 0);
			byte[] header = BuildPELTEFENHeader();
			byte[] errHolder = BuildPELTEFENError();
			// The login reply is unmasked with the HostId bytes, because no session id exists yet.
			byte[] hostkey = KeyBytes(this.mCd.HostId);
			// UTF-16 little-endian, matching the encoding named in the XML declaration.
			byte[] payload = System.Text.Encoding.Unicode.GetBytes(s);

			// encrypt with Rijndael, 256-bit key and block
			byte[] encrypted;
            using(RijndaelManaged enc = new RijndaelManaged())
            {
                enc.KeySize = 256;
                // RijndaelManaged supports a 256-bit block size, so both the key and the IV must
                // be exactly 32 bytes.
                enc.BlockSize = 256;
                enc.Mode = CipherMode.CBC;
                enc.Padding = PaddingMode.Zeros;

                // The IV comes from the access id doubled to 32 characters when one is set
                // (Activate sets it). Otherwise it is the first 32 password characters, after
                // doubling a shorter password.
                string iv = (this.mCd.AccessId != null && this.mCd.AccessId.Length > 0) ? ExtendAccessId(this.mCd.AccessId).Substring(0, 32)
                            : ((this.mCd.Password.Length >= 32) ?  this.mCd.Password.Substring(0, 32) : ExtendPasswordHash().Substring(0, 32));
                // HostId must have at least 32 characters. A shorter one makes Substring throw
                // here, outside the try block, so the exception reaches the caller of Login or
                // Activate.
                enc.Key = KeyBytes(this.mCd.HostId.Substring(0, 32));
                enc.IV = KeyBytes(iv);

                encrypted = EncryptBytes(enc, payload);
			}
			// now build the command packet and send it via http post
			try
			{
                Uri url = new Uri(o);
                HttpWebRequest hreq = null;
            
                hreq = (HttpWebRequest)WebRequest.Create(url);
        
                hreq.Proxy = null;
                hreq.Method = "POST";
                hreq.ContentType = "application/octet-stream";
                hreq.ContentLength = encrypted.Length;
                using (Stream reqStream = hreq.GetRequestStream())
                {
                    reqStream.Write(encrypted, 0, encrypted.Length);
                }

                using (HttpWebResponse hresp = (HttpWebResponse)hreq.GetResponse())
                {
                    // The reply must carry a Content-Length, because the buffer is sized from it;
                    // a missing length of -1 makes the allocation throw into the catch below. The
                    // buffer is reused as the read chunk, and the bytes gathered in memStream then
                    // replace it.
                    int count = (int)hresp.ContentLength; 
                    byte[] data = new byte[count];
                    MemoryStream memStream = new MemoryStream(count);
        
                    using (Stream respStream = hresp.GetResponseStream())
                    {
                        int countRead;
                        while ((countRead = respStream.Read(data, 0, data.Length)) > 0)
                        {
                            memStream.Write(data, 0, countRead);
                        }
                        data = memStream.ToArray();
            
                        // Reply layout: bytes 0–3 are the header, 4–7 the status, 8–11 the XML
                        // byte count cb, followed by cb bytes of masked UTF-16 XML at offset 12.
                        // That offset is the header.Length + errHolder.Length + 4 sum used below.
                        int h = BitConverter.ToInt32(data, 0);
                        if (h == DraraVoClass.peltefen_header_id)
                        {
                            obhret = BitConverter.ToInt32(data, 4);
                            int cb = BitConverter.ToInt32(data, 8);
                            // The XML is unmasked only when its length is below the total reply
                            // length. For example, count 300 and cb 240 unmasks bytes 12 to 251.
                            if (cb < count) {
                                ObfuscateData(data, 
                                    (uint)(header.Length + errHolder.Length + 4),
                                    (uint)cb,
                                    hostkey, 
                                    (uint)hostkey.Length);
                            }
                            // Decoding runs after unmasking. A cb that reaches past the end of
                            // data makes GetString throw into the catch, so the call returns
                            // false.
                            xml = System.Text.Encoding.Unicode.GetString(data,
                                header.Length + errHolder.Length + 4, cb);
                            success = true;
                        }
                    }
                }
			}
			catch (Exception e)
			{
				// Every network or parse failure ends here and only reaches the log; the method
				// then returns false.
				LogLine(String.Format("DoLogin exception: {0}, {1}", e.Message, e.StackTrace));
			}

			return success;
		}

		/// <summary>
		/// Posts the logout payload in the same frame that sendCommand uses, masked with the
		/// session id, and decodes the reply the same way DoLogin does.
		/// </summary>
		private bool DoLogout(ref int obhret, ref string xml) 
        { 
			bool success =  false;
			// Only a non-empty session id leads to a request; otherwise false comes back and
			// obhret is untouched.
			if (this.mCd.SessionId.Length > 0)
			{
				string o = 
					String.Format("http://{0}/logout.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

				string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId);
				byte[] header = BuildPELTEFENHeader();
				byte[] errHolder = BuildPELTEFENError();
				byte[] sesskey = KeyBytes(this.mCd.SessionId);
				byte[] payload = System.Text.Encoding.Unicode.GetBytes(s);
				byte[] payloadsize = BitConverter.GetBytes(payload.Length);
				// The session id bytes are the XOR key for the outgoing payload.
				ObfuscateData(payload, 0, (uint)payload.Length, sesskey, (uint)sesskey.Length);
				// now build the command packet and send it via http post
				try
				{
                    Uri url = new Uri(o);
                    HttpWebRequest hreq = null;
            
                    hreq = (HttpWebRequest)WebRequest.Create(url);
        
                    hreq.Proxy = null;
                    hreq.Method = "POST";
                    hreq.ContentType = "application/octet-stream";
                    // Frame length is 4 + 4 + 4 + payload + 4 bytes, matching the five writes
                    // below in the same order.
                    hreq.ContentLength = header.Length + errHolder.Length + payloadsize.Length + payload.Length + errHolder.Length;
                    using (Stream reqStream = hreq.GetRequestStream())
                    {
                        reqStream.Write(header, 0, header.Length);
                        reqStream.Write(errHolder, 0, errHolder.Length);
                        reqStream.Write(payloadsize, 0, payloadsize.Length);
                        reqStream.Write(payload, 0, payload.Length);
                        reqStream.Write(errHolder, 0, errHolder.Length);
                    }

                    using (HttpWebResponse hresp = (HttpWebResponse)hreq.GetResponse())
                    {
                        int count = (int)hresp.ContentLength; 
                        byte[] data = new byte[count];
                        MemoryStream memStream = new MemoryStream(count);
        
                        using (Stream respStream = hresp.GetResponseStream())
                        {
                            int countRead;
                            while ((countRead = respStream.Read(data, 0, data.Length)) > 0)
                            {
                                memStream.Write(data, 0, countRead);
                            }
                            data = memStream.ToArray();
            
                            int h = BitConverter.ToInt32(data, 0);
                            if (h == DraraVoClass.peltefen_header_id)
                            {
                                obhret = BitConverter.ToInt32(data, 4);
                                int cb = BitConverter.ToInt32(data, 8);
                                if (cb < count) 
                                {
                                    // The reply is unmasked with the HostId bytes, not with the
                                    // session key used for the request.
                                    sesskey = KeyBytes(this.mCd.HostId);
                                    ObfuscateData(data, 
                                        (uint)(header.Length + errHolder.Length + 4),
                                        (uint)cb,
                                        sesskey, 
                                        (uint)sesskey.Length);
                                }                                                                
                                xml = System.Text.Encoding.Unicode.GetString(data,
                                    header.Length + errHolder.Length + 4, cb);
                                success = true;
                            }
                        }
                    }
				}
				catch (Exception e)
				{
					LogLine(String.Format("DoLogout exception: {0}, {1}", e.Message, e.StackTrace));
				}
			}
			return success;
		}


		/// <summary>
		/// Copies in 32 KiB chunks until Read returns 0.
		/// </summary>
		private void CopyStreamTo(Stream source, Stream destination)
		{
			byte[] buffer = new byte[4096 * 8];
			int bytes;
			while ((bytes = source.Read(buffer, 0, buffer.Length)) > 0)
			{
				destination.Write(buffer, 0, bytes);
			}
		}

		/// <summary>
		/// Shared transport for all session commands: frames the payload, posts it to url and
		/// decodes the reply. It returns true only when the reply header matched. obhret and xml
		/// then come from the reply, and when outFileData is given, the bytes after the XML are
		/// copied into it with their count in outFileDataLength.
		/// </summary>
		private bool sendCommand(string url, string ssPayload, byte[] datPayload, 
			string ssAttributes, ref int obhret, ref string xml,
			byte[] outFileData, ref int outFileDataLength)
		{
			bool success =  false;

			// Without a session of exactly 36 characters no request is made, and obhret becomes
			// OBHE_InvalidSession.
			if (this.mCd.SessionId.Length == DraraVoClass.SESSION_ID_LENGTH)
			{
				byte[] header = BuildPELTEFENHeader();
				byte[] errHolder = BuildPELTEFENError();
				// The session id is the XOR key for the payload, the attributes and the reply XML.
				byte[] sesskey = KeyBytes(this.mCd.SessionId);
				byte[] spayload = Encoding.Unicode.GetBytes(ssPayload);
				byte[] payloadsize = BitConverter.GetBytes(spayload.Length);

				// attributes
				if (ssAttributes != null && ssAttributes.Length > 0)
				{
					// Non-empty attributes replace datPayload. They are masked on their own, with
					// the key restarting at its first byte, then extended by four zero bytes: 10
					// characters give 20 bytes, then 24.
					datPayload = Encoding.Unicode.GetBytes(ssAttributes);
					ObfuscateData(datPayload, 0, (uint)datPayload.Length, sesskey, (uint)sesskey.Length);
					Array.Resize(ref datPayload, datPayload.Length + 4);
                }
                // Only the XML payload and any attributes are masked; raw datPayload bytes, such
                // as an upload piece, follow the frame as they are.
                ObfuscateData(spayload, 0, (uint)spayload.Length, sesskey, (uint)sesskey.Length);

				// get ready to send
				try
				{
                    Uri uriObj = new Uri(url);
                    HttpWebRequest hreq = null;
            
                    hreq = (HttpWebRequest)WebRequest.Create(uriObj);
        
                    hreq.Proxy = null;
                    hreq.Method = "POST";
                    hreq.ContentType = "application/octet-stream";
                    // Body length is 16 bytes of frame plus the payload, plus the trailing data
                    // when present.
                    hreq.ContentLength = header.Length + errHolder.Length + payloadsize.Length + spayload.Length + errHolder.Length + (datPayload == null ? 0 : datPayload.Length);
                    using (Stream reqStream = hreq.GetRequestStream())
                    {
                        reqStream.Write(header, 0, header.Length);
                        reqStream.Write(errHolder, 0, errHolder.Length);
                        reqStream.Write(payloadsize, 0, payloadsize.Length);
                        reqStream.Write(spayload, 0, spayload.Length);
                        reqStream.Write(errHolder, 0, errHolder.Length);
        
                        // send the attributes
                        if (datPayload != null)
                        {
                            reqStream.Write(datPayload, 0, datPayload.Length);
                        }
                    }

                    using (HttpWebResponse hresp = (HttpWebResponse)hreq.GetResponse())
                    {
                        int count = (int)hresp.ContentLength;
                        byte[] data = new byte[count];
                        MemoryStream memStream = new MemoryStream(count);
        
                        using (Stream respStream = hresp.GetResponseStream())
                        {
                            // The whole reply is buffered, so its XML and trailing bytes can be
                            // addressed by offset.
                            CopyStreamTo(respStream, memStream);

                            data = memStream.ToArray();
                            int h = BitConverter.ToInt32(data, 0);
                            if (h == DraraVoClass.peltefen_header_id)
                            {
                                obhret = BitConverter.ToInt32(data, 4);
                                int cb = BitConverter.ToInt32(data, 8);
                                // Same unmask rule as DoLogin, but keyed with the session id.
                                if (cb < count) 
                                {
                                    ObfuscateData(data, 
                                        (uint)(header.Length + errHolder.Length + 4),
                                        (uint)cb,
                                        sesskey, 
                                        (uint)sesskey.Length);
                                }
                                // Decoded only after unmasking. A cb larger than the reply makes
                                // GetString throw into the catch.
                                xml = System.Text.Encoding.Unicode.GetString(data,
                                        header.Length + errHolder.Length + 4, cb);
                                // Trailing file bytes are whatever follows the XML. A 1000-byte
                                // reply with cb 200 leaves 1000 − (12 + 200) = 788 bytes, copied
                                // from offset 212. A target array shorter than that makes
                                // Array.Copy throw into the catch, and the call fails.
                                if (outFileData != null)
                                {
                                    // copy the trailing file data
                                    outFileDataLength = count - (header.Length + errHolder.Length + 4 + cb);
                                    if (outFileDataLength > 0)
                                    {
                                        Array.Copy(data, count - outFileDataLength, outFileData, 0, outFileDataLength);
                                    }
                                }
                                success = true;
                            }
                        }
                    }
				}
				catch (Exception e)
				{
					LogLine(String.Format("sendCommand exception: {0}, {1}", e.Message, e.StackTrace));
				}
			}
			else
			{
				obhret = OBHE_InvalidSession;
			}
			return success;
		}

		// interface implementation
		private ConnectionDetailClass mCd = new ConnectionDetailClass();

		/// <summary>
		/// Nothing to set up here; logging stays off until LogToFile is called.
		/// </summary>
		public DraraVoClass()
		{
        }

		/// <summary>
		/// Closes any open log file when the object is collected.
		/// </summary>
		~DraraVoClass()
		{
			LogToFile("");
		}

		/// <summary>
		/// Closes the current log first, then opens name for overwriting with AutoFlush, so each
		/// line reaches the file at once. An empty name, or a file that cannot be opened, leaves
		/// logging off.
		/// </summary>
		public void LogToFile(string name)
		{
			if (mLogFileStream != null)
			{
				mLogFileStream.Close();
				mLogFileStream = null;
			}
			try
			{
				if (name.Length > 0)
				{
					mLogFileStream = new StreamWriter(name, false);
					mLogFileStream.AutoFlush = true;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Copies eight fields from cd into the shared mCd and marks it configured only when all
		/// eight are non-empty. A null field throws at its Length check. AccessId and SessionId are
		/// left as they are.
		/// </summary>
		public bool Configure(IConnectionDetail cd)
		{
			mCd.Username = cd.Username;
			mCd.UserId = cd.UserId;
			mCd.Password = cd.Password;
			mCd.Url = cd.Url;
			mCd.HostId = cd.HostId;
			mCd.HostName = cd.HostName;
			mCd.ClientName = cd.ClientName;
			mCd.DeviceId = cd.DeviceId;
			mCd.Configured = (mCd.Username.Length > 0) &&
				(mCd.UserId.Length > 0) &&
				(mCd.Password.Length > 0) &&
				(mCd.Url.Length > 0) &&
				(mCd.HostId.Length > 0) &&
				(mCd.HostName.Length > 0) &&
				(mCd.ClientName.Length > 0) &&
				(mCd.DeviceId.Length > 0);
			return mCd.Configured;
		}

		/// <summary>
		/// Hands out the internal connection detail rather than building a new one.
		/// </summary>
		public void GetConnectionDetail(out IConnectionDetail cd)
		{
			cd = mCd;
		}

        /// <summary>
        /// Logs in like Login, but sends AccessId as the aid element and as the source of the
        /// encryption IV. DeviceDetail must be a DeviceDetailClass instance, since its fields are
        /// set through the cast.
        /// </summary>
        public void Activate(string AccessId, ref IDeviceDetail DeviceDetail)
		{
            DeviceDetailClass deviceDetail = DeviceDetail as DeviceDetailClass;

            deviceDetail.RetrySeconds = 0;

            bool bActivate = false;
			int obhret = OBHE_LocalFailure;
			// Unlike Login, this does not clear an earlier session first, so a failed attempt
			// leaves the old session id in place.
			if (mCd.Configured)
			{
                string xml = "";

                // Set only for the length of DoLogin, which reads it from mCd; it is cleared again
                // right after.
                mCd.AccessId = AccessId;

                if (DoLogin(ref obhret, ref xml) && (obhret == OBHE_None))
                {
                    try
                    {
                        System.IO.StringReader strReader = new System.IO.StringReader(xml);
                        XPathDocument xmldoc = new XPathDocument(strReader);
                        XPathNavigator xmlnav = xmldoc.CreateNavigator();
                        string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
                        string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
                        // Fields are filled as they are read. A missing element later in the reply
                        // leaves the earlier ones set, while the catch logs the error.
                        deviceDetail.RetrySeconds = (UInt64)xmlnav.SelectSingleNode("/payload/retry").ValueAsLong;
                        string ssSessionId = xmlnav.SelectSingleNode("/payload/sessionid").Value;
                        string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
                        deviceDetail.MaximumFileSize = (UInt64)xmlnav.SelectSingleNode("/payload/maxfilesize").ValueAsLong;
                        deviceDetail.AccessFlags = (UInt64)xmlnav.SelectSingleNode("/payload/accessflags").ValueAsLong;
                        // The status element decides success separately from obhret; only status 0
                        // stores the new session id.
                        if (ssStatus == "0")
                        {
                            mCd.SessionId = ssSessionId;
                            bActivate = true;
                        }
                        LogLine(String.Format("login: status={0}, deviceid={1}, sessionid={2}", ssStatus, ssDeviceId, MaskSessionId(mCd.SessionId)));
                    }
                    catch (Exception e)
                    {
                        LogLine(String.Format("login exception: {0}", e.Message));
                    }
				}
                mCd.AccessId = "";
			}

			LogLine(String.Format("activate: bActivated={0}, sessionid={1}, obhret={2}", bActivate, MaskSessionId(mCd.SessionId), obhret));

			// Valid tells whether a session was obtained; Status holds the server status or
			// OBHE_LocalFailure.
			deviceDetail.Valid = bActivate;
			deviceDetail.Status = obhret;
		}

        public void Login(ref IDeviceDetail DeviceDetail)
		{
            DeviceDetailClass deviceDetail = DeviceDetail as DeviceDetailClass;

            deviceDetail.RetrySeconds = 0;

            bool bLoggedIn = false;
			int obhret = OBHE_LocalFailure;
            // Cleared before trying, so a failed login leaves no session, and later commands then
            // fail without sending anything.
            mCd.SessionId = "";
            if (mCd.Configured)
			{
				string xml = "";

                // Both a decoded reply and a zero obhret are needed before the XML is parsed; the
                // status element inside then decides whether a session is stored.
                if (DoLogin(ref obhret, ref xml) && (obhret == OBHE_None))
                {
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						deviceDetail.RetrySeconds = (UInt64)xmlnav.SelectSingleNode("/payload/retry").ValueAsLong;
						string ssSessionId = xmlnav.SelectSingleNode("/payload/sessionid").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						deviceDetail.MaximumFileSize = (UInt64)xmlnav.SelectSingleNode("/payload/maxfilesize").ValueAsLong;
						deviceDetail.AccessFlags = (UInt64)xmlnav.SelectSingleNode("/payload/accessflags").ValueAsLong;
						if (ssStatus == "0")
						{
							bLoggedIn = true;
							mCd.SessionId = ssSessionId;
						}
						LogLine(String.Format("login: status={0}, deviceid={1}, sessionid={2}", ssStatus, ssDeviceId, MaskSessionId(mCd.SessionId)));
					}
					catch (Exception e)
					{
						LogLine(String.Format("login exception: {0}", e.Message));
					}
				}
			}

			LogLine(String.Format("login: bLoggedIn={0}, sessionid={1}, obhret={2}", bLoggedIn, MaskSessionId(mCd.SessionId), obhret));

            deviceDetail.Valid = bLoggedIn;
			deviceDetail.Status = obhret;
		}

		/// <summary>
		/// Sends a logout only for a configured client with a 36-character session. The session is
		/// cleared afterwards on every path.
		/// </summary>
		public bool Logout()
		{
			bool bLoggedOut = false;
			int obhret = OBHE_LocalFailure;
			
			if (mCd.Configured && (mCd.SessionId.Length == DraraVoClass.SESSION_ID_LENGTH)) 
            {
                string xml = "";

                if (DoLogout(ref obhret, ref xml) && (obhret == OBHE_None))
                {
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						if (ssStatus == "0")
						{
							mCd.SessionId = "";
						}
						LogLine(String.Format("logout: status={0}, deviceid={1}, sessionid={2}", ssStatus, ssDeviceId, MaskSessionId(mCd.SessionId)));
						// Set once the reply parses, whatever its status. Inside, only status 0
						// clears the session; the unconditional clear below covers the other
						// cases.
						bLoggedOut = true;
					}
					catch (Exception e)
					{
						LogLine(String.Format("logout exception: {0}", e.Message));
					}
				}
			}

			// per protocol, regardless
			mCd.SessionId = "";

			LogLine(String.Format("logout: success={0}, sessionid={1}, obhret={2}", bLoggedOut, MaskSessionId(mCd.SessionId), obhret));

			return bLoggedOut;
		}		


		/// <summary>
		/// Always returns a new StatsInfoClass. Its validity flag is true only for a parsed reply
		/// with status 0, and its status holds obhret.
		/// </summary>
		public IStatsInfo GetStats()
		{
			bool bStats = false;
			int obhret = OBHE_LocalFailure;
			StatsInfoClass statsInfo = new StatsInfoClass();
			// Needs a configured client and a 36-character session; otherwise the result reports
			// invalid with OBHE_LocalFailure.
			if (mCd.Configured && (mCd.SessionId.Length == DraraVoClass.SESSION_ID_LENGTH))
			{
				string url = 
					String.Format("http://{0}/getstats.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

				string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId);

                string xml = "";
				int nbytes = 0;

                // No data or attributes are sent, and no trailing bytes are expected.
                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && obhret == OBHE_None)
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						statsInfo.TotalBytes = (UInt64)xmlnav.SelectSingleNode("/payload/tb").ValueAsLong;
						statsInfo.UsedBytes = (UInt64)xmlnav.SelectSingleNode("/payload/ub").ValueAsLong;
						statsInfo.BandwidthLimit = (UInt64)xmlnav.SelectSingleNode("/payload/bwl").ValueAsLong;
						statsInfo.BandwidthUsed = (UInt64)xmlnav.SelectSingleNode("/payload/ubw").ValueAsLong;
						statsInfo.BandwidthLimitRange = (UInt64)xmlnav.SelectSingleNode("/payload/bwlr").ValueAsLong;
						try
						{
							// lwd is a Windows FILETIME count of 100-nanosecond intervals,
							// converted to local time. A missing or unparsable value becomes
							// DateTime.MinValue without failing the call.
							statsInfo.LastWriteDate = DateTime.FromFileTime(Int64.Parse(xmlnav.SelectSingleNode("/payload/lwd").Value));
						}
						catch (Exception)
						{
							statsInfo.LastWriteDate = DateTime.MinValue;
						}
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						if (ssStatus == "0")
						{
							bStats = true;
						}
						LogLine(String.Format("getstats: status={0}, deviceid={1}, totalbytes={2}, totalbytes={3}, obhret={4}, lastwritedate={5} {6}",
							ssStatus, ssDeviceId, statsInfo.TotalBytes, statsInfo.UsedBytes, obhret, 
							statsInfo.LastWriteDate.ToShortDateString(), statsInfo.LastWriteDate.ToShortTimeString()));
					}
					catch (Exception e)
					{
						LogLine(String.Format("getstats exception: {0}", e.Message));
					}
				}
			}
			LogLine(String.Format("getstats: success={0}, sessionid={1}, obhret={2}", bStats, MaskSessionId(mCd.SessionId), obhret));

            statsInfo.mbValid = bStats;
			statsInfo.mStatus = obhret;

			return statsInfo;
		}

		/// <summary>
		/// Sends one piece of a file: the handle's FileId and Piece index go into the XML, and the
		/// raw Buffer bytes follow the frame unmasked.
		/// </summary>
		public bool UploadPiece(ref IFileHandle Handle, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)]byte[] Buffer, int Count)
		{
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;

			// Without a 36-character session nothing is sent, and the handle's status becomes
			// OBHE_LocalFailure rather than OBHE_InvalidSession, because sendCommand is never
			// reached.
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/uploadpiece.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n   <version>1</version>\r\n   <host>{0}</host>\r\n   <user>{1}</user>\r\n   <sid>{2}</sid>\r\n   <deviceid>{3}</deviceid>\r\n   <file>{4}</file>\r\n   <fid>{5}</fid>\r\n   <index>{6}</index>\r\n   <flags>{7}</flags>\r\n</payload>"; 
				// SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities, so
				// the file name cannot break the XML element around it.
				string s =
					String.Format(x,
                        mCd.HostName, mCd.Username, mCd.SessionId, mCd.DeviceId, 
                        SecurityElement.Escape(fileHandle.Filename), fileHandle.FileId, 
                        fileHandle.Piece, fileHandle.Flags);

                int nbytes = 0;
                if (sendCommand(url, s, Buffer, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssBytesRead = xmlnav.SelectSingleNode("/payload/br").Value;
						string ssFileId = xmlnav.SelectSingleNode("/payload/fid").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
        
						if (ssStatus == "0")
						{
                            // The server assigns the file id when piece 0 is accepted; later
                            // pieces and UploadFinalize send it back.
                            if (fileHandle.Piece == 0)
                            {
                                fileHandle.mFileId = ssFileId;
                            }
                            // Advancing only on success means a failed piece can be retried with
                            // the same index. After n accepted pieces, Piece equals n, which
                            // UploadFinalize sends as totalpieces.
                            fileHandle.Piece++;
                            success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("uploadpiece exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("uploadpiece error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("uploadpiece: bUploadedOkay={0}, obhret={1}, fid={2}, bytes={3}, piece={4}",
                success, obhret, fileHandle.FileId, Buffer.Length, fileHandle.Piece));

            // The status is written to the handle on every path, OBHE_LocalFailure included.
            fileHandle.mStatus = obhret;

			return success;
		}

		// iDraraVo.UploadFinalize
		public bool UploadFinalize(ref IFileHandle Handle, ISyncDetail SyncDetail, string ClientXml)
		{
			// Closes an upload. It sends Filesize, Piece as the total piece count, the cancel flag
			// and the sync fields, with ClientXml as masked attributes. On success the handle
			// receives the server's hash and file id. SyncDetail must not be null.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
			        String.Format("http://{0}/uploadfinalize.aspx?u={1}&v={2}", 
                        this.mCd.Url, this.mCd.UserId, 1);

                string x =
                    "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n   <version>1</version>\r\n   <host>{0}</host>\r\n   <user>{1}</user>\r\n   <sid>{2}</sid>\r\n   <deviceid>{3}</deviceid>\r\n   <file>{4}</file>\r\n   <fid>{5}</fid>\r\n   <fsize>{6}</fsize>\r\n   <totalpieces>{7}</totalpieces>\r\n   <cancel>{8}</cancel>\r\n   <flags>{9}</flags>\r\n   <synctype>{10}</synctype>\r\n</payload>"; 
                string s =
                    String.Format(x,
                        mCd.HostName, mCd.Username, mCd.SessionId, mCd.DeviceId, 
                        SecurityElement.Escape(fileHandle.Filename), fileHandle.FileId, fileHandle.Filesize, 
                        fileHandle.Piece, SyncDetail.IsCancelled ? "1" : "0", SyncDetail.Flags, SyncDetail.SyncType);
                int nbytes = 0;

                if (sendCommand(url, s, null, ClientXml, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssFilesize = xmlnav.SelectSingleNode("/payload/fs").Value;
						string ssTotalPieces = xmlnav.SelectSingleNode("/payload/totalpieces").Value;
        				fileHandle.mSha1Hash = xmlnav.SelectSingleNode("/payload/hash").Value;
						// FileId is overwritten from the reply before the status check, so it
						// changes even when status is not 0.
						fileHandle.FileId = xmlnav.SelectSingleNode("/payload/fid").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						if (ssStatus == "0")
						{
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("uploadfinalize exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("uploadfinalize error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("uploadfinalize: bUploadedOkay={0}, obhret={1}, filesize={2}, pieces={3}, fid={4}",
				success, obhret, fileHandle.Filesize, fileHandle.Piece, fileHandle.FileId));

            fileHandle.mStatus = obhret;

			return success;
		}

		/// <summary>
		/// Starts a download by sending the file name, the client name and ClientXml as attributes.
		/// The reply fills FileId, the hash and the total piece count into the handle, and replaces
		/// ClientXml with the inner XML of the client element.
		/// </summary>
		public bool DownloadInitialize(ref IFileHandle Handle, ref string ClientXml)
		{
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/downloadinitialize.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n   <version>1</version>\r\n   <host>{0}</host>\r\n   <user>{1}</user>\r\n   <sid>{2}</sid>\r\n   <deviceid>{3}</deviceid>\r\n   <clientname>{4}</clientname>\r\n   <file>{5}</file>\r\n   <flags>{6}</flags>\r\n   <synctype>{7}</synctype>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						this.mCd.ClientName, SecurityElement.Escape(fileHandle.Filename), 0, 0);
				int nbytes = 0;

                if (sendCommand(url, s, null, ClientXml, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						fileHandle.mFileId = xmlnav.SelectSingleNode("/payload/fid").Value;
						// Piece now holds the total count rather than an index, so the caller must
						// set Piece to each index before calling DownloadPiece.
						fileHandle.mPiece = xmlnav.SelectSingleNode("/payload/totalpieces").ValueAsInt;
						fileHandle.mSha1Hash = xmlnav.SelectSingleNode("/payload/hash").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;                        
                        // ClientXml is replaced as soon as the element is read, before the status
                        // check.
                        ClientXml = xmlnav.SelectSingleNode("/payload/client").InnerXml;
						if (ssStatus == "0")
						{
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("downloadinitialize exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("downloadinitialize error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("downloadinitialize: bDownloadedOkay={0}, obhret={1}, fid={2}, hash={3}, pieces={4}",
				success, obhret, fileHandle.mFileId, fileHandle.mSha1Hash, fileHandle.mPiece));

            fileHandle.mStatus = obhret;

			return success;
		}

		// iDraraVo.DownloadPiece
		public bool DownloadPiece(ref IFileHandle Handle, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1, ArraySubType=UnmanagedType.U1)]byte[] Buffer, int Count, out int BytesRead)
		{
			// Fetches the piece whose index is in the handle's Piece. Its bytes arrive after the
			// reply XML, and sendCommand copies them straight into Buffer.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;

            // Reset first, so every failure reports zero bytes read.
            BytesRead = 0;
			if (mCd.SessionId.Length == DraraVoClass.SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/downloadpiece.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n   <version>1</version>\r\n   <host>{0}</host>\r\n   <user>{1}</user>\r\n   <sid>{2}</sid>\r\n   <deviceid>{3}</deviceid>\r\n   <file>{4}</file>\r\n   <fid>{5}</fid>\r\n   <index>{6}</index>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						SecurityElement.Escape(fileHandle.mFilename), fileHandle.mFileId, fileHandle.mPiece);
				int nbytes = 0;

                if (sendCommand(url, s, null, null, ref obhret, ref xml, Buffer, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssFileId = xmlnav.SelectSingleNode("/payload/fid").Value;
						int iPiece = xmlnav.SelectSingleNode("/payload/index").ValueAsInt;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						// Success also needs the reply's index to equal the one requested. Piece
						// is not advanced here, unlike in UploadPiece.
						if (ssStatus == "0" && iPiece == fileHandle.mPiece)
						{
							BytesRead = nbytes;
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("downloadpiece exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("downloadpiece error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("downloadpiece: bDownloadedOkay={0}, obhret={1}, fid={2}, piece={3}, bytes={4}",
				success, obhret, fileHandle.mFileId, fileHandle.mPiece, Buffer.Length));

            fileHandle.mStatus = obhret;

			return success;
		}

		// iDraraVo.GetFileInfo
		public bool GetFileInfo(ref IFileHandle Handle, ref string Xml)
		{
			// Lists one page of entries for the path in the handle's Filename, using Piece as the
			// paging index and type 0.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/getfileinfo.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n  <folder>{4}</folder>\r\n  <index>{5}</index>\r\n  <type>{6}</type>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						SecurityElement.Escape(fileHandle.mFilename), fileHandle.mPiece, 0);
				int nbytes = 0;

                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssLast = xmlnav.SelectSingleNode("/payload/last").Value;
						string ssIndex = xmlnav.SelectSingleNode("/payload/index").Value;
						if (ssStatus == "0")
						{
							// On status 0 the handle receives the next index from the reply, and
							// Flags becomes 1 when last is anything but "0". Callers repeat until
							// Flags is non-zero. Xml is left unchanged on failure.
							fileHandle.mPiece = Int32.Parse(ssIndex);
							fileHandle.mFlags = ssLast == "0" ? (ulong)0 : (ulong)1;
							Xml = xml;
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("getfileinfo exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("getfileinfo error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("getfileinfo: bInfoOkay={0}, obhret={1}, piece={2}, islast={3}",
				success == true, obhret, fileHandle.mPiece, fileHandle.mFlags));

            fileHandle.mStatus = obhret;

			return success;
		}

		// iDraraVo.GetFolderInfo
		public bool GetFolderInfo(ref IFileHandle Handle, ref string Xml)
		{
			// Same paging rules as GetFileInfo, with Piece as the index and Flags as the last-page
			// marker, but sent to the folder endpoint.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/getfolderinfo.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n  <folder>{4}</folder>\r\n  <index>{5}</index>\r\n  <type>{6}</type>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						SecurityElement.Escape(fileHandle.mFilename), fileHandle.mPiece, 0);
				int nbytes = 0;

                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssLast = xmlnav.SelectSingleNode("/payload/last").Value;
						string ssIndex = xmlnav.SelectSingleNode("/payload/index").Value;
						if (ssStatus == "0")
						{
							fileHandle.mPiece = Int32.Parse(ssIndex);
							fileHandle.mFlags = ssLast == "0" ? (ulong)0 : (ulong)1;
							Xml = xml;
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("getfolderinfo exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("getfolderinfo error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("getfolderinfo: bInfoOkay={0}, obhret={1}, piece={2}, islast={3}",
				success == true, obhret, fileHandle.mPiece, fileHandle.mFlags));

            fileHandle.mStatus = obhret;

            return success;
		}

		public bool DeleteFileObject(ref IFileHandle Handle)
		{
            // Deletes the object named by Filename. The result depends only on a decoded reply, a
            // zero obhret and a status element of "0".
            int obhret = OBHE_LocalFailure;
            bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;

            if (mCd.SessionId.Length == DraraVoClass.SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/deletefile.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n  <file>{4}</file>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						SecurityElement.Escape(fileHandle.Filename));
                int nbytes = 0;

                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssExisted = xmlnav.SelectSingleNode("/payload/existed").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						if (ssStatus == "0")
						{
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("deletefile exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("deletefile error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("deletefile: bDeleteOkay={0}, obhret={1}, file={2}", success == true, obhret, fileHandle.Filename));

            fileHandle.mStatus = obhret;

			return success;
		}

		// IDraraVo.DeleteFolder
		public bool DeleteFolder(ref IFileHandle Handle)
		{
			// Same request shape as DeleteFileObject, with the name in a folder element; the
			// handle only receives the status.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/deletefolder.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n  <folder>{4}</folder>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						SecurityElement.Escape(fileHandle.Filename));
				int nbytes = 0;

                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssExisted = xmlnav.SelectSingleNode("/payload/existed").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						if (ssStatus == "0")
						{
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("deletefolder exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("deletefolder error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("deletefolder: bDeleteOkay={0}, obhret={1}, file={2}", success == true, obhret, fileHandle.Filename));

            fileHandle.mStatus = obhret;

            return success;
		}

		public bool RenameFileObject(ref IFileHandle Handle, string NewFilename)
		{
			// Both names are escaped. The handle's Filename is not changed, so reaching the object
			// under its new name needs a handle carrying NewFilename.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/renamefile.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

				string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n  <file>{4}</file>\r\n  <newfile>{5}</newfile>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						SecurityElement.Escape(fileHandle.Filename), SecurityElement.Escape(NewFilename));
				int nbytes = 0;

                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssExisted = xmlnav.SelectSingleNode("/payload/existed").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						if (ssStatus == "0")
						{
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("renamefile exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("renamefile error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("renamefile: bRenameOkay={0}, obhret={1}, file={2} to {3}", 
				success == true, obhret, fileHandle.Filename, NewFilename));

            fileHandle.mStatus = obhret;

            return success;
		}

		public bool RenameFolder(ref IFileHandle Handle, string NewFoldername)
		{
			// Folder counterpart of RenameFileObject: old and new names are escaped, and only the
			// status element decides the result.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/renamefolder.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

                string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n  <folder>{4}</folder>\r\n  <newfolder>{5}</newfolder>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						SecurityElement.Escape(fileHandle.Filename), SecurityElement.Escape(NewFoldername));
				int nbytes = 0;

                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						string ssExisted = xmlnav.SelectSingleNode("/payload/existed").Value;
						string ssDeviceId = xmlnav.SelectSingleNode("/payload/deviceid").Value;
						if (ssStatus == "0")
						{
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("renamefolder exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("renamefolder error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("renamefile: bRenameOkay={0}, obhret={1}, folder={2} to {3}", success == true, obhret, fileHandle.Filename, NewFoldername));

            fileHandle.mStatus = obhret;

            return success;
		}

		// IDraraVo.SyncDatabase
		public bool SyncDatabase(ref IFileHandle Handle, string AckId, bool bRequestSync, bool bForceResync, ref string Xml)
		{
			// Asks the server for a database sync, passing AckId and the two flags as "1" or "0".
			// On status 0, Xml receives the whole decoded reply. The handle is used only to store
			// the status.
			int obhret = OBHE_LocalFailure;
			bool success = false;

            FileHandleClass fileHandle = Handle as FileHandleClass;
            
			if (mCd.SessionId.Length == SESSION_ID_LENGTH)
			{
				string xml = "";

                string url = 
					String.Format("http://{0}/syncdatabase.aspx?u={1}&v={2}", 
						this.mCd.Url, this.mCd.UserId, 1);

				string x =
					"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<payload>\r\n  <version>1</version>\r\n  <host>{0}</host>\r\n  <user>{1}</user>\r\n  <sid>{2}</sid>\r\n  <deviceid>{3}</deviceid>\r\n  <ack>{4}</ack>\r\n  <sync>{5}</sync>\r\n  <forceresync>{6}</forceresync>\r\n</payload>"; 
				string s =
					String.Format(x,
						this.mCd.HostName, this.mCd.Username, this.mCd.SessionId, this.mCd.DeviceId, 
						AckId, (bRequestSync == true) ? "1" : "0", (bForceResync == true) ? "1" : "0");

                int nbytes = 0;
				
                if (sendCommand(url, s, null, null, ref obhret, ref xml, null, ref nbytes) && (obhret == OBHE_None))
				{
					try
					{
						System.IO.StringReader strReader = new System.IO.StringReader(xml);
						XPathDocument xmldoc = new XPathDocument(strReader);
						XPathNavigator xmlnav = xmldoc.CreateNavigator();
						string ssVersion = xmlnav.SelectSingleNode("/payload/version").Value;
						string ssStatus = xmlnav.SelectSingleNode("/payload/status").Value;
						if (ssStatus == "0")
						{
							Xml = xml;
							success = true;
						}
					}
					catch (Exception e)
					{
						LogLine(String.Format("syncdatabase exception: {0}", e.Message));
					}
				}
				else
				{
					LogLine(String.Format("syncdatabase error: obhret={0}", obhret));
				}
			}

			LogLine(String.Format("syncdatabase: bInfoOkay={0}, obhret={1}", success == true, obhret));

            // The status is recorded even when no session existed and nothing was sent.
            fileHandle.mStatus = obhret;

            return success;
		}

	}
}
