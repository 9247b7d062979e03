using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using IDUtils;
using IDUtils.Fatura;
using IDUtils.Genel;
using DrameRex.Fatura;

namespace DrameRex
{
    /// <summary>
    /// The invoice, waybill, order, request, offer and warehouse slip screen: shows a stored document's
    /// header and lines, recalculates a line whose price changes, and opens the last-prices, label and
    /// profit dialogs for it.
    /// </summary>
    public partial class FrmFatura : Form
    {
        protected SqlCommand Sorgu;
        protected SqlConnection Baglanti;
        protected SirketBilgileri _Sirket;
        protected Yetki yetki;
        protected FatIslem islem;

        /// <summary>
        /// The lines of the shown document in Tables[0]: StokHareketleriID, StokID, StokKod, StokIsim,
        /// Miktar, Birim, Fiyat, Kdv, KdvDahil, Iskonto1..6, IskontoTutar1..6, Tutar, IndirimliTutar, KdvTutari,
        /// KdvliTutar, Aciklama, Barkod, DepoIsim, GC.
        /// </summary>
        public DataSet dtKalemler { get; private set; } = new DataSet();

        /// <summary>
        /// The report design of the stock labels printed from this screen.
        /// </summary>
        public string StokDizaynKodu { get { return "StokEtiket"; } }

        int CariID = -1;
        decimal AltIskonto;
        int Ondalik;
        int OndalikFiyat;

        public FrmFatura(FatIslem islem, SqlCommand sorgu, SqlConnection baglanti, SirketBilgileri sirket, Yetki yetki)
        {
            InitializeComponent();
            this.islem = islem;
            Sorgu = sorgu;
            Baglanti = baglanti;
            _Sirket = sirket;
            this.yetki = yetki;

            // The list finds an open screen by this name (Application.OpenForms["SatisFaturasi"]), so
            // the name is the operation's own member name.
            Name = islem.ToString();
            switch (islem)
            {
                case FatIslem.SatisFaturasi: Text = "Satış Faturası"; break;
                case FatIslem.AlisFaturasi: Text = "Alış Faturası"; break;
                case FatIslem.SatisIrsaliyesi: Text = "Satış İrsaliyesi"; break;
                case FatIslem.AlisIrsaliyesi: Text = "Alış İrsaliyesi"; break;
                case FatIslem.AlinanSiparis: Text = "Alınan Sipariş"; break;
                case FatIslem.VerilenSiparis: Text = "Verilen Sipariş"; break;
                case FatIslem.Talep: Text = "Talep"; break;
                case FatIslem.Teklif: Text = "Teklif"; break;
                case FatIslem.AmbarCikis: Text = "Ambar Çıkış Fişi"; break;
                case FatIslem.AmbarGiris: Text = "Ambar Giriş Fişi"; break;
                case FatIslem.DepoTransferi: Text = "Depo Transferi"; break;
                default: Text = islem.ToString(); break;
            }
            Ondalik = ParametreOku("Ondalik");
            OndalikFiyat = ParametreOku("OndalikFiyat");
            foreach (DevExpress.XtraGrid.Columns.GridColumn kolon in new[] { colMiktar, colFiyat, colTutar, colKdvTutari })
            {
                kolon.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                kolon.DisplayFormat.FormatString = "N" + (kolon == colFiyat ? OndalikFiyat : Ondalik);
            }
        }

        /// <summary>
        /// Reads a decimal-places parameter of this screen's module (SatisFaturasi, AlisFaturasi...);
        /// 2 when the module has no such row.
        /// </summary>
        int ParametreOku(string parametreAdi)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "SELECT TOP 1 Deger FROM Parametreler WHERE ParametreAdi = @ParametreAdi AND Modul = @Modul";
            Sorgu.Parameters.AddWithValue("@ParametreAdi", parametreAdi);
            Sorgu.Parameters.AddWithValue("@Modul", islem.ToString());
            int sayi;
            return int.TryParse(Convert.ToString(Sorgu.ExecuteScalar()), out sayi) ? sayi : 2;
        }

        /// <summary>
        /// Shows the stored document with this FaturaID: its header, its live lines and its totals.
        /// Tag becomes the FaturaID.
        /// </summary>
        public void FaturaGetir(int faturaID)
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = @"SELECT F.FaturaNo, F.FaturaTarihi, F.CariID, C.CariKod, F.CariIsim, F.Aciklama1, F.AltIskonto
                    FROM Fatura F LEFT JOIN Cariler C ON C.CariID = F.CariID
                    WHERE F.FaturaID = @FaturaID AND F.Silindi = 0";
                Sorgu.Parameters.AddWithValue("@FaturaID", faturaID);
                DataTable dtBaslik = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dtBaslik);
                if (dtBaslik.Rows.Count == 0)
                {
                    MessageBox.Show("Belge bulunamadı.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DataRow baslik = dtBaslik.Rows[0];
                txtFaturaNo.Text = Convert.ToString(baslik["FaturaNo"]);
                txtTarih.Text = baslik["FaturaTarihi"] == DBNull.Value ? "" : Convert.ToDateTime(baslik["FaturaTarihi"]).ToString("dd.MM.yyyy");
                txtTarih.Tag = baslik["FaturaTarihi"];
                CariID = baslik["CariID"] == DBNull.Value ? -1 : Convert.ToInt32(baslik["CariID"]);
                txtCariKodu.Text = Convert.ToString(baslik["CariKod"]);
                txtCariIsmi.Text = Convert.ToString(baslik["CariIsim"]);
                txtAciklama1.Text = Convert.ToString(baslik["Aciklama1"]);
                AltIskonto = baslik["AltIskonto"].ToDecimal();

                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = @"SELECT SH.StokHareketleriID, SH.StokID, S.StokKod, SH.StokIsim, SH.Miktar, SH.Birim, SH.Fiyat,
                    SH.Kdv, SH.KdvDahil, SH.Iskonto1, SH.Iskonto2, SH.Iskonto3, SH.Iskonto4, SH.Iskonto5, SH.Iskonto6,
                    SH.IskontoTutar1, SH.IskontoTutar2, SH.IskontoTutar3, SH.IskontoTutar4, SH.IskontoTutar5, SH.IskontoTutar6,
                    SH.Tutar, SH.IndirimliTutar, SH.KdvTutari, SH.KdvliTutar, SH.Aciklama, ISNULL(SH.Barkod, S.Barkod) AS Barkod,
                    D.DepoIsim, SH.GC
                    FROM StokHareketleri SH
                    LEFT JOIN Stoklar S ON S.StokID = SH.StokID
                    LEFT JOIN Depolar D ON D.DepoID = SH.DepoID
                    WHERE SH.UstID = @FaturaID AND SH.Silindi = 0
                    ORDER BY SH.Sira, SH.StokHareketleriID";
                Sorgu.Parameters.AddWithValue("@FaturaID", faturaID);
                DataSet ds = new DataSet();
                new SqlDataAdapter(Sorgu).Fill(ds);
                dtKalemler = ds;
                grKalemler.DataSource = dtKalemler.Tables[0];
                Tag = faturaID;
                Toplamlar();
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Recalculates the focused line from its quantity, price, VAT rate and discounts with the
        /// invoice line arithmetic (IDIslemler.FaturaKalemDetayHesapla): the amount, the discounted
        /// amount, the VAT and the VAT-included amount. The document totals follow.
        /// </summary>
        public void SatirHesapla()
        {
            if (gvKalemler.FocusedRowHandle < 0) return;
            DataRow dr = gvKalemler.GetDataRow(gvKalemler.FocusedRowHandle);
            if (dr == null) return;
            DataTable satir = dr.Table.Clone();
            satir.ImportRow(dr);
            GenelParametre prm = new GenelParametre { Ondalik = Ondalik.ToString(), OndalikFiyat = OndalikFiyat.ToString() };
            DataRow hesaplanan = IDDAL.IDIslemler.FaturaKalemDetayHesapla(satir, prm, Sorgu).Rows[0];
            foreach (string kolon in new[] { "Tutar", "IndirimliTutar", "KdvTutari", "KdvliTutar" })
                dr[kolon] = hesaplanan[kolon];
            Toplamlar();
        }

        /// <summary>
        /// Sums the lines' discounted amounts less the bottom discount into the net total, their VAT
        /// reduced in the same ratio, and the grand total, as IDIslemler.FaturaKaydet stores them.
        /// </summary>
        void Toplamlar()
        {
            decimal indirimliToplam = 0, kdvToplam = 0;
            if (dtKalemler.Tables.Count > 0)
            {
                foreach (DataRow dr in dtKalemler.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Deleted) continue;
                    indirimliToplam += dr["IndirimliTutar"].ToDecimal();
                    kdvToplam += dr["KdvTutari"].ToDecimal();
                }
            }
            decimal araToplam = indirimliToplam - AltIskonto;
            if (indirimliToplam != 0)
                kdvToplam = Math.Round(kdvToplam * araToplam / indirimliToplam, Ondalik, MidpointRounding.AwayFromZero);
            string bicim = "N" + Ondalik;
            txtAraToplam.Text = araToplam.ToString(bicim);
            txtKdvTutari.Text = kdvToplam.ToString(bicim);
            txtGenelToplam.Text = (araToplam + kdvToplam).ToString(bicim);
        }

        private void gvKalemler_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == colFiyat || e.Column == colMiktar || e.Column == colKdv)
                SatirHesapla();
        }

        /// <summary>
        /// True when a stored document is shown; otherwise tells the user to open one.
        /// </summary>
        bool BelgeVar()
        {
            if (Tag is int) return true;
            MessageBox.Show("Önce kayıtlı bir belge açınız.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// The last net price of the stock in lines of the given types and direction, optionally of
        /// one account, leaving out this document; 0 when there is none.
        /// </summary>
        decimal SonFiyat(int stokID, string tip1, string tip2, string gc, int cariID)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = @"SELECT TOP 1 ISNULL(SH.KdvsizIndirimliBirimFiyat,0) FROM StokHareketleri SH
                LEFT JOIN Fatura F ON F.FaturaID = SH.UstID
                WHERE SH.Silindi = 0 AND SH.Islenmis = 1 AND SH.GC = @GC AND SH.Tip IN (@Tip1, @Tip2)
                AND SH.StokID = @StokID AND SH.UstID <> @FaturaID AND (@CariID = -1 OR F.CariID = @CariID)
                ORDER BY SH.IslemTarihi DESC, SH.StokHareketleriID DESC";
            Sorgu.Parameters.AddWithValue("@GC", gc);
            Sorgu.Parameters.AddWithValue("@Tip1", tip1);
            Sorgu.Parameters.AddWithValue("@Tip2", tip2);
            Sorgu.Parameters.AddWithValue("@StokID", stokID);
            Sorgu.Parameters.AddWithValue("@FaturaID", Convert.ToInt32(Tag));
            Sorgu.Parameters.AddWithValue("@CariID", cariID);
            return Sorgu.ExecuteScalar().ToDecimal();
        }

        /// <summary>
        /// Opens the last prices of the focused line's stock, overall and for this document's account;
        /// the dialog writes the picked price back into the line.
        /// </summary>
        private void btnSonFiyatlar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!BelgeVar()) return;
                DataRow dr = gvKalemler.FocusedRowHandle < 0 ? null : gvKalemler.GetDataRow(gvKalemler.FocusedRowHandle);
                if (dr == null || dr["StokID"] == DBNull.Value)
                {
                    MessageBox.Show("Önce bir stok satırı seçiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int stokID = Convert.ToInt32(dr["StokID"]);
                MineTra.Genel.Modeller.GenelParametre prm = new MineTra.Genel.Modeller.GenelParametre
                {
                    Ondalik = Ondalik.ToString(),
                    OndalikFiyat = OndalikFiyat.ToString()
                };
                using (FrmSonFiyatlar frm = new FrmSonFiyatlar(FrmSonFiyatlar.StokIstatistikTipi.Fatura, Sorgu, prm))
                {
                    frm.StokKodu = Convert.ToString(dr["StokKod"]);
                    frm.CariID = CariID;
                    frm.txtStokKodu.Text = frm.StokKodu;
                    frm.txtStokKodu.Tag = stokID;
                    frm.txtStokAdi.Text = Convert.ToString(dr["StokIsim"]);
                    frm.txtSonAlis.EditValue = SonFiyat(stokID, "AF", "AI", "G", -1);
                    frm.txtSonSatis.EditValue = SonFiyat(stokID, "SF", "SI", "C", -1);
                    frm.txtSonAlisCari.EditValue = CariID == -1 ? 0m : SonFiyat(stokID, "AF", "AI", "G", CariID);
                    frm.txtSonSatisCari.EditValue = CariID == -1 ? 0m : SonFiyat(stokID, "SF", "SI", "C", CariID);
                    // ShowDialog(this) would give the dialog the main window as owner when this form
                    // is an MDI child, and the dialog needs this form as its Owner.
                    frm.Owner = this;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Opens label printing for this document's lines.
        /// </summary>
        private void btnEtiketYazdir_Click(object sender, EventArgs e)
        {
            if (!BelgeVar()) return;
            using (FrmEtiketYazdir frm = new FrmEtiketYazdir(Sorgu, Baglanti, _Sirket, yetki, this))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the profit report of this document's number and date.
        /// </summary>
        private void btnKarZarar_Click(object sender, EventArgs e)
        {
            if (!BelgeVar()) return;
            string tarih = txtTarih.Tag is DateTime ? ((DateTime)txtTarih.Tag).ToString("yyyy-MM-dd") : "";
            using (FrmKarZarar frm = new FrmKarZarar(Sorgu, Baglanti, yetki, _Sirket, txtFaturaNo.Text, tarih))
            {
                frm.islem = islem;
                frm.ShowDialog(this);
            }
        }
    }
}
