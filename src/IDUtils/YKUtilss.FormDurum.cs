using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IDUtils
{
    public static partial class YKUtilss
    {
        /// <summary>Place, size and window state of a form, kept per user and operation.</summary>
        static readonly Dictionary<string, Tuple<Rectangle, FormWindowState>> formDurumlari = new Dictionary<string, Tuple<Rectangle, FormWindowState>>();

        /// <summary>
        /// Reads the state of a form the user has just used (place, size, window state) and keeps it
        /// for that user and operation, so the next opening of the form (FormDurumUygula) starts the same.
        /// </summary>
        public static void FormDurumOku(Form form, Genel.MenuIslem islem, int kullaniciID)
        {
            Rectangle sinir = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            formDurumlari[kullaniciID + "|" + form.Name + "|" + islem] = Tuple.Create(sinir, form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState);
        }

        /// <summary>
        /// Gives the form the state FormDurumOku kept for the user and operation; nothing when none is kept.
        /// </summary>
        public static void FormDurumUygula(Form form, Genel.MenuIslem islem, int kullaniciID)
        {
            Tuple<Rectangle, FormWindowState> durum;
            if (!formDurumlari.TryGetValue(kullaniciID + "|" + form.Name + "|" + islem, out durum))
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = durum.Item1;
            form.WindowState = durum.Item2;
        }
    }
}
