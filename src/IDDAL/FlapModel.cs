using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace IDDAL
{
    /// <summary>
    /// The data context of the lists: the company database's views and customers as queryable rows.
    /// Each enumeration reads the rows anew, so a refresh shows the current data.
    /// </summary>
    public class FlapModel
    {
        static readonly FlapModel instance = new FlapModel();

        /// <summary>
        /// The shared context.
        /// </summary>
        public static FlapModel Instance { get { return instance; } }

        /// <summary>
        /// The company database the rows are read from; the start sets it from its own connection.
        /// </summary>
        public static string BaglantiCumlesi { get; set; }

        public IQueryable<VwFatura> vw_Fatura { get { return Oku<VwFatura>("SELECT * FROM vw_Fatura").AsQueryable(); } }

        public IQueryable<VwIrsaliye> vw_Irsaliye { get { return Oku<VwIrsaliye>("SELECT * FROM vw_Irsaliye").AsQueryable(); } }

        public IQueryable<Cari> Cariler { get { return Oku<Cari>("SELECT CariID, ISNULL(GrupKodu1ID, 0) GrupKodu1ID, ISNULL(GrupKodu2ID, 0) GrupKodu2ID, ISNULL(GrupKodu3ID, 0) GrupKodu3ID, ISNULL(GrupKodu4ID, 0) GrupKodu4ID, ISNULL(GrupKodu5ID, 0) GrupKodu5ID, ISNULL(GrupKodu6ID, 0) GrupKodu6ID FROM Cariler").AsQueryable(); } }

        /// <summary>
        /// Reads the rows when enumerated: each column fills the property of the same name, NULL
        /// leaves the property at its default.
        /// </summary>
        static IEnumerable<T> Oku<T>(string sql) where T : new()
        {
            List<T> satirlar = new List<T>();
            using (SqlConnection baglanti = new SqlConnection(BaglantiCumlesi))
            using (SqlCommand sorgu = new SqlCommand(sql, baglanti))
            {
                baglanti.Open();
                using (SqlDataReader dr = sorgu.ExecuteReader())
                {
                    PropertyInfo[] alanlar = new PropertyInfo[dr.FieldCount];
                    for (int i = 0; i < dr.FieldCount; i++)
                        alanlar[i] = typeof(T).GetProperty(dr.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    while (dr.Read())
                    {
                        T satir = new T();
                        for (int i = 0; i < alanlar.Length; i++)
                        {
                            if (alanlar[i] == null || dr.IsDBNull(i)) continue;
                            Type tip = Nullable.GetUnderlyingType(alanlar[i].PropertyType) ?? alanlar[i].PropertyType;
                            alanlar[i].SetValue(satir, Convert.ChangeType(dr.GetValue(i), tip));
                        }
                        satirlar.Add(satir);
                    }
                }
            }
            foreach (T satir in satirlar)
                yield return satir;
        }
    }

    /// <summary>
    /// A row of vw_Fatura: every column of the invoice list.
    /// </summary>
    public class VwFatura : FuncClass.Fatura { }

    /// <summary>
    /// A row of vw_Irsaliye: the waybills of the bulk waybill-to-invoice list.
    /// </summary>
    public class VwIrsaliye : FuncClass.Fatura { }

    /// <summary>
    /// A customer with its six group codes; a missing group reads as 0, which matches no group, so
    /// the list's group filter can take .Value of each.
    /// </summary>
    public class Cari
    {
        public int CariID { get; set; }
        public int? GrupKodu1ID { get; set; }
        public int? GrupKodu2ID { get; set; }
        public int? GrupKodu3ID { get; set; }
        public int? GrupKodu4ID { get; set; }
        public int? GrupKodu5ID { get; set; }
        public int? GrupKodu6ID { get; set; }
    }
}
