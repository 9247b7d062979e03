// Stands in for SQL Server: one client connection. Runs batches, RPCs and procedures statement by
// statement: control flow and variables here, queries translated to SQLite.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    sealed class SqlSession : ISqlSession
    {
        readonly SqlEngine engine;
        SqliteConnection conn;
        string db, text = "", proc = "";
        int tranCount, line = 1;
        long rowCount;
        bool nocount, fmtOnly;
        object identity;

        /// <summary>The variables and SCOPE_IDENTITY of a batch or a procedure call.</summary>
        sealed class Frame
        {
            public readonly Dictionary<string, (TType Type, object Value)> Vars = new Dictionary<string, (TType, object)>(StringComparer.OrdinalIgnoreCase);
            public object ScopeIdentity;
            public int? Return;
        }

        public SqlSession(SqlEngine engine, string database)
        {
            this.engine = engine;
            db = DbName(database);
            conn = engine.Connect(db);
        }

        string DbName(string name) => System.IO.Path.GetFileNameWithoutExtension(engine.FileOf(name)
            ?? throw new TsqlException(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly."));

        public string Database => db;
        public int TranCount => tranCount;

        Catalog Cat() => engine.CatalogOf(db, conn);

        // ---------------------------------------------------------------- entry points

        public List<BatchItem> ExecuteBatch(string sql) => Run(o => RunText(sql, new Frame(), o));

        public List<BatchItem> ExecuteRpc(string procName, IList<ParamValue> parameters) => Run(o =>
        {
            // Only the last part of the name is kept, so schema and database prefixes are ignored,
            // unlike SQL Server, which resolves them.
            string name = procName.Split('.').Last().Trim('[', ']', '"');
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var f = new Frame();
                // The second parameter, the declaration string, is skipped and never read. Each
                // variable's type comes from the ParamValue instead, unlike SQL Server, which
                // declares the variables from that string and checks the values against it.
                foreach (var p in parameters.Skip(2))
                {
                    var t = TType.FromParam(p);
                    f.Vars[p.Name.StartsWith("@") ? p.Name : "@" + p.Name] = (t, Conv.To(p.Value, t));
                }
                RunText(parameters.Count > 0 ? Conv.ToText(parameters[0].Value) : "", f, o);
                foreach (var p in parameters.Skip(2).Where(p => p.IsOutput))
                    o.Add(new OutputParamItem { Param = Out(p, f.Vars[p.Name.StartsWith("@") ? p.Name : "@" + p.Name].Value) });
                return;
            }
            var call = CallProc(name, parameters, o);
            foreach (var p in parameters.Where(p => p.IsOutput))
                o.Add(new OutputParamItem { Param = Out(p, call.Vars.TryGetValue(p.Name, out var v) ? v.Value : null) });
            o.Add(new ReturnStatusItem { Status = call.Return ?? 0 });
        });

        static ParamValue Out(ParamValue p, object value) => new ParamValue
        {
            Name = p.Name, Type = p.Type, Precision = p.Precision, Scale = p.Scale, MaxLength = p.MaxLength, IsOutput = true, Value = value
        };

        List<BatchItem> Run(Action<List<BatchItem>> body)
        {
            var o = new List<BatchItem>();
            string savedText = text;
            // Any error ends the whole call and skips the rest of the batch. In SQL Server, many
            // errors, such as 2627, end only the statement, and the batch goes on.
            try { body(o); }
            catch (TsqlException e) { o.Add(Error(e.Number, e.Message, e.Line)); }
            catch (SqliteException e) { o.Add(Map(e)); }
            finally { text = savedText; proc = ""; }
            return o;
        }

        ErrorItem Error(int number, string message, int at = 0) => new ErrorItem
        {
            Number = number, Message = message, Line = at > 0 ? at : line, ProcName = proc, Severity = (byte)(number == 1205 ? 13 : 16)
        };

        ErrorItem Map(SqliteException e)
        {
            var fe = Functions.LastError;
            Functions.LastError = null;
            if (fe != null) return Error(fe.Number, fe.Message);
            string m = e.Message;
            int i = m.IndexOf("constraint failed: ", StringComparison.Ordinal);
            if (i >= 0)
            {
                string what = m.Substring(i + 19).Trim('\'', ' ', '.'), table = what.Split('.')[0], col = what.Contains('.') ? what.Split('.')[1].Split(',')[0] : "";
                if (m.Contains("UNIQUE"))
                    return Error(2627, "Violation of PRIMARY KEY constraint 'PK_" + table + "'. Cannot insert duplicate key in object 'dbo." + table + "'.");
                if (m.Contains("NOT NULL"))
                    return Error(515, "Cannot insert the value NULL into column '" + col + "', table '" + db + ".dbo." + table + "'; column does not allow nulls. INSERT fails.");
            }
            if (e.SqliteErrorCode == 5 || e.SqliteErrorCode == 6) return Error(1222, "Lock request time out period exceeded.");
            return Error(50000, "SQLite: " + m);
        }

        void RunText(string sql, Frame f, List<BatchItem> o)
        {
            text = sql;
            var script = Tsql.Parse(sql);
            foreach (var batch in script.Batches)
            {
                foreach (var st in batch.Statements)
                    if (Exec(st, f, o)) break;
                f = new Frame();
            }
        }

        // ---------------------------------------------------------------- statements

        Translator TranslatorFor(Frame f) => new Translator(Cat(), (string name, out object value, out TType type) =>
        {
            value = null; type = null;
            switch (name.ToUpperInvariant())
            {
                case "SCOPE_IDENTITY()": value = f.ScopeIdentity; type = TType.Identity; return true;
                case "@@IDENTITY": value = identity; type = TType.Identity; return true;
                case "@@ROWCOUNT": value = (int)rowCount; type = TType.Int; return true;
                case "@@TRANCOUNT": value = tranCount; type = TType.Int; return true;
                // @@ERROR is always 0 here, unlike SQL Server, where it holds the number of the
                // last error.
                case "@@ERROR": value = 0; type = TType.Int; return true;
                // Every session reports the same @@SPID, whereas SQL Server gives each session its
                // own id.
                case "@@SPID": value = 51; type = TType.Int; return true;
                case "@@VERSION": value = "Microsoft SQL Server stand-in over SQLite"; type = TType.NVarChar; return true;
            }
            if (!f.Vars.TryGetValue(name, out var v)) return false;
            value = v.Value; type = v.Type;
            return true;
        });

        /// <summary>Runs one statement; true when it was RETURN.</summary>
        bool Exec(TSqlStatement st, Frame f, List<BatchItem> o)
        {
            line = st.StartLine;
            switch (st)
            {
                case SelectStatement s:
                {
                    var tr = TranslatorFor(f);
                    var r = tr.Select(s);
                    if (r.Assign != null)
                    {
                        var rows = Rows(r.Sql, tr.Binds);
                        rowCount = rows.Count;
                        if (rows.Count > 0)
                            for (int i = 0; i < r.Assign.Count; i++)
                                Assign(f, r.Assign[i], Conv.FromStorage(rows[rows.Count - 1][i], r.Cols[i].Type));
                        return false;
                    }
                    o.Add(Result(r.Cols, fmtOnly ? new List<object[]>() : Rows(r.Sql, tr.Binds)));
                    return false;
                }
                case InsertStatement s:
                {
                    var tr = TranslatorFor(f);
                    string sql = tr.Insert(s, out var table);
                    if (fmtOnly) return false;
                    Count(NonQuery(sql, tr.Binds), o);
                    if (table.Identity != null && rowCount > 0)
                        identity = f.ScopeIdentity = Convert.ToDecimal(Scalar("SELECT last_insert_rowid()", null));
                    return false;
                }
                case UpdateStatement s:
                {
                    var tr = TranslatorFor(f);
                    string sql = tr.Update(s);
                    if (!fmtOnly) Count(NonQuery(sql, tr.Binds), o);
                    return false;
                }
                case DeleteStatement s:
                {
                    var tr = TranslatorFor(f);
                    string sql = tr.Delete(s);
                    if (!fmtOnly) Count(NonQuery(sql, tr.Binds), o);
                    return false;
                }
                case DeclareVariableStatement s:
                    foreach (var d in s.Declarations)
                    {
                        if (f.Vars.ContainsKey(d.VariableName.Value))
                            throw new TsqlException(134, "The variable name '" + d.VariableName.Value + "' has already been declared. Variable names must be unique within a query batch or stored procedure.");
                        var t = TType.From(d.DataType);
                        f.Vars[d.VariableName.Value] = (t, d.Value == null ? null : Eval(d.Value, f, t));
                    }
                    return false;
                case SetVariableStatement s:
                {
                    if (s.CursorDefinition != null || s.Expression == null) throw TsqlException.NotSupported("this SET");
                    string name = s.Variable.Name;
                    if (!f.Vars.TryGetValue(name, out var v)) throw new TsqlException(137, "Must declare the scalar variable \"" + name + "\".");
                    ScalarExpression e = s.Expression;
                    if (s.AssignmentKind != AssignmentKind.Equals)
                        e = new BinaryExpression
                        {
                            FirstExpression = s.Variable, SecondExpression = s.Expression,
                            BinaryExpressionType = s.AssignmentKind switch
                            {
                                AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                                AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
                                _ => throw TsqlException.NotSupported("SET " + s.AssignmentKind)
                            }
                        };
                    f.Vars[name] = (v.Type, Eval(e, f, v.Type));
                    return false;
                }
                case IfStatement s:
                {
                    var tr = TranslatorFor(f);
                    string sql = "SELECT CASE WHEN " + tr.Condition(s.Predicate) + " THEN 1 ELSE 0 END";
                    if (Convert.ToInt64(Scalar(sql, tr.Binds)) == 1) return Exec(s.ThenStatement, f, o);
                    return s.ElseStatement != null && Exec(s.ElseStatement, f, o);
                }
                case BeginEndBlockStatement s:
                    foreach (var x in s.StatementList.Statements)
                        if (Exec(x, f, o)) return true;
                    return false;
                case ReturnStatement s:
                    f.Return = s.Expression == null ? 0 : (int)(Eval(s.Expression, f, TType.Int) ?? 0);
                    return true;
                case PredicateSetStatement s:
                    // Only NOCOUNT and FMTONLY take effect. Other SET options such as ANSI_NULLS
                    // are accepted and do nothing here, though SQL Server applies them.
                    if (s.Options.HasFlag(SetOptions.NoCount)) nocount = s.IsOn;
                    if (s.Options.HasFlag(SetOptions.FmtOnly)) fmtOnly = s.IsOn;
                    return false;
                case SetTransactionIsolationLevelStatement:
                case SetCommandStatement:
                case SetTextSizeStatement:
                case SetIdentityInsertStatement { IsOn: false }:
                // These statements are accepted and ignored. PRINT returns no message, unlike SQL
                // Server, which sends its text as an informational message. SET IDENTITY_INSERT ON
                // is not matched and falls through to the not-supported error.
                case PrintStatement:
                    return false;
                case BeginTransactionStatement: BeginTransaction(); return false;
                case CommitTransactionStatement: Commit(); return false;
                case RollbackTransactionStatement: Rollback(); return false;
                case ExecuteStatement s:
                {
                    var spec = s.ExecuteSpecification;
                    if (!(spec.ExecutableEntity is ExecutableProcedureReference pr) || pr.ProcedureReference.ProcedureReference == null)
                        throw TsqlException.NotSupported("EXEC of a string");
                    var args = new List<ParamValue>();
                    foreach (var p in pr.Parameters)
                    {
                        var pv = new ParamValue { Name = p.Variable?.Name ?? "", IsOutput = p.IsOutput };
                        if (p.ParameterValue is DefaultLiteral) pv.IsDefault = true;
                        else
                        {
                            var tr = TranslatorFor(f);
                            string sql = tr.Scalar(p.ParameterValue, out var t);
                            pv.Value = Conv.FromStorage(Scalar("SELECT " + sql, tr.Binds), t);
                            if (t != null) { pv.Type = t.Type; pv.Precision = t.P; pv.Scale = t.S; pv.MaxLength = t.Len; }
                        }
                        args.Add(pv);
                    }
                    var call = CallProc(pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value, args, o);
                    for (int i = 0; i < args.Count; i++)
                        if (pr.Parameters[i].IsOutput && pr.Parameters[i].ParameterValue is VariableReference vr && call.Vars.TryGetValue(args[i].Name, out var ov))
                            Assign(f, vr.Name, ov.Value);
                    if (spec.Variable != null) Assign(f, spec.Variable.Name, call.Return ?? 0);
                    return false;
                }
                case CreateTableStatement s:
                {
                    string name = s.SchemaObjectName.BaseIdentifier.Value;
                    if (Cat().Find(name) != null) throw new TsqlException(2714, "There is already an object named '" + name + "' in the database.");
                    var table = TableDef.From(s);
                    string ddl = TranslatorFor(f).CreateTable(s, table);
                    Store(name, "U", Text(st), false, ddl);
                    return false;
                }
                case ViewStatementBody s:
                {
                    var obj = new DbObject { Name = s.SchemaObjectName.BaseIdentifier.Value, Type = "V", Text = Text(st) };
                    new Translator(Cat(), null).ObjectColumns(obj);
                    Store(obj.Name, "V", obj.Text, !(s is CreateViewStatement), null);
                    return false;
                }
                case FunctionStatementBody s:
                    // Scalar and multi-statement table-valued functions are refused, though SQL
                    // Server accepts them.
                    if (!(s.ReturnType is SelectFunctionReturnType)) throw TsqlException.NotSupported("functions other than inline table-valued ones");
                    Store(s.Name.BaseIdentifier.Value, "IF", Text(st), !(s is CreateFunctionStatement), null);
                    return false;
                case ProcedureStatementBody s:
                    Store(s.ProcedureReference.Name.BaseIdentifier.Value, "P", Text(st), !(s is CreateProcedureStatement), null);
                    return false;
                case DropObjectsStatement s:
                    foreach (var n in s.Objects)
                    {
                        // The object's type is not checked against the DROP form, so DROP VIEW on
                        // a table drops the table. SQL Server refuses this with error 3705.
                        var obj = Cat().Find(n.BaseIdentifier.Value);
                        if (obj == null)
                        {
                            if (s.IsIfExists) continue;
                            throw new TsqlException(3701, "Cannot drop the object '" + n.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                        }
                        Transact(() =>
                        {
                            if (obj.Type == "U") NonQuery("DROP TABLE " + Translator.Q(obj.Name), null);
                            NonQuery("DELETE FROM __objects WHERE name = @n", new Dictionary<string, object> { ["@n"] = obj.Name });
                        });
                    }
                    return false;
                case TruncateTableStatement s:
                {
                    var t = TranslatorFor(f).TargetTable(new NamedTableReference { SchemaObject = s.TableName }, out _);
                    Transact(() =>
                    {
                        NonQuery("DELETE FROM " + Translator.Q(t.Name), null);
                        if (t.Identity != null) NonQuery("DELETE FROM sqlite_sequence WHERE name = @n", new Dictionary<string, object> { ["@n"] = t.Name });
                    });
                    return false;
                }
                case UseStatement s:
                {
                    string old = db, name = DbName(s.DatabaseName.Value);
                    var c = engine.Connect(name);
                    conn.Dispose();
                    conn = c; db = name;
                    o.Add(new DatabaseChangedItem { OldDatabase = old, NewDatabase = db });
                    return false;
                }
                case CreateDatabaseStatement s:
                    engine.CreateDatabase(s.DatabaseName.Value);
                    return false;
            }
            throw TsqlException.NotSupported("the statement " + st.GetType().Name.Replace("Statement", ""));
        }

        string Text(TSqlFragment st) => text.Substring(st.StartOffset, st.FragmentLength);

        void Count(int n, List<BatchItem> o)
        {
            rowCount = n;
            if (!nocount) o.Add(new RowCountItem { Count = n });
        }

        void Assign(Frame f, string name, object value)
        {
            if (!f.Vars.TryGetValue(name, out var v)) throw new TsqlException(137, "Must declare the scalar variable \"" + name + "\".");
            f.Vars[name] = (v.Type, Conv.To(value, v.Type));
        }

        object Eval(ScalarExpression e, Frame f, TType target)
        {
            var tr = TranslatorFor(f);
            string sql = tr.Scalar(e, out var t);
            return Conv.To(Conv.FromStorage(Scalar("SELECT " + sql, tr.Binds), t), target);
        }

        /// <summary>Creates, alters or replaces an object of the catalog (and the SQLite table of a CREATE TABLE).</summary>
        void Store(string name, string type, string tsql, bool replace, string ddl)
        {
            var old = Cat().Find(name);
            if (old != null && !replace) throw new TsqlException(2714, "There is already an object named '" + name + "' in the database.");
            Transact(() =>
            {
                if (old != null) NonQuery("DELETE FROM __objects WHERE name = @n", new Dictionary<string, object> { ["@n"] = name });
                if (ddl != null) NonQuery(ddl, null);
                NonQuery("INSERT INTO __objects (name, type, text) VALUES (@n, @t, @x)", new Dictionary<string, object> { ["@n"] = name, ["@t"] = type, ["@x"] = tsql });
            });
        }

        void Transact(Action a)
        {
            if (tranCount > 0) { a(); return; }
            NonQuery("BEGIN IMMEDIATE", null);
            try { a(); NonQuery("COMMIT", null); }
            catch { NonQuery("ROLLBACK", null); throw; }
        }

        /// <summary>Calls a procedure: binds the parameters by SQL Server's rules and runs its body.</summary>
        Frame CallProc(string name, IList<ParamValue> ps, List<BatchItem> o)
        {
            bool savedNocount = nocount;
            var obj = Cat().Find(name);
            if (obj == null || obj.Type != "P") throw new TsqlException(2812, "Could not find stored procedure '" + name + "'.");
            var p = (ProcedureStatementBody)obj.Parsed;
            var f = new Frame();
            string savedProc = proc, savedText = text;
            proc = obj.Name;
            line = 1;
            var given = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            int pos = 0;
            foreach (var pv in ps)
            {
                ProcedureParameter decl;
                if (string.IsNullOrEmpty(pv.Name))
                    decl = pos < p.Parameters.Count ? p.Parameters[pos++] : throw new TsqlException(8144, "Procedure or function " + obj.Name + " has too many arguments specified.");
                else
                {
                    string pn = pv.Name.StartsWith("@") ? pv.Name : "@" + pv.Name;
                    decl = p.Parameters.FirstOrDefault(x => x.VariableName.Value.Equals(pn, StringComparison.OrdinalIgnoreCase))
                        ?? throw new TsqlException(8145, pn + " is not a parameter for procedure " + obj.Name + ".");
                }
                if (!given.Add(decl.VariableName.Value))
                    throw new TsqlException(8143, "Parameter '" + decl.VariableName.Value + "' was supplied multiple times.");
                var t = TType.From(decl.DataType);
                f.Vars[decl.VariableName.Value] = (t, pv.IsDefault ? Default(obj.Name, decl, f, t) : Conv.To(pv.Value, t));
            }
            foreach (var decl in p.Parameters.Where(d => !given.Contains(d.VariableName.Value)))
            {
                var t = TType.From(decl.DataType);
                f.Vars[decl.VariableName.Value] = (t, Default(obj.Name, decl, f, t));
            }
            try
            {
                foreach (var st in p.StatementList.Statements)
                    if (Exec(st, f, o)) break;
            }
            finally { nocount = savedNocount; }
            proc = savedProc; text = savedText;
            return f;
        }

        object Default(string procName, ProcedureParameter decl, Frame f, TType t)
        {
            if (decl.Value == null)
                throw new TsqlException(201, "Procedure or function '" + procName + "' expects parameter '" + decl.VariableName.Value + "', which was not supplied.");
            return Eval(decl.Value, f, t);
        }

        // ---------------------------------------------------------------- SQLite

        SqliteCommand Cmd(string sql, Dictionary<string, object> binds)
        {
            Functions.LastError = null;
            var c = conn.CreateCommand();
            c.CommandText = sql;
            c.CommandTimeout = 600;
            if (binds != null) foreach (var kv in binds) c.Parameters.AddWithValue(kv.Key, kv.Value ?? DBNull.Value);
            return c;
        }

        int NonQuery(string sql, Dictionary<string, object> binds)
        {
            using var c = Cmd(sql, binds);
            return c.ExecuteNonQuery();
        }

        object Scalar(string sql, Dictionary<string, object> binds)
        {
            using var c = Cmd(sql, binds);
            var v = c.ExecuteScalar();
            return v is DBNull ? null : v;
        }

        List<object[]> Rows(string sql, Dictionary<string, object> binds)
        {
            using var c = Cmd(sql, binds);
            using var r = c.ExecuteReader();
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                r.GetValues(row);
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>A result set typed by the columns' SQL Server types (or, when unknown, by the values).</summary>
        ResultSetItem Result(List<Col> cols, List<object[]> raw)
        {
            rowCount = raw.Count;
            var rs = new ResultSetItem();
            var types = new TType[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                var t = cols[i].Type;
                if (t == null)
                {
                    var vals = raw.Select(r => r[i]).Where(v => !(v is DBNull)).ToList();
                    t = vals.Count == 0 ? TType.Int : vals[0] is long ? (vals.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue) ? TType.Int : TType.BigInt)
                        : vals[0] is double ? TType.Float : vals[0] is byte[] ? new TType(SqlType.VarBinary) : TType.NVarChar;
                }
                types[i] = t;
                rs.Columns.Add(t.ToColumn(cols[i].Name));
            }
            foreach (var r in raw)
            {
                var row = new object[cols.Count];
                for (int i = 0; i < cols.Count; i++) row[i] = Conv.FromStorage(r[i], types[i]);
                rs.Rows.Add(row);
            }
            return rs;
        }

        // ---------------------------------------------------------------- transactions, bulk load

        public void BeginTransaction()
        {
            // BEGIN IMMEDIATE takes SQLite's write lock on the whole database file until commit or
            // rollback, unlike SQL Server, where a transaction locks only what it touches.
            if (tranCount == 0) NonQuery("BEGIN IMMEDIATE", null);
            tranCount++;
        }

        public void Commit()
        {
            if (tranCount == 0) throw new TsqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--tranCount == 0) NonQuery("COMMIT", null);
        }

        public void Rollback()
        {
            if (tranCount == 0) throw new TsqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0;
            NonQuery("ROLLBACK", null);
        }

        static string BareName(string table) => table.Split('.').Last().Trim('[', ']', '"');

        TableDef Table(string table)
        {
            var o = Cat().Find(BareName(table));
            if (o == null || o.Type != "U") throw new TsqlException(208, "Invalid object name '" + table + "'.");
            return o.Table;
        }

        public List<ColumnInfo> GetTableColumns(string table) => Table(table).Cols.Select(c =>
        {
            var ci = c.Type.ToColumn(c.Name);
            ci.Nullable = c.Nullable;
            ci.Identity = c.Identity;
            return ci;
        }).ToList();

        /// <summary>The rows of SqlBulkCopy: identity columns always get new values, even under KeepIdentity.</summary>
        public void BulkInsert(string table, IList<string> columnNames, IEnumerable<object[]> rows)
        {
            var t = Table(table);
            var cols = columnNames.Select(n => t.Col(BareName(n))).ToList();
            var keep = Enumerable.Range(0, cols.Count).Where(i => !cols[i].Identity).ToList();
            string sql = "INSERT INTO " + Translator.Q(t.Name) + " (" + string.Join(", ", keep.Select(i => Translator.Q(cols[i].Name))) + ") VALUES ("
                + string.Join(", ", keep.Select(i => "@b" + i)) + ")";
            try
            {
                Transact(() =>
                {
                    foreach (var row in rows)
                    {
                        var binds = new Dictionary<string, object>();
                        foreach (int i in keep)
                        {
                            var v = row[i] is string str ? str : Conv.To(row[i], cols[i].Type);
                            int len = v is string s ? s.Length : v is byte[] b ? b.Length : 0;
                            if (cols[i].Type.Len > 0 && len > cols[i].Type.Len)
                                throw new TsqlException(4815, "Received an invalid column length from the bcp client for colid " + (t.Cols.IndexOf(cols[i]) + 1) + ".");
                            binds["@b" + i] = Conv.ToStorage(Conv.To(v, cols[i].Type));
                        }
                        NonQuery(sql, binds);
                    }
                });
            }
            catch (SqliteException e)
            {
                var err = Map(e);
                throw new TsqlException(err.Number, err.Message);
            }
        }

        public void Dispose()
        {
            if (tranCount > 0) try { NonQuery("ROLLBACK", null); } catch (SqliteException) { }
            tranCount = 0;
            conn.Dispose();
        }
    }
}
