using System;
using System.Data;
using System.Data.SqlClient;

namespace IDUtils
{
    public static partial class YKUtilss
    {
        /// <summary>
        /// True when the account is locked (Cariler.Kilitli); documents for it are then refused.
        /// Runs on the given command, so it joins the caller's transaction.
        /// </summary>
        public static bool CariKilitKontrol(int cariID, SqlCommand sorgu)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = "SELECT Kilitli FROM Cariler WHERE CariID = @CariID";
            sorgu.Parameters.AddWithValue("@CariID", cariID);
            object kilitli = sorgu.ExecuteScalar();
            return kilitli != null && kilitli != DBNull.Value && Convert.ToBoolean(kilitli);
        }
    }
}
