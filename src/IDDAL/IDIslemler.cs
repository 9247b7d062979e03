/*
 * Works out the amounts of invoice lines and writes one invoice from several waybills.
 * FaturaKaydet reads the amount columns that FaturaKalemDetayHesapla writes (Tutar, IndirimTutari,
 * IndirimliTutar, OtvTutari, KdvTutari, TevkifatTutari and the rest) to build the header totals,
 * and passes each line on to the stock-movement procedure. The caller's single SqlCommand is
 * reused for every query, so each step clears its parameters and resets CommandType and
 * CommandText before it runs. The private helpers turn a missing column into DBNull or zero and
 * skip writes to absent columns, so tables that lack some of the expected columns still go
 * through.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using IDUtils.Fatura;
using IDUtils.Genel;
using IDUtils.Hata;

namespace IDDAL
{
    /// <summary>
    /// The invoice engine of the bulk waybill-to-invoice conversion: the arithmetic of the invoice
    /// lines, and saving an invoice with its lines, stock and account movements.
    /// </summary>
    public static class IDIslemler
    {
        /// <summary>
        /// Works out every line of kalemler (rows shaped like p_fat_BosSatir) and returns them in a
        /// new table with a writable Sira column and an extra TevkifatTutari column (the withheld
        /// VAT of the line). Per line, with rates in percent:
        /// the VAT-free unit price is Fiyat, or Fiyat / ((1 + Otv) * (1 + Kdv)) when KdvDahil is
        /// set and not "Hariç"; Tutar = Miktar * that price; discounts 1 to 6 apply one after the
        /// other on what is left (a rate gives the amount, a zero rate keeps the amount as a fixed
        /// discount); ÖTV is charged on the discounted amount and VAT on the discounted amount plus
        /// ÖTV; the withheld VAT is KdvTutari * TevkifatPay / TevkifatPayda. Amounts are rounded to
        /// prm.Ondalik decimals and unit prices to prm.OndalikFiyat (2 when unset), half away from
        /// zero. TemelMiktar follows Miktar through the unit's StokBirim factor (Pay / Payda), read
        /// on sorgu, so merged quantities count in the base unit too.
        /// </summary>
        public static DataTable FaturaKalemDetayHesapla(DataTable kalemler, GenelParametre prm, SqlCommand sorgu)
        {
            // Copy builds a new table, so the caller's kalemler keeps its values. ReadOnly is
            // lifted on every column because the loop writes into many of them, and assigning to a
            // read-only column throws.
            DataTable sonuc = kalemler.Copy();
            foreach (DataColumn kolon in sonuc.Columns)
                kolon.ReadOnly = false;
            // The column is added only when it is missing, so running the method again on its own
            // result doesn't fail with a duplicate column.
            if (!sonuc.Columns.Contains("TevkifatTutari"))
                sonuc.Columns.Add("TevkifatTutari", typeof(decimal));
            // prm may be null, and then both precisions fall back to Basamak's default of 2.
            int ondalik = Basamak(prm == null ? null : prm.Ondalik);
            int ondalikFiyat = Basamak(prm == null ? null : prm.OndalikFiyat);

            foreach (DataRow satir in sonuc.Rows)
            {
                // Sayi reads a missing, null or empty cell as 0, so a line without a quantity or
                // price works out to zero amounts.
                decimal miktar = Sayi(satir, "Miktar");
                decimal fiyat = Sayi(satir, "Fiyat");
                // Rates are stored as percents: a Kdv of 20 becomes 0.20 here.
                decimal kdv = Sayi(satir, "Kdv") / 100m;
                decimal otv = Sayi(satir, "Otv") / 100m;
                // Convert.ToString turns DBNull into an empty string, and a line whose KdvDahil is
                // empty counts as VAT-excluded.
                string kdvDahil = Convert.ToString(Deger(satir, "KdvDahil")).Trim();
                // Any non-empty value other than "Hariç" (case ignored) marks the price as
                // VAT-included.
                bool dahil = kdvDahil.Length > 0 && !string.Equals(kdvDahil, "Hariç", StringComparison.OrdinalIgnoreCase);

                // Example: Fiyat 120, Kdv 20, Otv 0, VAT-included gives 120 / (1 × 1.2) = 100. The
                // price is left unrounded here and rounded only when it is written out.
                decimal kdvsizFiyat = dahil ? fiyat / ((1m + otv) * (1m + kdv)) : fiyat;
                // With Miktar 3 and the price of 100 above, Tutar = 300.
                decimal tutar = Yuvarla(miktar * kdvsizFiyat, ondalik);
                decimal kalan = tutar;
                decimal indirim = 0m;
                // Example on 300: Iskonto1 10 takes 30, then Iskonto2 5 takes 5% of the remaining
                // 270, which is 13.50. Total discount is 43.50.
                for (int i = 1; i <= 6; i++)
                {
                    decimal oran = Sayi(satir, "Iskonto" + i);
                    // A zero rate keeps the stored IskontoTutar of that slot as a fixed amount,
                    // only rounded, so amounts typed by hand survive the recalculation.
                    decimal iskonto = oran != 0m ? Yuvarla(kalan * oran / 100m, ondalik) : Yuvarla(Sayi(satir, "IskontoTutar" + i), ondalik);
                    // The amount is written back in both cases, so a rate-based slot always shows
                    // the amount it took.
                    Yaz(satir, "IskontoTutar" + i, iskonto);
                    kalan -= iskonto;
                    indirim += iskonto;
                }
                // Equal to kalan after the loop. Following the example, 300 − 43.50 = 256.50.
                decimal indirimli = tutar - indirim;
                // ÖTV is charged after discounts, so a discount lowers the ÖTV as well.
                decimal otvTutari = Yuvarla(indirimli * otv, ondalik);
                decimal otvli = indirimli + otvTutari;
                // VAT is charged on the ÖTV-included amount. In the example, 256.50 × 0.20 =
                // 51.30.
                decimal kdvTutari = Yuvarla(otvli * kdv, ondalik);
                decimal pay = Sayi(satir, "TevkifatPay");
                decimal payda = Sayi(satir, "TevkifatPayda");
                // A zero or missing TevkifatPayda means no withholding and also avoids a division
                // by zero. With 2/10, 51.30 × 2 / 10 = 10.26.
                decimal tevkifat = payda != 0m ? Yuvarla(kdvTutari * pay / payda, ondalik) : 0m;

                Yaz(satir, "Tutar", tutar);
                Yaz(satir, "KdvsizBirimFiyat", Yuvarla(kdvsizFiyat, ondalikFiyat));
                Yaz(satir, "OtvliBirimFiyat", Yuvarla(kdvsizFiyat * (1m + otv), ondalikFiyat));
                Yaz(satir, "KdvliBirimFiyat", Yuvarla(kdvsizFiyat * (1m + otv) * (1m + kdv), ondalikFiyat));
                // Worked from the unrounded VAT-free price, not the rounded KdvliBirimFiyat, and
                // before any discount. 3 × 100 × 1.2 = 360.00.
                Yaz(satir, "KdvliTutar", Yuvarla(miktar * kdvsizFiyat * (1m + otv) * (1m + kdv), ondalik));
                Yaz(satir, "IndirimTutari", indirim);
                Yaz(satir, "IndirimliTutar", indirimli);
                // A zero quantity writes 0 instead of dividing by zero.
                Yaz(satir, "KdvsizIndirimliBirimFiyat", miktar != 0m ? Yuvarla(indirimli / miktar, ondalikFiyat) : 0m);
                Yaz(satir, "OtvTutari", otvTutari);
                Yaz(satir, "OtvliTutar", otvli);
                Yaz(satir, "KdvTutari", kdvTutari);
                Yaz(satir, "KdvliIndirimliTutar", otvli + kdvTutari);
                Yaz(satir, "TevkifatTutari", tevkifat);

                // A foreign-currency line keeps its currency values in step with the local ones.
                decimal kur = Sayi(satir, "Kur");
                // Both a rate and a currency id must be non-zero. A line in local currency keeps
                // whatever currency values it came with.
                if (kur != 0m && Sayi(satir, "DovizID") != 0m)
                {
                    // Built from the entered Fiyat, which is VAT-included when KdvDahil is set.
                    // With Kur 30, 120 becomes 4.00.
                    Yaz(satir, "DovizFiyat", Yuvarla(fiyat / kur, ondalikFiyat));
                    // Built from the discounted VAT-free amount, not from the gross: 256.50 / 30 =
                    // 8.55.
                    Yaz(satir, "DovizTutar", Yuvarla(indirimli / kur, ondalik));
                }

                string birim = Convert.ToString(Deger(satir, "Birim"));
                string temelBirim = Convert.ToString(Deger(satir, "TemelBirim"));
                // When the units match, or when either unit is unknown, the quantity is already
                // taken as a base quantity.
                if (birim == temelBirim || birim.Length == 0 || temelBirim.Length == 0)
                    Yaz(satir, "TemelMiktar", miktar);
                else if (sorgu != null)
                {
                    sorgu.Parameters.Clear();
                    sorgu.CommandType = CommandType.Text;
                    // When sorgu is null the lookup is skipped, and TemelMiktar keeps the value it
                    // came in with.
                    sorgu.CommandText = "SELECT TOP 1 Pay, Payda FROM StokBirim WHERE StokID = @StokID AND BirimKodu = @BirimKodu";
                    sorgu.Parameters.AddWithValue("@StokID", Deger(satir, "StokID"));
                    sorgu.Parameters.AddWithValue("@BirimKodu", birim);
                    // The using closes the reader before the next row reuses sorgu. Without MARS,
                    // a connection allows only one open reader.
                    using (SqlDataReader dr = sorgu.ExecuteReader())
                    {
                        // When there is no StokBirim row, a null factor or a zero Payda,
                        // TemelMiktar is left as it was. With Pay 12 and Payda 1, a Miktar of 5
                        // becomes 60.
                        if (dr.Read() && !(dr["Pay"] is DBNull) && !(dr["Payda"] is DBNull) && Convert.ToDecimal(dr["Payda"]) != 0m)
                            Yaz(satir, "TemelMiktar", miktar * Convert.ToDecimal(dr["Pay"]) / Convert.ToDecimal(dr["Payda"]));
                    }
                }
            }
            return sonuc;
        }

        /// <summary>
        /// Saves one invoice (SF for FatIslem.SatisIrsaliyesi, AF for FatIslem.AlisIrsaliyesi) built
        /// from the waybills listed in baslik["FaturaID"] ("12,15"), in one transaction on sorgu:
        /// the header (customer and its card details, delivery customer, currency, notes not1..not6,
        /// the bottom discount AltIskontoToplam, the totals of kalemler) through p_fat_FaturaKaydet,
        /// numbered by p_fat_FaturaNoOlustur; every line through p_fat_StokHareketiKaydet with its
        /// BaglantiID link, posted (Islenmis) when stokHareketineIsle, the linked waybill line then
        /// no longer posted, so the stock counts once; the customer movement through
        /// p_fat_CariHareketiKaydet when cariHareketineIsle; then the waybills are marked invoiced
        /// (FaturasiKesilmis), which takes them out of the pending list. Returns false, with the
        /// error logged and nothing written, when any step fails.
        /// </summary>
        public static bool FaturaKaydet(SqlCommand sorgu, SirketBilgileri sirket, SqlConnection baglanti, GenelParametre prm, DataTable kalemler, DataRow baslik, FatIslem islem,
            string not1, string not2, string not3, string not4, string not5, string not6, bool cariHareketineIsle, bool stokHareketineIsle)
        {
            // Every islem other than AlisIrsaliyesi is saved as a sales invoice.
            string tur = islem == FatIslem.AlisIrsaliyesi ? "AF" : "SF";
            int ondalik = Basamak(prm == null ? null : prm.Ondalik);
            // This precision applies only to the grand total. Line, ÖTV and VAT amounts use
            // Ondalik.
            int genelToplamOndalik = Basamak(prm == null ? null : prm.GenelToplamOndalik);
            // The comma-separated id list is handed as one string to
            // dbo.fnInOperationStringString, both for the first-waybill read and for the final
            // update.
            string irsaliyeler = Convert.ToString(baslik["FaturaID"]);
            // Today's date without a time is the invoice date, the stock movement date, and the
            // base of the due date.
            DateTime tarih = DateTime.Today;

            // sorgu must belong to baglanti, because a command only accepts a transaction of its
            // own connection. The lookups below also run inside this transaction.
            SqlTransaction islemKaydi = baglanti.BeginTransaction();
            sorgu.Transaction = islemKaydi;
            try
            {
                // The customer's card gives the name and address copied onto the header.
                DataTable cari = new DataTable();
                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.Text;
                sorgu.CommandText = "SELECT CariKod, CariIsim, Adres, VergiDairesi, VergiNumarasi, Telefon1, CepTelefonu, Ilce, Il, Ulke, VadeGunu FROM Cariler WHERE CariID = @CariID";
                // A DBNull CariID makes Convert.ToInt32 throw, and the method then goes down the
                // rollback path.
                sorgu.Parameters.AddWithValue("@CariID", Convert.ToInt32(baslik["CariID"]));
                new SqlDataAdapter(sorgu).Fill(cari);
                // An unknown customer gives a detached empty row whose fields are DBNull. The
                // header then gets null name and address, and VadeGunu becomes 0.
                DataRow cr = cari.Rows.Count > 0 ? cari.Rows[0] : cari.NewRow();
                int vadeGunu = cr["VadeGunu"] is DBNull ? 0 : Convert.ToInt32(cr["VadeGunu"]);

                // The first waybill gives the sales rep, the group codes and the country code.
                DataTable ilkIrsaliye = new DataTable();
                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.Text;
                // TOP 1 with ascending ORDER BY takes the lowest FaturaID in the list as the
                // source of the sales rep and group codes.
                sorgu.CommandText = "SELECT TOP 1 PlasiyerID, GrupKodu1ID, GrupKodu2ID, UlkeKod FROM Fatura WHERE FaturaID IN (SELECT * FROM dbo.fnInOperationStringString(@FaturaID)) ORDER BY FaturaID";
                sorgu.Parameters.AddWithValue("@FaturaID", irsaliyeler);
                new SqlDataAdapter(sorgu).Fill(ilkIrsaliye);
                DataRow ir = ilkIrsaliye.Rows.Count > 0 ? ilkIrsaliye.Rows[0] : ilkIrsaliye.NewRow();

                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.StoredProcedure;
                sorgu.CommandText = "p_fat_FaturaNoOlustur";
                sorgu.Parameters.AddWithValue("@ID", "-1");
                sorgu.Parameters.AddWithValue("@TIP", tur);
                // The scalar this procedure returns is the document number used on the header, on
                // each line's BelgeNo, and on the customer movement's FisNo.
                string faturaNo = Convert.ToString(sorgu.ExecuteScalar());

                // Totals: the bottom discount is spread over the lines in proportion to their
                // discounted amounts, so ÖTV, VAT and the withheld VAT shrink by the same ratio.
                decimal toplam = 0m, satirIskontosu = 0m, indirimliToplam = 0m, otvToplam = 0m, kdvToplam = 0m, tevkifatToplam = 0m;
                // Line amounts are summed as FaturaKalemDetayHesapla left them, and a missing
                // column counts as 0.
                foreach (DataRow k in kalemler.Rows)
                {
                    toplam += Sayi(k, "Tutar");
                    satirIskontosu += Sayi(k, "IndirimTutari");
                    indirimliToplam += Sayi(k, "IndirimliTutar");
                    otvToplam += Sayi(k, "OtvTutari");
                    kdvToplam += Sayi(k, "KdvTutari");
                    tevkifatToplam += Sayi(k, "TevkifatTutari");
                }
                decimal altIskonto = Sayi(baslik, "AltIskontoToplam");
                // Example: IndirimliTutar totals 1000 and AltIskontoToplam is 100, so kalanOran =
                // 0.9. A KDV total of 200 then gives 180, and a withholding total of 40 gives 36.
                // A zero total keeps the ratio at 1, which avoids dividing by zero.
                decimal kalanOran = indirimliToplam != 0m ? 1m - altIskonto / indirimliToplam : 1m;
                decimal araToplam = indirimliToplam - altIskonto;
                decimal otvTutari = Yuvarla(otvToplam * kalanOran, ondalik);
                decimal hesaplananKdv = Yuvarla(kdvToplam * kalanOran, ondalik);
                decimal tevkifatTutari = Yuvarla(tevkifatToplam * kalanOran, ondalik);
                // Following the example, 180 − 36 = 144 VAT is due.
                decimal odenecekKdv = hesaplananKdv - tevkifatTutari;
                // Only the VAT actually due goes into the total, so withheld VAT stays out of it:
                // 900 + 0 + 144 = 1044.
                decimal genelToplam = Yuvarla(araToplam + otvTutari + odenecekKdv, genelToplamOndalik);
                bool dovizli = Mantiksal(baslik, "Dovizli");
                decimal kur = Sayi(baslik, "DovizVarsayilanKur");
                // A zero or missing currency id is sent as SQL NULL, both on the header and on the
                // customer movement.
                object dovizID = Sayi(baslik, "DovizVarsayilanID") == 0m ? (object)DBNull.Value : Convert.ToInt32(baslik["DovizVarsayilanID"]);

                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.StoredProcedure;
                sorgu.CommandText = "p_fat_FaturaKaydet";
                // The procedure's scalar result is read below as the new invoice id. It links
                // every line through @UstID and the customer movement through @FaturaID.
                sorgu.Parameters.AddWithValue("@FaturaID", -1);
                sorgu.Parameters.AddWithValue("@SubeID", sirket.SubeID);
                sorgu.Parameters.AddWithValue("@FaturaTuru", tur);
                sorgu.Parameters.AddWithValue("@FaturaTipi", "F");
                sorgu.Parameters.AddWithValue("@FaturaNo", faturaNo);
                sorgu.Parameters.AddWithValue("@FaturaTarihi", tarih);
                // The "H:m" format has no leading zeros, so 09:05 is sent as "9:5".
                sorgu.Parameters.AddWithValue("@FaturaSaati", DateTime.Now.ToString("H:m"));
                sorgu.Parameters.AddWithValue("@VadeGunu", vadeGunu);
                sorgu.Parameters.AddWithValue("@VadeTarihi", tarih.AddDays(vadeGunu));
                sorgu.Parameters.AddWithValue("@AK", "A");
                sorgu.Parameters.AddWithValue("@CariID", Convert.ToInt32(baslik["CariID"]));
                sorgu.Parameters.AddWithValue("@CariIsim", cr["CariIsim"]);
                sorgu.Parameters.AddWithValue("@CariAdres", cr["Adres"]);
                sorgu.Parameters.AddWithValue("@CariVergiDairesi", cr["VergiDairesi"]);
                sorgu.Parameters.AddWithValue("@CariVergiNumarasi", cr["VergiNumarasi"]);
                sorgu.Parameters.AddWithValue("@CariTelefon", cr["Telefon1"]);
                sorgu.Parameters.AddWithValue("@CariCepTelefonu", cr["CepTelefonu"]);
                sorgu.Parameters.AddWithValue("@CariIlce", cr["Ilce"]);
                sorgu.Parameters.AddWithValue("@CariIl", cr["Il"]);
                sorgu.Parameters.AddWithValue("@CariUlke", cr["Ulke"]);
                sorgu.Parameters.AddWithValue("@UlkeKod", ir["UlkeKod"]);
                // Deger sends DBNull for any delivery column the header row doesn't have.
                sorgu.Parameters.AddWithValue("@TeslimCariID", Deger(baslik, "TeslimCariID"));
                sorgu.Parameters.AddWithValue("@TeslimCariKod", Deger(baslik, "TeslimCariKod"));
                sorgu.Parameters.AddWithValue("@TeslimCariIsim", Deger(baslik, "TeslimCariIsim"));
                sorgu.Parameters.AddWithValue("@TeslimCariAdres", Deger(baslik, "TeslimCariAdres"));
                sorgu.Parameters.AddWithValue("@TeslimCariIlce", Deger(baslik, "TeslimCariIlce"));
                sorgu.Parameters.AddWithValue("@TeslimCariIl", Deger(baslik, "TeslimCariIl"));
                sorgu.Parameters.AddWithValue("@TeslimCariUlke", Deger(baslik, "TeslimCariUlke"));
                sorgu.Parameters.AddWithValue("@TeslimCariTelefon", Deger(baslik, "TeslimCariTelefon"));
                sorgu.Parameters.AddWithValue("@TeslimCariCepTelefonu", Deger(baslik, "TeslimCariCepTelefonu"));
                sorgu.Parameters.AddWithValue("@PlasiyerID", ir["PlasiyerID"]);
                sorgu.Parameters.AddWithValue("@GrupKodu1ID", ir["GrupKodu1ID"]);
                sorgu.Parameters.AddWithValue("@GrupKodu2ID", ir["GrupKodu2ID"]);
                sorgu.Parameters.AddWithValue("@Aciklama1", not1 ?? "");
                sorgu.Parameters.AddWithValue("@Aciklama2", not2 ?? "");
                sorgu.Parameters.AddWithValue("@Aciklama3", not3 ?? "");
                sorgu.Parameters.AddWithValue("@Aciklama4", not4 ?? "");
                sorgu.Parameters.AddWithValue("@Aciklama5", not5 ?? "");
                sorgu.Parameters.AddWithValue("@Aciklama6", not6 ?? "");
                sorgu.Parameters.AddWithValue("@Muhasebelestirilmis", false);
                sorgu.Parameters.AddWithValue("@FaturasiKesilmis", false);
                sorgu.Parameters.AddWithValue("@FaturasiIptal", false);
                sorgu.Parameters.AddWithValue("@CariHareketineIslensin", cariHareketineIsle);
                sorgu.Parameters.AddWithValue("@StokHareketineIslensin", stokHareketineIsle);
                sorgu.Parameters.AddWithValue("@CariDovizHareketineIsle", Mantiksal(baslik, "CariDovizHareketineIsle"));
                sorgu.Parameters.AddWithValue("@Dovizli", dovizli);
                sorgu.Parameters.AddWithValue("@DovizVarsayilanID", dovizID);
                sorgu.Parameters.AddWithValue("@DovizVarsayilanKur", kur);
                sorgu.Parameters.AddWithValue("@EBelge", Mantiksal(baslik, "EBelge"));
                sorgu.Parameters.AddWithValue("@Gecici", false);
                sorgu.Parameters.AddWithValue("@GelenIrsaliye", false);
                sorgu.Parameters.AddWithValue("@Toplam", toplam);
                sorgu.Parameters.AddWithValue("@SatirIskontosu", satirIskontosu);
                sorgu.Parameters.AddWithValue("@AltIskonto", altIskonto);
                // The same bottom-discount amount is sent both as AltIskonto and as IskontoTutari.
                sorgu.Parameters.AddWithValue("@IskontoTutari", altIskonto);
                // The bottom discount as a percent of the discounted total, to 2 decimals: 100 on
                // 1000 gives 10.00.
                sorgu.Parameters.AddWithValue("@IskontoOrani", indirimliToplam != 0m ? Yuvarla(altIskonto * 100m / indirimliToplam, 2) : 0m);
                // Line discounts plus the bottom discount. Lines carry no share of the bottom
                // discount in their own amounts.
                sorgu.Parameters.AddWithValue("@ToplamIskonto", satirIskontosu + altIskonto);
                sorgu.Parameters.AddWithValue("@AraToplam", araToplam);
                sorgu.Parameters.AddWithValue("@OtvTutari", otvTutari);
                sorgu.Parameters.AddWithValue("@HesaplananKdv", hesaplananKdv);
                sorgu.Parameters.AddWithValue("@TevkifatTutari", tevkifatTutari);
                sorgu.Parameters.AddWithValue("@OdenecekKdv", odenecekKdv);
                sorgu.Parameters.AddWithValue("@EkKesintiler", 0m);
                sorgu.Parameters.AddWithValue("@Yuvarlama", 0m);
                sorgu.Parameters.AddWithValue("@GenelToplam", genelToplam);
                sorgu.Parameters.AddWithValue("@KayitYapanKullanici", sirket.KullaniciAdi);
                int faturaID = Convert.ToInt32(sorgu.ExecuteScalar());

                foreach (DataRow k in kalemler.Rows)
                {
                    sorgu.Parameters.Clear();
                    sorgu.CommandType = CommandType.StoredProcedure;
                    sorgu.CommandText = "p_fat_StokHareketiKaydet";
                    sorgu.Parameters.AddWithValue("@StokHareketleriID", -1);
                    sorgu.Parameters.AddWithValue("@UstID", faturaID);
                    sorgu.Parameters.AddWithValue("@Tip", tur);
                    // Sira comes from the line table as given. This method doesn't renumber it.
                    sorgu.Parameters.AddWithValue("@Sira", Deger(k, "Sira"));
                    sorgu.Parameters.AddWithValue("@SubeID", sirket.SubeID);
                    // Like the other callers, @StokID carries the stock code.
                    sorgu.Parameters.AddWithValue("@StokID", Deger(k, "StokKod"));
                    sorgu.Parameters.AddWithValue("@StokIsim", Deger(k, "StokIsim"));
                    sorgu.Parameters.AddWithValue("@Barkod", Deger(k, "Barkod"));
                    sorgu.Parameters.AddWithValue("@IslemTarihi", tarih);
                    sorgu.Parameters.AddWithValue("@BelgeNo", faturaNo);
                    sorgu.Parameters.AddWithValue("@BelgeTipi", "Fatura");
                    sorgu.Parameters.AddWithValue("@DepoID", Deger(k, "DepoID"));
                    sorgu.Parameters.AddWithValue("@Plasiyer", Deger(k, "Plasiyer"));
                    sorgu.Parameters.AddWithValue("@GrupKodu1ID", Deger(k, "GrupKodu1ID"));
                    sorgu.Parameters.AddWithValue("@GC", Deger(k, "GC"));
                    sorgu.Parameters.AddWithValue("@Seri", Deger(k, "Seri"));
                    // Each listed column is sent as a parameter of the same name. A column that
                    // kalemler lacks goes as DBNull instead of throwing.
                    foreach (string kolon in new[] { "Miktar", "Birim", "TemelMiktar", "TemelBirim", "Fiyat", "Tutar", "DovizFiyat", "DovizID", "DovizTutar", "Kur",
                        "Kdv", "KdvDahil", "KdvliBirimFiyat", "KdvsizBirimFiyat", "KdvsizIndirimliBirimFiyat", "KdvliTutar", "KdvTutari",
                        "Otv", "OtvliBirimFiyat", "OtvliTutar", "OtvTutari", "Iskonto1", "Iskonto2", "Iskonto3", "Iskonto4", "Iskonto5", "Iskonto6",
                        "IskontoTutar1", "IskontoTutar2", "IskontoTutar3", "IskontoTutar4", "IskontoTutar5", "IskontoTutar6",
                        "IndirimliTutar", "IndirimTutari", "KdvliIndirimliTutar", "Vade", "TevkifatPay", "TevkifatPayda",
                        "Aciklama", "Aciklama1", "Aciklama2", "Aciklama3", "Aciklama4", "BaglantiID", "BaglantiBelgeNo", "OzgulKutle" })
                        sorgu.Parameters.AddWithValue("@" + kolon, Deger(k, kolon));
                    // Each new line is posted only when the stock movement is requested.
                    sorgu.Parameters.AddWithValue("@Islenmis", stokHareketineIsle);
                    sorgu.Parameters.AddWithValue("@AltStokHareketi", false);
                    sorgu.Parameters.AddWithValue("@KayitYapanKullanici", sirket.KullaniciAdi);
                    sorgu.ExecuteNonQuery();

                    // The invoice line now carries the stock movement, so the waybill line it
                    // comes from stops counting (merged lines were handled by p_fat_IrsaliyeFaturaDuzelt).
                    if (stokHareketineIsle && !(Deger(k, "BaglantiID") is DBNull))
                    {
                        // Lines without a BaglantiID, or tables without that column, skip this
                        // update. When stokHareketineIsle is false, the waybill lines are left as
                        // they are.
                        sorgu.Parameters.Clear();
                        sorgu.CommandType = CommandType.Text;
                        sorgu.CommandText = "UPDATE StokHareketleri SET Islenmis = 0 WHERE StokHareketleriID = @BaglantiID";
                        sorgu.Parameters.AddWithValue("@BaglantiID", Deger(k, "BaglantiID"));
                        sorgu.ExecuteNonQuery();
                    }
                }

                // When this is false, no customer movement is written, but the waybills are still
                // marked invoiced.
                if (cariHareketineIsle)
                {
                    // A sales invoice debits the customer, a purchase invoice credits the supplier.
                    bool satis = tur == "SF";
                    // A zero amount is sent when the invoice isn't in currency or has no rate.
                    // Otherwise the grand total is divided by the rate, e.g. 1044 / 30 = 34.80.
                    decimal dovizTutar = dovizli && kur != 0m ? Yuvarla(genelToplam / kur, ondalik) : 0m;
                    sorgu.Parameters.Clear();
                    sorgu.CommandType = CommandType.StoredProcedure;
                    sorgu.CommandText = "p_fat_CariHareketiKaydet";
                    sorgu.Parameters.AddWithValue("@FaturaID", faturaID);
                    sorgu.Parameters.AddWithValue("@CariID", Convert.ToInt32(baslik["CariID"]));
                    sorgu.Parameters.AddWithValue("@SubeID", sirket.SubeID);
                    sorgu.Parameters.AddWithValue("@Tarih", tarih);
                    sorgu.Parameters.AddWithValue("@VadeTarihi", tarih.AddDays(vadeGunu));
                    sorgu.Parameters.AddWithValue("@FisNo", faturaNo);
                    sorgu.Parameters.AddWithValue("@HareketTipi", satis ? "Satış Faturası" : "Alış Faturası");
                    // B goes with the amount in Borc, A with the amount in Alacak. Only one side
                    // carries the total, and the other gets 0.
                    sorgu.Parameters.AddWithValue("@BA", satis ? "B" : "A");
                    sorgu.Parameters.AddWithValue("@Borc", satis ? genelToplam : 0m);
                    sorgu.Parameters.AddWithValue("@Alacak", satis ? 0m : genelToplam);
                    sorgu.Parameters.AddWithValue("@DovizBorc", satis ? dovizTutar : 0m);
                    sorgu.Parameters.AddWithValue("@DovizAlacak", satis ? 0m : dovizTutar);
                    sorgu.Parameters.AddWithValue("@Aciklama", faturaNo + " nolu fatura");
                    sorgu.Parameters.AddWithValue("@Kur", kur);
                    sorgu.Parameters.AddWithValue("@DovizID", dovizID);
                    sorgu.Parameters.AddWithValue("@PlasiyerID", ir["PlasiyerID"]);
                    sorgu.Parameters.AddWithValue("@GrupKodu1ID", ir["GrupKodu1ID"]);
                    sorgu.Parameters.AddWithValue("@DovizHareketineIsle", Mantiksal(baslik, "CariDovizHareketineIsle"));
                    sorgu.Parameters.AddWithValue("@Tip", tur);
                    sorgu.Parameters.AddWithValue("@Islem", "Fatura");
                    sorgu.Parameters.AddWithValue("@KayitYapanKullanici", sirket.KullaniciAdi);
                    sorgu.ExecuteNonQuery();
                }

                sorgu.Parameters.Clear();
                sorgu.CommandType = CommandType.Text;
                // This runs last, so a failure in any earlier step leaves every listed waybill
                // pending after the rollback.
                sorgu.CommandText = "UPDATE Fatura SET FaturasiKesilmis = 1, DuzenlemeTarihi = GETDATE(), DuzenlemeYapanKullanici = @Kullanici WHERE FaturaID IN (SELECT * FROM dbo.fnInOperationStringString(@FaturaID))";
                sorgu.Parameters.AddWithValue("@Kullanici", sirket.KullaniciAdi);
                sorgu.Parameters.AddWithValue("@FaturaID", irsaliyeler);
                sorgu.ExecuteNonQuery();

                // The commit is reached only after every step above has succeeded.
                islemKaydi.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Header, lines, movements and waybill updates are undone together. The error is
                // then logged and false is returned instead of rethrowing.
                islemKaydi.Rollback();
                YKHata.Kaydet(sorgu, DateTime.Now.ToString(), "IDIslemler", MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
                return false;
            }
            finally
            {
                // Detaching the transaction keeps later users of the shared command from being
                // bound to a finished transaction.
                sorgu.Transaction = null;
                sorgu.Parameters.Clear();
            }
        }

        /// <summary>
        /// The decimal count a parameter value gives; 2 when it is unset or not a number.
        /// </summary>
        static int Basamak(string deger)
        {
            int n;
            // Only whole numbers from 0 to 10 are accepted: "3" gives 3, while null, "abc" or "12"
            // give 2.
            return int.TryParse(deger, out n) && n >= 0 && n <= 10 ? n : 2;
        }

        static decimal Yuvarla(decimal deger, int basamak)
        {
            // Midpoints round away from zero: 2.345 becomes 2.35 and −2.345 becomes −2.35, where
            // the default banker's rounding would give 2.34.
            return Math.Round(deger, basamak, MidpointRounding.AwayFromZero);
        }

        static object Deger(DataRow satir, string kolon)
        {
            // A missing column reads as DBNull, so reading an absent column never throws.
            return satir.Table.Columns.Contains(kolon) ? satir[kolon] : DBNull.Value;
        }

        static decimal Sayi(DataRow satir, string kolon)
        {
            object deger = Deger(satir, kolon);
            // An empty string counts as 0. Any other text goes through Convert.ToDecimal with the
            // current culture and throws when it isn't a number.
            return deger is DBNull || Convert.ToString(deger).Length == 0 ? 0m : Convert.ToDecimal(deger);
        }

        static bool Mantiksal(DataRow satir, string kolon)
        {
            object deger = Deger(satir, kolon);
            // Null and empty count as false. Strings must read "True" or "False", and numbers
            // count as true when non-zero.
            return !(deger is DBNull) && Convert.ToString(deger).Length > 0 && Convert.ToBoolean(deger);
        }

        static void Yaz(DataRow satir, string kolon, decimal deger)
        {
            // Writes to absent columns are silently skipped, so the calculation fits partial line
            // tables.
            if (satir.Table.Columns.Contains(kolon))
                satir[kolon] = deger;
        }
    }
}
