namespace DrameRex.Fatura
{
    partial class FrmKarZarar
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.grKarZarar = new DevExpress.XtraGrid.GridControl();
            this.gvKarZarar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.rpsTutar = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.txtHesaplamaTuru = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grKarZarar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKarZarar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsTutar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHesaplamaTuru.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(780, 229);
            this.panelControl1.TabIndex = 0;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.grKarZarar);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(2, 32);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(776, 195);
            this.panelControl3.TabIndex = 3;
            // 
            // grKarZarar
            // 
            this.grKarZarar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grKarZarar.Location = new System.Drawing.Point(2, 2);
            this.grKarZarar.MainView = this.gvKarZarar;
            this.grKarZarar.Name = "grKarZarar";
            this.grKarZarar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpsTutar});
            this.grKarZarar.Size = new System.Drawing.Size(772, 191);
            this.grKarZarar.TabIndex = 0;
            this.grKarZarar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKarZarar});
            this.grKarZarar.Load += new System.EventHandler(this.grKarZarar_Load);
            // 
            // gvKarZarar
            // 
            this.gvKarZarar.GridControl = this.grKarZarar;
            this.gvKarZarar.Name = "gvKarZarar";
            this.gvKarZarar.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvKarZarar.OptionsBehavior.Editable = false;
            this.gvKarZarar.OptionsCustomization.AllowFilter = false;
            this.gvKarZarar.OptionsCustomization.AllowGroup = false;
            this.gvKarZarar.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvKarZarar.OptionsCustomization.AllowSort = false;
            this.gvKarZarar.OptionsView.AllowHtmlDrawGroups = false;
            this.gvKarZarar.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvKarZarar.OptionsView.ShowFooter = true;
            this.gvKarZarar.OptionsView.ShowGroupPanel = false;
            // 
            // rpsTutar
            // 
            this.rpsTutar.AutoHeight = false;
            this.rpsTutar.Mask.EditMask = "N2";
            this.rpsTutar.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.rpsTutar.Mask.UseMaskAsDisplayFormat = true;
            this.rpsTutar.Name = "rpsTutar";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.txtHesaplamaTuru);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(776, 30);
            this.panelControl2.TabIndex = 2;
            // 
            // txtHesaplamaTuru
            // 
            this.txtHesaplamaTuru.EditValue = "Aylık Ağırlıklı Ortalama";
            this.txtHesaplamaTuru.Location = new System.Drawing.Point(10, 5);
            this.txtHesaplamaTuru.Name = "txtHesaplamaTuru";
            this.txtHesaplamaTuru.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtHesaplamaTuru.Properties.Items.AddRange(new object[] {
            "Aylık Ağırlıklı Ortalama",
            "Alış Fiyat 1",
            "Son Alış",
            "İlk Alış",
            "FIFO"});
            this.txtHesaplamaTuru.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtHesaplamaTuru.Size = new System.Drawing.Size(165, 20);
            this.txtHesaplamaTuru.TabIndex = 0;
            this.txtHesaplamaTuru.SelectedIndexChanged += new System.EventHandler(this.txtHesaplamaTuru_SelectedIndexChanged);
            // 
            // FrmKarZarar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 229);
            this.Controls.Add(this.panelControl1);
            this.Name = "FrmKarZarar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fatura Kar Zarar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKarZarar_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grKarZarar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKarZarar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpsTutar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtHesaplamaTuru.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl grKarZarar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvKarZarar;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit txtHesaplamaTuru;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpsTutar;
    }
}
