namespace DrameRex.Fatura
{
    partial class FrmEtiketYazdir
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
            this.grEtiketYazdir = new DevExpress.XtraGrid.GridControl();
            this.gvEtiketYazdir = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAciklama1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStokKodu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStokIsim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMiktar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Barkod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOnizleme = new DevExpress.XtraEditors.SimpleButton();
            this.btnKapat = new DevExpress.XtraEditors.SimpleButton();
            this.btnYazdir = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.txtSatirAtla = new DevExpress.XtraEditors.SpinEdit();
            this.Satis1 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grEtiketYazdir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEtiketYazdir)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSatirAtla.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grEtiketYazdir
            // 
            this.grEtiketYazdir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grEtiketYazdir.Location = new System.Drawing.Point(0, 44);
            this.grEtiketYazdir.MainView = this.gvEtiketYazdir;
            this.grEtiketYazdir.Name = "grEtiketYazdir";
            this.grEtiketYazdir.Size = new System.Drawing.Size(746, 339);
            this.grEtiketYazdir.TabIndex = 0;
            this.grEtiketYazdir.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEtiketYazdir});
            // 
            // gvEtiketYazdir
            // 
            this.gvEtiketYazdir.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colAciklama1,
            this.colStokKodu,
            this.colStokIsim,
            this.colMiktar,
            this.Barkod,
            this.Satis1});
            this.gvEtiketYazdir.GridControl = this.grEtiketYazdir;
            this.gvEtiketYazdir.Name = "gvEtiketYazdir";
            this.gvEtiketYazdir.OptionsSelection.MultiSelect = true;
            this.gvEtiketYazdir.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvEtiketYazdir.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gvEtiketYazdir.OptionsView.ShowGroupPanel = false;
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "StokHareketleriID";
            this.colID.Name = "colID";
            // 
            // colAciklama1
            // 
            this.colAciklama1.Caption = "Aciklama";
            this.colAciklama1.FieldName = "Aciklama";
            this.colAciklama1.Name = "colAciklama1";
            this.colAciklama1.Visible = true;
            this.colAciklama1.VisibleIndex = 4;
            // 
            // colStokKodu
            // 
            this.colStokKodu.Caption = "Stok Kodu";
            this.colStokKodu.FieldName = "StokKod";
            this.colStokKodu.Name = "colStokKodu";
            this.colStokKodu.Visible = true;
            this.colStokKodu.VisibleIndex = 1;
            // 
            // colStokIsim
            // 
            this.colStokIsim.Caption = "Stok Isim";
            this.colStokIsim.FieldName = "StokIsim";
            this.colStokIsim.Name = "colStokIsim";
            this.colStokIsim.Visible = true;
            this.colStokIsim.VisibleIndex = 2;
            // 
            // colMiktar
            // 
            this.colMiktar.Caption = "Miktar";
            this.colMiktar.FieldName = "Miktar";
            this.colMiktar.Name = "colMiktar";
            this.colMiktar.Visible = true;
            this.colMiktar.VisibleIndex = 3;
            // 
            // Barkod
            // 
            this.Barkod.Caption = "Barkod";
            this.Barkod.FieldName = "Barkod";
            this.Barkod.Name = "Barkod";
            this.Barkod.Visible = true;
            this.Barkod.VisibleIndex = 5;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.btnOnizleme, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnKapat, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnYazdir, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 383);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(746, 47);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnOnizleme
            // 
            this.btnOnizleme.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnOnizleme.Appearance.Options.UseFont = true;
            this.btnOnizleme.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOnizleme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOnizleme.Location = new System.Drawing.Point(251, 3);
            this.btnOnizleme.Name = "btnOnizleme";
            this.btnOnizleme.Size = new System.Drawing.Size(242, 41);
            this.btnOnizleme.TabIndex = 2;
            this.btnOnizleme.Text = "Önizleme";
            this.btnOnizleme.Click += new System.EventHandler(this.btnOnizleme_Click);
            // 
            // btnKapat
            // 
            this.btnKapat.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(57)))), ((int)(((byte)(43)))));
            this.btnKapat.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnKapat.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(240)))), ((int)(((byte)(241)))));
            this.btnKapat.Appearance.Options.UseBackColor = true;
            this.btnKapat.Appearance.Options.UseFont = true;
            this.btnKapat.Appearance.Options.UseForeColor = true;
            this.btnKapat.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnKapat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKapat.Location = new System.Drawing.Point(3, 3);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(242, 41);
            this.btnKapat.TabIndex = 1;
            this.btnKapat.Text = "Kapat";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // btnYazdir
            // 
            this.btnYazdir.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnYazdir.Appearance.Options.UseFont = true;
            this.btnYazdir.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnYazdir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnYazdir.Location = new System.Drawing.Point(499, 3);
            this.btnYazdir.Name = "btnYazdir";
            this.btnYazdir.Size = new System.Drawing.Size(244, 41);
            this.btnYazdir.TabIndex = 0;
            this.btnYazdir.Text = "Yazdır";
            this.btnYazdir.Click += new System.EventHandler(this.btnYazdir_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl36);
            this.panelControl1.Controls.Add(this.txtSatirAtla);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(746, 44);
            this.panelControl1.TabIndex = 2;
            // 
            // labelControl36
            // 
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelControl36.Location = new System.Drawing.Point(25, 17);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(68, 13);
            this.labelControl36.TabIndex = 15;
            this.labelControl36.Text = "Etiket Atla : ";
            // 
            // txtSatirAtla
            // 
            this.txtSatirAtla.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSatirAtla.Location = new System.Drawing.Point(99, 14);
            this.txtSatirAtla.Name = "txtSatirAtla";
            this.txtSatirAtla.Properties.AllowMouseWheel = false;
            this.txtSatirAtla.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSatirAtla.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSatirAtla.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtSatirAtla.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.txtSatirAtla.Properties.Mask.EditMask = "n0";
            this.txtSatirAtla.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtSatirAtla.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtSatirAtla.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSatirAtla.Size = new System.Drawing.Size(82, 20);
            this.txtSatirAtla.TabIndex = 16;
            // 
            // Satis1
            // 
            this.Satis1.Caption = "Satis1";
            this.Satis1.FieldName = "Satis1";
            this.Satis1.Name = "Satis1";
            this.Satis1.Visible = true;
            this.Satis1.VisibleIndex = 6;
            // 
            // FrmEtiketYazdir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 430);
            this.Controls.Add(this.grEtiketYazdir);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrmEtiketYazdir";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Etiket Yazdirma";
            this.Load += new System.EventHandler(this.FrmEtiketYazdir_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grEtiketYazdir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEtiketYazdir)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSatirAtla.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl grEtiketYazdir;
        private DevExpress.XtraGrid.Views.Grid.GridView gvEtiketYazdir;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnKapat;
        private DevExpress.XtraEditors.SimpleButton btnYazdir;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colAciklama1;
        private DevExpress.XtraGrid.Columns.GridColumn colStokKodu;
        private DevExpress.XtraGrid.Columns.GridColumn colStokIsim;
        private DevExpress.XtraGrid.Columns.GridColumn colMiktar;
        private DevExpress.XtraEditors.SimpleButton btnOnizleme;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.SpinEdit txtSatirAtla;
        private DevExpress.XtraGrid.Columns.GridColumn Barkod;
        private DevExpress.XtraGrid.Columns.GridColumn Satis1;
    }
}
