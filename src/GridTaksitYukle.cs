/*
 * Holds one instalment record as a flat row of settable properties. The DisplayName attributes
 * give each column a Turkish caption, which ComponentModel-aware grids and property views show in
 * place of the property name.
 */
using System;
using System.ComponentModel;

namespace DrameRex
{
    internal class GridTaksitYukle
    {
        [DisplayName("Kayıt Kodu")]
        public int Id { get; set; }
        /// <summary>
        /// The sequence is kept as text, so an ordinal sort on this column puts "10" before "2".
        /// </summary>
        [DisplayName("Taksit Sırası")]
        public string TaksitSirasi { get; set; }
        [DisplayName("Taksit Tutarı")]
        public double Tutar { get; set; }
        [DisplayName("Tarih")]
        public DateTime Tarih { get; set; }
        [DisplayName("Açıklama")]
        public string Aciklama { get; set; }
        [DisplayName("Kayıt Yapan Kullanıcı")]
        public string KayitYapanKullanici { get; set; }
        [DisplayName("Kayıt Tarihi")]
        public DateTime KayitTarihi { get; set; }
    }
}
