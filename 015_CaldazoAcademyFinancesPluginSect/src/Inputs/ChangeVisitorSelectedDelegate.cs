/*
 * Callback that passes a selected visitor along with its person record.
 */
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public delegate void ChangeVisitorSelectedDelegate(Visitor visitor, Person person);
}
