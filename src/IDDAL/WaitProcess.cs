using System;
using DevExpress.XtraWaitForm;

namespace IDDAL
{
    /// <summary>
    /// The wait form shown by SplashScreenManager during long list operations. The Text command
    /// replaces the line under the caption with its string argument.
    /// </summary>
    public class WaitProcess : WaitForm
    {
        public WaitProcess()
        {
            Name = "WaitProcess";
            SetDescription("İşlem yapılıyor...");
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
            if (cmd is SplashScreenCommand komut && komut == SplashScreenCommand.Text)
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
