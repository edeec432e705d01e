using System.IO;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Razor
{
    /// <summary>
    /// The Razor templates of the body-building reports, embedded beside this class as .cshtml.
    /// </summary>
    internal static class ReportsContainer
    {
        internal static string MeasuredPupilsReport
        {
            get { return Read("MeasuredPupilsReport"); }
        }

        private static string Read(string name)
        {
            using (var stream = typeof(ReportsContainer).Assembly.GetManifestResourceStream(typeof(ReportsContainer).Namespace + "." + name + ".cshtml"))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
