// Stand-in for Microsoft SQL Server, for tests and the example only: there is no SQL Server on
// these machines. It listens on 127.0.0.1 and speaks just the part of TDS 7.4 that the SqlClient
// under Mono uses for LINQ to SQL (PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql). The catalogs
// live in SQLite (Mono.Data.Sqlite) and are loaded from T-SQL scripts: CREATE DATABASE, USE,
// CREATE TABLE, INSERT and CREATE FUNCTION ... RETURNS ... AS BEGIN RETURN (SELECT ...) END.
// Before SQLite runs a statement it rewrites only what LINQ to SQL's SQL needs: TOP (n), CONVERT,
// calls of the scripts' scalar functions and N'...' literals.
// Usage: mono SqlServerStandIn.exe <port> <script.sql> [<script.sql> ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public class TdsServer
    {
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        class Function
        {
            public string[] Params;
            public string Returns;
            public string Body;
        }

        class Catalog
        {
            public SqliteConnection Db;
            public Dictionary<string, Function> Functions = new Dictionary<string, Function>(StringComparer.OrdinalIgnoreCase);
        }

        class Column
        {
            public string Name;
            public string Type;
            public int Scale;
        }

        readonly Dictionary<string, Catalog> catalogs = new Dictionary<string, Catalog>(StringComparer.OrdinalIgnoreCase);
        TcpListener listener;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono SqlServerStandIn.exe <port> <script.sql> [...]");
                Environment.Exit(2);
            }
            TdsServer server = new TdsServer(args.Skip(1));
            server.Start(int.Parse(args[0]));
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        public TdsServer(IEnumerable<string> scriptFiles)
        {
            foreach (string file in scriptFiles)
                LoadScript(File.ReadAllText(file));
        }

        /// <summary>Starts listening; port 0 takes a free one (see Port).</summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (SocketException) { return; }
                    catch (ObjectDisposedException) { return; }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        #region Scripts

        void LoadScript(string script)
        {
            Catalog current = null;
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                string sql = Regex.Replace(batch, @"--[^\r\n]*", "").Trim();
                if (sql.Length == 0)
                    continue;
                Match m;
                if ((m = Regex.Match(sql, @"^CREATE\s+DATABASE\s+\[?(\w+)\]?", RegexOptions.IgnoreCase)).Success)
                {
                    Catalog c = new Catalog { Db = new SqliteConnection("Data Source=:memory:") };
                    c.Db.Open();
                    Exec(c.Db, "ATTACH DATABASE ':memory:' AS dbo");
                    catalogs[m.Groups[1].Value] = c;
                }
                else if ((m = Regex.Match(sql, @"^USE\s+\[?(\w+)\]?", RegexOptions.IgnoreCase)).Success)
                    current = catalogs[m.Groups[1].Value];
                else if ((m = Regex.Match(sql, @"^CREATE\s+FUNCTION\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?\s*\((.*?)\)\s*RETURNS\s+(\w+(?:\s*\([^)]*\))?)\s+AS\s+BEGIN\s+RETURN\s*(.*?)\s*;?\s*END\s*;?$",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
                    current.Functions[m.Groups[1].Value] = new Function
                    {
                        Params = Regex.Matches(m.Groups[2].Value, @"@\w+").Cast<Match>().Select(p => p.Value).ToArray(),
                        Returns = m.Groups[3].Value,
                        Body = m.Groups[4].Value
                    };
                else
                    Exec(current.Db, Rewrite(current, sql, null));
            }
            // DATETIME columns hold one text form, so that = and <= against bound parameters work.
            foreach (Catalog c in catalogs.Values)
                foreach (string table in Query(c.Db, "SELECT name FROM dbo.sqlite_master WHERE type = 'table'"))
                    foreach (string column in Query(c.Db, "SELECT name FROM pragma_table_info('" + table + "', 'dbo') WHERE type LIKE '%date%'"))
                        Exec(c.Db, "UPDATE dbo.[" + table + "] SET [" + column + "] = strftime('%Y-%m-%d %H:%M:%f', [" + column + "]) WHERE [" + column + "] IS NOT NULL");
        }

        static void Exec(SqliteConnection db, string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
                cmd.ExecuteNonQuery();
        }

        static List<string> Query(SqliteConnection db, string sql)
        {
            List<string> r = new List<string>();
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
            using (SqliteDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    r.Add(reader.GetString(0));
            return r;
        }

        #endregion

        #region SQL rewriting

        /// <summary>
        /// Rewrites T-SQL for SQLite; the types of columns that come from CONVERT or a function call
        /// go into types, by their alias.
        /// </summary>
        static string Rewrite(Catalog c, string sql, Dictionary<string, string> types)
        {
            // Function calls, innermost (last) first: the body in place, with the arguments in place of its parameters.
            while (true)
            {
                Match m = Regex.Matches(sql, @"(?:\[dbo\]|dbo)\.\[?(\w+)\]?\s*\(", RegexOptions.IgnoreCase).Cast<Match>()
                    .LastOrDefault(x => c.Functions.ContainsKey(x.Groups[1].Value));
                if (m == null)
                    break;
                Function f = c.Functions[m.Groups[1].Value];
                int close = MatchParen(sql, m.Index + m.Length - 1);
                List<string> args = SplitTop(sql.Substring(m.Index + m.Length, close - m.Index - m.Length));
                string body = Regex.Replace(f.Body, @"@\w+", p =>
                {
                    int i = Array.FindIndex(f.Params, x => string.Equals(x, p.Value, StringComparison.OrdinalIgnoreCase));
                    return i >= 0 ? "(" + args[i] + ")" : p.Value;
                });
                NoteType(sql, close, f.Returns, types);
                sql = sql.Substring(0, m.Index) + "(" + body + ")" + sql.Substring(close + 1);
            }
            while (true)
            {
                Match m = Regex.Matches(sql, @"\bCONVERT\s*\(", RegexOptions.IgnoreCase).Cast<Match>().LastOrDefault();
                if (m == null)
                    break;
                int close = MatchParen(sql, m.Index + m.Length - 1);
                List<string> args = SplitTop(sql.Substring(m.Index + m.Length, close - m.Index - m.Length));
                NoteType(sql, close, args[0], types);
                sql = sql.Substring(0, m.Index) + "CAST(" + args[1] + " AS " + Affinity(args[0]) + ")" + sql.Substring(close + 1);
            }
            // Only a TOP at the very start of the statement becomes LIMIT; SQL Server also accepts
            // TOP inside subqueries, and those are passed to SQLite as they are here.
            Match top = Regex.Match(sql, @"^(\s*SELECT\s+)TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
            return Regex.Replace(sql, @"(?<![\w\]'])N'", "'");
        }

        static void NoteType(string sql, int close, string type, Dictionary<string, string> types)
        {
            Match alias = Regex.Match(sql.Substring(close + 1), @"^\s+AS\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
            if (alias.Success && types != null)
                types[alias.Groups[1].Value] = type;
        }

        static string Affinity(string type)
        {
            switch (Kind(type))
            {
                case "int": return "INTEGER";
                case "float":
                case "decimal": return "REAL";
                default: return "TEXT";
            }
        }

        /// <summary>The kind of a SQL Server type name: int, decimal, float, datetime or string.</summary>
        static string Kind(string type)
        {
            string t = Regex.Replace(type ?? "", @"\(.*$", "").Trim().ToLowerInvariant();
            switch (t)
            {
                case "int": case "integer": case "bigint": case "smallint": case "tinyint": case "bit": return "int";
                case "decimal": case "numeric": case "money": case "smallmoney": return "decimal";
                case "float": case "real": return "float";
                case "datetime": case "date": case "smalldatetime": case "datetime2": return "datetime";
                case "": return null;
                default: return "string";
            }
        }

        static int MatchParen(string s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '\'')
                    i = s.IndexOf('\'', i + 1);
                else if (s[i] == '(')
                    depth++;
                else if (s[i] == ')' && --depth == 0)
                    return i;
            }
            throw new InvalidOperationException("Unbalanced parentheses: " + s);
        }

        static List<string> SplitTop(string s)
        {
            List<string> r = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'')
                    i = s.IndexOf('\'', i + 1);
                else if (s[i] == '(')
                    depth++;
                else if (s[i] == ')')
                    depth--;
                else if (s[i] == ',' && depth == 0)
                {
                    r.Add(s.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            r.Add(s.Substring(start).Trim());
            return r;
        }

        #endregion

        #region Query execution

        /// <summary>Runs one statement and writes its result set (if any) and DONE into reply.</summary>
        void Run(Catalog c, string sql, Dictionary<string, object> parameters, TdsWriter reply, bool inProc)
        {
            Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string text = Rewrite(c, sql, types);
            List<Column> columns = new List<Column>();
            List<object[]> rows = new List<object[]>();
            int affected;
            lock (c)
            {
                using (SqliteCommand cmd = new SqliteCommand(text, c.Db))
                {
                    foreach (KeyValuePair<string, object> p in parameters)
                        cmd.Parameters.AddWithValue(p.Key, p.Value);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string type;
                            if (!types.TryGetValue(reader.GetName(i), out type))
                                type = reader.GetDataTypeName(i);
                            columns.Add(new Column { Name = reader.GetName(i), Type = Kind(type) });
                        }
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            for (int i = 0; i < row.Length; i++)
                                row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                            rows.Add(row);
                        }
                        affected = reader.RecordsAffected;
                    }
                }
            }
            if (columns.Count > 0)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    Column col = columns[i];
                    // Decimal scale is taken as the largest scale among the returned values, and
                    // 1662 always sends precision 38, whereas SQL Server reports the column's
                    // declared precision and scale.
                    if (col.Type == "decimal")
                        col.Scale = rows.Where(r => r[i] != null)
                            .Select(r => (decimal.GetBits(Convert.ToDecimal(r[i], Inv))[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
                }
                reply.ColumnMetadata(columns);
                foreach (object[] row in rows)
                    reply.Row(columns, row);
                reply.Done(inProc ? (byte)0xFF : (byte)0xFD, 0x10, rows.Count);
            }
            else
                reply.Done(inProc ? (byte)0xFF : (byte)0xFD, 0x10, Math.Max(affected, 0));
        }

        #endregion

        #region TDS

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                Catalog catalog = null;
                try
                {
                    while (true)
                    {
                        byte type;
                        byte[] message = ReadMessage(stream, out type);
                        if (message == null)
                            return;
                        TdsWriter reply = new TdsWriter();
                        try
                        {
                            switch (type)
                            {
                                case 0x12: PreLogin(reply); break;
                                case 0x10: catalog = Login(message, reply); break;
                                case 0x01: Batch(catalog, message, reply); break;
                                case 0x03: Rpc(catalog, message, reply); break;
                                default: throw new NotSupportedException("TDS message type " + type);
                            }
                        }
                        catch (Exception e)
                        {
                            // Every failure becomes one error with number 50000, state 1 and class
                            // 16, whereas SQL Server reports each error with its own number, state
                            // and severity.
                            reply = new TdsWriter();
                            reply.Error(e.Message);
                            reply.Done(0xFD, 0x02, 0);
                        }
                        reply.Send(stream, 0x04);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static byte[] ReadMessage(Stream s, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFull(s, header, 8))
                    return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadFull(s, body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 1) != 0)
                    return message.ToArray();
            }
        }

        static bool ReadFull(Stream s, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = s.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        /// <summary>
        /// The version bytes here and in the login acknowledgement are fixed values, not those of a
        /// real server.
        /// </summary>
        static void PreLogin(TdsWriter reply)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID (empty), MARS (off).
            byte[][] options = { new byte[] { 10, 50, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Byte((byte)i);
                reply.Byte((byte)(offset >> 8)); reply.Byte((byte)offset);
                reply.Byte(0); reply.Byte((byte)options[i].Length);
                offset += options[i].Length;
            }
            reply.Byte(0xFF);
            foreach (byte[] option in options)
                reply.Bytes(option);
        }

        /// <summary>
        /// Only the database name (offset and length at bytes 68 and 70 of LOGIN7) is read, and
        /// user name and password are ignored, whereas SQL Server authenticates the login. The
        /// reply carries just LOGINACK and a collation change, with no database or packet-size
        /// environment changes.
        /// </summary>
        Catalog Login(byte[] login, TdsWriter reply)
        {
            int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            string database = Encoding.Unicode.GetString(login, offset, length * 2);
            Catalog catalog;
            if (!catalogs.TryGetValue(database, out catalog))
                throw new InvalidOperationException("Cannot open database \"" + database + "\" requested by the login.");
            string name = "Microsoft SQL Server";
            reply.Byte(0xAD);
            reply.UShort(1 + 4 + 1 + name.Length * 2 + 4);
            reply.Byte(1);
            reply.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            reply.BVarChar(name);
            reply.Bytes(new byte[] { 10, 50, 0, 0 });
            reply.Byte(0xE3);
            reply.UShort(8);
            reply.Byte(7);
            reply.Byte(5);
            reply.Bytes(Collation);
            reply.Byte(0);
            reply.Done(0xFD, 0, 0);
            return catalog;
        }

        void Batch(Catalog c, byte[] message, TdsWriter reply)
        {
            int headers = BitConverter.ToInt32(message, 0);
            string sql = Encoding.Unicode.GetString(message, headers, message.Length - headers);
            Run(c, sql, new Dictionary<string, object>(), reply, false);
        }

        void Rpc(Catalog c, byte[] message, TdsWriter reply)
        {
            // Procedures called by name are rejected; only the call by procedure ID 10 is
            // accepted.
            TdsReader r = new TdsReader(message, BitConverter.ToInt32(message, 0));
            int nameLength = r.UShort();
            if (nameLength != 0xFFFF || r.UShort() != 10)
                throw new NotSupportedException("Only sp_executesql is served.");
            r.UShort();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            while (!r.End)
            {
                string name = r.BVarChar();
                r.Byte();
                parameters.Add(new KeyValuePair<string, object>(name, r.Value()));
            }
            // Parameter 0 is the statement and parameter 1, the declaration list, is skipped, so
            // the declared parameter types are ignored and each value is bound in the form Value
            // read it, unlike SQL Server, which converts values to the declared types.
            Run(c, (string)parameters[0].Value, parameters.Skip(2).ToDictionary(p => p.Key, p => p.Value), reply, true);
            reply.Byte(0x79);
            reply.Int(0);
            reply.Done(0xFE, 0, 0);
        }

        class TdsReader
        {
            readonly byte[] data;
            int pos;

            public TdsReader(byte[] data, int pos) { this.data = data; this.pos = pos; }
            public bool End { get { return pos >= data.Length; } }
            public byte Byte() { return data[pos++]; }
            public int UShort() { pos += 2; return BitConverter.ToUInt16(data, pos - 2); }
            public int Int() { pos += 4; return BitConverter.ToInt32(data, pos - 4); }
            byte[] Take(int n) { byte[] b = new byte[n]; Array.Copy(data, pos, b, 0, n); pos += n; return b; }
            public string BVarChar() { int n = Byte(); return Encoding.Unicode.GetString(Take(n * 2)); }

            /// <summary>TYPE_INFO and value of one RPC parameter, as SQLite binds it.</summary>
            public object Value()
            {
                byte type = Byte();
                switch (type)
                {
                    case 0x26: // INTN
                        {
                            Byte();
                            int n = Byte();
                            if (n == 0) return null;
                            byte[] b = Take(n);
                            long v = 0;
                            for (int i = n - 1; i >= 0; i--) v = (v << 8) | b[i];
                            return n == 4 ? (long)(int)v : n == 2 ? (long)(short)v : v;
                        }
                    case 0x6D: // FLTN
                        {
                            Byte();
                            int n = Byte();
                            if (n == 0) return null;
                            byte[] b = Take(n);
                            return n == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        }
                    case 0x6C: // NUMERICN
                        {
                            Byte(); Byte();
                            int scale = Byte();
                            int n = Byte();
                            if (n == 0) return null;
                            int sign = Byte();
                            byte[] b = Take(n - 1);
                            decimal v = 0;
                            for (int i = b.Length - 1; i >= 0; i--) v = v * 256 + b[i];
                            for (int i = 0; i < scale; i++) v /= 10;
                            // NUMERICN values are bound as double, so they lose exactness, whereas
                            // SQL Server keeps them as exact decimals.
                            return (double)(sign == 1 ? v : -v);
                        }
                    case 0x6F: // DATETIMEN
                        {
                            Byte();
                            int n = Byte();
                            if (n == 0) return null;
                            int days = Int();
                            long ticks = (uint)Int();
                            // DATETIMEN values are bound as text in DateFormat, so comparisons
                            // against the DATETIME columns normalised in LoadScript are text
                            // comparisons, not the date comparisons SQL Server makes.
                            return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3))
                                .ToString(DateFormat, Inv);
                        }
                    case 0xE7: // NVARCHAR
                        {
                            int max = UShort();
                            Take(5);
                            Encoding e = Encoding.Unicode;
                            if (max != 0xFFFF)
                            {
                                int n = UShort();
                                return n == 0xFFFF ? null : e.GetString(Take(n));
                            }
                            ulong total = BitConverter.ToUInt64(Take(8), 0);
                            if (total == ulong.MaxValue) return null;
                            MemoryStream m = new MemoryStream();
                            for (int n = Int(); n > 0; n = Int())
                                m.Write(Take(n), 0, n);
                            return e.GetString(m.ToArray());
                        }
                    case 0x63: // NTEXT
                        {
                            Int();
                            Take(5);
                            int n = Int();
                            return n == -1 ? null : Encoding.Unicode.GetString(Take(n));
                        }
                    default:
                        throw new NotSupportedException("Parameter type 0x" + type.ToString("X2"));
                }
            }
        }

        class TdsWriter
        {
            readonly MemoryStream buffer = new MemoryStream();

            public void Byte(byte b) { buffer.WriteByte(b); }
            public void Bytes(byte[] b) { buffer.Write(b, 0, b.Length); }
            public void UShort(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
            public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
            public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
            public void USVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

            public void Done(byte token, int status, long count)
            {
                Byte(token);
                UShort(status);
                UShort(0xC1);
                Bytes(BitConverter.GetBytes(count));
            }

            public void Error(string message)
            {
                if (message.Length > 2000)
                    message = message.Substring(0, 2000);
                long before = buffer.Length;
                Byte(0xAA);
                UShort(0);
                Int(50000);
                Byte(1);
                Byte(16);
                USVarChar(message);
                BVarChar("stand-in");
                BVarChar("");
                Int(1);
                byte[] len = BitConverter.GetBytes((ushort)(buffer.Length - before - 3));
                buffer.Position = before + 1;
                buffer.Write(len, 0, 2);
                buffer.Position = buffer.Length;
            }

            public void ColumnMetadata(List<Column> columns)
            {
                Byte(0x81);
                UShort(columns.Count);
                foreach (Column c in columns)
                {
                    Int(0);
                    UShort(0x0001);
                    switch (c.Type)
                    {
                        case "int": Byte(0x26); Byte(4); break;
                        case "float": Byte(0x6D); Byte(8); break;
                        case "decimal": Byte(0x6C); Byte(17); Byte(38); Byte((byte)c.Scale); break;
                        case "datetime": Byte(0x6F); Byte(8); break;
                        default: Byte(0xE7); UShort(8000); Bytes(Collation); break;
                    }
                    BVarChar(c.Name);
                }
            }

            public void Row(List<Column> columns, object[] row)
            {
                Byte(0xD1);
                for (int i = 0; i < columns.Count; i++)
                {
                    object v = row[i];
                    switch (columns[i].Type)
                    {
                        case "int":
                            if (v == null) { Byte(0); break; }
                            Byte(4); Int(Convert.ToInt32(v, Inv));
                            break;
                        case "float":
                            if (v == null) { Byte(0); break; }
                            Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v, Inv)));
                            break;
                        case "decimal":
                            {
                                if (v == null) { Byte(0); break; }
                                // Values are rounded to the column scale found in Run before they
                                // are scaled into the 16-byte integer. For example, 12.345 with
                                // scale 2 gives 12.34 or 12.35 (Math.Round rounds to even), then
                                // 1234 or 1235.
                                decimal d = Math.Round(Convert.ToDecimal(v, Inv), columns[i].Scale);
                                Byte(17);
                                Byte((byte)(d < 0 ? 0 : 1));
                                decimal scaled = Math.Abs(d);
                                for (int k = 0; k < columns[i].Scale; k++) scaled *= 10;
                                int[] bits = decimal.GetBits(decimal.Truncate(scaled));
                                Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                                break;
                            }
                        case "datetime":
                            {
                                if (v == null) { Byte(0); break; }
                                DateTime t = v is DateTime ? (DateTime)v : DateTime.Parse((string)v, Inv);
                                Byte(8);
                                Int((t.Date - new DateTime(1900, 1, 1)).Days);
                                Int((int)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                                break;
                            }
                        default:
                            if (v == null) { UShort(0xFFFF); break; }
                            byte[] s = Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
                            UShort(s.Length); Bytes(s);
                            break;
                    }
                }
            }

            /// <summary>Sends the reply in packets of 4096 bytes, the last with status 1.</summary>
            public void Send(Stream s, byte type)
            {
                byte[] data = buffer.ToArray();
                int pos = 0, packet = 1;
                do
                {
                    // Packets are always 4096 bytes including the 8-byte header, ignoring the
                    // packet size the client asks for in LOGIN7, whereas SQL Server uses the
                    // agreed size.
                    int n = Math.Min(4096 - 8, data.Length - pos);
                    bool last = pos + n >= data.Length;
                    byte[] header = { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)packet++, 0 };
                    s.Write(header, 0, 8);
                    s.Write(data, pos, n);
                    pos += n;
                } while (pos < data.Length);
                s.Flush();
            }
        }

        #endregion
    }
}
