/*
 * Callback that passes a selected employee along with its person record.
 */
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public delegate void ChangeEmployeeSelectedDelegate(Employee employee, Person person);
}
