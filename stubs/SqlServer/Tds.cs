// Stands in for SQL Server for the project's tests and example: one client connection speaking
// the part of the TDS 7.4 protocol that the client library uses (pre-login without encryption,
// login, SQL batches, RPC calls, transaction requests), answered from SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

sealed class TdsSession : ISink
{
    // Chinese_PRC_CI_AS: LCID 0x0804 (code page 936), ignore case, kana and width.
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

    readonly TcpClient tcp; readonly NetworkStream net; readonly string dbPath;
    Executor ex; int packetSize = 4096; byte packetId; long tranId, lastTranId; bool inProc;
    readonly MemoryStream buf = new MemoryStream(); readonly BinaryWriter w;

    public TdsSession(TcpClient tcp, string dbPath)
    {
        this.tcp = tcp; this.dbPath = dbPath; net = tcp.GetStream();
        w = new BinaryWriter(buf, Encoding.Unicode);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var msg = ReadMessage(out byte type, out byte status);
                if (msg == null) return;
                buf.SetLength(0);
                if ((status & 0x08) != 0 && ex != null) Reset();
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(msg); break;
                    case 0x01: Batch(msg); break;
                    case 0x03: Rpc(msg); break;
                    case 0x0E: TransactionRequest(msg); break;
                    default: return;
                }
                Send();
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("session ended: " + e); }
        finally { ex?.Dispose(); tcp.Close(); }
    }

    // ---- packets ----

    byte[] ReadMessage(out byte type, out byte status)
    {
        type = status = 0; var hdr = new byte[8]; var body = new MemoryStream(); bool first = true;
        while (true)
        {
            if (!ReadExactly(hdr)) return null;
            if (first) { type = hdr[0]; status = hdr[1]; first = false; }
            int len = (hdr[2] << 8) | hdr[3];
            var data = new byte[len - 8];
            if (!ReadExactly(data)) return null;
            body.Write(data, 0, data.Length);
            if ((hdr[1] & 0x01) != 0) return body.ToArray();
        }
    }

    bool ReadExactly(byte[] b)
    {
        for (int n = 0; n < b.Length;)
        {
            int r = net.Read(b, n, b.Length - n);
            if (r <= 0) return false;
            n += r;
        }
        return true;
    }

    void Send()
    {
        w.Flush(); var data = buf.ToArray(); int max = packetSize - 8, pos = 0;
        if (data.Length == 0) return;
        do
        {
            int n = Math.Min(max, data.Length - pos); bool last = pos + n >= data.Length;
            var pkt = new byte[n + 8];
            pkt[0] = 0x04; pkt[1] = (byte)(last ? 1 : 0); pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            pkt[4] = 0; pkt[5] = 51; pkt[6] = ++packetId; pkt[7] = 0;
            Array.Copy(data, pos, pkt, 8, n);
            net.Write(pkt, 0, pkt.Length);
            pos += n;
        } while (pos < data.Length);
        net.Flush();
    }

    static int SkipAllHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

    // ---- login ----

    void PreLogin()
    {
        // options: VERSION(6), ENCRYPTION(1) = not supported, INSTOPT(1)
        var opts = new (byte id, byte[] data)[] {
            (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1;
        foreach (var (id, data) in opts)
        {
            w.Write(id); w.Write((byte)(off >> 8)); w.Write((byte)off); w.Write((byte)0); w.Write((byte)data.Length);
            off += data.Length;
        }
        w.Write((byte)0xFF);
        foreach (var (_, data) in opts) w.Write(data);
    }

    void Login(byte[] m)
    {
        // Only the requested packet size is read from the login record. User name, password and
        // database are never checked, so every login succeeds once the SQLite file opens, unlike
        // SQL Server, which authenticates the login.
        int requested = BitConverter.ToInt32(m, 8);
        try { ex = new Executor(dbPath); }
        catch (Exception e) { ErrorToken(new SqlError(4060, "Cannot open database: " + e.Message)); DoneToken(0xFD, 0x02, 0, 0); return; }
        EnvChange(7, Collation, new byte[0]);
        const string prog = "SQL Server";
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
        w.Write((byte)1); w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write((byte)prog.Length); w.Write(Encoding.Unicode.GetBytes(prog));
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        int size = requested >= 512 && requested <= 32767 ? requested : 4096;
        EnvChange(4, size.ToString(CultureInfo.InvariantCulture), "4096");
        DoneToken(0xFD, 0, 0, 0);
        Send(); buf.SetLength(0);
        packetSize = size;
    }

    /// <summary>A pooled connection reused: roll back what its last user left open.</summary>
    void Reset()
    {
        // Only an open transaction is rolled back here, while SQL Server's reset of a pooled
        // connection also restores the session's other state, such as SET options and temporary
        // tables.
        if (ex.InTran) { try { ex.Rollback(); } catch { } tranId = 0; }
        EnvChange(18, new byte[0], new byte[0]);
    }

    // ---- requests ----

    void Batch(byte[] m)
    {
        int pos = SkipAllHeaders(m);
        var text = Encoding.Unicode.GetString(m, pos, m.Length - pos);
        inProc = false;
        try { ex.ExecBatch(text, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), this); DoneToken(0xFD, 0, 0, 0); }
        catch (Exception e) { Fail(e, text, 0xFD, 0x02); }
    }

    void Rpc(byte[] m)
    {
        int pos = SkipAllHeaders(m); inProc = true;
        while (pos < m.Length)
        {
            string proc = "RPC"; bool more = false;
            try
            {
                int nl = BitConverter.ToUInt16(m, pos); pos += 2;
                if (nl == 0xFFFF) { int id = BitConverter.ToUInt16(m, pos); pos += 2; proc = id == 10 ? "sp_executesql" : "#" + id; }
                else { proc = Encoding.Unicode.GetString(m, pos, nl * 2); pos += nl * 2; }
                pos += 2; // option flags
                var args = new List<(string name, object value, bool isDefault)>();
                while (pos < m.Length && m[pos] != 0xFF && m[pos] != 0xFE) args.Add(ReadParam(m, ref pos));
                more = pos < m.Length; if (more) pos++;
                if (proc == "sp_executesql")
                {
                    var stmt = (string)args[0].value;
                    var vals = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (var a in args.Skip(2)) vals[a.name.TrimStart('@')] = a.value;
                    ex.ExecBatch(stmt, vals, this);
                }
                else ex.ExecProc(proc, args, this);
                DoneToken(0xFE, (ushort)(more ? 1 : 0), 0xE0, 0);
            }
            catch (ParamError e) { Fail(e.InnerException, proc, 0xFE, 2); return; } // the rest of the request cannot be read
            catch (Exception e) { Fail(e, proc, 0xFE, (ushort)(more ? 3 : 2)); }
        }
    }

    sealed class ParamError : Exception { public ParamError(Exception inner) : base(inner.Message, inner) { } }

    void TransactionRequest(byte[] m)
    {
        int kind = BitConverter.ToUInt16(m, SkipAllHeaders(m));
        try
        {
            switch (kind)
            {
                case 5: BeginTran(); break;                        // TM_BEGIN_XACT
                case 7: case 8:                                    // TM_COMMIT_XACT, TM_ROLLBACK_XACT
                    {
                        var old = BitConverter.GetBytes(tranId);
                        if (kind == 7) ex.Commit(); else ex.Rollback();
                        tranId = 0;
                        EnvChange((byte)(kind == 7 ? 9 : 10), new byte[0], old);
                        break;
                    }
                // Only begin, commit and rollback are served here; other transaction manager
                // requests, such as savepoints or distributed transactions, get error 50000, while
                // SQL Server carries them out.
                default: throw new SqlError(50000, $"Transaction manager request {kind} is not supported.");
            }
            DoneToken(0xFD, 0, 0, 0);
        }
        catch (Exception e) { Fail(e, "transaction request", 0xFD, 0x02); }
    }

    void BeginTran()
    {
        ex.Begin();
        tranId = lastTranId = lastTranId + 1;
        EnvChange(8, BitConverter.GetBytes(tranId), new byte[0]);
    }

    /// <summary>Reports a failed request as SQL Server does: an ERROR token, then DONE with the error bit.</summary>
    void Fail(Exception x, string what, byte token, ushort status)
    {
        var e = Executor.ToSqlError(x);
        Console.Error.WriteLine($"error {e.Number}: {e.Message} [{(what.Length > 200 ? what.Substring(0, 200) + "..." : what).Replace('\n', ' ')}]");
        ErrorToken(e); DoneToken(token, status, token == 0xFE ? (ushort)0xE0 : (ushort)0, 0);
    }

    (string, object, bool) ReadParam(byte[] b, ref int p)
    {
        try { return ReadParamValue(b, ref p); }
        catch (Exception e) { throw new ParamError(e); }
    }

    (string, object, bool) ReadParamValue(byte[] b, ref int p)
    {
        int nl = b[p++]; var name = Encoding.Unicode.GetString(b, p, nl * 2); p += nl * 2;
        bool isDefault = (b[p++] & 0x02) != 0; byte type = b[p++]; object v = null; int len;
        switch (type)
        {
            case 0x26: case 0x6D:                                                       // INTN FLTN
                p++; len = b[p++];
                if (len > 0)
                    v = type == 0x6D ? BitConverter.ToDouble(b, p) : len == 2 ? BitConverter.ToInt16(b, p) : len == 4 ? BitConverter.ToInt32(b, p) : (object)BitConverter.ToInt64(b, p);
                if (v is short || v is int) v = System.Convert.ToInt64(v);
                p += len; break;
            case 0xA7: case 0xE7:                                                       // varchar, nvarchar
                {
                    int max = BitConverter.ToUInt16(b, p); p += 2 + 5;
                    byte[] data;
                    if (max == 0xFFFF) data = ReadPlp(b, ref p);
                    else
                    {
                        len = BitConverter.ToUInt16(b, p); p += 2;
                        data = len == 0xFFFF ? null : b.AsSpan(p, len).ToArray(); if (data != null) p += len;
                    }
                    v = data == null ? null : type == 0xE7 ? Encoding.Unicode.GetString(data) : (object)Executor.Gbk.GetString(data);
                    break;
                }
            // Parameters of any type other than the integer, float, varchar and nvarchar forms
            // above are refused here, while SQL Server accepts all of its types.
            default: throw new SqlError(50000, $"Parameter {name} has a type (0x{type:X2}) that is not supported.");
        }
        return (name, v, isDefault);
    }

    static byte[] ReadPlp(byte[] b, ref int p)
    {
        ulong total = BitConverter.ToUInt64(b, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int n = BitConverter.ToInt32(b, p); p += 4;
            if (n == 0) return ms.ToArray();
            ms.Write(b, p, n); p += n;
        }
    }

    // ---- tokens ----

    void EnvChange(byte type, string nv, string ov)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + 2 * (nv.Length + ov.Length))); w.Write(type);
        w.Write((byte)nv.Length); w.Write(Encoding.Unicode.GetBytes(nv));
        w.Write((byte)ov.Length); w.Write(Encoding.Unicode.GetBytes(ov));
    }

    void EnvChange(byte type, byte[] nv, byte[] ov)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + nv.Length + ov.Length)); w.Write(type);
        w.Write((byte)nv.Length); w.Write(nv); w.Write((byte)ov.Length); w.Write(ov);
    }

    void DoneToken(byte token, ushort status, ushort cmd, long count)
    {
        if (ex != null && ex.InTran) status |= 0x04;
        w.Write(token); w.Write(status); w.Write(cmd); w.Write(count);
    }

    void ErrorToken(SqlError e)
    {
        const string server = "127.0.0.1";
        var msg = e.Message.Length > 2000 ? e.Message.Substring(0, 2000) : e.Message;
        var proc = e.Proc.Length > 128 ? e.Proc.Substring(0, 128) : e.Proc;
        w.Write((byte)0xAA); w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4));
        w.Write(e.Number); w.Write((byte)1); w.Write((byte)16);
        w.Write((ushort)msg.Length); w.Write(Encoding.Unicode.GetBytes(msg));
        w.Write((byte)server.Length); w.Write(Encoding.Unicode.GetBytes(server));
        w.Write((byte)proc.Length); w.Write(Encoding.Unicode.GetBytes(proc));
        w.Write(1);
    }

    public void Done(byte curCmd, long count) =>
        DoneToken(inProc ? (byte)0xFF : (byte)0xFD, (ushort)(count >= 0 ? 0x11 : 0x01), curCmd, Math.Max(count, 0));

    enum CT { I2, I4, F8, Str }

    /// <summary>The wire type of a result column: from the declared type of a table column, else
    /// from the values.</summary>
    static CT ColumnType(string decl, List<object[]> rows, int i)
    {
        switch ((decl ?? "").ToLowerInvariant())
        {
            case "int": return CT.I4;
            case "smallint": return CT.I2;
            case "float": return CT.F8;
            case "nvarchar": return CT.Str;
        }
        // Without a declared type, a column's wire type is guessed from its values, so a column
        // that is empty or all null comes out as int; SQL Server derives the type from the
        // expression itself.
        return rows.Any(r => r[i] is string) ? CT.Str : rows.Any(r => r[i] is double) ? CT.F8 : CT.I4;
    }

    static object ToWire(object v, CT t)
    {
        if (v == null) return null;
        var inv = CultureInfo.InvariantCulture;
        try
        {
            switch (t)
            {
                case CT.I2: return checked((short)System.Convert.ToInt64(v, inv));
                case CT.I4: return checked((int)System.Convert.ToInt64(v, inv));
                case CT.F8: return System.Convert.ToDouble(v, inv);
                default:
                    var s = System.Convert.ToString(v, inv);
                    // Text is capped at 4000 characters and every text column is described as 8000
                    // bytes, while SQL Server can stream longer nvarchar(max) values.
                    if (s.Length > 4000) throw new SqlError(50000, $"A value of {s.Length} characters is longer than this stand-in sends (4000).");
                    return s;
            }
        }
        catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
        {
            throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {t}.");
        }
    }

    public void Result(string[] names, string[] declTypes, List<object[]> rows)
    {
        int n = names.Length; var types = new CT[n];
        for (int i = 0; i < n; i++) types[i] = ColumnType(declTypes[i], rows, i);
        var data = rows.Select(r => r.Select((v, i) => ToWire(v, types[i])).ToArray()).ToList();

        w.Write((byte)0x81); w.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            w.Write(0u); w.Write((ushort)0x0009); // nullable, updatable
            switch (types[i])
            {
                case CT.I2: w.Write((byte)0x26); w.Write((byte)2); break;
                case CT.I4: w.Write((byte)0x26); w.Write((byte)4); break;
                case CT.F8: w.Write((byte)0x6D); w.Write((byte)8); break;
                case CT.Str: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); break;
            }
            var name = names[i].Length > 128 ? names[i].Substring(0, 128) : names[i];
            w.Write((byte)name.Length); w.Write(Encoding.Unicode.GetBytes(name));
        }
        foreach (var r in data)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < n; i++) WriteValue(r[i], types[i]);
        }
    }

    void WriteValue(object v, CT t)
    {
        if (t == CT.Str)
        {
            if (v == null) w.Write((ushort)0xFFFF);
            else { var bytes = Encoding.Unicode.GetBytes((string)v); w.Write((ushort)bytes.Length); w.Write(bytes); }
            return;
        }
        if (v == null) { w.Write((byte)0); return; }
        switch (v)
        {
            case short s: w.Write((byte)2); w.Write(s); break;
            case int i: w.Write((byte)4); w.Write(i); break;
            case double d: w.Write((byte)8); w.Write(d); break;
        }
    }
}
