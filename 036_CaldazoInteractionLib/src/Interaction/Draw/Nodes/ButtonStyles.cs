/*
 * Named visual styles for drawing a button: Green or GlassBlue.
 */
namespace Caldazo.Interaction.Lib.Interaction.Draw.Nodes
{
    public enum ButtonStyles
    {
        Green, 
        GlassBlue
    }
}
