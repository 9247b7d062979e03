// Stands in for the printer where the machine has none: when App.config's YaziciKlasoru names a
// folder, printing writes each page there as a PNG image instead of sending it to a printer.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;

namespace IDUtils
{
    /// <summary>
    /// Sends drawn pages to the default printer, or to the folder that stands in for it.
    /// </summary>
    static class Yazici
    {
        /// <summary>
        /// Prints the pages as one document. With YaziciKlasoru set, page n goes to
        /// &lt;folder&gt;/&lt;belgeAdi&gt;_&lt;time&gt;_n.png instead.
        /// </summary>
        public static void Yazdir(List<Bitmap> sayfalar, string belgeAdi)
        {
            string klasor = ConfigurationManager.AppSettings["YaziciKlasoru"];
            if (!string.IsNullOrEmpty(klasor))
            {
                Directory.CreateDirectory(klasor);
                string on = belgeAdi + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
                for (int i = 0; i < sayfalar.Count; i++)
                    sayfalar[i].Save(Path.Combine(klasor, on + "_" + (i + 1) + ".png"), ImageFormat.Png);
                return;
            }
            using (PrintDocument belge = new PrintDocument { DocumentName = belgeAdi })
            {
                int sira = 0;
                belge.PrintPage += (s, e) =>
                {
                    e.Graphics.DrawImage(sayfalar[sira], e.PageBounds);
                    sira++;
                    e.HasMorePages = sira < sayfalar.Count;
                };
                belge.Print();
            }
        }
    }
}
