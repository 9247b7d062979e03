/*
 * Shows recent purchase, sale, request/offer/order and warehouse-movement prices for one stock
 * item, and lets the user copy a chosen price into the focused line of the owning invoice form.
 * The code reads StokKodu, CariID and the stock ID in txtStokKodu.Tag, so these must be set before
 * Load runs. Load reads two settings, captures the FrmFatura owner and, when a stock code is
 * present, calls SonSatis to fill the five grids. Every query runs through the single SqlCommand
 * given to the constructor, so each step clears its parameters and resets CommandType before
 * reusing it. The buttons and grid double-clicks each write a decimal into the owner's price
 * column, ask the owner to recalculate that row, and then close.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using MineTra.Hata;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using System.Drawing;
using MineTra;
using MineTra.Genel.Modeller;
using MineTra.Genel;

namespace DrameRex
{
    public partial class FrmSonFiyatlar : Form
    {
        /// <summary>
        /// Fatura keeps every control visible. Stok hides all four copy buttons, the two per-cari
        /// price boxes and their labels, leaving only the general last purchase and sale boxes on
        /// screen.
        /// </summary>
        public enum StokIstatistikTipi { Fatura, Stok }
        /// <summary>
        /// Owning invoice form, captured in Load from Owner. Every copy action writes into its
        /// gvKalemler grid, so it is null until Load has run.
        /// </summary>
        FrmFatura frm;
        /// <summary>
        /// -1 means no cari is selected. Choosing "Cari" while it is still -1 passes -1 to
        /// SonSatis, which then loads the same stock-wide lists as "Stok".
        /// </summary>
        public int CariID = -1;
        public string StokKodu = "";

        /// <summary>
        /// Shared command supplied by the caller. It must arrive with an open connection, because
        /// Load calls ExecuteScalar on it directly.
        /// </summary>
        private SqlCommand Sorgu;
        /// <summary>
        /// Supplies decimal counts for price and quantity formatting. It defaults to null, but Load
        /// and SonSatis dereference it whenever StokKodu is non-empty.
        /// </summary>
        GenelParametre stokParametre;

        /// <summary>
        /// Row limit for each half of every history query, read in Load. A missing parameter row
        /// makes ExecuteScalar return null, Convert.ToInt32 turns that into 0, and TOP(0) then
        /// returns no rows.
        /// </summary>
        int SonXKayit;
        /// <summary>
        /// Set in Load; true only when the stored parameter value is exactly "E".
        /// </summary>
        bool SiparisVeTalepleriDahilEt = false;
        /// <summary>
        /// Stores the command and parameters, builds the controls, then trims the layout by mode.
        /// No database access happens until Load.
        /// </summary>
        public FrmSonFiyatlar(StokIstatistikTipi tip, SqlCommand _Sorgu,GenelParametre _stokParametreleri = null)
        {
            Sorgu = _Sorgu;
            stokParametre = _stokParametreleri;
            InitializeComponent();

            switch (tip)
            {
                case StokIstatistikTipi.Fatura:
                    break;
                case StokIstatistikTipi.Stok:
                    btnSonSatisCari.Visible = false;
                    btnSonAlisCari.Visible = false;
                    btnSonSatis.Visible = false;
                    btnSonAlis.Visible = false;
                    txtSonAlisCari.Visible = false;
                    txtSonSatisCari.Visible = false;
                    labelControl5.Visible = false;
                    labelControl6.Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies the general last purchase price into the owner's focused line. The masked text is
        /// parsed by Convert.ToDecimal with the current culture. SatirHesapla runs after the cell
        /// is set so the line's totals use the new price, and the form closes last.
        /// </summary>
        private void btnSonAlis_Click(object sender, EventArgs e)
        {
            frm.gvKalemler.SetRowCellValue(frm.gvKalemler.FocusedRowHandle, frm.colFiyat, Convert.ToDecimal(txtSonAlis.Text));
            frm.SatirHesapla();
            Close();
        }

        /// <summary>
        /// Same copy flow using the general last sale price box.
        /// </summary>
        private void btnSonSatis_Click(object sender, EventArgs e)
        {
            frm.gvKalemler.SetRowCellValue(frm.gvKalemler.FocusedRowHandle, frm.colFiyat, Convert.ToDecimal(txtSonSatis.Text));
            frm.SatirHesapla();
            Close();
        }

        /// <summary>
        /// Same copy flow using the last purchase price from the current cari.
        /// </summary>
        private void btnSonAlisCari_Click(object sender, EventArgs e)
        {
            frm.gvKalemler.SetRowCellValue(frm.gvKalemler.FocusedRowHandle, frm.colFiyat, Convert.ToDecimal(txtSonAlisCari.Text));
            frm.SatirHesapla();
            Close();
        }

        /// <summary>
        /// Same copy flow using the last sale price to the current cari.
        /// </summary>
        private void btnSonSatisCari_Click(object sender, EventArgs e)
        {
            frm.gvKalemler.SetRowCellValue(frm.gvKalemler.FocusedRowHandle, frm.colFiyat, Convert.ToDecimal(txtSonSatisCari.Text));
            frm.SatirHesapla();
            Close();
        }

        /// <summary>
        /// The order of steps matters. SonXKayit must be read before SonSatis binds it, and frm
        /// must be captured before any copy action can run.
        /// </summary>
        private void FrmSonFiyatlar_Load(object sender, EventArgs e)
        {
            // The caller's command may carry leftover parameters or a stored-procedure type, so
            // both are reset before each text query.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "SELECT Deger FROM Parametreler WHERE ParametreAdi = 'StokIstSonXKayit' and Modul = 'Genel'";           
            SonXKayit = Convert.ToInt32(Sorgu.ExecuteScalar());

            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "SELECT Deger FROM Parametreler WHERE ParametreAdi = 'SiaprisveTalebiIstatistigeDahilEt' and Modul = 'Genel'";
            // Any other value, including a missing row (null becomes an empty string here), leaves
            // the flag false.
            SiparisVeTalepleriDahilEt = Convert.ToString(Sorgu.ExecuteScalar()) == "E";

            // The cast throws if the owner is another form type. With no owner, frm stays null and
            // the copy actions fail when used.
            frm = (FrmFatura)this.Owner;

            if (StokKodu != "")
            {
                // rpsTutar formats the quantity and both price columns of the invoice-price grid.
                // For example, OndalikFiyat 3 yields "N3", so 12.5 shows as 12.500.
                rpsTutar.Mask.EditMask = "N" + stokParametre.OndalikFiyat;
                rpsTutar.EditFormat.FormatString = "N" + stokParametre.OndalikFiyat;
                rpsTutar.DisplayFormat.FormatString = "N" + stokParametre.OndalikFiyat;
                // The combo starts at "Stok", so the first load is always stock-wide, whatever
                // CariID holds.
                SonSatis(txtListeTipi.Text, -1);
            }
            else
            {
                // Without a stock code there is nothing to list. The tabs and the list selector
                // are hidden, and only the header boxes remain.
                panel2.Visible = false;
                label1.Visible = false;
                txtListeTipi.Visible = false;
            }
        }

        /// <summary>
        /// Reloads all five grids on each change. No other text can occur, because the combo
        /// disables typing and offers only "Stok" and "Cari".
        /// </summary>
        private void txtListeTipi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtListeTipi.Text == "Stok")
            {
                SonSatis(txtListeTipi.Text, -1);
            }
            else if (txtListeTipi.Text == "Cari")
            {
                SonSatis(txtListeTipi.Text, CariID);
            }
        }

        private void SonSatis(String tip, int CariId)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            // In the cari branch, the WHERE conditions on F drop rows that have no matching
            // Fatura. Only movements tied to this cari's invoices of the listed types remain.
            if (CariId != -1)
            {
                // Each half takes the newest @SonXKayit rows for the stock: entries (GC 'G',
                // AF/AI) and exits (GC 'C', SF/SI). UNION ALL keeps both halves, so up to 2 ×
                // SonXKayit rows appear. KdvliBirimFiyat adds Kdv percent to the net price; for
                // example, 100 with Kdv 18 gives 100 + 1800/100 = 118. The stock is matched by
                // code among non-deleted, non-service items, and no match gives an empty result.
                Sorgu.CommandText = @"
             select first.CariIsim,first.Tip,first.StokIsim, first.TemelMiktar, first.BirimFiyat,first.KdvliBirimFiyat,first.BelgeNo,first.IslemTarihi
             from (
             select top(@SonXKayit) F.CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri SH(NOLOCK)
		            Left Join Fatura F(NOLOCK)
		            On F.FaturaID = SH.UstID
		            Where SH.Silindi = 0
		            and SH.GC = 'G'
                    and SH.Islenmis = 1
		            and SH.Tip IN ('AF','AI')
		            and F.FaturaTuru IN ('AF','AI')
		            and SH.StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu)
		            and F.CariID = @CariID
		            order by  SH.IslemTarihi desc) first
            union all
                select last.CariIsim,last.Tip,last.StokIsim, last.TemelMiktar, last.BirimFiyat,last.KdvliBirimFiyat,last.BelgeNo,last.IslemTarihi
            from (
            select top(@SonXKayit) F.CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri SH(NOLOCK)
		            Left Join Fatura F(NOLOCK)
		            On F.FaturaID = SH.UstID
		            Where SH.Silindi = 0
		            and SH.GC = 'C'
                    and SH.Islenmis = 1
		            and SH.Tip IN ('SF','SI')
		            and F.FaturaTuru IN ('SF','SI')
		            and SH.StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu)
		            and F.CariID = @CariID
		            order by  SH.IslemTarihi desc) last
                ";

                // AddWithValue infers parameter types from the C# values: int for the limit and
                // the ID, string for the code.
                Sorgu.Parameters.AddWithValue("@SonXKayit", SonXKayit);
                Sorgu.Parameters.AddWithValue("@StokKodu", StokKodu);
                Sorgu.Parameters.AddWithValue("@CariID", CariID);
            }
            else
            {
                // The stock-wide branch has no join. The cari name is fetched per row from Fatura
                // by UstID, so rows of every cari are listed.
                Sorgu.CommandText = @"
                        select first.CariIsim,first.Tip,first.StokIsim, first.TemelMiktar, first.BirimFiyat,first.KdvliBirimFiyat,first.BelgeNo,first.IslemTarihi
                    from (
                        select top(@SonXKayit) (CASE WHEN Tip IN ('AF','AI') THEN (Select F.CariIsim from Fatura F(NOLOCK) where FaturaID = UstID) ELSE '' END) CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri (NOLOCK) Where Silindi = 0 and Islenmis = 1 and GC = 'G' and Tip IN ('AF','AI') and StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu) order by  IslemTarihi desc) first
                    union all
                    select last.CariIsim,last.Tip,last.StokIsim, last.TemelMiktar, last.BirimFiyat,last.KdvliBirimFiyat,last.BelgeNo,last.IslemTarihi
                    from (
                        select top(@SonXKayit) (CASE WHEN Tip IN ('SF','SI') THEN (Select F.CariIsim from Fatura F(NOLOCK) where FaturaID = UstID) ELSE '' END) CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri (NOLOCK) Where Silindi = 0 and Islenmis = 1 and GC = 'C' and Tip IN ('SF','SI') and StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu) order by  IslemTarihi desc) last";

                Sorgu.Parameters.AddWithValue("@StokKodu", StokKodu);
                Sorgu.Parameters.AddWithValue("@SonXKayit", SonXKayit);
            }

            // Fill opens the connection only if it is closed and returns it to its previous state
            // afterwards.
            using (DataTable Dt = new DataTable())
            {
                SqlDataAdapter Da = new SqlDataAdapter(Sorgu);
                Da.Fill(Dt);
                grFiyatlar.DataSource = Dt;
            }

            // The second tab repeats the same pattern for documents: entries of types TL/SO and
            // exits of types TK/MO.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            if (CariId != -1)
            {
                Sorgu.CommandText = @"
             select first.CariIsim,first.Tip,first.StokIsim, first.TemelMiktar, first.BirimFiyat,first.KdvliBirimFiyat,first.BelgeNo,first.IslemTarihi
             from (
             select top(@SonXKayit) F.CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri SH(NOLOCK)
		            Left Join Fatura F(NOLOCK)
		            On F.FaturaID = SH.UstID
		            Where SH.Silindi = 0
		            and SH.GC = 'G'
                    and SH.Islenmis = 1
		            and SH.Tip IN ('TL','SO')
		            and F.FaturaTuru IN ('TL','SO')
		            and SH.StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu)
		            and F.CariID = @CariID
		            order by  SH.IslemTarihi desc) first
            union all
                select last.CariIsim,last.Tip,last.StokIsim, last.TemelMiktar, last.BirimFiyat,last.KdvliBirimFiyat,last.BelgeNo,last.IslemTarihi
            from (
            select top(@SonXKayit) F.CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri SH(NOLOCK)
		            Left Join Fatura F(NOLOCK)
		            On F.FaturaID = SH.UstID
		            Where SH.Silindi = 0
		            and SH.GC = 'C'
                    and SH.Islenmis = 1
		            and SH.Tip IN ('TK','MO')
		            and F.FaturaTuru IN ('TK','MO')
		            and SH.StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu)
		            and F.CariID = @CariID
		            order by  SH.IslemTarihi desc) last
                ";

                Sorgu.Parameters.AddWithValue("@SonXKayit", SonXKayit);
                Sorgu.Parameters.AddWithValue("@StokKodu", StokKodu);
                Sorgu.Parameters.AddWithValue("@CariID", CariID);
            }
            else
            {
                // This stock-wide branch has no Islenmis condition, so rows are listed whatever
                // that flag holds.
                Sorgu.CommandText = @"
                select first.CariIsim,first.Tip,first.StokIsim, first.TemelMiktar, first.BirimFiyat,first.KdvliBirimFiyat,first.BelgeNo,first.IslemTarihi
                from (
                select top(@SonXKayit) (CASE WHEN Tip IN ('TL','SO') THEN (Select F.CariIsim from Fatura F(NOLOCK) where FaturaID = UstID) ELSE '' END) CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri (NOLOCK) Where Silindi = 0 and GC = 'G' and Tip IN ('TL','SO') and StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu) order by  IslemTarihi desc) first
                union all
                select last.CariIsim,last.Tip,last.StokIsim, last.TemelMiktar, last.BirimFiyat,last.KdvliBirimFiyat,last.BelgeNo,last.IslemTarihi
                from (
                select top(@SonXKayit) (CASE WHEN Tip IN ('TK','MO') THEN (Select F.CariIsim from Fatura F(NOLOCK) where FaturaID = UstID) ELSE '' END) CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri (NOLOCK) Where Silindi = 0 and GC = 'C' and Tip IN ('TK','MO') and StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu) order by  IslemTarihi desc) last";

                Sorgu.Parameters.AddWithValue("@StokKodu", StokKodu);
                Sorgu.Parameters.AddWithValue("@SonXKayit", SonXKayit);
            }

            using (DataTable Dt = new DataTable())
            {
                SqlDataAdapter Da = new SqlDataAdapter(Sorgu);
                Da.Fill(Dt);
                grFiyatlar2.DataSource = Dt;
            }

            // Warehouse tab: entries AG and exits AC, always stock-wide, in line with that tab's
            // note that the list is not tied to a cari. It runs the same way whichever branch was
            // taken above.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = @"
                select first.CariIsim,first.Tip,first.StokIsim, first.TemelMiktar, first.BirimFiyat,first.KdvliBirimFiyat,first.BelgeNo,first.IslemTarihi
                from (
                select top(@SonXKayit) (CASE WHEN Tip IN ('AG') THEN (Select F.CariIsim from Fatura F(NOLOCK) where FaturaID = UstID) ELSE '' END) CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri (NOLOCK) Where Silindi = 0 and GC = 'G' and Tip IN ('AG') and StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu) order by  IslemTarihi desc) first
                union all
                select last.CariIsim,last.Tip,last.StokIsim, last.TemelMiktar, last.BirimFiyat,last.KdvliBirimFiyat,last.BelgeNo,last.IslemTarihi
                from (
                select top(@SonXKayit) (CASE WHEN Tip IN ('AC') THEN (Select F.CariIsim from Fatura F(NOLOCK) where FaturaID = UstID) ELSE '' END) CariIsim,StokIsim,TemelMiktar,ISNULL(KdvsizIndirimliBirimFiyat,0) BirimFiyat,ISNULL(KdvsizIndirimliBirimFiyat,0)+((ISNULL(KdvsizIndirimliBirimFiyat,0)*Kdv)/100) as KdvliBirimFiyat,Tip,BelgeNo,IslemTarihi from StokHareketleri (NOLOCK) Where Silindi = 0 and GC = 'C' and Tip IN ('AC') and StokID = (Select S.StokID From Stoklar S(NOLOCK) Where S.Silindi = 0 and S.Hizmet = 0 and S.StokKod = @StokKodu) order by  IslemTarihi desc) last";

            Sorgu.Parameters.AddWithValue("@StokKodu", StokKodu);
            Sorgu.Parameters.AddWithValue("@SonXKayit", SonXKayit);

            using (DataTable Dt = new DataTable())
            {
                SqlDataAdapter Da = new SqlDataAdapter(Sorgu);
                Da.Fill(Dt);
                grAmbar.DataSource = Dt;
            }


            // gvAmbar has no designed columns, so these columns exist only because binding the
            // table just above generated them; this block must stay after that assignment. It
            // formats with Ondalik, not OndalikFiyat, so Ondalik 2 shows 3.456 as 3.46.
            gvAmbar.Columns["BirimFiyat"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvAmbar.Columns["KdvliBirimFiyat"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvAmbar.Columns["TemelMiktar"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvAmbar.Columns["BirimFiyat"].DisplayFormat.FormatString = "N" + stokParametre.Ondalik;
            gvAmbar.Columns["KdvliBirimFiyat"].DisplayFormat.FormatString = "N" + stokParametre.Ondalik;
            gvAmbar.Columns["TemelMiktar"].DisplayFormat.FormatString = "N" + stokParametre.Ondalik;

            // Switches the shared command to stored-procedure mode, which is why each text query
            // resets CommandType before it runs.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_BekleyenSiparisler";
            Sorgu.Parameters.AddWithValue("@Tur", "MO");
            // The stock ID comes from txtStokKodu.Tag, not from StokKodu, so it must be set on the
            // form before Load.
            Sorgu.Parameters.AddWithValue("@StokID", txtStokKodu.Tag);
            Sorgu.Parameters.AddWithValue("@SadeceBekleyenler", 1);
            // Ds.Tables[0] requires the procedure to return at least one result set.
            using (DataSet Ds = new DataSet())
            {
                SqlDataAdapter Da = new SqlDataAdapter(Sorgu);
                Da.Fill(Ds);
                grAlinanSiparis.DataSource = Ds.Tables[0];
            }

            // Highlights the remaining-quantity column. That column is defined at design time, so
            // this works even when no rows come back.
            gvAlinanSiparis.Columns["KalanMiktar"].AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Bold);
            gvAlinanSiparis.Columns["KalanMiktar"].AppearanceCell.BackColor = ColorTranslator.FromHtml("#c0392b");
            gvAlinanSiparis.Columns["KalanMiktar"].AppearanceCell.ForeColor = Color.White;

            // Same procedure with @Tur "SO" for the second open-order tab, with the same stock ID
            // and pending-only flag.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_BekleyenSiparisler";
            Sorgu.Parameters.AddWithValue("@Tur", "SO");
            Sorgu.Parameters.AddWithValue("@StokID", txtStokKodu.Tag);
            Sorgu.Parameters.AddWithValue("@SadeceBekleyenler", 1);
            using (DataSet Ds = new DataSet())
            {
                SqlDataAdapter Da = new SqlDataAdapter(Sorgu);
                Da.Fill(Ds);
                grVerilenSiparis.DataSource = Ds.Tables[0];
            }

            gvVerilenSiparis.Columns["KalanMiktar"].AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Bold);
            gvVerilenSiparis.Columns["KalanMiktar"].AppearanceCell.BackColor = ColorTranslator.FromHtml("#c0392b");
            gvVerilenSiparis.Columns["KalanMiktar"].AppearanceCell.ForeColor = Color.White;
        }

        /// <summary>
        /// Colors invoice-grid rows by Tip: AF, SF, AI and SI each get a bold font and their own
        /// background. The checks are separate ifs, but the codes are distinct, so at most one
        /// matches. White text is applied to every row.
        /// </summary>
        private void gvFiyatlar_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                if (Convert.ToString(gvFiyatlar.GetRowCellValue(e.RowHandle, "Tip")) == "AF")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#2980b9");
                }
                if (Convert.ToString(gvFiyatlar.GetRowCellValue(e.RowHandle, "Tip")) == "SF")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#c0392b");
                }
                if (Convert.ToString(gvFiyatlar.GetRowCellValue(e.RowHandle, "Tip")) == "AI")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#16a085");
                }
                if (Convert.ToString(gvFiyatlar.GetRowCellValue(e.RowHandle, "Tip")) == "SI")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#2c3e50");
                }

                e.Appearance.ForeColor = Color.White;
            }
            catch (Exception ex)
            {
                // A styling error is logged through the shared command and not rethrown, so
                // painting continues.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Negative handles, meaning no focused data row, are ignored. Yes copies BirimFiyat and No
        /// copies KdvliBirimFiyat. The value passes through a string before Convert.ToDecimal,
        /// which parses it with the current culture.
        /// </summary>
        private void gvFiyatlar_DoubleClick(object sender, EventArgs e)
        {
            if (gvFiyatlar.FocusedRowHandle >= 0)
            {
                DialogResult FiyatKontrol = MessageBox.Show("Birim Fiyatmı Aktarılsın?\nBirimFiyat için 'Evet'\nKdvDahilFiyat için 'Hayır' Tıklayınız.", "Fiyat Seçimi Uyarısı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                string Deger;
                if (FiyatKontrol == DialogResult.Yes)
                {
                    Deger = Convert.ToString(gvFiyatlar.GetRowCellValue(gvFiyatlar.FocusedRowHandle, "BirimFiyat"));
                }
                else
                {
                    Deger = Convert.ToString(gvFiyatlar.GetRowCellValue(gvFiyatlar.FocusedRowHandle, "KdvliBirimFiyat"));
                }
                frm.gvKalemler.SetRowCellValue(frm.gvKalemler.FocusedRowHandle, frm.colFiyat, Convert.ToDecimal(Deger));
                frm.SatirHesapla();
                Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so Escape closes the form even when a grid or editor has focus.
        /// </summary>
        private void FrmSonFiyatlar_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Same coloring scheme for the order grid, using codes MO, SO, TL and TK.
        /// </summary>
        private void gvFiyatlar2_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                if (Convert.ToString(gvFiyatlar2.GetRowCellValue(e.RowHandle, "Tip")) == "MO")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#162085");
                }
                if (Convert.ToString(gvFiyatlar2.GetRowCellValue(e.RowHandle, "Tip")) == "SO")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#2c3350");
                }
                if (Convert.ToString(gvFiyatlar2.GetRowCellValue(e.RowHandle, "Tip")) == "TL")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#304c33");
                }
                if (Convert.ToString(gvFiyatlar2.GetRowCellValue(e.RowHandle, "Tip")) == "TK")
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.BackColor = ColorTranslator.FromHtml("#35304c");
                }

                e.Appearance.ForeColor = Color.White;
            }
            catch (Exception ex)
            {
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Same copy flow as the invoice-grid double-click, but it reads from the order grid.
        /// </summary>
        private void gvFiyatlar2_DoubleClick(object sender, EventArgs e)
        {
            if (gvFiyatlar2.FocusedRowHandle >= 0)
            {
                DialogResult FiyatKontrol = MessageBox.Show("Birim Fiyatmı Aktarılsın?\nBirimFiyat için 'Evet'\nKdvDahilFiyat için 'Hayır' Tıklayınız.", "Fiyat Seçimi Uyarısı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                string Deger;
                if (FiyatKontrol == DialogResult.Yes)
                {
                    Deger = Convert.ToString(gvFiyatlar2.GetRowCellValue(gvFiyatlar2.FocusedRowHandle, "BirimFiyat"));
                }
                else
                {
                    Deger = Convert.ToString(gvFiyatlar2.GetRowCellValue(gvFiyatlar2.FocusedRowHandle, "KdvliBirimFiyat"));
                }
                frm.gvKalemler.SetRowCellValue(frm.gvKalemler.FocusedRowHandle, frm.colFiyat, Convert.ToDecimal(Deger));
                frm.SatirHesapla();
                Close();
            }
        }

        /// <summary>
        /// Same copy flow for the warehouse grid. Its BirimFiyat and KdvliBirimFiyat come from the
        /// warehouse query's column aliases.
        /// </summary>
        private void gvAmbar_DoubleClick(object sender, EventArgs e)
        {
            if (gvAmbar.FocusedRowHandle >= 0)
            {
                DialogResult FiyatKontrol = MessageBox.Show("Birim Fiyatmı Aktarılsın?\nBirimFiyat için 'Evet'\nKdvDahilFiyat için 'Hayır' Tıklayınız.", "Fiyat Seçimi Uyarısı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                string Deger;
                if (FiyatKontrol == DialogResult.Yes)
                {
                    Deger = Convert.ToString(gvAmbar.GetRowCellValue(gvAmbar.FocusedRowHandle, "BirimFiyat"));
                }
                else
                {
                    Deger = Convert.ToString(gvAmbar.GetRowCellValue(gvAmbar.FocusedRowHandle, "KdvliBirimFiyat"));
                }
                frm.gvKalemler.SetRowCellValue(frm.gvKalemler.FocusedRowHandle, frm.colFiyat, Convert.ToDecimal(Deger));
                frm.SatirHesapla();
                Close();
            }
        }
    }
}
