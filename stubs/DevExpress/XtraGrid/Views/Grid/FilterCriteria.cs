// Stand-in for DevExpress: the part of the filter criteria language the code sets
// ("[Field] = 'text'", comparisons, Is [Not] Null, And/Or/Not, parentheses).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraGrid.Views.Grid
{
    internal class FilterCriteria
    {
        readonly string text;
        int pos;
        readonly Func<object, string, object> cellValue;

        FilterCriteria(string text, Func<object, string, object> cellValue) { this.text = text; this.cellValue = cellValue; }

        /// <summary>A predicate over rows for the criteria text; cellValue(row, field) reads a cell.</summary>
        internal static Func<object, bool> Parse(string text, Func<object, string, object> cellValue)
        {
            var p = new FilterCriteria(text, cellValue);
            var f = p.Or();
            p.Skip();
            // Text this subset cannot read fails with a FormatException here, while the DevExpress
            // criteria parser throws its own CriteriaParserException.
            if (p.pos < p.text.Length) throw new FormatException("Filtre anlaşılamadı: " + text);
            return f;
        }

        void Skip() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }

        bool Word(string w)
        {
            Skip();
            if (string.Compare(text, pos, w, 0, w.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = pos + w.Length;
            if (char.IsLetter(w[0]) && end < text.Length && char.IsLetterOrDigit(text[end])) return false;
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
            if (Word("(")) { var inner = Or(); if (!Word(")")) throw new FormatException(text); return inner; }
            if (!Word("[")) throw new FormatException(text);
            int end = text.IndexOf(']', pos);
            string field = text.Substring(pos, end - pos);
            pos = end + 1;
            if (Word("Is"))
            {
                bool not = Word("Not");
                if (!Word("Null")) throw new FormatException(text);
                return row => IsNull(cellValue(row, field)) != not;
            }
            string op = null;
            // Only these comparison operators are understood; the DevExpress criteria language
            // also has Between, In, Like and function calls, which make parsing fail here.
            foreach (var o in new[] { "<>", "!=", ">=", "<=", "==", "=", ">", "<" }) if (Word(o)) { op = o; break; }
            if (op == null) throw new FormatException(text);
            object lit = Literal();
            return row => Compare(cellValue(row, field), lit, op);
        }

        object Literal()
        {
            Skip();
            if (pos < text.Length && text[pos] == '\'')
            {
                var sb = new System.Text.StringBuilder();
                pos++;
                while (pos < text.Length)
                {
                    if (text[pos] == '\'') { if (pos + 1 < text.Length && text[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; } pos++; break; }
                    sb.Append(text[pos++]);
                }
                return sb.ToString();
            }
            if (pos < text.Length && text[pos] == '#')
            {
                int end = text.IndexOf('#', pos + 1);
                string d = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return DateTime.Parse(d, CultureInfo.InvariantCulture);
            }
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '.' || text[pos] == '-')) pos++;
            string t = text.Substring(start, pos - start);
            if (t.Equals("True", StringComparison.OrdinalIgnoreCase)) return true;
            if (t.Equals("False", StringComparison.OrdinalIgnoreCase)) return false;
            if (t.Equals("Null", StringComparison.OrdinalIgnoreCase)) return null;
            // Every numeric literal becomes a decimal here, while DevExpress reads 1 as an int,
            // 1.5 as a double and only 1.5m as a decimal.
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
