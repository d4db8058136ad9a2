// SqlServerStandIn: a stand-in for Microsoft SQL Server, for trying and testing the generator on
// machines that have no SQL Server. It is NOT SQL Server: it holds one database in memory, loaded
// at start from a T-SQL script, and answers from it the statements the generator sends, speaking
// enough TDS 7.4 on 127.0.0.1 for System.Data.SqlClient (Mono's included; no encryption).
//
//   dotnet SqlServerStandIn.dll <port> <user> <password> <database> <script.sql>
//
// It prints "ready" once it listens. Login checks the user and password (error 18456) and the
// database name (4060); it reports version 15.00.2000 (SQL Server 2019).
//
// The script may hold CREATE TABLE (types with lengths, NULL/NOT NULL, IDENTITY, DEFAULT, computed
// columns, PRIMARY KEY, FOREIGN KEY ... REFERENCES; UNIQUE, CHECK and INDEX are read and ignored),
// ALTER TABLE ... ADD, CREATE VIEW ... AS SELECT columns FROM one table, INSERT ... VALUES,
// CREATE PROCEDURE, SET options and USE; GO lines end batches, and an error skips the batch.
//
// Answered while running, as SQL_BATCH text (several statements in one batch), as sp_executesql
// with parameters, or as procedures called by name over RPC:
// - SELECT [TOP n] columns or expressions [FROM one table, view, INFORMATION_SCHEMA.COLUMNS or
//   INFORMATION_SCHEMA.TABLES] [WHERE ...] [ORDER BY ...]; functions SERVERPROPERTY, @@VERSION,
//   DB_NAME, OBJECT_ID, COLUMNPROPERTY (IsComputed, IsIdentity, AllowsNull, ColumnId), QUOTENAME,
//   GETDATE, NEWID, CAST.
// - EXEC sp_tables, sp_pkeys, sp_fkeys, sp_columns, sp_executesql.
// - CREATE [OR ALTER] PROC[EDURE] (kept in memory, not run: calling one gives error 50000), DROP
//   PROC[EDURE] [IF EXISTS], CREATE TABLE, DROP TABLE [IF EXISTS], CREATE VIEW, ALTER TABLE ... ADD, INSERT.
// Anything else gets an error, as from a server; errors are also printed on standard error. Values of int types, bit, decimal, numeric, money,
// float, datetime, smalldatetime and uniqueidentifier go out with their own types; date, time,
// datetime2 and the character, binary and xml types go out as nvarchar text. Every column is sent
// as nullable. sp_columns gives PRECISION and LENGTH 0 for (max) types (as SQL Server's catalog
// does for ODBC); INFORMATION_SCHEMA gives CHARACTER_MAXIMUM_LENGTH -1 for them. Keys are not
// enforced on INSERT.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    internal static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 5 || !File.Exists(args[4]))
            {
                Console.Error.WriteLine("usage: dotnet SqlServerStandIn.dll <port> <user> <password> <database> <script.sql>");
                return 2;
            }
            Database db = new Database(args[3]);
            db.LoadScript(File.ReadAllText(args[4]));
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0], CultureInfo.InvariantCulture));
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("cannot listen on 127.0.0.1:" + args[0] + ": " + e.Message);
                return 1;
            }
            Console.WriteLine("ready");
            for (int spid = 51; ; spid++)
            {
                Connection connection = new Connection(listener.AcceptTcpClient(), db, args[1], args[2], spid);
                Thread thread = new Thread(connection.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }

    // One client connection: reads TDS messages and answers each one.
    internal class Connection
    {
        private static readonly byte[] _collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpClient _client;
        private readonly Database _db;
        private readonly string _user;
        private readonly string _password;
        private readonly int _spid;
        private readonly MemoryStream _reply = new MemoryStream();
        private readonly BinaryWriter _out;
        private NetworkStream _stream;
        private int _packetSize = 4096;

        public Connection(TcpClient client, Database db, string user, string password, int spid)
        {
            _client = client;
            _db = db;
            _user = user;
            _password = password;
            _spid = spid;
            _out = new BinaryWriter(_reply);
        }

        public void Run()
        {
            bool loggedIn = false;
            try
            {
                using (_client)
                {
                    _stream = _client.GetStream();
                    while (true)
                    {
                        byte type;
                        byte[] message = ReadMessage(out type);
                        if (message == null || (type != 0x12 && type != 0x10 && !loggedIn)) return;
                        if (type == 0x12) Prelogin();
                        else if (type == 0x10) loggedIn = Login(message);
                        else if (type == 0x01) Batch(message);
                        else if (type == 0x03) Rpc(message);
                        else if (type == 0x06) Done(0xFD, 0x20, 0);
                        else WriteResults(new List<Result> { new Result { Error = Database.Unsupported("TDS message type " + type) } }, false, "");
                        Send();
                        if (type == 0x10 && !loggedIn) return;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        // Reads packets up to the one marked end-of-message; null when the client has gone.
        private byte[] ReadMessage(out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(header)) return null;
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(body)) return null;
                message.Write(body, 0, body.Length);
                type = header[0];
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        private bool ReadFully(byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
            {
                n = _stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0) return false;
            }
            return true;
        }

        // Sends the reply written so far, split into packets of the agreed size.
        private void Send()
        {
            byte[] data = _reply.ToArray();
            _reply.SetLength(0);
            int offset = 0;
            byte id = 1;
            do
            {
                int chunk = Math.Min(_packetSize - 8, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                byte[] header = { 0x04, (byte)(last ? 1 : 0), (byte)((chunk + 8) >> 8), (byte)(chunk + 8), (byte)(_spid >> 8), (byte)_spid, id++, 0 };
                _stream.Write(header, 0, 8);
                _stream.Write(data, offset, chunk);
                offset += chunk;
            } while (offset < data.Length);
        }

        private void BVarchar(string text)
        {
            _out.Write((byte)text.Length);
            _out.Write(Encoding.Unicode.GetBytes(text));
        }

        // Writes a token whose 2-byte length comes first.
        private void Token(int token, Action body)
        {
            _out.Write((byte)token);
            long at = _reply.Position;
            _out.Write((ushort)0);
            body();
            long end = _reply.Position;
            _reply.Position = at;
            _out.Write((ushort)(end - at - 2));
            _reply.Position = end;
        }

        private void Prelogin()
        {
            // VERSION 15.0.2000, ENCRYPTION NOT_SUP (no TLS), INSTOPT, MARS off.
            byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] options = { 0, 1, 2, 4 };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                _out.Write(new byte[] { options[i], (byte)(offset >> 8), (byte)offset, 0, (byte)data[i].Length });
                offset += data[i].Length;
            }
            _out.Write((byte)0xFF);
            foreach (byte[] d in data) _out.Write(d);
        }

        // LOGIN7: the strings are found by offset and length; the password is XOR 0xA5 with nibbles swapped.
        private bool Login(byte[] m)
        {
            Func<int, string> text = at => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            string user = text(40);
            string database = text(68);
            byte[] password = new byte[BitConverter.ToUInt16(m, 46) * 2];
            for (int i = 0; i < password.Length; i++)
            {
                int x = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
                password[i] = (byte)((x << 4) | (x >> 4));
            }
            bool known = Database.Same(user, _user) && Encoding.Unicode.GetString(password) == _password;
            if (known && database.Length > 0 && !Database.Same(database, _db.Name))
                Error(new SqlError(4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed."));
            if (known && (database.Length == 0 || Database.Same(database, _db.Name)))
            {
                int packetSize = BitConverter.ToInt32(m, 8);
                _packetSize = packetSize >= 512 && packetSize <= 32767 ? packetSize : 4096;
                EnvChange(1, _db.Name, "master");
                Token(0xE3, () =>
                {
                    _out.Write(new byte[] { 7, (byte)_collation.Length });
                    _out.Write(_collation);
                    _out.Write((byte)0);
                });
                EnvChange(2, "us_english", "");
                EnvChange(4, _packetSize.ToString(CultureInfo.InvariantCulture), "4096");
                Token(0xAD, () =>
                {
                    _out.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
                    BVarchar("SqlServerStandIn");
                    _out.Write(new byte[] { 15, 0, 0x07, 0xD0 });
                });
                Done(0xFD, 0, 0);
                return true;
            }
            Error(new SqlError(18456, 1, 14, "Login failed for user '" + user + "'."));
            Done(0xFD, 0x02, 0);
            return false;
        }

        private void EnvChange(int type, string newValue, string oldValue)
        {
            Token(0xE3, () =>
            {
                _out.Write((byte)type);
                BVarchar(newValue);
                BVarchar(oldValue);
            });
        }

        private void Error(SqlError e)
        {
            Token(0xAA, () =>
            {
                _out.Write(e.Number);
                _out.Write(e.State);
                _out.Write(e.Class);
                _out.Write((ushort)e.Message.Length);
                _out.Write(Encoding.Unicode.GetBytes(e.Message));
                BVarchar("SqlServerStandIn");
                BVarchar("");
                _out.Write(1);
            });
        }

        private void Done(int token, int status, long count)
        {
            _out.Write((byte)token);
            _out.Write((ushort)status);
            _out.Write((ushort)0);
            _out.Write(count);
        }

        // Skips the ALL_HEADERS block (its first 4 bytes give its length).
        private static int Headers(byte[] m)
        {
            int total = m.Length < 4 ? 0 : BitConverter.ToInt32(m, 0);
            return total >= 4 && total <= m.Length ? total : 0;
        }

        private void Batch(byte[] m)
        {
            int start = Headers(m);
            string text = Encoding.Unicode.GetString(m, start, m.Length - start);
            List<Result> results;
            lock (_db) results = _db.Execute(text, null);
            WriteResults(results, false, text);
        }

        // RPC: a procedure name (or id 10, sp_executesql), option flags, then parameters: name,
        // status flags, TYPE_INFO and value.
        private void Rpc(byte[] m)
        {
            List<Result> results;
            string request = "RPC";
            try
            {
                BinaryReader r = new BinaryReader(new MemoryStream(m));
                r.BaseStream.Position = Headers(m);
                int nameLength = r.ReadUInt16();
                string name = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "[procedure id]") : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
                r.ReadUInt16();
                List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
                while (r.BaseStream.Position < m.Length && m[r.BaseStream.Position] < 0x80)
                {
                    string parameter = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                    r.ReadByte();
                    args.Add(new KeyValuePair<string, object>(parameter.Length > 0 ? parameter : null, ReadValue(r, args.Count + 1)));
                }
                request = "RPC " + name + " " + string.Join(", ", args.Select(a => a.Key + " " + Database.Text(a.Value)));
                lock (_db) results = _db.Call(name, args);
            }
            catch (SqlError e)
            {
                results = new List<Result> { new Result { Error = e } };
            }
            WriteResults(results, true, request);
        }

        // One parameter value: TYPE_INFO, then the value. Integers come back as long, text as string.
        private static object ReadValue(BinaryReader r, int number)
        {
            int type = r.ReadByte();
            int length;
            switch (type)
            {
                case 0x1F: return null;
                case 0x30: return (long)r.ReadByte();
                case 0x32: return r.ReadByte() != 0;
                case 0x34: return (long)r.ReadInt16();
                case 0x38: return (long)r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x3B: return (double)r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3C: return Money(r.ReadInt32(), r.ReadUInt32());
                case 0x7A: return r.ReadInt32() / 10000m;
                case 0x3D: return DateTimeValue(r.ReadInt32(), r.ReadUInt32());
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                    r.ReadByte();
                    length = r.ReadByte();
                    if (length == 0) return null;
                    if (type == 0x24) return new Guid(r.ReadBytes(16));
                    if (type == 0x68) return r.ReadByte() != 0;
                    if (type == 0x6D) return length == 4 ? r.ReadSingle() : r.ReadDouble();
                    if (type == 0x6E) return length == 4 ? r.ReadInt32() / 10000m : Money(r.ReadInt32(), r.ReadUInt32());
                    if (type == 0x6F && length == 4) return new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                    if (type == 0x6F) return DateTimeValue(r.ReadInt32(), r.ReadUInt32());
                    return length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? r.ReadInt32() : r.ReadInt64();
                case 0x6A: case 0x6C:
                    r.ReadBytes(2);
                    int scale = r.ReadByte();
                    length = r.ReadByte();
                    if (length == 0) return null;
                    bool positive = r.ReadByte() == 1;
                    byte[] magnitude = new byte[length];
                    r.Read(magnitude, 0, length - 1);
                    decimal value = (decimal)new BigInteger(magnitude);
                    for (int i = 0; i < scale; i++) value /= 10;
                    return positive ? value : -value;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    // Character and binary types: maximum length, collation (not for binary), then the
                    // value with a 2-byte length, or as PLP chunks for (max).
                    bool max = r.ReadUInt16() == 0xFFFF;
                    if (type != 0xA5 && type != 0xAD) r.ReadBytes(5);
                    if (!max)
                    {
                        length = r.ReadUInt16();
                        return length == 0xFFFF ? null : Chars(type, r.ReadBytes(length));
                    }
                    if (r.ReadInt64() == -1) return null;
                    MemoryStream data = new MemoryStream();
                    for (int chunk = r.ReadInt32(); chunk > 0; chunk = r.ReadInt32()) data.Write(r.ReadBytes(chunk), 0, chunk);
                    return Chars(type, data.ToArray());
                case 0x23: case 0x63: case 0x22:
                    r.ReadBytes(type == 0x22 ? 4 : 9);
                    length = r.ReadInt32();
                    return length == -1 ? null : Chars(type, r.ReadBytes(length));
                default:
                    throw new SqlError(8009, 1, 16, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. " +
                        "Parameter " + number + ": Data type 0x" + type.ToString("X2") + " is unknown.");
            }
        }

        private static decimal Money(int high, uint low)
        {
            return (((long)high << 32) | low) / 10000m;
        }

        private static DateTime DateTimeValue(int days, uint ticks)
        {
            return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
        }

        private static object Chars(int type, byte[] data)
        {
            if (data == null) return null;
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(data);
            if (type == 0xA5 || type == 0xAD || type == 0x22) return data;
            return Encoding.Latin1.GetString(data);
        }

        // Writes the answers: each result set with DONE (batch) or DONEINPROC (RPC, then RETURNSTATUS
        // and DONEPROC). DONE has MORE (0x01) when more follows and COUNT (0x10) with a row count;
        // an error ends the reply with ERROR (0x02).
        private void WriteResults(List<Result> results, bool rpc, string request)
        {
            for (int i = 0; i < results.Count; i++)
            {
                Result r = results[i];
                int more = rpc || i < results.Count - 1 ? 0x01 : 0;
                if (r.Error != null)
                {
                    // Also on standard error, so that what the stand-in could not answer can be seen.
                    request = Regex.Replace(request, @"\s+", " ").Trim();
                    Console.Error.WriteLine("error " + r.Error.Number + " (" + r.Error.Message + ") for: " + (request.Length > 300 ? request.Substring(0, 300) + "..." : request));
                    Error(r.Error);
                    Done(rpc ? 0xFE : 0xFD, 0x02, 0);
                    return;
                }
                if (r.Columns != null)
                {
                    ColumnMetadata(r.Columns);
                    foreach (object[] row in r.Rows) Row(r.Columns, row);
                    r.Count = r.Rows.Count;
                }
                Done(rpc ? 0xFF : 0xFD, r.Count >= 0 ? more | 0x10 : more, Math.Max(r.Count, 0));
            }
            if (rpc)
            {
                _out.Write((byte)0x79);
                _out.Write(0);
                Done(0xFE, 0, 0);
            }
            else if (results.Count == 0)
            {
                Done(0xFD, 0, 0);
            }
        }

        // The TDS type a column goes out as: INTN, BITN, DECIMALN, MONEYN, FLTN, DATETIMN, GUID or NVARCHAR.
        private static int Wire(Column c)
        {
            switch (c.Type)
            {
                case "tinyint": case "smallint": case "int": case "bigint": return 0x26;
                case "bit": return 0x68;
                case "decimal": case "numeric": return 0x6A;
                case "money": case "smallmoney": return 0x6E;
                case "float": case "real": return 0x6D;
                case "datetime": case "smalldatetime": return 0x6F;
                case "uniqueidentifier": return 0x24;
                default: return 0xE7;
            }
        }

        // The length in TYPE_INFO: bytes of the value (of the largest value for NVARCHAR).
        private static int Size(Column c)
        {
            int precision = c.Precision >= 1 && c.Precision <= 38 ? c.Precision : 38;
            switch (Wire(c))
            {
                case 0x26: return c.Type == "tinyint" ? 1 : c.Type == "smallint" ? 2 : c.Type == "int" ? 4 : 8;
                case 0x68: return 1;
                case 0x6A: return precision <= 9 ? 5 : precision <= 19 ? 9 : precision <= 28 ? 13 : 17;
                case 0x24: return 16;
                case 0xE7: return c.Length == -1 || c.Type.EndsWith("text") || c.Type == "xml" ? 0xFFFF : c.Length > 0 && c.Length <= 4000 && c.Type.EndsWith("char") ? c.Length * 2 : 8000;
                default: return 8;
            }
        }

        private void ColumnMetadata(List<Column> columns)
        {
            _out.Write((byte)0x81);
            _out.Write((ushort)columns.Count);
            foreach (Column c in columns)
            {
                // Flags: always nullable, since with the flag off SqlClient reads INTN, BITN and the
                // like as the fixed-length types SQL Server would send then; 0x10 identity.
                _out.Write(0);
                _out.Write((ushort)(0x01 | (c.Identity ? 0x10 : 0)));
                _out.Write((byte)Wire(c));
                if (Wire(c) == 0xE7) _out.Write((ushort)Size(c));
                else _out.Write((byte)Size(c));
                if (Wire(c) == 0x6A) _out.Write(new byte[] { (byte)(c.Precision >= 1 && c.Precision <= 38 ? c.Precision : 38), (byte)c.Scale });
                if (Wire(c) == 0xE7) _out.Write(_collation);
                BVarchar(c.Name);
            }
        }

        private void Row(List<Column> columns, object[] row)
        {
            _out.Write((byte)0xD1);
            for (int i = 0; i < columns.Count; i++)
            {
                Column c = columns[i];
                int size = Size(c);
                object v = Database.ToColumn(row[i], c);
                if (v == null && size == 0xFFFF) _out.Write(-1L);
                else if (v == null && Wire(c) == 0xE7) _out.Write((ushort)0xFFFF);
                else if (v == null) _out.Write((byte)0);
                else if (Wire(c) == 0xE7)
                {
                    // Up to the declared length; (max) values as PLP: total length, one chunk, then 0.
                    string text = Database.Format(v, c);
                    byte[] bytes = Encoding.Unicode.GetBytes(size != 0xFFFF && text.Length > size / 2 ? text.Substring(0, size / 2) : text);
                    if (size == 0xFFFF) _out.Write((long)bytes.Length);
                    if (size == 0xFFFF && bytes.Length > 0) _out.Write(bytes.Length);
                    if (size != 0xFFFF) _out.Write((ushort)bytes.Length);
                    _out.Write(bytes);
                    if (size == 0xFFFF) _out.Write(0);
                }
                else
                {
                    _out.Write((byte)size);
                    WriteValue(c, v, size);
                }
            }
        }

        private void WriteValue(Column c, object v, int size)
        {
            switch (Wire(c))
            {
                case 0x26:
                    if (size == 1) _out.Write((byte)(long)v);
                    else if (size == 2) _out.Write((short)(long)v);
                    else if (size == 4) _out.Write((int)(long)v);
                    else _out.Write((long)v);
                    break;
                case 0x68:
                    _out.Write((bool)v);
                    break;
                case 0x6A:
                    // Sign (1 positive), then the value times 10^scale as a little-endian integer.
                    decimal d = (decimal)v;
                    for (int k = 0; k < c.Scale; k++) d *= 10;
                    byte[] magnitude = new BigInteger(Math.Abs(decimal.Truncate(d))).ToByteArray();
                    _out.Write((byte)(d < 0 ? 0 : 1));
                    for (int k = 0; k < size - 1; k++) _out.Write(k < magnitude.Length ? magnitude[k] : (byte)0);
                    break;
                case 0x6E:
                    long money = (long)((decimal)v * 10000m);
                    _out.Write((int)(money >> 32));
                    _out.Write((int)money);
                    break;
                case 0x6D:
                    _out.Write((double)v);
                    break;
                case 0x6F:
                    // Days since 1900-01-01, then 1/300 seconds since midnight.
                    DateTime t = (DateTime)v;
                    _out.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                    _out.Write((int)Math.Round((t - t.Date).Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    break;
                case 0x24:
                    _out.Write(((Guid)v).ToByteArray());
                    break;
            }
        }
    }
}
