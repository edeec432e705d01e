// A stand-in for an Entity Framework 6 provider for Firebird, which the package feed does not
// serve: registers the provider the way EF6 code-based configuration does.
using System.Data.Entity;
using FirebirdSql.Data.FirebirdClient;

namespace EntityFramework.Firebird
{
    /// <summary>
    /// Code-based EF configuration: the Firebird ADO.NET factory and its provider services under
    /// the client's invariant name. A context names it with [DbConfigurationType].
    /// </summary>
    public class FbDbConfiguration : DbConfiguration
    {
        public FbDbConfiguration()
        {
            SetProviderFactory(FbProviderServices.ProviderInvariantName, FirebirdClientFactory.Instance);
            SetProviderServices(FbProviderServices.ProviderInvariantName, FbProviderServices.Instance);
        }
    }
}
