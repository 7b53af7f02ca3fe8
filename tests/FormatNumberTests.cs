using BranoRo;
using Xunit;

namespace GarsaTo.Tests
{
    public class FormatNumberTests
    {
        [Theory]
        [InlineData("5551234", "212", "212-555-1234")]
        [InlineData("5551234", "", "555-1234")]
        [InlineData("2125551234", "212", "212-555-1234")]
        [InlineData("12125551234", "212", "1-212-555-1234")]
        [InlineData("22125551234", "212", "22125551234")]
        [InlineData("*69", "212", "*69")]
        public void DialBoxNumberIsFormatted(string number, string homeCode, string formatted)
        {
            Assert.Equal(formatted, FormatPhoneNumber.GetFormatString(number, homeCode));
        }
    }
}
