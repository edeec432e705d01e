/*
 * Supplies a size on request; PaperInteractionQueue answers with its own control Size.
 */
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning
{
    public interface ISizeHandler
    {
        Size GetSize();
    }
}
