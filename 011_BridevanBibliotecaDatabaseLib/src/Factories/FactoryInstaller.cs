/*
 * Registers the given factory with the shared FactoryManager under a type key on construction,
 * making it the default too.
 */
namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// Summary description for FactoryInstaller.
    /// </summary>
    public class FactoryInstaller
    {
        public FactoryInstaller(string type, Factory factory)
        {
            FactoryManager.Instance.RegisterFactory(type, factory);
        }
    }
}
