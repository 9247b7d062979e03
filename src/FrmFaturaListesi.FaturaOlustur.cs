/*
 * Turns selected rows of source records into saved invoices, and handles a few toolbar and
 * checkbox events of the invoice list. FaturaOlustur reads the decimal settings once. Then, for
 * each selected row, it gathers notes from every listed Fatura record and loads their stock
 * movement lines. It copies those lines into the table from p_fat_BosSatir, merging equal lines
 * through GetRows when txtStoklariKumuleEt is checked, and sends them through
 * FaturaKalemDetayHesapla to FaturaKaydet. All queries share the Sorgu command, and the Not1 to
 * Not6 fields carry notes between steps. btnFaturaAktar_ItemClick builds connection strings from
 * KendiServerim and runs FaturaAktarim after a dialog.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using FLPSubeAktarim;
using IDUtils;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        /// <summary>
        /// Each row of table yields one invoice, and its FaturaID column holds one or more
        /// comma-separated ids of the records to merge. islem picks the parameter module and is
        /// passed on to FaturaKaydet. The row's FaturaID is rewritten before saving, so the call
        /// changes table.
        /// </summary>
        private void FaturaOlustur(DataTable table, IDUtils.Fatura.FatIslem islem)
        {
            // GenParam holds the three decimal-place settings read below; a setting the procedure
            // does not return keeps whatever value a new GenelParametre has.
            IDUtils.Genel.GenelParametre GenParam = new IDUtils.Genel.GenelParametre();
            // Sorgu is shared by every query in this method, so each step clears its parameters
            // and sets CommandType and CommandText again; a leftover value from the previous step
            // would run the wrong command.
            Sorgu.Parameters.Clear();
            Sorgu.CommandText = "p_StokParametreleri";
            // Only SatisIrsaliyesi reads the SatisFaturasi settings; every other islem value reads
            // AlisFaturasi.
            Sorgu.Parameters.AddWithValue("@Modul", islem == IDUtils.Fatura.FatIslem.SatisIrsaliyesi ? "SatisFaturasi" : "AlisFaturasi");
            Sorgu.CommandType = CommandType.StoredProcedure;
            // The using block disposes the reader before Sorgu runs again, because SqlClient does
            // not allow another command on a connection while a reader is open on it unless MARS
            // is enabled.
            using (SqlDataReader dr = Sorgu.ExecuteReader())
            {
                while (dr.Read())
                {
                    // ParametreAdi is trimmed but Deger is stored untrimmed as text; unknown names
                    // are ignored and, if a name repeats, the last row read wins.
                    if (Convert.ToString(dr["ParametreAdi"]).Trim() == "Ondalik")
                    {
                        GenParam.Ondalik = Convert.ToString(dr["Deger"]);
                    }
                    else if (Convert.ToString(dr["ParametreAdi"]).Trim() == "GenelToplamOndalik")
                    {
                        GenParam.GenelToplamOndalik = Convert.ToString(dr["Deger"]);
                    }
                    else if (Convert.ToString(dr["ParametreAdi"]).Trim() == "OndalikFiyat")
                    {
                        GenParam.OndalikFiyat = Convert.ToString(dr["Deger"]);
                    }
                }
            }

            // The splash text is sent only outside the debugger, matching the wait form calls in
            // btnFaturaAktar_ItemClick.
            if (!Debugger.IsAttached)
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(IDDAL.WaitProcess.SplashScreenCommand.Text, "İşlem yapılıyor!..");
            foreach (DataRow dr in table.Rows)
            {
                // Split does not trim, so "12, 15" gives "12" and " 15". Split always returns at
                // least one element, which later gives KISIT a trailing comma to remove.
                string[] listValue = dr["FaturaID"].ToString().Split(',');
                for (int i = 0; i < listValue.Length; i++)
                {
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    // Notes are read per id, one query each, so every listed record adds its
                    // Aciklama1 to Aciklama6 texts.
                    Sorgu.CommandText = "Select Aciklama1,Aciklama2,Aciklama3,Aciklama4,Aciklama5,Aciklama6 from Fatura where FaturaID=@FaturaID";
                    Sorgu.Parameters.AddWithValue("@FaturaID", listValue[i]);
                    DataTable dt = new DataTable();
                    SqlDataAdapter da = new SqlDataAdapter(Sorgu);
                    da.Fill(dt);
                    // Each non-empty note is prepended to the running field with a comma after it.
                    // Starting from an empty Not1, notes "A" then "B" from two records give "A,"
                    // and then "B,A,", so later records come first. Trim strips only whitespace,
                    // not the commas.
                    foreach (DataRow drNot in dt.Rows)
                    {
                        if (drNot["Aciklama1"].ToString().Length > 0)
                        {
                            Not1 = drNot["Aciklama1"].ToString() + "," + Not1.Trim();
                        }
                        if (drNot["Aciklama2"].ToString().Length > 0)
                        {
                            Not2 = drNot["Aciklama2"].ToString() + "," + Not2.Trim();
                        }
                        if (drNot["Aciklama3"].ToString().Length > 0)
                        {
                            Not3 = drNot["Aciklama3"].ToString() + "," + Not3.Trim();
                        }
                        if (drNot["Aciklama4"].ToString().Length > 0)
                        {
                            Not4 = drNot["Aciklama4"].ToString() + "," + Not4.Trim();
                        }
                        if (drNot["Aciklama5"].ToString().Length > 0)
                        {
                            Not5 = drNot["Aciklama5"].ToString() + "," + Not5.Trim();
                        }
                        if (drNot["Aciklama6"].ToString().Length > 0)
                        {
                            Not6 = drNot["Aciklama6"].ToString() + "," + Not6.Trim();
                        }
                    }
                }

                // Every accumulated note ends with the comma added above, so one character is cut:
                // "B,A," becomes "B,A". An empty note stays empty.
                if (Not1.Length > 0)
                {
                    Not1 = Not1.Substring(0, Not1.Length - 1);
                }
                if (Not2.Length > 0)
                {
                    Not2 = Not2.Substring(0, Not2.Length - 1);
                }
                if (Not3.Length > 0)
                {
                    Not3 = Not3.Substring(0, Not3.Length - 1);
                }
                if (Not4.Length > 0)
                {
                    Not4 = Not4.Substring(0, Not4.Length - 1);
                }
                if (Not5.Length > 0)
                {
                    Not5 = Not5.Substring(0, Not5.Length - 1);
                }
                if (Not6.Length > 0)
                {
                    Not6 = Not6.Substring(0, Not6.Length - 1);
                }

                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Loads the undeleted stock movement lines whose UstID is in the set the function
                // returns for the FaturaID value. It adds the stock code, the currency code and
                // the stock item's limit and balance flags. EskiMiktar is a copy of TemelMiktar.
                Sorgu.CommandText =
                    @"Select *
                    ,(Select S.StokKod From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) StokKod
                    ,(Select D.DovizKod From Dovizler D(NOLOCK) Where D.DovizID = SH.DovizID) DovizKod
                    ,(Select S.Hizmet From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) Hizmet
                    ,[TemelMiktar] EskiMiktar
                    ,(Select S.LimitUyarisi From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) LimitUyarisi
                    ,(Select S.EksiBakiyeUyarisi From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) EksiBakiyeUyarisi
                    ,(Select S.LimitDisindaIslemiDurdur From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) LimitDisindaIslemiDurdur
                    ,(Select S.EksiBakiyedeIslemiDurdur From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) EksiBakiyedeIslemiDurdur
                    ,(Select S.MinimumStok From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) MinimumStok
                    ,(Select S.MaxsimumStok From Stoklar S(NOLOCK) Where S.StokID = SH.StokID ) MaxsimumStok
                    from StokHareketleri SH(NOLOCK) where SH.Silindi = 0 and SH.UstID IN (SELECT * from dbo.fnInOperationStringString(@FaturaID))";
                // Unlike the note query, this one gets the whole comma-separated FaturaID text,
                // not a single id.
                Sorgu.Parameters.AddWithValue("@FaturaID", dr["FaturaID"]);
                DataTable dtKalemler = new DataTable();
                SqlDataAdapter daKalemler = new SqlDataAdapter(Sorgu);
                daKalemler.Fill(dtKalemler);

                // The table p_fat_BosSatir returns is the target for the invoice lines. Every
                // column set below must exist in it, or the assignment throws, and GetRows
                // searches it for lines already added.
                DataTable dtBosBirTablo = new DataTable();
                Sorgu.Parameters.Clear();
                Sorgu.CommandText = "p_fat_BosSatir";
                Sorgu.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter daBosSatir = new SqlDataAdapter(Sorgu);
                daBosSatir.Fill(dtBosBirTablo);

                // Rows are handled in the order the query returns them, so within a merged group
                // the first source line supplies every copied value except the quantity and
                // BaglantiBelgeNo.
                foreach (DataRow drKalem in dtKalemler.Rows)
                {
                    #region Stokları Kümüle Et
                    // When checked, lines that GetRows finds equal are merged into one; otherwise
                    // every source line becomes its own invoice line.
                    if (txtStoklariKumuleEt.Checked)
                    {
                        DataRow[] rows = GetRows(dtBosBirTablo, drKalem);
                        if (rows.Length == 0)
                        {
                            DataRow newFrow = dtBosBirTablo.NewRow();

                            newFrow["Sira"] = drKalem["Sira"];
                            // -1 marks the line as not yet stored. The source movement's id goes
                            // to BaglantiID and its BelgeNo to BaglantiBelgeNo, which the merge
                            // branch extends.
                            newFrow["StokHareketleriID"] = -1;
                            newFrow["SubeID"] = drKalem["SubeID"];
                            newFrow["StokID"] = drKalem["StokID"];
                            newFrow["StokKod"] = drKalem["StokKod"];
                            newFrow["StokIsim"] = drKalem["StokIsim"];
                            newFrow["Barkod"] = drKalem["Barkod"];
                            newFrow["IslemTarihi"] = drKalem["IslemTarihi"];
                            newFrow["BelgeNo"] = drKalem["BelgeNo"];
                            newFrow["BelgeTipi"] = drKalem["BelgeTipi"];
                            newFrow["DepoID"] = drKalem["DepoID"];
                            newFrow["Plasiyer"] = drKalem["Plasiyer"];
                            newFrow["GC"] = drKalem["GC"];
                            newFrow["Miktar"] = drKalem["Miktar"];
                            newFrow["Birim"] = drKalem["Birim"];
                            newFrow["TemelMiktar"] = drKalem["TemelMiktar"];
                            newFrow["TemelBirim"] = drKalem["TemelBirim"];
                            newFrow["Fiyat"] = drKalem["Fiyat"];
                            newFrow["Tutar"] = drKalem["Tutar"];
                            newFrow["DovizFiyat"] = drKalem["DovizFiyat"];
                            newFrow["DovizID"] = drKalem["DovizID"];
                            newFrow["DovizKod"] = drKalem["DovizKod"];
                            newFrow["DovizTutar"] = drKalem["DovizTutar"];
                            newFrow["Aciklama"] = drKalem["Aciklama"];
                            newFrow["KayitTarihi"] = drKalem["KayitTarihi"];
                            newFrow["KayitYapanKullanici"] = drKalem["KayitYapanKullanici"];
                            newFrow["DuzenlemeTarihi"] = drKalem["DuzenlemeTarihi"];
                            newFrow["DuzenlemeYapanKullanici"] = drKalem["DuzenlemeYapanKullanici"];
                            newFrow["Kur"] = drKalem["Kur"];
                            newFrow["Kdv"] = drKalem["Kdv"];
                            newFrow["KdvDahil"] = drKalem["KdvDahil"];
                            newFrow["KdvliBirimFiyat"] = drKalem["KdvliBirimFiyat"];
                            newFrow["KdvliTutar"] = drKalem["KdvliTutar"];
                            newFrow["Otv"] = drKalem["Otv"];
                            newFrow["OtvliBirimFiyat"] = drKalem["OtvliBirimFiyat"];
                            newFrow["OtvliTutar"] = drKalem["OtvliTutar"];
                            newFrow["OtvTutari"] = drKalem["OtvTutari"];
                            newFrow["Iskonto1"] = drKalem["Iskonto1"];
                            newFrow["Iskonto2"] = drKalem["Iskonto2"];
                            newFrow["Iskonto3"] = drKalem["Iskonto3"];
                            newFrow["Iskonto4"] = drKalem["Iskonto4"];
                            newFrow["Iskonto5"] = drKalem["Iskonto5"];
                            newFrow["Iskonto6"] = drKalem["Iskonto6"];
                            newFrow["IskontoTutar1"] = drKalem["IskontoTutar1"];
                            newFrow["IskontoTutar2"] = drKalem["IskontoTutar2"];
                            newFrow["IskontoTutar3"] = drKalem["IskontoTutar3"];
                            newFrow["IskontoTutar4"] = drKalem["IskontoTutar4"];
                            newFrow["IskontoTutar5"] = drKalem["IskontoTutar5"];
                            newFrow["IskontoTutar6"] = drKalem["IskontoTutar6"];
                            newFrow["IndirimliTutar"] = drKalem["IndirimliTutar"];
                            newFrow["IndirimTutari"] = drKalem["IndirimTutari"];
                            newFrow["KdvliIndirimliTutar"] = drKalem["KdvliIndirimliTutar"];
                            newFrow["Vade"] = drKalem["Vade"];
                            newFrow["TevkifatPay"] = drKalem["TevkifatPay"];
                            newFrow["TevkifatPayda"] = drKalem["TevkifatPayda"];
                            newFrow["Aciklama1"] = drKalem["Aciklama1"];
                            newFrow["Aciklama2"] = drKalem["Aciklama2"];
                            newFrow["Aciklama3"] = drKalem["Aciklama3"];
                            newFrow["Aciklama4"] = drKalem["Aciklama4"];
                            newFrow["Aciklama5"] = drKalem["Aciklama5"];
                            newFrow["Aciklama6"] = drKalem["Aciklama6"];
                            newFrow["KdvTutari"] = drKalem["KdvTutari"];
                            newFrow["Seri"] = "H";
                            newFrow["LimitUyarisi"] = drKalem["LimitUyarisi"];
                            newFrow["EksiBakiyeUyarisi"] = drKalem["EksiBakiyeUyarisi"];
                            newFrow["LimitDisindaIslemiDurdur"] = drKalem["LimitDisindaIslemiDurdur"];
                            newFrow["EksiBakiyedeIslemiDurdur"] = drKalem["EksiBakiyedeIslemiDurdur"];
                            newFrow["EskiMiktar"] = drKalem["EskiMiktar"];
                            newFrow["MinimumStok"] = drKalem["MinimumStok"];
                            newFrow["MaxsimumStok"] = drKalem["MaxsimumStok"];
                            newFrow["Hizmet"] = drKalem["Hizmet"];
                            newFrow["BaglantiID"] = drKalem["StokHareketleriID"];
                            newFrow["BaglantiBelgeNo"] = drKalem["BelgeNo"];
                            newFrow["KdvsizBirimFiyat"] = drKalem["KdvsizBirimFiyat"];
                            newFrow["KdvsizIndirimliBirimFiyat"] = drKalem["KdvsizIndirimliBirimFiyat"];
                            newFrow["GrupKodu1ID"] = drKalem["GrupKodu1ID"];
                            // In this branch a DBNull or blank OzgulKutle is written as 0; the
                            // unmerged branch below copies it as it is.
                            newFrow["OzgulKutle"] = drKalem["OzgulKutle"].ToString() == "" ? 0 : drKalem["OzgulKutle"];
                            dtBosBirTablo.Rows.Add(newFrow);
                        }
                        else
                        {
                            // The line GetRows matched, with the same discounts, takes the
                            // quantity, and the source delivery note number is appended to
                            // BaglantiBelgeNo, for example "IR-1,IR-2". Amount columns keep the
                            // values of the first line and are left to the detail calculation.
                            DataRow row = rows[0];
                            if (row != null)
                            {
                                // Convert.ToDecimal throws on a DBNull Miktar in either row.
                                // Example: 5 on the kept line plus 3 from the new source line
                                // gives 8.
                                row["Miktar"] = Convert.ToDecimal(row["Miktar"]) + Convert.ToDecimal(drKalem["Miktar"]);
                                row["BaglantiBelgeNo"] = row["BaglantiBelgeNo"]?.ToString() + "," + drKalem["BelgeNo"]?.ToString();
                            }
                        }
                    }
                    else
                    {
                        // Same copy as the new-line case above, giving one invoice line per source
                        // line.
                        DataRow newFrow = dtBosBirTablo.NewRow();

                        newFrow["Sira"] = drKalem["Sira"];
                        newFrow["StokHareketleriID"] = -1;
                        newFrow["SubeID"] = drKalem["SubeID"];
                        newFrow["StokID"] = drKalem["StokID"];
                        newFrow["StokKod"] = drKalem["StokKod"];
                        newFrow["StokIsim"] = drKalem["StokIsim"];
                        newFrow["Barkod"] = drKalem["Barkod"];
                        newFrow["IslemTarihi"] = drKalem["IslemTarihi"];
                        newFrow["BelgeNo"] = drKalem["BelgeNo"];
                        newFrow["BelgeTipi"] = drKalem["BelgeTipi"];
                        newFrow["DepoID"] = drKalem["DepoID"];
                        newFrow["Plasiyer"] = drKalem["Plasiyer"];
                        newFrow["GC"] = drKalem["GC"];
                        newFrow["Miktar"] = drKalem["Miktar"];
                        newFrow["Birim"] = drKalem["Birim"];
                        newFrow["TemelMiktar"] = drKalem["TemelMiktar"];
                        newFrow["TemelBirim"] = drKalem["TemelBirim"];
                        newFrow["Fiyat"] = drKalem["Fiyat"];
                        newFrow["Tutar"] = drKalem["Tutar"];
                        newFrow["DovizFiyat"] = drKalem["DovizFiyat"];
                        newFrow["DovizID"] = drKalem["DovizID"];
                        newFrow["DovizKod"] = drKalem["DovizKod"];
                        newFrow["DovizTutar"] = drKalem["DovizTutar"];
                        newFrow["Aciklama"] = drKalem["Aciklama"];
                        newFrow["KayitTarihi"] = drKalem["KayitTarihi"];
                        newFrow["KayitYapanKullanici"] = drKalem["KayitYapanKullanici"];
                        newFrow["DuzenlemeTarihi"] = drKalem["DuzenlemeTarihi"];
                        newFrow["DuzenlemeYapanKullanici"] = drKalem["DuzenlemeYapanKullanici"];
                        newFrow["Kur"] = drKalem["Kur"];
                        newFrow["Kdv"] = drKalem["Kdv"];
                        newFrow["KdvDahil"] = drKalem["KdvDahil"];
                        newFrow["KdvliBirimFiyat"] = drKalem["KdvliBirimFiyat"];
                        newFrow["KdvliTutar"] = drKalem["KdvliTutar"];
                        newFrow["Otv"] = drKalem["Otv"];
                        newFrow["OtvliBirimFiyat"] = drKalem["OtvliBirimFiyat"];
                        newFrow["OtvliTutar"] = drKalem["OtvliTutar"];
                        newFrow["OtvTutari"] = drKalem["OtvTutari"];
                        newFrow["Iskonto1"] = drKalem["Iskonto1"];
                        newFrow["Iskonto2"] = drKalem["Iskonto2"];
                        newFrow["Iskonto3"] = drKalem["Iskonto3"];
                        newFrow["Iskonto4"] = drKalem["Iskonto4"];
                        newFrow["Iskonto5"] = drKalem["Iskonto5"];
                        newFrow["Iskonto6"] = drKalem["Iskonto6"];
                        newFrow["IskontoTutar1"] = drKalem["IskontoTutar1"];
                        newFrow["IskontoTutar2"] = drKalem["IskontoTutar2"];
                        newFrow["IskontoTutar3"] = drKalem["IskontoTutar3"];
                        newFrow["IskontoTutar4"] = drKalem["IskontoTutar4"];
                        newFrow["IskontoTutar5"] = drKalem["IskontoTutar5"];
                        newFrow["IskontoTutar6"] = drKalem["IskontoTutar6"];
                        newFrow["IndirimliTutar"] = drKalem["IndirimliTutar"];
                        newFrow["IndirimTutari"] = drKalem["IndirimTutari"];
                        newFrow["KdvliIndirimliTutar"] = drKalem["KdvliIndirimliTutar"];
                        newFrow["Vade"] = drKalem["Vade"];
                        newFrow["TevkifatPay"] = drKalem["TevkifatPay"];
                        newFrow["TevkifatPayda"] = drKalem["TevkifatPayda"];
                        newFrow["Aciklama1"] = drKalem["Aciklama1"];
                        newFrow["Aciklama2"] = drKalem["Aciklama2"];
                        newFrow["Aciklama3"] = drKalem["Aciklama3"];
                        newFrow["Aciklama4"] = drKalem["Aciklama4"];
                        newFrow["Aciklama5"] = drKalem["Aciklama5"];
                        newFrow["Aciklama6"] = drKalem["Aciklama6"];
                        newFrow["IndirimTutari"] = drKalem["IndirimTutari"];
                        newFrow["IndirimliTutar"] = drKalem["IndirimliTutar"];
                        newFrow["KdvTutari"] = drKalem["KdvTutari"];
                        newFrow["Seri"] = "H";
                        newFrow["LimitUyarisi"] = drKalem["LimitUyarisi"];
                        newFrow["EksiBakiyeUyarisi"] = drKalem["EksiBakiyeUyarisi"];
                        newFrow["LimitDisindaIslemiDurdur"] = drKalem["LimitDisindaIslemiDurdur"];
                        newFrow["EksiBakiyedeIslemiDurdur"] = drKalem["EksiBakiyedeIslemiDurdur"];
                        newFrow["EskiMiktar"] = drKalem["EskiMiktar"];
                        newFrow["MinimumStok"] = drKalem["MinimumStok"];
                        newFrow["MaxsimumStok"] = drKalem["MaxsimumStok"];
                        newFrow["Hizmet"] = drKalem["Hizmet"];
                        newFrow["BaglantiID"] = drKalem["StokHareketleriID"];
                        newFrow["BaglantiBelgeNo"] = drKalem["BelgeNo"];
                        newFrow["KdvsizBirimFiyat"] = drKalem["KdvsizBirimFiyat"];
                        newFrow["KdvsizIndirimliBirimFiyat"] = drKalem["KdvsizIndirimliBirimFiyat"];
                        newFrow["GrupKodu1ID"] = drKalem["GrupKodu1ID"];
                        newFrow["OzgulKutle"] = drKalem["OzgulKutle"];
                        dtBosBirTablo.Rows.Add(newFrow);
                    }
                    #endregion
                }

                // The built lines and the decimal settings read at the start go to
                // FaturaKalemDetayHesapla, and the table it returns is what gets numbered and
                // saved.
                DataTable dtKalemFinal = IDDAL.IDIslemler.FaturaKalemDetayHesapla(dtBosBirTablo, GenParam, Sorgu);

                // For ids "12" and "15" the loop builds "'12','15',".
                string KISIT = "";
                for (int i = 0; i < listValue.Length; i++)
                {
                    KISIT += "'" + listValue[i] + "',";
                }
                // Only when lines are merged and the stock movement is handled in the invoice, the
                // quoted id list goes to p_fat_IrsaliyeFaturaDuzelt without its trailing comma.
                // This happens before FaturaKaydet runs.
                if (txtStoklariKumuleEt.Checked && txtStokHareketineFaturadaIsle.Checked)
                {
                    string duzeltKisit = KISIT.Substring(0, KISIT.Length - 1);
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.StoredProcedure;
                    Sorgu.CommandText = "p_fat_IrsaliyeFaturaDuzelt";
                    Sorgu.Parameters.AddWithValue("@KISIT", duzeltKisit);
                    Sorgu.ExecuteNonQuery();
                }
                // "'12','15'," becomes "'12','15'" and then "12,15" in the row passed to
                // FaturaKaydet; any spaces that Split left in the ids stay in place.
                KISIT = KISIT.Substring(0, KISIT.Length - 1);
                dr["FaturaID"] = KISIT.Replace("'", "");

                // Sira is renumbered 1 to n in table order, replacing the values copied from the
                // source lines, so both merged and unmerged invoices number their lines without
                // gaps.
                for (int i = 0; i < dtKalemFinal.Rows.Count; i++)
                    dtKalemFinal.Rows[i]["Sira"] = i + 1;


                // Saves one invoice from the header row dr, the calculated lines, the merged notes
                // and the two checkbox choices for account and stock movements.
                IDDAL.IDIslemler.FaturaKaydet(Sorgu,
                    _Sirket,
                    Baglanti,
                    GenParam,
                    dtKalemFinal,
                    dr,
                    islem,
                    Not1, Not2, Not3, Not4, Not5, Not6,
                    txtCariHareketineFaturadaIsle.Checked,
                    txtStokHareketineFaturadaIsle.Checked);
                // The note fields keep their values across rows and new notes are prepended to
                // them, so without this reset the next invoice would carry this one's notes.
                Not1 = Not2 = Not3 = Not4 = Not5 = Not6 = "";
            }
        }

        /// <summary>
        /// Returns lines of dtKalemler that equal dr on Barkod (a null Barkod counts as empty),
        /// StokKod, Birim, Fiyat and the six Iskonto and IskontoTutar values. DepoID is added to
        /// the match only when depoKullan is set. FaturaOlustur treats an empty result as a new
        /// line and otherwise merges into the first match.
        /// </summary>
        private DataRow[] GetRows(DataTable dtKalemler, DataRow dr)
        {
            // Text values have single quotes doubled, so a value containing an apostrophe still
            // forms a valid literal in the Select filter.
            DataRow[] rows = dtKalemler.Select(
                                 " ISNULL(Barkod,'') = '" + Convert.ToString(dr["Barkod"]).Replace("'", "''") + "' " +
                                 "and StokKod ='" + Convert.ToString(dr["StokKod"]).Replace("'", "''") + "' " +
                                 "and Birim = '" + Convert.ToString(dr["Birim"]).Replace("'", "''") + "' " +
                                 "and Fiyat = '" + Convert.ToString(dr["Fiyat"]) + "' " +
                                 "and IskontoTutar1 = '" + Convert.ToString(dr["IskontoTutar1"]) + "' " +
                                 "and IskontoTutar2 = '" + Convert.ToString(dr["IskontoTutar2"]) + "' " +
                                 "and IskontoTutar3 = '" + Convert.ToString(dr["IskontoTutar3"]) + "' " +
                                 "and IskontoTutar4 = '" + Convert.ToString(dr["IskontoTutar4"]) + "' " +
                                 "and IskontoTutar5 = '" + Convert.ToString(dr["IskontoTutar5"]) + "' " +
                                 "and IskontoTutar6 = '" + Convert.ToString(dr["IskontoTutar6"]) + "' " +
                                 "and Iskonto1 = '" + Convert.ToString(dr["Iskonto1"]) + "' " +
                                 "and Iskonto2 = '" + Convert.ToString(dr["Iskonto2"]) + "' " +
                                 "and Iskonto3 = '" + Convert.ToString(dr["Iskonto3"]) + "' " +
                                 "and Iskonto4 = '" + Convert.ToString(dr["Iskonto4"]) + "' " +
                                 "and Iskonto5 = '" + Convert.ToString(dr["Iskonto5"]) + "' " +
                                 "and Iskonto6 = '" + Convert.ToString(dr["Iskonto6"]) + "'" +
                                 (depoKullan ? "and DepoID = '" + Convert.ToString(dr["DepoID"]) + "' " : ""));
            return rows;
        }

        /// <summary>
        /// Only informs the user when the option is turned on; turning it off shows nothing, and
        /// this handler does no grouping itself.
        /// </summary>
        private void txtCariBazliGrupla_CheckedChanged(object sender, EventArgs e)
        {
            if (txtCariBazliGrupla.Checked)
            {
                MessageBox.Show("Faturalaştırılacak irsaliyeler carileri bazında gruplanarak tek fatura oluşturulacaktır!..", "Faturalaştırma Biçimi", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnTasarimiSifirla_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deletes the saved layouts of both grids for the current user, keyed by this form's
            // ToString text and the names FaturaRehber and FaturaRehberDetay. These keys have to
            // match those used when the layouts are stored.
            IDUtils.Genel.GridAyari.GridAyarSil(gvFaturalar, this.ToString(), "FaturaRehber", Sorgu, _Sirket.KullaniciID);
            IDUtils.Genel.GridAyari.GridAyarSil(gvFaturaDetay, this.ToString(), "FaturaRehberDetay", Sorgu, _Sirket.KullaniciID);
            FrmTamam tamam = new FrmTamam("Tasarım sıfırlandı.");
            tamam.ShowDialog();
        }

        private void btnFilterRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clears both the column filters and the find-panel text, so no filter of either kind
            // remains on gvFaturalar.
            gvFaturalar.ClearColumnsFilter();
            gvFaturalar.FindFilterText = "";
            FrmTamam tamam = new FrmTamam("Filtreleme kriterleri silindi.");
            tamam.ShowDialog();
        }

        /// <summary>
        /// Builds connection strings from the KendiServerim table and checks that the company
        /// database opens. It then asks for a target company in frmFtrAktarDialog and, on OK, runs
        /// FaturaAktarim with a wait form shown.
        /// </summary>
        private void btnFaturaAktar_ItemClick(object sender, ItemClickEventArgs e)
        {
            string flp = "";
            #region Ayar Baglantisi
            int hata;
            try
            {
                // Server details come from the KendiServerim table. If it has several rows, the
                // last row read wins. If it has none, the fields keep the values of a new
                // ServerBilgileri.
                KendiServerim = new ServerBilgileri();
                SqlCommand komut = new SqlCommand();
                komut.Connection = Baglanti;
                komut.CommandText = "SELECT * FROM  KendiServerim";
                SqlDataReader dr = komut.ExecuteReader();
                while (dr.Read())
                {
                    KendiServerim._ServerAdi = dr["ServerAdi"].ToString();
                    KendiServerim._ServerIP = dr["ServerIP"].ToString();
                    KendiServerim._ServerSifre = dr["ServerSifre"].ToString();
                    KendiServerim._ServerKulAdi = dr["ServerKulAdi"].ToString();
                }
                dr.Close();
                // BuBaglanti points at the company catalog named by _Sirket.SirketIsmi. flp uses
                // the same host\instance and credentials with the FLAP catalog and is handed to
                // the dialog.
                BuBaglanti = "Data Source=" + InnerTrim(KendiServerim._ServerIP) + "\\" + InnerTrim(KendiServerim._ServerAdi) + ";Initial Catalog=" + _Sirket.SirketIsmi + "; User ID = " + InnerTrim(KendiServerim._ServerKulAdi) + ";Password=" + InnerTrim(KendiServerim._ServerSifre) + ";";
                flp = "Data Source=" + InnerTrim(KendiServerim._ServerIP) + "\\" + InnerTrim(KendiServerim._ServerAdi) + ";Initial Catalog= FLAP ; User ID = " + InnerTrim(KendiServerim._ServerKulAdi) + ";Password=" + InnerTrim(KendiServerim._ServerSifre) + ";";
            }
            catch (Exception)
            {
                // If reading fails, flp stays empty and BuBaglanti keeps the value it held before;
                // the connection test below then decides whether to go on.
                MessageBox.Show("Server Ayarlarını Düzenleyiniz");
            }
            // Only the connection test sets hata, so a failure in the block above stops the export
            // only if BuBaglanti then fails to open.
            hata = 0;
            try
            {
                // The connection is opened and closed only as a test; any exception from building
                // or opening it sets hata to 1 and skips the dialog.
                var baglanti = new SqlConnection(BuBaglanti);
                baglanti.Open();
                baglanti.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("VeriTabanı Bağlantı Hatası Ayarlar Kısmından Kendi Server Ayarlarınız Kontrol Ediniz");
                hata = 1;
            }
            #endregion
            if (hata == 0)
            {
                // Setting DialogResult on both buttons makes either click close the modal dialog
                // with that result, and AcceptButton and CancelButton map Enter and Escape to
                // them.
                frmFaturaAktarDialog = new frmFtrAktarDialog(flp);
                frmFaturaAktarDialog.btnAktar.DialogResult = DialogResult.OK;
                frmFaturaAktarDialog.btnVazgec.DialogResult = DialogResult.Cancel;
                frmFaturaAktarDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                frmFaturaAktarDialog.AcceptButton = frmFaturaAktarDialog.btnAktar;
                frmFaturaAktarDialog.CancelButton = frmFaturaAktarDialog.btnVazgec;
                frmFaturaAktarDialog.StartPosition = FormStartPosition.CenterScreen;

                frmFaturaAktarDialog.ShowDialog();
                // Only an OK result goes on to the export; any other result disposes the dialog
                // here.
                if (frmFaturaAktarDialog.DialogResult == DialogResult.OK)
                {
                    #region BaglantiAyari
                    // Built before FaturaAktarim runs, from the same server settings but with the
                    // catalog hedefSirket chosen in the dialog.
                    KarsiBaglanti = "Data Source=" + InnerTrim(KendiServerim._ServerIP) + "\\" + InnerTrim(KendiServerim._ServerAdi) + ";Initial Catalog=" + frmFaturaAktarDialog.hedefSirket + "; User ID = " + InnerTrim(KendiServerim._ServerKulAdi) + ";Password=" + InnerTrim(KendiServerim._ServerSifre) + ";";
                    #endregion
                    #region TestConnection
                    if (hata == 0)
                    {
                        try
                        {
                            // The wait form is shown and closed only outside the debugger. The
                            // catch closes it too, so a failure in FaturaAktarim does not leave it
                            // open before the full exception text is shown.
                            if (!Debugger.IsAttached)
                                splashScreenManager1.ShowWaitForm();

                            FaturaAktarim();
                            if (!Debugger.IsAttached)
                                splashScreenManager1.CloseWaitForm();
                        }
                        catch (Exception ex)
                        {
                            if (!Debugger.IsAttached)
                                splashScreenManager1.CloseWaitForm();
                            MessageBox.Show(ex.ToString());
                        }
                    }
                    #endregion
                }
                else
                {
                    frmFaturaAktarDialog.Dispose();
                }
            }


        }
    }
}
