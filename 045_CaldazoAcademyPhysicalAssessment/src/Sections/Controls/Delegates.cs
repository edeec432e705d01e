/*
 * Callback signatures that report a selected pupil or employee together with its Person record.
 */
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Controls
{
    public delegate void ChangePupilSelectedDelegate(Pupil pupil, Person person);

    public delegate void ChangeEmployeeSelectedDelegate(Employee employee, Person person);
}
