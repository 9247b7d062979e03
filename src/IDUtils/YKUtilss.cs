using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IDUtils
{
    /// <summary>
    /// Report and UI helpers shared by the screens.
    /// </summary>
    public static partial class YKUtilss
    {
        /// <summary>
        /// Prints (yazdir true) or previews (false) the report design dizaynKodu for the records kisit
        /// names: a list of quoted FaturaIDs ("'5','9','-1'"), one ID, or a label batch GUID. The design
        /// is the RaporDizaynlari row of that code; its query, given @Kisit, fills a plain table of its
        /// columns under its title. The user, company and branch go into the page footer. p8, p9 and p10
        /// are "", null and 0 at every caller and are not used.
        /// </summary>
        public static void HizliMenuOnizleme(string kisit, string dizaynKodu, bool yazdir, SqlCommand sorgu, string kullaniciAdi, string sirketKodu, int subeID, string p8 = "", DataTable p9 = null, int p10 = 0)
        {
            try
            {
                DataRow dizayn = DizaynOku(sorgu, dizaynKodu);
                if (dizayn == null)
                {
                    MessageBox.Show("Rapor dizaynı bulunamadı: " + dizaynKodu, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DataTable veri = DizaynVerisi(sorgu, dizayn, kisit);
                string baslik = Convert.ToString(dizayn["Baslik"]);
                string altBilgi = kullaniciAdi + "  " + sirketKodu + "/" + subeID + "  " + DateTime.Now.ToString("dd.MM.yyyy HH:mm");
                List<Bitmap> sayfalar = SayfalariCiz(baslik, veri, Kolonlar(dizayn, veri), altBilgi);
                if (yazdir)
                    Yazici.Yazdir(sayfalar, dizaynKodu);
                else
                    new FrmOnizleme(baslik, sayfalar).Show();
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(sorgu, DateTime.Now.ToString(), "YKUtilss", "HizliMenuOnizleme", Application.ProductVersion, ex.Message, ex.ToString());
                MessageBox.Show("Yazdırılamadı: " + ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The RaporDizaynlari row (Baslik, Sorgu, Kolonlar) of the design code; null when there is none.
        /// </summary>
        internal static DataRow DizaynOku(SqlCommand sorgu, string dizaynKodu)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = "SELECT TOP 1 DizaynKodu, Baslik, Sorgu, Kolonlar FROM RaporDizaynlari WHERE DizaynKodu = @DizaynKodu";
            sorgu.Parameters.AddWithValue("@DizaynKodu", dizaynKodu ?? "");
            DataTable dt = new DataTable();
            new SqlDataAdapter(sorgu).Fill(dt);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// Runs the design's query with @Kisit.
        /// </summary>
        internal static DataTable DizaynVerisi(SqlCommand sorgu, DataRow dizayn, string kisit)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = Convert.ToString(dizayn["Sorgu"]);
            sorgu.Parameters.AddWithValue("@Kisit", kisit ?? "");
            DataTable dt = new DataTable();
            new SqlDataAdapter(sorgu).Fill(dt);
            return dt;
        }

        /// <summary>
        /// The columns to print: those named in the design's Kolonlar (comma separated) that the query
        /// returns, in that order; all of the query's columns when none is named.
        /// </summary>
        internal static List<string> Kolonlar(DataRow dizayn, DataTable veri)
        {
            List<string> secili = Convert.ToString(dizayn["Kolonlar"]).Split(',')
                .Select(k => k.Trim()).Where(k => k != "" && veri.Columns.Contains(k)).ToList();
            return secili.Count > 0 ? secili : veri.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
        }

        /// <summary>
        /// Draws the table on A4 pages (100 dpi): the title, the column headers and as many rows as fit
        /// on each page, and a footer with the page number. Column widths follow their longest text,
        /// scaled to the page width. There is always at least one page.
        /// </summary>
        internal static List<Bitmap> SayfalariCiz(string baslik, DataTable veri, List<string> kolonlar, string altBilgi)
        {
            const int genislik = 827, yukseklik = 1169, kenar = 40, satirYuksekligi = 18;
            List<Bitmap> sayfalar = new List<Bitmap>();
            using (Font baslikFont = new Font("Tahoma", 14, FontStyle.Bold))
            using (Font kolonFont = new Font("Tahoma", 8.25f, FontStyle.Bold))
            using (Font yaziFont = new Font("Tahoma", 8.25f))
            using (Bitmap olcu = new Bitmap(1, 1))
            using (Graphics og = Graphics.FromImage(olcu))
            {
                List<string[]> satirlar = veri.Rows.Cast<DataRow>()
                    .Select(r => kolonlar.Select(k => HucreMetni(r[k])).ToArray()).ToList();
                float[] olculer = kolonlar.Select((k, i) => Math.Max(og.MeasureString(k, kolonFont).Width,
                    satirlar.Select(s => og.MeasureString(s[i], yaziFont).Width).DefaultIfEmpty(0).Max()) + 8).ToArray();
                float toplam = Math.Max(1, olculer.Sum());
                int kullanilan = genislik - 2 * kenar;
                float[] genislikler = olculer.Select(o => o * kullanilan / toplam).ToArray();
                bool[] sayisal = kolonlar.Select(k => Sayisal(veri.Columns[k].DataType)).ToArray();

                int ustBosluk = kenar + 40 + satirYuksekligi;
                int sayfaSatiri = (yukseklik - ustBosluk - kenar - 30) / satirYuksekligi;
                int sayfaSayisi = Math.Max(1, (satirlar.Count + sayfaSatiri - 1) / sayfaSatiri);
                for (int p = 0; p < sayfaSayisi; p++)
                {
                    Bitmap sayfa = new Bitmap(genislik, yukseklik);
                    using (Graphics g = Graphics.FromImage(sayfa))
                    using (Pen cizgi = new Pen(Color.Gray))
                    {
                        g.Clear(Color.White);
                        g.DrawString(baslik, baslikFont, Brushes.Black, kenar, kenar);
                        float x = kenar;
                        int y = kenar + 40;
                        for (int i = 0; i < kolonlar.Count; i++)
                        {
                            RectangleF hucre = new RectangleF(x, y, genislikler[i], satirYuksekligi);
                            g.FillRectangle(Brushes.Gainsboro, hucre);
                            g.DrawRectangle(cizgi, x, y, genislikler[i], satirYuksekligi);
                            Yaz(g, kolonlar[i], kolonFont, hucre, sayisal[i]);
                            x += genislikler[i];
                        }
                        foreach (string[] satir in satirlar.Skip(p * sayfaSatiri).Take(sayfaSatiri))
                        {
                            y += satirYuksekligi;
                            x = kenar;
                            for (int i = 0; i < kolonlar.Count; i++)
                            {
                                RectangleF hucre = new RectangleF(x, y, genislikler[i], satirYuksekligi);
                                g.DrawRectangle(cizgi, x, y, genislikler[i], satirYuksekligi);
                                Yaz(g, satir[i], yaziFont, hucre, sayisal[i]);
                                x += genislikler[i];
                            }
                        }
                        g.DrawString(altBilgi, yaziFont, Brushes.Black, kenar, yukseklik - kenar - 14);
                        string sayfaNo = "Sayfa " + (p + 1) + " / " + sayfaSayisi;
                        g.DrawString(sayfaNo, yaziFont, Brushes.Black, genislik - kenar - g.MeasureString(sayfaNo, yaziFont).Width, yukseklik - kenar - 14);
                    }
                    sayfalar.Add(sayfa);
                }
            }
            return sayfalar;
        }

        static void Yaz(Graphics g, string metin, Font font, RectangleF hucre, bool sagaYasli)
        {
            using (StringFormat bicim = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                bicim.Alignment = sagaYasli ? StringAlignment.Far : StringAlignment.Near;
                g.DrawString(metin, font, Brushes.Black, new RectangleF(hucre.X + 3, hucre.Y, hucre.Width - 6, hucre.Height), bicim);
            }
        }

        static bool Sayisal(Type tur)
        {
            return tur == typeof(decimal) || tur == typeof(double) || tur == typeof(float) || tur == typeof(int) || tur == typeof(long) || tur == typeof(short);
        }

        /// <summary>
        /// A cell's text: amounts with two decimals, dates as day.month.year (with the time when it has one).
        /// </summary>
        static string HucreMetni(object deger)
        {
            if (deger == null || deger == DBNull.Value) return "";
            if (deger is decimal || deger is double || deger is float) return Convert.ToDecimal(deger).ToString("N2");
            if (deger is DateTime)
            {
                DateTime t = (DateTime)deger;
                return t.TimeOfDay == TimeSpan.Zero ? t.ToString("dd.MM.yyyy") : t.ToString("dd.MM.yyyy HH:mm");
            }
            return Convert.ToString(deger);
        }
    }
}
