/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace OverviewPlugin
{
    public class OverviewPluginStub
    {
        public OverviewPluginStub() { }
    }
}
