// Stands in for SQL Server: translates T-SQL statements, parsed by ScriptDom, into SQLite SQL,
// keeping the SQL Server type of every expression so that results come back typed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>A named, typed column of a table, view or query.</summary>
    public sealed class Col
    {
        public string Name; public TType Type;
        public Col(string name, TType type) { Name = name; Type = type; }
    }

    /// <summary>A translated query: its SQLite text, its columns and, for SELECT @v = ..., the variables it sets.</summary>
    public sealed class QueryResult
    {
        public string Sql; public List<Col> Cols = new List<Col>(); public List<string> Assign;
    }

    sealed class Source
    {
        public string Alias; public List<Col> Cols;
        public Source(string alias, List<Col> cols) { Alias = alias; Cols = cols; }
    }

    sealed class Scope
    {
        public Scope Parent; public List<Source> Sources = new List<Source>(); public List<Col> Out;
        public Scope(Scope parent) { Parent = parent; }
    }

    /// <summary>Looks up a variable (@x, @@IDENTITY, SCOPE_IDENTITY()) for the translator: its value and type.</summary>
    public delegate bool VarLookup(string name, out object value, out TType type);

    /// <summary>Translates one statement. Variables become SQLite parameters (Binds); views and inline
    /// functions are expanded as subqueries.</summary>
    public sealed class Translator
    {
        readonly Catalog cat;
        readonly VarLookup vars;
        public readonly Dictionary<string, object> Binds = new Dictionary<string, object>();
        Dictionary<string, (string Sql, TType Type)> subst;
        readonly Dictionary<string, List<Col>> ctes = new Dictionary<string, List<Col>>(StringComparer.OrdinalIgnoreCase);

        public Translator(Catalog cat, VarLookup vars) { this.cat = cat; this.vars = vars; }

        public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
        static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        string Param(object value)
        {
            string name = "@p" + Binds.Count;
            Binds[name] = Conv.ToStorage(value);
            return name;
        }

        // ---------------------------------------------------------------- queries

        /// <summary>SELECT (with its CTEs).</summary>
        public QueryResult Select(SelectStatement s)
        {
            // SELECT ... INTO is refused here with a not-supported error, while SQL Server creates
            // a new table from the query's columns and fills it with the rows.
            if (s.Into != null) throw TsqlException.NotSupported("SELECT INTO");
            string with = Ctes(s.WithCtesAndXmlNamespaces);
            var r = Query(s.QueryExpression, null, null);
            r.Sql = with + r.Sql;
            return r;
        }

        string Ctes(WithCtesAndXmlNamespaces w)
        {
            if (w == null || w.CommonTableExpressions.Count == 0) return "";
            var parts = new List<string>();
            foreach (var cte in w.CommonTableExpressions)
            {
                var r = Query(cte.QueryExpression, null, null);
                var cols = r.Cols.Select((c, i) => new Col(cte.Columns.Count > i ? cte.Columns[i].Value : c.Name, c.Type)).ToList();
                if (cols.Any(c => c.Name == null)) throw new TsqlException(8155, "No column name was specified for a column of '" + cte.ExpressionName.Value + "'.");
                ctes[cte.ExpressionName.Value] = cols;
                parts.Add(Q(cte.ExpressionName.Value) + "(" + string.Join(", ", cols.Select(c => Q(c.Name))) + ") AS (" + r.Sql + ")");
            }
            return "WITH " + string.Join(", ", parts) + " ";
        }

        /// <summary>A query expression; coerce gives the target columns of its columns (INSERT ... SELECT).</summary>
        QueryResult Query(QueryExpression q, Scope outer, List<ColDef> coerce)
        {
            switch (q)
            {
                case QuerySpecification qs:
                    return Spec(qs, outer, coerce);
                case QueryParenthesisExpression p:
                {
                    var r = Query(p.QueryExpression, outer, coerce);
                    if (p.OrderByClause != null || p.OffsetClause != null)
                        r.Sql = "SELECT * FROM (" + r.Sql + ")" + CompoundOrder(p.OrderByClause) + Limit(null, p.OffsetClause, new Scope(outer));
                    return r;
                }
                case BinaryQueryExpression b:
                {
                    var l = Query(b.FirstQueryExpression, outer, coerce);
                    var r = Query(b.SecondQueryExpression, outer, coerce);
                    if (l.Cols.Count != r.Cols.Count)
                        throw new TsqlException(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
                    string op = b.BinaryQueryExpressionType switch
                    {
                        BinaryQueryExpressionType.Union => b.All ? " UNION ALL " : " UNION ",
                        BinaryQueryExpressionType.Except => " EXCEPT ",
                        _ => " INTERSECT "
                    };
                    var res = new QueryResult { Sql = Branch(b.FirstQueryExpression, l) + op + Branch(b.SecondQueryExpression, r) };
                    for (int i = 0; i < l.Cols.Count; i++) res.Cols.Add(new Col(l.Cols[i].Name, TType.Common(l.Cols[i].Type, r.Cols[i].Type)));
                    res.Sql += CompoundOrder(b.OrderByClause) + Limit(null, b.OffsetClause, new Scope(outer));
                    return res;
                }
            }
            throw TsqlException.NotSupported(q.GetType().Name);
        }

        /// <summary>SQLite allows no ORDER BY or LIMIT in a member of a compound query: such members become subqueries.</summary>
        static string Branch(QueryExpression q, QueryResult r) =>
            q is QueryParenthesisExpression || q.OrderByClause != null || (q is QuerySpecification qs && qs.TopRowFilter != null) || q is BinaryQueryExpression
                ? "SELECT * FROM (" + r.Sql + ")" : r.Sql;

        string CompoundOrder(OrderByClause o)
        {
            if (o == null) return "";
            return " ORDER BY " + string.Join(", ", o.OrderByElements.Select(e =>
                (e.Expression is ColumnReferenceExpression c ? Q(c.MultiPartIdentifier.Identifiers.Last().Value)
                 : e.Expression is IntegerLiteral i ? i.Value : throw TsqlException.NotSupported("this ORDER BY of a UNION"))
                + (e.SortOrder == SortOrder.Descending ? " DESC" : "")));
        }

        string Limit(TopRowFilter top, OffsetClause off, Scope sc)
        {
            if (top != null)
            {
                // TOP ... PERCENT is refused in this stub, while SQL Server accepts it and returns
                // that percentage of the rows.
                if (top.Percent) throw TsqlException.NotSupported("TOP PERCENT");
                return " LIMIT " + Coerce(Expr(top.Expression, sc, out var t), t, TType.BigInt, false);
            }
            if (off != null)
                return " LIMIT " + (off.FetchExpression != null ? Expr(off.FetchExpression, sc, out _) : "-1") + " OFFSET " + Expr(off.OffsetExpression, sc, out _);
            return "";
        }

        QueryResult Spec(QuerySpecification qs, Scope outer, List<ColDef> coerce)
        {
            var sc = new Scope(outer);
            string from = qs.FromClause == null ? null : string.Join(", ", qs.FromClause.TableReferences.Select(t => TableRef(t, sc)));
            var res = new QueryResult();
            var items = new List<string>();
            foreach (var el in qs.SelectElements)
            {
                switch (el)
                {
                    case SelectStarExpression star:
                    {
                        var srcs = star.Qualifier == null ? sc.Sources : new List<Source> { FindSource(sc, star.Qualifier.Identifiers, true) };
                        if (srcs.Count == 0) throw new TsqlException(263, "Must specify table to select from.");
                        foreach (var src in srcs)
                            foreach (var c in src.Cols) { items.Add(Q(src.Alias) + "." + Q(c.Name)); res.Cols.Add(new Col(c.Name, c.Type)); }
                        break;
                    }
                    case SelectScalarExpression se:
                    {
                        items.Add(Expr(se.Expression, sc, out var t));
                        string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular
                            ? cr.MultiPartIdentifier.Identifiers.Last().Value : null);
                        res.Cols.Add(new Col(name, t));
                        break;
                    }
                    case SelectSetVariable sv:
                    {
                        string sql = Expr(sv.Expression, sc, out var t);
                        if (sv.AssignmentKind != AssignmentKind.Equals)
                        {
                            string cur = Var(sv.Variable.Name, out var vt);
                            sql = ArithSql(sv.AssignmentKind, cur, vt, sql, t, out t);
                        }
                        items.Add(sql);
                        res.Cols.Add(new Col(null, t));
                        (res.Assign ??= new List<string>()).Add(sv.Variable.Name);
                        break;
                    }
                    default: throw TsqlException.NotSupported(el.GetType().Name);
                }
            }
            if (res.Assign != null && res.Assign.Count != items.Count)
                throw new TsqlException(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            if (coerce != null)
            {
                if (coerce.Count != items.Count)
                    throw new TsqlException(120, "The select list for the INSERT statement contains " + (items.Count < coerce.Count ? "fewer" : "more") + " items than the insert list. The number of SELECT values must match the number of INSERT columns.");
                for (int i = 0; i < items.Count; i++) { items[i] = Store(items[i], res.Cols[i].Type, coerce[i]); res.Cols[i].Type = coerce[i].Type; }
            }
            if (single == qs) items[0] = "tsql_single(" + items[0] + ")";
            var sb = new StringBuilder("SELECT ");
            if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
            sb.Append(string.Join(", ", items.Select((it, i) => res.Cols[i].Name == null ? it : it + " AS " + Q(res.Cols[i].Name))));
            if (from != null) sb.Append(" FROM ").Append(from);
            if (qs.WhereClause != null) sb.Append(" WHERE ").Append(Cond(qs.WhereClause.SearchCondition, sc));
            // Only plain expressions are grouped here. ROLLUP, CUBE and GROUPING SETS raise a
            // not-supported error, whereas SQL Server accepts them.
            if (qs.GroupByClause != null)
                sb.Append(" GROUP BY ").Append(string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                    g is ExpressionGroupingSpecification eg ? Expr(eg.Expression, sc, out _) : throw TsqlException.NotSupported(g.GetType().Name))));
            if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Cond(qs.HavingClause.SearchCondition, sc));
            if (qs.OrderByClause != null)
            {
                sc.Out = res.Cols;
                sb.Append(" ORDER BY ").Append(string.Join(", ", qs.OrderByClause.OrderByElements.Select(o => OrderTerm(o, sc))));
                sc.Out = null;
            }
            sb.Append(Limit(qs.TopRowFilter, qs.OffsetClause, sc));
            res.Sql = sb.ToString();
            return res;
        }

        string OrderTerm(ExpressionWithSortOrder o, Scope sc)
        {
            string sql; TType t;
            Col alias = o.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier.Identifiers.Count == 1
                ? sc.Out.FirstOrDefault(x => x.Name != null && x.Name.Equals(c.MultiPartIdentifier.Identifiers[0].Value, StringComparison.OrdinalIgnoreCase)) : null;
            if (alias != null) { sql = Q(alias.Name); t = alias.Type; }
            else sql = Expr(o.Expression, sc, out t);
            if (t != null && t.IsString) sql += " COLLATE TSQL";
            return sql + (o.SortOrder == SortOrder.Descending ? " DESC" : "");
        }

        Source FindSource(Scope sc, IList<Identifier> ids, bool local)
        {
            string q = ids.Last().Value;
            for (var s = sc; s != null; s = local ? null : s.Parent)
            {
                var src = s.Sources.FirstOrDefault(x => x.Alias.Equals(q, StringComparison.OrdinalIgnoreCase));
                if (src != null) return src;
            }
            throw new TsqlException(4104, "The multi-part identifier \"" + string.Join(".", ids.Select(i => i.Value)) + "\" could not be bound.");
        }

        /// <summary>The columns of a table or view as a source of FROM.</summary>
        public List<Col> ObjectColumns(DbObject o)
        {
            if (o.Type == "U") return o.Table.Cols.Select(c => new Col(c.Name, c.Type)).ToList();
            return View(o).Cols;
        }

        QueryResult View(DbObject o)
        {
            var cached = o.ViewQuery;
            if (cached != null) return cached;
            var v = (ViewStatementBody)o.Parsed;
            var tr = new Translator(cat, null);
            var r = tr.Select(v.SelectStatement);
            if (v.Columns.Count > 0) r = Rename(r, v.Columns.Select(c => c.Value).ToList());
            if (r.Cols.Any(c => c.Name == null)) throw new TsqlException(4511, "Create View or Function failed because no column name was specified for a column of '" + o.Name + "'.");
            if (tr.Binds.Count > 0) throw TsqlException.NotSupported("variables in a view");
            return o.ViewQuery = r;
        }

        static QueryResult Rename(QueryResult r, List<string> names)
        {
            if (names.Count != r.Cols.Count) throw new TsqlException(8158, "The query has more or fewer columns than the column list.");
            return new QueryResult
            {
                Sql = "WITH __r(" + string.Join(", ", names.Select(Q)) + ") AS (" + r.Sql + ") SELECT * FROM __r",
                Cols = r.Cols.Select((c, i) => new Col(names[i], c.Type)).ToList()
            };
        }

        string TableRef(TableReference tr, Scope sc)
        {
            switch (tr)
            {
                case NamedTableReference nt:
                {
                    string name = nt.SchemaObject.BaseIdentifier.Value;
                    string alias = nt.Alias?.Value ?? name;
                    if (ctes.TryGetValue(name, out var cc))
                    {
                        sc.Sources.Add(new Source(alias, cc));
                        return Q(name) + " AS " + Q(alias);
                    }
                    var o = cat.Find(name);
                    if (o == null || (o.Type != "U" && o.Type != "V")) throw new TsqlException(208, "Invalid object name '" + ObjName(nt.SchemaObject) + "'.");
                    if (o.Type == "U")
                    {
                        sc.Sources.Add(new Source(alias, ObjectColumns(o)));
                        return Q(o.Name) + " AS " + Q(alias);
                    }
                    var v = View(o);
                    sc.Sources.Add(new Source(alias, v.Cols));
                    return "(" + v.Sql + ") AS " + Q(alias);
                }
                case SchemaObjectFunctionTableReference f:
                {
                    string name = f.SchemaObject.BaseIdentifier.Value;
                    var o = cat.Find(name);
                    if (o == null || o.Type != "IF") throw new TsqlException(208, "Invalid object name '" + ObjName(f.SchemaObject) + "'.");
                    var fn = (FunctionStatementBody)o.Parsed;
                    if (f.Parameters.Count != fn.Parameters.Count)
                        throw new TsqlException(fn.Parameters.Count > f.Parameters.Count ? 313 : 8144,
                            "An insufficient number of arguments were supplied for the procedure or function " + o.Name + ".");
                    var map = new Dictionary<string, (string, TType)>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < fn.Parameters.Count; i++)
                    {
                        var pt = TType.From(fn.Parameters[i].DataType);
                        map[fn.Parameters[i].VariableName.Value] = (Coerce(Expr(f.Parameters[i], sc, out var at), at, pt, false), pt);
                    }
                    var saved = subst; subst = map;
                    var r = Query(((SelectFunctionReturnType)fn.ReturnType).SelectStatement.QueryExpression, null, null);
                    subst = saved;
                    string alias = f.Alias?.Value ?? name;
                    sc.Sources.Add(new Source(alias, r.Cols));
                    return "(" + r.Sql + ") AS " + Q(alias);
                }
                case GlobalFunctionTableReference g when g.Name.Value.Equals("STRING_SPLIT", StringComparison.OrdinalIgnoreCase):
                {
                    string a = Expr(g.Parameters[0], sc, out _), b = Expr(g.Parameters[1], sc, out _);
                    string alias = g.Alias?.Value ?? "STRING_SPLIT";
                    // The value column is always typed nvarchar here, while SQL Server types it
                    // varchar unless an input is nvarchar or nchar.
                    sc.Sources.Add(new Source(alias, new List<Col> { new Col("value", TType.NVarChar) }));
                    return "(SELECT value AS \"value\" FROM json_each(tsql_split(" + a + ", " + b + "))) AS " + Q(alias);
                }
                case QueryDerivedTable d:
                {
                    var r = Query(d.QueryExpression, sc.Parent, null);
                    if (d.Columns.Count > 0) r = Rename(r, d.Columns.Select(c => c.Value).ToList());
                    for (int i = 0; i < r.Cols.Count; i++)
                        if (r.Cols[i].Name == null) throw new TsqlException(8155, "No column name was specified for column " + (i + 1) + " of '" + d.Alias.Value + "'.");
                    sc.Sources.Add(new Source(d.Alias.Value, r.Cols));
                    return "(" + r.Sql + ") AS " + Q(d.Alias.Value);
                }
                case QualifiedJoin j:
                {
                    string l = TableRef(j.FirstTableReference, sc), r = TableRef(j.SecondTableReference, sc);
                    string kind = j.QualifiedJoinType switch
                    {
                        QualifiedJoinType.Inner => " JOIN ", QualifiedJoinType.LeftOuter => " LEFT JOIN ",
                        QualifiedJoinType.RightOuter => " RIGHT JOIN ", _ => " FULL JOIN "
                    };
                    return l + kind + r + " ON " + Cond(j.SearchCondition, sc);
                }
                // Of the joins without ON, only CROSS JOIN is handled here. CROSS APPLY and OUTER
                // APPLY fall through to the not-supported error, though SQL Server runs them.
                case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    return TableRef(u.FirstTableReference, sc) + " CROSS JOIN " + TableRef(u.SecondTableReference, sc);
                case JoinParenthesisTableReference p:
                    return "(" + TableRef(p.Join, sc) + ")";
            }
            throw TsqlException.NotSupported(tr.GetType().Name);
        }

        static string ObjName(SchemaObjectName n) => string.Join(".", n.Identifiers.Select(i => i.Value));

        // ---------------------------------------------------------------- data changes

        public TableDef TargetTable(TableReference t, out string alias)
        {
            if (!(t is NamedTableReference nt)) throw TsqlException.NotSupported("this target of INSERT/UPDATE/DELETE");
            var o = cat.Find(nt.SchemaObject.BaseIdentifier.Value);
            if (o == null || o.Type != "U") throw new TsqlException(208, "Invalid object name '" + ObjName(nt.SchemaObject) + "'.");
            alias = nt.Alias?.Value ?? o.Name;
            return o.Table;
        }

        public string Insert(InsertStatement s, out TableDef table)
        {
            var spec = s.InsertSpecification;
            string with = Ctes(s.WithCtesAndXmlNamespaces);
            table = TargetTable(spec.Target, out _);
            target = table.Name;
            var t = table;
            var cols = spec.Columns.Count > 0
                ? spec.Columns.Select(c => t.Col(c.MultiPartIdentifier.Identifiers.Last().Value)).ToList()
                : t.Cols.Where(c => !c.Identity).ToList();
            var idc = cols.FirstOrDefault(c => c.Identity);
            // This error is raised whenever an identity column is named, because the stub keeps no
            // IDENTITY_INSERT setting. SQL Server accepts explicit identity values once
            // IDENTITY_INSERT is ON for that table.
            if (idc != null)
                throw new TsqlException(544, "Cannot insert explicit value for identity column in table '" + t.Name + "' when IDENTITY_INSERT is set to OFF.");
            string head = with + "INSERT INTO " + Q(t.Name);
            string colList = " (" + string.Join(", ", cols.Select(c => Q(c.Name))) + ")";
            switch (spec.InsertSource)
            {
                case ValuesInsertSource v when v.IsDefaultValues:
                    return head + " DEFAULT VALUES";
                case ValuesInsertSource v:
                    var rows = new List<string>();
                    foreach (var row in v.RowValues)
                    {
                        if (row.ColumnValues.Count != cols.Count)
                            throw new TsqlException(row.ColumnValues.Count < cols.Count ? 109 : 110, "There are " + (row.ColumnValues.Count < cols.Count ? "more" : "fewer") +
                                " columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                        // The DEFAULT keyword in a VALUES row is refused here, while SQL Server
                        // puts the column's default, or NULL, in that place.
                        rows.Add("(" + string.Join(", ", row.ColumnValues.Select((e, i) =>
                            e is DefaultLiteral ? throw TsqlException.NotSupported("DEFAULT in VALUES")
                            : Store(Expr(e, new Scope(null), out var et), et, cols[i]))) + ")");
                    }
                    return head + colList + " VALUES " + string.Join(", ", rows);
                case SelectInsertSource si:
                    return head + colList + " " + Query(si.Select, null, cols).Sql;
            }
            // INSERT ... EXEC is refused here, while SQL Server inserts the result set of the
            // executed procedure or batch.
            throw TsqlException.NotSupported("INSERT ... EXEC");
        }

        public string Update(UpdateStatement s)
        {
            var spec = s.UpdateSpecification;
            // UPDATE with a FROM clause and UPDATE TOP are both refused here, though SQL Server
            // accepts both.
            if (spec.FromClause != null) throw TsqlException.NotSupported("UPDATE ... FROM");
            if (spec.TopRowFilter != null) throw TsqlException.NotSupported("UPDATE TOP");
            string with = Ctes(s.WithCtesAndXmlNamespaces);
            var t = TargetTable(spec.Target, out string alias);
            target = t.Name;
            var sc = new Scope(null);
            sc.Sources.Add(new Source(alias, t.Cols.Select(c => new Col(c.Name, c.Type)).ToList()));
            var sets = new List<string>();
            foreach (var clause in spec.SetClauses)
            {
                if (!(clause is AssignmentSetClause a) || a.Column == null || a.Variable != null) throw TsqlException.NotSupported("this SET clause of UPDATE");
                var col = t.Col(a.Column.MultiPartIdentifier.Identifiers.Last().Value);
                if (col.Identity) throw new TsqlException(8102, "Cannot update identity column '" + col.Name + "'.");
                string v = Expr(a.NewValue, sc, out var vt);
                if (a.AssignmentKind != AssignmentKind.Equals) v = ArithSql(a.AssignmentKind, Q(alias) + "." + Q(col.Name), col.Type, v, vt, out vt);
                sets.Add(Q(col.Name) + " = " + Store(v, vt, col));
            }
            return with + "UPDATE " + Q(t.Name) + " AS " + Q(alias) + " SET " + string.Join(", ", sets)
                + (spec.WhereClause != null ? " WHERE " + Cond(spec.WhereClause.SearchCondition, sc) : "");
        }

        public string Delete(DeleteStatement s)
        {
            var spec = s.DeleteSpecification;
            // DELETE with a second FROM clause and DELETE TOP are both refused here, though SQL
            // Server accepts both.
            if (spec.FromClause != null) throw TsqlException.NotSupported("DELETE ... FROM");
            if (spec.TopRowFilter != null) throw TsqlException.NotSupported("DELETE TOP");
            string with = Ctes(s.WithCtesAndXmlNamespaces);
            var t = TargetTable(spec.Target, out string alias);
            var sc = new Scope(null);
            sc.Sources.Add(new Source(alias, t.Cols.Select(c => new Col(c.Name, c.Type)).ToList()));
            return with + "DELETE FROM " + Q(t.Name) + " AS " + Q(alias)
                + (spec.WhereClause != null ? " WHERE " + Cond(spec.WhereClause.SearchCondition, sc) : "");
        }

        /// <summary>CREATE TABLE as SQLite DDL; SQL Server types are kept from the T-SQL text in the catalog.</summary>
        public string CreateTable(CreateTableStatement s, TableDef t)
        {
            var defs = new List<string>();
            var pkCols = new List<string>();
            foreach (var tc in s.Definition.TableConstraints)
            {
                // Only PRIMARY KEY table constraints are taken. UNIQUE, FOREIGN KEY and CHECK
                // table constraints raise a not-supported error here, while SQL Server accepts and
                // enforces them.
                if (tc is UniqueConstraintDefinition u && u.IsPrimaryKey) pkCols.AddRange(u.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value));
                else throw TsqlException.NotSupported("the table constraint " + tc.GetType().Name);
            }
            bool hasIdentity = t.Cols.Any(c => c.Identity);
            foreach (var cd in s.Definition.ColumnDefinitions)
            {
                var c = t.Col(cd.ColumnIdentifier.Value);
                var sb = new StringBuilder(Q(c.Name));
                bool pk = cd.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey) ||
                          (pkCols.Count == 1 && pkCols[0].Equals(c.Name, StringComparison.OrdinalIgnoreCase));
                if (c.Identity) sb.Append(" INTEGER PRIMARY KEY AUTOINCREMENT");
                else
                {
                    sb.Append(' ').Append(c.Type.SqliteType);
                    if (pk && !hasIdentity && pkCols.Count <= 1) sb.Append(" PRIMARY KEY");
                    else if (pk || cd.Constraints.OfType<UniqueConstraintDefinition>().Any()) sb.Append(" UNIQUE");
                    if (!c.Nullable || pk) sb.Append(" NOT NULL");
                }
                if (cd.DefaultConstraint != null)
                    sb.Append(" DEFAULT (").Append(Coerce(Expr(cd.DefaultConstraint.Expression, new Scope(null), out var dt), dt, c.Type, false)).Append(')');
                if (c.Type.SqliteType == "TEXT") sb.Append(" COLLATE TSQL");
                // Column constraints other than UNIQUE or PRIMARY KEY and NULL or NOT NULL are
                // refused here. SQL Server accepts and enforces other column constraints, such as
                // CHECK or REFERENCES.
                foreach (var k in cd.Constraints)
                    if (!(k is UniqueConstraintDefinition || k is NullableConstraintDefinition))
                        throw TsqlException.NotSupported("the column constraint " + k.GetType().Name);
                // Computed columns are refused here, while SQL Server accepts them and computes
                // their values from the column's expression.
                if (cd.ComputedColumnExpression != null) throw TsqlException.NotSupported("computed columns");
                defs.Add(sb.ToString());
            }
            if (pkCols.Count > 1) defs.Add("PRIMARY KEY (" + string.Join(", ", pkCols.Select(Q)) + ")");
            if (Binds.Count > 0) throw TsqlException.NotSupported("variables in a table definition");
            return "CREATE TABLE " + Q(t.Name) + " (" + string.Join(", ", defs) + ")";
        }

        // ---------------------------------------------------------------- expressions

        string Var(string name, out TType t)
        {
            if (subst != null && subst.TryGetValue(name, out var s)) { t = s.Type; return "(" + s.Sql + ")"; }
            if (vars == null || !vars(name, out var value, out t))
                throw new TsqlException(137, "Must declare the scalar variable \"" + name + "\".");
            return Param(value);
        }

        string Column(ColumnReferenceExpression c, Scope sc, out TType t)
        {
            var ids = c.MultiPartIdentifier.Identifiers;
            string name = ids.Last().Value;
            if (ids.Count == 1)
            {
                for (var s = sc; s != null; s = s.Parent)
                {
                    var hits = s.Sources.SelectMany(src => src.Cols.Where(col => col.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Select(col => (src, col))).ToList();
                    if (hits.Count > 1) throw new TsqlException(209, "Ambiguous column name '" + name + "'.");
                    if (hits.Count == 1) { t = hits[0].col.Type; return Q(hits[0].src.Alias) + "." + Q(hits[0].col.Name); }
                }
                throw new TsqlException(207, "Invalid column name '" + name + "'.");
            }
            var src2 = FindSource(sc, ids.Take(ids.Count - 1).ToList(), false);
            var col2 = src2.Cols.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? throw new TsqlException(207, "Invalid column name '" + name + "'.");
            t = col2.Type;
            return Q(src2.Alias) + "." + Q(col2.Name);
        }

        /// <summary>An expression with no columns (DECLARE, SET, RETURN, defaults).</summary>
        public string Scalar(ScalarExpression e, out TType t) => Expr(e, new Scope(null), out t);

        /// <summary>A search condition with no columns (IF).</summary>
        public string Condition(BooleanExpression b) => Cond(b, new Scope(null));

        string Expr(ScalarExpression e, Scope sc, out TType t)
        {
            switch (e)
            {
                case ColumnReferenceExpression c:
                    if (c.ColumnType == ColumnType.Wildcard) { t = null; return "*"; }
                    if (c.ColumnType != ColumnType.Regular) throw TsqlException.NotSupported(c.ColumnType.ToString());
                    return Column(c, sc, out t);
                case VariableReference v: return Var(v.Name, out t);
                case GlobalVariableExpression g: return Var(g.Name, out t);
                case IntegerLiteral i:
                    t = long.TryParse(i.Value, out var iv) && iv >= int.MinValue && iv <= int.MaxValue ? TType.Int : new TType(SqlType.Decimal, 19, 0);
                    return i.Value;
                case NumericLiteral n:
                {
                    string digits = n.Value.TrimStart('-', '+');
                    int dot = digits.IndexOf('.');
                    int s = dot < 0 ? 0 : digits.Length - dot - 1;
                    t = new TType(SqlType.Decimal, (byte)Math.Max(1, Math.Min(38, digits.Replace(".", "").TrimStart('0').Length)), (byte)s);
                    if (t.P < t.S) t.P = t.S;
                    return n.Value.StartsWith(".") ? "0" + n.Value : n.Value;
                }
                case RealLiteral r: t = TType.Float; return r.Value;
                case MoneyLiteral m: t = new TType(SqlType.Money); return m.Value.TrimStart('$');
                case StringLiteral s: t = new TType(s.IsNational ? SqlType.NVarChar : SqlType.VarChar, len: Math.Max(1, s.Value.Length)); return Lit(s.Value);
                case NullLiteral: t = null; return "NULL";
                case BinaryLiteral b: t = new TType(SqlType.VarBinary); return "X'" + b.Value.Substring(2) + "'";
                case UnaryExpression u:
                {
                    string x = Expr(u.Expression, sc, out t);
                    return u.UnaryExpressionType switch
                    {
                        UnaryExpressionType.Negative => "(-" + x + ")",
                        UnaryExpressionType.Positive => x,
                        _ => "(~" + x + ")"
                    };
                }
                case ParenthesisExpression p: return "(" + Expr(p.Expression, sc, out t) + ")";
                case BinaryExpression b:
                {
                    string l = Expr(b.FirstExpression, sc, out var lt), r = Expr(b.SecondExpression, sc, out var rt);
                    return ArithSql(b.BinaryExpressionType, l, lt, r, rt, out t);
                }
                case FunctionCall f: return Function(f, sc, out t);
                case LeftFunctionCall lf:
                    // LEFT becomes SQLite substr, so a negative length gives an empty string here,
                    // whereas SQL Server raises an invalid length error.
                    return "substr(" + Expr(lf.Parameters[0], sc, out t) + ", 1, " + Expr(lf.Parameters[1], sc, out _) + ")";
                case RightFunctionCall rf:
                    return "tsql_right(" + Expr(rf.Parameters[0], sc, out t) + ", " + Expr(rf.Parameters[1], sc, out _) + ")";
                case CastCall cc:
                {
                    string x = Expr(cc.Parameter, sc, out var ft);
                    t = CastType(cc.DataType);
                    return Coerce(x, ft, t, true);
                }
                case ConvertCall cv:
                {
                    // CONVERT with a style argument is refused here, while SQL Server uses the
                    // style to choose date, number or binary formats.
                    if (cv.Style != null) throw TsqlException.NotSupported("CONVERT with a style");
                    string x = Expr(cv.Parameter, sc, out var ft);
                    t = CastType(cv.DataType);
                    return Coerce(x, ft, t, true);
                }
                case SearchedCaseExpression sce:
                {
                    var sb = new StringBuilder("CASE");
                    t = null;
                    foreach (var w in sce.WhenClauses)
                    {
                        sb.Append(" WHEN ").Append(Cond(w.WhenExpression, sc)).Append(" THEN ").Append(Expr(w.ThenExpression, sc, out var wt));
                        t = TType.Common(t, wt);
                    }
                    if (sce.ElseExpression != null) { sb.Append(" ELSE ").Append(Expr(sce.ElseExpression, sc, out var et)); t = TType.Common(t, et); }
                    return sb.Append(" END").ToString();
                }
                case SimpleCaseExpression sce:
                {
                    var sb = new StringBuilder("CASE");
                    t = null;
                    foreach (var w in sce.WhenClauses)
                    {
                        string x = Expr(sce.InputExpression, sc, out var xt), v = Expr(w.WhenExpression, sc, out var vt);
                        sb.Append(" WHEN ").Append(Compare(x, xt, v, vt, "=")).Append(" THEN ").Append(Expr(w.ThenExpression, sc, out var wt));
                        t = TType.Common(t, wt);
                    }
                    if (sce.ElseExpression != null) { sb.Append(" ELSE ").Append(Expr(sce.ElseExpression, sc, out var et)); t = TType.Common(t, et); }
                    return sb.Append(" END").ToString();
                }
                case CoalesceExpression ce:
                {
                    t = null;
                    var parts = new List<string>();
                    foreach (var x in ce.Expressions) { parts.Add(Expr(x, sc, out var xt)); t = TType.Common(t, xt); }
                    return "coalesce(" + string.Join(", ", parts) + ")";
                }
                case NullIfExpression ni:
                    return "nullif(" + Expr(ni.FirstExpression, sc, out t) + ", " + Expr(ni.SecondExpression, sc, out _) + ")";
                case IIfCall ii:
                {
                    string c = Cond(ii.Predicate, sc), a = Expr(ii.ThenExpression, sc, out var at), b = Expr(ii.ElseExpression, sc, out var bt);
                    t = TType.Common(at, bt);
                    return "CASE WHEN " + c + " THEN " + a + " ELSE " + b + " END";
                }
                case ScalarSubquery sq:
                {
                    if (sq.QueryExpression is QuerySpecification one && one.TopRowFilter == null && one.GroupByClause == null && one.FromClause != null
                        && one.UniqueRowFilter != UniqueRowFilter.Distinct && one.SelectElements.Count == 1 && one.SelectElements[0] is SelectScalarExpression se1
                        && !Aggregates.In(se1.Expression))
                        single = one;
                    var r = Query(sq.QueryExpression, sc, null);
                    if (r.Cols.Count != 1) throw new TsqlException(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                    t = r.Cols[0].Type;
                    return "(" + r.Sql + ")";
                }
                case ParameterlessCall pc when pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp:
                    t = TType.DateTime; return Now;
            }
            throw TsqlException.NotSupported(e.GetType().Name);
        }

        /// <summary>The target of CAST/CONVERT: a string type without a length is 30 long there.</summary>
        static TType CastType(DataTypeReference d)
        {
            var t = TType.From(d);
            if (t.IsString && d is SqlDataTypeReference sd && sd.Parameters.Count == 0) t.Len = 30;
            return t;
        }

        const string Now = "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";

        static string ArithSql(BinaryExpressionType op, string l, TType lt, string r, TType rt, out TType t)
        {
            bool ls = lt != null && lt.IsString, rs = rt != null && rt.IsString;
            t = TType.Arith(op, lt, rt);
            switch (op)
            {
                case BinaryExpressionType.Add:
                    if ((ls && (rs || rt == null)) || (rs && lt == null)) return "(" + l + " || " + r + ")";
                    if (lt != null && lt.IsDate && rt != null && rt.IsNumeric) return "tsql_dateadd('day', " + r + ", " + l + ")";
                    if (rt != null && rt.IsDate && lt != null && lt.IsNumeric) return "tsql_dateadd('day', " + l + ", " + r + ")";
                    return "(" + l + " + " + r + ")";
                case BinaryExpressionType.Subtract:
                    if (lt != null && lt.IsDate && rt != null && rt.IsNumeric) return "tsql_dateadd('day', -(" + r + "), " + l + ")";
                    return "(" + l + " - " + r + ")";
                case BinaryExpressionType.Multiply: return "(" + l + " * " + r + ")";
                case BinaryExpressionType.Divide: return "(" + l + " / tsql_divisor(" + r + "))";
                case BinaryExpressionType.Modulo: return "(" + l + " % tsql_divisor(" + r + "))";
                case BinaryExpressionType.BitwiseAnd: return "(" + l + " & " + r + ")";
                case BinaryExpressionType.BitwiseOr: return "(" + l + " | " + r + ")";
            }
            // Operators not matched above are refused here, such as bitwise exclusive or (^),
            // though SQL Server evaluates them.
            throw TsqlException.NotSupported("the operator " + op);
        }

        static string ArithSql(AssignmentKind k, string l, TType lt, string r, TType rt, out TType t) =>
            ArithSql(k switch
            {
                AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
                _ => throw TsqlException.NotSupported("the assignment " + k)
            }, l, lt, r, rt, out t);

        string target;
        QuerySpecification single;

        /// <summary>Finds aggregate calls of a select item (not those of its subqueries): such a subquery gives one row.</summary>
        sealed class Aggregates : TSqlFragmentVisitor
        {
            static readonly HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "COUNT", "COUNT_BIG", "SUM", "AVG", "MIN", "MAX", "STRING_AGG" };
            bool found;
            public override void Visit(FunctionCall node) { if (names.Contains(node.FunctionName.Value)) found = true; }
            public override void ExplicitVisit(ScalarSubquery node) { }
            public static bool In(TSqlFragment f) { var v = new Aggregates(); f.Accept(v); return v.found; }
        }

        /// <summary>A value stored into a column: converted to its type; a string or binary value too long for it is Msg 2628.</summary>
        string Store(string sql, TType from, ColDef col)
        {
            sql = Coerce(sql, from, col.Type, false);
            bool sized = col.Type.Len > 0 && (col.Type.IsString || col.Type.Type == SqlType.VarBinary);
            if (!sized || sql == "NULL" || (from != null && from.Type == col.Type.Type && from.Len > 0 && from.Len <= col.Type.Len)) return sql;
            return "tsql_fit(" + sql + ", " + col.Type.Len + ", " + Lit(target + "', column '" + col.Name) + ")";
        }

        static string TypeCode(TType t) => t == null ? "" : t.Type + ":" + t.S;

        /// <summary>Converts an expression of one type to another: CAST, or SQL Server's implicit conversion on assignment.</summary>
        public static string Coerce(string sql, TType from, TType to, bool cast)
        {
            if (to == null || sql == "NULL") return sql;
            if (to.IsInteger) return from != null && (from.IsInteger || from.Type == SqlType.Bit) ? sql : "tsql_to(" + sql + ", '" + TypeCode(to) + "')";
            if (to.Type == SqlType.Bit) return from != null && from.Type == SqlType.Bit ? sql : "tsql_to(" + sql + ", '" + TypeCode(to) + "')";
            if (to.IsExact || to.IsApprox)
            {
                if (from != null && from.IsNumeric) return cast && to.IsExact && !(from.IsInteger || from.Type == SqlType.Bit) ? "round(" + sql + ", " + to.S + ")" : sql;
                return "tsql_to(" + sql + ", '" + TypeCode(to) + "')";
            }
            if (to.IsString)
            {
                string s = from != null && from.IsString ? sql : from != null && from.Type == SqlType.VarBinary ? "tsql_to(" + sql + ", '" + TypeCode(to) + "')"
                    : "tsql_str(" + sql + ", '" + TypeCode(from) + "')";
                return cast && to.Len > 0 && !(from != null && from.IsString && from.Len > 0 && from.Len <= to.Len) ? "substr(" + s + ", 1, " + to.Len + ")" : s;
            }
            if (to.IsDate) return from != null && from.Type == to.Type ? sql : "tsql_to(" + sql + ", '" + TypeCode(to) + "')";
            if (to.Type == SqlType.UniqueIdentifier) return from != null && from.Type == SqlType.UniqueIdentifier ? sql : "tsql_to(" + sql + ", '" + TypeCode(to) + "')";
            return sql;
        }

        static string DatePart(ScalarExpression e)
        {
            string p = e is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers.Last().Value : e is Literal l ? l.Value : throw TsqlException.NotSupported("this date part");
            switch (p.ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
            }
            throw new TsqlException(155, "'" + p + "' is not a recognized datepart option.");
        }

        string Function(FunctionCall f, Scope sc, out TType t)
        {
            // Window functions (an OVER clause) and user scalar functions called with a schema are
            // both refused here, though SQL Server runs both.
            if (f.OverClause != null) throw TsqlException.NotSupported("window functions");
            if (f.CallTarget != null) throw TsqlException.NotSupported("scalar user functions");
            string name = f.FunctionName.Value.ToUpperInvariant();
            var args = f.Parameters;
            string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            string A(int i, out TType at) => Expr(args[i], sc, out at);
            void Need(int min, int max)
            {
                if (args.Count < min || args.Count > max)
                    throw new TsqlException(174, "The " + name.ToLowerInvariant() + " function requires " + min + " argument(s).");
            }
            switch (name)
            {
                case "ISNULL":
                {
                    Need(2, 2);
                    string a = A(0, out var at), b = A(1, out var bt);
                    t = at ?? bt;
                    return "ifnull(" + a + ", " + (at != null && bt != null ? Coerce(b, bt, at, false) : b) + ")";
                }
                case "COUNT":
                case "COUNT_BIG":
                    Need(1, 1);
                    t = name == "COUNT" ? TType.Int : TType.BigInt;
                    return "count(" + distinct + A(0, out _) + ")";
                case "SUM":
                case "AVG":
                {
                    Need(1, 1);
                    string a = A(0, out var at);
                    t = at == null ? TType.Int : at.IsExact ? new TType(SqlType.Decimal, 38, name == "AVG" ? Math.Max(at.S, (byte)6) : at.S)
                        : at.Type == SqlType.Bit || at.Type == SqlType.TinyInt || at.Type == SqlType.SmallInt ? TType.Int : at;
                    if (at != null && at.Type == SqlType.Money) t = at;
                    if (name == "AVG" && t.IsInteger) return "CAST(avg(" + distinct + a + ") AS INTEGER)";
                    return name.ToLowerInvariant() + "(" + distinct + a + ")";
                }
                case "MIN":
                case "MAX":
                    Need(1, 1);
                    return name.ToLowerInvariant() + "(" + A(0, out t) + ")";
                case "STRING_AGG":
                {
                    Need(2, 2);
                    string a = A(0, out var at);
                    // STRING_AGG is always typed nvarchar here, while SQL Server gives varchar
                    // when the aggregated input is varchar.
                    t = new TType(SqlType.NVarChar);
                    return "group_concat(" + Coerce(a, at, t, false) + ", " + A(1, out _) + ")";
                }
                case "GETDATE":
                // SYSDATETIME is typed datetime here and carries millisecond text, while SQL
                // Server returns datetime2(7) with finer precision.
                case "SYSDATETIME":
                    t = TType.DateTime; return Now;
                case "GETUTCDATE":
                    t = TType.DateTime; return "strftime('%Y-%m-%d %H:%M:%f', 'now')";
                case "DATEADD":
                {
                    Need(3, 3);
                    string d = A(2, out var dt);
                    t = dt != null && dt.IsDate ? dt : TType.DateTime;
                    return "tsql_dateadd('" + DatePart(args[0]) + "', " + A(1, out _) + ", " + d + ")";
                }
                case "DATEDIFF":
                    Need(3, 3);
                    t = TType.Int;
                    return "tsql_datediff('" + DatePart(args[0]) + "', " + A(1, out _) + ", " + A(2, out _) + ")";
                case "DATEPART":
                    Need(2, 2);
                    t = TType.Int;
                    return "tsql_datepart('" + DatePart(args[0]) + "', " + A(1, out _) + ")";
                case "YEAR":
                case "MONTH":
                case "DAY":
                    Need(1, 1);
                    t = TType.Int;
                    return "tsql_datepart('" + name.ToLowerInvariant() + "', " + A(0, out _) + ")";
                case "LEN":
                {
                    Need(1, 1);
                    string a = A(0, out var at);
                    t = TType.Int;
                    return "tsql_len(" + Coerce(a, at, TType.NVarChar, false) + ")";
                }
                case "CHARINDEX":
                    Need(2, 3);
                    t = TType.Int;
                    return "tsql_charindex(" + string.Join(", ", args.Select(x => Expr(x, sc, out _))) + ")";
                case "UPPER":
                case "LOWER":
                    Need(1, 1);
                    return "tsql_" + name.ToLowerInvariant() + "(" + A(0, out t) + ")";
                case "LTRIM":
                case "RTRIM":
                case "TRIM":
                    Need(1, 1);
                    return name.ToLowerInvariant() + "(" + A(0, out t) + ", ' ')";
                case "SUBSTRING":
                    Need(3, 3);
                    // SQLite substr counts a negative start from the end of the string. So
                    // SUBSTRING('abcdef', -2, 3) gives 'ef' here, while SQL Server takes positions
                    // -2 to 0, which lie before the string, and returns an empty string.
                    return "substr(" + A(0, out t) + ", " + A(1, out _) + ", " + A(2, out _) + ")";
                case "LEFT":
                    Need(2, 2);
                    return "substr(" + A(0, out t) + ", 1, " + A(1, out _) + ")";
                case "RIGHT":
                    Need(2, 2);
                    return "tsql_right(" + A(0, out t) + ", " + A(1, out _) + ")";
                case "REPLACE":
                    Need(3, 3);
                    return "tsql_replace(" + A(0, out t) + ", " + A(1, out _) + ", " + A(2, out _) + ")";
                case "ROUND":
                {
                    Need(2, 3);
                    string a = A(0, out t);
                    return "tsql_round(" + a + ", " + A(1, out _) + (args.Count == 3 ? ", " + A(2, out _) : ", 0") + ")";
                }
                case "ABS":
                    Need(1, 1);
                    return "abs(" + A(0, out t) + ")";
                case "CEILING":
                case "FLOOR":
                    Need(1, 1);
                    return "tsql_" + name.ToLowerInvariant() + "(" + A(0, out t) + ")";
                case "NEWID":
                    t = TType.Guid; return "tsql_newid()";
                case "SCOPE_IDENTITY":
                    return Var("SCOPE_IDENTITY()", out t);
                case "CONCAT":
                    t = new TType(SqlType.NVarChar);
                    return "(" + string.Join(" || ", args.Select(x => "ifnull(" + Coerce(Expr(x, sc, out var xt), xt, TType.NVarChar, false) + ", '')")) + ")";
            }
            throw new TsqlException(195, "'" + f.FunctionName.Value + "' is not a recognized built-in function name.");
        }

        // ---------------------------------------------------------------- conditions

        static string Op(BooleanComparisonType c) => c switch
        {
            BooleanComparisonType.Equals => "=",
            BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => "<>",
            BooleanComparisonType.GreaterThan => ">",
            BooleanComparisonType.LessThan => "<",
            BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
            BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
            _ => throw TsqlException.NotSupported("the comparison " + c)
        };

        /// <summary>Lines up the two sides of a comparison as SQL Server does: the side of lower precedence is converted;
        /// strings compare without regard to case.</summary>
        static void Align(ref string a, TType ta, ref string b, TType tb, out bool text)
        {
            text = false;
            if (ta != null && tb != null)
            {
                if (ta.IsString && !tb.IsString && tb.Type != SqlType.UniqueIdentifier) { a = Coerce(a, ta, tb, false); return; }
                if (tb.IsString && !ta.IsString && ta.Type != SqlType.UniqueIdentifier) { b = Coerce(b, tb, ta, false); return; }
                if (ta.IsDate != tb.IsDate) return;
            }
            text = (ta != null && (ta.IsString || ta.Type == SqlType.UniqueIdentifier)) || (tb != null && (tb.IsString || tb.Type == SqlType.UniqueIdentifier));
        }

        static string Compare(string a, TType ta, string b, TType tb, string op)
        {
            Align(ref a, ta, ref b, tb, out bool text);
            return a + (text ? " COLLATE TSQL " : " ") + op + " " + b;
        }

        string Cond(BooleanExpression b, Scope sc)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                {
                    string l = Expr(c.FirstExpression, sc, out var lt), r = Expr(c.SecondExpression, sc, out var rt);
                    return "(" + Compare(l, lt, r, rt, Op(c.ComparisonType)) + ")";
                }
                case BooleanBinaryExpression bb:
                    return "(" + Cond(bb.FirstExpression, sc) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Cond(bb.SecondExpression, sc) + ")";
                case BooleanNotExpression n: return "(NOT " + Cond(n.Expression, sc) + ")";
                case BooleanParenthesisExpression p: return "(" + Cond(p.Expression, sc) + ")";
                case BooleanIsNullExpression isn: return "(" + Expr(isn.Expression, sc, out _) + (isn.IsNot ? " IS NOT NULL)" : " IS NULL)");
                case InPredicate ip:
                {
                    string x = Expr(ip.Expression, sc, out var xt);
                    string not = ip.NotDefined ? " NOT" : "";
                    bool text = xt != null && xt.IsString;
                    if (ip.Subquery != null)
                    {
                        var r = Query(ip.Subquery.QueryExpression, sc, null);
                        if (r.Cols.Count != 1) throw new TsqlException(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                        return "(" + x + (text ? " COLLATE TSQL" : "") + not + " IN (" + r.Sql + "))";
                    }
                    var vals = ip.Values.Select(v =>
                    {
                        string s = Expr(v, sc, out var vt);
                        return xt != null && vt != null && vt.IsString && (xt.IsNumeric || xt.IsDate) ? Coerce(s, vt, xt, false) : s;
                    });
                    return "(" + x + (text ? " COLLATE TSQL" : "") + not + " IN (" + string.Join(", ", vals) + "))";
                }
                case LikePredicate lp:
                {
                    string esc = lp.EscapeExpression != null ? " ESCAPE " + Expr(lp.EscapeExpression, sc, out _) : "";
                    return "(" + Expr(lp.FirstExpression, sc, out _) + (lp.NotDefined ? " NOT LIKE " : " LIKE ") + Expr(lp.SecondExpression, sc, out _) + esc + ")";
                }
                case BooleanTernaryExpression te:
                {
                    string x = Expr(te.FirstExpression, sc, out var xt), lo = Expr(te.SecondExpression, sc, out var lt), hi = Expr(te.ThirdExpression, sc, out var ht);
                    string x2 = x;
                    Align(ref x, xt, ref lo, lt, out bool text);
                    Align(ref x2, xt, ref hi, ht, out _);
                    return "(" + x + (text ? " COLLATE TSQL" : "") + (te.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT" : "") + " BETWEEN " + lo + " AND " + hi + ")";
                }
                case ExistsPredicate ep:
                    return "EXISTS (" + Query(ep.Subquery.QueryExpression, sc, null).Sql + ")";
            }
            throw TsqlException.NotSupported(b.GetType().Name);
        }
    }
}
