using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Innovation.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in (stubs/SqlServer) on the loopback port that App.config names,
	/// with a new database file made from the project's scripts, and stops it after the tests.
	/// </summary>
	public sealed class SqlServerFixture : IDisposable
	{
		public static readonly string ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];
		public static readonly string Root = FindRoot();
		readonly Process server;
		readonly string dbFile = Path.Combine(Path.GetTempPath(), "innovation-" + Guid.NewGuid().ToString("N") + ".db");

		public SqlServerFixture()
		{
			// In the test run's own application domain, Mono's System.Web (which DataCache starts) leaves
			// configuration read after it empty, so Conn reads its setting first, as a program's start does.
			Assert.Equal(ConnectionString, Innovation.Dal.Conn.SqlConn);
			string config = typeof(SqlServerFixture).Assembly.Location.Contains("/Release/") ? "Release" : "Debug";
			string port = ConnectionString.Split(',', ';')[1];
			var info = new ProcessStartInfo("dotnet",
				string.Format("\"{0}\" --port {1} --db \"{2}\" \"{3}\" \"{4}\"",
					Path.Combine(Root, "stubs", "SqlServer", "bin", config, "net10.0", "SqlServer.dll"), port, dbFile,
					Path.Combine(Root, "db", "Innovation.sql"), Path.Combine(Root, "stubs", "Connet", "Connet.sql")))
			{ UseShellExecute = false, RedirectStandardOutput = true };
			server = Process.Start(info);
			Task<string> line = server.StandardOutput.ReadLineAsync();
			if (!line.Wait(TimeSpan.FromSeconds(60)) || line.Result == null || !line.Result.StartsWith("listening"))
			{
				Dispose();
				throw new InvalidOperationException("the SQL Server stand-in did not start");
			}
		}

		static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Innovation.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return dir;
		}

		public void Dispose()
		{
			if (!server.HasExited)
				server.Kill();
			server.WaitForExit();
			foreach (string f in new[] { dbFile, dbFile + "-wal", dbFile + "-shm" })
				File.Delete(f);
		}
	}

	[CollectionDefinition("database")]
	public class DatabaseCollection : ICollectionFixture<SqlServerFixture> { }
}
