/*
 * Runs the pr_FaturaKarlilikRaporu stored procedure for one document number and one day, then
 * shows the rows in a read-only grid with a computed percentage column, footer sums and group
 * sums. The caller hands in an open command object, the document number and a date string, and may
 * set islem before the form is shown to choose the type code that is sent. KarZarar runs when the
 * grid loads and again on each change of the cost-method combo, each time binding a fresh table.
 * Grid settings for this form and user are loaded after the first run and saved when the form
 * closes.
 */
using IDUtils;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DrameRex.Fatura
{
    public partial class FrmKarZarar : Form
    {
        SqlConnection _Baglanti;
        SqlCommand Sorgu;

        Yetki _Yetki;

        IDUtils.Genel.SirketBilgileri _Sirket;

        string BelgeNo;
        string Tarih;
        /// <summary>
        /// Public so the caller can set it after construction; if it is left unset it holds the
        /// enum's default value, which the switch in KarZarar maps to a type code.
        /// </summary>
        public IDUtils.Fatura.FatIslem islem;

        /// <summary>
        /// The values are stored before InitializeComponent, so they are already in place when the
        /// grid's Load event calls KarZarar.
        /// </summary>
        public FrmKarZarar(SqlCommand _Sorgu, SqlConnection Baglanti, Yetki Yetki, IDUtils.Genel.SirketBilgileri _sirket, string _BelgeNo, string _Tarih)
        {
            _Baglanti = Baglanti;
            Sorgu = _Sorgu;
            _Yetki = Yetki;
            _Sirket = _sirket;

            BelgeNo = _BelgeNo;
            Tarih = _Tarih;
            InitializeComponent();
        }

        #region FONKSIYONLAR
        /// <summary>
        /// Reconfigures the shared command in place: its parameters, command type and text stay
        /// changed after this returns, and later users of Sorgu see them.
        /// </summary>
        public void KarZarar(string HesaplamaTuru)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "pr_FaturaKarlilikRaporu";

            // The method code comes from the combo's current text, not from the argument. The
            // combo cannot be typed into, so normally one of the five items matches; if none does,
            // no @Tur parameter is added.
            switch (txtHesaplamaTuru.Text)
            {
                case "Aylık Ağırlıklı Ortalama":
                    { Sorgu.Parameters.AddWithValue("@Tur", "AAO"); } break;
                case "Alış Fiyat 1":
                    { Sorgu.Parameters.AddWithValue("@Tur", "ALIS_FIAT1"); } break;
                case "Son Alış":
                    { Sorgu.Parameters.AddWithValue("@Tur", "SON_ALIS"); } break;
                case "İlk Alış":
                    { Sorgu.Parameters.AddWithValue("@Tur", "ILK_ALIS"); } break;
                case "FIFO":
                    { Sorgu.Parameters.AddWithValue("@Tur", "FIFO"); } break;
                default:
                    break;
            }

            Sorgu.Parameters.AddWithValue("@BelgeNo", BelgeNo);
            // The two bounds cover the whole given day from its first to its last second. They are
            // sent as strings, so Tarih must be in a date format the server can convert.
            Sorgu.Parameters.AddWithValue("@Tarih1", Tarih + " 00:00:00");
            Sorgu.Parameters.AddWithValue("@Tarih2", Tarih + " 23:59:59");

            // Only SatisIade, Mahsup and Teklif change the code; every other value, including
            // unlisted ones, keeps "SF".
            string Tip = "SF";
            switch (islem)
            {
                case IDUtils.Fatura.FatIslem.SatisFaturasi:
                    Tip = "SF"; break;
                case IDUtils.Fatura.FatIslem.SatisAlmaIade:
                    break;
                case IDUtils.Fatura.FatIslem.SatisIade:
                    Tip = "SI"; break;
                case IDUtils.Fatura.FatIslem.SatisAlmaIadeIptal:
                    break;
                case IDUtils.Fatura.FatIslem.Mahsup:
                    Tip = "MO"; break;
                case IDUtils.Fatura.FatIslem.SevkIrsaliyesi:
                    break;
                case IDUtils.Fatura.FatIslem.SatisDestekCek:
                    break;
                case IDUtils.Fatura.FatIslem.SatisDestekHakEdis:
                    break;
                case IDUtils.Fatura.FatIslem.SatisSiparis:
                    break;
                case IDUtils.Fatura.FatIslem.DisFDonusum:
                    break;
                case IDUtils.Fatura.FatIslem.Teklif:
                    Tip = "TK"; break;
                case IDUtils.Fatura.FatIslem.Promosyon:
                    break;
                case IDUtils.Fatura.FatIslem.Irsaliyelestirme:
                    break;
                case IDUtils.Fatura.FatIslem.EBelgeFiyatlandirma:
                    break;
                case IDUtils.Fatura.FatIslem.Talep:
                    break;
                case IDUtils.Fatura.FatIslem.BasitOdemePlanı:
                    break;
                default:
                    break;
            }
            Sorgu.Parameters.AddWithValue("@Tip", Tip);

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(Sorgu);
            da.Fill(dt);


            // Yuzde holds formatted text, not a number, so the grid gives it no sums.
            dt.Columns.Add("Yuzde", typeof(string));

            foreach (DataRow dr in dt.Rows)
            {
                // Checking AlisTutari for zero prevents a division by zero. A zero Kar also yields
                // "0" without dividing. Both columns must be non-null, since Convert.ToDecimal
                // throws on DBNull.
                if (Convert.ToDecimal(dr["AlisTutari"]) == 0 || Convert.ToDecimal(dr["Kar"]) == 0)
                {
                    dr["Yuzde"] = "0";
                }
                else
                {
                    // Profit as a share of purchase amount: for AlisTutari 200 and Kar 50 this
                    // gives 50 / 200 * 100 = 25, shown as "25.00 %" (separators follow the current
                    // culture).
                    dr["Yuzde"] = string.Format("{0:N2}", (Convert.ToDecimal(dr["Kar"]) / Convert.ToDecimal(dr["AlisTutari"])) * 100) + " %";
                }
            }

            // Binding a new table replaces the rows of any earlier run.
            grKarZarar.DataSource = dt;
            gvKarZarar.BestFitColumns();

            // The column setup below expects the result set to contain these named columns; the
            // indexer is used unchecked, so a missing column stops the method here.
            gvKarZarar.Columns["AlisFiyati"].SummaryItem.FieldName = "AlisFiyati";
            gvKarZarar.Columns["AlisFiyati"].SummaryItem.DisplayFormat = "{0:N2}";
            gvKarZarar.Columns["AlisFiyati"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            // Sharing rpsTutar gives every money and quantity column the same two-decimal numeric
            // display.
            gvKarZarar.Columns["AlisFiyati"].ColumnEdit = rpsTutar;

            gvKarZarar.Columns["AlisTutari"].SummaryItem.FieldName = "AlisTutari";
            gvKarZarar.Columns["AlisTutari"].SummaryItem.DisplayFormat = "{0:N2}";
            gvKarZarar.Columns["AlisTutari"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gvKarZarar.Columns["AlisTutari"].ColumnEdit = rpsTutar;

            gvKarZarar.Columns["SatisMiktari"].SummaryItem.FieldName = "SatisMiktari";
            gvKarZarar.Columns["SatisMiktari"].SummaryItem.DisplayFormat = "{0:N2}";
            gvKarZarar.Columns["SatisMiktari"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gvKarZarar.Columns["SatisMiktari"].ColumnEdit = rpsTutar;

            gvKarZarar.Columns["SatisFiyati"].SummaryItem.FieldName = "SatisFiyati";
            gvKarZarar.Columns["SatisFiyati"].SummaryItem.DisplayFormat = "{0:N2}";
            gvKarZarar.Columns["SatisFiyati"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gvKarZarar.Columns["SatisFiyati"].ColumnEdit = rpsTutar;

            gvKarZarar.Columns["SatisTutari"].SummaryItem.FieldName = "SatisTutari";
            gvKarZarar.Columns["SatisTutari"].SummaryItem.DisplayFormat = "{0:N2}";
            gvKarZarar.Columns["SatisTutari"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gvKarZarar.Columns["SatisTutari"].ColumnEdit = rpsTutar;

            gvKarZarar.Columns["Kar"].SummaryItem.FieldName = "Kar";
            gvKarZarar.Columns["Kar"].SummaryItem.DisplayFormat = "{0:N2}";
            gvKarZarar.Columns["Kar"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gvKarZarar.Columns["Kar"].ColumnEdit = rpsTutar;


            gvKarZarar.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;

            #region SATIR GRUP TOPLAMLARI         
            // Each run adds the three group sums anew, so the ones of an earlier run go first.
            gvKarZarar.GroupSummary.Clear();
            // Each group sum is shown in the group footer under its own column, which the designer
            // keeps always visible.
            DevExpress.XtraGrid.GridGroupSummaryItem AlisTutari = new DevExpress.XtraGrid.GridGroupSummaryItem();
            AlisTutari.FieldName = "AlisTutari";
            AlisTutari.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            AlisTutari.DisplayFormat = "{0:n2}";
            AlisTutari.ShowInGroupColumnFooter = gvKarZarar.Columns["AlisTutari"];
            gvKarZarar.GroupSummary.Add(AlisTutari);

            DevExpress.XtraGrid.GridGroupSummaryItem SatisTutari = new DevExpress.XtraGrid.GridGroupSummaryItem();
            SatisTutari.FieldName = "SatisTutari";
            SatisTutari.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            SatisTutari.DisplayFormat = "{0:n2}";
            SatisTutari.ShowInGroupColumnFooter = gvKarZarar.Columns["SatisTutari"];
            gvKarZarar.GroupSummary.Add(SatisTutari);

            DevExpress.XtraGrid.GridGroupSummaryItem Kar = new DevExpress.XtraGrid.GridGroupSummaryItem();
            Kar.FieldName = "Kar";
            Kar.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            Kar.DisplayFormat = "{0:n2}";
            Kar.ShowInGroupColumnFooter = gvKarZarar.Columns["Kar"];
            gvKarZarar.GroupSummary.Add(Kar);
            #endregion


            // Hidden, not removed, so the ID values stay in the bound table.
            gvKarZarar.Columns["StokID"].Visible = false;
            gvKarZarar.Columns["CariID"].Visible = false;
        }
        #endregion

        #region GENEL
        private void grKarZarar_Load(object sender, EventArgs e)
        {
            // The query runs first, so the view already has its columns when it is handed to
            // GridAyarYukle.
            KarZarar(txtHesaplamaTuru.Text);
            // The saved settings are keyed by the form's ToString text, the name "KarZarar" and
            // the company record's user ID, and read through the same shared command.
            IDUtils.Genel.GridAyari.GridAyarYukle(gvKarZarar, this.ToString(), "KarZarar", Sorgu, _Sirket.KullaniciID);
        }

        private void txtHesaplamaTuru_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each new choice reruns the whole query; the group sums are rebuilt as well.
            KarZarar(txtHesaplamaTuru.Text);
        }

        private void FrmKarZarar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves under the same key as the load, so the next opening gets this layout back.
            IDUtils.Genel.GridAyari.GridAyarKaydet(gvKarZarar, this.ToString(), "KarZarar", Sorgu, _Sirket.KullaniciID);
        }
        #endregion

    }
}
