/*
 * Stores and restores per-user DevExpress grid layouts as XML text in GridAyarlari, keyed by form
 * name, key and user ID. Saving turns the view into UTF-8 XML, deletes the earlier rows through
 * GridAyarSil, then inserts one new row. Loading takes the row with the highest ID and gives it
 * back to the view. All three methods reuse the caller's command and leave their own text and
 * parameters on it. Failures are logged through YKHata and not rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace IDUtils.Genel
{
    /// <summary>
    /// Per-user grid layouts (column order, width, visibility) kept in table GridAyarlari under the
    /// form, a key and the user.
    /// </summary>
    public static class GridAyari
    {
        /// <summary>
        /// Loads the layout saved for (form, key, user) into the view; does nothing when none is saved.
        /// </summary>
        public static void GridAyarYukle(GridView view, string formAdi, string anahtar, SqlCommand sorgu, int kullaniciID)
        {
            try
            {
                // The shared command may still hold parameters and a stored-procedure type from
                // earlier calls, such as p_StokGetir, so both are reset before the text is set.
                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.Text;
                sorgu.CommandText = "SELECT TOP 1 Ayar FROM GridAyarlari WHERE FormAdi = @FormAdi AND Anahtar = @Anahtar AND KullaniciID = @KullaniciID ORDER BY ID DESC";
                sorgu.Parameters.AddWithValue("@FormAdi", formAdi);
                sorgu.Parameters.AddWithValue("@Anahtar", anahtar);
                sorgu.Parameters.AddWithValue("@KullaniciID", kullaniciID);
                // With no matching row, ExecuteScalar gives null, and a stored null gives DBNull;
                // Convert.ToString turns both into "", so the method returns before restoring
                // anything.
                string ayar = Convert.ToString(sorgu.ExecuteScalar());
                if (ayar == "") return;
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(ayar)))
                {
                    view.RestoreLayoutFromXml(ms);
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so a broken or unreadable layout leaves the grid with
                // its default layout and the form keeps working.
                Hata.YKHata.Kaydet(sorgu, DateTime.Now.ToString(), formAdi, "GridAyarYukle", Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Saves the view's current layout under (form, key, user), replacing the one saved before.
        /// </summary>
        public static void GridAyarKaydet(GridView view, string formAdi, string anahtar, SqlCommand sorgu, int kullaniciID)
        {
            try
            {
                string ayar;
                using (MemoryStream ms = new MemoryStream())
                {
                    view.SaveLayoutToXml(ms);
                    // The XML is kept as UTF-8 text, so GridAyarYukle turns it back into the same
                    // bytes with Encoding.UTF8.
                    ayar = Encoding.UTF8.GetString(ms.ToArray());
                }
                // Deleting first means each (form, key, user) keeps one row after a successful
                // save. GridAyarSil reuses this command, so its parameters are cleared again
                // below.
                GridAyarSil(view, formAdi, anahtar, sorgu, kullaniciID);
                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.Text;
                sorgu.CommandText = "INSERT INTO GridAyarlari (FormAdi, Anahtar, KullaniciID, Ayar) VALUES (@FormAdi, @Anahtar, @KullaniciID, @Ayar)";
                sorgu.Parameters.AddWithValue("@FormAdi", formAdi);
                sorgu.Parameters.AddWithValue("@Anahtar", anahtar);
                sorgu.Parameters.AddWithValue("@KullaniciID", kullaniciID);
                sorgu.Parameters.AddWithValue("@Ayar", ayar);
                sorgu.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(sorgu, DateTime.Now.ToString(), formAdi, "GridAyarKaydet", Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Deletes the stored layout of (form, key, user); the grid on screen stays as it is.
        /// </summary>
        public static void GridAyarSil(GridView view, string formAdi, string anahtar, SqlCommand sorgu, int kullaniciID)
        {
            try
            {
                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.Text;
                // This removes every row of the triple, not just the newest one that GridAyarYukle
                // reads.
                sorgu.CommandText = "DELETE FROM GridAyarlari WHERE FormAdi = @FormAdi AND Anahtar = @Anahtar AND KullaniciID = @KullaniciID";
                sorgu.Parameters.AddWithValue("@FormAdi", formAdi);
                sorgu.Parameters.AddWithValue("@Anahtar", anahtar);
                sorgu.Parameters.AddWithValue("@KullaniciID", kullaniciID);
                sorgu.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(sorgu, DateTime.Now.ToString(), formAdi, "GridAyarSil", Application.ProductVersion, ex.Message, ex.ToString());
            }
        }
    }
}
