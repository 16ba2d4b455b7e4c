using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using SqlServer;
using Xunit;

namespace ChouJiang.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port over a new SQLite file with the shipped schema,
    /// and puts the program's settings (pointing at it) and key file beside its exe. Under
    /// `dotnet test` that exe is the test host (Application.StartupPath), so the files are taken
    /// away afterwards.
    /// </summary>
    public class ProgramFolder : IDisposable
    {
        readonly Dictionary<string, string> before = new Dictionary<string, string>();
        readonly string databaseFile = Path.Combine(Path.GetTempPath(), "choujiang-" + Guid.NewGuid().ToString("N") + ".db");
        readonly TdsServer server;
        readonly string logs = Path.Combine(Application.StartupPath, "logs");
        readonly bool hadLogs;

        public ProgramFolder()
        {
            hadLogs = Directory.Exists(logs);
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            server = new TdsServer(databaseFile, Path.Combine(shipped, "choujiang.sql"), 0);
            server.Start();
            Plant("SETTINGS.JSON", File.ReadAllText(Path.Combine(shipped, "SETTINGS.JSON")).Replace("127.0.0.1,1433", "127.0.0.1," + server.Port));
            Plant(Path.Combine("logs", "bin"), File.ReadAllText(Path.Combine(shipped, "logs", "bin")));
        }

        /// <summary>Runs SQL on the stand-in's SQLite file directly; values are @p0, @p1, ...</summary>
        public object Sql(string sql, params object[] values)
        {
            using (SqliteConnection db = new SqliteConnection("Data Source=" + databaseFile))
            using (SqliteCommand command = new SqliteCommand(sql, db))
            {
                db.Open();
                for (int i = 0; i < values.Length; i++) { command.Parameters.AddWithValue("@p" + i, values[i]); }
                return command.ExecuteScalar();
            }
        }

        void Plant(string name, string text)
        {
            string path = Path.Combine(Application.StartupPath, name);
            before[path] = File.Exists(path) ? File.ReadAllText(path) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public void Dispose()
        {
            server.Stop();
            File.Delete(databaseFile);
            foreach (KeyValuePair<string, string> file in before)
            {
                if (file.Value == null) { File.Delete(file.Key); } else { File.WriteAllText(file.Key, file.Value); }
            }
            if (!hadLogs) { Directory.Delete(logs, true); }
        }
    }

    [CollectionDefinition("window")]
    public class WindowCollection : ICollectionFixture<ProgramFolder>
    {
    }
}
