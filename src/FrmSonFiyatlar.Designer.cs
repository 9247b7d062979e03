namespace DrameRex
{
    partial class FrmSonFiyatlar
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.grFiyatlar = new DevExpress.XtraGrid.GridControl();
            this.gvFiyatlar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStokIsim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTemelMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpsTutar = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colBirimFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKdvliBirimFiyat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBelgeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIslemTarihi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.grFiyatlar2 = new DevExpress.XtraGrid.GridControl();
            this.gvFiyatlar2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabAmbar = new DevExpress.XtraTab.XtraTabPage();
            this.LY_Kontrol_Ambar = new DevExpress.XtraLayout.LayoutControl();
            this.label2 = new System.Windows.Forms.Label();
            this.grAmbar = new DevExpress.XtraGrid.GridControl();
            this.gvAmbar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabAlinanBekleyenSiparisRaporu = new DevExpress.XtraTab.XtraTabPage();
            this.grAlinanSiparis = new DevExpress.XtraGrid.GridControl();
            this.gvAlinanSiparis = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.grVerilenSiparis = new DevExpress.XtraGrid.GridControl();
            this.gvVerilenSiparis = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtListeTipi = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStokKodu = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnSonSatisCari = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnSonAlisCari = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.btnSonSatis = new DevExpress.XtraEditors.SimpleButton();
            this.txtStokAdi = new DevExpress.XtraEditors.TextEdit();
            this.txtSonSatisCari = new DevExpress.XtraEditors.TextEdit();
            this.txtSonAlis = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtSonSatis = new DevExpress.XtraEditors.TextEdit();
            this.btnSonAlis = new DevExpress.XtraEditors.SimpleButton();
            this.txtSonAlisCari = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grFiyatlar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFiyatlar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsTutar)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grFiyatlar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFiyatlar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.tabAmbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LY_Kontrol_Ambar)).BeginInit();
            this.LY_Kontrol_Ambar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grAmbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAmbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.tabAlinanBekleyenSiparisRaporu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grAlinanSiparis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAlinanSiparis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grVerilenSiparis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVerilenSiparis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtListeTipi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStokKodu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStokAdi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonSatisCari.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonAlis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonSatis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonAlisCari.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panel2);
            this.panelControl1.Controls.Add(this.panel1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(726, 342);
            this.panelControl1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.xtraTabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 143);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(722, 197);
            this.panel2.TabIndex = 19;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(722, 197);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.tabAmbar,
            this.tabAlinanBekleyenSiparisRaporu,
            this.xtraTabPage3});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.grFiyatlar);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(720, 172);
            this.xtraTabPage1.Text = "Fatura/İrsaliye Son Fiyatları";
            // 
            // grFiyatlar
            // 
            this.grFiyatlar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grFiyatlar.Location = new System.Drawing.Point(0, 0);
            this.grFiyatlar.MainView = this.gvFiyatlar;
            this.grFiyatlar.Name = "grFiyatlar";
            this.grFiyatlar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpsTutar});
            this.grFiyatlar.Size = new System.Drawing.Size(720, 172);
            this.grFiyatlar.TabIndex = 0;
            this.grFiyatlar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFiyatlar});
            // 
            // gvFiyatlar
            // 
            this.gvFiyatlar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTip,
            this.colStokIsim,
            this.colTemelMiktar,
            this.colBirimFiyat,
            this.colKdvliBirimFiyat,
            this.colBelgeNo,
            this.colIslemTarihi,
            this.gridColumn1});
            this.gvFiyatlar.GridControl = this.grFiyatlar;
            this.gvFiyatlar.Name = "gvFiyatlar";
            this.gvFiyatlar.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvFiyatlar.OptionsBehavior.Editable = false;
            this.gvFiyatlar.OptionsCustomization.AllowFilter = false;
            this.gvFiyatlar.OptionsCustomization.AllowGroup = false;
            this.gvFiyatlar.OptionsCustomization.AllowSort = false;
            this.gvFiyatlar.OptionsView.ShowGroupPanel = false;
            this.gvFiyatlar.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvFiyatlar_RowStyle);
            this.gvFiyatlar.DoubleClick += new System.EventHandler(this.gvFiyatlar_DoubleClick);
            // 
            // colTip
            // 
            this.colTip.Caption = "Tip";
            this.colTip.FieldName = "Tip";
            this.colTip.Name = "colTip";
            this.colTip.Visible = true;
            this.colTip.VisibleIndex = 3;
            // 
            // colStokIsim
            // 
            this.colStokIsim.Caption = "Stok Isim";
            this.colStokIsim.FieldName = "StokIsim";
            this.colStokIsim.Name = "colStokIsim";
            this.colStokIsim.Visible = true;
            this.colStokIsim.VisibleIndex = 4;
            // 
            // colTemelMiktar
            // 
            this.colTemelMiktar.Caption = "Temel Miktar";
            this.colTemelMiktar.ColumnEdit = this.rpsTutar;
            this.colTemelMiktar.FieldName = "TemelMiktar";
            this.colTemelMiktar.Name = "colTemelMiktar";
            this.colTemelMiktar.Visible = true;
            this.colTemelMiktar.VisibleIndex = 5;
            // 
            // rpsTutar
            // 
            this.rpsTutar.AutoHeight = false;
            this.rpsTutar.Mask.EditMask = "N2";
            this.rpsTutar.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.rpsTutar.Mask.UseMaskAsDisplayFormat = true;
            this.rpsTutar.Name = "rpsTutar";
            // 
            // colBirimFiyat
            // 
            this.colBirimFiyat.Caption = "Birim Fiyat";
            this.colBirimFiyat.ColumnEdit = this.rpsTutar;
            this.colBirimFiyat.FieldName = "BirimFiyat";
            this.colBirimFiyat.Name = "colBirimFiyat";
            this.colBirimFiyat.Visible = true;
            this.colBirimFiyat.VisibleIndex = 6;
            // 
            // colKdvliBirimFiyat
            // 
            this.colKdvliBirimFiyat.Caption = "Kdvli Birim Fiyat";
            this.colKdvliBirimFiyat.ColumnEdit = this.rpsTutar;
            this.colKdvliBirimFiyat.FieldName = "KdvliBirimFiyat";
            this.colKdvliBirimFiyat.Name = "colKdvliBirimFiyat";
            this.colKdvliBirimFiyat.Visible = true;
            this.colKdvliBirimFiyat.VisibleIndex = 7;
            // 
            // colBelgeNo
            // 
            this.colBelgeNo.Caption = "Belge No";
            this.colBelgeNo.FieldName = "BelgeNo";
            this.colBelgeNo.Name = "colBelgeNo";
            this.colBelgeNo.Visible = true;
            this.colBelgeNo.VisibleIndex = 1;
            // 
            // colIslemTarihi
            // 
            this.colIslemTarihi.Caption = "Işlem Tarihi";
            this.colIslemTarihi.FieldName = "IslemTarihi";
            this.colIslemTarihi.Name = "colIslemTarihi";
            this.colIslemTarihi.Visible = true;
            this.colIslemTarihi.VisibleIndex = 2;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Cari İsim";
            this.gridColumn1.FieldName = "CariIsim";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.grFiyatlar2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(720, 172);
            this.xtraTabPage2.Text = "Talep/Teklif/Sipariş Son Fiyatları";
            // 
            // grFiyatlar2
            // 
            this.grFiyatlar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grFiyatlar2.Location = new System.Drawing.Point(0, 0);
            this.grFiyatlar2.MainView = this.gvFiyatlar2;
            this.grFiyatlar2.Name = "grFiyatlar2";
            this.grFiyatlar2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.grFiyatlar2.Size = new System.Drawing.Size(720, 172);
            this.grFiyatlar2.TabIndex = 1;
            this.grFiyatlar2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFiyatlar2});
            // 
            // gvFiyatlar2
            // 
            this.gvFiyatlar2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9});
            this.gvFiyatlar2.GridControl = this.grFiyatlar2;
            this.gvFiyatlar2.Name = "gvFiyatlar2";
            this.gvFiyatlar2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvFiyatlar2.OptionsBehavior.Editable = false;
            this.gvFiyatlar2.OptionsCustomization.AllowFilter = false;
            this.gvFiyatlar2.OptionsCustomization.AllowGroup = false;
            this.gvFiyatlar2.OptionsCustomization.AllowSort = false;
            this.gvFiyatlar2.OptionsView.ShowGroupPanel = false;
            this.gvFiyatlar2.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvFiyatlar2_RowStyle);
            this.gvFiyatlar2.DoubleClick += new System.EventHandler(this.gvFiyatlar2_DoubleClick);
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Tip";
            this.gridColumn2.FieldName = "Tip";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 3;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Stok Isim";
            this.gridColumn3.FieldName = "StokIsim";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 4;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Temel Miktar";
            this.gridColumn4.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumn4.FieldName = "TemelMiktar";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 5;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Mask.EditMask = "N2";
            this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Birim Fiyat";
            this.gridColumn5.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumn5.FieldName = "BirimFiyat";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 6;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Kdvli Birim Fiyat";
            this.gridColumn6.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridColumn6.FieldName = "KdvliBirimFiyat";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 7;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Belge No";
            this.gridColumn7.FieldName = "BelgeNo";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 1;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Işlem Tarihi";
            this.gridColumn8.FieldName = "IslemTarihi";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 2;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Cari İsim";
            this.gridColumn9.FieldName = "CariIsim";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            // 
            // tabAmbar
            // 
            this.tabAmbar.Controls.Add(this.LY_Kontrol_Ambar);
            this.tabAmbar.Name = "tabAmbar";
            this.tabAmbar.Size = new System.Drawing.Size(720, 172);
            this.tabAmbar.Text = "Ambar Giriş Çıkış";
            // 
            // LY_Kontrol_Ambar
            // 
            this.LY_Kontrol_Ambar.Controls.Add(this.label2);
            this.LY_Kontrol_Ambar.Controls.Add(this.grAmbar);
            this.LY_Kontrol_Ambar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LY_Kontrol_Ambar.Location = new System.Drawing.Point(0, 0);
            this.LY_Kontrol_Ambar.Name = "LY_Kontrol_Ambar";
            this.LY_Kontrol_Ambar.Root = this.layoutControlGroup1;
            this.LY_Kontrol_Ambar.Size = new System.Drawing.Size(720, 172);
            this.LY_Kontrol_Ambar.TabIndex = 1;
            this.LY_Kontrol_Ambar.Text = "layoutControl1";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label2.Location = new System.Drawing.Point(2, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(716, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "NOT:  Cariye Bağlı Değildir.";
            // 
            // grAmbar
            // 
            this.grAmbar.Location = new System.Drawing.Point(2, 26);
            this.grAmbar.MainView = this.gvAmbar;
            this.grAmbar.Name = "grAmbar";
            this.grAmbar.Size = new System.Drawing.Size(716, 144);
            this.grAmbar.TabIndex = 0;
            this.grAmbar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAmbar});
            // 
            // gvAmbar
            // 
            this.gvAmbar.GridControl = this.grAmbar;
            this.gvAmbar.Name = "gvAmbar";
            this.gvAmbar.OptionsBehavior.Editable = false;
            this.gvAmbar.OptionsView.ShowGroupPanel = false;
            this.gvAmbar.DoubleClick += new System.EventHandler(this.gvAmbar_DoubleClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(720, 172);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.grAmbar;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(720, 148);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.label2;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(720, 24);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // tabAlinanBekleyenSiparisRaporu
            // 
            this.tabAlinanBekleyenSiparisRaporu.Controls.Add(this.grAlinanSiparis);
            this.tabAlinanBekleyenSiparisRaporu.Name = "tabAlinanBekleyenSiparisRaporu";
            this.tabAlinanBekleyenSiparisRaporu.Size = new System.Drawing.Size(720, 172);
            this.tabAlinanBekleyenSiparisRaporu.Text = "Alınan Bekleyen Siparişler";
            // 
            // grAlinanSiparis
            // 
            this.grAlinanSiparis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grAlinanSiparis.Location = new System.Drawing.Point(0, 0);
            this.grAlinanSiparis.MainView = this.gvAlinanSiparis;
            this.grAlinanSiparis.Name = "grAlinanSiparis";
            this.grAlinanSiparis.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit2});
            this.grAlinanSiparis.Size = new System.Drawing.Size(720, 172);
            this.grAlinanSiparis.TabIndex = 0;
            this.grAlinanSiparis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAlinanSiparis});
            // 
            // gvAlinanSiparis
            // 
            this.gvAlinanSiparis.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn17});
            this.gvAlinanSiparis.GridControl = this.grAlinanSiparis;
            this.gvAlinanSiparis.Name = "gvAlinanSiparis";
            this.gvAlinanSiparis.OptionsBehavior.Editable = false;
            this.gvAlinanSiparis.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
            this.gvAlinanSiparis.OptionsMenu.ShowFooterItem = true;
            this.gvAlinanSiparis.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.gvAlinanSiparis.OptionsSelection.MultiSelect = true;
            this.gvAlinanSiparis.OptionsView.ShowFooter = true;
            this.gvAlinanSiparis.OptionsView.ShowGroupPanel = false;
            this.gvAlinanSiparis.OptionsView.ShowViewCaption = true;
            this.gvAlinanSiparis.ViewCaption = "Alınan Bekleyen Sipariş Raporu";
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn10.AppearanceCell.Options.UseFont = true;
            this.gridColumn10.Caption = "Tür";
            this.gridColumn10.FieldName = "Tur";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 0;
            this.gridColumn10.Width = 90;
            // 
            // gridColumn11
            // 
            this.gridColumn11.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn11.AppearanceCell.Options.UseFont = true;
            this.gridColumn11.Caption = "Sipariş No";
            this.gridColumn11.FieldName = "SiparisNo";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 1;
            this.gridColumn11.Width = 76;
            // 
            // gridColumn12
            // 
            this.gridColumn12.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn12.AppearanceCell.Options.UseFont = true;
            this.gridColumn12.Caption = "Sipariş Tarihi";
            this.gridColumn12.FieldName = "SiparisTarihi";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 2;
            this.gridColumn12.Width = 92;
            // 
            // gridColumn13
            // 
            this.gridColumn13.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn13.AppearanceCell.Options.UseFont = true;
            this.gridColumn13.Caption = "Cari İsim";
            this.gridColumn13.FieldName = "CariIsim";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 3;
            this.gridColumn13.Width = 92;
            // 
            // gridColumn14
            // 
            this.gridColumn14.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn14.AppearanceCell.Options.UseFont = true;
            this.gridColumn14.Caption = "Stok Adı";
            this.gridColumn14.FieldName = "StokIsim";
            this.gridColumn14.Name = "gridColumn14";
            // 
            // gridColumn15
            // 
            this.gridColumn15.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn15.AppearanceCell.Options.UseFont = true;
            this.gridColumn15.Caption = "Sipariş Miktarı";
            this.gridColumn15.ColumnEdit = this.repositoryItemTextEdit2;
            this.gridColumn15.FieldName = "SiparisMiktari";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 4;
            this.gridColumn15.Width = 92;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Mask.EditMask = "N2";
            this.repositoryItemTextEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn16.AppearanceCell.Options.UseFont = true;
            this.gridColumn16.Caption = "Teslim Miktarı";
            this.gridColumn16.ColumnEdit = this.repositoryItemTextEdit2;
            this.gridColumn16.FieldName = "TeslimMiktari";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 5;
            this.gridColumn16.Width = 91;
            // 
            // gridColumn17
            // 
            this.gridColumn17.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn17.AppearanceCell.Options.UseFont = true;
            this.gridColumn17.Caption = "Kalan Miktar";
            this.gridColumn17.ColumnEdit = this.repositoryItemTextEdit2;
            this.gridColumn17.FieldName = "KalanMiktar";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KalanMiktar", "Toplam = {0:#,##0.00}")});
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 6;
            this.gridColumn17.Width = 99;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.grVerilenSiparis);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(720, 172);
            this.xtraTabPage3.Text = "Verilen Bekleyen Siparişler";
            // 
            // grVerilenSiparis
            // 
            this.grVerilenSiparis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grVerilenSiparis.Location = new System.Drawing.Point(0, 0);
            this.grVerilenSiparis.MainView = this.gvVerilenSiparis;
            this.grVerilenSiparis.Name = "grVerilenSiparis";
            this.grVerilenSiparis.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit3});
            this.grVerilenSiparis.Size = new System.Drawing.Size(720, 172);
            this.grVerilenSiparis.TabIndex = 1;
            this.grVerilenSiparis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvVerilenSiparis});
            // 
            // gvVerilenSiparis
            // 
            this.gvVerilenSiparis.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn18,
            this.gridColumn19,
            this.gridColumn20,
            this.gridColumn21,
            this.gridColumn22,
            this.gridColumn23,
            this.gridColumn24,
            this.gridColumn25});
            this.gvVerilenSiparis.GridControl = this.grVerilenSiparis;
            this.gvVerilenSiparis.Name = "gvVerilenSiparis";
            this.gvVerilenSiparis.OptionsBehavior.Editable = false;
            this.gvVerilenSiparis.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
            this.gvVerilenSiparis.OptionsMenu.ShowFooterItem = true;
            this.gvVerilenSiparis.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.gvVerilenSiparis.OptionsSelection.MultiSelect = true;
            this.gvVerilenSiparis.OptionsView.ShowFooter = true;
            this.gvVerilenSiparis.OptionsView.ShowGroupPanel = false;
            this.gvVerilenSiparis.OptionsView.ShowViewCaption = true;
            this.gvVerilenSiparis.ViewCaption = "Verilen Bekleyen Sipariş Raporu";
            // 
            // gridColumn18
            // 
            this.gridColumn18.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn18.AppearanceCell.Options.UseFont = true;
            this.gridColumn18.Caption = "Tür";
            this.gridColumn18.FieldName = "Tur";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 0;
            this.gridColumn18.Width = 90;
            // 
            // gridColumn19
            // 
            this.gridColumn19.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn19.AppearanceCell.Options.UseFont = true;
            this.gridColumn19.Caption = "Sipariş No";
            this.gridColumn19.FieldName = "SiparisNo";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 1;
            this.gridColumn19.Width = 76;
            // 
            // gridColumn20
            // 
            this.gridColumn20.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn20.AppearanceCell.Options.UseFont = true;
            this.gridColumn20.Caption = "Sipariş Tarihi";
            this.gridColumn20.FieldName = "SiparisTarihi";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 2;
            this.gridColumn20.Width = 92;
            // 
            // gridColumn21
            // 
            this.gridColumn21.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn21.AppearanceCell.Options.UseFont = true;
            this.gridColumn21.Caption = "Cari İsim";
            this.gridColumn21.FieldName = "CariIsim";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 3;
            this.gridColumn21.Width = 92;
            // 
            // gridColumn22
            // 
            this.gridColumn22.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn22.AppearanceCell.Options.UseFont = true;
            this.gridColumn22.Caption = "Stok Adı";
            this.gridColumn22.FieldName = "StokIsim";
            this.gridColumn22.Name = "gridColumn22";
            // 
            // gridColumn23
            // 
            this.gridColumn23.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn23.AppearanceCell.Options.UseFont = true;
            this.gridColumn23.Caption = "Sipariş Miktarı";
            this.gridColumn23.ColumnEdit = this.repositoryItemTextEdit3;
            this.gridColumn23.FieldName = "SiparisMiktari";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 4;
            this.gridColumn23.Width = 92;
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Mask.EditMask = "N2";
            this.repositoryItemTextEdit3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // gridColumn24
            // 
            this.gridColumn24.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn24.AppearanceCell.Options.UseFont = true;
            this.gridColumn24.Caption = "Teslim Miktarı";
            this.gridColumn24.ColumnEdit = this.repositoryItemTextEdit3;
            this.gridColumn24.FieldName = "TeslimMiktari";
            this.gridColumn24.Name = "gridColumn24";
            this.gridColumn24.Visible = true;
            this.gridColumn24.VisibleIndex = 5;
            this.gridColumn24.Width = 91;
            // 
            // gridColumn25
            // 
            this.gridColumn25.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridColumn25.AppearanceCell.Options.UseFont = true;
            this.gridColumn25.Caption = "Kalan Miktar";
            this.gridColumn25.ColumnEdit = this.repositoryItemTextEdit3;
            this.gridColumn25.FieldName = "KalanMiktar";
            this.gridColumn25.Name = "gridColumn25";
            this.gridColumn25.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "KalanMiktar", "Toplam = {0:#,##0.00}")});
            this.gridColumn25.Visible = true;
            this.gridColumn25.VisibleIndex = 6;
            this.gridColumn25.Width = 99;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtListeTipi);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtStokKodu);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.btnSonSatisCari);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.btnSonAlisCari);
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Controls.Add(this.btnSonSatis);
            this.panel1.Controls.Add(this.txtStokAdi);
            this.panel1.Controls.Add(this.txtSonSatisCari);
            this.panel1.Controls.Add(this.txtSonAlis);
            this.panel1.Controls.Add(this.labelControl6);
            this.panel1.Controls.Add(this.txtSonSatis);
            this.panel1.Controls.Add(this.btnSonAlis);
            this.panel1.Controls.Add(this.txtSonAlisCari);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(722, 141);
            this.panel1.TabIndex = 18;
            // 
            // txtListeTipi
            // 
            this.txtListeTipi.EditValue = "Stok";
            this.txtListeTipi.Location = new System.Drawing.Point(88, 121);
            this.txtListeTipi.Name = "txtListeTipi";
            this.txtListeTipi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtListeTipi.Properties.Items.AddRange(new object[] {
            "Stok",
            "Cari"});
            this.txtListeTipi.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtListeTipi.Size = new System.Drawing.Size(131, 20);
            this.txtListeTipi.TabIndex = 19;
            this.txtListeTipi.SelectedIndexChanged += new System.EventHandler(this.txtListeTipi_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Liste Seçimi :";
            // 
            // txtStokKodu
            // 
            this.txtStokKodu.Location = new System.Drawing.Point(79, 14);
            this.txtStokKodu.Name = "txtStokKodu";
            this.txtStokKodu.Properties.ReadOnly = true;
            this.txtStokKodu.Size = new System.Drawing.Size(128, 20);
            this.txtStokKodu.TabIndex = 17;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(26, 39);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(47, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Stok Adı";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(17, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(57, 13);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Stok Kodu";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(56, 70);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(78, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Son Alış Fiyatı";
            // 
            // btnSonSatisCari
            // 
            this.btnSonSatisCari.Location = new System.Drawing.Point(515, 94);
            this.btnSonSatisCari.Name = "btnSonSatisCari";
            this.btnSonSatisCari.Size = new System.Drawing.Size(22, 20);
            this.btnSonSatisCari.TabIndex = 15;
            this.btnSonSatisCari.Text = ">";
            this.btnSonSatisCari.Click += new System.EventHandler(this.btnSonSatisCari_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(48, 97);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(86, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Son Satış Fiyatı";
            // 
            // btnSonAlisCari
            // 
            this.btnSonAlisCari.Location = new System.Drawing.Point(515, 68);
            this.btnSonAlisCari.Name = "btnSonAlisCari";
            this.btnSonAlisCari.Size = new System.Drawing.Size(22, 20);
            this.btnSonAlisCari.TabIndex = 14;
            this.btnSonAlisCari.Text = ">";
            this.btnSonAlisCari.Click += new System.EventHandler(this.btnSonAlisCari_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(313, 73);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(90, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Cariden Son Alış";
            // 
            // btnSonSatis
            // 
            this.btnSonSatis.Location = new System.Drawing.Point(246, 92);
            this.btnSonSatis.Name = "btnSonSatis";
            this.btnSonSatis.Size = new System.Drawing.Size(22, 20);
            this.btnSonSatis.TabIndex = 13;
            this.btnSonSatis.Text = ">";
            this.btnSonSatis.Click += new System.EventHandler(this.btnSonSatis_Click);
            // 
            // txtStokAdi
            // 
            this.txtStokAdi.Location = new System.Drawing.Point(79, 35);
            this.txtStokAdi.Name = "txtStokAdi";
            this.txtStokAdi.Properties.ReadOnly = true;
            this.txtStokAdi.Size = new System.Drawing.Size(383, 20);
            this.txtStokAdi.TabIndex = 6;
            // 
            // txtSonSatisCari
            // 
            this.txtSonSatisCari.EditValue = "0";
            this.txtSonSatisCari.Location = new System.Drawing.Point(409, 94);
            this.txtSonSatisCari.Name = "txtSonSatisCari";
            this.txtSonSatisCari.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSonSatisCari.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSonSatisCari.Properties.Mask.EditMask = "N2";
            this.txtSonSatisCari.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSonSatisCari.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtSonSatisCari.Properties.ReadOnly = true;
            this.txtSonSatisCari.Size = new System.Drawing.Size(100, 20);
            this.txtSonSatisCari.TabIndex = 12;
            // 
            // txtSonAlis
            // 
            this.txtSonAlis.EditValue = "0";
            this.txtSonAlis.Location = new System.Drawing.Point(140, 66);
            this.txtSonAlis.Name = "txtSonAlis";
            this.txtSonAlis.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSonAlis.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSonAlis.Properties.Mask.EditMask = "N2";
            this.txtSonAlis.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSonAlis.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtSonAlis.Properties.ReadOnly = true;
            this.txtSonAlis.Size = new System.Drawing.Size(100, 20);
            this.txtSonAlis.TabIndex = 7;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(312, 98);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(91, 13);
            this.labelControl6.TabIndex = 11;
            this.labelControl6.Text = "Cariye Son Satış";
            // 
            // txtSonSatis
            // 
            this.txtSonSatis.EditValue = "0";
            this.txtSonSatis.Location = new System.Drawing.Point(140, 92);
            this.txtSonSatis.Name = "txtSonSatis";
            this.txtSonSatis.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSonSatis.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSonSatis.Properties.Mask.EditMask = "N2";
            this.txtSonSatis.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSonSatis.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtSonSatis.Properties.ReadOnly = true;
            this.txtSonSatis.Size = new System.Drawing.Size(100, 20);
            this.txtSonSatis.TabIndex = 8;
            // 
            // btnSonAlis
            // 
            this.btnSonAlis.Location = new System.Drawing.Point(246, 66);
            this.btnSonAlis.Name = "btnSonAlis";
            this.btnSonAlis.Size = new System.Drawing.Size(22, 20);
            this.btnSonAlis.TabIndex = 10;
            this.btnSonAlis.Text = ">";
            this.btnSonAlis.Click += new System.EventHandler(this.btnSonAlis_Click);
            // 
            // txtSonAlisCari
            // 
            this.txtSonAlisCari.EditValue = "0";
            this.txtSonAlisCari.Location = new System.Drawing.Point(409, 68);
            this.txtSonAlisCari.Name = "txtSonAlisCari";
            this.txtSonAlisCari.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSonAlisCari.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSonAlisCari.Properties.Mask.EditMask = "N2";
            this.txtSonAlisCari.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSonAlisCari.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtSonAlisCari.Properties.ReadOnly = true;
            this.txtSonAlisCari.Size = new System.Drawing.Size(100, 20);
            this.txtSonAlisCari.TabIndex = 9;
            // 
            // FrmSonFiyatlar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 342);
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FrmSonFiyatlar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Satış İstatistikleri";
            this.Load += new System.EventHandler(this.FrmSonFiyatlar_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmSonFiyatlar_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grFiyatlar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFiyatlar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsTutar)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grFiyatlar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFiyatlar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.tabAmbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LY_Kontrol_Ambar)).EndInit();
            this.LY_Kontrol_Ambar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grAmbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAmbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.tabAlinanBekleyenSiparisRaporu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grAlinanSiparis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAlinanSiparis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grVerilenSiparis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVerilenSiparis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtListeTipi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStokKodu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStokAdi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonSatisCari.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonAlis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonSatis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSonAlisCari.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnSonAlis;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnSonSatisCari;
        private DevExpress.XtraEditors.SimpleButton btnSonAlisCari;
        private DevExpress.XtraEditors.SimpleButton btnSonSatis;
        public DevExpress.XtraEditors.TextEdit txtSonSatisCari;
        public DevExpress.XtraEditors.TextEdit txtSonAlisCari;
        public DevExpress.XtraEditors.TextEdit txtSonSatis;
        public DevExpress.XtraEditors.TextEdit txtSonAlis;
        public DevExpress.XtraEditors.TextEdit txtStokAdi;
        public DevExpress.XtraEditors.TextEdit txtStokKodu;
        public DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.GridControl grFiyatlar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFiyatlar;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.ComboBoxEdit txtListeTipi;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn colTip;
        private DevExpress.XtraGrid.Columns.GridColumn colStokIsim;
        private DevExpress.XtraGrid.Columns.GridColumn colTemelMiktar;
        private DevExpress.XtraGrid.Columns.GridColumn colBirimFiyat;
        private DevExpress.XtraGrid.Columns.GridColumn colKdvliBirimFiyat;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpsTutar;
        private DevExpress.XtraGrid.Columns.GridColumn colBelgeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIslemTarihi;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl grFiyatlar2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFiyatlar2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraTab.XtraTabPage tabAmbar;
        private DevExpress.XtraGrid.GridControl grAmbar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAmbar;
        private DevExpress.XtraLayout.LayoutControl LY_Kontrol_Ambar;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraTab.XtraTabPage tabAlinanBekleyenSiparisRaporu;
        private DevExpress.XtraGrid.GridControl grAlinanSiparis;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAlinanSiparis;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.GridControl grVerilenSiparis;
        private DevExpress.XtraGrid.Views.Grid.GridView gvVerilenSiparis;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
    }
}
