/*
 * Empty singleton type built on SingletonPattern, with a public parameterless constructor.
 */
namespace ElleFen.ReportsManager
{
    using ElleFen.Statistics;
    using TalnoZa.Patterns;

    public class ReporterManager : SingletonPattern<ReporterManager>
    {
        public ReporterManager()
        {
        }
    }
}
