// Stands in for SQL Server: the databases of the instance, one SQLite file each in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class SqlEngine : ISqlEngine
    {
        readonly string dataDir;
        readonly Dictionary<string, Catalog> catalogs = new Dictionary<string, Catalog>(StringComparer.OrdinalIgnoreCase);
        const string Ext = ".sqlite";

        public SqlEngine(string dataDir)
        {
            this.dataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(this.dataDir);
            // master is created here as an ordinary database file holding only the __objects
            // table, whereas in SQL Server it carries the instance's system catalog.
            if (FileOf("master") == null) CreateDatabase("master");
        }

        /// <summary>The file of a database, found without regard to case; null when there is none.</summary>
        internal string FileOf(string name) =>
            Directory.EnumerateFiles(dataDir, "*" + Ext).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase));

        public bool DatabaseExists(string name) => FileOf(string.IsNullOrEmpty(name) ? "master" : name) != null;

        public ISqlSession Open(string database) => new SqlSession(this, string.IsNullOrEmpty(database) ? "master" : database);

        internal void CreateDatabase(string name)
        {
            if (FileOf(name) != null) throw new TsqlException(1801, "Database '" + name + "' already exists. Choose a different database name.");
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new TsqlException(102, "Incorrect syntax near '" + name + "'.");
            using var c = Connect(name, true);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS __objects (name TEXT NOT NULL PRIMARY KEY COLLATE NOCASE, type TEXT NOT NULL, text TEXT NOT NULL)";
            cmd.ExecuteNonQuery();
        }

        /// <summary>Opens a connection to a database with the SQL Server functions and collation.</summary>
        internal SqliteConnection Connect(string name, bool create = false)
        {
            string file = FileOf(name) ?? (create ? Path.Combine(dataDir, name + Ext) : throw new TsqlException(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly."));
            var cs = new SqliteConnectionStringBuilder { DataSource = file, Mode = create ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite, DefaultTimeout = 600 };
            var c = new SqliteConnection(cs.ToString());
            c.Open();
            Functions.Register(c);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "PRAGMA busy_timeout=600000";
            cmd.ExecuteNonQuery();
            return c;
        }

        /// <summary>The catalog of the database of a connection, read again when another session or process changed it.</summary>
        internal Catalog CatalogOf(string db, SqliteConnection c)
        {
            (long, long, long) key;
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT (SELECT schema_version FROM pragma_schema_version), ifnull(max(rowid), 0), count(*) FROM __objects";
                using var r = cmd.ExecuteReader();
                r.Read();
                key = (r.GetInt64(0), r.GetInt64(1), r.GetInt64(2));
            }
            lock (catalogs)
            {
                if (catalogs.TryGetValue(db, out var cat) && cat.Key == key) return cat;
            }
            var fresh = new Catalog { Key = key };
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT name, type, text FROM __objects";
                using var r = cmd.ExecuteReader();
                while (r.Read()) fresh.Objects[r.GetString(0)] = new DbObject { Name = r.GetString(0), Type = r.GetString(1), Text = r.GetString(2) };
            }
            lock (catalogs) catalogs[db] = fresh;
            return fresh;
        }
    }
}
