/*
 * Shows a company picker with two yes/no choices about invoice numbers and dates. The constructor
 * only keeps the FLAP connection string, and the Load handler fills the list, so the combo box
 * stays empty until the form is shown. Clicking Aktar with no company selected keeps the form
 * open. hedefSirket returns the SirketIsmi of the selected row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace FLPSubeAktarim
{
    /// <summary>
    /// Lets the user choose the company database the listed invoices are transferred to, from the
    /// companies recorded in FLAP's Sirketler table, and whether the invoices get new numbers and
    /// today's date there. The caller sets the buttons' DialogResult and reads hedefSirket.
    /// </summary>
    public class frmFtrAktarDialog : Form
    {
        public Button btnAktar;
        public Button btnVazgec;
        public Label lblSirket;
        public ComboBox cmbSirketler;
        public GroupBox grpFtrNo, grpFtrTarih;
        public RadioButton ftrNoDegistirEvt, ftrNoDegistirHyr, ftrTarihDegistirEvt, ftrTarihDegistirHyr;

        readonly string flapBaglanti;

        /// <summary>
        /// The database name of the chosen company (Sirketler.SirketIsmi); empty when none is chosen.
        /// </summary>
        public string hedefSirket
        {
            // SelectedValue is the SirketIsmi column because Load sets ValueMember. It is null
            // before the list is bound or when the list is empty, so both cases give "".
            get { return cmbSirketler.SelectedValue == null ? "" : Convert.ToString(cmbSirketler.SelectedValue); }
        }

        public frmFtrAktarDialog(string flapConnectionString)
        {
            // Only stored here; no query runs until the form loads.
            flapBaglanti = flapConnectionString;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            lblSirket = new Label { Text = "Hedef Şirket", Location = new Point(12, 15), AutoSize = true };
            cmbSirketler = new ComboBox { Name = "cmbSirketler", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 12), Width = 220 };
            grpFtrNo = new GroupBox { Text = "Fatura numaraları yeniden verilsin mi?", Location = new Point(12, 45), Size = new Size(318, 50) };
            ftrNoDegistirEvt = new RadioButton { Name = "ftrNoDegistirEvt", Text = "Evet", Location = new Point(15, 20), AutoSize = true };
            ftrNoDegistirHyr = new RadioButton { Name = "ftrNoDegistirHyr", Text = "Hayır", Location = new Point(120, 20), AutoSize = true, Checked = true };
            grpFtrNo.Controls.AddRange(new Control[] { ftrNoDegistirEvt, ftrNoDegistirHyr });
            grpFtrTarih = new GroupBox { Text = "Fatura tarihi bugün olsun mu?", Location = new Point(12, 100), Size = new Size(318, 50) };
            ftrTarihDegistirEvt = new RadioButton { Name = "ftrTarihDegistirEvt", Text = "Evet", Location = new Point(15, 20), AutoSize = true };
            ftrTarihDegistirHyr = new RadioButton { Name = "ftrTarihDegistirHyr", Text = "Hayır", Location = new Point(120, 20), AutoSize = true, Checked = true };
            grpFtrTarih.Controls.AddRange(new Control[] { ftrTarihDegistirEvt, ftrTarihDegistirHyr });
            btnAktar = new Button { Name = "btnAktar", Text = "Aktar", Location = new Point(174, 162), Size = new Size(75, 27) };
            btnVazgec = new Button { Name = "btnVazgec", Text = "Vazgeç", Location = new Point(255, 162), Size = new Size(75, 27) };
            btnAktar.Click += btnAktar_Click;
            Controls.AddRange(new Control[] { lblSirket, cmbSirketler, grpFtrNo, grpFtrTarih, btnAktar, btnVazgec });
            ClientSize = new Size(344, 200);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmFtrAktarDialog";
            Text = "Fatura Aktarımı";
            Load += frmFtrAktarDialog_Load;
        }

        /// <summary>
        /// Fills the company list from FLAP. A failure leaves the list empty and says why.
        /// </summary>
        void frmFtrAktarDialog_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlConnection baglanti = new SqlConnection(flapBaglanti))
                using (SqlCommand sorgu = new SqlCommand())
                {
                    sorgu.Connection = baglanti;
                    sorgu.Parameters.Clear();
                    sorgu.CommandType = CommandType.Text;
                    // Gorunen joins code and name, so a code "01" with name "Merkez" shows as "01
                    // - Merkez". Rows come ordered by code.
                    sorgu.CommandText = "SELECT SirketID, SirketKodu, SirketIsmi, SirketKodu + ' - ' + SirketIsmi AS Gorunen FROM Sirketler ORDER BY SirketKodu";
                    // Fill opens the closed connection and closes it again, which is why nothing
                    // opens it explicitly.
                    new SqlDataAdapter(sorgu).Fill(dt);
                }
                // Display and value columns are set before DataSource, so the table is bound with
                // both already in place.
                cmbSirketler.DisplayMember = "Gorunen";
                cmbSirketler.ValueMember = "SirketIsmi";
                cmbSirketler.DataSource = dt;
            }
            catch (Exception ex)
            {
                // Nothing is bound after a failure, so hedefSirket stays "" and Aktar will not let
                // the dialog close.
                MessageBox.Show("Şirket listesi okunamadı: " + ex.Message, "Fatura Aktarımı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the dialog open when no company is chosen.
        /// </summary>
        void btnAktar_Click(object sender, EventArgs e)
        {
            if (hedefSirket.Length == 0)
            {
                MessageBox.Show("Aktarılacak şirketi seçiniz!", "Fatura Aktarımı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A button with a DialogResult has already copied it to the form before Click
                // runs; resetting it to None cancels that close.
                DialogResult = DialogResult.None;
            }
        }
    }
}
