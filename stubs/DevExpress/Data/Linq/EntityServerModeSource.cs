// Stand-in for DevExpress: DevExpress.Data.Linq.EntityServerModeSource, a list source over an IQueryable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Data.Linq
{
    public delegate void LinqServerModeExceptionThrownEventHandler(object sender, LinqServerModeExceptionThrownEventArgs e);

    public class LinqServerModeExceptionThrownEventArgs : EventArgs
    {
        public LinqServerModeExceptionThrownEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    /// <summary>
    /// Holds the query a grid shows. The stand-in runs it completely when the grid reads it and
    /// sorts the elements by DefaultSorting ("Field [ASC|DESC];...").
    /// </summary>
    public class EntityServerModeSource : Component
    {
        public IQueryable QueryableSource { get; set; }
        public string KeyExpression { get; set; }
        public string DefaultSorting { get; set; }
        public event LinqServerModeExceptionThrownEventHandler ExceptionThrown;

        /// <summary>The element type whose public properties become the grid's columns.</summary>
        internal Type ElementType => QueryableSource?.ElementType;

        /// <summary>Runs the query and returns its elements in DefaultSorting order.</summary>
        internal List<object> Load()
        {
            var list = new List<object>();
            if (QueryableSource == null) return list;
            try
            {
                foreach (object o in (IEnumerable)QueryableSource) list.Add(o);
            }
            catch (Exception ex)
            {
                if (ExceptionThrown == null) throw;
                ExceptionThrown(this, new LinqServerModeExceptionThrownEventArgs(ex));
                return new List<object>();
            }
            if (string.IsNullOrWhiteSpace(DefaultSorting)) return list;
            IOrderedEnumerable<object> sorted = null;
            foreach (string part in DefaultSorting.Split(';'))
            {
                string[] w = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0) continue;
                var prop = ElementType.GetProperty(w[0]);
                if (prop == null) continue;
                bool desc = w.Length > 1 && w[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                Func<object, object> key = o => prop.GetValue(o);
                if (sorted == null)
                    sorted = desc ? list.OrderByDescending(key, Comparer<object>.Default) : list.OrderBy(key, Comparer<object>.Default);
                else
                    sorted = desc ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default);
            }
            return sorted == null ? list : sorted.ToList();
        }
    }
}
