// Stands in for SQL Server: the SQL Server functions, the case-insensitive collation and LIKE,
// registered on every SQLite connection for the translated SQL.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Functions
    {
        static readonly CompareInfo Cmp = CultureInfo.InvariantCulture.CompareInfo;
        static readonly ConcurrentDictionary<string, TType> codes = new ConcurrentDictionary<string, TType>();
        static readonly ConcurrentDictionary<string, Regex> likes = new ConcurrentDictionary<string, Regex>();

        /// <summary>The error a function raised, rethrown by the session with its SQL Server number.</summary>
        [ThreadStatic] public static TsqlException LastError;

        static bool Null(object o) => o == null || o is DBNull;

        /// <summary>SQL Server's default collation: case-insensitive, trailing spaces ignored.</summary>
        public static int Compare(string a, string b) => Cmp.Compare(a.TrimEnd(' '), b.TrimEnd(' '), CompareOptions.IgnoreCase);

        static TType Code(string code) => codes.GetOrAdd(code, c =>
        {
            if (c == "") return null;
            var parts = c.Split(':');
            var t = new TType(Enum.Parse<SqlType>(parts[0]));
            t.S = byte.Parse(parts[1]);
            return t;
        });

        static object Guard(Func<object> f)
        {
            try { return f(); }
            catch (TsqlException e) { LastError = e; throw; }
        }

        static DateTime Date(object v) => (DateTime)Conv.To(v, TType.DateTime);

        public static void Register(SqliteConnection c)
        {
            c.CreateCollation("TSQL", Compare);
            c.CreateFunction("like", (string p, string v) => Like(p, v, null));
            c.CreateFunction("like", (string p, string v, string e) => Like(p, v, e));
            c.CreateFunction("tsql_to", (object v, string code) => Guard(() => Null(v) ? null : Conv.ToStorage(Conv.To(v, Code(code)))));
            c.CreateFunction("tsql_str", (object v, string code) => Guard(() => Null(v) ? null : Conv.ToText(Conv.FromStorage(v, Code(code)))));
            c.CreateFunction("tsql_dateadd", (string part, object n, object d) => Guard(() =>
            {
                if (Null(n) || Null(d)) return null;
                var x = Date(d);
                int k = (int)Conv.To(n, TType.Int);
                return Conv.DateText(part switch
                {
                    "year" => x.AddYears(k), "quarter" => x.AddMonths(3 * k), "month" => x.AddMonths(k), "week" => x.AddDays(7 * k),
                    "hour" => x.AddHours(k), "minute" => x.AddMinutes(k), "second" => x.AddSeconds(k), "millisecond" => x.AddMilliseconds(k),
                    _ => x.AddDays(k)
                });
            }));
            c.CreateFunction("tsql_datediff", (string part, object a, object b) => Guard(() =>
            {
                if (Null(a) || Null(b)) return null;
                DateTime x = Date(a), y = Date(b);
                long r = part switch
                {
                    "year" => y.Year - x.Year,
                    "quarter" => (y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3,
                    "month" => (y.Year - x.Year) * 12 + y.Month - x.Month,
                    "week" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7),
                    "hour" => (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)).TotalHours,
                    "minute" => (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).TotalMinutes,
                    "second" => (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).TotalSeconds,
                    "millisecond" => (long)(y - x).TotalMilliseconds,
                    _ => (long)(y.Date - x.Date).TotalDays
                };
                return r;
            }));
            c.CreateFunction("tsql_datepart", (string part, object d) => Guard(() =>
            {
                if (Null(d)) return null;
                var x = Date(d);
                // Weekday counts Sunday as 1, and week starts its weeks on Sunday, as under SQL
                // Server's default us_english setting; any SET DATEFIRST is not taken into
                // account.
                return (long)(part switch
                {
                    "year" => x.Year, "quarter" => (x.Month - 1) / 3 + 1, "month" => x.Month, "dayofyear" => x.DayOfYear,
                    "weekday" => (int)x.DayOfWeek + 1, "hour" => x.Hour, "minute" => x.Minute, "second" => x.Second,
                    "millisecond" => x.Millisecond, "week" => (x.DayOfYear + (int)new DateTime(x.Year, 1, 1).DayOfWeek - 1) / 7 + 1,
                    _ => x.Day
                });
            }));
            c.CreateFunction("tsql_len", (string s) => s == null ? null : (object)(long)s.TrimEnd(' ').Length);
            c.CreateFunction("tsql_charindex", (object[] a) =>
            {
                if (a.Take(2).Any(Null)) return null;
                string find = Conv.ToText(a[0]), s = Conv.ToText(a[1]);
                int start = a.Length > 2 && !Null(a[2]) ? Math.Max(1, Convert.ToInt32(a[2])) : 1;
                if (start > s.Length + 1) return (object)0L;
                // An empty search string gives the start position here (1 by default), where SQL
                // Server's CHARINDEX returns 0.
                return (object)(long)(s.IndexOf(find, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
            });
            c.CreateFunction("tsql_right", (string s, object n) => s == null || Null(n) ? null : s.Substring(Math.Max(0, s.Length - Convert.ToInt32(n))));
            c.CreateFunction("tsql_replace", (string s, string a, string b) => s == null || a == null || b == null ? null : a == "" ? s : s.Replace(a, b, StringComparison.OrdinalIgnoreCase));
            c.CreateFunction("tsql_upper", (string s) => s?.ToUpperInvariant());
            c.CreateFunction("tsql_lower", (string s) => s?.ToLowerInvariant());
            c.CreateFunction("tsql_round", (object v, object n, object f) =>
            {
                if (Null(v) || Null(n)) return null;
                // Integer values come back unchanged even for a negative length, whereas SQL
                // Server's ROUND(1234, -2) gives 1200.
                if (v is long l) return (object)l;
                double d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                int k = Convert.ToInt32(n);
                if (!Null(f) && Convert.ToInt32(f) != 0) { double m = Math.Pow(10, k); return Math.Truncate(d * m) / m; }
                return k >= 0 ? (double)Math.Round((decimal)d, Math.Min(k, 28), MidpointRounding.AwayFromZero) : Math.Round(d / Math.Pow(10, -k), MidpointRounding.AwayFromZero) * Math.Pow(10, -k);
            });
            c.CreateFunction("tsql_ceiling", (object v) => Null(v) ? null : v is long ? v : Math.Ceiling(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
            c.CreateFunction("tsql_floor", (object v) => Null(v) ? null : v is long ? v : Math.Floor(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
            c.CreateFunction("tsql_divisor", (object v) => Guard(() => v is long l && l == 0 || v is double d && d == 0
                ? throw new TsqlException(8134, "Divide by zero error encountered.") : v is DBNull ? null : v));
            c.CreateFunction("tsql_fit", (object v, long n, string where) => Guard(() =>
                v is string str && str.Length > n && str.TrimEnd(' ').Length > n || v is byte[] b && b.Length > n
                    ? throw new TsqlException(2628, "String or binary data would be truncated in table 'dbo." + where + "'. Truncated value: '"
                        + (v is string s2 ? s2.Substring(0, (int)n) : "") + "'.")
                    : v is string s3 && s3.Length > n ? s3.Substring(0, (int)n) : v is DBNull ? null : v));
            c.CreateAggregate("tsql_single", (n: 0L, v: (object)null), ((long n, object v) a, object x) => a.n == 0 ? (1L, x)
                : throw (LastError = new TsqlException(512, "Subquery returned more than 1 value. This is not permitted when the subquery follows =, !=, <, <= , >, >= or when the subquery is used as an expression.")),
                a => a.v is DBNull ? null : a.v);
            c.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
            c.CreateFunction("tsql_split", (string s, string sep) => s == null ? "[]" : System.Text.Json.JsonSerializer.Serialize(s.Split(sep ?? ",")));
        }

        static DateTime Trunc(DateTime d, long ticks) => new DateTime(d.Ticks - d.Ticks % ticks);

        /// <summary>T-SQL LIKE: % _ [set] [^set], case-insensitive.</summary>
        static object Like(string pattern, string value, string escape)
        {
            if (pattern == null || value == null) return null;
            var re = likes.GetOrAdd(pattern + "\u0001" + escape, _ =>
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < pattern.Length; i++)
                {
                    char ch = pattern[i];
                    if (escape != null && escape.Length == 1 && ch == escape[0] && i + 1 < pattern.Length) { sb.Append(Regex.Escape(pattern[++i].ToString())); continue; }
                    if (ch == '%') sb.Append(".*");
                    else if (ch == '_') sb.Append('.');
                    else if (ch == '[')
                    {
                        int end = pattern.IndexOf(']', i + 1);
                        if (end < 0) { sb.Append("\\["); continue; }
                        string set = pattern.Substring(i + 1, end - i - 1);
                        bool neg = set.StartsWith("^");
                        if (neg) set = set.Substring(1);
                        sb.Append('[').Append(neg ? "^" : "").Append(set.Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
                        i = end;
                    }
                    else sb.Append(Regex.Escape(ch.ToString()));
                }
                return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            });
            return re.IsMatch(value.TrimEnd(' ')) || re.IsMatch(value) ? 1L : 0L;
        }
    }
}
