/*
 * Copies an invoice's stock movements and bank movements from the database behind BuBaglanti into
 * the one behind KarsiBaglanti, and Sayac asks the target for a new invoice number.
 * stokHareketiAktar reads each undeleted movement of the source invoice and, before saving it with
 * p_fat_StokHareketiKaydet, makes sure its stock card and depot exist in the target. It matches
 * them by StokKod and DepoKod, and copies the card with its prices and units, or the depot, when a
 * match is missing. BankaHareketiAktar copies undeleted bank rows with a plain insert and no such
 * lookups. Both methods take the target invoice number and parent ID from the caller, and copy the
 * remaining columns as they are. Nested lookups each open their own SqlConnection, because by
 * default a connection that is streaming a SqlDataReader cannot run another command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        #region FONKSİYONLAR
        #region STOK HAREKETİ
        public string Sayac(string FaturaTuru)
        {
            string FaturaNo = "";
            SqlCommand Sorgu = new SqlCommand();
            SqlConnection AktarilanBaglanti = new SqlConnection(KarsiBaglanti);
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_fat_FaturaNoOlustur";
            // @ID is sent as the string "-1", not as an int, so AddWithValue types it as a string
            // parameter.
            Sorgu.Parameters.AddWithValue("@ID", "-1");
            Sorgu.Connection = AktarilanBaglanti;
            // The connection is opened before the try, so a failure to open is not caught by the
            // handler below and propagates to the caller.
            AktarilanBaglanti.Open();
            try
            {
                // Only "SF", "AF" and "MF" add @TIP, each passing its own value unchanged. Any
                // other value, including null, matches no case, so the procedure is called with
                // @ID alone.
                switch (FaturaTuru)
                {
                    case "SF":
                        Sorgu.Parameters.AddWithValue("@TIP", "SF");
                        break;
                    case "AF":
                        Sorgu.Parameters.AddWithValue("@TIP", "AF");
                        break;
                    case "MF":
                        Sorgu.Parameters.AddWithValue("@TIP", "MF");
                        break;
                }

            }
            catch (Exception Hata)
            {
                IDUtils.Hata.YKHata.Kaydet(this.Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, Hata.Message, Hata.ToString());
            }
            // Convert.ToString turns a null or DBNull result into an empty string, so a call that
            // yields no row returns "" rather than null.
            FaturaNo = Convert.ToString(Sorgu.ExecuteScalar());
            AktarilanBaglanti.Close();
            return FaturaNo;
        }
        /// <summary>
        /// Copies every undeleted StokHareketleri row whose UstID is FaturaID from the source into
        /// the target, hanging each copy under SonFaturaID and stamping it with FaturaNo as
        /// BelgeNo. For each movement it first ensures the stock card and the depot exist in the
        /// target, copying them when they are missing. No transaction spans these calls, so rows
        /// written before an exception stay in the target.
        /// </summary>
        void stokHareketiAktar(string FaturaID,string FaturaNo,string SonFaturaID)
        {
            //BU PROGRAMDA
            SqlConnection AktarilanBaglantiBu = new SqlConnection(BuBaglanti);
            // This connection stays busy with the DurBu reader until the loop ends. That is why
            // every other source query in the loop opens a new connection instead of reusing this
            // one.
            SqlCommand SorguBu = new SqlCommand();
            SorguBu.Connection = AktarilanBaglantiBu;
            AktarilanBaglantiBu.Open();
            SorguBu.CommandText = "select * from StokHareketleri where UstID = @UstID and Silindi = 0";
            SorguBu.Parameters.AddWithValue("@UstID", FaturaID);
            SqlDataReader DurBu = SorguBu.ExecuteReader();
            //KARSI PROGRAM BAĞLANTISI
            SqlConnection AktarilanBaglanti = new SqlConnection(KarsiBaglanti);
            // One target command and connection serve every movement. Only the parameters change
            // between rows.
            SqlCommand Sorgu = new SqlCommand();
            Sorgu.Connection = AktarilanBaglanti;
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_fat_StokHareketiKaydet";
            // The target connection is opened once and stays open for the whole loop.
            AktarilanBaglanti.Open();
            while (DurBu.Read())
            {
                // Parameters are rebuilt for each row. Without this Clear, the second movement
                // would add a second @StokID and every other name again.
                Sorgu.Parameters.Clear();
                string StokID = DurBu["StokID"].ToString();
                // The movement's Tip is kept because it selects which price rows
                // p_StokFiyatlariniGetir returns when the card has to be copied.
                string Tip = DurBu["Tip"].ToString();
                string StokKod = "";
                SqlConnection AktarilanBaglanti2 = new SqlConnection(BuBaglanti);
                SqlCommand Sorgu2 = new SqlCommand();
                Sorgu2.Connection = AktarilanBaglanti2;
                // The card's code is the key shared by both databases. If the source has no card
                // for this StokID, ExecuteScalar yields null and StokKod becomes "".
                Sorgu2.CommandText = "select StokKod from Stoklar where StokID = @StokID";
                Sorgu2.Parameters.AddWithValue("@StokID", StokID);
                AktarilanBaglanti2.Open();
                StokKod = Convert.ToString(Sorgu2.ExecuteScalar());
                AktarilanBaglanti2.Close();
                SqlConnection AktarilanBaglanti3 = new SqlConnection(KarsiBaglanti);
                SqlCommand Sorgu3 = new SqlCommand();
                Sorgu3.Connection = AktarilanBaglanti3;
                Sorgu3.CommandType = CommandType.StoredProcedure;
                // Asks the target whether a card with this StokKod exists, with @ID fixed at -1.
                Sorgu3.CommandText = "p_StokKayitKontrol";
                AktarilanBaglanti3.Open();
                string Kontrol2 = "0";
                Sorgu3.Parameters.AddWithValue("@ID", -1);
                Sorgu3.Parameters.AddWithValue("@StokKod", StokKod);
                Kontrol2 = Convert.ToString(Sorgu3.ExecuteScalar());
                AktarilanBaglanti3.Close();
                // Only a result of exactly "0" leads to copying the card. Any other value,
                // including "" from a null result, is treated as already present, and the movement
                // is saved with the code alone.
                if (Kontrol2 == "0")
                {
                    // Will hold the target's key for the card copied here. Its prices and units
                    // are attached to it.
                    string YeniStokID = "";
                    //BU PROGRAMDA
                    SqlConnection AktarilanBaglantiBuPr = new SqlConnection(BuBaglanti);
                    SqlCommand SorguBuPr = new SqlCommand();
                    SorguBuPr.Connection = AktarilanBaglantiBuPr;
                    SorguBuPr.Parameters.Clear();
                    SorguBuPr.CommandType = CommandType.Text;
                    AktarilanBaglantiBuPr.Open();
                    // Reads the full source card plus the code of its depot through a correlated
                    // subquery. If the card's DepoID matches no depot, DepoKodu comes back NULL.
                    SorguBuPr.CommandText = "select *, (select D.DepoKod from Depolar D where D.DepoID = Stoklar.DepoID) DepoKodu from Stoklar Where StokID = @ID";
                    SorguBuPr.Parameters.AddWithValue("@ID", StokID);
                    SqlDataReader DurBuPr = SorguBuPr.ExecuteReader();
                    //KARSI PROGRAM BAĞLANTISI
                    SqlConnection AktarilanBaglantiPr = new SqlConnection(KarsiBaglanti);
                    SqlCommand SorguPr = new SqlCommand();
                    SorguPr.Connection = AktarilanBaglantiPr;
                    SorguPr.Parameters.Clear();
                    SorguPr.CommandType = CommandType.StoredProcedure;
                    SorguPr.CommandText = "p_StokKaydet";
                    AktarilanBaglantiPr.Open();
                    // Each card row returned is saved into the target, followed by its prices and
                    // units under the key read back after the save.
                    while (DurBuPr.Read())
                    {
                        SorguPr.Parameters.Clear();
                        // The card is saved with @ID -1, and its new key is then looked up by
                        // StokKod just below.
                        SorguPr.Parameters.AddWithValue("@ID", -1);
                        SorguPr.Parameters.AddWithValue("@Durumu", DurBuPr["Durumu"]);
                        SorguPr.Parameters.AddWithValue("@KayitTarihi", DurBuPr["KayitTarihi"]);
                        SorguPr.Parameters.AddWithValue("@StokKod", DurBuPr["StokKod"]);
                        SorguPr.Parameters.AddWithValue("@StokIsim", DurBuPr["StokIsim"]);
                        SorguPr.Parameters.AddWithValue("@Barkod", DurBuPr["Barkod"]);
                        SorguPr.Parameters.AddWithValue("@OlcuBirimi", DurBuPr["OlcuBirimi"]);
                        // The source depot's code is passed, since DepoID differs between the
                        // databases.
                        SorguPr.Parameters.AddWithValue("@DepoKodu", DurBuPr["DepoKodu"]);
                        SorguPr.Parameters.AddWithValue("@KdvAlis", DurBuPr["KdvAlis"]);
                        SorguPr.Parameters.AddWithValue("@KdvSatis", DurBuPr["KdvSatis"]);
                        SorguPr.Parameters.AddWithValue("@Otv", DurBuPr["Otv"]);
                        SorguPr.Parameters.AddWithValue("@OtvFiyat", DurBuPr["OtvFiyat"]);
                        SorguPr.Parameters.AddWithValue("@Oiv", DurBuPr["Oiv"]);
                        SorguPr.Parameters.AddWithValue("@TevkifatPay", DurBuPr["TevkifatPay"]);
                        SorguPr.Parameters.AddWithValue("@TevkifatPayda", DurBuPr["TevkifatPayda"]);
                        SorguPr.Parameters.AddWithValue("@UreticiKodu", DurBuPr["UreticiKodu"]);
                        SorguPr.Parameters.AddWithValue("@GrupKodu1ID", DurBuPr["GrupKodu1ID"]);
                        SorguPr.Parameters.AddWithValue("@GrupKodu2ID", DurBuPr["GrupKodu2ID"]);
                        SorguPr.Parameters.AddWithValue("@GrupKodu3ID", DurBuPr["GrupKodu3ID"]);
                        SorguPr.Parameters.AddWithValue("@GrupKodu4ID", DurBuPr["GrupKodu4ID"]);
                        SorguPr.Parameters.AddWithValue("@GrupKodu5ID", DurBuPr["GrupKodu5ID"]);
                        SorguPr.Parameters.AddWithValue("@GrupKodu6ID", DurBuPr["GrupKodu6ID"]);
                        SorguPr.Parameters.AddWithValue("@Aciklama1", DurBuPr["Aciklama1"]);
                        SorguPr.Parameters.AddWithValue("@Aciklama2", DurBuPr["Aciklama2"]);
                        SorguPr.Parameters.AddWithValue("@Aciklama3", DurBuPr["Aciklama3"]);
                        SorguPr.Parameters.AddWithValue("@Aciklama4", DurBuPr["Aciklama4"]);
                        SorguPr.Parameters.AddWithValue("@UreticiFirmaID", DurBuPr["UreticiFirmaID"]);
                        SorguPr.Parameters.AddWithValue("@MarkaID", DurBuPr["MarkaID"]);
                        SorguPr.Parameters.AddWithValue("@ModelID", DurBuPr["ModelID"]);
                        SorguPr.Parameters.AddWithValue("@BedenID", DurBuPr["BedenID"]);
                        SorguPr.Parameters.AddWithValue("@RenkID", DurBuPr["RenkID"]);
                        SorguPr.Parameters.AddWithValue("@KaliteID", DurBuPr["KaliteID"]);
                        SorguPr.Parameters.AddWithValue("@KayitYapanKullanici", DurBuPr["KayitYapanKullanici"]);
                        SorguPr.Parameters.AddWithValue("@IskontoAlis1", DurBuPr["IskontoAlis1"]);
                        SorguPr.Parameters.AddWithValue("@IskontoAlis2", DurBuPr["IskontoAlis2"]);
                        SorguPr.Parameters.AddWithValue("@IskontoAlis3", DurBuPr["IskontoAlis3"]);
                        SorguPr.Parameters.AddWithValue("@IskontoAlis4", DurBuPr["IskontoAlis4"]);
                        SorguPr.Parameters.AddWithValue("@IskontoSatis1", DurBuPr["IskontoSatis1"]);
                        SorguPr.Parameters.AddWithValue("@IskontoSatis2", DurBuPr["IskontoSatis2"]);
                        SorguPr.Parameters.AddWithValue("@IskontoSatis3", DurBuPr["IskontoSatis3"]);
                        SorguPr.Parameters.AddWithValue("@IskontoSatis4", DurBuPr["IskontoSatis4"]);
                        SorguPr.Parameters.AddWithValue("@VadeGunu", DurBuPr["VadeGunu"]);
                        SorguPr.Parameters.AddWithValue("@MinimumStok", DurBuPr["MinimumStok"]);
                        SorguPr.Parameters.AddWithValue("@MaxsimumStok", DurBuPr["MaxsimumStok"]);
                        SorguPr.Parameters.AddWithValue("@LimitUyarisi", DurBuPr["LimitUyarisi"]);
                        SorguPr.Parameters.AddWithValue("@LimitDisindaIslemiDurdur", DurBuPr["LimitDisindaIslemiDurdur"]);
                        SorguPr.Parameters.AddWithValue("@EksiBakiyeUyarisi", DurBuPr["EksiBakiyeUyarisi"]);
                        SorguPr.Parameters.AddWithValue("@EksiBakiyedeIslemiDurdur", DurBuPr["EksiBakiyedeIslemiDurdur"]);
                        SorguPr.Parameters.AddWithValue("@StokKilitle", DurBuPr["StokKilitle"]);
                        SorguPr.Parameters.AddWithValue("@GiristeSeriKullan", DurBuPr["GiristeSeriKullan"]);
                        SorguPr.Parameters.AddWithValue("@CikistaSeriKullan", DurBuPr["CikistaSeriKullan"]);
                        SorguPr.Parameters.AddWithValue("@SeriOnDeger", DurBuPr["SeriOnDeger"]);
                        SorguPr.Parameters.AddWithValue("@AnaStokID", DurBuPr["AnaStokID"]);
                        SorguPr.Parameters.AddWithValue("@TeraziUrunu", DurBuPr["TeraziUrunu"]);
                        SorguPr.Parameters.AddWithValue("@MinFiyat", DurBuPr["MinFiyat"]);
                        SorguPr.Parameters.AddWithValue("@VarsayilanDepo", DurBuPr["VarsayilanDepo"]);
                        // The column's string form is encoded as UTF-8 and sent as a byte array. A
                        // NULL column gives DBNull.ToString(), which is "", so the target gets an
                        // empty array rather than NULL.
                        byte[] data = Encoding.UTF8.GetBytes(DurBuPr["ModelDataTable"].ToString());
                        SorguPr.Parameters.AddWithValue("@ModelDataTable", data);
                        SorguPr.Parameters.AddWithValue("@FiyatTipi", DurBuPr["FiyatTipi"]);
                        SorguPr.Parameters.AddWithValue("@BoyutGrupKodu", DurBuPr["BoyutGrupKodu"]);
                        SorguPr.Parameters.AddWithValue("@Boyut_Guid", DurBuPr["Boyut_Guid"]);
                        // Saves the card on AktarilanBaglantiPr. The key lookup that follows needs
                        // its own connection.
                        SorguPr.ExecuteNonQuery();
                        SqlConnection AktarilanBaglantiPr2 = new SqlConnection(KarsiBaglanti);
                        SqlCommand SorguPr2 = new SqlCommand();
                        SorguPr2.Connection = AktarilanBaglantiPr2;
                        SorguPr2.Parameters.Clear();
                        SorguPr2.CommandType = CommandType.Text;
                        // The card just saved is found by its code, so a card another user
                        // saves meanwhile is not taken for it.
                        SorguPr2.CommandText = "SELECT StokID FROM Stoklar WHERE StokKod = @StokKod ORDER BY StokID DESC";
                        SorguPr2.Parameters.AddWithValue("@StokKod", StokKod);
                        AktarilanBaglantiPr2.Open();
                        // ExecuteScalar takes the first row, so with several cards sharing the
                        // code the highest StokID wins. If none is found, YeniStokID is "".
                        YeniStokID = Convert.ToString(SorguPr2.ExecuteScalar());
                        AktarilanBaglantiPr2.Close();
                        //STOKFİYATLARINI KAYDET
                        SqlConnection AktarilanBaglantiKP = new SqlConnection(BuBaglanti);
                        SqlCommand SorguKP = new SqlCommand();
                        SorguKP.Connection = AktarilanBaglantiKP;
                        SorguKP.Parameters.Clear();
                        SorguKP.CommandType = CommandType.StoredProcedure;
                        AktarilanBaglantiKP.Open();
                        SorguKP.CommandText = "p_StokFiyatlariniGetir";
                        // The source card's own StokID selects its prices, and the movement's Tip
                        // narrows them.
                        SorguKP.Parameters.AddWithValue("@ID", StokID);
                        SorguKP.Parameters.AddWithValue("@Tip", Tip);
                        SqlDataReader DurKP = SorguKP.ExecuteReader();
                        SqlConnection AktarilanBaglantiKP2 = new SqlConnection(KarsiBaglanti);
                        SqlCommand SorguKP2 = new SqlCommand();
                        SorguKP2.Connection = AktarilanBaglantiKP2;
                        SorguKP2.Parameters.Clear();
                        SorguKP2.CommandType = CommandType.StoredProcedure;
                        AktarilanBaglantiKP2.Open();
                        SorguKP2.CommandText = "p_StokFiyatKaydet";
                        // Each price row is recreated in the target under YeniStokID with
                        // @StokFiyatID -1, so the source key is never reused.
                        while (DurKP.Read())
                        {
                            SorguKP2.Parameters.Clear();
                            SorguKP2.Parameters.AddWithValue("@StokFiyatID", -1);
                            SorguKP2.Parameters.AddWithValue("@StokID", YeniStokID);
                            SorguKP2.Parameters.AddWithValue("@Sira", DurKP["Sira"]);
                            SorguKP2.Parameters.AddWithValue("@DovizKod", DurKP["DovizKod"]);
                            SorguKP2.Parameters.AddWithValue("@Fiyat", DurKP["Fiyat"]);
                            SorguKP2.Parameters.AddWithValue("@Tutar", DurKP["Tutar"]);
                            SorguKP2.Parameters.AddWithValue("@BirimKodu", DurKP["BirimKodu"]);
                            SorguKP2.Parameters.AddWithValue("@BirimAdi", DurKP["BirimAdi"]);
                            SorguKP2.Parameters.AddWithValue("@Tip", DurKP["Tip"]);
                            SorguKP2.Parameters.AddWithValue("@KayitYapanKullanici", DurKP["KayitYapanKullanici"]);
                            SorguKP2.Parameters.AddWithValue("@KaynakTuru", DurKP["KaynakTuru"]);
                            SorguKP2.Parameters.AddWithValue("@KarMarji", DurKP["KarMarji"]);
                            SorguKP2.ExecuteNonQuery();
                        }
                        // The reader is closed before the connections it and the inserts used.
                        DurKP.Close();
                        AktarilanBaglantiKP2.Close();
                        AktarilanBaglantiKP.Close();
                        //STOKBİRİMLERİNİ KAYDET
                        SqlConnection AktarilanBaglantiSB = new SqlConnection(BuBaglanti);
                        SqlCommand SorguSB = new SqlCommand();
                        SorguSB.Connection = AktarilanBaglantiSB;
                        SorguSB.Parameters.Clear();
                        SorguSB.CommandType = CommandType.Text;
                        AktarilanBaglantiSB.Open();
                        // Every unit row of the source card is read, with no Silindi filter,
                        // unlike the movements.
                        SorguSB.CommandText = "select * from StokBirim where StokID = @StokID";
                        SorguSB.Parameters.AddWithValue("@StokID", StokID);
                        SqlDataReader DurSB = SorguSB.ExecuteReader();
                        SqlConnection AktarilanBaglantiSB2 = new SqlConnection(KarsiBaglanti);
                        SqlCommand SorguSB2 = new SqlCommand();
                        SorguSB2.Connection = AktarilanBaglantiSB2;
                        SorguSB2.Parameters.Clear();
                        SorguSB2.CommandType = CommandType.StoredProcedure;
                        AktarilanBaglantiSB2.Open();
                        SorguSB2.CommandText = "p_StokBirimKaydet";
                        // Units are written under YeniStokID with @StokBirimID -1, the same
                        // remapping as prices.
                        while (DurSB.Read())
                        {
                            SorguSB2.Parameters.Clear();
                            SorguSB2.Parameters.AddWithValue("@StokBirimID", -1);
                            SorguSB2.Parameters.AddWithValue("@StokID", YeniStokID);
                            SorguSB2.Parameters.AddWithValue("@BirimKodu", DurSB["BirimKodu"]);
                            SorguSB2.Parameters.AddWithValue("@Pay", DurSB["Pay"]);
                            SorguSB2.Parameters.AddWithValue("@Payda", DurSB["Payda"]);
                            SorguSB2.Parameters.AddWithValue("@Barkod", DurSB["Barkod"]);
                            SorguSB2.Parameters.AddWithValue("@En", DurSB["En"]);
                            SorguSB2.Parameters.AddWithValue("@Boy", DurSB["Boy"]);
                            SorguSB2.Parameters.AddWithValue("@Yukseklik", DurSB["Yukseklik"]);
                            SorguSB2.Parameters.AddWithValue("@Agirlik", DurSB["Agirlik"]);
                            SorguSB2.Parameters.AddWithValue("@KayitYapanKullanici", DurSB["KayitYapanKullanici"]);
                            SorguSB2.ExecuteNonQuery();
                        }
                        DurSB.Close();
                        AktarilanBaglantiSB.Close();
                        AktarilanBaglantiSB2.Close();


                    }
                    // The card reader and both of its connections are closed only after all of its
                    // rows, prices and units are copied.
                    DurBuPr.Close();
                    AktarilanBaglantiBuPr.Close();
                    AktarilanBaglantiPr.Close();
                    // The movement refers to the card by its StokKod, passed as @StokID, whether
                    // or not the card had to be copied.
                    Sorgu.Parameters.AddWithValue("@StokID", StokKod);
                }
                else
                {
                    // The card already exists in the target, so the code alone is passed.
                    Sorgu.Parameters.AddWithValue("@StokID", StokKod);
                }
                //Depo Eğer Yoksa Yöntemi
                string DepoKod = "";
                // An indexer on an open reader returns DBNull.Value for a NULL column, so a
                // movement without a depot takes the else branch.
                if (!(DurBu["DepoID"] is DBNull))
                {
                    // Source DepoID, used to read the code here and, if needed, the whole depot
                    // record.
                    string DepoID = DurBu["DepoID"].ToString();
                    SqlConnection AktarilanBaglantiBDu1 = new SqlConnection(BuBaglanti);
                    SqlCommand SorguBDu1 = new SqlCommand();
                    SorguBDu1.Connection = AktarilanBaglantiBDu1;
                    SorguBDu1.CommandText = "select DepoKod from Depolar where DepoID = @DepoID";
                    SorguBDu1.Parameters.AddWithValue("@DepoID", DepoID);
                    AktarilanBaglantiBDu1.Open();
                    // If the source has no depot with this ID, DepoKod becomes "" and the target
                    // lookup runs with an empty code.
                    DepoKod = Convert.ToString(SorguBDu1.ExecuteScalar());
                    AktarilanBaglantiBDu1.Close();
                    SqlConnection AktarilanBaglantiPrDP = new SqlConnection(KarsiBaglanti);
                    SqlCommand SorguPrDP = new SqlCommand();
                    SorguPrDP.Connection = AktarilanBaglantiPrDP;
                    SorguPrDP.CommandType = CommandType.StoredProcedure;
                    // Target lookup of the depot by code, with @ID fixed at -1.
                    SorguPrDP.CommandText = "p_DepoGetirKod";
                    SorguPrDP.Parameters.Clear();
                    SorguPrDP.Parameters.AddWithValue("@ID", -1);
                    SorguPrDP.Parameters.AddWithValue("@DepoKod", DepoKod);
                    AktarilanBaglantiPrDP.Open();
                    // A row means the target has the depot, and its DepoID goes with the movement.
                    // The reader and its connection are used only for this check.
                    SqlDataReader DurPrDP = SorguPrDP.ExecuteReader();
                    bool DepoVar = DurPrDP.Read();
                    if (DepoVar)
                        Sorgu.Parameters.AddWithValue("@DepoID", DurPrDP["DepoID"]);
                    DurPrDP.Close();
                    AktarilanBaglantiPrDP.Close();
                    // Only when the target has no depot with this code is the source depot copied
                    // and its new key read back.
                    if (!DepoVar)
                    {
                        SqlConnection AktarilanBaglantiPrDPK = new SqlConnection(BuBaglanti);
                        SqlCommand SorguPrDPK = new SqlCommand();
                        SorguPrDPK.Connection = AktarilanBaglantiPrDPK;
                        SorguPrDPK.CommandType = CommandType.StoredProcedure;
                        SorguPrDPK.CommandText = "p_DepoGetir";
                        SorguPrDPK.Parameters.Clear();
                        // The source depot is fetched by its source ID, not by code.
                        SorguPrDPK.Parameters.AddWithValue("@ID", DepoID);
                        AktarilanBaglantiPrDPK.Open();
                        SqlConnection AktarilanBaglantiPrDPK2 = new SqlConnection(KarsiBaglanti);
                        SqlCommand SorguPrDPK2 = new SqlCommand();
                        SorguPrDPK2.Connection = AktarilanBaglantiPrDPK2;
                        SorguPrDPK2.CommandType = CommandType.StoredProcedure;
                        SorguPrDPK2.CommandText = "p_DepoKaydet";
                        SorguPrDPK2.Parameters.Clear();
                        AktarilanBaglantiPrDPK2.Open();
                        // The reader on the source connection runs while inserts go through the
                        // separate target connection opened above.
                        SqlDataReader DurPrKD = SorguPrDPK.ExecuteReader();
                        while (DurPrKD.Read())
                        {
                            SorguPrDPK2.Parameters.Clear();
                            // Each depot row is saved with @ID -1, and its key is found afterwards
                            // by DepoKod.
                            SorguPrDPK2.Parameters.AddWithValue("@ID", -1);
                            SorguPrDPK2.Parameters.AddWithValue("@SubeID", DurPrKD["SubeID"]);
                            SorguPrDPK2.Parameters.AddWithValue("@Aktif", DurPrKD["Aktif"]);
                            SorguPrDPK2.Parameters.AddWithValue("@DepoKod", DurPrKD["DepoKod"]);
                            SorguPrDPK2.Parameters.AddWithValue("@DepoIsim", DurPrKD["DepoIsim"]);
                            SorguPrDPK2.Parameters.AddWithValue("@DepoTelefon", DurPrKD["DepoTelefon"]);
                            SorguPrDPK2.Parameters.AddWithValue("@DepoSorumlusu", DurPrKD["DepoSorumlusu"]);
                            SorguPrDPK2.Parameters.AddWithValue("@DepoAdres", DurPrKD["DepoAdres"]);
                            SorguPrDPK2.Parameters.AddWithValue("@Kilitli", DurPrKD["Kilitli"]);
                            SorguPrDPK2.Parameters.AddWithValue("@EksiBAkiyeUyarisiVerilsin", DurPrKD["EksiBAkiyeUyarisiVerilsin"]);
                            SorguPrDPK2.Parameters.AddWithValue("@EksiBakiyedeIslemiDurdur", DurPrKD["EksiBakiyedeIslemiDurdur"]);
                            SorguPrDPK2.Parameters.AddWithValue("@DepoFiyatTipi", DurPrKD["DepoFiyatTipi"]);
                            SorguPrDPK2.Parameters.AddWithValue("@KayitYapanKullanici", DurPrKD["KayitYapanKullanici"]);
                            SorguPrDPK2.Parameters.AddWithValue("@YetkiliKullanici", DurPrKD["YetkiliKullanici"]);
                            SorguPrDPK2.ExecuteNonQuery();
                        }
                        DurPrKD.Close();
                        AktarilanBaglantiPrDPK.Close();
                        AktarilanBaglantiPrDPK2.Close();
                        string YeniDepoID = "";
                        SqlConnection AktarilanBaglantiPrDPK3 = new SqlConnection(KarsiBaglanti);
                        SqlCommand SorguPrDPK3 = new SqlCommand();
                        SorguPrDPK3.Connection = AktarilanBaglantiPrDPK3;
                        SorguPrDPK3.Parameters.Clear();
                        SorguPrDPK3.CommandType = CommandType.Text;
                        // As with stock cards, the warehouse just inserted is found by its code.
                        SorguPrDPK3.CommandText = "SELECT DepoID FROM Depolar WHERE DepoKod = @DepoKod ORDER BY DepoID DESC";
                        SorguPrDPK3.Parameters.AddWithValue("@DepoKod", DepoKod);
                        AktarilanBaglantiPrDPK3.Open();
                        // The highest DepoID with this code is taken. If none is found, "" is
                        // passed as @DepoID.
                        YeniDepoID = Convert.ToString(SorguPrDPK3.ExecuteScalar());
                        AktarilanBaglantiPrDPK3.Close();
                        // @DepoID of the warehouse just created; an existing one was added above.
                        Sorgu.Parameters.AddWithValue("@DepoID", YeniDepoID);
                    }
                }
                else
                {
                    // Here the column is DBNull.Value, so AddWithValue sends NULL and the movement
                    // goes over with no depot.
                    Sorgu.Parameters.AddWithValue("@DepoID", DurBu["DepoID"]);
                }
                // The movement is saved with -1 as its own key, and the target assigns the rest.
                Sorgu.Parameters.AddWithValue("@StokHareketleriID", -1);
                Sorgu.Parameters.AddWithValue("@Plasiyer", DurBu["Plasiyer"]);
                Sorgu.Parameters.AddWithValue("@GrupKodu1ID", DurBu["GrupKodu1ID"]);
                Sorgu.Parameters.AddWithValue("@GC", DurBu["GC"]);
                Sorgu.Parameters.AddWithValue("@Miktar", DurBu["Miktar"]);
                Sorgu.Parameters.AddWithValue("@Birim", DurBu["Birim"]);
                Sorgu.Parameters.AddWithValue("@TemelMiktar", DurBu["TemelMiktar"]);
                Sorgu.Parameters.AddWithValue("@TemelBirim", DurBu["TemelBirim"]);
                Sorgu.Parameters.AddWithValue("@Fiyat", DurBu["Fiyat"]);
                Sorgu.Parameters.AddWithValue("@Tutar", DurBu["Tutar"]);
                Sorgu.Parameters.AddWithValue("@DovizFiyat", DurBu["DovizFiyat"]);
                Sorgu.Parameters.AddWithValue("@DovizID", DurBu["DovizID"]);
                Sorgu.Parameters.AddWithValue("@DovizTutar", DurBu["DovizTutar"]);
                Sorgu.Parameters.AddWithValue("@Aciklama", DurBu["Aciklama"]);
                Sorgu.Parameters.AddWithValue("@Kur", DurBu["Kur"]);
                Sorgu.Parameters.AddWithValue("@Kdv", DurBu["Kdv"]);
                Sorgu.Parameters.AddWithValue("@KdvDahil", DurBu["KdvDahil"]);
                Sorgu.Parameters.AddWithValue("@Iskonto1", DurBu["Iskonto1"]);
                Sorgu.Parameters.AddWithValue("@Iskonto2", DurBu["Iskonto2"]);
                Sorgu.Parameters.AddWithValue("@Iskonto3", DurBu["Iskonto3"]);
                Sorgu.Parameters.AddWithValue("@Iskonto4", DurBu["Iskonto4"]);
                Sorgu.Parameters.AddWithValue("@Iskonto5", DurBu["Iskonto5"]);
                Sorgu.Parameters.AddWithValue("@Iskonto6", DurBu["Iskonto6"]);
                Sorgu.Parameters.AddWithValue("@Vade", DurBu["Vade"]);
                Sorgu.Parameters.AddWithValue("@TevkifatPay", DurBu["TevkifatPay"]);
                Sorgu.Parameters.AddWithValue("@TevkifatPayda", DurBu["TevkifatPayda"]);
                Sorgu.Parameters.AddWithValue("@Aciklama1", DurBu["Aciklama1"]);
                Sorgu.Parameters.AddWithValue("@Aciklama2", DurBu["Aciklama2"]);
                Sorgu.Parameters.AddWithValue("@Aciklama3", DurBu["Aciklama3"]);
                Sorgu.Parameters.AddWithValue("@Aciklama4", DurBu["Aciklama4"]);
                Sorgu.Parameters.AddWithValue("@KdvliBirimFiyat", DurBu["KdvliBirimFiyat"]);
                Sorgu.Parameters.AddWithValue("@KdvsizBirimFiyat", DurBu["KdvsizBirimFiyat"]);
                Sorgu.Parameters.AddWithValue("@IndirimliTutar", DurBu["IndirimliTutar"]);
                Sorgu.Parameters.AddWithValue("@IndirimTutari", DurBu["IndirimTutari"]);
                Sorgu.Parameters.AddWithValue("@KdvliIndirimliTutar", DurBu["KdvliIndirimliTutar"]);
                Sorgu.Parameters.AddWithValue("@KdvTutari", DurBu["KdvTutari"]);
                Sorgu.Parameters.AddWithValue("@Islenmis", DurBu["Islenmis"]);
                Sorgu.Parameters.AddWithValue("@Seri", DurBu["Seri"]);
                Sorgu.Parameters.AddWithValue("@BaglantiID", DurBu["BaglantiID"]);
                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", DurBu["KayitYapanKullanici"]);
                Sorgu.Parameters.AddWithValue("@Otv", DurBu["Otv"]);
                Sorgu.Parameters.AddWithValue("@OtvliBirimFiyat", DurBu["OtvliBirimFiyat"]);
                Sorgu.Parameters.AddWithValue("@OtvliTutar", DurBu["OtvliTutar"]);
                Sorgu.Parameters.AddWithValue("@OtvTutari", DurBu["OtvTutari"]);
                Sorgu.Parameters.AddWithValue("@KdvsizIndirimliBirimFiyat", DurBu["KdvsizIndirimliBirimFiyat"]);
                Sorgu.Parameters.AddWithValue("@AltStokHareketi", DurBu["AltStokHareketi"]);
                // The copy is attached to the target invoice the caller passes in, not to the
                // source FaturaID.
                Sorgu.Parameters.AddWithValue("@UstID", SonFaturaID);
                Sorgu.Parameters.AddWithValue("@Tip", DurBu["Tip"]);
                Sorgu.Parameters.AddWithValue("@Sira", DurBu["Sira"]);
                Sorgu.Parameters.AddWithValue("@SubeID", DurBu["SubeID"]);
                Sorgu.Parameters.AddWithValue("@Barkod", DurBu["Barkod"]);
                Sorgu.Parameters.AddWithValue("@StokIsim", DurBu["StokIsim"]);
                Sorgu.Parameters.AddWithValue("@IslemTarihi", DurBu["IslemTarihi"]);
                // BelgeNo takes the caller's invoice number in place of the source row's own
                // value.
                Sorgu.Parameters.AddWithValue("@BelgeNo", FaturaNo);
                Sorgu.Parameters.AddWithValue("@BelgeTipi", DurBu["BelgeTipi"]);
                // One procedure call per movement. @StokID and @DepoID were added earlier in the
                // iteration, and the rest come straight from the source row.
                Sorgu.ExecuteNonQuery();
            }
            // Cleanup happens only after the loop finishes. The source reader is closed before its
            // connection.
            DurBu.Close();
            AktarilanBaglantiBu.Close();
            AktarilanBaglanti.Close();
        }

        /// <summary>
        /// Copies the undeleted bank movements under EskiKapaliFaturaID from the source into the
        /// target with a plain insert, placing each copy under SonKapaliFaturaID and giving it
        /// FaturaNo as BelgeNo. Unlike stock movements, no code lookup is done, so HesapID,
        /// DovizID, RaporKodu1ID and Guid are copied with their source values.
        /// </summary>
        void BankaHareketiAktar(string EskiKapaliFaturaID, string FaturaNo, string SonKapaliFaturaID)
        {
            //BU PROGRAMDA
            SqlConnection AktarilanBaglantiBu = new SqlConnection(BuBaglanti);
            SqlCommand SorguBu = new SqlCommand();
            SorguBu.Connection = AktarilanBaglantiBu;
            SorguBu.Parameters.Clear();
            SorguBu.CommandType = CommandType.Text;
            // Rows already marked deleted are left behind, so every row read has Silindi = 0.
            SorguBu.CommandText =
                "Select * from BankaHareketleri where UstID = @EskiUstID and Silindi = 0";
            SorguBu.Parameters.AddWithValue("@EskiUstID", EskiKapaliFaturaID);
            AktarilanBaglantiBu.Open();
            // This reader keeps the source connection busy for the whole loop. The inserts
            // therefore run on the separate target connection.
            SqlDataReader DurBu = SorguBu.ExecuteReader();
            //KARSI PROGRAM BAĞLANTISI
            SqlConnection AktarilanBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand Sorgu = new SqlCommand();
            Sorgu.Connection = AktarilanBaglanti;
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            // Each column in the list is filled from the same-named source column, except BelgeNo
            // and UstID, which come from the caller.
            Sorgu.CommandText =
                "insert into BankaHareketleri(HesapID,Tip,Tip2,IslemTarihi,BelgeNo,IslemTipi," +
                "GC,Tutar,IslemMasrafi,RaporKodu1ID,Aciklama,IslemID,IslemHesapNo,IslemIBAN,KayitTarihi,KayitYapanKullanici," +
                "DuzenlemeTarihi,DuzenlemeYapanKullanici,Silindi,SilinenTarih,SilenKullanici,Guid,RefNo,UstID," +
                "Kur,DovizID,Dovizli,DovizTutar,Tutar2,EkDurum) Values(@HesapID,@Tip,@Tip2,@IslemTarihi,@BelgeNo,@IslemTipi," +
                "@GC,@Tutar,@IslemMasrafi,@RaporKodu1ID,@Aciklama,@IslemID,@IslemHesapNo,@IslemIBAN,@KayitTarihi,@KayitYapanKullanici," +
                "@DuzenlemeTarihi,@DuzenlemeYapanKullanici,@Silindi,@SilinenTarih,@SilenKullanici,@Guid,@RefNo,@UstID,@Kur,@DovizID,@Dovizli," +
                "@DovizTutar,@Tutar2,@EkDurum)";
            // Opened once; the same insert command runs for every bank row.
            AktarilanBaglanti.Open();
            while (DurBu.Read())
            {
                // Parameters are rebuilt for each row, so no value carries over from the previous
                // one.
                Sorgu.Parameters.Clear();
                Sorgu.Parameters.AddWithValue("@HesapID", DurBu["HesapID"]);
                Sorgu.Parameters.AddWithValue("@Tip", DurBu["Tip"]);
                Sorgu.Parameters.AddWithValue("@Tip2", DurBu["Tip2"]);
                Sorgu.Parameters.AddWithValue("@IslemTarihi", DurBu["IslemTarihi"]);
                // The caller's invoice number replaces the source row's BelgeNo.
                Sorgu.Parameters.AddWithValue("@BelgeNo", FaturaNo);
                Sorgu.Parameters.AddWithValue("@IslemTipi", DurBu["IslemTipi"]);
                Sorgu.Parameters.AddWithValue("@GC", DurBu["GC"]);
                Sorgu.Parameters.AddWithValue("@Tutar", DurBu["Tutar"]);
                Sorgu.Parameters.AddWithValue("@IslemMasrafi", DurBu["IslemMasrafi"]);
                Sorgu.Parameters.AddWithValue("@RaporKodu1ID", DurBu["RaporKodu1ID"]);
                Sorgu.Parameters.AddWithValue("@Aciklama", DurBu["Aciklama"]);
                Sorgu.Parameters.AddWithValue("@IslemID", DurBu["IslemID"]);
                Sorgu.Parameters.AddWithValue("@IslemHesapNo", DurBu["IslemHesapNo"]);
                Sorgu.Parameters.AddWithValue("@IslemIBAN", DurBu["IslemIBAN"]);
                Sorgu.Parameters.AddWithValue("@KayitTarihi", DurBu["KayitTarihi"]);
                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", DurBu["KayitYapanKullanici"]);
                Sorgu.Parameters.AddWithValue("@DuzenlemeTarihi", DurBu["DuzenlemeTarihi"]);
                Sorgu.Parameters.AddWithValue("@DuzenlemeYapanKullanici", DurBu["DuzenlemeYapanKullanici"]);
                // Copied from the source, and always 0 here because of the Silindi = 0 filter.
                // SilinenTarih and SilenKullanici are copied as they are too.
                Sorgu.Parameters.AddWithValue("@Silindi", DurBu["Silindi"]);
                Sorgu.Parameters.AddWithValue("@SilinenTarih", DurBu["SilinenTarih"]);
                Sorgu.Parameters.AddWithValue("@SilenKullanici", DurBu["SilenKullanici"]);
                Sorgu.Parameters.AddWithValue("@Guid", DurBu["Guid"]);
                Sorgu.Parameters.AddWithValue("@RefNo", DurBu["RefNo"]);
                // The target's parent ID replaces the source UstID.
                Sorgu.Parameters.AddWithValue("@UstID", SonKapaliFaturaID);
                Sorgu.Parameters.AddWithValue("@Kur", DurBu["Kur"]);
                Sorgu.Parameters.AddWithValue("@DovizID", DurBu["DovizID"]);
                Sorgu.Parameters.AddWithValue("@Dovizli", DurBu["Dovizli"]);
                Sorgu.Parameters.AddWithValue("@DovizTutar", DurBu["DovizTutar"]);
                Sorgu.Parameters.AddWithValue("@Tutar2", DurBu["Tutar2"]);
                Sorgu.Parameters.AddWithValue("@EkDurum", DurBu["EkDurum"]);
                // One insert per source row, with no duplicate check. Calling this twice for the
                // same invoice inserts the rows twice.
                Sorgu.ExecuteNonQuery();
            }
            // The source reader closes before its connection, then the target connection closes.
            DurBu.Close();
            AktarilanBaglantiBu.Close();
            AktarilanBaglanti.Close();
        }

        #endregion
        #endregion
    }
}
