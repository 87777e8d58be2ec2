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

enum TK { Word, Str, Num, Param, Op }

sealed class Tok
{
    public TK Kind; public string Text; public bool Space;
    public bool Is(string word) => Kind == TK.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == TK.Op && Text == op;
    public string Up => Kind == TK.Word ? Text.ToUpperInvariant() : "";
}

/// <summary>An error reported to the client as SQL Server would: number and message.</summary>
sealed class SqlError : Exception
{
    public readonly int Number; public string Proc = "";
    public SqlError(int number, string message) : base(message) { Number = number; }
}

abstract class Stmt { }
sealed class Simple : Stmt { public List<Tok> T; }
sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then; }
sealed class Block : Stmt { public List<Stmt> Body = new List<Stmt>(); }

sealed class ProcParam { public string Name, Type; public int Len; }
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

    static readonly HashSet<string> Starters = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "IF", "BEGIN" };

    public static SqlError Syntax(string near) => new SqlError(102, $"Incorrect syntax near '{near}'.");

    /// <summary>Splits a script into batches at lines that hold only GO.</summary>
    public static List<string> SplitBatches(string script)
    {
        var batches = new List<string>(); var cur = new StringBuilder();
        foreach (var line in script.Replace("\r\n", "\n").Split('\n'))
        {
            // A GO line followed by a repeat count, which sqlcmd and SSMS accept, is not a
            // separator here. It stays inside the batch text and later fails as syntax.
            if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
            { if (cur.ToString().Trim().Length > 0) batches.Add(cur.ToString()); cur.Clear(); }
            else cur.Append(line).Append('\n');
        }
        if (cur.ToString().Trim().Length > 0) batches.Add(cur.ToString());
        return batches;
    }

    static bool IdChar(char c) => char.IsLetterOrDigit(c) || c == '_';

    public static List<Tok> Tokenize(string s)
    {
        var list = new List<Tok>(); int i = 0; bool space = false;
        while (i < s.Length)
        {
            char c = s[i], n = i + 1 < s.Length ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { space = true; i++; continue; }
            if (c == '-' && n == '-') { while (i < s.Length && s[i] != '\n') i++; space = true; continue; }
            int st = i; TK k;
            if ((c == 'N' || c == 'n') && n == '\'') { i++; st = i; c = '\''; }
            if (c == '\'')
            {
                i++;
                while (true)
                {
                    if (i >= s.Length) throw new SqlError(105, $"Unclosed quotation mark after the character string '{s.Substring(st)}'.");
                    if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { i += 2; continue; } i++; break; }
                    i++;
                }
                k = TK.Str;
            }
            else if (c == '@') { i++; while (i < s.Length && IdChar(s[i])) i++; k = TK.Param; }
            else if (char.IsDigit(c)) { while (i < s.Length && char.IsDigit(s[i])) i++; k = TK.Num; }
            else if (char.IsLetter(c) || c == '_') { while (i < s.Length && IdChar(s[i])) i++; k = TK.Word; }
            else { i++; k = TK.Op; }
            list.Add(new Tok { Kind = k, Text = s.Substring(st, i - st), Space = space }); space = false;
        }
        return list;
    }

    // ---- statements ----

    public static List<Stmt> ParseBody(List<Tok> t)
    {
        var list = new List<Stmt>(); int i = 0;
        while (true)
        {
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i >= t.Count) return list;
            if (t[i].Is("END")) throw Syntax(t[i].Text);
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
            i++; var b = new Block();
            while (true)
            {
                while (i < t.Count && t[i].IsOp(";")) i++;
                if (i >= t.Count) throw Syntax(k.Text);
                if (t[i].Is("END")) { i++; return b; }
                b.Body.Add(ParseStmt(t, ref i));
            }
        }
        // IF governs exactly one statement or BEGIN…END block. There is no ELSE branch, which SQL
        // Server allows.
        if (k.Is("IF"))
        {
            int s = ++i, d = 0;
            for (; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--;
                else if (d == 0 && i > s && t[i].Kind == TK.Word && Starters.Contains(t[i].Up)) break;
            }
            if (i == s || i >= t.Count) throw Syntax(k.Text);
            return new IfStmt { Cond = t.GetRange(s, i - s), Then = ParseStmt(t, ref i) };
        }
        int start = i, depth = 0;
        for (i++; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")")) depth--;
            else if (depth == 0 && x.IsOp(";")) break;
            else if (depth == 0 && (x.Is("END") || Starters.Contains(x.Up))) break;
        }
        return new Simple { T = t.GetRange(start, i - start) };
    }

    // ---- procedures ----

    public static bool IsCreateProcedure(List<Tok> t) => t.Count > 2 && t[0].Is("CREATE") && (t[1].Is("PROC") || t[1].Is("PROCEDURE"));

    public static Procedure ParseProcedure(string text)
    {
        var t = Tokenize(text);
        if (!IsCreateProcedure(t)) throw Syntax(t.Count > 0 ? t[0].Text : "");
        if (t[2].Kind != TK.Word) throw Syntax(t[2].Text);
        int i = 3; var p = new Procedure { Name = t[2].Text };
        Tok At(int j) => j < t.Count ? t[j] : throw Syntax(t[t.Count - 1].Text);
        while (At(i).Kind == TK.Param)
        {
            var pp = new ProcParam { Name = t[i++].Text.Substring(1) };
            if (At(i).Kind != TK.Word) throw Syntax(t[i].Text);
            pp.Type = t[i++].Text.ToLowerInvariant(); pp.Len = 1; // nvarchar without a length holds one character
            if (At(i).IsOp("("))
            {
                i++; pp.Len = int.Parse(At(i++).Text, CultureInfo.InvariantCulture);
                if (!At(i++).IsOp(")")) throw Syntax(t[i - 1].Text);
            }
            // Only = NULL is accepted as a default, and an OUTPUT marker ends in error 102 at the
            // AS check. SQL Server accepts any constant default and OUTPUT parameters.
            if (At(i).IsOp("="))
            {
                i++;
                if (!At(i++).Is("NULL")) throw Syntax(t[i - 1].Text);
            }
            p.Params.Add(pp);
            if (At(i).IsOp(",")) i++; else break;
        }
        if (!At(i).Is("AS")) throw Syntax(t[i].Text);
        p.Body = ParseBody(t.GetRange(i + 1, t.Count - i - 1));
        return p;
    }

    // ---- translation to SQLite ----

    /// <summary>Writes tokens as SQLite SQL: TOP n becomes LIMIT n, N'..' becomes '..',
    /// SCOPE_IDENTITY() becomes last_insert_rowid(), and each @parameter goes through
    /// <paramref name="param"/>, which returns the SQLite name it is bound under.</summary>
    public static string Translate(List<Tok> t, Func<string, string> param)
    {
        var sb = new StringBuilder(); var limits = new Stack<(int depth, string n)>(); int depth = 0; bool carry = false;
        void Emit(string s, bool space) { if (sb.Length > 0 && (space || carry)) sb.Append(' '); sb.Append(s); carry = false; }
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i]; Tok Next(int k) => i + k < t.Count ? t[i + k] : null;
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")"))
            {
                while (limits.Count > 0 && limits.Peek().depth == depth) Emit("LIMIT " + limits.Pop().n, true);
                depth--;
            }
            // Only TOP followed by a literal number is translated. TOP (n) and TOP @n throw error
            // 102, and PERCENT or WITH TIES pass through untranslated, although SQL Server accepts
            // all of these.
            if (x.Is("TOP") && i > 0 && t[i - 1].Is("SELECT"))
            {
                if (Next(1)?.Kind == TK.Num) { limits.Push((depth, Next(1).Text)); carry = x.Space; i++; continue; }
                throw Syntax("TOP");
            }
            if (x.Is("SCOPE_IDENTITY") && Next(1)?.IsOp("(") == true && Next(2)?.IsOp(")") == true)
            { Emit("last_insert_rowid()", x.Space); i += 2; continue; }
            if (x.Kind == TK.Param) { Emit(param(x.Text.Substring(1)), x.Space); continue; }
            Emit(x.Text, x.Space);
        }
        while (limits.Count > 0) Emit("LIMIT " + limits.Pop().n, true);
        return sb.ToString();
    }

    /// <summary>CREATE TABLE: an IDENTITY column becomes INTEGER PRIMARY KEY AUTOINCREMENT, other
    /// columns keep their declared type names (so results are typed as declared), and nvarchar
    /// columns compare case-insensitively like the server's CI collation.</summary>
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
            segs[segs.Count - 1].Add(t[i]);
        }
        if (close < 0) throw Syntax(t[t.Count - 1].Text);
        var outSegs = new List<string>();
        foreach (var s in segs)
        {
            if (s.Count == 0) throw Syntax(",");
            // The whole IDENTITY column definition is replaced, so any seed and increment are
            // dropped. SQLite AUTOINCREMENT counts from 1 by 1, while SQL Server starts at the
            // seed and steps by the increment.
            if (s.Any(x => x.Is("IDENTITY"))) { outSegs.Add(s[0].Text + " INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
            var col = new List<Tok>(s);
            if (col.Count > 1 && col[1].Is("nvarchar"))
            {
                int at = col.Count > 2 && col[2].IsOp("(") ? col.FindIndex(2, x => x.IsOp(")")) + 1 : 2;
                // SQLite's NOCASE folds only ASCII letters and does not ignore trailing spaces.
                // Comparisons of other letters or of padded strings can therefore differ from a
                // SQL Server CI collation.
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
    static readonly System.Text.RegularExpressions.Regex Identifier = new System.Text.RegularExpressions.Regex(@"^[\p{L}_][\p{L}\p{Nd}_]*$");
    public readonly SqliteConnection Db;
    public bool InTran;

    public Executor(string path)
    {
        Db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 5 }.ToString());
        Db.Open();
        Exec("PRAGMA busy_timeout=5000");
    }

    public void Dispose() { try { if (InTran) Rollback(); } catch { } Db.Dispose(); }

    public void Exec(string sql) { using var c = Db.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

    /// <summary>
    /// BEGIN IMMEDIATE takes SQLite's database-wide write lock at once, rather than SQL Server's
    /// row or page locks. A second session's Begin therefore waits up to busy_timeout and then
    /// fails.
    /// </summary>
    public void Begin() { Exec("BEGIN IMMEDIATE"); InTran = true; }
    public void Commit()
    {
        InTran = false; Exec("COMMIT");
    }
    public void Rollback()
    {
        InTran = false; if (SQLitePCL.raw.sqlite3_get_autocommit(Db.Handle) == 0) Exec("ROLLBACK");
    }

    /// <summary>Runs a batch: a CREATE PROCEDURE alone, or a sequence of statements.</summary>
    public void ExecBatch(string text, Dictionary<string, object> args, ISink sink)
    {
        var t = TSql.Tokenize(text);
        if (TSql.IsCreateProcedure(t)) { CreateProcedure(text); sink.Done(TSql.CmdOther, -1); return; }
        Run(TSql.ParseBody(t), args, sink);
    }

    void CreateProcedure(string text)
    {
        var p = TSql.ParseProcedure(text);
        using var c = Db.CreateCommand();
        c.CommandText = "INSERT INTO __procedures (name, definition) VALUES ($n, $d)";
        c.Parameters.AddWithValue("$n", p.Name); c.Parameters.AddWithValue("$d", text);
        c.ExecuteNonQuery();
    }

    Procedure GetProc(string name)
    {
        if (Procs.TryGetValue(name, out var p)) return p;
        using var c = Db.CreateCommand();
        c.CommandText = "SELECT definition FROM __procedures WHERE name = $n"; c.Parameters.AddWithValue("$n", name);
        if (!(c.ExecuteScalar() is string def)) return null;
        return Procs[name] = TSql.ParseProcedure(def);
    }

    /// <summary>Calls a stored procedure: arguments by name (case-insensitive), missing ones take
    /// the declared default (NULL), each converted to the declared type.</summary>
    public void ExecProc(string name, List<(string name, object value, bool isDefault)> args, ISink sink)
    {
        var p = GetProc(name);
        try
        {
            var vals = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var a in args)
            {
                var pp = p.Params.FirstOrDefault(x => x.Name.Equals(a.name.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
                if (!a.isDefault) vals[pp.Name] = Convert(a.value, pp);
            }
            foreach (var pp in p.Params)
                if (!vals.ContainsKey(pp.Name))
                    vals[pp.Name] = null;
            Run(p.Body, vals, sink);
        }
        catch (SqlError e) { if (e.Proc == "") e.Proc = p.Name; throw; }
    }

    /// <summary>Converts an argument to a procedure parameter's declared type the way the server does.</summary>
    static object Convert(object v, ProcParam p)
    {
        if (v == null) return null;
        switch (p.Type)
        {
            // Numeric strings become long with no range check, whereas SQL Server raises an
            // overflow error for values outside int or smallint.
            case "int": case "smallint":
                if (v is string s)
                {
                    if (long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var r)) return r;
                    throw new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type {p.Type}.");
                }
                break;
            case "nvarchar":
                {
                    var text = System.Convert.ToString(v, CultureInfo.InvariantCulture);
                    return text.Length > p.Len ? text.Substring(0, p.Len) : text;
                }
        }
        return v;
    }

    // ---- statements ----

    void Run(List<Stmt> body, Dictionary<string, object> args, ISink sink)
    {
        foreach (var s in body) Run(s, args, sink);
    }

    void Run(Stmt s, Dictionary<string, object> args, ISink sink)
    {
        switch (s)
        {
            case Block b: Run(b.Body, args, sink); return;
            case IfStmt f:
                {
                    var cond = new List<Tok>(TSql.Tokenize("SELECT CASE WHEN ("));
                    cond.AddRange(f.Cond); cond.AddRange(TSql.Tokenize(") THEN 1 ELSE 0 END"));
                    if (Query(cond, args).rows[0][0] is long l && l == 1) Run(f.Then, args, sink);
                    return;
                }
        }
        var t = ((Simple)s).T; var first = t[0].Up;
        switch (first)
        {
            case "SELECT":
                {
                    var (names, types, rows) = Query(t, args);
                    sink.Result(names, types, rows);
                    sink.Done(TSql.CmdSelect, rows.Count);
                    return;
                }
            case "INSERT": case "UPDATE": case "DELETE":
                {
                    long n = NonQuery(t, args, false);
                    sink.Done(first == "INSERT" ? TSql.CmdInsert : first == "UPDATE" ? TSql.CmdUpdate : TSql.CmdDelete, n);
                    return;
                }
            case "CREATE":
                if (t.Count < 2 || !t[1].Is("TABLE")) break;
                NonQuery(t, args, true);
                sink.Done(TSql.CmdOther, -1);
                return;
        }
        // Only SELECT, INSERT, UPDATE, DELETE, CREATE TABLE, IF and BEGIN blocks run here.
        // DECLARE, SET, EXEC, DROP and other statements valid in SQL Server end here with error
        // 102.
        throw TSql.Syntax(t[0].Text);
    }

    SqliteCommand Command(List<Tok> t, Dictionary<string, object> args, bool createTable)
    {
        var c = Db.CreateCommand(); var bound = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string Bind(string name)
        {
            if (bound.TryGetValue(name, out var pn)) return pn;
            args.TryGetValue(name, out var v);
            pn = "@p" + bound.Count; bound[name] = pn;
            c.Parameters.AddWithValue(pn, v ?? DBNull.Value);
            return pn;
        }
        c.CommandText = createTable ? TSql.TranslateCreateTable(t, Bind) : TSql.Translate(t, Bind);
        return c;
    }

    long NonQuery(List<Tok> t, Dictionary<string, object> args, bool createTable)
    {
        using var c = Command(t, args, createTable);
        return c.ExecuteNonQuery();
    }

    (string[] names, string[] types, List<object[]> rows) Query(List<Tok> t, Dictionary<string, object> args)
    {
        using var c = Command(t, args, false);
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

    public static SqlError ToSqlError(Exception e) => e as SqlError ?? new SqlError(50000, e.GetType().Name + ": " + e.Message);
}
