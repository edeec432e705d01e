using System.ComponentModel;
using System.Linq;

namespace TalnoZa.KurupiText
{
    /// <summary>
    /// A KurupiTextBox for phone numbers: on validation a number of 10 or 11 digits is written
    /// as (DD) NNNN-NNNN or (DD) NNNNN-NNNN.
    /// </summary>
    public class PhoneTextBox : KurupiTextBox
    {
        protected override void OnValidating(CancelEventArgs e)
        {
            string digits = new string(Text.Where(char.IsDigit).ToArray());
            if (digits.Length == 10 || digits.Length == 11)
            {
                int prefix = digits.Length - 6;
                Text = string.Format("({0}) {1}-{2}", digits.Substring(0, 2), digits.Substring(2, prefix), digits.Substring(2 + prefix));
            }
            base.OnValidating(e);
        }
    }
}
