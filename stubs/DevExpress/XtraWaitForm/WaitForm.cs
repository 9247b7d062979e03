// Stand-in for DevExpress: DevExpress.XtraWaitForm.WaitForm, the base of wait forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    /// <summary>A small borderless window with a caption and a description line.</summary>
    public class WaitForm : Form
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 26, Font = new Font(Control.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.BottomLeft, Padding = new Padding(12, 0, 0, 0) };
        readonly Label description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopLeft, Padding = new Padding(12, 4, 0, 0) };

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(260, 64);
            Controls.Add(description);
            Controls.Add(caption);
            caption.Text = "Lütfen Bekleyiniz";
        }

        /// <summary>Handles a command sent through SplashScreenManager.SendCommand.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg) { }

        /// <summary>
        /// Repaints at once because here the form shares the caller's UI thread, while DevExpress
        /// gives wait forms a thread of their own.
        /// </summary>
        public virtual void SetCaption(string caption) { this.caption.Text = caption; Refresh(); }
        public virtual void SetDescription(string description) { this.description.Text = description; Refresh(); }
    }
}
