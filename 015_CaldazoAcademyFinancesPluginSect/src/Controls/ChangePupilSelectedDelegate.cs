/*
 * Declares an internal class with only an empty constructor and no state.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections.Controls
{
    internal class ChangePupilSelectedDelegate
    {
        public ChangePupilSelectedDelegate()
        {
        }
    }
}
