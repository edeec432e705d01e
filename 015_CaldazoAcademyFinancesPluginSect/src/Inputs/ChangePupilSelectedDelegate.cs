/*
 * Callback that passes a selected pupil along with its person record.
 */
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public delegate void ChangePupilSelectedDelegate(Pupil pupil, Person person);
}
