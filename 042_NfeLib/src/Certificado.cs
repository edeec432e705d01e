using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace NfeLib
{
    /// <summary>
    /// Picks the signing certificate from the current user's personal store (CurrentUser\My).
    /// </summary>
    public class Certificado
    {
        /// <summary>
        /// The certificates that can sign now: with a private key and within their dates.
        /// </summary>
        public X509Certificate2[] GetValidCertificates()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                DateTime now = DateTime.Now;
                return store.Certificates.Cast<X509Certificate2>()
                    .Where(x => x.HasPrivateKey && x.NotBefore < now && x.NotAfter > now)
                    .ToArray();
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// The first valid certificate whose subject contains name (any valid one for an empty
        /// name), or null when there is none.
        /// </summary>
        public X509Certificate2 BuscaNome(string name)
        {
            return GetValidCertificates().FirstOrDefault(x => string.IsNullOrEmpty(name)
                || x.Subject.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
