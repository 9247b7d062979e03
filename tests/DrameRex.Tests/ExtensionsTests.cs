/*
 * Checks two conversion extensions. ToDecimal turns null and DBNull into zero and gives a boxed
 * decimal back as it is. DecimalValue on a TextEdit returns a decimal EditValue directly,
 * otherwise parses Text with the current culture, and gives zero for empty or non-numeric text.
 */
using System;
using System.Globalization;
using System.Threading;
using DevExpress.XtraEditors;
using Xunit;

namespace DrameRex.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void ToDecimal_NullAndDBNullGiveZero()
        {
            Assert.Equal(0m, ((object)null).ToDecimal());
            Assert.Equal(0m, DBNull.Value.ToDecimal());
            Assert.Equal(12.5m, ((object)12.5m).ToDecimal());
        }

        [Fact]
        public void DecimalValue_KeepsDecimalParsesTextWithCurrentCultureAndEmptyOrNonNumericTextIsZero()
        {
            var eski = Thread.CurrentThread.CurrentCulture;
            // Under tr-TR the dot groups thousands and the comma marks decimals, so "1.234,5"
            // reads as 1234.5. The finally block restores the culture for the other tests on this
            // thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                using (var edit = new TextEdit())
                {
                    edit.EditValue = 7.25m;
                    Assert.Equal(7.25m, edit.DecimalValue());
                    edit.Text = "1.234,5";
                    Assert.Equal(1234.5m, edit.DecimalValue());
                    edit.Text = "";
                    Assert.Equal(0m, edit.DecimalValue());
                    edit.Text = "abc";
                    Assert.Equal(0m, edit.DecimalValue());
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = eski; }
        }
    }
}
