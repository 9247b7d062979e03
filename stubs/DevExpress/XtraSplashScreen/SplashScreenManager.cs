// Stand-in for DevExpress: DevExpress.XtraSplashScreen.SplashScreenManager, a non-modal wait window.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// Shows one wait window at a time without blocking: the window is shown non-modally on the
    /// calling (UI) thread and painted at once, so work can run between Show and Close.
    /// Closing when nothing is shown does nothing.
    /// </summary>
    public class SplashScreenManager : Component
    {
        static Form shown;
        static SplashScreenManager current;
        readonly Form parent;
        readonly Type formType;

        public SplashScreenManager() { }
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            parent = parentForm;
            formType = waitFormType;
        }

        /// <summary>The manager of the window now shown, or null.</summary>
        public static SplashScreenManager Default => shown != null ? current : null;

        public static void ShowDefaultWaitForm(string caption, string description)
        {
            var f = new WaitForm();
            f.SetCaption(caption);
            f.SetDescription(description);
            Show(f, null, new SplashScreenManager());
        }

        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (shown != null)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Bekleme penceresi zaten açık.");
                return;
            }
            Show((Form)Activator.CreateInstance(splashFormType), parentForm, new SplashScreenManager(parentForm, splashFormType, useFadeIn, useFadeOut));
        }

        public static void CloseForm() { CloseForm(false); }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            var f = shown;
            shown = null;
            current = null;
            if (f == null)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Bekleme penceresi açık değil.");
                return;
            }
            try { f.Close(); f.Dispose(); } catch (Exception) { }
        }

        static void Show(Form f, Form owner, SplashScreenManager manager)
        {
            CloseForm(false);
            shown = f;
            current = manager;
            try
            {
                if (owner != null && owner.IsHandleCreated && owner.Visible) { f.StartPosition = FormStartPosition.CenterParent; f.Show(owner); }
                else f.Show();
                f.Refresh();
            }
            catch (Exception) { }
        }

        /// <summary>Passes a command to the shown wait form's ProcessCommand.</summary>
        public void SendCommand(Enum cmd, object arg)
        {
            if (shown is WaitForm w) { w.ProcessCommand(cmd, arg); w.Refresh(); }
        }

        public void ShowWaitForm()
        {
            Form f = formType != null ? (Form)Activator.CreateInstance(formType) : new WaitForm();
            Show(f, parent, this);
        }

        public void CloseWaitForm() { CloseForm(false); }

    }
}
