// Stands in for SQL Server: the setup verb that creates the FLAP and company databases from db/.
// setup --data DIR --instance NAME --company DBNAME --scripts db
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SqlServerStandIn
{
    public static class Setup
    {
        public static int Run(string[] args)
        {
            var opt = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i].StartsWith("--")) opt[args[i].Substring(2)] = args[++i];
            if (!opt.TryGetValue("data", out var data) || !opt.TryGetValue("instance", out var instance) ||
                !opt.TryGetValue("company", out var company) || !opt.TryGetValue("scripts", out var scripts))
            {
                Console.Error.WriteLine("usage: setup --data DIR --instance NAME --company DBNAME --scripts db");
                return 2;
            }
            var engine = new SqlEngine(data);
            if (!engine.DatabaseExists("FLAP") && !Create(engine, "FLAP", Path.Combine(scripts, "FLAP"))) return 1;
            if (engine.DatabaseExists(company))
                Console.WriteLine("Database " + company + " exists; left as it is.");
            else
            {
                if (!Create(engine, company, scripts)) return 1;
                using var s = engine.Open(company);
                if (!Ok(s.ExecuteRpc("sp_executesql", Args(
                        "INSERT INTO KendiServerim (ServerAdi, ServerIP, ServerKulAdi, ServerSifre) VALUES (@ServerAdi, '127.0.0.1', 'sa', 'sa')",
                        ("@ServerAdi", instance))), "KendiServerim")) return 1;
            }
            using (var f = engine.Open("FLAP"))
                if (!Ok(f.ExecuteRpc("sp_executesql", Args(
                        "IF NOT EXISTS (SELECT 1 FROM Sirketler WHERE SirketIsmi = @SirketIsmi) INSERT INTO Sirketler (SirketKodu, SirketIsmi) VALUES (@SirketIsmi, @SirketIsmi)",
                        ("@SirketIsmi", company))), "FLAP.Sirketler")) return 1;
            Console.WriteLine("Database " + company + " is listed in FLAP.Sirketler.");
            return 0;
        }

        static List<ParamValue> Args(string sql, params (string Name, string Value)[] values)
        {
            var l = new List<ParamValue> { new ParamValue { Value = sql }, new ParamValue { Value = string.Join(", ", values.Select(v => v.Name + " nvarchar(128)")) } };
            l.AddRange(values.Select(v => new ParamValue { Name = v.Name, Value = v.Value, MaxLength = 128 }));
            return l;
        }

        /// <summary>Creates a database and applies the *.sql files of a folder in file-name order (ScriptDom splits their batches at GO).
        /// A database whose scripts fail is removed, so that the setup can run again.</summary>
        static bool Create(SqlEngine engine, string name, string folder)
        {
            using (var m = engine.Open("master"))
                if (!Ok(m.ExecuteBatch("CREATE DATABASE [" + name + "]"), name)) return false;
            bool ok = true;
            using (var s = engine.Open(name))
            {
                foreach (var file in Directory.GetFiles(folder, "*.sql").OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal))
                    if (!Ok(s.ExecuteBatch(File.ReadAllText(file)), Path.GetFileName(file))) { ok = false; break; }
            }
            if (ok) { Console.WriteLine("Database " + name + " created from " + folder + "."); return true; }
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            foreach (var f in Directory.GetFiles(Path.GetDirectoryName(engine.FileOf(name)), Path.GetFileName(engine.FileOf(name)) + "*")) File.Delete(f);
            return false;
        }

        static bool Ok(List<BatchItem> items, string where)
        {
            foreach (var e in items.OfType<ErrorItem>())
            {
                Console.Error.WriteLine($"{where}: Msg {e.Number}, Level {e.Severity}, Line {e.Line}{(e.ProcName != "" ? ", Procedure " + e.ProcName : "")}: {e.Message}");
                return false;
            }
            return true;
        }
    }
}
