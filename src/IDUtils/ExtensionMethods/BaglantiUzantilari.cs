using System.Collections.Generic;
using System.Data.SqlClient;

namespace IDUtils.ExtensionMethods
{
    /// <summary>
    /// Query helpers on a connection.
    /// </summary>
    public static class BaglantiUzantilari
    {
        /// <summary>
        /// Runs the query on its own command and returns the first row's columns by name (DBNull
        /// kept); no row gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> Find(this SqlConnection con, string sql)
        {
            Dictionary<string, object> satir = new Dictionary<string, object>();
            using (SqlCommand sorgu = new SqlCommand(sql, con))
            using (SqlDataReader dr = sorgu.ExecuteReader())
            {
                if (dr.Read())
                    for (int i = 0; i < dr.FieldCount; i++)
                        satir[dr.GetName(i)] = dr.GetValue(i);
            }
            return satir;
        }
    }
}
