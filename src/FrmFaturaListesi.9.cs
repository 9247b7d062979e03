using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IDUtils.Genel;
using IDUtils.Hata;
using IDDAL;
using IDUtils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using DevExpress.XtraBars;
using System.Security.Cryptography.X509Certificates;
using FLPSubeAktarim;
using IDTanimlamalar;
using DevExpress.XtraGrid.Views.Base;
using IDDepo;
using IDUtils.Fatura;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        /// <summary>
        /// Copies the payment rows of invoice FaturaID from the BuBaglanti database to invoice
        /// SonFaturaID in the KarsiBaglanti database, together with the cash or bank movements of
        /// each row. FaturaNo is only passed on to those movement copies.
        /// </summary>
        private void KapaliFaturaAktar(string FaturaID, string SonFaturaID, string FaturaNo)
        {
            string bankaKod = "";
            string bankaKodID = "";
            string id = "";

            string BuConnString = BuBaglanti;
            SqlConnection BuConn = new SqlConnection(BuConnString);
            SqlCommand BuSorgu = new SqlCommand();
            BuConn.Open();
            BuSorgu.Connection = BuConn;
            BuSorgu.CommandText = "select * from FaturaKapali where UstID = @UstID and Silindi = 0";
            BuSorgu.Parameters.AddWithValue("@UstID", FaturaID);
            SqlDataReader Oku2 = BuSorgu.ExecuteReader();

            string KarsiConnString = KarsiBaglanti;
            SqlConnection KarsiConn = new SqlConnection(KarsiConnString);
            SqlCommand KarsiSorgu = new SqlCommand();
            KarsiSorgu.Connection = KarsiConn;


            KarsiSorgu.CommandText = "Insert Into FaturaKapali (KodID, Kod, Isim, Tutar, Tur, UstID, KayitTarihi, KayitYapanKullanici, Silindi) values (@KodID, @Kod, @Isim, @Tutar, @Tur, @UstID, @KayitTarihi, @KayitYapanKullanici, 0) ";

            // The target connection stays open for the whole loop while the source reader is still
            // reading on its own connection.
            KarsiConn.Open();
            // Each non-deleted payment row of the source invoice becomes a row under SonFaturaID
            // in the target database. Every other column is copied as read, and Silindi is always
            // written as 0.
            while (Oku2.Read())
            {
                id = Oku2["ID"].ToString();
                // The insert command is reused for every row, so its parameters are cleared first
                // to keep each name from being added twice.
                KarsiSorgu.Parameters.Clear();

                KarsiSorgu.Parameters.AddWithValue("@UstID", SonFaturaID);
                KarsiSorgu.Parameters.AddWithValue("@KodID", Oku2["KodID"]);
                KarsiSorgu.Parameters.AddWithValue("@Kod", Oku2["Kod"]);
                KarsiSorgu.Parameters.AddWithValue("@Isim", Oku2["Isim"]);
                KarsiSorgu.Parameters.AddWithValue("@Tutar", Oku2["Tutar"]);
                KarsiSorgu.Parameters.AddWithValue("@Tur", Oku2["Tur"]);
                KarsiSorgu.Parameters.AddWithValue("@KayitTarihi", Oku2["KayitTarihi"]);
                KarsiSorgu.Parameters.AddWithValue("@KayitYapanKullanici", Oku2["KayitYapanKullanici"]);

                KarsiSorgu.ExecuteNonQuery();

                string kasaKodID = Oku2["KodID"].ToString();
                string kasaKod = Oku2["Kod"].ToString();
                string kasaIsim = Oku2["Isim"].ToString();

                if (Oku2["Tur"].ToString() == "KrediKartı" || Oku2["Tur"].ToString() == "Pos" || Oku2["Tur"].ToString() == "Banka")
                {
                    bankaKod = Oku2["Kod"].ToString();
                    bankaKodID = Oku2["KodID"].ToString();
                }


                string KarsiAconnString = KarsiBaglanti;
                SqlConnection KarsiAbaglanti = new SqlConnection(KarsiAconnString);
                SqlCommand KarsiAsorgu = new SqlCommand();

                KarsiAbaglanti.Open();
                KarsiAsorgu.Connection = KarsiAbaglanti;


                string faturaKapaliID;
                KarsiAsorgu.Parameters.Clear();
                KarsiAsorgu.CommandType = CommandType.Text;
                // The newest payment row of the copied invoice is the row just inserted above,
                // and it links the cash or bank movement copied below to that row.
                KarsiAsorgu.CommandText = "SELECT ID FROM FaturaKapali WHERE UstID = @UstID ORDER BY ID DESC";
                KarsiAsorgu.Parameters.AddWithValue("@UstID", SonFaturaID);
                faturaKapaliID = "";
                // Convert.ToString turns a null scalar into an empty string.
                faturaKapaliID = Convert.ToString(KarsiAsorgu.ExecuteScalar());
                KarsiAbaglanti.Close();

                // "Kasa" rows copy a cash movement keyed by the row's code. "Pos", "Banka" and
                // "Kredi Kartı" rows copy a bank movement keyed by the source row ID. Any other
                // Tur copies only the payment row.
                switch (Oku2["Tur"].ToString())
                {
                    case "Kasa":
                        KasaHareketleriAktar(kasaKod, kasaKodID, FaturaNo, faturaKapaliID, id);
                        break;
                    case "Kredi Kartı":

                    case "Pos":

                    case "Banka":

                        BankaHareketiAktar(id, FaturaNo, faturaKapaliID);
                        break;

                }
            }

            Oku2.Close();
            KarsiConn.Close();
            BuConn.Close();
        }
        private void gvFaturalar_MouseDown(object sender, MouseEventArgs e)
        {


        }
        private void gvFaturalar_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
                {

                    if (gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeID") != null)
                    {
                        // Both columns hold comma-separated lists matched by position. Items are
                        // counted from the ID list, so the number list needs at least as many
                        // entries.
                        string[] DonusturulmusBelgeNo = gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeNo").ToString().Split(',');
                        string[] DonusturulmusBelgeID = gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeID").ToString().Split(',');
                        if (DonusturulmusBelgeID != null)
                        {
                            for (int i = 0; i < DonusturulmusBelgeID.Count<string>(); i++)
                            {
                                DevExpress.Utils.Menu.DXMenuItem itemPrice1 = new DevExpress.Utils.Menu.DXMenuItem();
                                itemPrice1.Caption = DonusturulmusBelgeNo[i] + " Belge Numaralı Kaydı Aç";

                                // The tag carries "ID|type code", which Menu_ItemClick splits on
                                // '|'. Every entry of a row gets the same DonusturulmusBelgeTuru.
                                itemPrice1.Tag = DonusturulmusBelgeID[i] + "|" + gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeTuru").ToString();

                                e.Menu.Items.Add(itemPrice1);

                            }

                            // The handler is attached to this menu instance. Clicks on items
                            // without a tag are ignored there.
                            e.Menu.ItemClick += Menu_ItemClick;

                        }






                    }


                }



            }
            catch (Exception Ex)
            {
                // On failure the error is logged and the menu opens without the document items.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, Ex.Message, Ex.ToString());
            }
        }
        private void Menu_ItemClick(object sender, DevExpress.Utils.Menu.DXMenuItemEventArgs e)
        {
            if (e.Item.Tag != null)
            {
                string[] islem = e.Item.Tag.ToString().Split('|');



                // Each type code opens its own form. An open instance found by form name is
                // reused, otherwise a new one is created. Codes not listed do nothing.
                switch (islem[1])
                {
                    case "SF":
                        FrmFatura d;
                        if (Application.OpenForms["SatisFaturasi"] != null)
                            d = (FrmFatura)Application.OpenForms["SatisFaturasi"];
                        else
                            d = new FrmFatura(FatIslem.SatisFaturasi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d);
                        // Convert.ToInt32 throws when the ID part is not numeric.
                        d.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AF":
                        FrmFatura d1;
                        if (Application.OpenForms["AlisFaturasi"] != null)
                            d1 = (FrmFatura)Application.OpenForms["AlisFaturasi"];
                        else
                            d1 = new FrmFatura(FatIslem.AlisFaturasi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d1);
                        d1.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "MF":
                        DrameRex.Masraf.FrmMasrafFisi d2;
                        if (Application.OpenForms["FrmMasrafFisi"] != null)
                            d2 = (DrameRex.Masraf.FrmMasrafFisi)Application.OpenForms["FrmMasrafFisi"];
                        else
                            d2 = new DrameRex.Masraf.FrmMasrafFisi(Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d2);
                        d2.MasrafFisiGetir(Convert.ToInt32(islem[0]));

                        break;
                    case "SI":
                        FrmFatura d3;
                        if (Application.OpenForms["SatisIrsaliyesi"] != null)
                            d3 = (FrmFatura)Application.OpenForms["SatisIrsaliyesi"];
                        else
                            d3 = new FrmFatura(FatIslem.SatisIrsaliyesi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d3);
                        d3.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AI":
                        FrmFatura d4;
                        if (Application.OpenForms["AlisIrsaliyesi"] != null)
                            d4 = (FrmFatura)Application.OpenForms["AlisIrsaliyesi"];
                        else
                            d4 = new FrmFatura(FatIslem.AlisIrsaliyesi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d4);
                        d4.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "MO":
                        FrmFatura d5;
                        if (Application.OpenForms["AlinanSiparis"] != null)
                            d5 = (FrmFatura)Application.OpenForms["AlinanSiparis"];
                        else
                            d5 = new FrmFatura(FatIslem.AlinanSiparis, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d5);
                        d5.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "SO":
                        FrmFatura d51;
                        if (Application.OpenForms["VerilenSiparis"] != null)
                            d51 = (FrmFatura)Application.OpenForms["VerilenSiparis"];
                        else
                            d51 = new FrmFatura(FatIslem.VerilenSiparis, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d51);
                        d51.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "TL":
                        FrmFatura d1111;
                        if (Application.OpenForms["Talep"] != null)
                            d1111 = (FrmFatura)Application.OpenForms["Talep"];
                        else
                            d1111 = new FrmFatura(FatIslem.Talep, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d1111);
                        d1111.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "TK":
                        FrmFatura d1212;
                        if (Application.OpenForms["Teklif"] != null)
                            d1212 = (FrmFatura)Application.OpenForms["Teklif"];
                        else
                            d1212 = new FrmFatura(FatIslem.Teklif, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d1212);
                        d1212.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AC":
                        FrmFatura d6;
                        if (Application.OpenForms["AmbarCikis"] != null)
                            d6 = (FrmFatura)Application.OpenForms["AmbarCikis"];
                        else
                            d6 = new FrmFatura(FatIslem.AmbarCikis, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d6);
                        d6.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AG":
                        FrmFatura d7;
                        if (Application.OpenForms["AmbarGiris"] != null)
                            d7 = (FrmFatura)Application.OpenForms["AmbarGiris"];
                        else
                            d7 = new FrmFatura(FatIslem.AmbarGiris, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(d7);
                        d7.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "DT":
                        FrmDepoTransferi d9;
                        if (Application.OpenForms["FrmDepoTransferi"] != null)
                            d9 = (FrmDepoTransferi)Application.OpenForms["FrmDepoTransferi"];
                        else
                            d9 = new FrmDepoTransferi(FatIslem.DepoTransferi, Sorgu, Baglanti, _Sirket, yetki);

                        // Unlike the other cases, this form is shown directly, its lines grid gets
                        // focus, and this list form is closed.
                        d9.Show();
                        d9.FaturaGetir(Convert.ToInt32(islem[0]));
                        d9.gvKalemler.Focus();
                        Close();
                        break;
                }



            }
        }
        /// <summary>
        /// Copies every VAT row of invoice FaturaID to SonFaturaID in the target database through
        /// p_FaturaKdvKaydet. Unlike the payment copy, rows are not filtered on Silindi.
        /// </summary>
        private void FaturaKdvAktar(string FaturaID, string SonFaturaID)
        {


            string BuConnString = BuBaglanti;
            SqlConnection BuConn = new SqlConnection(BuConnString);
            SqlCommand BuSorgu = new SqlCommand();
            BuSorgu.Connection = BuConn;
            BuConn.Open();
            BuSorgu.CommandText = "select * from FaturaKdv where UstID = @UstID";
            BuSorgu.Parameters.AddWithValue("@UstID", FaturaID);
            SqlDataReader Oku2 = BuSorgu.ExecuteReader();

            string KarsiConnString = KarsiBaglanti;
            SqlConnection KarsiConn = new SqlConnection(KarsiConnString);
            SqlCommand KarsiSorgu = new SqlCommand();
            KarsiSorgu.Connection = KarsiConn;

            KarsiSorgu.CommandType = CommandType.StoredProcedure;
            KarsiSorgu.CommandText = "p_FaturaKdvKaydet";

            KarsiConn.Open();

            while (Oku2.Read())
            {
                KarsiSorgu.Parameters.Clear();
                KarsiSorgu.Parameters.AddWithValue("@UstID", SonFaturaID);
                // Every row is sent with the same @ID of -1.
                KarsiSorgu.Parameters.AddWithValue("@ID", -1);
                KarsiSorgu.Parameters.AddWithValue("@Kdv", Oku2["Kdv"]);
                KarsiSorgu.Parameters.AddWithValue("@KdvTutari", Oku2["KdvTutari"]);
                KarsiSorgu.Parameters.AddWithValue("@Matrah", Oku2["Matrah"]);
                KarsiSorgu.Parameters.AddWithValue("@TevkifatOrani", Oku2["TevkifatOrani"]);
                KarsiSorgu.Parameters.AddWithValue("@TevkifatTutari", Oku2["TevkifatTutari"]);
                KarsiSorgu.Parameters.AddWithValue("@TahakkukEdenKdv", Oku2["TahakkukEdenKdv"]);
                KarsiSorgu.ExecuteNonQuery();
            }

            Oku2.Close();
            KarsiConn.Close();
            BuConn.Close();
        }
        /// <summary>
        /// Trim removes outer whitespace of any kind, then Replace drops inner spaces only, so
        /// inner tabs stay. Example: " A B\t" gives "AB". A null input throws.
        /// </summary>
        static public string InnerTrim(string input)
        {
            return input.Trim().Replace(" ", string.Empty);
        }

        private void btnTopluFaturaYazdir_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult dr = XtraMessageBox.Show("Listedeki Faturalar Yazdırılacak Onaylıyormusunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                string faturaID = "";
                foreach (int i in gvFaturalar.GetSelectedRows())
                {
                    // Selected FaturaID values are quoted and comma-joined. The trailing '-1'
                    // keeps the list from ending in a comma and from being empty when nothing is
                    // selected. Example: IDs 5 and 9 give "'5','9','-1'".
                    faturaID += "'" + Convert.ToString(gvFaturalar.GetRowCellValue(i, "FaturaID")) + "',";
                }
                faturaID += "'-1'";


                // This call differs from the preview handler only in its true argument.
                YKUtilss.HizliMenuOnizleme(faturaID, "TopluFaturaYazdir", true, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "");
            }
        }

        private void btnTopluFaturaYazdirOnizleme_ItemClick(object sender, ItemClickEventArgs e)
        {
            string faturaID = "";
            foreach (int i in gvFaturalar.GetSelectedRows())
            {
                faturaID += "'" + Convert.ToString(gvFaturalar.GetRowCellValue(i, "FaturaID")) + "',";
            }
            faturaID += "'-1'";


            YKUtilss.HizliMenuOnizleme(faturaID, "TopluFaturaYazdir", false, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "");
        }

        private void btnTopluFaturaYazdirAyarlar_ItemClick(object sender, ItemClickEventArgs e)
        {
            string faturaID = "";
            foreach (int i in gvFaturalar.GetSelectedRows())
            {
                faturaID += "'" + Convert.ToString(gvFaturalar.GetRowCellValue(i, "FaturaID")) + "',";
            }
            faturaID += "'-1'";


            // The same ID list is handed to the print settings form as its restriction, shown
            // modally under the TopluFaturaYazdir design.
            FrmYazdir d = new FrmYazdir(Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID);

            d.DizaynKodu = "TopluFaturaYazdir";
            d.kisit = faturaID;
            d.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
