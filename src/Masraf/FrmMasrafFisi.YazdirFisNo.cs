/*
 * Handles the print button, the voucher number field's buttons, date syncing and disposal for the
 * expense voucher form. Printing may first run the save handler, then calls a preview helper with
 * the form's shared command and company details. The number field's buttons either open a dialog
 * to change the number or fill an empty number from a stored procedure.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using IDUtils;
using IDUtils.Genel;
using IDUtils.Hata;

namespace DrameRex.Masraf
{
    public partial class FrmMasrafFisi : Form
    {
        private void btnYazdir_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // An enabled save button is treated as pending changes; Yes runs the save handler
                // before the preview, No previews without saving.
                if (btnKaydet.Enabled)
                {
                    var dialogResult = MessageBox.Show("Değişiklikler kaydedilsin mi?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dialogResult == DialogResult.Yes) btnKaydet_Click(null, null);
                }

                 
                YKUtilss.HizliMenuOnizleme(Convert.ToString(Tag), DizaynKodu, true, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID,"", (DataTable)null, 0);

            }
            catch (Exception ex)
            {
                // Failures are logged with time, form, method and version rather than shown to the
                // user.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        private void txtFisNo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button index 1 opens the number-change dialog; any other button generates a number.
            if (e.Button.Index == 1)
            {
                FrmMasrafFisiFisNoDegisikligi f = new FrmMasrafFisiFisNoDegisikligi(this.Sorgu);
                // Old and new fields both start with the current number, so the user edits only
                // the new one.
                f.txtEskiFisNo.Text = txtFisNo.Text;
                f.txtYeniFisNo.Text = txtFisNo.Text;
                f.Owner = this;
                f.ShowDialog();
                // A form shown with ShowDialog is not disposed on close, so it is disposed here.
                f.Dispose();
            }
            else
            {
                // A number is generated only when the field is blank, so an existing number is
                // never overwritten.
                if (txtFisNo.Text.Trim().Length == 0)
                {
                    // Sorgu is shared with other handlers, so parameters and command type are
                    // reset before each use.
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.StoredProcedure;
                    Sorgu.CommandText = "p_fat_FaturaNoOlustur";
                    Sorgu.Parameters.AddWithValue("@ID", "-1");
                    Sorgu.Parameters.AddWithValue("@TIP", "MF");                        
                    // A null or DBNull result becomes an empty string through Convert.ToString.
                    txtFisNo.Text = Convert.ToString(Sorgu.ExecuteScalar());
                }
            }
        }

        private void txtBanka_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void txtTarih_TextChanged(object sender, EventArgs e)
        {
            // Every text change copies the voucher date into the transaction date.
            txtIslemTarihi.EditValue = txtTarih.EditValue;
        }

        private void panelControl2_Paint(object sender, PaintEventArgs e)
        {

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
