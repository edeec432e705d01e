using System.Text;
using ControlsLib.Security;
using Xunit;

namespace Caldazo.Tests.Foundation
{
    public class ControlsLibTests
    {
        [Fact]
        public void CryptoService_DecryptsWhatItEncrypted()
        {
            var service = new CryptoService(Encoding.ASCII.GetBytes("chave123"));
            string secret = service.Encrypt("Academia Caldazo");
            Assert.NotEqual("Academia Caldazo", secret);
            Assert.Equal("Academia Caldazo", service.Decrypt(secret));
        }

        [Fact]
        public void DVModulo11_GivesTheNfeKeyCheckDigit()
        {
            // The access key of the NF-e layout manual's example, whose 44th digit is 5.
            Assert.Equal(5, DigitChecker.DVModulo11("5206043300991100250655012000000780026730161"));
            // Remainder 1 would give 10: the digit is 0.
            Assert.Equal(0, DigitChecker.DVModulo11("6"));
        }
    }
}
