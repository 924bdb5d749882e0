// Stand-in for Microsoft SQL Server, which can't be had here: a small TDS 7.4 listener on 127.0.0.1 that
// answers PRELOGIN (no encryption), checks LOGIN7 against one user and password, and answers the editor's
// sp_executesql lookup of @name in master.dbo.sysdatabases from the databases given on its command line.
// Usage: SqlServer.exe PORT USER PASSWORD DATABASE [DATABASE ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStub
{
    public static class Program
    {
        #region "Property"

        private const byte PacketPrelogin = 0x12;
        private const byte PacketLogin7 = 0x10;
        private const byte PacketRpc = 0x03;
        private const byte PacketReply = 0x04;
        private const int PacketSize = 4096;

        private static string _user;
        private static string _password;
        private static List<string> _databases;

        #endregion

        public static void Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("Usage: SqlServer.exe PORT USER PASSWORD DATABASE [DATABASE ...]");
                Environment.Exit(2);
            }
            _user = args[1];
            _password = args[2];
            _databases = new List<string>(args).GetRange(3, args.Length - 3);

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1," + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread session = new Thread(() => Serve(client));
                session.IsBackground = true;
                session.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    byte type;
                    byte[] message;
                    while (ReadMessage(stream, out type, out message))
                    {
                        if (type == PacketPrelogin)
                        {
                            Send(stream, Prelogin());
                        }
                        else if (type == PacketLogin7)
                        {
                            if (!Login(stream, message)) return;
                        }
                        else if (type == PacketRpc)
                        {
                            // Every RPC is answered as the sysdatabases lookup for its @name
                            // value, whatever procedure or statement it carries. SQL Server, by
                            // contrast, runs the statement in the RPC.
                            Send(stream, Lookup(ReadNameParameter(message)));
                        }
                        else
                        {
                            // SQL batches, attention signals and other packet types get only an
                            // empty DONE here. SQL Server would run the batch or cancel the
                            // request.
                            Send(stream, Done(0xFD, 0x0000, 0, 0));
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        #region "Packets"

        /// <summary>
        /// Reads the packets of one message up to the one marked end of message.
        /// </summary>
        private static bool ReadMessage(Stream stream, out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            type = 0;
            message = null;
            byte[] header = new byte[8];
            do
            {
                if (!ReadExactly(stream, header)) return false;
                type = header[0];
                byte[] data = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(stream, data)) return false;
                body.Write(data, 0, data.Length);
            }
            while ((header[1] & 0x01) == 0);
            message = body.ToArray();
            return true;
        }

        private static bool ReadExactly(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private static void Send(Stream stream, byte[] message)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(PacketSize - 8, message.Length - offset);
                bool last = offset + length == message.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = PacketReply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Buffer.BlockCopy(message, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            }
            while (offset < message.Length);
        }

        #endregion

        #region "Login"

        /// <summary>
        /// Encryption is refused whatever the client asks, so a client that requires encryption
        /// fails to connect. SQL Server can offer or require TLS.
        /// </summary>
        private static byte[] Prelogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then the terminator and the data.
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            MemoryStream ms = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                ms.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length }, 0, 5);
                offset += options[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] option in options) ms.Write(option, 0, option.Length);
            return ms.ToArray();
        }

        /// <summary>
        /// Answers LOGIN7: LOGINACK for the given user and password, else SQL Server's error 18456. False when refused.
        /// </summary>
        private static bool Login(Stream stream, byte[] login)
        {
            string user = LoginString(login, 40, false);
            string password = LoginString(login, 44, true);
            TokenWriter w = new TokenWriter();
            if (user != _user || password != _password)
            {
                w.Error(18456, 1, 14, "Login failed for user '" + user + "'.");
                w.Bytes(Done(0xFD, 0x0002, 0, 0));
                Send(stream, w.ToArray());
                return false;
            }
            // Always reports master as the session database, whatever database LOGIN7 names. SQL
            // Server switches to the requested database, or fails the login when it can't open it.
            w.EnvChange(1, Unicode("master"), Unicode("master"));
            // SQL collation: SQL_Latin1_General_CP1_CI_AS
            w.EnvChange(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[0]);
            w.EnvChange(4, Unicode(PacketSize.ToString()), Unicode(PacketSize.ToString()));
            byte[] name = Encoding.Unicode.GetBytes("SqlServerStub");
            w.Byte(0xAD);
            w.UShort(1 + 4 + 1 + name.Length + 4);
            w.Byte(1);
            w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Byte((byte)(name.Length / 2));
            w.Bytes(name);
            w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Bytes(Done(0xFD, 0x0000, 0, 0));
            Send(stream, w.ToArray());
            return true;
        }

        /// <summary>
        /// One string of LOGIN7 by its offset and length pair; the password is undone from its obfuscation.
        /// </summary>
        private static string LoginString(byte[] login, int field, bool password)
        {
            int offset = BitConverter.ToUInt16(login, field);
            byte[] text = new byte[BitConverter.ToUInt16(login, field + 2) * 2];
            Buffer.BlockCopy(login, offset, text, 0, text.Length);
            if (password)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    int b = text[i] ^ 0xA5;
                    text[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
            }
            return Encoding.Unicode.GetString(text);
        }

        private static byte[] Unicode(string text)
        {
            return Encoding.Unicode.GetBytes(text);
        }

        #endregion

        #region "Query"

        /// <summary>
        /// The value of @name in an sp_executesql RPC whose parameters are all nvarchar.
        /// </summary>
        private static string ReadNameParameter(byte[] rpc)
        {
            int pos = BitConverter.ToInt32(rpc, 0);    // ALL_HEADERS
            int procNameLength = BitConverter.ToUInt16(rpc, pos);
            pos += 2 + (procNameLength == 0xFFFF ? 2 : procNameLength * 2) + 2;
            while (pos < rpc.Length)
            {
                string name = Encoding.Unicode.GetString(rpc, pos + 1, rpc[pos] * 2);
                pos += 1 + rpc[pos] * 2 + 1;
                // Only nvarchar and nchar parameters are read; any other type throws and ends the
                // session in Serve. SQL Server accepts parameters of all its types.
                if (rpc[pos] != 0xE7 && rpc[pos] != 0xEF) throw new IOException("Unsupported parameter type " + rpc[pos]);
                int maxLength = BitConverter.ToUInt16(rpc, pos + 1);
                pos += 1 + 2 + 5;
                MemoryStream value = new MemoryStream();
                if (maxLength == 0xFFFF)
                {
                    pos += 8;
                    for (int chunk = BitConverter.ToInt32(rpc, pos); chunk != 0; chunk = BitConverter.ToInt32(rpc, pos))
                    {
                        value.Write(rpc, pos + 4, chunk);
                        pos += 4 + chunk;
                    }
                    pos += 4;
                }
                else
                {
                    int length = BitConverter.ToUInt16(rpc, pos);
                    if (length != 0xFFFF) value.Write(rpc, pos + 2, length);
                    pos += 2 + (length == 0xFFFF ? 0 : length);
                }
                if (name == "@name") return Encoding.Unicode.GetString(value.ToArray());
            }
            return null;
        }

        /// <summary>
        /// The result set of sysdatabases WHERE name=@name: a row for each database of that name.
        /// </summary>
        private static byte[] Lookup(string name)
        {
            TokenWriter w = new TokenWriter();
            w.Byte(0x81);
            w.UShort(2);
            w.Bytes(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7, 0x00, 0x01, 0x09, 0x04, 0xD0, 0x00, 0x34 });
            w.BVarChar("name");
            w.Bytes(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0x26, 0x04 });
            w.BVarChar("dbid");
            int rows = 0;
            for (int i = 0; i < _databases.Count; i++)
            {
                if (!string.Equals(_databases[i], name, StringComparison.OrdinalIgnoreCase)) continue;
                byte[] value = Unicode(_databases[i]);
                w.Byte(0xD1);
                w.UShort(value.Length);
                w.Bytes(value);
                w.Byte(4);
                w.Bytes(BitConverter.GetBytes(i + 1));
                rows++;
            }
            w.Bytes(Done(0xFF, 0x0011, 0xC1, rows));
            w.Byte(0x79);
            w.Bytes(BitConverter.GetBytes(0));
            w.Bytes(Done(0xFE, 0x0000, 0xE0, 0));
            return w.ToArray();
        }

        private static byte[] Done(byte token, int status, int command, long rows)
        {
            TokenWriter w = new TokenWriter();
            w.Byte(token);
            w.UShort(status);
            w.UShort(command);
            w.Bytes(BitConverter.GetBytes(rows));
            return w.ToArray();
        }

        #endregion

        #region "TokenWriter"

        private class TokenWriter
        {
            private readonly MemoryStream _ms = new MemoryStream();

            public void Byte(byte value)
            {
                _ms.WriteByte(value);
            }

            public void Bytes(byte[] value)
            {
                _ms.Write(value, 0, value.Length);
            }

            public void UShort(int value)
            {
                Bytes(BitConverter.GetBytes((ushort)value));
            }

            public void BVarChar(string text)
            {
                Byte((byte)text.Length);
                Bytes(Unicode(text));
            }

            public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
            {
                bool text = type != 7;
                Byte(0xE3);
                UShort(3 + newValue.Length + oldValue.Length);
                Byte(type);
                Byte((byte)(text ? newValue.Length / 2 : newValue.Length));
                Bytes(newValue);
                Byte((byte)(text ? oldValue.Length / 2 : oldValue.Length));
                Bytes(oldValue);
            }

            public void Error(int number, byte state, byte severity, string message)
            {
                byte[] text = Unicode(message);
                Byte(0xAA);
                UShort(4 + 1 + 1 + 2 + text.Length + 1 + "SqlServerStub".Length * 2 + 1 + 4);
                Bytes(BitConverter.GetBytes(number));
                Byte(state);
                Byte(severity);
                UShort(message.Length);
                Bytes(text);
                BVarChar("SqlServerStub");
                Byte(0);
                Bytes(BitConverter.GetBytes(1));
            }

            public byte[] ToArray()
            {
                return _ms.ToArray();
            }
        }

        #endregion
    }
}
