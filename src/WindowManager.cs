using System.Linq;
using System.Windows.Forms;

namespace DrameRex
{
    /// <summary>
    /// The application shell: shows screens as children of the main window.
    /// </summary>
    public class WindowManager
    {
        static readonly WindowManager context = new WindowManager();

        public static WindowManager Context { get { return context; } }

        /// <summary>
        /// Shows the form as a child of the main window, or on its own when there is none; a form that
        /// is already open is brought to the front.
        /// </summary>
        public void Show(Form form)
        {
            Form anaMenu = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsMdiContainer);
            if (!form.Visible && anaMenu != null && form != anaMenu) form.MdiParent = anaMenu;
            form.Show();
            form.BringToFront();
            form.Activate();
        }
    }
}
