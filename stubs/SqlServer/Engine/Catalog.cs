// Stands in for SQL Server: the catalog of a database (tables, views, functions, procedures), kept as
// their T-SQL text in the SQLite table __objects and parsed again with ScriptDom when needed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    public sealed class ColDef
    {
        public string Name; public TType Type; public bool Identity; public bool Nullable = true;
    }

    public sealed class TableDef
    {
        public string Name; public List<ColDef> Cols = new List<ColDef>();
        public ColDef Identity => Cols.FirstOrDefault(c => c.Identity);
        public ColDef Col(string name) => Cols.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            ?? throw new TsqlException(207, "Invalid column name '" + name + "'.");

        public static TableDef From(CreateTableStatement s)
        {
            var t = new TableDef { Name = s.SchemaObjectName.BaseIdentifier.Value };
            foreach (var cd in s.Definition.ColumnDefinitions)
            {
                var nc = cd.Constraints.OfType<NullableConstraintDefinition>().FirstOrDefault();
                // Only column-level constraints are read, so a column keyed by a table-level
                // PRIMARY KEY stays nullable here, while SQL Server makes every primary-key column
                // NOT NULL.
                bool pk = cd.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
                t.Cols.Add(new ColDef
                {
                    Name = cd.ColumnIdentifier.Value, Type = TType.From(cd.DataType), Identity = cd.IdentityOptions != null,
                    Nullable = !(pk || cd.IdentityOptions != null) && (nc == null || nc.Nullable)
                });
            }
            return t;
        }
    }

    /// <summary>One object of the catalog. Type: U table, V view, IF inline function, P procedure.</summary>
    public sealed class DbObject
    {
        public string Name, Type, Text;
        TSqlStatement parsed; TableDef table;
        public QueryResult ViewQuery;

        public TSqlStatement Parsed => parsed ??= Tsql.ParseOne(Text);
        public TableDef Table => table ??= TableDef.From((CreateTableStatement)Parsed);
    }

    public sealed class Catalog
    {
        public (long, long, long) Key;
        public readonly Dictionary<string, DbObject> Objects = new Dictionary<string, DbObject>(StringComparer.OrdinalIgnoreCase);
        public DbObject Find(string name) => Objects.TryGetValue(name, out var o) ? o : null;
    }

    /// <summary>Parsing with ScriptDom.</summary>
    public static class Tsql
    {
        static readonly Dictionary<string, TSqlScript> cache = new Dictionary<string, TSqlScript>();

        public static TSqlScript Parse(string sql)
        {
            lock (cache) if (cache.TryGetValue(sql, out var hit)) return hit;
            var parser = new TSql170Parser(true);
            var script = (TSqlScript)parser.Parse(new StringReader(sql), out IList<ParseError> errors);
            if (errors.Count > 0)
            {
                var e = errors[0];
                // Only the first parse error is reported, and always as number 102, whereas SQL
                // Server also uses other numbers, such as 156 near a keyword.
                throw new TsqlException(102, e.Message, e.Line);
            }
            lock (cache)
            {
                if (cache.Count > 2000) cache.Clear();
                cache[sql] = script;
            }
            return script;
        }

        public static TSqlStatement ParseOne(string sql) => Parse(sql).Batches[0].Statements[0];
    }
}
