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
    }
}
