/*
 * Paints the current frame into a canvas rectangle; NextFrame advances the animation and returns a
 * bool.
 */
namespace Caldazo.Interaction.Lib.Interaction.Animation
{
    public interface IAnimation
    {
        void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle canvasRect);
        bool NextFrame();
    }
}
