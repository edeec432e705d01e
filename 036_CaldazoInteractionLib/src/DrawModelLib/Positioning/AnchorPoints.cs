/*
 * The four rectangle edges; AnchoredSize.Anchor takes one together with an offset.
 */
namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning
{
    public enum AnchorPoints
    {
        Left, Right, Top, Bottom
    }
}
