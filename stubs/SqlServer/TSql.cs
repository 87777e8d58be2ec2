// Stands in for SQL Server for the project's tests and example: the small T-SQL subset that the
// library and its scripts use, parsed here and run on SQLite (tables, stored procedures kept in a
// table of the database, IF blocks, TOP, SCOPE_IDENTITY, parameters).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

enum TK { Word, Quoted, Str, Num, Param, Op }

sealed class Tok
{
    public TK Kind; public string Text; public bool Space;
    public bool Is(string word) => Kind == TK.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == TK.Op && Text == op;
    public string Up => Kind == TK.Word ? Text.ToUpperInvariant() : "";
    public string Name => Kind == TK.Quoted ? Text.Substring(1, Text.Length - 2) : Text;
}

/// <summary>An error reported to the client as SQL Server would: number and message.</summary>
sealed class SqlError : Exception
{
    public readonly int Number; public string Proc = "";
    public SqlError(int number, string message) : base(message) { Number = number; }
}

abstract class Stmt { }
sealed class Simple : Stmt { public List<Tok> T; }
sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
sealed class Block : Stmt { public List<Stmt> Body = new List<Stmt>(); }

sealed class ProcParam { public string Name, Type; public int Len; public bool HasDefault; public object Default; }
sealed class Procedure { public string Name; public List<ProcParam> Params = new List<ProcParam>(); public List<Stmt> Body; }

/// <summary>Receives what statements produce: result sets and statement completions.</summary>
interface ISink
{
    void Result(string[] names, string[] declTypes, List<object[]> rows);
    void Done(byte curCmd, long count); // count < 0: no row count
}

static class TSql
{
    public const byte CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdOther = 0xC6;

    static readonly HashSet<string> Starters = new HashSet<string> {
        "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "IF", "BEGIN", "SET", "USE",
        "RETURN", "DECLARE", "EXEC", "EXECUTE", "PRINT", "TRUNCATE", "WHILE" };

    public static SqlError Syntax(string near) => new SqlError(102, $"Incorrect syntax near '{near}'.");

    /// <summary>Splits a script into batches at lines that hold only GO.</summary>
    public static List<string> SplitBatches(string script)
    {
        var batches = new List<string>(); var cur = new StringBuilder();
        foreach (var line in script.Replace("\r\n", "\n").Split('\n'))
        {
            if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
            { if (cur.ToString().Trim().Length > 0) batches.Add(cur.ToString()); cur.Clear(); }
            else cur.Append(line).Append('\n');
        }
        if (cur.ToString().Trim().Length > 0) batches.Add(cur.ToString());
        return batches;
    }

    static bool IdChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#';

    public static List<Tok> Tokenize(string s)
    {
        var list = new List<Tok>(); int i = 0; bool space = false;
        while (i < s.Length)
        {
            char c = s[i], n = i + 1 < s.Length ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { space = true; i++; continue; }
            if (c == '-' && n == '-') { while (i < s.Length && s[i] != '\n') i++; space = true; continue; }
            if (c == '/' && n == '*')
            { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? s.Length : e + 2; space = true; continue; }
            int st = i; TK k;
            if ((c == 'N' || c == 'n') && n == '\'') { i++; st = i; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c; i++;
                while (true)
                {
                    if (i >= s.Length) throw new SqlError(105, $"Unclosed quotation mark after the character string '{s.Substring(st)}'.");
                    if (s[i] == close) { if (i + 1 < s.Length && s[i + 1] == close) { i += 2; continue; } i++; break; }
                    i++;
                }
                k = c == '\'' ? TK.Str : TK.Quoted;
            }
            else if (c == '@') { i++; while (i < s.Length && (IdChar(s[i]) || s[i] == '@')) i++; k = TK.Param; }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(n)))
            {
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < s.Length && (s[i] == 'e' || s[i] == 'E'))
                {
                    int j = i + 1; if (j < s.Length && (s[j] == '+' || s[j] == '-')) j++;
                    if (j < s.Length && char.IsDigit(s[j])) { i = j; while (i < s.Length && char.IsDigit(s[i])) i++; }
                }
                k = TK.Num;
            }
            else if (char.IsLetter(c) || c == '_' || c == '#') { while (i < s.Length && IdChar(s[i])) i++; k = TK.Word; }
            else
            {
                var two = s.Substring(i, Math.Min(2, s.Length - i));
                i += two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "||" ? 2 : 1; k = TK.Op;
            }
            list.Add(new Tok { Kind = k, Text = s.Substring(st, i - st), Space = space }); space = false;
        }
        return list;
    }

    public static string StrValue(Tok t) => t.Text.Substring(1, t.Text.Length - 2).Replace("''", "'");

    // ---- statements ----

    public static List<Stmt> ParseBody(List<Tok> t)
    {
        var list = new List<Stmt>(); int i = 0;
        while (true)
        {
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) return list;
            if (t[i].Is("END") || t[i].Is("ELSE")) throw Syntax(t[i].Text);
            list.Add(ParseStmt(t, ref i));
        }
    }

    static Stmt ParseStmt(List<Tok> t, ref int i)
    {
        while (i < t.Count && t[i].IsOp(";")) i++;
        if (i >= t.Count) throw Syntax(t.Count > 0 ? t[t.Count - 1].Text : "");
        var k = t[i];
        if (k.Is("BEGIN"))
        {
            if (i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION"))) throw Syntax(t[i + 1].Text);
            i++; var b = new Block();
            while (true)
            {
                while (i < t.Count && t[i].IsOp(";")) i++;
                if (i >= t.Count) throw Syntax(k.Text);
                if (t[i].Is("END")) { i++; return b; }
                b.Body.Add(ParseStmt(t, ref i));
            }
        }
        if (k.Is("IF"))
        {
            int s = ++i, d = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                else if (d == 0 && i > s && t[i].Kind == TK.Word && Starters.Contains(t[i].Up)) break;
            }
            if (i == s || i >= t.Count) throw Syntax(k.Text);
            var st = new IfStmt { Cond = t.GetRange(s, i - s), Then = ParseStmt(t, ref i) };
            int j = i; while (j < t.Count && t[j].IsOp(";")) j++;
            if (j < t.Count && t[j].Is("ELSE")) { i = j + 1; st.Else = ParseStmt(t, ref i); }
            return st;
        }
        int start = i, depth = 0, cases = 0; bool values = false; string first = k.Up;
        for (i++; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")")) depth--;
            else if (depth == 0 && x.IsOp(";")) break;
            else if (depth == 0 && x.Kind == TK.Word)
            {
                var u = x.Up; var prev = t[i - 1];
                if (u == "CASE") cases++;
                else if (u == "END") { if (cases > 0) cases--; else break; }
                else if (u == "ELSE") { if (cases == 0) break; }
                else if (u == "VALUES") values = true;
                else if (Starters.Contains(u))
                {
                    bool cont = (u == "SELECT" && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || (first == "INSERT" && !values)))
                        || (u == "SET" && first == "UPDATE")
                        || ((u == "DELETE" || u == "UPDATE") && prev.Is("ON"));
                    if (!cont) break;
                }
            }
        }
        return new Simple { T = t.GetRange(start, i - start) };
    }

    // ---- procedures ----

    static string ReadName(List<Tok> t, ref int i)
    {
        string name = null;
        while (i < t.Count && (t[i].Kind == TK.Word || t[i].Kind == TK.Quoted))
        {
            name = t[i++].Name;
            if (i < t.Count && t[i].IsOp(".")) i++; else break;
        }
        if (name == null) throw Syntax(i < t.Count ? t[i].Text : "");
        return name;
    }

    public static string ProcName(string text)
    {
        var t = Tokenize(text); int i = 0;
        var n = ReadName(t, ref i);
        if (i != t.Count) throw Syntax(text);
        return n;
    }

    public static bool IsCreateProcedure(List<Tok> t) => t.Count > 2 && t[0].Is("CREATE") && (t[1].Is("PROC") || t[1].Is("PROCEDURE"));

    public static Procedure ParseProcedure(string text)
    {
        var t = Tokenize(text);
        if (!IsCreateProcedure(t)) throw Syntax(t.Count > 0 ? t[0].Text : "");
        int i = 2; var p = new Procedure { Name = ReadName(t, ref i) };
        Tok At(int j) => j < t.Count ? t[j] : throw Syntax(t[t.Count - 1].Text);
        bool paren = At(i).IsOp("("); if (paren) i++;
        while (At(i).Kind == TK.Param)
        {
            var pp = new ProcParam { Name = t[i++].Text.Substring(1) };
            if (At(i).Is("AS")) i++;
            if (At(i).Kind != TK.Word && At(i).Kind != TK.Quoted) throw Syntax(t[i].Text);
            pp.Type = t[i++].Name.ToLowerInvariant(); pp.Len = pp.Type.EndsWith("char") || pp.Type.EndsWith("binary") ? 1 : -1;
            if (At(i).IsOp("("))
            {
                i++; var len = At(i++);
                pp.Len = len.Is("MAX") ? -1 : int.Parse(len.Text, CultureInfo.InvariantCulture);
                while (!At(i).IsOp(")")) i++;
                i++;
            }
            if (At(i).IsOp("="))
            {
                i++; pp.HasDefault = true; bool neg = false;
                if (At(i).IsOp("-")) { neg = true; i++; }
                var d = At(i++);
                if (d.Is("NULL")) pp.Default = null;
                else if (d.Kind == TK.Str) pp.Default = StrValue(d);
                else if (d.Kind == TK.Num) pp.Default = Number(neg ? "-" + d.Text : d.Text);
                else throw Syntax(d.Text);
            }
            if (At(i).Is("OUTPUT") || At(i).Is("OUT")) i++;
            p.Params.Add(pp);
            if (At(i).IsOp(",")) i++; else break;
        }
        if (paren) { if (!At(i).IsOp(")")) throw Syntax(t[i].Text); i++; }
        if (!At(i).Is("AS")) throw Syntax(t[i].Text);
        p.Body = ParseBody(t.GetRange(i + 1, t.Count - i - 1));
        return p;
    }

    static object Number(string s) =>
        long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var l) ? l : (object)double.Parse(s, CultureInfo.InvariantCulture);

    // ---- translation to SQLite ----

    /// <summary>Writes tokens as SQLite SQL: TOP n becomes LIMIT n, N'..' becomes '..', the dbo schema
    /// is dropped, SCOPE_IDENTITY() becomes last_insert_rowid(), and each @parameter goes through
    /// <paramref name="param"/>, which returns the SQLite name it is bound under.</summary>
    public static string Translate(List<Tok> t, Func<string, string> param)
    {
        var sb = new StringBuilder(); var limits = new Stack<(int depth, string n)>(); int depth = 0; bool carry = false;
        void Emit(string s, bool space) { if (sb.Length > 0 && (space || carry)) sb.Append(' '); sb.Append(s); carry = false; }
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i]; Tok Next(int k) => i + k < t.Count ? t[i + k] : null;
            if ((x.Kind == TK.Word || x.Kind == TK.Quoted) && x.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && Next(1)?.IsOp(".") == true)
            { carry = x.Space; i++; continue; }
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")"))
            {
                while (limits.Count > 0 && limits.Peek().depth == depth) Emit("LIMIT " + limits.Pop().n, true);
                depth--;
            }
            if (x.Is("TOP") && i > 0 && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT")))
            {
                if (Next(1)?.Kind == TK.Num) { limits.Push((depth, Next(1).Text)); carry = x.Space; i++; continue; }
                if (Next(1)?.IsOp("(") == true && Next(2)?.Kind == TK.Num && Next(3)?.IsOp(")") == true)
                { limits.Push((depth, Next(2).Text)); carry = x.Space; i += 3; continue; }
                throw Syntax("TOP");
            }
            if (x.Is("SCOPE_IDENTITY") && Next(1)?.IsOp("(") == true && Next(2)?.IsOp(")") == true)
            { Emit("last_insert_rowid()", x.Space); i += 2; continue; }
            if (x.Kind == TK.Param)
            {
                if (x.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) Emit("last_insert_rowid()", x.Space);
                else if (x.Text.StartsWith("@@")) throw Syntax(x.Text);
                else Emit(param(x.Text.Substring(1)), x.Space);
                continue;
            }
            Emit(x.Text, x.Space);
        }
        while (limits.Count > 0) Emit("LIMIT " + limits.Pop().n, true);
        return sb.ToString();
    }

    static readonly HashSet<string> CharTypes = new HashSet<string> { "char", "varchar", "nchar", "nvarchar", "text", "ntext" };

    /// <summary>CREATE TABLE: an IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT, other
    /// columns keep their declared type names (so results are typed as declared), text columns
    /// compare case-insensitively like the server's CI collation, and storage clauses are dropped.</summary>
    public static string TranslateCreateTable(List<Tok> t, Func<string, string> param)
    {
        int open = t.FindIndex(x => x.IsOp("("));
        if (open < 0) throw Syntax(t[t.Count - 1].Text);
        var segs = new List<List<Tok>> { new List<Tok>() }; int d = 0, close = -1;
        for (int i = open + 1; i < t.Count && close < 0; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) { if (d-- == 0) { close = i; continue; } }
            else if (d == 0 && t[i].IsOp(",")) { segs.Add(new List<Tok>()); continue; }
            if (!t[i].Is("CLUSTERED") && !t[i].Is("NONCLUSTERED")) segs[segs.Count - 1].Add(t[i]);
        }
        if (close < 0) throw Syntax(t[t.Count - 1].Text);
        var identity = segs.FirstOrDefault(s => s.Any(x => x.Is("IDENTITY")))?[0].Name;
        var outSegs = new List<string>();
        foreach (var s in segs)
        {
            if (s.Count == 0) throw Syntax(",");
            if (s[0].Is("CONSTRAINT") || s[0].Is("PRIMARY") || s[0].Is("UNIQUE") || s[0].Is("FOREIGN") || s[0].Is("CHECK"))
            {
                int pk = s.FindIndex(x => x.Is("PRIMARY"));
                if (identity != null && pk >= 0)
                {
                    var cols = s.Skip(pk + 2).Where(x => x.Kind == TK.Word || x.Kind == TK.Quoted).Where(x => !x.Is("ASC") && !x.Is("DESC")).ToList();
                    if (cols.Count == 1 && cols[0].Name.Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
                }
                outSegs.Add(Translate(s, param)); continue;
            }
            if (s[0].Name == identity) { outSegs.Add(s[0].Text + " INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
            var col = new List<Tok>(s); int at = 2;
            if (col.Count > 2 && col[2].IsOp("("))
            {
                int e = col.FindIndex(2, x => x.IsOp(")"));
                if (e == 4 && col[3].Is("MAX")) col.RemoveRange(2, 3); else at = e + 1;
            }
            int coll = col.FindIndex(x => x.Is("COLLATE"));
            if (coll >= 0 && coll + 1 < col.Count)
            {
                var name = col[coll + 1].Name.ToUpperInvariant();
                col[coll + 1] = new Tok { Kind = TK.Word, Text = name.Contains("_CS") || name.Contains("_BIN") ? "BINARY" : "NOCASE", Space = true };
            }
            else if (col.Count > 1 && CharTypes.Contains(col[1].Name.ToLowerInvariant()))
            {
                col.Insert(Math.Min(at, col.Count), new Tok { Kind = TK.Word, Text = "COLLATE NOCASE", Space = true });
            }
            outSegs.Add(Translate(col, param));
        }
        return Translate(t.GetRange(0, open), param) + " (" + string.Join(", ", outSegs) + ")";
    }
}

/// <summary>Runs T-SQL on one SQLite connection: one per client session.</summary>
sealed class Executor : IDisposable
{
    static readonly ConcurrentDictionary<string, Procedure> Procs = new ConcurrentDictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);
    public static Encoding Gbk;
    static readonly System.Text.RegularExpressions.Regex Identifier = new System.Text.RegularExpressions.Regex(@"^[\p{L}_#][\p{L}\p{Nd}_#$@ ]*$");
    public readonly SqliteConnection Db;
    public bool InTran, NoCount;

    public Executor(string path)
    {
        Db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 5, ForeignKeys = true }.ToString());
        Db.Open();
        Exec("PRAGMA busy_timeout=5000");
    }

    public void Dispose() { try { if (InTran) Rollback(); } catch { } Db.Dispose(); }

    public void Exec(string sql) { using var c = Db.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

    public void Begin() { if (InTran) throw new SqlError(50000, "A transaction is already open on this connection."); Exec("BEGIN IMMEDIATE"); InTran = true; }
    public void Commit()
    {
        if (!InTran) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        InTran = false; Exec("COMMIT");
    }
    public void Rollback()
    {
        if (!InTran) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        InTran = false; if (SQLitePCL.raw.sqlite3_get_autocommit(Db.Handle) == 0) Exec("ROLLBACK");
    }

    /// <summary>Runs a batch: a CREATE PROCEDURE alone, or a sequence of statements. Returns the
    /// RETURN status (0 unless the text says otherwise).</summary>
    public int ExecBatch(string text, Dictionary<string, object> args, ISink sink)
    {
        var t = TSql.Tokenize(text);
        if (TSql.IsCreateProcedure(t)) { CreateProcedure(text); sink.Done(TSql.CmdOther, -1); return 0; }
        int status = 0;
        Run(TSql.ParseBody(t), args, sink, ref status);
        return status;
    }

    void CreateProcedure(string text)
    {
        var p = TSql.ParseProcedure(text);
        using var c = Db.CreateCommand();
        c.CommandText = "SELECT count(*) FROM __procedures WHERE name = $n"; c.Parameters.AddWithValue("$n", p.Name);
        if ((long)c.ExecuteScalar() > 0) throw new SqlError(2714, $"There is already an object named '{p.Name}' in the database.");
        c.CommandText = "INSERT INTO __procedures (name, definition) VALUES ($n, $d)"; c.Parameters.AddWithValue("$d", text);
        c.ExecuteNonQuery();
        Procs.TryRemove(p.Name, out _);
    }

    Procedure GetProc(string name)
    {
        if (Procs.TryGetValue(name, out var p)) return p;
        using var c = Db.CreateCommand();
        c.CommandText = "SELECT definition FROM __procedures WHERE name = $n"; c.Parameters.AddWithValue("$n", name);
        if (!(c.ExecuteScalar() is string def)) return null;
        return Procs[name] = TSql.ParseProcedure(def);
    }

    /// <summary>Calls a stored procedure: arguments by name (case-insensitive) or by position,
    /// missing ones take the declared default, each converted to the declared type.</summary>
    public int ExecProc(string name, List<(string name, object value, bool isDefault)> args, ISink sink)
    {
        var p = GetProc(TSql.ProcName(name)) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        try
        {
            var vals = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase); int pos = 0;
            foreach (var a in args)
            {
                var pn = a.name.TrimStart('@');
                var pp = pn.Length == 0 ? (pos < p.Params.Count ? p.Params[pos++] : null)
                                         : p.Params.FirstOrDefault(x => x.Name.Equals(pn, StringComparison.OrdinalIgnoreCase));
                if (pp == null) throw pn.Length == 0 ? new SqlError(8144, $"Procedure or function {p.Name} has too many arguments specified.")
                                                     : new SqlError(8145, $"{a.name} is not a parameter for procedure {p.Name}.");
                if (!a.isDefault) vals[pp.Name] = Convert(a.value, pp);
            }
            foreach (var pp in p.Params)
                if (!vals.ContainsKey(pp.Name))
                {
                    if (!pp.HasDefault) throw new SqlError(201, $"Procedure or function '{p.Name}' expects parameter '@{pp.Name}', which was not supplied.");
                    vals[pp.Name] = Convert(pp.Default, pp);
                }
            bool saved = NoCount; int status = 0;
            try { Run(p.Body, vals, sink, ref status); } finally { NoCount = saved; }
            return status;
        }
        catch (SqlError e) { if (e.Proc == "") e.Proc = p.Name; throw; }
    }

    /// <summary>Converts an argument to a procedure parameter's declared type the way the server does.</summary>
    static object Convert(object v, ProcParam p)
    {
        if (v == null) return null;
        var inv = CultureInfo.InvariantCulture;
        switch (p.Type)
        {
            case "int": case "smallint": case "tinyint": case "bigint":
                switch (v)
                {
                    case long l: return l;
                    case double d: return (long)Math.Truncate(d);
                    case decimal m: return (long)Math.Truncate(m);
                    case bool b: return b ? 1L : 0L;
                    case string s when long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign, inv, out var r): return r;
                    case string s: throw new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type {p.Type}.");
                }
                break;
            case "float": case "real": case "decimal": case "numeric": case "money": case "smallmoney":
                switch (v)
                {
                    case long l: return (double)l;
                    case double d: return d;
                    case decimal m: return (double)m;
                    case bool b: return b ? 1.0 : 0.0;
                    case string s when double.TryParse(s.Trim(), NumberStyles.Float, inv, out var r): return r;
                    case string s: throw new SqlError(8114, $"Error converting data type varchar to {p.Type}.");
                }
                break;
            case "bit":
                switch (v)
                {
                    case bool b: return b ? 1L : 0L;
                    case long l: return l != 0 ? 1L : 0L;
                    case double d: return d != 0 ? 1L : 0L;
                    case string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase): return 1L;
                    case string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase): return 0L;
                    case string s when long.TryParse(s.Trim(), out var r): return r != 0 ? 1L : 0L;
                    case string s: throw new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type bit.");
                }
                break;
            case "datetime": case "smalldatetime": case "date": case "datetime2":
                switch (v)
                {
                    case DateTime dt: return dt;
                    case string s when DateTime.TryParse(s, inv, DateTimeStyles.None, out var r): return r;
                    case string s: throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                }
                break;
            case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext":
                {
                    var s = v switch
                    {
                        string x => x,
                        double d => d.ToString("R", inv),
                        DateTime dt => dt.ToString("MMM d yyyy h:mmtt", inv),
                        bool b => b ? "1" : "0",
                        _ => System.Convert.ToString(v, inv)
                    };
                    if (p.Len < 0) return s;
                    if (p.Type.StartsWith("n")) return s.Length > p.Len ? s.Substring(0, p.Len) : s;
                    int n = s.Length;
                    while (Gbk.GetByteCount(s.Substring(0, n)) > p.Len) n--;
                    return s.Substring(0, n);
                }
        }
        return v;
    }

    // ---- statements ----

    bool Run(List<Stmt> body, Dictionary<string, object> args, ISink sink, ref int status)
    {
        foreach (var s in body) if (!Run(s, args, sink, ref status)) return false;
        return true;
    }

    /// <summary>Runs one statement; false when it was RETURN.</summary>
    bool Run(Stmt s, Dictionary<string, object> args, ISink sink, ref int status)
    {
        switch (s)
        {
            case Block b: return Run(b.Body, args, sink, ref status);
            case IfStmt f:
                {
                    var cond = new List<Tok>(TSql.Tokenize("SELECT CASE WHEN ("));
                    cond.AddRange(f.Cond); cond.AddRange(TSql.Tokenize(") THEN 1 ELSE 0 END"));
                    bool yes = Query(cond, args).rows[0][0] is long l && l == 1;
                    if (yes) return Run(f.Then, args, sink, ref status);
                    return f.Else == null || Run(f.Else, args, sink, ref status);
                }
        }
        var t = ((Simple)s).T; var first = t[0].Up;
        switch (first)
        {
            case "RETURN":
                if (t.Count == 2 && t[1].Kind == TK.Num) status = int.Parse(t[1].Text, CultureInfo.InvariantCulture);
                else if (t.Count != 1) throw TSql.Syntax(t[1].Text);
                return false;
            case "USE": return true;
            case "SET":
                if (t.Count == 3 && t[1].Kind == TK.Word && (t[2].Is("ON") || t[2].Is("OFF")))
                { if (t[1].Is("NOCOUNT")) NoCount = t[2].Is("ON"); return true; }
                throw TSql.Syntax(t.Count > 1 ? t[1].Text : "SET");
            case "SELECT":
                {
                    var (names, types, rows) = Query(t, args);
                    sink.Result(names, types, rows);
                    sink.Done(TSql.CmdSelect, NoCount ? -1 : rows.Count);
                    return true;
                }
            case "INSERT": case "UPDATE": case "DELETE":
                {
                    long n = NonQuery(t, args, false);
                    sink.Done(first == "INSERT" ? TSql.CmdInsert : first == "UPDATE" ? TSql.CmdUpdate : TSql.CmdDelete, NoCount ? -1 : n);
                    return true;
                }
            case "CREATE": case "DROP":
                NonQuery(t, args, first == "CREATE" && t.Count > 1 && t[1].Is("TABLE"));
                sink.Done(TSql.CmdOther, -1);
                return true;
        }
        throw TSql.Syntax(t[0].Text);
    }

    SqliteCommand Command(List<Tok> t, Dictionary<string, object> args, bool createTable)
    {
        var c = Db.CreateCommand(); var bound = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string Bind(string name)
        {
            if (bound.TryGetValue(name, out var pn)) return pn;
            if (!args.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"@{name}\".");
            pn = "@p" + bound.Count; bound[name] = pn;
            c.Parameters.AddWithValue(pn, v switch
            {
                null => DBNull.Value,
                bool b => b ? 1L : 0L,
                decimal m => (double)m,
                float f => (double)f,
                DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                Guid g => g.ToString().ToUpperInvariant(),
                _ => v
            });
            return pn;
        }
        c.CommandText = createTable ? TSql.TranslateCreateTable(t, Bind) : TSql.Translate(t, Bind);
        return c;
    }

    long NonQuery(List<Tok> t, Dictionary<string, object> args, bool createTable)
    {
        using var c = Command(t, args, createTable);
        try { return c.ExecuteNonQuery(); } catch (SqliteException e) { throw Map(e); }
    }

    (string[] names, string[] types, List<object[]> rows) Query(List<Tok> t, Dictionary<string, object> args)
    {
        using var c = Command(t, args, false);
        try
        {
            using var r = c.ExecuteReader();
            int n = r.FieldCount; var names = new string[n]; var types = new string[n]; var rows = new List<object[]>();
            for (int i = 0; i < n; i++)
            {
                names[i] = r.GetName(i);
                if (!Identifier.IsMatch(names[i])) names[i] = ""; // an expression without alias has no name
                try { types[i] = r.GetDataTypeName(i); } catch { types[i] = ""; }
            }
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                rows.Add(row);
            }
            return (names, types, rows);
        }
        catch (SqliteException e) { throw Map(e); }
    }

    public static SqlError ToSqlError(Exception e) =>
        e as SqlError ?? (e is SqliteException se ? Map(se) : new SqlError(50000, e.GetType().Name + ": " + e.Message));

    static SqlError Map(SqliteException e)
    {
        var m = e.Message; int k = m.IndexOf("SQLite Error", StringComparison.Ordinal);
        if (k >= 0) { int q = m.IndexOf(": '", k, StringComparison.Ordinal); if (q >= 0) m = m.Substring(q + 3).TrimEnd('.', '\''); }
        string After(string p) => m.Substring(m.IndexOf(p, StringComparison.Ordinal) + p.Length).Trim();
        if (m.Contains("no such table:")) return new SqlError(208, $"Invalid object name '{After("no such table:")}'.");
        if (m.Contains("no such column:")) return new SqlError(207, $"Invalid column name '{After("no such column:")}'.");
        if (m.Contains("syntax error") && m.StartsWith("near \"")) return TSql.Syntax(m.Substring(6, m.IndexOf('"', 6) - 6));
        if (m.Contains("NOT NULL constraint failed:"))
        {
            var tc = After("NOT NULL constraint failed:").Split('.');
            return new SqlError(515, $"Cannot insert the value NULL into column '{tc[tc.Length - 1]}', table '{tc[0]}'; column does not allow nulls.");
        }
        if (m.Contains("UNIQUE constraint failed:")) return new SqlError(2627, $"Violation of UNIQUE KEY constraint. Cannot insert duplicate key ({After("UNIQUE constraint failed:")}).");
        if (m.Contains("FOREIGN KEY constraint failed")) return new SqlError(547, "The statement conflicted with a FOREIGN KEY constraint.");
        if (m.Contains("database is locked")) return new SqlError(1222, "Lock request time out period exceeded (another connection holds an open write transaction).");
        if (m.Contains("already exists")) return new SqlError(2714, $"There is already an object named {m.Replace(" already exists", "").Replace("table ", "")} in the database.");
        return new SqlError(50000, m);
    }
}
