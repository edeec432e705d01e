/*
 * Declares the delegate signature used to pass a selected employee along with a person.
 */
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public delegate void ChangeEmployeeSelectedDelegate(Employee employee, Person person);
}
