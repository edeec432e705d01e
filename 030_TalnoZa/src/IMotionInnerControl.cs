/*
 * Exposes a read-only FirstColor, which implementers may leave null.
 */
using System.Drawing;

namespace TalnoZa
{
    public interface IMotionInnerControl
    {
        Color? FirstColor { get; }
    }
}
