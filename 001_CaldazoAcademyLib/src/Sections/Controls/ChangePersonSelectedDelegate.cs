/*
 * Delegate type for callbacks that are told which Person is now selected.
 */
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public delegate void ChangePersonSelectedDelegate(Person person);
}
