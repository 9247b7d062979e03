/*
 * A dialog that renumbers a stored expense slip, the 'MF' rows in Fatura. The click handler
 * rejects an empty or unchanged number and refuses one that another live slip already uses. It
 * then finds the slip by its old number and, in one transaction, writes the new number to the slip
 * and to the rows tied to it. Finally it puts the new number into the owner form's txtFisNo and
 * closes with OK. All database work goes through the SqlCommand passed to the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrameRex.Masraf
{
    /// <summary>
    /// Changes the number of an expense slip: the stored slip, its lines, its supplier entry and its
    /// payments' movements get the new number, and the owner slip form shows it.
    /// </summary>
    public class FrmMasrafFisiFisNoDegisikligi : Form
    {
        /// <summary>
        /// Shared command whose connection must already be open. Each query here clears and resets
        /// its parameters, text and type first, because other code reuses the same object.
        /// </summary>
        SqlCommand Sorgu;

        public TextEdit txtEskiFisNo;
        public TextEdit txtYeniFisNo;
        LabelControl lblEskiFisNo;
        LabelControl lblYeniFisNo;
        SimpleButton btnKaydet;

        public FrmMasrafFisiFisNoDegisikligi(SqlCommand sorgu)
        {
            Sorgu = sorgu;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            lblEskiFisNo = new LabelControl();
            txtEskiFisNo = new TextEdit();
            lblYeniFisNo = new LabelControl();
            txtYeniFisNo = new TextEdit();
            btnKaydet = new SimpleButton();
            lblEskiFisNo.Location = new System.Drawing.Point(10, 14);
            lblEskiFisNo.Size = new System.Drawing.Size(80, 20);
            lblEskiFisNo.Text = "Eski Fiş No";
            txtEskiFisNo.Location = new System.Drawing.Point(95, 12);
            txtEskiFisNo.Name = "txtEskiFisNo";
            txtEskiFisNo.Properties.ReadOnly = true;
            txtEskiFisNo.Size = new System.Drawing.Size(190, 22);
            lblYeniFisNo.Location = new System.Drawing.Point(10, 44);
            lblYeniFisNo.Size = new System.Drawing.Size(80, 20);
            lblYeniFisNo.Text = "Yeni Fiş No";
            txtYeniFisNo.Location = new System.Drawing.Point(95, 42);
            txtYeniFisNo.Name = "txtYeniFisNo";
            txtYeniFisNo.Size = new System.Drawing.Size(190, 22);
            btnKaydet.Location = new System.Drawing.Point(185, 76);
            btnKaydet.Name = "btnKaydet";
            btnKaydet.Size = new System.Drawing.Size(100, 26);
            btnKaydet.Text = "Değiştir";
            btnKaydet.Click += new EventHandler(btnKaydet_Click);
            Controls.Add(lblEskiFisNo);
            Controls.Add(txtEskiFisNo);
            Controls.Add(lblYeniFisNo);
            Controls.Add(txtYeniFisNo);
            Controls.Add(btnKaydet);
            Name = "FrmMasrafFisiFisNoDegisikligi";
            Text = "Fiş No Değişikliği";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 115);
        }

        void btnKaydet_Click(object sender, EventArgs e)
        {
            string eski = txtEskiFisNo.Text.Trim();
            string yeni = txtYeniFisNo.Text.Trim();
            // An unchanged number is treated as missing, so the same warning is shown and the
            // dialog stays open.
            if (yeni.Length == 0 || yeni == eski)
            {
                MessageBox.Show("Yeni fiş numarasını giriniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SqlTransaction tr = null;
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "SELECT COUNT(*) FROM Fatura WHERE FaturaTuru = 'MF' AND Silindi = 0 AND FaturaNo = @FaturaNo";
                Sorgu.Parameters.AddWithValue("@FaturaNo", yeni);
                // Only slips with Silindi = 0 are counted, so a number held only by a deleted slip
                // can be reused.
                if (Convert.ToInt32(Sorgu.ExecuteScalar()) > 0)
                {
                    MessageBox.Show("Bu fiş numarası başka bir masraf fişinde kullanılıyor.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // With no old number there is no slip to look up, so nothing is updated and only
                // the owner's field receives the new number.
                if (eski.Length > 0)
                {
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "SELECT FaturaID FROM Fatura WHERE FaturaTuru = 'MF' AND Silindi = 0 AND FaturaNo = @FaturaNo";
                    Sorgu.Parameters.AddWithValue("@FaturaNo", eski);
                    object faturaID = Sorgu.ExecuteScalar();
                    // When no live slip has the old number, the updates are skipped, but the owner
                    // form still receives the new number.
                    if (faturaID != null && faturaID != DBNull.Value)
                    {
                        // The updates commit or roll back together. The command must be enlisted,
                        // because SqlClient refuses commands on a connection that has a pending
                        // local transaction.
                        tr = Sorgu.Connection.BeginTransaction();
                        Sorgu.Transaction = tr;
                        // Updates the slip, its lines and its supplier entry, then the supplier,
                        // cash and bank movements that hang off the slip's FaturaKapali rows.
                        // Every statement matches by the slip's ID, not by the old number.
                        string[] komutlar =
                        {
                            "UPDATE Fatura SET FaturaNo = @Yeni WHERE FaturaID = @ID",
                            "UPDATE StokHareketleri SET BelgeNo = @Yeni WHERE UstID = @ID AND Tip = 'MF'",
                            "UPDATE CariHareketleri SET FisNo = @Yeni WHERE UstID = @ID AND Baglanti = 'MasrafFisi'",
                            "UPDATE CariHareketleri SET FisNo = @Yeni WHERE Baglanti = 'MasrafFisiKapali' AND UstID IN (SELECT ID FROM FaturaKapali WHERE UstID = @ID)",
                            "UPDATE KasaHareketleri SET BelgeNo = @Yeni WHERE UstID IN (SELECT ID FROM FaturaKapali WHERE UstID = @ID)",
                            "UPDATE BankaHareketleri SET BelgeNo = @Yeni WHERE UstID IN (SELECT ID FROM FaturaKapali WHERE UstID = @ID)"
                        };
                        foreach (string komut in komutlar)
                        {
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.Text;
                            Sorgu.CommandText = komut;
                            Sorgu.Parameters.AddWithValue("@Yeni", yeni);
                            // Both parameters are added again on each pass because the list was
                            // cleared. ExecuteScalar returned the ID as an object.
                            Sorgu.Parameters.AddWithValue("@ID", Convert.ToInt32(faturaID));
                            Sorgu.ExecuteNonQuery();
                        }
                        tr.Commit();
                    }
                }
                // Searches the owner's whole control tree. With no owner, or no control named
                // txtFisNo, the form just closes.
                Control[] fisNo = Owner == null ? new Control[0] : Owner.Controls.Find("txtFisNo", true);
                if (fisNo.Length > 0)
                    fisNo[0].Text = yeni;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction that is still pending. After Commit, Connection is
                // null, so a failure after the commit skips the rollback.
                if (tr != null && tr.Connection != null)
                    tr.Rollback();
                // The failure is written to the error log through the same command. No message is
                // shown and the dialog stays open.
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                // Detaches the finished transaction so later users of the shared command do not
                // run under it.
                Sorgu.Transaction = null;
            }
        }
    }
}
