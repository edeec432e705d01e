/*
 * Extension helpers for WinForms controls: one draws a 3D border each time a control paints, the
 * other makes a control the only child of a container, docked to fill it.
 */
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms
{
	internal static class ControlExtension
	{
		public static void ControlBorder(this Control control, Border3DSide sides = Border3DSide.All, Border3DStyle style = Border3DStyle.Etched)
		{
			control.Paint += (sender, args) =>
				{
					Control c = (Control)sender;
					ControlPaint.DrawBorder3D(args.Graphics, new Rectangle(Point.Empty, c.Bounds.Size), style, sides);
				};
		}
		
		public static void PutInto(this Control control, Control container)
		{
			try
			{
				container.SuspendLayout();
				
				bool found = false;
				
				// A container that already holds exactly this control is left alone; otherwise it
				// is emptied, and a null control leaves it empty.
				if(container.Controls.Count == 1)
				{
					var c = container.Controls.Cast<Control>().SingleOrDefault();
					found = c == control;
				}
				
				if (!found)
				{
					container.Controls.Clear();
					
					if (control != null)
					{
						container.Controls.Add(control);
						control.Dock = DockStyle.Fill;
					}
				}
			}
			finally
			{
				container.ResumeLayout();
			}
		}
	}
}
