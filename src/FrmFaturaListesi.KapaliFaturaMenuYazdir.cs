/*
 * Copies an invoice's closed-payment rows and VAT rows from the source database (BuBaglanti) to
 * the target database (KarsiBaglanti), re-parented under the new invoice id, and passes each cash
 * or bank payment on to the matching movement-copy method. In the invoice grid, it adds a row menu
 * item for each converted document; a click opens that record in the matching document form. It
 * also turns the selected grid rows into a quoted FaturaID list for batch printing, preview and
 * print settings.
 */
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
        /// Reads the non-deleted FaturaKapali rows whose UstID is FaturaID from the source, and
        /// inserts a copy of each into the target under SonFaturaID. Every other column is carried
        /// over unchanged, and Silindi is written as 0. The source reader stays open on BuConn for
        /// the whole loop, so the inserts and lookups run on separate target connections. All three
        /// connections are closed only after the last row.
        /// </summary>
        private void KapaliFaturaAktar(string FaturaID, string SonFaturaID, string FaturaNo)
        {
            string id = "";

            SqlConnection BuConn = new SqlConnection(BuBaglanti);
            SqlCommand BuSorgu = new SqlCommand();
            BuConn.Open();
            BuSorgu.Connection = BuConn;
            BuSorgu.CommandText = "select * from FaturaKapali where UstID = @UstID and Silindi = 0";
            BuSorgu.Parameters.AddWithValue("@UstID", FaturaID);
            SqlDataReader Oku2 = BuSorgu.ExecuteReader();

            SqlConnection KarsiConn = new SqlConnection(KarsiBaglanti);
            SqlCommand KarsiSorgu = new SqlCommand();
            KarsiSorgu.Connection = KarsiConn;


            KarsiSorgu.CommandText = "Insert Into FaturaKapali (KodID, Kod, Isim, Tutar, Tur, UstID, KayitTarihi, KayitYapanKullanici, Silindi) values (@KodID, @Kod, @Isim, @Tutar, @Tur, @UstID, @KayitTarihi, @KayitYapanKullanici, 0) ";

            KarsiConn.Open();
            while (Oku2.Read())
            {
                // Keeps the source row's own ID; the cash and bank copy methods receive it to find
                // the movements that belong to this payment.
                id = Oku2["ID"].ToString();
                // Parameters are cleared on each pass because the same insert command is reused
                // for every row; without this, AddWithValue would add the same names again.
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


                // Each row opens and closes its own extra target connection just for the id lookup
                // below.
                SqlConnection KarsiAbaglanti = new SqlConnection(KarsiBaglanti);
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
                // ExecuteScalar returns only the first column of the first row, which is the
                // highest ID because of the descending order. An empty result becomes an empty
                // string through Convert.ToString.
                faturaKapaliID = Convert.ToString(KarsiAsorgu.ExecuteScalar());
                KarsiAbaglanti.Close();

                // The three card, POS and bank labels stack on one body, so all three copy a bank
                // movement. "Kasa" copies a cash movement, and any other Tur value copies only the
                // payment row.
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
        /// <summary>
        /// On a row's context menu, adds one item per converted document stored on that row.
        /// DonusturulmusBelgeNo and DonusturulmusBelgeID are parallel comma lists, paired by
        /// position, and the number list needs at least as many entries as the ID list.
        /// </summary>
        private void gvFaturalar_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
                {

                    if (gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeID") != null)
                    {
                        // Example: numbers "A1,A2", IDs "15,16" and type "SF" give two items,
                        // captioned with A1 and A2, whose tags are "15|SF" and "16|SF". The single
                        // DonusturulmusBelgeTuru value is applied to every item.
                        string[] DonusturulmusBelgeNo = gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeNo").ToString().Split(',');
                        string[] DonusturulmusBelgeID = gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeID").ToString().Split(',');
                        if (DonusturulmusBelgeID != null)
                        {
                            for (int i = 0; i < DonusturulmusBelgeID.Length; i++)
                            {
                                DevExpress.Utils.Menu.DXMenuItem belgeMenuItem = new DevExpress.Utils.Menu.DXMenuItem();
                                belgeMenuItem.Caption = DonusturulmusBelgeNo[i] + " Belge Numaralı Kaydı Aç";

                                belgeMenuItem.Tag = DonusturulmusBelgeID[i] + "|" + gvFaturalar.GetRowCellValue(e.HitInfo.RowInfo.RowHandle, "DonusturulmusBelgeTuru").ToString();

                                e.Menu.Items.Add(belgeMenuItem);

                            }

                            // Clicks on any item of this menu go to Menu_ItemClick, which acts
                            // only on items that carry a Tag.
                            e.Menu.ItemClick += Menu_ItemClick;

                        }






                    }


                }



            }
            catch (Exception Ex)
            {
                // Errors while building the menu are logged rather than raised, so the menu still
                // opens with any items added before the failure.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, Ex.Message, Ex.ToString());
            }
        }
        /// <summary>
        /// Opens the document chosen in the row menu. The Tag must have the form "id|code": the
        /// code picks the form, and the id is converted to Int32 and loaded into it. A code that
        /// matches no case does nothing.
        /// </summary>
        private void Menu_ItemClick(object sender, DevExpress.Utils.Menu.DXMenuItemEventArgs e)
        {
            if (e.Item.Tag != null)
            {
                // islem[0] is the document id and islem[1] is the two-letter type code.
                string[] islem = e.Item.Tag.ToString().Split('|');



                switch (islem[1])
                {
                    case "SF":
                        FrmFatura satisFaturasi;
                        // An open form registered under this name is reused; otherwise a new one
                        // is created for the matching FatIslem. The record is loaded only after
                        // the form is shown.
                        if (Application.OpenForms["SatisFaturasi"] != null)
                            satisFaturasi = (FrmFatura)Application.OpenForms["SatisFaturasi"];
                        else
                            satisFaturasi = new FrmFatura(FatIslem.SatisFaturasi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(satisFaturasi);
                        satisFaturasi.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AF":
                        FrmFatura alisFaturasi;
                        if (Application.OpenForms["AlisFaturasi"] != null)
                            alisFaturasi = (FrmFatura)Application.OpenForms["AlisFaturasi"];
                        else
                            alisFaturasi = new FrmFatura(FatIslem.AlisFaturasi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(alisFaturasi);
                        alisFaturasi.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "MF":
                        DrameRex.Masraf.FrmMasrafFisi masrafFisi;
                        if (Application.OpenForms["FrmMasrafFisi"] != null)
                            masrafFisi = (DrameRex.Masraf.FrmMasrafFisi)Application.OpenForms["FrmMasrafFisi"];
                        else
                            masrafFisi = new DrameRex.Masraf.FrmMasrafFisi(Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(masrafFisi);
                        masrafFisi.MasrafFisiGetir(Convert.ToInt32(islem[0]));

                        break;
                    case "SI":
                        FrmFatura satisIrsaliyesi;
                        if (Application.OpenForms["SatisIrsaliyesi"] != null)
                            satisIrsaliyesi = (FrmFatura)Application.OpenForms["SatisIrsaliyesi"];
                        else
                            satisIrsaliyesi = new FrmFatura(FatIslem.SatisIrsaliyesi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(satisIrsaliyesi);
                        satisIrsaliyesi.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AI":
                        FrmFatura alisIrsaliyesi;
                        if (Application.OpenForms["AlisIrsaliyesi"] != null)
                            alisIrsaliyesi = (FrmFatura)Application.OpenForms["AlisIrsaliyesi"];
                        else
                            alisIrsaliyesi = new FrmFatura(FatIslem.AlisIrsaliyesi, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(alisIrsaliyesi);
                        alisIrsaliyesi.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "MO":
                        FrmFatura alinanSiparis;
                        if (Application.OpenForms["AlinanSiparis"] != null)
                            alinanSiparis = (FrmFatura)Application.OpenForms["AlinanSiparis"];
                        else
                            alinanSiparis = new FrmFatura(FatIslem.AlinanSiparis, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(alinanSiparis);
                        alinanSiparis.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "SO":
                        FrmFatura verilenSiparis;
                        if (Application.OpenForms["VerilenSiparis"] != null)
                            verilenSiparis = (FrmFatura)Application.OpenForms["VerilenSiparis"];
                        else
                            verilenSiparis = new FrmFatura(FatIslem.VerilenSiparis, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(verilenSiparis);
                        verilenSiparis.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "TL":
                        FrmFatura talep;
                        if (Application.OpenForms["Talep"] != null)
                            talep = (FrmFatura)Application.OpenForms["Talep"];
                        else
                            talep = new FrmFatura(FatIslem.Talep, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(talep);
                        talep.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "TK":
                        FrmFatura teklif;
                        if (Application.OpenForms["Teklif"] != null)
                            teklif = (FrmFatura)Application.OpenForms["Teklif"];
                        else
                            teklif = new FrmFatura(FatIslem.Teklif, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(teklif);
                        teklif.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AC":
                        FrmFatura ambarCikis;
                        if (Application.OpenForms["AmbarCikis"] != null)
                            ambarCikis = (FrmFatura)Application.OpenForms["AmbarCikis"];
                        else
                            ambarCikis = new FrmFatura(FatIslem.AmbarCikis, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(ambarCikis);
                        ambarCikis.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    case "AG":
                        FrmFatura ambarGiris;
                        if (Application.OpenForms["AmbarGiris"] != null)
                            ambarGiris = (FrmFatura)Application.OpenForms["AmbarGiris"];
                        else
                            ambarGiris = new FrmFatura(FatIslem.AmbarGiris, Sorgu, Baglanti, _Sirket, yetki);

                        WindowManager.Context.Show(ambarGiris);
                        ambarGiris.FaturaGetir(Convert.ToInt32(islem[0]));
                        break;
                    // The warehouse transfer is handled differently from the other cases. It is
                    // shown with Show rather than WindowManager, its item grid gets focus, and
                    // this list form is closed.
                    case "DT":
                        FrmDepoTransferi depoTransferi;
                        if (Application.OpenForms["FrmDepoTransferi"] != null)
                            depoTransferi = (FrmDepoTransferi)Application.OpenForms["FrmDepoTransferi"];
                        else
                            depoTransferi = new FrmDepoTransferi(FatIslem.DepoTransferi, Sorgu, Baglanti, _Sirket, yetki);

                        depoTransferi.Show();
                        depoTransferi.FaturaGetir(Convert.ToInt32(islem[0]));
                        depoTransferi.gvKalemler.Focus();
                        Close();
                        break;
                }



            }
        }
        private void FaturaKdvAktar(string FaturaID, string SonFaturaID)
        {


            SqlConnection BuConn = new SqlConnection(BuBaglanti);
            SqlCommand BuSorgu = new SqlCommand();
            BuSorgu.Connection = BuConn;
            BuConn.Open();
            BuSorgu.CommandText = "select * from FaturaKdv where UstID = @UstID";
            BuSorgu.Parameters.AddWithValue("@UstID", FaturaID);
            SqlDataReader Oku2 = BuSorgu.ExecuteReader();

            SqlConnection KarsiConn = new SqlConnection(KarsiBaglanti);
            SqlCommand KarsiSorgu = new SqlCommand();
            KarsiSorgu.Connection = KarsiConn;

            KarsiSorgu.CommandType = CommandType.StoredProcedure;
            KarsiSorgu.CommandText = "p_FaturaKdvKaydet";

            KarsiConn.Open();

            while (Oku2.Read())
            {
                // The procedure command is reused for every row, so its parameters are rebuilt on
                // each pass.
                KarsiSorgu.Parameters.Clear();
                KarsiSorgu.Parameters.AddWithValue("@UstID", SonFaturaID);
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
        /// Trims the ends, then removes every space character inside, so " 12 34 " becomes "1234".
        /// Tabs inside the string are kept, and a null input throws NullReferenceException.
        /// </summary>
        static public string InnerTrim(string input)
        {
            return input.Trim().Replace(" ", string.Empty);
        }

        /// <summary>
        /// After a Yes/No confirmation, sends the selected invoices to the quick print routine with
        /// the "TopluFaturaYazdir" design. It differs from the preview button only in that
        /// confirmation and the true flag.
        /// </summary>
        private void btnTopluFaturaYazdir_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult dr = XtraMessageBox.Show("Listedeki Faturalar Yazdırılacak Onaylıyormusunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                string faturaID = "";
                foreach (int i in gvFaturalar.GetSelectedRows())
                {
                    // Each selected row adds its FaturaID in single quotes with a trailing comma,
                    // so rows holding 5 and 9 give "'5','9',".
                    faturaID += "'" + Convert.ToString(gvFaturalar.GetRowCellValue(i, "FaturaID")) + "',";
                }
                // Appending '-1' closes the list, so it never ends in a comma and is not empty
                // when no rows are selected; the example above becomes "'5','9','-1'".
                faturaID += "'-1'";


                YKUtilss.HizliMenuOnizleme(faturaID, "TopluFaturaYazdir", true, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "");
            }
        }

        /// <summary>
        /// Builds the same quoted ID list without asking for confirmation and calls the quick print
        /// routine with the false flag.
        /// </summary>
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

        /// <summary>
        /// Builds the same quoted ID list and opens the print settings dialog modally, with the
        /// batch design code and that list as its restriction.
        /// </summary>
        private void btnTopluFaturaYazdirAyarlar_ItemClick(object sender, ItemClickEventArgs e)
        {
            string faturaID = "";
            foreach (int i in gvFaturalar.GetSelectedRows())
            {
                faturaID += "'" + Convert.ToString(gvFaturalar.GetRowCellValue(i, "FaturaID")) + "',";
            }
            faturaID += "'-1'";


            FrmYazdir d = new FrmYazdir(Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID);

            d.DizaynKodu = "TopluFaturaYazdir";
            d.kisit = faturaID;
            d.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer-created components only on an explicit dispose, then lets the base
        /// Form release the rest.
        /// </summary>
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
