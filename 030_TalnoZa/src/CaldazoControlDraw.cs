/*
 * Static helpers that paint onto a Graphics supplied by the caller and keep no state between
 * calls. DrawShadow stacks seven nested translucent fills of one color, so opacity builds up
 * toward the center. DrawSelection fills a rectangle with a vertical gradient chosen by the
 * selection state, then outlines it.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace TalnoZa
{
    /// <summary>
    /// Use this class to centralize the drawing of TalnoZa library.
    /// </summary>
    public class CaldazoControlDraw
    {
        /// <summary>
        /// This function draws a shadow with the specified color
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="rect">Shadow rect</param>
        /// <param name="color">Shadow's color</param>
        public static void DrawShadow(Graphics g, Rectangle rect, Color color)
        {
            Rectangle lRect = rect;

            // Alpha starts at 20 and rises by 10 per layer, giving 20, 30, ... 80 over the seven
            // layers, so the clamp to 255 is not reached with this loop count.
            int lByte = 20;
            for (int i = 0; i < 7; i++)
            {
                Color lColor = Color.FromArgb(lByte, color);
                g.FillRectangle(new SolidBrush(lColor), lRect);
                lByte += 10;
                if (lByte > 255)
                {
                    lByte = 255;
                }
                // Each layer shrinks by one pixel on every side, so inner fills overlap outer ones
                // and their translucency accumulates into a darker center.
                lRect.Inflate(-1, -1);
            }
        }

        /// <summary>
        /// Draw selection state.
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="rect">Rectangle</param>
        /// <param name="selState">Selection state</param>
        public static void DrawSelection(Graphics g, Rectangle rect, SelectionStates selState)
        {

            // The AliceBlue and DeepSkyBlue end colors are replaced by InterpolationColors below,
            // so only the rectangle and the vertical direction of this brush take effect.
            LinearGradientBrush lGradientBrush = new LinearGradientBrush(
                rect,
                Color.AliceBlue,
                Color.DeepSkyBlue,
                LinearGradientMode.Vertical);

            ColorBlend lColorBlend = null;
            Color lBorderColor = Color.LightSteelBlue;
            switch (selState)
            {
                case SelectionStates.Normal:
                    lColorBlend = new ColorBlend(3);
                    lColorBlend.Colors = new Color[3]{
                        Color.LightSteelBlue,
                        Color.AliceBlue,
                        Color.White};
                    lColorBlend.Positions = new float[3] { 0.0f, 0.5f, 1.0f }; ;
                    lBorderColor = Color.Silver;
                    break;
                case SelectionStates.Over:
                    // Alpha 30 on every stop keeps the hover fill faint, so whatever was already
                    // painted underneath stays visible.
                    lColorBlend = new ColorBlend(3);
                    lColorBlend.Colors = new Color[3]{
                        Color.FromArgb(30, Color.White),
                        Color.FromArgb(30,Color.AliceBlue),
                        Color.FromArgb(30,Color.LightSteelBlue)};
                    lColorBlend.Positions = new float[3] { 0.0f, 0.4f, 1.0f };
                    lBorderColor = Color.LightGray;
                    break;
                case SelectionStates.Pressed:
                    lColorBlend = new ColorBlend(2);
                    lColorBlend.Colors = new Color[3]{
                        Color.SteelBlue,
                        Color.AliceBlue,
                        Color.White};
                    lColorBlend.Positions = new float[3] { 0.0f, 0.7f, 1.0f };
                    lBorderColor = Color.LightSteelBlue;
                    break;
            }

            lGradientBrush.InterpolationColors = lColorBlend;

            g.FillRectangle(lGradientBrush, rect);
            // The outline is drawn on the same rectangle after the fill, so it sits on top of the
            // gradient's edges.
            g.DrawRectangle(new Pen(lBorderColor), rect);
        }
    }

}
