/*
 * Declares transition sides, with None as the zero default, and a manager contract that exposes a
 * main Control and a section-index setter.
 */
using System.Windows.Forms;

namespace TalnoZa.Sections
{
    public enum TransitionSide
    {
        None,
        Top,
        Bottom,
        Right,
        Left
    }

    public interface ISectionManager
    {
        void SetSectionIndex(int intIndex);

        Control MainControl { get; }
    }
}
