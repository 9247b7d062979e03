using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using System.Data.Common;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {

        private void FaturaAktarim()
        {
            #region Stok Ekleme
            // Each reference table in the target (KarsiBaglanti) is emptied and then refilled with
            // a full copy from the current database (BuBaglanti). Target rows that are not in the
            // source are lost.
            string strTemizlStok = KarsiBaglanti;
            SqlConnection atempCon = new SqlConnection(strTemizlStok);
            SqlCommand ctempStok = new SqlCommand();


            atempCon.Open();
            ctempStok.Connection = atempCon;
            ctempStok.Parameters.Clear();
            ctempStok.CommandType = CommandType.Text;
            // TRUNCATE fails on a table referenced by a foreign key. It also resets any identity
            // seed, so the bulk copies below use KeepIdentity.
            ctempStok.CommandText = "TRUNCATE TABLE StokBoyutlar";
            ctempStok.ExecuteNonQuery();
            atempCon.Close();



            string strTemizl2 = BuBaglanti;
            SqlConnection tempCallabc = new SqlConnection(strTemizl2);
            SqlCommand tempCall = new SqlCommand();



            tempCallabc.Open();
            tempCall.Connection = tempCallabc;
            tempCall.Parameters.Clear();
            tempCall.CommandType = CommandType.Text;
            tempCall.CommandText = "select * from StokBoyutlar";
            tempCall.ExecuteNonQuery();
            SqlDataReader dr45 = tempCall.ExecuteReader();
            // SqlBulkCopy maps columns by position, so source and target tables must have the
            // same column order. KeepIdentity copies the source IDs, so the invoices' references
            // to these rows stay right in the target.
            SqlBulkCopy copy44 = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            // The destination name is the same as the source table, so the copy targets the
            // same-named table in the other database.
            copy44.DestinationTableName = "StokBoyutlar"; //Verinin akcağı tablo   
            copy44.WriteToServer(dr45);
            copy44.Close();
            dr45.Close();
            tempCallabc.Close();

            #endregion
            #region Stok Boyutlar Grup
            string strTemizlabc2 = KarsiBaglanti;
            SqlConnection atemp2 = new SqlConnection(strTemizlabc2);
            SqlCommand ctemp2 = new SqlCommand();
            atemp2.Open();
            ctemp2.Connection = atemp2;
            ctemp2.Parameters.Clear();
            ctemp2.CommandType = CommandType.Text;
            ctemp2.CommandText = "TRUNCATE TABLE StokBoyutlarGrup";
            ctemp2.ExecuteNonQuery();
            atemp2.Close();

            string strTemizl2abc = BuBaglanti;
            SqlConnection tempCallabc2 = new SqlConnection(strTemizl2abc);
            SqlCommand tempCall2 = new SqlCommand();


            tempCallabc2.Open();
            tempCall2.Connection = tempCallabc2;
            tempCall2.Parameters.Clear();
            tempCall2.CommandType = CommandType.Text;
            tempCall2.CommandText = "select * from StokBoyutlarGrup";
            tempCall2.ExecuteNonQuery();
            SqlDataReader dr452 = tempCall2.ExecuteReader();
            SqlBulkCopy copy442 = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copy442.DestinationTableName = "StokBoyutlarGrup"; //Verinin akcağı tablo   
            copy442.WriteToServer(dr452);
            tempCallabc2.Close();
            dr452.Close();
            copy442.Close();

            #endregion
            #region Stok Boyutlar Detay
            string strTemizlabc3 = KarsiBaglanti;
            SqlConnection atemp3 = new SqlConnection(strTemizlabc3);
            SqlCommand ctemp3 = new SqlCommand();



            atemp3.Open();
            ctemp3.Connection = atemp3;
            ctemp3.Parameters.Clear();
            ctemp3.CommandType = CommandType.Text;
            ctemp3.CommandText = "TRUNCATE TABLE StokBoyutlarDetay";
            ctemp3.ExecuteNonQuery();
            atemp3.Close();



            string strTemizl2abc2 = BuBaglanti;
            SqlConnection tempCallabc3 = new SqlConnection(strTemizl2abc2);
            SqlCommand tempCall3 = new SqlCommand();

            tempCallabc3.Open();
            tempCall3.Connection = tempCallabc3;
            tempCall3.Parameters.Clear();
            tempCall3.CommandType = CommandType.Text;
            tempCall3.CommandText = "select * from StokBoyutlarDetay";
            tempCall3.ExecuteNonQuery();
            SqlDataReader dr3 = tempCall3.ExecuteReader();
            SqlBulkCopy copy333 = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copy333.DestinationTableName = "StokBoyutlarDetay"; //Verinin akcağı tablo   
            copy333.WriteToServer(dr3);
            dr3.Close();
            copy333.Close();
            tempCallabc3.Close();

            #endregion

            #region Grup Kodları
            string strTemizlabc61 = KarsiBaglanti;
            SqlConnection atemp61 = new SqlConnection(strTemizlabc61);
            SqlCommand ctemp61 = new SqlCommand();

            atemp61.Open();
            ctemp61.Connection = atemp61;
            ctemp61.Parameters.Clear();
            ctemp61.CommandType = CommandType.Text;
            ctemp61.CommandText = "TRUNCATE TABLE GrupKodlari";
            ctemp61.ExecuteNonQuery();
            atemp61.Close();




            string strTemizl261 = BuBaglanti;
            SqlConnection tempCallabc61 = new SqlConnection(strTemizl261);
            SqlCommand tempCall61 = new SqlCommand();

            tempCallabc61.Open();

            tempCall61.Connection = tempCallabc61;
            tempCall61.Parameters.Clear();
            tempCall61.CommandType = CommandType.Text;
            tempCall61.CommandText = "select * from GrupKodlari";
            tempCall61.ExecuteNonQuery();
            SqlDataReader dr461 = tempCall61.ExecuteReader();
            SqlBulkCopy copy4461 = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copy4461.DestinationTableName = "GrupKodlari"; //Verinin akcağı tablo   
            copy4461.WriteToServer(dr461);
            copy4461.Close();
            dr461.Close();
            tempCallabc61.Close();

            #endregion
            #region Birimler
            string strTemizlabc6 = KarsiBaglanti;
            SqlConnection atemp6 = new SqlConnection(strTemizlabc6);
            SqlCommand ctemp6 = new SqlCommand();

            atemp6.Open();
            ctemp6.Connection = atemp6;
            ctemp6.Parameters.Clear();
            ctemp6.CommandType = CommandType.Text;
            ctemp6.CommandText = "TRUNCATE TABLE Birimler";
            ctemp6.ExecuteNonQuery();
            atemp6.Close();



            string strTemizl26 = BuBaglanti;
            SqlConnection tempCallabc6 = new SqlConnection(strTemizl26);
            SqlCommand tempCall6 = new SqlCommand();


            tempCallabc6.Open();
            tempCall6.Connection = tempCallabc6;
            tempCall6.Parameters.Clear();
            tempCall6.CommandType = CommandType.Text;
            tempCall6.CommandText = "select * from Birimler";
            tempCall6.ExecuteNonQuery();
            SqlDataReader dr46 = tempCall6.ExecuteReader();
            SqlBulkCopy copy446 = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copy446.DestinationTableName = "Birimler"; //Verinin akcağı tablo   
            copy446.WriteToServer(dr46);
            copy446.Close();
            dr46.Close();
            tempCallabc6.Close();

            #endregion
            #region Bankalar
            string strTemizlabc7 = KarsiBaglanti;
            SqlConnection atemp7 = new SqlConnection(strTemizlabc7);
            SqlCommand ctemp7 = new SqlCommand();

            atemp7.Open();
            ctemp7.Connection = atemp7;
            ctemp7.Parameters.Clear();
            ctemp7.CommandType = CommandType.Text;
            ctemp7.CommandText = "TRUNCATE TABLE Bankalar";
            ctemp7.ExecuteNonQuery();
            atemp7.Close();


            string strTemizl27 = BuBaglanti;
            SqlConnection tempCallabc7 = new SqlConnection(strTemizl27);
            SqlCommand tempCall7 = new SqlCommand();


            tempCallabc7.Open();
            tempCall7.Connection = tempCallabc7;
            tempCall7.Parameters.Clear();
            tempCall7.CommandType = CommandType.Text;
            tempCall7.CommandText = "select * from Bankalar";
            tempCall7.ExecuteNonQuery();
            SqlDataReader dr47 = tempCall7.ExecuteReader();
            SqlBulkCopy copy447 = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copy447.DestinationTableName = "Bankalar"; //Verinin akcağı tablo   
            copy447.WriteToServer(dr47);
            copy447.Close();
            dr47.Close();
            tempCallabc7.Close();


            #endregion
            #region Banka Subeler
            // The bank tables are copied in this order: banks, then branches, then accounts. The
            // reference tables are loaded before any invoice so the copied invoice rows can point
            // at them.
            SqlConnection BankaTemizCon2LD = new SqlConnection(KarsiBaglanti);
            SqlCommand BankaTemizCom2LD = new SqlCommand();
            BankaTemizCom2LD.Connection = BankaTemizCon2LD;
            BankaTemizCom2LD.CommandText = "TRUNCATE TABLE BankaSubeler";
            BankaTemizCon2LD.Open();
            BankaTemizCom2LD.ExecuteNonQuery();
            BankaTemizCon2LD.Close();

            SqlConnection BankaCon3LD = new SqlConnection(BuBaglanti);
            SqlCommand BankaCom2LD = new SqlCommand();
            BankaCom2LD.Connection = BankaCon3LD;
            BankaCom2LD.CommandText = "select * from BankaSubeler";
            BankaCon3LD.Open();
            SqlDataReader drFirma2LD = BankaCom2LD.ExecuteReader();
            SqlBulkCopy copyFirma2LD = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copyFirma2LD.DestinationTableName = "BankaSubeler"; //Verinin akcağı tablo  
            copyFirma2LD.WriteToServer(drFirma2LD);
            copyFirma2LD.Close();
            drFirma2LD.Close();
            BankaCon3LD.Close();
            #endregion
            #region Banka Hesaplar
            SqlConnection BankaTemizCon1LD = new SqlConnection(KarsiBaglanti);
            SqlCommand BankaTemizCom1LD = new SqlCommand();
            BankaTemizCom1LD.Connection = BankaTemizCon1LD;
            BankaTemizCom1LD.CommandText = "TRUNCATE TABLE BankaHesaplar";
            BankaTemizCon1LD.Open();
            BankaTemizCom1LD.ExecuteNonQuery();
            BankaTemizCon1LD.Close();

            SqlConnection BankaCon2L = new SqlConnection(BuBaglanti);
            SqlCommand BankaCom1LD = new SqlCommand();
            BankaCom1LD.Connection = BankaCon2L;
            BankaCom1LD.CommandText = "select * from BankaHesaplar";
            BankaCon2L.Open();
            SqlDataReader drFirma2 = BankaCom1LD.ExecuteReader();
            SqlBulkCopy copyFirma = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copyFirma.DestinationTableName = "BankaHesaplar"; //Verinin akcağı tablo  
            copyFirma.WriteToServer(drFirma2);
            copyFirma.Close();
            drFirma2.Close();
            BankaCon2L.Close();
            #endregion
            #region Dovizler
            // Currencies are copied last among the reference tables, just before invoices that
            // carry DovizVarsayilanID.
            SqlConnection strTemizlabc71 = new SqlConnection(KarsiBaglanti);
            SqlCommand ctemp71 = new SqlCommand();

            strTemizlabc71.Open();
            ctemp71.Connection = strTemizlabc71;
            ctemp71.Parameters.Clear();
            ctemp71.CommandType = CommandType.Text;
            ctemp71.CommandText = "TRUNCATE TABLE Dovizler";
            ctemp71.ExecuteNonQuery();
            strTemizlabc71.Close();



            SqlConnection FirmaCon2LDD = new SqlConnection(BuBaglanti);
            SqlCommand FirmaCom1LDD = new SqlCommand();
            FirmaCom1LDD.Connection = FirmaCon2LDD;
            FirmaCom1LDD.CommandText = "select * from Dovizler";
            FirmaCon2LDD.Open();
            SqlDataReader drFirma2LDD = FirmaCom1LDD.ExecuteReader();
            SqlBulkCopy copyFirmaLDD = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            copyFirmaLDD.DestinationTableName = "Dovizler"; //Verinin akcağı tablo  
            copyFirmaLDD.WriteToServer(drFirma2LDD);
            copyFirmaLDD.Close();
            drFirma2LDD.Close();
            FirmaCon2LDD.Close();
            #endregion

            String strTemizlabc = KarsiBaglanti;
            // This one connection and command are reused for every p_fat_FaturaKaydet call in the
            // loop. Parameters are cleared per row so values from the previous invoice do not
            // carry over.
            SqlConnection atemp = new SqlConnection(strTemizlabc);
            SqlCommand ctemp = new SqlCommand();
            atemp.Open();
            ctemp.Connection = atemp;
            ctemp.Parameters.Clear();
            ctemp.CommandType = CommandType.StoredProcedure;
            ctemp.CommandText = "p_fat_FaturaKaydet";
            // An empty grid copies nothing more, but all the reference tables above have already
            // been truncated and reloaded by this point.
            if (gvFaturalar.RowCount != 0)
            {
                // The loop walks gvFaturalar.RowCount, meaning the rows the grid view currently
                // shows. Filtered-out rows are not transferred.
                for (int i5 = 0; i5 < gvFaturalar.RowCount; i5++)
                {

                    String strTemizlabcd = KarsiBaglanti;
                    SqlConnection atempd = new SqlConnection(strTemizlabcd);
                    SqlCommand ctempd = new SqlCommand();
                    atempd.Open();
                    ctempd.Connection = atempd;
                    ctempd.Parameters.Clear();
                    ctempd.CommandType = CommandType.StoredProcedure;
                    ctempd.CommandText = "p_fat_FaturaNoKayitKontrol";

                    int fatmaa = 0;

                    ctempd.Parameters.Clear();
                    string FaturaNoyeni = "";
                    if (frmFaturaAktarDialog.ftrNoDegistirEvt.Checked)
                    {
                        // Sayac is called here for the duplicate check and again at 365 for the
                        // actual save. The number checked and the number saved match only if both
                        // calls return the same value for this FaturaTuru.
                        FaturaNoyeni = "AKT" + Sayac(gvFaturalar.GetRowCellValue(i5, "FaturaTuru").ToString());
                        ctempd.Parameters.AddWithValue("@FaturaNo", FaturaNoyeni);
                    }
                    else
                    {
                        // The check uses the same "AKT" prefix as the saved number. The lookup
                        // therefore finds invoices that were already transferred under that
                        // number, not the source invoice itself.
                        ctempd.Parameters.AddWithValue("@FaturaNo", "AKT" + gvFaturalar.GetRowCellValue(i5, "FaturaNo")?.ToString());
                    }
                    ctempd.Parameters.AddWithValue("@Tur", gvFaturalar.GetRowCellValue(i5, "FaturaTuru"));
                    // An ID of -1 is passed as the record ID for the check. The same -1 is passed
                    // as @FaturaID to p_fat_FaturaKaydet below, where the new invoice is saved.
                    ctempd.Parameters.AddWithValue("@ID", -1);
                    // A result of 0 lets the invoice be written. Any other value skips the whole
                    // row, including its stock, account, closed-invoice and VAT records. The loop
                    // then moves on without a message.
                    fatmaa = Convert.ToInt32(ctempd.ExecuteScalar());
                    atempd.Close();

                    if (fatmaa == 0)
                    {

                        ctemp.Parameters.Clear();
                        string FaturaNo = "";
                        // FaturaID here is the source invoice's ID. It tells the child transfers
                        // which source rows to read, while SonFaturaID is the ID they write under.
                        string FaturaID = gvFaturalar.GetRowCellValue(i5, "FaturaID").ToString();
                        string AK = gvFaturalar.GetRowCellValue(i5, "AK").ToString();
                        ctemp.Parameters.AddWithValue("@FaturaTipi", gvFaturalar.GetRowCellValue(i5, "FaturaTipi"));
                        // An ID of -1 tells the procedure to create a new invoice, not update an
                        // existing one.
                        ctemp.Parameters.AddWithValue("@FaturaID", -1);
                        ctemp.Parameters.AddWithValue("@SubeID", gvFaturalar.GetRowCellValue(i5, "SubeID"));
                        ctemp.Parameters.AddWithValue("@FaturaTuru", gvFaturalar.GetRowCellValue(i5, "FaturaTuru"));
                        if (frmFaturaAktarDialog.ftrNoDegistirEvt.Checked)
                        {
                            // With renumbering, a fresh counter value for this invoice type
                            // replaces the source number. It still gets the "AKT" prefix.
                            FaturaNo = "AKT" + Sayac(gvFaturalar.GetRowCellValue(i5, "FaturaTuru").ToString());
                            ctemp.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                        }
                        else
                        {
                            // Without renumbering, the target number is the source number with
                            // "AKT" added in front, for example 000123 becomes AKT000123.
                            FaturaNo = "AKT" + gvFaturalar.GetRowCellValue(i5, "FaturaNo").ToString();
                            ctemp.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                        }
                        if (frmFaturaAktarDialog.ftrTarihDegistirEvt.Checked)
                        {
                            // The "yyyy.MM.dd" string uses the current culture's digits and relies
                            // on SQL Server converting it to a date. Only the day is kept, and the
                            // time part comes from FaturaSaati as before.
                            ctemp.Parameters.AddWithValue("@FaturaTarihi", DateTime.Now.ToString("yyyy.MM.dd"));
                        }
                        else
                        {
                            ctemp.Parameters.AddWithValue("@FaturaTarihi", gvFaturalar.GetRowCellValue(i5, "FaturaTarihi"));
                        }
                        ctemp.Parameters.AddWithValue("@FaturaSaati", gvFaturalar.GetRowCellValue(i5, "FaturaSaati"));
                        ctemp.Parameters.AddWithValue("@VadeGunu", gvFaturalar.GetRowCellValue(i5, "VadeGunu"));
                        ctemp.Parameters.AddWithValue("@VadeTarihi", gvFaturalar.GetRowCellValue(i5, "VadeTarihi"));
                        ctemp.Parameters.AddWithValue("@AK", gvFaturalar.GetRowCellValue(i5, "AK").ToString());
                        ctemp.Parameters.AddWithValue("@GrupKodu1ID", gvFaturalar.GetRowCellValue(i5, "GrupKodu1ID"));
                        ctemp.Parameters.AddWithValue("@GrupKodu2ID", gvFaturalar.GetRowCellValue(i5, "GrupKodu2ID"));
                        ctemp.Parameters.AddWithValue("@Muhasebelestirilmis", gvFaturalar.GetRowCellValue(i5, "Muhasebelestirilmis"));
                        ctemp.Parameters.AddWithValue("@FaturasiKesilmis", gvFaturalar.GetRowCellValue(i5, "FaturasiKesilmis"));
                        ctemp.Parameters.AddWithValue("@FaturasiIptal", gvFaturalar.GetRowCellValue(i5, "FaturasiIptal"));
                        ctemp.Parameters.AddWithValue("@CariHareketineIslensin", gvFaturalar.GetRowCellValue(i5, "CariHareketineIslensin"));
                        ctemp.Parameters.AddWithValue("@StokHareketineIslensin", gvFaturalar.GetRowCellValue(i5, "StokHareketineIslensin"));
                        ctemp.Parameters.AddWithValue("@IskontoTutari", gvFaturalar.GetRowCellValue(i5, "IskontoTutari"));
                        ctemp.Parameters.AddWithValue("@IskontoOrani", gvFaturalar.GetRowCellValue(i5, "IskontoOrani"));
                        ctemp.Parameters.AddWithValue("@DovizVarsayilanID", gvFaturalar.GetRowCellValue(i5, "DovizVarsayilanID"));
                        ctemp.Parameters.AddWithValue("@Toplam", gvFaturalar.GetRowCellValue(i5, "Toplam"));
                        ctemp.Parameters.AddWithValue("@AraToplam", gvFaturalar.GetRowCellValue(i5, "AraToplam"));
                        ctemp.Parameters.AddWithValue("@SatirIskontosu", gvFaturalar.GetRowCellValue(i5, "SatirIskontosu"));
                        ctemp.Parameters.AddWithValue("@HesaplananKdv", gvFaturalar.GetRowCellValue(i5, "HesaplananKdv"));
                        ctemp.Parameters.AddWithValue("@AltIskonto", gvFaturalar.GetRowCellValue(i5, "AltIskonto"));
                        ctemp.Parameters.AddWithValue("@TevkifatTutari", gvFaturalar.GetRowCellValue(i5, "TevkifatTutari"));
                        ctemp.Parameters.AddWithValue("@ToplamIskonto", gvFaturalar.GetRowCellValue(i5, "ToplamIskonto"));
                        ctemp.Parameters.AddWithValue("@OdenecekKdv", gvFaturalar.GetRowCellValue(i5, "OdenecekKdv"));
                        ctemp.Parameters.AddWithValue("@GenelToplam", gvFaturalar.GetRowCellValue(i5, "GenelToplam"));
                        ctemp.Parameters.AddWithValue("@PlasiyerID", gvFaturalar.GetRowCellValue(i5, "PlasiyerID"));
                        ctemp.Parameters.AddWithValue("@CariID", gvFaturalar.GetRowCellValue(i5, "CariID"));
                        ctemp.Parameters.AddWithValue("@CariIsim", gvFaturalar.GetRowCellValue(i5, "CariIsim"));
                        ctemp.Parameters.AddWithValue("@CariAdres", gvFaturalar.GetRowCellValue(i5, "CariAdres"));
                        ctemp.Parameters.AddWithValue("@CariVergiDairesi", gvFaturalar.GetRowCellValue(i5, "CariVergiDairesi"));
                        ctemp.Parameters.AddWithValue("@CariVergiNumarasi", gvFaturalar.GetRowCellValue(i5, "CariVergiNumarasi"));
                        ctemp.Parameters.AddWithValue("@CariTelefon", gvFaturalar.GetRowCellValue(i5, "CariTelefon"));
                        ctemp.Parameters.AddWithValue("@CariCepTelefonu", gvFaturalar.GetRowCellValue(i5, "CariCepTelefonu"));
                        ctemp.Parameters.AddWithValue("@CariIlce", gvFaturalar.GetRowCellValue(i5, "CariIlce"));
                        ctemp.Parameters.AddWithValue("@CariUlke", gvFaturalar.GetRowCellValue(i5, "CariUlke"));
                        ctemp.Parameters.AddWithValue("@CariIl", gvFaturalar.GetRowCellValue(i5, "CariIl"));
                        ctemp.Parameters.AddWithValue("@TeslimCariKod", gvFaturalar.GetRowCellValue(i5, "TeslimCariKod"));
                        ctemp.Parameters.AddWithValue("@TeslimCariIsim", gvFaturalar.GetRowCellValue(i5, "TeslimCariIsim"));
                        ctemp.Parameters.AddWithValue("@TeslimCariAdres", gvFaturalar.GetRowCellValue(i5, "TeslimCariAdres"));
                        ctemp.Parameters.AddWithValue("@TeslimCariIlce", gvFaturalar.GetRowCellValue(i5, "TeslimCariIlce"));
                        ctemp.Parameters.AddWithValue("@TeslimCariIl", gvFaturalar.GetRowCellValue(i5, "TeslimCariIl"));
                        ctemp.Parameters.AddWithValue("@TeslimCariUlke", gvFaturalar.GetRowCellValue(i5, "TeslimCariUlke"));
                        ctemp.Parameters.AddWithValue("@TeslimCariTelefon", gvFaturalar.GetRowCellValue(i5, "TeslimCariTelefon"));
                        ctemp.Parameters.AddWithValue("@TeslimCariCepTelefonu", gvFaturalar.GetRowCellValue(i5, "TeslimCariCepTelefonu"));
                        ctemp.Parameters.AddWithValue("@Aciklama1", gvFaturalar.GetRowCellValue(i5, "Aciklama1"));
                        ctemp.Parameters.AddWithValue("@Aciklama2", gvFaturalar.GetRowCellValue(i5, "Aciklama2"));
                        ctemp.Parameters.AddWithValue("@Aciklama3", gvFaturalar.GetRowCellValue(i5, "Aciklama3"));
                        ctemp.Parameters.AddWithValue("@Aciklama4", gvFaturalar.GetRowCellValue(i5, "Aciklama4"));
                        ctemp.Parameters.AddWithValue("@Aciklama5", gvFaturalar.GetRowCellValue(i5, "Aciklama5"));
                        ctemp.Parameters.AddWithValue("@Aciklama6", gvFaturalar.GetRowCellValue(i5, "Aciklama6"));
                        ctemp.Parameters.AddWithValue("@KayitYapanKullanici", gvFaturalar.GetRowCellValue(i5, "KayitYapanKullanici"));
                        ctemp.Parameters.AddWithValue("@Gecici", gvFaturalar.GetRowCellValue(i5, "Gecici"));
                        ctemp.Parameters.AddWithValue("@GeciciID", gvFaturalar.GetRowCellValue(i5, "GeciciID"));
                        ctemp.Parameters.AddWithValue("@dtKalemler", gvFaturalar.GetRowCellValue(i5, "dtKalemler"));
                        ctemp.Parameters.AddWithValue("@dtFaturaKapali", gvFaturalar.GetRowCellValue(i5, "dtFaturaKapali"));
                        ctemp.Parameters.AddWithValue("@EkKesintiler", gvFaturalar.GetRowCellValue(i5, "EkKesintiler"));
                        ctemp.Parameters.AddWithValue("@OtvTutari", gvFaturalar.GetRowCellValue(i5, "OtvTutari"));
                        ctemp.Parameters.AddWithValue("@CariDovizHareketineIsle", gvFaturalar.GetRowCellValue(i5, "CariDovizHareketineIsle"));
                        ctemp.Parameters.AddWithValue("@Yuvarlama", gvFaturalar.GetRowCellValue(i5, "Yuvarlama"));
                        ctemp.Parameters.AddWithValue("@G_BirimFiyat", gvFaturalar.GetRowCellValue(i5, "G_BirimFiyat"));
                        ctemp.Parameters.AddWithValue("@G_FiyatAktar", gvFaturalar.GetRowCellValue(i5, "G_FiyatAktar"));
                        ctemp.Parameters.AddWithValue("@G_FiyatOran", gvFaturalar.GetRowCellValue(i5, "G_FiyatOran"));
                        ctemp.Parameters.AddWithValue("@G_FiyatOranArttir", gvFaturalar.GetRowCellValue(i5, "G_FiyatOranArttir"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani1", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani1"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani2", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani2"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani3", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani3"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani4", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani4"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani5", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani5"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani6", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani6"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari1", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari1"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari2", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari2"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari3", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari3"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari4", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari4"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari5", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari5"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari6", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari6"));
                        ctemp.Parameters.AddWithValue("@G_OzelIskonto", gvFaturalar.GetRowCellValue(i5, "G_OzelIskonto"));
                        ctemp.Parameters.AddWithValue("@G_OzelIskontoTutar", gvFaturalar.GetRowCellValue(i5, "G_OzelIskontoTutar"));
                        ctemp.Parameters.AddWithValue("@EBelge", gvFaturalar.GetRowCellValue(i5, "EBelge"));
                        ctemp.Parameters.AddWithValue("@Dovizli", gvFaturalar.GetRowCellValue(i5, "Dovizli"));
                        //ctemp.Parameters.AddWithValue("@DovizVarsayilanID", gvFaturalar.GetRowCellValue(i5, "@DovizVarsayilanID"));
                        ctemp.Parameters.AddWithValue("@DovizVarsayilanKur", gvFaturalar.GetRowCellValue(i5, "DovizVarsayilanKur"));
                        ctemp.Parameters.AddWithValue("@UlkeKod", gvFaturalar.GetRowCellValue(i5, "UlkeKod"));
                        ctemp.ExecuteNonQuery();
                        // faturaTuru_oku is stored in a field after each save, so after the loop
                        // it holds the type of the last invoice written.
                        faturaTuru_oku = gvFaturalar.GetRowCellValue(i5, "FaturaTuru").ToString();
                        #region Son Fatura
                        // This lookup must run after ctemp.ExecuteNonQuery has committed the new
                        // invoice. Run before it, it would return the previous invoice's ID and
                        // the child records would attach to the wrong invoice.
                        string strTemizleme = KarsiBaglanti;
                        SqlConnection atemp41 = new SqlConnection(strTemizleme);
                        SqlCommand ctemp41 = new SqlCommand();
                        atemp41.Open();
                        ctemp41.Connection = atemp41;
                        ctemp41.Parameters.Clear();
                        ctemp41.CommandType = CommandType.Text;
                        ctemp41.CommandText = " SELECT * FROM Fatura WHERE FaturaNo = @FaturaNo AND FaturaTuru = @FaturaTuru ORDER BY FaturaID DESC";
                        ctemp41.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                        ctemp41.Parameters.AddWithValue("@FaturaTuru", gvFaturalar.GetRowCellValue(i5, "FaturaTuru"));
                        string SonFaturaID = "";
                        // ExecuteScalar returns the first column of the first row. With the
                        // number and type just saved and the descending order, that is the
                        // FaturaID of the row written by p_fat_FaturaKaydet, even if another
                        // invoice was saved meanwhile. The stock, account, closed-invoice and VAT
                        // transfers below key their rows to this ID in the target database.
                        SonFaturaID = System.Convert.ToString(ctemp41.ExecuteScalar());
                        atemp41.Close();
                        #endregion
                        #region Stok Hareketi
                        // Stock and account movements run on their own threads in parallel. Both
                        // use only the local copies FaturaID, FaturaNo and SonFaturaID captured
                        // for this row, so the next loop pass cannot change what they see.
                        ThreadStart sh = new ThreadStart(delegate ()
                        {
                            stokHareketiAktar(FaturaID, FaturaNo, SonFaturaID);
                        });
                        Thread shT = new Thread(sh);
                        shT.Start();
                        #endregion

                        #region Cari Hareket

                        ThreadStart ch = new ThreadStart(delegate ()
                        {
                            CariHareketleriAktar(FaturaID, SonFaturaID, FaturaNo);
                        });
                        Thread chT = new Thread(ch);
                        chT.Start();

                        #endregion
                        // Only invoices whose AK value is exactly "K" get closed-invoice and VAT
                        // records. The comparison is case-sensitive, so any other value skips both
                        // steps.
                        if (AK == "K")
                        {

                            #region Kapalı Fatura
                            ThreadStart kf = new ThreadStart(delegate ()
                            {
                                KapaliFaturaAktar(FaturaID, SonFaturaID, FaturaNo);
                            });
                            frtKplAktr = new Thread(kf);
                            frtKplAktr.Start();
                            // Joining right after Start makes the closed-invoice step finish
                            // before the VAT step begins. These two do not overlap, though both
                            // may overlap the stock and account threads.
                            frtKplAktr.Join();


                            #endregion

                            #region Kdv Dagilim
                            ThreadStart kdv = new ThreadStart(delegate ()
                            {
                                FaturaKdvAktar(FaturaID, SonFaturaID);
                            });
                            frtKdvAktr = new Thread(kdv);
                            frtKdvAktr.Start();
                            frtKdvAktr.Join();
                            #endregion
                        }
                        #region Thread

                        // frtKplAktr and frtKdvAktr are fields, so on a row other than "K" they
                        // still hold the threads from an earlier row. Joining a thread that has
                        // already finished returns at once. The null check only matters before the
                        // first "K" row.
                        if (frtKplAktr != null)
                        {
                            frtKplAktr.Join();
                        }

                        if (frtKdvAktr != null)
                        {
                            frtKdvAktr.Join();
                        }
                        // Waiting here keeps each invoice's child transfers finished before the
                        // next invoice is saved. Without it, the next pass's latest-FaturaID
                        // lookup could race with inserts still running for this invoice.
                        shT.Join();
                        chT.Join();


                        #endregion

                    }

                }


                // The success message appears even when every row was skipped as already present.
                atemp.Close();
                MessageBox.Show("Faturalar Başarı İle Aktarıldı");
            }
            else
            {
                MessageBox.Show("Listede Fatura Yok Lütfen Faturaları Listeleyiniz");
                // The connection opened at 315 is closed on both branches. An exception anywhere
                // above leaves it and the other connections open.
                atemp.Close();
            }
        }

    }

}
