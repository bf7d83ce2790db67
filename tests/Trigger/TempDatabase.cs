using System;
using System.IO;
using SQLite;
using Trigger;

namespace Tests.Trigger
{
    /// <summary>
    /// A DbSqliteAsync on a fresh temporary file, closed and deleted after the test.
    /// </summary>
    public class TempDatabase : IDisposable
    {
        readonly string _path = Path.GetTempFileName();

        public DbSqliteAsync Database { get; }

        public TempDatabase()
        {
            Database = new DbSqliteAsync(_path);
        }

        public void Dispose()
        {
            // sqlite-net pools one connection per file; this closes the one DbSqliteAsync opened.
            new SQLiteAsyncConnection(_path).CloseAsync().Wait();
            File.Delete(_path);
        }
    }
}
