/*
 * Gives a label a one-pixel drop shadow by drawing the text twice. The ShadowColor copy goes down
 * and right, then the Color copy goes on top at the original spot.
 */
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using System.Drawing;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes
{
  public class ShadowLabelNode : LabelNode
  {
    public ShadowLabelNode()
    {
      this.Color = ColorTranslator.FromHtml("#4e4e4e");
      this.ShadowColor = ColorTranslator.FromHtml("#e0e0e0");
      this.Font = new Font("Tahoma", 11, GraphicsUnit.Pixel);
    }

    public Color ShadowColor { get; set; }

    public override void OnPaint(System.Drawing.Graphics g)
    {
      Point point = this.PositionHandler.GetLocation();
      point.Offset(1, 1);
      g.DrawString(this.Text, this.Font, new SolidBrush(ShadowColor), point);
      // Moves the copy back to the original spot. Point is a struct, so only this local copy
      // moved, never the node's position.
      point.Offset(-1, -1);
      g.DrawString(this.Text, this.Font, new SolidBrush(this.Color), point);
    }
  }
}
