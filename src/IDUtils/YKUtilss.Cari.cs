using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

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

        /// <summary>Place, size and window state of a form, kept per user and operation.</summary>
        static readonly Dictionary<string, Tuple<Rectangle, FormWindowState>> formDurumlari = new Dictionary<string, Tuple<Rectangle, FormWindowState>>();

        /// <summary>
        /// Reads the state of a form the user has just used (place, size, window state) and keeps it
        /// for that user and operation, so the next opening of the form (FormDurumUygula) starts the same.
        /// </summary>
        public static void FormDurumOku(Form form, Genel.MenuIslem islem, int kullaniciID)
        {
            Rectangle sinir = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            formDurumlari[kullaniciID + "|" + form.Name + "|" + islem] = Tuple.Create(sinir, form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState);
        }

        /// <summary>
        /// Gives the form the state FormDurumOku kept for the user and operation; nothing when none is kept.
        /// </summary>
        public static void FormDurumUygula(Form form, Genel.MenuIslem islem, int kullaniciID)
        {
            Tuple<Rectangle, FormWindowState> durum;
            if (!formDurumlari.TryGetValue(kullaniciID + "|" + form.Name + "|" + islem, out durum))
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = durum.Item1;
            form.WindowState = durum.Item2;
        }
    }
}
