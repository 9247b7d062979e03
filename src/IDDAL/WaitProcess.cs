using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace IDDAL
{
    /// <summary>
    /// The wait form shown by SplashScreenManager during long list operations. The Text command
    /// replaces the text under the caption with its string argument.
    /// </summary>
    public class WaitProcess : WaitForm
    {
        Label lblBaslik;
        Label lblAciklama;

        public WaitProcess()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            lblBaslik = new Label { Name = "lblBaslik", Text = "Lütfen bekleyiniz", Font = new Font(Font, FontStyle.Bold), Location = new Point(12, 12), AutoSize = true };
            lblAciklama = new Label { Name = "lblAciklama", Text = "Yükleniyor...", Location = new Point(12, 36), AutoSize = true };
            Controls.AddRange(new Control[] { lblBaslik, lblAciklama });
            ClientSize = new Size(260, 66);
            Name = "WaitProcess";
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            lblBaslik.Text = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            lblAciklama.Text = description;
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            if (cmd is SplashScreenCommand && (SplashScreenCommand)cmd == SplashScreenCommand.Text)
                SetDescription(Convert.ToString(arg));
        }

        /// <summary>
        /// The commands SplashScreenManager.SendCommand passes to this form.
        /// </summary>
        public enum SplashScreenCommand
        {
            Text
        }
    }
}
