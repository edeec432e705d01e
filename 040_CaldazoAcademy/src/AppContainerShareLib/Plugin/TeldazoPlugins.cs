/*
 * A singleton that holds the shared finances plugin. FinancesPlugin stays null until something
 * assigns it.
 */
using Caldazo.Academy.AppContainerShareLib.Plugin;
using TalnoZa.Patterns;

namespace Caldazo.Academy.AppContainerShareLib.Plugin
{
    public class TeldazoPlugins : SingletonPattern<TeldazoPlugins>
    {
        public IFinancesPlugin FinancesPlugin { get; set; }
    }
}
