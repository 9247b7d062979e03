// Stand-in for SQL Server: the contract between the TDS front end (Tds*.cs) and the
// T-SQL engine (Engine/*.cs) that keeps each database in a SQLite file.
using System;
using System.Collections.Generic;

namespace SqlServerStandIn
{
    /// <summary>The SQL Server types this stand-in sends and receives.</summary>
    public enum SqlType { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, Real, NVarChar, VarChar, VarBinary, DateTime, Date, UniqueIdentifier, Money }

    /// <summary>One column of a result set or table. MaxLength -1 means (max).</summary>
    public sealed class ColumnInfo
    {
        public string Name = "";
        public SqlType Type = SqlType.NVarChar;
        public byte Precision = 18;
        public byte Scale;
        public int MaxLength = -1;
        public bool Nullable = true;
        public bool Identity;
    }

    /// <summary>One RPC parameter. Value null is SQL NULL; IsDefault means the client sent DEFAULT (no value).
    /// Values are int, long, short, byte, bool, decimal, double, float, string, DateTime, byte[] or Guid.</summary>
    public sealed class ParamValue
    {
        public string Name = "";
        public SqlType Type = SqlType.NVarChar;
        public byte Precision = 18;
        public byte Scale;
        public int MaxLength = -1;
        public object Value;
        public bool IsOutput;
        public bool IsDefault;
    }

    public abstract class BatchItem { }
    /// <summary>A result set; row values follow the column types (null for NULL).</summary>
    public sealed class ResultSetItem : BatchItem { public List<ColumnInfo> Columns = new List<ColumnInfo>(); public List<object[]> Rows = new List<object[]>(); }
    /// <summary>Rows affected by one INSERT, UPDATE or DELETE (sent as DONE with a count).</summary>
    public sealed class RowCountItem : BatchItem { public long Count; }
    public sealed class ReturnStatusItem : BatchItem { public int Status; }
    public sealed class OutputParamItem : BatchItem { public ParamValue Param = new ParamValue(); }
    /// <summary>An error; the engine stops the batch after it.</summary>
    public sealed class ErrorItem : BatchItem { public int Number = 50000; public byte State = 1; public byte Severity = 16; public string Message = ""; public int Line = 1; public string ProcName = ""; }
    /// <summary>USE changed the current database.</summary>
    public sealed class DatabaseChangedItem : BatchItem { public string OldDatabase = ""; public string NewDatabase = ""; }

    public interface ISqlEngine
    {
        /// <summary>True when the database exists (names compare without regard to case). "master" always exists.</summary>
        bool DatabaseExists(string name);
        /// <summary>Opens a session on the database (null or "" means master). Safe to call from several threads.</summary>
        ISqlSession Open(string database);
    }

    /// <summary>One client connection. Used by one thread at a time; sessions run in parallel.</summary>
    public interface ISqlSession : IDisposable
    {
        string Database { get; }
        /// <summary>Runs a SQL batch (one or more statements).</summary>
        List<BatchItem> ExecuteBatch(string sql);
        /// <summary>Runs an RPC: "sp_executesql" (parameters: statement, declarations, then the values) or a procedure by name ("p_x", "dbo.p_x", "[dbo].[p_x]").</summary>
        List<BatchItem> ExecuteRpc(string procName, IList<ParamValue> parameters);
        void BeginTransaction();
        void Commit();
        void Rollback();
        int TranCount { get; }
        /// <summary>Columns of a table in their declared order (for the bulk load).</summary>
        List<ColumnInfo> GetTableColumns(string table);
        /// <summary>Inserts rows of the bulk load; columnNames name the columns the client sends, in order. Identity columns always get new values; the KEEP_IDENTITY hint is not honoured.</summary>
        void BulkInsert(string table, IList<string> columnNames, IEnumerable<object[]> rows);
    }
}
