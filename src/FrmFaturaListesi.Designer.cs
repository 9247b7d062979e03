namespace DrameRex
{
    partial class FrmFaturaListesi
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.lbBaslik = new DevExpress.XtraBars.BarStaticItem();
            this.btnFilterRemove = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.btnTasarimiKaydet = new DevExpress.XtraBars.BarButtonItem();
            this.btnTasarimiSifirla = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.btnYazdir = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnOnizleme = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnAyarlar = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnTopluFaturaYazdir = new DevExpress.XtraBars.BarButtonItem();
            this.btnTopluFaturaYazdirOnizleme = new DevExpress.XtraBars.BarButtonItem();
            this.btnTopluFaturaYazdirAyarlar = new DevExpress.XtraBars.BarButtonItem();
            this.btnFaturaAktar = new DevExpress.XtraBars.BarButtonItem();
            this.btnKapat = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabBilgi1 = new DevExpress.XtraTab.XtraTabPage();
            this.lb1 = new DevExpress.XtraEditors.LabelControl();
            this.txtBelgeNo = new DevExpress.XtraEditors.TextEdit();
            this.lb2 = new DevExpress.XtraEditors.LabelControl();
            this.txtTarih1 = new IDUtils.YKTarih();
            this.txtTarih2 = new IDUtils.YKTarih();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtTur = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lb3 = new DevExpress.XtraEditors.LabelControl();
            this.txtTipi = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtKayitTarihi1 = new IDUtils.YKTarih();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.txtKayitTarihi2 = new IDUtils.YKTarih();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtIptal = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.txtKaydedenKullanicilar = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtDuzenleyenKullanicilar = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtDonusturulmusBelgeleriGoster = new DevExpress.XtraEditors.CheckEdit();
            this.tabCari = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtCariKod = new DevExpress.XtraEditors.ButtonEdit();
            this.txtCariKod2 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtCariIsim = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtGrupKodu1 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtGrupKodu2 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtGrupKodu3 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtGrupKodu4 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtGrupKodu5 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtGrupKodu6 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.tabTopluIrsaliyelestirme = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCariBazliGrupla = new System.Windows.Forms.CheckBox();
            this.txtStoklariKumuleEt = new System.Windows.Forms.CheckBox();
            this.txtCariHareketineFaturadaIsle = new System.Windows.Forms.CheckBox();
            this.txtStokHareketineFaturadaIsle = new System.Windows.Forms.CheckBox();
            this.btnTopluFaturalastir = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.btnListele = new DevExpress.XtraEditors.SimpleButton();
            this.btnYenile = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.grFaturalar = new DevExpress.XtraGrid.GridControl();
            this.gvFaturalar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rpsTutar = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.grFaturaDetay = new DevExpress.XtraGrid.GridControl();
            this.gvFaturaDetay = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gvFaturaDetays = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rpsFormat = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridExcel = new DevExpress.XtraGrid.GridControl();
            this.gridvExcel = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::IDDAL.WaitProcess), true, true);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabBilgi1.SuspendLayout();
            this.tabCari.SuspendLayout();
            this.tabTopluIrsaliyelestirme.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grFaturalar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturalar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsTutar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grFaturaDetay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaDetay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaDetays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridvExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lbBaslik,
            this.btnFilterRemove,
            this.barSubItem2,
            this.btnTasarimiKaydet,
            this.btnTasarimiSifirla,
            this.barSubItem1,
            this.btnYazdir,
            this.btnOnizleme,
            this.btnAyarlar,
            this.btnTopluFaturaYazdir,
            this.btnTopluFaturaYazdirOnizleme,
            this.btnTopluFaturaYazdirAyarlar,
            this.btnFaturaAktar,
            this.btnKapat,
            this.barLargeButtonItem1,
            this.barLargeButtonItem2,
            this.barButtonItem1});
            // 
            // bar2
            // 
            this.bar2.BarName = "Araçlar";
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lbBaslik),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFilterRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFaturaAktar),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnKapat)});
            this.bar2.Text = "Araçlar";
            // 
            // lbBaslik
            // 
            this.lbBaslik.Caption = "Fatura Listesi";
            this.lbBaslik.Name = "lbBaslik";
            // 
            // btnFilterRemove
            // 
            this.btnFilterRemove.Caption = "Filtreyi Temizle";
            this.btnFilterRemove.Name = "btnFilterRemove";
            this.btnFilterRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFilterRemove_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Tasarım";
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTasarimiKaydet),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTasarimiSifirla)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // btnTasarimiKaydet
            // 
            this.btnTasarimiKaydet.Caption = "Tasarımı Kaydet";
            this.btnTasarimiKaydet.Name = "btnTasarimiKaydet";
            this.btnTasarimiKaydet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTasarimiKaydet_ItemClick);
            // 
            // btnTasarimiSifirla
            // 
            this.btnTasarimiSifirla.Caption = "Tasarımı Sıfırla";
            this.btnTasarimiSifirla.Name = "btnTasarimiSifirla";
            this.btnTasarimiSifirla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTasarimiSifirla_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Yazdır";
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnYazdir),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOnizleme),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAyarlar),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTopluFaturaYazdir),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTopluFaturaYazdirOnizleme),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTopluFaturaYazdirAyarlar)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // btnYazdir
            // 
            this.btnYazdir.Caption = "Yazdır";
            this.btnYazdir.Name = "btnYazdir";
            this.btnYazdir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnYazdir_ItemClick);
            // 
            // btnOnizleme
            // 
            this.btnOnizleme.Caption = "Önizleme";
            this.btnOnizleme.Name = "btnOnizleme";
            this.btnOnizleme.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOnizleme_ItemClick);
            // 
            // btnAyarlar
            // 
            this.btnAyarlar.Caption = "Yazdırma Ayarları";
            this.btnAyarlar.Name = "btnAyarlar";
            this.btnAyarlar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAyarlar_ItemClick);
            // 
            // btnTopluFaturaYazdir
            // 
            this.btnTopluFaturaYazdir.Caption = "Seçilen Faturaları Yazdır";
            this.btnTopluFaturaYazdir.Name = "btnTopluFaturaYazdir";
            this.btnTopluFaturaYazdir.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnTopluFaturaYazdir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTopluFaturaYazdir_ItemClick);
            // 
            // btnTopluFaturaYazdirOnizleme
            // 
            this.btnTopluFaturaYazdirOnizleme.Caption = "Seçilen Faturaları Önizle";
            this.btnTopluFaturaYazdirOnizleme.Name = "btnTopluFaturaYazdirOnizleme";
            this.btnTopluFaturaYazdirOnizleme.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnTopluFaturaYazdirOnizleme.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTopluFaturaYazdirOnizleme_ItemClick);
            // 
            // btnTopluFaturaYazdirAyarlar
            // 
            this.btnTopluFaturaYazdirAyarlar.Caption = "Toplu Yazdırma Ayarları";
            this.btnTopluFaturaYazdirAyarlar.Name = "btnTopluFaturaYazdirAyarlar";
            this.btnTopluFaturaYazdirAyarlar.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnTopluFaturaYazdirAyarlar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTopluFaturaYazdirAyarlar_ItemClick);
            // 
            // btnFaturaAktar
            // 
            this.btnFaturaAktar.Caption = "Şirkete Aktar";
            this.btnFaturaAktar.Name = "btnFaturaAktar";
            this.btnFaturaAktar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFaturaAktar_ItemClick);
            // 
            // btnKapat
            // 
            this.btnKapat.Caption = "Kapat";
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnKapat_ItemClick);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "barLargeButtonItem1";
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "barLargeButtonItem2";
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.panelControl6);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 40);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(990, 140);
            this.panelControl1.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(2, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabBilgi1;
            this.xtraTabControl1.Size = new System.Drawing.Size(856, 136);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabBilgi1,
            this.tabCari,
            this.tabTopluIrsaliyelestirme});
            // 
            // tabBilgi1
            // 
            this.tabBilgi1.Controls.Add(this.lb1);
            this.tabBilgi1.Controls.Add(this.txtBelgeNo);
            this.tabBilgi1.Controls.Add(this.lb2);
            this.tabBilgi1.Controls.Add(this.txtTarih1);
            this.tabBilgi1.Controls.Add(this.txtTarih2);
            this.tabBilgi1.Controls.Add(this.labelControl8);
            this.tabBilgi1.Controls.Add(this.txtTur);
            this.tabBilgi1.Controls.Add(this.lb3);
            this.tabBilgi1.Controls.Add(this.txtTipi);
            this.tabBilgi1.Controls.Add(this.labelControl26);
            this.tabBilgi1.Controls.Add(this.txtKayitTarihi1);
            this.tabBilgi1.Controls.Add(this.labelControl27);
            this.tabBilgi1.Controls.Add(this.txtKayitTarihi2);
            this.tabBilgi1.Controls.Add(this.labelControl14);
            this.tabBilgi1.Controls.Add(this.txtIptal);
            this.tabBilgi1.Controls.Add(this.labelControl21);
            this.tabBilgi1.Controls.Add(this.txtKaydedenKullanicilar);
            this.tabBilgi1.Controls.Add(this.labelControl22);
            this.tabBilgi1.Controls.Add(this.txtDuzenleyenKullanicilar);
            this.tabBilgi1.Controls.Add(this.txtDonusturulmusBelgeleriGoster);
            this.tabBilgi1.Name = "tabBilgi1";
            this.tabBilgi1.Size = new System.Drawing.Size(850, 108);
            this.tabBilgi1.Text = "Belge";
            // 
            // lb1
            // 
            this.lb1.Location = new System.Drawing.Point(8, 12);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(70, 13);
            this.lb1.TabIndex = 0;
            this.lb1.Text = "Belge No";
            // 
            // txtBelgeNo
            // 
            this.txtBelgeNo.Location = new System.Drawing.Point(80, 9);
            this.txtBelgeNo.Name = "txtBelgeNo";
            this.txtBelgeNo.Size = new System.Drawing.Size(150, 20);
            this.txtBelgeNo.TabIndex = 1;
            // 
            // lb2
            // 
            this.lb2.Location = new System.Drawing.Point(245, 12);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(65, 13);
            this.lb2.TabIndex = 2;
            this.lb2.Text = "Tarih";
            // 
            // txtTarih1
            // 
            this.txtTarih1.Location = new System.Drawing.Point(312, 9);
            this.txtTarih1.Name = "txtTarih1";
            this.txtTarih1.Size = new System.Drawing.Size(100, 20);
            this.txtTarih1.TabIndex = 3;
            // 
            // txtTarih2
            // 
            this.txtTarih2.Location = new System.Drawing.Point(420, 9);
            this.txtTarih2.Name = "txtTarih2";
            this.txtTarih2.Size = new System.Drawing.Size(100, 20);
            this.txtTarih2.TabIndex = 4;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(535, 12);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(70, 13);
            this.labelControl8.TabIndex = 5;
            this.labelControl8.Text = "Belge Türü";
            // 
            // txtTur
            // 
            this.txtTur.Location = new System.Drawing.Point(608, 9);
            this.txtTur.Name = "txtTur";
            this.txtTur.Properties.Items.Add("SF", "Satış Faturası", System.Windows.Forms.CheckState.Checked, true);
            this.txtTur.Properties.Items.Add("AF", "Alış Faturası", System.Windows.Forms.CheckState.Checked, true);
            this.txtTur.Properties.Items.Add("MF", "Masraf", System.Windows.Forms.CheckState.Unchecked, true);
            this.txtTur.Size = new System.Drawing.Size(200, 20);
            this.txtTur.TabIndex = 6;
            // 
            // lb3
            // 
            this.lb3.Location = new System.Drawing.Point(8, 40);
            this.lb3.Name = "lb3";
            this.lb3.Size = new System.Drawing.Size(70, 13);
            this.lb3.TabIndex = 7;
            this.lb3.Text = "Belge Tipi";
            // 
            // txtTipi
            // 
            this.txtTipi.Location = new System.Drawing.Point(80, 37);
            this.txtTipi.Name = "txtTipi";
            this.txtTipi.Properties.Items.Add("F", "Fatura", System.Windows.Forms.CheckState.Unchecked, true);
            this.txtTipi.Properties.Items.Add("T", "Talep/Teklif", System.Windows.Forms.CheckState.Unchecked, true);
            this.txtTipi.Properties.Items.Add("M", "Masraf", System.Windows.Forms.CheckState.Unchecked, true);
            this.txtTipi.Properties.Items.Add("S", "Sipariş", System.Windows.Forms.CheckState.Unchecked, true);
            this.txtTipi.Size = new System.Drawing.Size(150, 20);
            this.txtTipi.TabIndex = 8;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(245, 40);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(65, 13);
            this.labelControl26.TabIndex = 9;
            this.labelControl26.Text = "Kayıt Tarihi";
            // 
            // txtKayitTarihi1
            // 
            this.txtKayitTarihi1.Location = new System.Drawing.Point(312, 37);
            this.txtKayitTarihi1.Name = "txtKayitTarihi1";
            this.txtKayitTarihi1.Size = new System.Drawing.Size(100, 20);
            this.txtKayitTarihi1.TabIndex = 10;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(414, 40);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(4, 13);
            this.labelControl27.TabIndex = 11;
            this.labelControl27.Text = "-";
            // 
            // txtKayitTarihi2
            // 
            this.txtKayitTarihi2.Location = new System.Drawing.Point(420, 37);
            this.txtKayitTarihi2.Name = "txtKayitTarihi2";
            this.txtKayitTarihi2.Size = new System.Drawing.Size(100, 20);
            this.txtKayitTarihi2.TabIndex = 12;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(535, 40);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(70, 13);
            this.labelControl14.TabIndex = 13;
            this.labelControl14.Text = "İptal Durumu";
            // 
            // txtIptal
            // 
            this.txtIptal.Location = new System.Drawing.Point(608, 37);
            this.txtIptal.Name = "txtIptal";
            this.txtIptal.Properties.Items.Add(false, "İptal Edilmemiş", System.Windows.Forms.CheckState.Checked, true);
            this.txtIptal.Properties.Items.Add(true, "İptal Edilmiş", System.Windows.Forms.CheckState.Unchecked, true);
            this.txtIptal.Size = new System.Drawing.Size(200, 20);
            this.txtIptal.TabIndex = 14;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(8, 68);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(70, 13);
            this.labelControl21.TabIndex = 15;
            this.labelControl21.Text = "Kaydeden";
            // 
            // txtKaydedenKullanicilar
            // 
            this.txtKaydedenKullanicilar.Location = new System.Drawing.Point(80, 65);
            this.txtKaydedenKullanicilar.Name = "txtKaydedenKullanicilar";
            this.txtKaydedenKullanicilar.Properties.DisplayMember = "KullaniciAdi";
            this.txtKaydedenKullanicilar.Properties.ValueMember = "KullaniciAdi";
            this.txtKaydedenKullanicilar.Size = new System.Drawing.Size(150, 20);
            this.txtKaydedenKullanicilar.TabIndex = 16;
            this.txtKaydedenKullanicilar.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadUser_QueryPopUp);
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(245, 68);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(65, 13);
            this.labelControl22.TabIndex = 17;
            this.labelControl22.Text = "Düzenleyen";
            // 
            // txtDuzenleyenKullanicilar
            // 
            this.txtDuzenleyenKullanicilar.Location = new System.Drawing.Point(312, 65);
            this.txtDuzenleyenKullanicilar.Name = "txtDuzenleyenKullanicilar";
            this.txtDuzenleyenKullanicilar.Properties.DisplayMember = "KullaniciAdi";
            this.txtDuzenleyenKullanicilar.Properties.ValueMember = "KullaniciAdi";
            this.txtDuzenleyenKullanicilar.Size = new System.Drawing.Size(208, 20);
            this.txtDuzenleyenKullanicilar.TabIndex = 18;
            this.txtDuzenleyenKullanicilar.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadUser_QueryPopUp);
            // 
            // txtDonusturulmusBelgeleriGoster
            // 
            this.txtDonusturulmusBelgeleriGoster.Location = new System.Drawing.Point(535, 65);
            this.txtDonusturulmusBelgeleriGoster.Name = "txtDonusturulmusBelgeleriGoster";
            this.txtDonusturulmusBelgeleriGoster.Properties.Caption = "Yalnız dönüştürülmüş belgeler";
            this.txtDonusturulmusBelgeleriGoster.Size = new System.Drawing.Size(273, 20);
            this.txtDonusturulmusBelgeleriGoster.TabIndex = 19;
            // 
            // tabCari
            // 
            this.tabCari.Controls.Add(this.labelControl3);
            this.tabCari.Controls.Add(this.txtCariKod);
            this.tabCari.Controls.Add(this.txtCariKod2);
            this.tabCari.Controls.Add(this.labelControl13);
            this.tabCari.Controls.Add(this.txtCariIsim);
            this.tabCari.Controls.Add(this.labelControl5);
            this.tabCari.Controls.Add(this.txtGrupKodu1);
            this.tabCari.Controls.Add(this.labelControl10);
            this.tabCari.Controls.Add(this.txtGrupKodu2);
            this.tabCari.Controls.Add(this.labelControl9);
            this.tabCari.Controls.Add(this.txtGrupKodu3);
            this.tabCari.Controls.Add(this.labelControl1);
            this.tabCari.Controls.Add(this.txtGrupKodu4);
            this.tabCari.Controls.Add(this.labelControl7);
            this.tabCari.Controls.Add(this.txtGrupKodu5);
            this.tabCari.Controls.Add(this.labelControl6);
            this.tabCari.Controls.Add(this.txtGrupKodu6);
            this.tabCari.Name = "tabCari";
            this.tabCari.Size = new System.Drawing.Size(850, 108);
            this.tabCari.Text = "Cari";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(70, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Cari Kod";
            // 
            // txtCariKod
            // 
            this.txtCariKod.Location = new System.Drawing.Point(80, 9);
            this.txtCariKod.Name = "txtCariKod";
            this.txtCariKod.Size = new System.Drawing.Size(115, 20);
            this.txtCariKod.TabIndex = 1;
            // 
            // txtCariKod2
            // 
            this.txtCariKod2.Location = new System.Drawing.Point(200, 9);
            this.txtCariKod2.Name = "txtCariKod2";
            this.txtCariKod2.Size = new System.Drawing.Size(115, 20);
            this.txtCariKod2.TabIndex = 2;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(8, 40);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(70, 13);
            this.labelControl13.TabIndex = 3;
            this.labelControl13.Text = "Cari İsim";
            // 
            // txtCariIsim
            // 
            this.txtCariIsim.Location = new System.Drawing.Point(80, 37);
            this.txtCariIsim.Name = "txtCariIsim";
            this.txtCariIsim.Size = new System.Drawing.Size(235, 20);
            this.txtCariIsim.TabIndex = 4;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(335, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(70, 13);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = "Grup Kodu 1";
            // 
            // txtGrupKodu1
            // 
            this.txtGrupKodu1.Location = new System.Drawing.Point(407, 9);
            this.txtGrupKodu1.Name = "txtGrupKodu1";
            this.txtGrupKodu1.Properties.DisplayMember = "Grup";
            this.txtGrupKodu1.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu1.Size = new System.Drawing.Size(160, 20);
            this.txtGrupKodu1.TabIndex = 6;
            this.txtGrupKodu1.Tag = "Cari1";
            this.txtGrupKodu1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadGroupCode_QueryPopUp);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(335, 40);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(70, 13);
            this.labelControl10.TabIndex = 7;
            this.labelControl10.Text = "Grup Kodu 2";
            // 
            // txtGrupKodu2
            // 
            this.txtGrupKodu2.Location = new System.Drawing.Point(407, 37);
            this.txtGrupKodu2.Name = "txtGrupKodu2";
            this.txtGrupKodu2.Properties.DisplayMember = "Grup";
            this.txtGrupKodu2.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu2.Size = new System.Drawing.Size(160, 20);
            this.txtGrupKodu2.TabIndex = 8;
            this.txtGrupKodu2.Tag = "Cari2";
            this.txtGrupKodu2.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadGroupCode_QueryPopUp);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(335, 68);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(70, 13);
            this.labelControl9.TabIndex = 9;
            this.labelControl9.Text = "Grup Kodu 3";
            // 
            // txtGrupKodu3
            // 
            this.txtGrupKodu3.Location = new System.Drawing.Point(407, 65);
            this.txtGrupKodu3.Name = "txtGrupKodu3";
            this.txtGrupKodu3.Properties.DisplayMember = "Grup";
            this.txtGrupKodu3.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu3.Size = new System.Drawing.Size(160, 20);
            this.txtGrupKodu3.TabIndex = 10;
            this.txtGrupKodu3.Tag = "Cari3";
            this.txtGrupKodu3.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadGroupCode_QueryPopUp);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(575, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 13);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Grup Kodu 4";
            // 
            // txtGrupKodu4
            // 
            this.txtGrupKodu4.Location = new System.Drawing.Point(647, 9);
            this.txtGrupKodu4.Name = "txtGrupKodu4";
            this.txtGrupKodu4.Properties.DisplayMember = "Grup";
            this.txtGrupKodu4.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu4.Size = new System.Drawing.Size(160, 20);
            this.txtGrupKodu4.TabIndex = 12;
            this.txtGrupKodu4.Tag = "Cari4";
            this.txtGrupKodu4.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadGroupCode_QueryPopUp);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(575, 40);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(70, 13);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "Grup Kodu 5";
            // 
            // txtGrupKodu5
            // 
            this.txtGrupKodu5.Location = new System.Drawing.Point(647, 37);
            this.txtGrupKodu5.Name = "txtGrupKodu5";
            this.txtGrupKodu5.Properties.DisplayMember = "Grup";
            this.txtGrupKodu5.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu5.Size = new System.Drawing.Size(160, 20);
            this.txtGrupKodu5.TabIndex = 14;
            this.txtGrupKodu5.Tag = "Cari5";
            this.txtGrupKodu5.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadGroupCode_QueryPopUp);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(575, 68);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(70, 13);
            this.labelControl6.TabIndex = 15;
            this.labelControl6.Text = "Grup Kodu 6";
            // 
            // txtGrupKodu6
            // 
            this.txtGrupKodu6.Location = new System.Drawing.Point(647, 65);
            this.txtGrupKodu6.Name = "txtGrupKodu6";
            this.txtGrupKodu6.Properties.DisplayMember = "Grup";
            this.txtGrupKodu6.Properties.ValueMember = "GrupKodID";
            this.txtGrupKodu6.Size = new System.Drawing.Size(160, 20);
            this.txtGrupKodu6.TabIndex = 16;
            this.txtGrupKodu6.Tag = "Cari6";
            this.txtGrupKodu6.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.DynamicLoadGroupCode_QueryPopUp);
            // 
            // tabTopluIrsaliyelestirme
            // 
            this.tabTopluIrsaliyelestirme.Controls.Add(this.groupBox1);
            this.tabTopluIrsaliyelestirme.Controls.Add(this.btnTopluFaturalastir);
            this.tabTopluIrsaliyelestirme.Name = "tabTopluIrsaliyelestirme";
            this.tabTopluIrsaliyelestirme.PageVisible = false;
            this.tabTopluIrsaliyelestirme.Size = new System.Drawing.Size(850, 108);
            this.tabTopluIrsaliyelestirme.Text = "Toplu Faturalaştırma";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCariBazliGrupla);
            this.groupBox1.Controls.Add(this.txtStoklariKumuleEt);
            this.groupBox1.Controls.Add(this.txtCariHareketineFaturadaIsle);
            this.groupBox1.Controls.Add(this.txtStokHareketineFaturadaIsle);
            this.groupBox1.Location = new System.Drawing.Point(8, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 95);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Faturalaştırma Seçenekleri";
            // 
            // txtCariBazliGrupla
            // 
            this.txtCariBazliGrupla.Location = new System.Drawing.Point(12, 24);
            this.txtCariBazliGrupla.Name = "txtCariBazliGrupla";
            this.txtCariBazliGrupla.Size = new System.Drawing.Size(220, 24);
            this.txtCariBazliGrupla.TabIndex = 0;
            this.txtCariBazliGrupla.Text = "Cari bazında grupla";
            this.txtCariBazliGrupla.CheckedChanged += new System.EventHandler(this.txtCariBazliGrupla_CheckedChanged);
            // 
            // txtStoklariKumuleEt
            // 
            this.txtStoklariKumuleEt.Location = new System.Drawing.Point(12, 56);
            this.txtStoklariKumuleEt.Name = "txtStoklariKumuleEt";
            this.txtStoklariKumuleEt.Size = new System.Drawing.Size(220, 24);
            this.txtStoklariKumuleEt.TabIndex = 1;
            this.txtStoklariKumuleEt.Text = "Stokları kümüle et";
            // 
            // txtCariHareketineFaturadaIsle
            // 
            this.txtCariHareketineFaturadaIsle.Checked = true;
            this.txtCariHareketineFaturadaIsle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.txtCariHareketineFaturadaIsle.Location = new System.Drawing.Point(245, 24);
            this.txtCariHareketineFaturadaIsle.Name = "txtCariHareketineFaturadaIsle";
            this.txtCariHareketineFaturadaIsle.Size = new System.Drawing.Size(225, 24);
            this.txtCariHareketineFaturadaIsle.TabIndex = 2;
            this.txtCariHareketineFaturadaIsle.Text = "Cari hareketine faturada işle";
            // 
            // txtStokHareketineFaturadaIsle
            // 
            this.txtStokHareketineFaturadaIsle.Location = new System.Drawing.Point(245, 56);
            this.txtStokHareketineFaturadaIsle.Name = "txtStokHareketineFaturadaIsle";
            this.txtStokHareketineFaturadaIsle.Size = new System.Drawing.Size(225, 24);
            this.txtStokHareketineFaturadaIsle.TabIndex = 3;
            this.txtStokHareketineFaturadaIsle.Text = "Stok hareketine faturada işle";
            // 
            // btnTopluFaturalastir
            // 
            this.btnTopluFaturalastir.Location = new System.Drawing.Point(495, 40);
            this.btnTopluFaturalastir.Name = "btnTopluFaturalastir";
            this.btnTopluFaturalastir.Size = new System.Drawing.Size(170, 35);
            this.btnTopluFaturalastir.TabIndex = 1;
            this.btnTopluFaturalastir.Text = "Seçilenleri Faturalaştır";
            this.btnTopluFaturalastir.Click += new System.EventHandler(this.btnTopluFaturalastir_Click);
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.btnListele);
            this.panelControl6.Controls.Add(this.btnYenile);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl6.Location = new System.Drawing.Point(858, 2);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(130, 136);
            this.panelControl6.TabIndex = 1;
            // 
            // btnListele
            // 
            this.btnListele.Location = new System.Drawing.Point(10, 30);
            this.btnListele.Name = "btnListele";
            this.btnListele.Size = new System.Drawing.Size(110, 35);
            this.btnListele.TabIndex = 0;
            this.btnListele.Text = "Listele";
            this.btnListele.Click += new System.EventHandler(this.btnYenile_Click);
            // 
            // btnYenile
            // 
            this.btnYenile.Location = new System.Drawing.Point(10, 75);
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Size = new System.Drawing.Size(110, 35);
            this.btnYenile.TabIndex = 1;
            this.btnYenile.Text = "Yenile";
            this.btnYenile.Click += new System.EventHandler(this.btnYenile_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Controls.Add(this.panelControl7);
            this.panelControl2.Controls.Add(this.gridExcel);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 180);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(990, 410);
            this.panelControl2.TabIndex = 1;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.grFaturalar);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(2, 2);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(986, 236);
            this.panelControl3.TabIndex = 0;
            // 
            // grFaturalar
            // 
            this.grFaturalar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grFaturalar.Location = new System.Drawing.Point(2, 2);
            this.grFaturalar.MainView = this.gvFaturalar;
            this.grFaturalar.Name = "grFaturalar";
            this.grFaturalar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpsTutar});
            this.grFaturalar.Size = new System.Drawing.Size(982, 232);
            this.grFaturalar.TabIndex = 0;
            this.grFaturalar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFaturalar});
            // 
            // gvFaturalar
            // 
            this.gvFaturalar.GridControl = this.grFaturalar;
            this.gvFaturalar.Name = "gvFaturalar";
            this.gvFaturalar.OptionsBehavior.Editable = false;
            this.gvFaturalar.OptionsView.ShowGroupPanel = false;
            this.gvFaturalar.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvFaturalar_FocusedRowChanged);
            this.gvFaturalar.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvFaturalar_PopupMenuShowing);
            this.gvFaturalar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvFaturalar_MouseDown);
            // 
            // rpsTutar
            // 
            this.rpsTutar.AutoHeight = false;
            this.rpsTutar.DisplayFormat.FormatString = "N2";
            this.rpsTutar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.rpsTutar.Name = "rpsTutar";
            // 
            // panelControl7
            // 
            this.panelControl7.Controls.Add(this.grFaturaDetay);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl7.Location = new System.Drawing.Point(2, 238);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(986, 170);
            this.panelControl7.TabIndex = 1;
            // 
            // grFaturaDetay
            // 
            this.grFaturaDetay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grFaturaDetay.Location = new System.Drawing.Point(2, 2);
            this.grFaturaDetay.MainView = this.gvFaturaDetay;
            this.grFaturaDetay.Name = "grFaturaDetay";
            this.grFaturaDetay.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpsFormat});
            this.grFaturaDetay.Size = new System.Drawing.Size(982, 166);
            this.grFaturaDetay.TabIndex = 0;
            this.grFaturaDetay.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFaturaDetay,
            this.gvFaturaDetays});
            // 
            // gvFaturaDetay
            // 
            this.gvFaturaDetay.GridControl = this.grFaturaDetay;
            this.gvFaturaDetay.Name = "gvFaturaDetay";
            this.gvFaturaDetay.OptionsBehavior.Editable = false;
            this.gvFaturaDetay.OptionsView.ShowFooter = true;
            this.gvFaturaDetay.OptionsView.ShowGroupPanel = false;
            // 
            // gvFaturaDetays
            // 
            this.gvFaturaDetays.Name = "gvFaturaDetays";
            // 
            // rpsFormat
            // 
            this.rpsFormat.AutoHeight = false;
            this.rpsFormat.DisplayFormat.FormatString = "N3";
            this.rpsFormat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.rpsFormat.Name = "rpsFormat";
            // 
            // gridExcel
            // 
            this.gridExcel.Location = new System.Drawing.Point(2, 2);
            this.gridExcel.MainView = this.gridvExcel;
            this.gridExcel.Name = "gridExcel";
            this.gridExcel.Size = new System.Drawing.Size(400, 200);
            this.gridExcel.TabIndex = 2;
            this.gridExcel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridvExcel});
            this.gridExcel.Visible = false;
            // 
            // gridvExcel
            // 
            this.gridvExcel.GridControl = this.gridExcel;
            this.gridvExcel.Name = "gridvExcel";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Excel (*.xlsx)|*.xlsx";
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = false;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // FrmFaturaListesi
            // 
            this.ClientSize = new System.Drawing.Size(990, 590);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmFaturaListesi";
            this.Text = "Fatura Listesi";
            this.Load += new System.EventHandler(this.FrmFaturaListesi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabBilgi1.ResumeLayout(false);
            this.tabCari.ResumeLayout(false);
            this.tabTopluIrsaliyelestirme.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grFaturalar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturalar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsTutar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grFaturaDetay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaDetay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFaturaDetays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridvExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
