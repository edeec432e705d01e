/*
 * Exposes a report's title, description and its display form.
 */
using System.Windows.Forms;

namespace ElleFen.ReportsManager
{
    internal interface IIntelliReport
    {
        string Title { get; }
        string Description { get; }
        Form ReportForm { get; }
    }
}
