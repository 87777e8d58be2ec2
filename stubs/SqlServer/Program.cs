// Stands in for SQL Server for the project's tests and example: a TDS listener on 127.0.0.1 that
// keeps its data in a SQLite file, created on first start from T-SQL scripts.
//   SqlServer --port 14330 --db data/innovation.db script1.sql script2.sql
// Prints "listening on 127.0.0.1:<port>" once it accepts connections, then runs until killed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        int port = 14330; string db = null; var scripts = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
            else if (args[i] == "--db" && i + 1 < args.Length) db = args[++i];
            else scripts.Add(args[i]);
        }
        if (db == null) { Console.Error.WriteLine("usage: SqlServer --port N --db FILE [script.sql ...]"); return 2; }

        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Executor.Gbk = Encoding.GetEncoding(936);
        db = Path.GetFullPath(db);
        if (!File.Exists(db))
        {
            try { Create(db, scripts); }
            catch (Exception e) { Console.Error.WriteLine(e is SqlError ? e.Message : e.ToString()); return 1; }
        }
        using (var ex = new Executor(db)) ex.Exec("PRAGMA journal_mode=WAL");

        var listener = new TcpListener(IPAddress.Loopback, port);
        try { listener.Start(); }
        catch (SocketException e) { Console.Error.WriteLine($"cannot listen on 127.0.0.1:{port}: {e.Message}"); return 1; }
        Console.WriteLine($"listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new TdsSession(client, db).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>Builds the database from the scripts (batches separated by GO lines) in one transaction.</summary>
    static void Create(string db, List<string> scripts)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(db));
        using (var ex = new Executor(db))
        {
            ex.Exec("CREATE TABLE __procedures (name TEXT PRIMARY KEY COLLATE NOCASE, definition TEXT NOT NULL)");
            ex.Begin();
            var sink = new NullSink();
            foreach (var file in scripts)
            {
                int n = 0;
                foreach (var batch in TSql.SplitBatches(File.ReadAllText(file)))
                {
                    n++;
                    try { ex.ExecBatch(batch, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), sink); }
                    catch (Exception e) { throw new SqlError(0, $"{file}, batch {n}: {Executor.ToSqlError(e).Message}"); }
                }
            }
            ex.Commit();
        }
    }

    sealed class NullSink : ISink
    {
        public void Result(string[] names, string[] declTypes, List<object[]> rows) { }
        public void Done(byte curCmd, long count) { }
    }
}
