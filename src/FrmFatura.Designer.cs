namespace DrameRex
{
    partial class FrmFatura
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelUst = new DevExpress.XtraEditors.PanelControl();
            this.panelAlt = new DevExpress.XtraEditors.PanelControl();
            this.grKalemler = new DevExpress.XtraGrid.GridControl();
            this.gvKalemler = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStokKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStokIsim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBirim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdv = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvDurumu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTutar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvTutari = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAciklama = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtFaturaNo = new DevExpress.XtraEditors.TextEdit();
            this.txtTarih = new DevExpress.XtraEditors.TextEdit();
            this.txtCariKodu = new DevExpress.XtraEditors.TextEdit();
            this.txtCariIsmi = new DevExpress.XtraEditors.TextEdit();
            this.txtAciklama1 = new DevExpress.XtraEditors.TextEdit();
            this.txtAraToplam = new DevExpress.XtraEditors.TextEdit();
            this.txtKdvTutari = new DevExpress.XtraEditors.TextEdit();
            this.txtGenelToplam = new DevExpress.XtraEditors.TextEdit();
            this.btnSonFiyatlar = new DevExpress.XtraEditors.SimpleButton();
            this.btnEtiketYazdir = new DevExpress.XtraEditors.SimpleButton();
            this.btnKarZarar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // grKalemler
            // 
            this.grKalemler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grKalemler.MainView = this.gvKalemler;
            this.grKalemler.Name = "grKalemler";
            this.grKalemler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvKalemler });
            // 
            // gvKalemler
            // 
            this.gvKalemler.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStokKodu, this.colStokIsim, this.colDepo, this.colGC, this.colMiktar, this.colBirim, this.colFiyat,
            this.colKdv, this.colKdvDurumu, this.colTutar, this.colKdvTutari, this.colAciklama});
            this.gvKalemler.GridControl = this.grKalemler;
            this.gvKalemler.Name = "gvKalemler";
            this.gvKalemler.OptionsBehavior.Editable = true;
            this.gvKalemler.OptionsView.ShowGroupPanel = false;
            this.gvKalemler.OptionsView.ShowFooter = true;
            this.gvKalemler.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvKalemler_CellValueChanged);
            Kolon(this.colStokKodu, "Stok Kodu", "StokKod", "colStokKodu", 0, 90);
            Kolon(this.colStokIsim, "Stok Adı", "StokIsim", "colStokIsim", 1, 180);
            Kolon(this.colDepo, "Depo", "DepoIsim", "colDepo", 2, 90);
            Kolon(this.colGC, "G/Ç", "GC", "colGC", 3, 35);
            Kolon(this.colMiktar, "Miktar", "Miktar", "colMiktar", 4, 70);
            Kolon(this.colBirim, "Birim", "Birim", "colBirim", 5, 50);
            Kolon(this.colFiyat, "Fiyat", "Fiyat", "colFiyat", 6, 80);
            Kolon(this.colKdv, "KDV %", "Kdv", "colKdv", 7, 50);
            Kolon(this.colKdvDurumu, "KDV Durumu", "KdvDahil", "colKdvDurumu", 8, 70);
            Kolon(this.colTutar, "Tutar", "Tutar", "colTutar", 9, 90);
            Kolon(this.colKdvTutari, "KDV Tutarı", "KdvTutari", "colKdvTutari", 10, 80);
            Kolon(this.colAciklama, "Açıklama", "Aciklama", "colAciklama", 11, 150);
            this.colTutar.SummaryItem.FieldName = "Tutar";
            this.colTutar.SummaryItem.DisplayFormat = "{0:N2}";
            this.colTutar.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            // 
            // panelUst
            // 
            this.panelUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUst.Name = "panelUst";
            this.panelUst.Size = new System.Drawing.Size(900, 96);
            Etiket(this.labelControl1, "Belge No", 12, 12);
            Etiket(this.labelControl2, "Tarih", 12, 40);
            Etiket(this.labelControl3, "Cari Kodu", 250, 12);
            Etiket(this.labelControl4, "Cari Adı", 250, 40);
            Etiket(this.labelControl5, "Açıklama", 12, 68);
            Kutu(this.txtFaturaNo, "txtFaturaNo", 80, 9, 150);
            Kutu(this.txtTarih, "txtTarih", 80, 37, 150);
            Kutu(this.txtCariKodu, "txtCariKodu", 320, 9, 160);
            Kutu(this.txtCariIsmi, "txtCariIsmi", 320, 37, 260);
            Kutu(this.txtAciklama1, "txtAciklama1", 80, 65, 500);
            Dugme(this.btnSonFiyatlar, "btnSonFiyatlar", "Son Fiyatlar", 610, 8);
            Dugme(this.btnEtiketYazdir, "btnEtiketYazdir", "Etiket Yazdır", 610, 36);
            Dugme(this.btnKarZarar, "btnKarZarar", "Kâr / Zarar", 610, 64);
            this.btnSonFiyatlar.Click += new System.EventHandler(this.btnSonFiyatlar_Click);
            this.btnEtiketYazdir.Click += new System.EventHandler(this.btnEtiketYazdir_Click);
            this.btnKarZarar.Click += new System.EventHandler(this.btnKarZarar_Click);
            this.panelUst.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelControl1, this.labelControl2, this.labelControl3, this.labelControl4, this.labelControl5,
            this.txtFaturaNo, this.txtTarih, this.txtCariKodu, this.txtCariIsmi, this.txtAciklama1,
            this.btnSonFiyatlar, this.btnEtiketYazdir, this.btnKarZarar});
            // 
            // panelAlt
            // 
            this.panelAlt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAlt.Name = "panelAlt";
            this.panelAlt.Size = new System.Drawing.Size(900, 40);
            Etiket(this.labelControl6, "Ara Toplam", 300, 12);
            Etiket(this.labelControl7, "KDV", 500, 12);
            Etiket(this.labelControl8, "Genel Toplam", 660, 12);
            Kutu(this.txtAraToplam, "txtAraToplam", 370, 9, 110);
            Kutu(this.txtKdvTutari, "txtKdvTutari", 540, 9, 100);
            Kutu(this.txtGenelToplam, "txtGenelToplam", 745, 9, 120);
            this.panelAlt.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelControl6, this.labelControl7, this.labelControl8,
            this.txtAraToplam, this.txtKdvTutari, this.txtGenelToplam});
            // 
            // FrmFatura
            // 
            this.ClientSize = new System.Drawing.Size(900, 480);
            this.Controls.Add(this.grKalemler);
            this.Controls.Add(this.panelAlt);
            this.Controls.Add(this.panelUst);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        void Kolon(DevExpress.XtraGrid.Columns.GridColumn kolon, string baslik, string alan, string ad, int sira, int genislik)
        {
            kolon.Caption = baslik;
            kolon.FieldName = alan;
            kolon.Name = ad;
            kolon.Visible = true;
            kolon.VisibleIndex = sira;
            kolon.Width = genislik;
        }

        void Etiket(DevExpress.XtraEditors.LabelControl etiket, string metin, int x, int y)
        {
            etiket.Text = metin;
            etiket.Location = new System.Drawing.Point(x, y + 3);
        }

        void Kutu(DevExpress.XtraEditors.TextEdit kutu, string ad, int x, int y, int genislik)
        {
            kutu.Name = ad;
            kutu.Location = new System.Drawing.Point(x, y);
            kutu.Size = new System.Drawing.Size(genislik, 20);
            kutu.Properties.ReadOnly = kutu != this.txtAciklama1;
        }

        void Dugme(DevExpress.XtraEditors.SimpleButton dugme, string ad, string metin, int x, int y)
        {
            dugme.Name = ad;
            dugme.Text = metin;
            dugme.Location = new System.Drawing.Point(x, y);
            dugme.Size = new System.Drawing.Size(120, 24);
        }

        private DevExpress.XtraEditors.PanelControl panelUst;
        private DevExpress.XtraEditors.PanelControl panelAlt;
        private DevExpress.XtraGrid.GridControl grKalemler;
        public DevExpress.XtraGrid.Views.Grid.GridView gvKalemler;
        private DevExpress.XtraGrid.Columns.GridColumn colStokKodu;
        private DevExpress.XtraGrid.Columns.GridColumn colStokIsim;
        private DevExpress.XtraGrid.Columns.GridColumn colDepo;
        private DevExpress.XtraGrid.Columns.GridColumn colGC;
        private DevExpress.XtraGrid.Columns.GridColumn colMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colBirim;
        public DevExpress.XtraGrid.Columns.GridColumn colFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colKdv;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvDurumu;
        private DevExpress.XtraGrid.Columns.GridColumn colTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvTutari;
        private DevExpress.XtraGrid.Columns.GridColumn colAciklama;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtFaturaNo;
        private DevExpress.XtraEditors.TextEdit txtTarih;
        private DevExpress.XtraEditors.TextEdit txtCariKodu;
        private DevExpress.XtraEditors.TextEdit txtCariIsmi;
        public DevExpress.XtraEditors.TextEdit txtAciklama1;
        private DevExpress.XtraEditors.TextEdit txtAraToplam;
        private DevExpress.XtraEditors.TextEdit txtKdvTutari;
        private DevExpress.XtraEditors.TextEdit txtGenelToplam;
        private DevExpress.XtraEditors.SimpleButton btnSonFiyatlar;
        private DevExpress.XtraEditors.SimpleButton btnEtiketYazdir;
        private DevExpress.XtraEditors.SimpleButton btnKarZarar;
    }
}
