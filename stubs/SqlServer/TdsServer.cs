// Stand-in for SQL Server. It speaks the part of TDS 7.4 that System.Data.SqlClient uses for plain
// SQL batches (pre-login, login, batch; no TLS, no RPC) on a loopback port, and hands every batch
// on to a SQLite file through Mono.Data.Sqlite, after rewriting the T-SQL that SQLite does not
// take: getdate(), TOP n, identity columns and inserts that leave them out, and a COMMIT that
// follows a statement with no ";" between; SET XACT_ABORT it keeps itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TdsServer
    {
        const int PacketSize = 4096;
        static readonly object databaseLock = new object();
        readonly string connectionString;
        readonly TcpListener listener;

        /// <summary>Opens the SQLite file; a new file first gets the schema script.</summary>
        public TdsServer(string databaseFile, string schemaFile, int port)
        {
            bool isNew = !File.Exists(databaseFile);
            connectionString = "Data Source=" + databaseFile;
            if (isNew)
            {
                using (SqliteConnection db = new SqliteConnection(connectionString))
                {
                    db.Open();
                    new SqliteCommand(Translate(db, File.ReadAllText(schemaFile)), db).ExecuteNonQuery();
                }
            }
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { } // stopped
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        /// <summary>SqlServer.exe SQLITE_FILE SCHEMA_SCRIPT [PORT]</summary>
        static void Main(string[] args)
        {
            TdsServer server = new TdsServer(args[0], args[1], args.Length > 2 ? int.Parse(args[2]) : 1433);
            server.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + server.Port + ", database " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (SqliteConnection db = new SqliteConnection(connectionString))
            {
                db.Open();
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        if (type == 0x12) { Send(stream, PreLogin()); }
                        else if (type == 0x10) { Send(stream, LoginAck()); }
                        else if (type == 0x01)
                        {
                            int headers = BitConverter.ToInt32(message, 0);
                            Send(stream, Batch(db, Encoding.Unicode.GetString(message, headers, message.Length - headers)));
                        }
                    }
                }
                catch (IOException) { } // the client went away
            }
        }

        /// <summary>Reads the packets of one message up to the one marked last.</summary>
        static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadExactly(stream, header, 8)) { return null; }
                type = header[0];
                byte[] payload = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadExactly(stream, payload, payload.Length)) { return null; }
                message.Write(payload, 0, payload.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
            {
                if ((n = stream.Read(buffer, read, count - read)) == 0) { return false; }
            }
            return true;
        }

        /// <summary>Sends a tabular result, split into packets of at most 4096 bytes.</summary>
        static void Send(Stream stream, byte[] answer)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(PacketSize - 8, answer.Length - offset);
                bool last = offset + length == answer.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Buffer.BlockCopy(answer, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < answer.Length);
        }

        static byte[] PreLogin()
        {
            // Options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID (empty), MARS, then their data.
            return new byte[] {
                0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF,
                0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00 };
        }

        static byte[] LoginAck()
        {
            Tokens answer = new Tokens();
            answer.WithLength(0xE3, body => { body.Write((byte)1); BVarChar(body, "choujiang"); BVarChar(body, "master"); });
            answer.WithLength(0xAD, body =>
            {
                body.Write((byte)1);
                body.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(body, "SqlServer stand-in");
                body.Write(new byte[] { 15, 0, 0, 0 });
            });
            answer.Done(0x00, 0);
            return answer.ToArray();
        }

        /// <summary>
        /// Runs a batch statement by statement, as SQL Server does: each result set goes back as
        /// NVARCHAR columns, then a DONE with the rows affected. A failing statement goes back as an
        /// ERROR token and the batch goes on, unless the batch has set XACT_ABORT ON: then it ends
        /// there. A transaction left open after an error is rolled back.
        /// </summary>
        byte[] Batch(SqliteConnection db, string sql)
        {
            lock (databaseLock)
            {
                Tokens answer = new Tokens();
                bool xactAbort = false, failed = false;
                long affected = 0;
                foreach (Match statement in Regex.Matches(Translate(db, sql), @"(?:'[^']*'|[^';])+"))
                {
                    Match set = Regex.Match(statement.Value, @"^\s*set\s+xact_abort\s+(on|off)\s*$", RegexOptions.IgnoreCase);
                    if (set.Success) { xactAbort = set.Groups[1].Value.ToLower() == "on"; continue; }
                    if (statement.Value.Trim() == "") { continue; }
                    try
                    {
                        using (SqliteCommand command = new SqliteCommand(statement.Value, db))
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            if (reader.FieldCount > 0) { ResultSet(answer, reader); }
                            affected += Math.Max(reader.RecordsAffected, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        failed = true;
                        answer.WithLength(0xAA, body =>
                        {
                            body.Write(50000);
                            body.Write((byte)1);
                            body.Write((byte)16);
                            body.Write((ushort)ex.Message.Length);
                            body.Write(Encoding.Unicode.GetBytes(ex.Message));
                            BVarChar(body, "SqlServer stand-in");
                            BVarChar(body, "");
                            body.Write(1);
                        });
                        if (xactAbort) { break; }
                    }
                }
                if (failed) { try { new SqliteCommand("ROLLBACK", db).ExecuteNonQuery(); } catch (SqliteException) { } }
                answer.Done((ushort)(failed ? 0x12 : 0x10), affected);
                return answer.ToArray();
            }
        }

        static void ResultSet(Tokens answer, SqliteDataReader reader)
        {
            BinaryWriter w = answer.Writer;
            w.Write((byte)0x81);
            w.Write((ushort)reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                w.Write((byte)0xE7);
                w.Write((ushort)8000);
                w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                BVarChar(w, reader.GetName(i));
            }
            long rows = 0;
            while (reader.Read())
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (reader.IsDBNull(i)) { w.Write((ushort)0xFFFF); continue; }
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                    w.Write((ushort)text.Length);
                    w.Write(text);
                }
                rows++;
            }
            answer.Done(0x10 | 0x01, rows);
        }

        static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>Rewrites the T-SQL of this program's batches and schema into SQLite's.</summary>
        static string Translate(SqliteConnection db, string sql)
        {
            // T-SQL needs no ";" between statements: the program's batches end "...) COMMIT TRANSACTION;".
            sql = Regex.Replace(sql, @";?\s*\bcommit\s+transaction\b", "; commit transaction", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bgetdate\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key", "integer primary key autoincrement", RegexOptions.IgnoreCase);
            // SELECT TOP n ...: LIMIT n at the end of that select (before its closing bracket or ";").
            Match top;
            while ((top = Regex.Match(sql, @"\bselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase)).Success)
            {
                int end = top.Index + top.Length;
                for (int depth = 0, quoted = 0; end < sql.Length; end++)
                {
                    char c = sql[end];
                    if (c == '\'') { quoted ^= 1; }
                    else if (quoted == 1) { }
                    else if (c == '(') { depth++; }
                    else if (c == ')' && depth-- == 0) { break; }
                    else if (c == ';' && depth == 0) { break; }
                }
                sql = sql.Substring(0, top.Index) + "select " + sql.Substring(top.Index + top.Length, end - top.Index - top.Length) + " limit " + top.Groups[1].Value + sql.Substring(end);
            }
            // insert into T values(...) leaves out an identity column, as SQL Server does.
            Dictionary<string, string> columnLists = new Dictionary<string, string>();
            return Regex.Replace(sql, @"\binsert\s+into\s+(\w+)\s+values\s*\(", insert =>
            {
                string table = insert.Groups[1].Value;
                if (!columnLists.ContainsKey(table)) { columnLists[table] = ColumnsBesideIdentity(db, table); }
                return columnLists[table] == null ? insert.Value : "insert into " + table + " (" + columnLists[table] + ") values(";
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>The table's columns but its integer primary key, or null when it has none.</summary>
        static string ColumnsBesideIdentity(SqliteConnection db, string table)
        {
            List<string> columns = new List<string>();
            bool identity = false;
            using (SqliteDataReader info = new SqliteCommand("PRAGMA table_info(" + table + ")", db).ExecuteReader())
            {
                while (info.Read())
                {
                    if (Convert.ToInt32(info["pk"]) > 0 && string.Equals(info["type"].ToString(), "integer", StringComparison.OrdinalIgnoreCase)) { identity = true; }
                    else { columns.Add(info["name"].ToString()); }
                }
            }
            return identity ? string.Join(", ", columns) : null;
        }

        /// <summary>A token stream, little-endian.</summary>
        class Tokens
        {
            readonly MemoryStream stream = new MemoryStream();
            public readonly BinaryWriter Writer;

            public Tokens()
            {
                Writer = new BinaryWriter(stream);
            }

            /// <summary>A token whose body follows its 2-byte length.</summary>
            public void WithLength(byte token, Action<BinaryWriter> write)
            {
                MemoryStream body = new MemoryStream();
                write(new BinaryWriter(body));
                Writer.Write(token);
                Writer.Write((ushort)body.Length);
                Writer.Write(body.ToArray());
            }

            public void Done(ushort status, long rows)
            {
                Writer.Write((byte)0xFD);
                Writer.Write(status);
                Writer.Write((ushort)0);
                Writer.Write(rows);
            }

            public byte[] ToArray()
            {
                Writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
