using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IDRehber
{
    /// <summary>
    /// Service-card picker: lists the service cards (Stoklar.Hizmet = 1); a double click, Enter or
    /// "Seç" picks one (its StokID in ID) and closes; "Yeni Hizmet Kartı" closes asking for a new card.
    /// </summary>
    public class FrmRehHizmetRehber : FrmRehber
    {
        /// <summary>The logged-in user.</summary>
        public int KullaniciID { get; set; }
        /// <summary>True when the user asked for a new service card instead of a pick.</summary>
        public bool YeniHizmetKarti { get; private set; }

        SimpleButton btnYeniHizmetKarti;

        public FrmRehHizmetRehber(SqlCommand sorgu, int kullaniciID) : base(sorgu, "StokID")
        {
            KullaniciID = kullaniciID;
            btnYeniHizmetKarti = new SimpleButton();
            btnYeniHizmetKarti.Dock = DockStyle.Bottom;
            btnYeniHizmetKarti.Name = "btnYeniHizmetKarti";
            btnYeniHizmetKarti.Text = "Yeni Hizmet Kartı";
            btnYeniHizmetKarti.Click += new EventHandler(btnYeniHizmetKarti_Click);
            Controls.Add(btnYeniHizmetKarti);
            grRehber.Name = "grHizmetler";
            Name = "FrmRehHizmetRehber";
            Text = "Hizmet Rehberi";
            Size = new System.Drawing.Size(650, 450);
        }

        protected override void ListeHazirla()
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "SELECT StokID, StokKod, StokIsim, OlcuBirimi, KdvAlis FROM Stoklar WHERE Hizmet = 1 AND ISNULL(Silindi, 0) = 0 ORDER BY StokKod";
        }

        void btnYeniHizmetKarti_Click(object sender, EventArgs e)
        {
            YeniHizmetKarti = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
