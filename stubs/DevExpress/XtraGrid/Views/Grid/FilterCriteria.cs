// Stand-in for DevExpress: the part of the filter criteria language the code sets
// ("[Field] = 'text'", comparisons, Is [Not] Null, And/Or/Not, parentheses).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraGrid.Views.Grid
{
    internal class FilterCriteria
    {
        readonly string s;
        int pos;
        readonly Func<object, string, object> value;

        FilterCriteria(string text, Func<object, string, object> value) { s = text; this.value = value; }

        /// <summary>A predicate over rows for the criteria text; value(row, field) reads a cell.</summary>
        internal static Func<object, bool> Parse(string text, Func<object, string, object> value)
        {
            var p = new FilterCriteria(text, value);
            var f = p.Or();
            p.Skip();
            if (p.pos < p.s.Length) throw new FormatException("Filtre anlaşılamadı: " + text);
            return f;
        }

        void Skip() { while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }

        bool Word(string w)
        {
            Skip();
            if (string.Compare(s, pos, w, 0, w.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = pos + w.Length;
            if (char.IsLetter(w[0]) && end < s.Length && char.IsLetterOrDigit(s[end])) return false;
            pos = end;
            return true;
        }

        Func<object, bool> Or()
        {
            var left = And();
            while (Word("Or") || Word("||")) { var l = left; var r = And(); left = row => l(row) || r(row); }
            return left;
        }

        Func<object, bool> And()
        {
            var left = Unary();
            while (Word("And") || Word("&&")) { var l = left; var r = Unary(); left = row => l(row) && r(row); }
            return left;
        }

        Func<object, bool> Unary()
        {
            if (Word("Not") || Word("!")) { var inner = Unary(); return row => !inner(row); }
            if (Word("(")) { var inner = Or(); if (!Word(")")) throw new FormatException(s); return inner; }
            if (!Word("[")) throw new FormatException(s);
            int end = s.IndexOf(']', pos);
            string field = s.Substring(pos, end - pos);
            pos = end + 1;
            if (Word("Is"))
            {
                bool not = Word("Not");
                if (!Word("Null")) throw new FormatException(s);
                return row => IsNull(value(row, field)) != not;
            }
            string op = null;
            foreach (var o in new[] { "<>", "!=", ">=", "<=", "==", "=", ">", "<" }) if (Word(o)) { op = o; break; }
            if (op == null) throw new FormatException(s);
            object lit = Literal();
            return row => Compare(value(row, field), lit, op);
        }

        object Literal()
        {
            Skip();
            if (pos < s.Length && s[pos] == '\'')
            {
                var sb = new System.Text.StringBuilder();
                pos++;
                while (pos < s.Length)
                {
                    if (s[pos] == '\'') { if (pos + 1 < s.Length && s[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; } pos++; break; }
                    sb.Append(s[pos++]);
                }
                return sb.ToString();
            }
            if (pos < s.Length && s[pos] == '#')
            {
                int end = s.IndexOf('#', pos + 1);
                string d = s.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return DateTime.Parse(d, CultureInfo.InvariantCulture);
            }
            int start = pos;
            while (pos < s.Length && (char.IsLetterOrDigit(s[pos]) || s[pos] == '.' || s[pos] == '-')) pos++;
            string t = s.Substring(start, pos - start);
            if (t.Equals("True", StringComparison.OrdinalIgnoreCase)) return true;
            if (t.Equals("False", StringComparison.OrdinalIgnoreCase)) return false;
            if (t.Equals("Null", StringComparison.OrdinalIgnoreCase)) return null;
            return decimal.Parse(t.TrimEnd('m', 'M'), CultureInfo.InvariantCulture);
        }

        static bool IsNull(object v) => v == null || v is DBNull;

        static bool Compare(object cell, object lit, string op)
        {
            int c;
            if (IsNull(cell) || lit == null) c = IsNull(cell) && lit == null ? 0 : (IsNull(cell) ? -1 : 1);
            else if (lit is string || cell is string)
                c = string.Compare(Convert.ToString(cell, CultureInfo.InvariantCulture), Convert.ToString(lit, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            else
            {
                try { c = Comparer<object>.Default.Compare(Convert.ChangeType(cell, lit.GetType(), CultureInfo.InvariantCulture), lit); }
                catch (Exception) { c = string.Compare(Convert.ToString(cell), Convert.ToString(lit), StringComparison.OrdinalIgnoreCase); }
            }
            switch (op)
            {
                case "<>": case "!=": return c != 0;
                case ">": return c > 0;
                case "<": return c < 0;
                case ">=": return c >= 0;
                case "<=": return c <= 0;
                default: return c == 0;
            }
        }
    }
}
