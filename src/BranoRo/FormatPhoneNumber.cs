using System.Linq;

namespace BranoRo
{
    /// <summary>
    /// The dial box's "format number" button: a local number of seven digits takes the home area
    /// code in front, then the number is written as ConstVariable.FormatNumber writes it.
    /// </summary>
    public static class FormatPhoneNumber
    {
        public static string GetFormatString(string number, string homeCode)
        {
            if (number.Length == 7 && number.All(char.IsDigit) && !string.IsNullOrEmpty(homeCode))
            {
                number = homeCode + number;
            }
            return ConstVariable.FormatNumber(number);
        }
    }
}
