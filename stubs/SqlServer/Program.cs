// Stands in for SQL Server: a TDS listener that runs each statement on SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

/// <summary>
/// Usage: SqlServerStandIn &lt;port&gt; &lt;database-file&gt; &lt;script.sql&gt;...
/// (Re)creates the database, runs the scripts, then serves TDS 7.4 on 127.0.0.1:port, one thread per connection.
/// </summary>
internal static class Program
{
    internal static string ConnectionString;

    private static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        // Each start deletes the database file and rebuilds it from the scripts, so nothing
        // written by clients outlasts a restart, unlike SQL Server, whose databases persist.
        File.Delete(args[1]);
        ConnectionString = new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString();
        using (SqliteConnection db = new SqliteConnection(ConnectionString))
        {
            db.Open();
            for (int i = 2; i < args.Length; i++)
            {
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(args[i]);
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (SqliteException e)
                    {
                        Console.Error.WriteLine(args[i] + ": " + e.Message);
                        Environment.Exit(1);
                    }
                }
            }
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>
/// One client connection: PRELOGIN, LOGIN7, then SQL batches, sp_executesql RPCs and attentions.
/// </summary>
internal sealed class Session
{
    private const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    private static readonly DateTime Epoch = new DateTime(1900, 1, 1);
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    private readonly TcpClient client;
    private readonly NetworkStream net;
    private readonly SqliteConnection db = new SqliteConnection(Program.ConnectionString);
    private int packetSize = 4096;

    public Session(TcpClient client)
    {
        this.client = client;
        net = client.GetStream();
    }

    public void Run()
    {
        try
        {
            db.Open();
            byte type;
            byte[] msg;
            while ((msg = Receive(out type)) != null)
            {
                BinaryWriter w = new BinaryWriter(new MemoryStream());
                switch (type)
                {
                    case 0x12: // PRELOGIN: VERSION 12.0.2000, ENCRYPTION = not supported
                        w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 12, 0, 0x07, 0xD0, 0, 0, 2 });
                        break;
                    case 0x10:
                        Login(w, msg);
                        break;
                    case 0x01: // SQL batch: ALL_HEADERS, then the text
                        int start = BitConverter.ToInt32(msg, 0);
                        Execute(w, Encoding.Unicode.GetString(msg, start, msg.Length - start), null, false);
                        break;
                    case 0x03:
                        Rpc(w, msg);
                        break;
                    case 0x06: // ATTENTION: each request is answered in full, so just acknowledge
                        WriteDone(w, Done, 0x20, 0, 0);
                        break;
                    default:
                        WriteError(w, "Unsupported TDS message type " + type);
                        WriteDone(w, Done, 2, 0, 0);
                        break;
                }
                Send((MemoryStream)w.BaseStream);
            }
        }
        catch (Exception)
        {
            // The client went away or sent something unreadable: drop the connection.
        }
        finally
        {
            db.Dispose();
            client.Dispose();
        }
    }

    /// <summary>Reads one message, joining its packets; null at end of stream.</summary>
    private byte[] Receive(out byte type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (net.ReadAtLeast(header, 8, false) < 8)
            {
                return null;
            }
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            net.ReadExactly(body);
            message.Write(body);
        }
        while ((header[1] & 1) == 0);
        return message.ToArray();
    }

    /// <summary>Sends a reply as tabular-result packets no larger than the negotiated size.</summary>
    private void Send(MemoryStream reply)
    {
        byte[] data = reply.ToArray();
        int chunk = packetSize - 8, id = 1;
        for (int pos = 0; pos == 0 || pos < data.Length; pos += chunk)
        {
            int n = Math.Min(chunk, data.Length - pos);
            byte[] packet = new byte[n + 8];
            packet[0] = 4;
            packet[1] = (byte)(pos + n >= data.Length ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            // Bytes 4 and 5 (the SPID) stay zero in every packet, whereas SQL Server puts the
            // session's process id there.
            packet[6] = (byte)id++;
            Array.Copy(data, pos, packet, 8, n);
            net.Write(packet);
        }
    }

    /// <summary>Accepts any LOGIN7: database, collation and packet size changes, LOGINACK, DONE.</summary>
    private void Login(BinaryWriter w, byte[] msg)
    {
        string database = Encoding.Unicode.GetString(msg, BitConverter.ToUInt16(msg, 68), 2 * BitConverter.ToUInt16(msg, 70));
        int size = BitConverter.ToInt32(msg, 8);
        // The database named at login is only echoed back in this ENVCHANGE. Every session uses
        // the one SQLite file, whereas SQL Server switches to the named database and fails the
        // login if it does not exist.
        WriteToken(w, 0xE3, b => { b.Write((byte)1); WriteBVarChar(b, database); WriteBVarChar(b, "master"); });
        WriteToken(w, 0xE3, b => { b.Write((byte)7); b.Write((byte)5); b.Write(Collation); b.Write((byte)0); });
        WriteToken(w, 0xAD, b =>
        {
            b.Write((byte)1);
            b.Write(new byte[] { 0x74, 0, 0, 4 });
            WriteBVarChar(b, "SQLite");
            // The LOGINACK always reports the program name SQLite and version 12.0.2000, where SQL
            // Server reports its own name and build.
            b.Write(new byte[] { 12, 0, 0x07, 0xD0 });
        });
        if (size >= 512 && size <= 32767)
        {
            WriteToken(w, 0xE3, b => { b.Write((byte)4); WriteBVarChar(b, size.ToString(Inv)); WriteBVarChar(b, packetSize.ToString(Inv)); });
            packetSize = size;
        }
        WriteDone(w, Done, 0, 0, 0);
    }

    /// <summary>sp_executesql (by name or ProcID 10): the statement, the parameter declarations, then the named values.</summary>
    private void Rpc(BinaryWriter w, byte[] msg)
    {
        int pos = BitConverter.ToInt32(msg, 0);
        int nameLength = BitConverter.ToUInt16(msg, pos);
        pos += 2;
        string name = nameLength == 0xFFFF ? "#" + BitConverter.ToUInt16(msg, pos) : Encoding.Unicode.GetString(msg, pos, 2 * nameLength);
        pos += nameLength == 0xFFFF ? 4 : 2 * nameLength + 2;
        string sql = null;
        Dictionary<string, object> values = new Dictionary<string, object>();
        try
        {
            if (name != "#10" && !name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only sp_executesql is supported, not " + name);
            }
            // The declaration string at index 1 is read but dropped, and values are bound under
            // the names the client sent. SQL Server checks each value against those declarations
            // and rejects undeclared parameters.
            for (int index = 0; pos < msg.Length && msg[pos] != 0x80 && msg[pos] != 0xFF; index++)
            {
                string parameter = Encoding.Unicode.GetString(msg, pos + 1, 2 * msg[pos]);
                pos += 2 + 2 * msg[pos];
                object value = ReadValue(msg, ref pos);
                if (index == 0)
                {
                    sql = (string)value;
                }
                else if (index > 1)
                {
                    values[parameter] = value;
                }
            }
        }
        catch (Exception e)
        {
            WriteError(w, e.Message);
            WriteDone(w, DoneProc, 2, 0, 0);
            return;
        }
        // No RETURNSTATUS token or output parameter values are written before the DONEPROC, unlike
        // SQL Server's reply to an RPC.
        Execute(w, sql, values, true);
    }

    /// <summary>
    /// Reads one parameter's TYPE_INFO and value as what SQLite binds: long, double, string
    /// (dates as 'yyyy-MM-dd HH:mm:ss[.fff]') or DBNull.
    /// </summary>
    private static object ReadValue(byte[] m, ref int pos)
    {
        byte type = m[pos++];
        int n, p;
        switch (type)
        {
            case 0xE7: // nvarchar
            case 0xEF: // nchar
            case 0xA7: // varchar
            case 0xAF: // char
                Encoding encoding = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1;
                int max = BitConverter.ToUInt16(m, pos);
                pos += 7;
                if (max != 0xFFFF)
                {
                    n = BitConverter.ToUInt16(m, pos);
                    pos += 2 + (n == 0xFFFF ? 0 : n);
                    return n == 0xFFFF ? (object)DBNull.Value : encoding.GetString(m, pos - n, n);
                }
                if (BitConverter.ToInt64(m, pos) == -1)
                {
                    pos += 8;
                    return DBNull.Value;
                }
                MemoryStream plp = new MemoryStream();
                for (pos += 8; (n = BitConverter.ToInt32(m, pos)) != 0; pos += n)
                {
                    pos += 4;
                    plp.Write(m, pos, n);
                }
                pos += 4;
                return encoding.GetString(plp.ToArray());
            case 0x63: // ntext
            case 0x23: // text
                pos += 9;
                n = BitConverter.ToInt32(m, pos);
                pos += 4 + Math.Max(n, 0);
                return n < 0 ? (object)DBNull.Value : (type == 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(m, pos - n, n);
            case 0x6A: // decimal
            case 0x6C: // numeric
                int scale = m[pos + 2];
                pos += 3;
                n = m[pos++];
                pos += n;
                if (n == 0)
                {
                    return DBNull.Value;
                }
                double number = 0;
                for (int i = pos - 1; i > pos - n; i--)
                {
                    number = number * 256 + m[i];
                }
                return (m[pos - n] == 1 ? 1 : -1) * number / Math.Pow(10, scale);
            case 0x28: // date
            case 0x2A: // datetime2
                scale = type == 0x2A ? m[pos++] : 0;
                n = m[pos++];
                pos += n;
                if (n == 0)
                {
                    return DBNull.Value;
                }
                long time = Little(m, pos - n, n - 3);
                return DateText(new DateTime(1, 1, 1).AddDays(Little(m, pos - 3, 3)).AddTicks(time * (long)Math.Pow(10, 7 - scale)));
        }
        // The fixed-length nullable types: a maximum length, then the value's length and bytes.
        pos++;
        n = m[pos++];
        p = pos;
        pos += n;
        if (n == 0)
        {
            return DBNull.Value;
        }
        switch (type)
        {
            case 0x26: // intN
                return n == 1 ? m[p] : n == 2 ? BitConverter.ToInt16(m, p) : n == 4 ? BitConverter.ToInt32(m, p) : BitConverter.ToInt64(m, p);
            case 0x68: // bitN
                return m[p] != 0 ? 1L : 0L;
            case 0x6D: // floatN
                return n == 4 ? BitConverter.ToSingle(m, p) : BitConverter.ToDouble(m, p);
            case 0x6E: // moneyN
                return (n == 4 ? BitConverter.ToInt32(m, p) : (long)BitConverter.ToInt32(m, p) << 32 | BitConverter.ToUInt32(m, p + 4)) / 10000.0;
            case 0x6F: // datetimeN: days and 1/300 s, or smalldatetime: days and minutes
                return DateText(n == 4
                    ? Epoch.AddDays(BitConverter.ToUInt16(m, p)).AddMinutes(BitConverter.ToUInt16(m, p + 2))
                    : Epoch.AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, p + 4) / 0.3)));
        }
        throw new NotSupportedException("Unsupported parameter type 0x" + type.ToString("X2"));
    }

    private static long Little(byte[] m, int p, int n)
    {
        long v = 0;
        for (int i = n - 1; i >= 0; i--)
        {
            v = v << 8 | m[p + i];
        }
        return v;
    }

    private static string DateText(DateTime d)
    {
        return d.ToString(d.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss", Inv);
    }

    /// <summary>
    /// Runs the statements on SQLite and writes each result set as COLMETADATA, ROWs and a DONE,
    /// then the final DONE; a failing statement gives an ERROR token and a DONE with the error flag.
    /// </summary>
    private void Execute(BinaryWriter w, string sql, Dictionary<string, object> values, bool rpc)
    {
        byte inner = rpc ? DoneInProc : Done, final = rpc ? DoneProc : Done;
        long mark = w.BaseStream.Length;
        try
        {
            using (SqliteCommand cmd = db.CreateCommand())
            {
                // The text goes to SQLite unchanged, so it must be SQL that SQLite accepts. T-SQL
                // that SQLite lacks fails with SQLite's own message rather than SQL Server's.
                cmd.CommandText = sql;
                foreach (KeyValuePair<string, object> value in values ?? new Dictionary<string, object>())
                {
                    cmd.Parameters.AddWithValue(value.Key, value.Value);
                }
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0)
                        {
                            WriteDone(w, inner, 0x11, 0xC1, WriteResult(w, reader));
                            mark = w.BaseStream.Length;
                        }
                    }
                    while (reader.NextResult());
                    if (reader.RecordsAffected >= 0)
                    {
                        WriteDone(w, inner, 0x11, 0, reader.RecordsAffected);
                    }
                }
            }
            WriteDone(w, final, 0, 0, 0);
        }
        catch (Exception e)
        {
            w.BaseStream.SetLength(mark);
            w.Seek(0, SeekOrigin.End);
            WriteError(w, e.Message);
            WriteDone(w, final, 2, 0, 0);
        }
    }

    /// <summary>
    /// Reads the whole result set, types each column from its declared type or, for expressions,
    /// from the values read, and writes COLMETADATA and the ROW tokens. Returns the row count.
    /// </summary>
    private static int WriteResult(BinaryWriter w, SqliteDataReader reader)
    {
        int count = reader.FieldCount;
        string[] declared = new string[count];
        List<object[]> rows = new List<object[]>();
        for (int i = 0; i < count; i++)
        {
            declared[i] = reader.GetDataTypeName(i);
        }
        while (reader.Read())
        {
            object[] row = new object[count];
            reader.GetValues(row);
            rows.Add(row);
        }
        w.Write((byte)0x81);
        w.Write((ushort)count);
        char[] kinds = new char[count];
        for (int i = 0; i < count; i++)
        {
            kinds[i] = Kind(declared[i], rows, i);
            if (kinds[i] == 's' && rows.Exists(row => (row[i] as string ?? string.Empty).Length > 4000))
            {
                kinds[i] = 'm';
            }
            w.Write(0);
            w.Write((ushort)1);
            switch (kinds[i])
            {
                case 'i': w.Write(new byte[] { 0x26, 4 }); break;
                case 'l': w.Write(new byte[] { 0x26, 8 }); break;
                case 'b': w.Write(new byte[] { 0x68, 1 }); break;
                case 'f': w.Write(new byte[] { 0x6D, 8 }); break;
                case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
                default: w.Write((byte)0xE7); w.Write((ushort)(kinds[i] == 'm' ? 0xFFFF : 8000)); w.Write(Collation); break;
            }
            WriteBVarChar(w, reader.GetName(i));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < count; i++)
            {
                WriteValue(w, kinds[i], row[i]);
            }
        }
        return rows.Count;
    }

    /// <summary>
    /// i int, l bigint, b bit, f float, d datetime, s nvarchar(4000), m nvarchar(max). SQLite reports INTEGER, REAL, TEXT
    /// or BLOB for a column with no declared type: such columns are typed from their values.
    /// </summary>
    private static char Kind(string declared, List<object[]> rows, int column)
    {
        string t = (declared ?? string.Empty).ToLowerInvariant();
        if (t.Length > 0 && t != "integer" && t != "real" && t != "text" && t != "blob")
        {
            return t.Contains("bigint") ? 'l'
                : t.Contains("int") ? 'i'
                : t == "bit" ? 'b'
                : t.Contains("date") ? 'd'
                : t.Contains("float") || t.Contains("real") || t.Contains("double") || t.Contains("dec") || t.Contains("num") || t.Contains("money") ? 'f'
                : 's';
        }
        char kind = '\0';
        foreach (object[] row in rows)
        {
            object v = row[column];
            DateTime date;
            char k = v is DBNull ? kind
                : v is long ? ((long)v == (int)(long)v ? 'i' : 'l')
                : v is double ? 'f'
                : DateTime.TryParseExact(v as string, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff" }, Inv, DateTimeStyles.None, out date) ? 'd'
                : 's';
            kind = kind == '\0' || kind == k ? k
                : "il".IndexOf(kind) >= 0 && "il".IndexOf(k) >= 0 ? 'l'
                : "ilf".IndexOf(kind) >= 0 && "ilf".IndexOf(k) >= 0 ? 'f'
                : 's';
        }
        return kind == '\0' ? 's' : kind;
    }

    private static void WriteValue(BinaryWriter w, char kind, object v)
    {
        if (v is DBNull)
        {
            if (kind == 'm')
            {
                w.Write(-1L);
            }
            else if (kind == 's')
            {
                w.Write((ushort)0xFFFF);
            }
            else
            {
                w.Write((byte)0);
            }
            return;
        }
        switch (kind)
        {
            case 'i':
                w.Write((byte)4);
                w.Write(Convert.ToInt32(v, Inv));
                break;
            case 'l':
                w.Write((byte)8);
                w.Write(Convert.ToInt64(v, Inv));
                break;
            case 'b':
                w.Write((byte)1);
                w.Write((byte)(Convert.ToInt64(v, Inv) != 0 ? 1 : 0));
                break;
            case 'f':
                w.Write((byte)8);
                w.Write(Convert.ToDouble(v, Inv));
                break;
            case 'd':
                DateTime d = DateTime.Parse((string)v, Inv);
                w.Write((byte)8);
                w.Write((d.Date - Epoch).Days);
                w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            case 'm': // nvarchar(max): total length, one chunk, terminator
                byte[] text = Encoding.Unicode.GetBytes((string)v);
                w.Write((long)text.Length);
                if (text.Length > 0)
                {
                    w.Write(text.Length);
                    w.Write(text);
                }
                w.Write(0);
                break;
            default:
                byte[] bytes = Encoding.Unicode.GetBytes(Convert.ToString(v, Inv));
                w.Write((ushort)bytes.Length);
                w.Write(bytes);
                break;
        }
    }

    /// <summary>A token with a USHORT length before its body.</summary>
    private static void WriteToken(BinaryWriter w, byte token, Action<BinaryWriter> body)
    {
        MemoryStream data = new MemoryStream();
        body(new BinaryWriter(data));
        w.Write(token);
        w.Write((ushort)data.Length);
        w.Write(data.ToArray());
    }

    private static void WriteError(BinaryWriter w, string message)
    {
        WriteToken(w, 0xAA, b =>
        {
            b.Write(50000);
            b.Write((byte)1);
            b.Write((byte)16);
            b.Write((ushort)message.Length);
            b.Write(Encoding.Unicode.GetBytes(message));
            WriteBVarChar(b, "SQLite");
            WriteBVarChar(b, string.Empty);
            b.Write(1);
        });
    }

    /// <summary>DONE, DONEPROC or DONEINPROC: status (0x01 more, 0x02 error, 0x10 count, 0x20 attention), command, row count.</summary>
    private static void WriteDone(BinaryWriter w, byte token, ushort status, ushort command, long rows)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
    }

    private static void WriteBVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }
}
