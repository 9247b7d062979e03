// Stands in for SQL Server: the SQL Server data types of the T-SQL engine and the implicit
// conversions SQL Server makes between them, over values kept in SQLite.
using System;
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>An error SQL Server would raise: its number and message.</summary>
    public sealed class TsqlException : Exception
    {
        public readonly int Number;
        public int Line;
        public TsqlException(int number, string message, int line = 0) : base(message) { Number = number; Line = line; }
        public static TsqlException NotSupported(string what) => new TsqlException(50000, "The SQL Server stand-in does not support " + what + ".");
    }

    /// <summary>A SQL Server type with its precision, scale and length (-1 = max).</summary>
    public sealed class TType
    {
        public SqlType Type;
        public byte P, S;
        public int Len = -1;

        public TType(SqlType type, byte p = 0, byte s = 0, int len = -1)
        {
            Type = type; P = p; S = s; Len = len;
            if (type == SqlType.Money && p == 0) { P = 19; S = 4; }
            if (type == SqlType.Decimal && p == 0) P = 18;
        }

        public static readonly TType Int = new TType(SqlType.Int), BigInt = new TType(SqlType.BigInt), Bit = new TType(SqlType.Bit),
            Float = new TType(SqlType.Float), NVarChar = new TType(SqlType.NVarChar), DateTime = new TType(SqlType.DateTime),
            Guid = new TType(SqlType.UniqueIdentifier), Identity = new TType(SqlType.Decimal, 38, 0);

        public bool IsString => Type == SqlType.NVarChar || Type == SqlType.VarChar;
        public bool IsInteger => Type == SqlType.Int || Type == SqlType.BigInt || Type == SqlType.SmallInt || Type == SqlType.TinyInt;
        public bool IsExact => Type == SqlType.Decimal || Type == SqlType.Money;
        public bool IsApprox => Type == SqlType.Float || Type == SqlType.Real;
        public bool IsNumeric => IsInteger || IsExact || IsApprox || Type == SqlType.Bit;
        public bool IsDate => Type == SqlType.DateTime || Type == SqlType.Date;

        /// <summary>SQL Server's data type precedence (higher wins in an expression).</summary>
        public int Precedence => Type switch
        {
            SqlType.DateTime => 20, SqlType.Date => 19, SqlType.Float => 18, SqlType.Real => 17, SqlType.Decimal => 16,
            SqlType.Money => 15, SqlType.BigInt => 14, SqlType.Int => 13, SqlType.SmallInt => 12, SqlType.TinyInt => 11,
            SqlType.Bit => 10, SqlType.UniqueIdentifier => 9, SqlType.NVarChar => 8, SqlType.VarChar => 7, _ => 1
        };

        /// <summary>The SQLite column type that gives the storage this type needs.</summary>
        public string SqliteType => IsInteger || Type == SqlType.Bit ? "INTEGER" : IsExact || IsApprox ? "REAL" : Type == SqlType.VarBinary ? "BLOB" : "TEXT";

        /// <summary>The precision and scale of a number as a decimal (ints as decimal(10,0) and so on).</summary>
        public (int p, int s) AsDecimal() => Type switch
        {
            SqlType.BigInt => (19, 0), SqlType.Int => (10, 0), SqlType.SmallInt => (5, 0), SqlType.TinyInt => (3, 0), SqlType.Bit => (1, 0),
            _ => (P, S)
        };

        public ColumnInfo ToColumn(string name) => new ColumnInfo
        {
            Name = name ?? "", Type = Type,
            Precision = Type == SqlType.Decimal ? P : Type == SqlType.Money ? (byte)19 : (byte)0,
            Scale = IsExact ? S : (byte)0,
            MaxLength = Type == SqlType.NVarChar || Type == SqlType.VarChar || Type == SqlType.VarBinary ? Len : 0,
        };

        public static TType FromParam(ParamValue p) => new TType(p.Type, p.Precision, p.Scale, p.MaxLength);

        /// <summary>Reads a type written in T-SQL (int, decimal(18,4), nvarchar(max), ...).</summary>
        public static TType From(DataTypeReference d)
        {
            if (d is SqlDataTypeReference sd)
            {
                int Arg(int i, int def) => sd.Parameters.Count > i ? (sd.Parameters[i] is MaxLiteral ? -1 : int.Parse(sd.Parameters[i].Value)) : def;
                switch (sd.SqlDataTypeOption)
                {
                    case SqlDataTypeOption.Int: return new TType(SqlType.Int);
                    case SqlDataTypeOption.BigInt: return new TType(SqlType.BigInt);
                    case SqlDataTypeOption.SmallInt: return new TType(SqlType.SmallInt);
                    case SqlDataTypeOption.TinyInt: return new TType(SqlType.TinyInt);
                    case SqlDataTypeOption.Bit: return new TType(SqlType.Bit);
                    case SqlDataTypeOption.Decimal:
                    // The decimal and numeric precision and scale are passed through as written,
                    // with no check that they fall in SQL Server's range of 1 to 38 or that the
                    // scale is no larger than the precision; SQL Server rejects such declarations.
                    case SqlDataTypeOption.Numeric: return new TType(SqlType.Decimal, (byte)Arg(0, 18), (byte)Arg(1, 0));
                    case SqlDataTypeOption.Money:
                    case SqlDataTypeOption.SmallMoney: return new TType(SqlType.Money);
                    case SqlDataTypeOption.Float: return new TType(SqlType.Float);
                    case SqlDataTypeOption.Real: return new TType(SqlType.Real);
                    case SqlDataTypeOption.NVarChar:
                    case SqlDataTypeOption.NChar:
                    // In this stub, nchar(n) and char(n) become variable-length types, so values
                    // are never padded with spaces; SQL Server pads fixed-length strings to their
                    // declared length.
                    case SqlDataTypeOption.NText: return new TType(SqlType.NVarChar, len: Arg(0, sd.SqlDataTypeOption == SqlDataTypeOption.NText ? -1 : 1));
                    case SqlDataTypeOption.VarChar:
                    case SqlDataTypeOption.Char:
                    case SqlDataTypeOption.Text: return new TType(SqlType.VarChar, len: Arg(0, sd.SqlDataTypeOption == SqlDataTypeOption.Text ? -1 : 1));
                    case SqlDataTypeOption.DateTime:
                    case SqlDataTypeOption.DateTime2:
                    case SqlDataTypeOption.SmallDateTime:
                    // In this stub, datetime2, smalldatetime and time all collapse into datetime.
                    // SQL Server keeps them as distinct types with their own ranges and precision,
                    // and time holds no date part.
                    case SqlDataTypeOption.Time: return new TType(SqlType.DateTime);
                    case SqlDataTypeOption.Date: return new TType(SqlType.Date);
                    case SqlDataTypeOption.UniqueIdentifier: return new TType(SqlType.UniqueIdentifier);
                    case SqlDataTypeOption.VarBinary:
                    case SqlDataTypeOption.Binary:
                    case SqlDataTypeOption.Image: return new TType(SqlType.VarBinary, len: Arg(0, -1));
                }
                throw TsqlException.NotSupported("the type " + sd.SqlDataTypeOption);
            }
            var name = d.Name.BaseIdentifier.Value;
            if (name.Equals("sysname", StringComparison.OrdinalIgnoreCase)) return new TType(SqlType.NVarChar, len: 128);
            throw new TsqlException(2715, "Column, parameter, or variable: cannot find data type " + name + ".");
        }

        /// <summary>The type of a binary arithmetic result, by SQL Server's rules for precision and scale.</summary>
        public static TType Arith(BinaryExpressionType op, TType a, TType b)
        {
            if (a == null) return b;
            if (b == null) return a;
            if (a.IsString && !b.IsString) return b;
            if (b.IsString && !a.IsString) return a;
            // The concatenated length is capped at 4000 for varchar as well as nvarchar; SQL
            // Server caps varchar at 8000.
            if (a.IsString) return new TType(a.Type == SqlType.NVarChar || b.Type == SqlType.NVarChar ? SqlType.NVarChar : SqlType.VarChar,
                len: a.Len < 0 || b.Len < 0 ? -1 : Math.Min(a.Len + b.Len, 4000));
            if (a.IsDate) return a;
            if (b.IsDate) return b;
            // Any float or real operand gives float here, so real with real also gives float. In
            // SQL Server, real with real stays real.
            if (a.IsApprox || b.IsApprox) return Float;
            if (a.Type == SqlType.Money && b.Type == SqlType.Money) return a;
            if (a.IsExact || b.IsExact)
            {
                var (p1, s1) = a.AsDecimal(); var (p2, s2) = b.AsDecimal();
                int p, s;
                switch (op)
                {
                    case BinaryExpressionType.Multiply: p = p1 + p2 + 1; s = s1 + s2; break;
                    case BinaryExpressionType.Divide: s = Math.Max(6, s1 + p2 + 1); p = p1 - s1 + s2 + s; break;
                    default: s = Math.Max(s1, s2); p = Math.Max(p1 - s1, p2 - s2) + s + 1; break;
                }
                if (p > 38) { s = Math.Max(Math.Min(s, 6), s - (p - 38)); p = 38; }
                return new TType(SqlType.Decimal, (byte)p, (byte)Math.Min(s, 38));
            }
            var hi = a.Precedence >= b.Precedence ? a : b;
            return hi.Type == SqlType.Bit ? Int : hi;
        }

        /// <summary>The type of CASE, COALESCE and UNION results: the one of highest precedence.</summary>
        public static TType Common(TType a, TType b)
        {
            if (a == null) return b;
            if (b == null) return a;
            if (a.IsString && b.IsString)
                return new TType(a.Type == SqlType.NVarChar || b.Type == SqlType.NVarChar ? SqlType.NVarChar : SqlType.VarChar,
                    len: a.Len < 0 || b.Len < 0 ? -1 : Math.Max(a.Len, b.Len));
            // This stub takes the larger precision and the larger scale independently. SQL Server
            // instead keeps room for both integer parts: decimal(5,0) with decimal(5,4) gives
            // decimal(9,4) there, but decimal(5,4) here.
            if (a.IsExact && b.IsExact) return new TType(SqlType.Decimal, Math.Max(a.P, b.P), Math.Max(a.S, b.S));
            return a.Precedence >= b.Precedence ? a : b;
        }
    }

    /// <summary>SQL Server's conversions between the values of the types, and their storage in SQLite.</summary>
    public static class Conv
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

        /// <summary>Converts a value to a type as SQL Server does when it assigns or compares it.</summary>
        public static object To(object v, TType t)
        {
            if (v == null || v is DBNull) return null;
            if (t == null) return v;
            if (v is char c) v = c.ToString();
            switch (t.Type)
            {
                case SqlType.Int: return (int)ToLong(v, t, int.MinValue, int.MaxValue);
                case SqlType.BigInt: return ToLong(v, t, long.MinValue, long.MaxValue);
                case SqlType.SmallInt: return (short)ToLong(v, t, short.MinValue, short.MaxValue);
                case SqlType.TinyInt: return (byte)ToLong(v, t, 0, 255);
                case SqlType.Bit:
                    if (v is string bs)
                    {
                        bs = bs.Trim();
                        if (bs.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                        if (bs.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
                        if (decimal.TryParse(bs, NumberStyles.Float, Inv, out var bd)) return bd != 0;
                        throw Failed(v, "bit");
                    }
                    return ToDecimal(v) != 0;
                case SqlType.Decimal:
                // The value is rounded to the scale, but no precision check follows. SQL Server
                // raises arithmetic overflow error 8115 for 12345 cast to decimal(3,0); this stub
                // returns 12345.
                case SqlType.Money: return Math.Round(ToDecimal(v), t.S, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, t.S);
                case SqlType.Float:
                case SqlType.Real:
                    if (v is string fs) return double.TryParse(fs.Trim(), NumberStyles.Float, Inv, out var fd) ? fd : throw new TsqlException(8114, "Error converting data type nvarchar to float.");
                    return Convert.ToDouble(v is bool fb ? (fb ? 1 : 0) : v, Inv);
                case SqlType.NVarChar:
                case SqlType.VarChar:
                    string s = v is byte[] bytes ? (t.Type == SqlType.VarChar ? System.Text.Encoding.UTF8 : System.Text.Encoding.Unicode).GetString(bytes) : ToText(v);
                    // Over-long text is always cut off silently here. SQL Server does this for
                    // CAST and variable assignment, but raises a truncation error when the value
                    // is inserted into a column.
                    return t.Len > 0 && s.Length > t.Len ? s.Substring(0, t.Len) : s;
                case SqlType.DateTime:
                case SqlType.Date:
                    // Only DateTime and string values convert here; a number throws error 529. SQL
                    // Server allows CAST of an int to datetime, counting days from 1900-01-01, so
                    // CAST(0 AS datetime) is 1900-01-01.
                    var d = v is DateTime dt ? dt : v is string ds ? ParseDate(ds) : throw new TsqlException(529, "Explicit conversion from data type " + v.GetType().Name + " to datetime is not allowed.");
                    return t.Type == SqlType.Date ? d.Date : d;
                case SqlType.UniqueIdentifier:
                    if (v is Guid) return v;
                    if (v is string gs && System.Guid.TryParse(gs, out var g)) return g;
                    if (v is byte[] gb && gb.Length == 16) return new Guid(gb);
                    throw new TsqlException(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                case SqlType.VarBinary:
                    if (v is byte[]) return v;
                    if (v is string vs) return System.Text.Encoding.Unicode.GetBytes(vs);
                    throw new TsqlException(257, "Implicit conversion from data type " + v.GetType().Name + " to varbinary is not allowed.");
            }
            return v;
        }

        static TsqlException Failed(object v, string type) =>
            new TsqlException(245, $"Conversion failed when converting the nvarchar value '{v}' to data type {type}.");

        static long ToLong(object v, TType t, long min, long max)
        {
            long r;
            if (v is string s)
            {
                s = s.Trim();
                if (s == "") r = 0;
                else if (!long.TryParse(s, NumberStyles.AllowLeadingSign, Inv, out r)) throw Failed(v, t.Type.ToString().ToLowerInvariant());
            }
            else if (v is bool b) r = b ? 1 : 0;
            else if (v is double || v is float || v is decimal) r = (long)Math.Truncate(Convert.ToDecimal(v, Inv));
            else r = Convert.ToInt64(v, Inv);
            if (r < min || r > max) throw new TsqlException(8115, "Arithmetic overflow error converting expression to data type " + t.Type.ToString().ToLowerInvariant() + ".");
            return r;
        }

        static decimal ToDecimal(object v)
        {
            if (v is string s)
                return decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) ? d : throw new TsqlException(8114, "Error converting data type nvarchar to numeric.");
            if (v is bool b) return b ? 1 : 0;
            if (v is double dd) return (decimal)dd;
            if (v is DateTime) throw new TsqlException(529, "Explicit conversion from data type datetime to numeric is not allowed.");
            return Convert.ToDecimal(v, Inv);
        }

        /// <summary>A value as text, as CAST(x AS nvarchar) writes it.</summary>
        public static string ToText(object v) => v switch
        {
            string s => s,
            bool b => b ? "1" : "0",
            double d => d.ToString("0.################", Inv),
            float f => ((double)f).ToString("0.#######", Inv),
            IFormattable f when !(v is DateTime) => f.ToString(null, Inv),
            DateTime d => d.ToString("MMM ", Inv) + d.Day.ToString(Inv).PadLeft(2) + d.ToString(" yyyy ", Inv) + d.ToString("h:mmtt", Inv).PadLeft(7),
            Guid g => g.ToString().ToUpperInvariant(),
            byte[] bytes => System.Text.Encoding.Unicode.GetString(bytes),
            _ => v.ToString()
        };

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss",
            "yyyy.MM.dd HH:mm:ss.FFFFFFF", "yyyy.MM.dd HH:mm:ss", "yyyy.MM.dd", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "d.M.yyyy HH:mm:ss.FFFFFFF", "d.M.yyyy HH:mm:ss", "d.M.yyyy H:mm:ss", "d.M.yyyy HH:mm", "d.M.yyyy", "M/d/yyyy HH:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy",
            "yyyy-M-d H:m:s", "yyyy-M-d", "yyyy.M.d H:m:s", "yyyy.M.d",
        };

        /// <summary>Reads a date string: year first (yyyy-MM-dd, yyyy.MM.dd, yyyyMMdd), or dd.MM.yyyy, or MM/dd/yyyy.</summary>
        public static DateTime ParseDate(string s)
        {
            s = s.Trim();
            // The accepted formats are fixed. Dotted dates read day first and slashed dates read
            // month first, whatever SET DATEFORMAT or SET LANGUAGE say. SQL Server interprets
            // these orders according to those settings.
            if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out var d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new TsqlException(241, "Conversion failed when converting date and/or time from character string.");
        }

        /// <summary>The value SQLite keeps for a typed value: integers, doubles, text or blobs.</summary>
        public static object ToStorage(object v) => v switch
        {
            null => DBNull.Value,
            DBNull => DBNull.Value,
            bool b => b ? 1L : 0L,
            int or short or byte or long or sbyte or ushort or uint => Convert.ToInt64(v, Inv),
            decimal m => (double)m,
            float f => (double)f,
            DateTime d => DateText(d),
            Guid g => g.ToString().ToUpperInvariant(),
            char c => c.ToString(),
            _ => v
        };

        /// <summary>A value read from SQLite as the typed value of its SQL Server type.</summary>
        public static object FromStorage(object raw, TType t)
        {
            if (raw == null || raw is DBNull) return null;
            if (t == null) return raw is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : raw;
            if (t.Type == SqlType.NVarChar || t.Type == SqlType.VarChar) return raw is double d ? d.ToString("0.################", Inv) : ToText(raw);
            if (t.Type == SqlType.UniqueIdentifier && raw is string gs) return System.Guid.TryParse(gs, out var g) ? g : raw;
            return To(raw, t);
        }
    }
}
