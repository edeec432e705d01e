/*
 * A control that draws a pie-chart gauge: a gray circle stands for Total, and a blue wedge whose
 * angle is Used's share of it sits on top. The gauge repaints when either value changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;
using Brush = System.Drawing.Brush;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Gauge
{
	public class SizeGauge : Control
	{
		private long _used;
		private long _total;

		public SizeGauge()
		{
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public long Total
		{
			get { return (_total); }
			set
			{
				// Setting the same value skips Invalidate, so repeated identical updates cause no
				// repaint.
				if (_total == value) return;
				_total = value;
				this.Invalidate();
			}
		}

		public long Used
		{
			get { return (_used); }
			set
			{
				if (_used == value) return;
				_used = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			var g = e.Graphics;

			g.PrepareGraphics();

			var paintRect = this.ClientRectangle;
			// The gauge is a square of the shorter side, anchored at the top-left and inset 5
			// pixels: a 200x100 control paints in (5,5,90,90).
			var squareSize = Math.Min(paintRect.Width, paintRect.Height);
			paintRect.Size = new Size(squareSize, squareSize);
			paintRect.Inflate(-5, -5);

			PaintTotalSize(g, paintRect);
			PaintUsedSize(g, paintRect);
		}

		private void PaintTotalSize(Graphics g, Rectangle gaugeRect)
		{
			Brush grayBrush = new SolidBrush(StyleConstants.COLOR_GRAY);

			//Draw gray circle
			g.FillEllipse(grayBrush, gaugeRect);
		}

		private void PaintUsedSize(Graphics g, Rectangle gaugeRect)
		{
			var paintSweep = 0f;
			if (Total != 0)
				paintSweep = ((float)Used/(float)Total) * 360f;

			Brush blueBrush2 = new SolidBrush(StyleConstants.COLOR_BLUE_1);

			g.FillPie(blueBrush2, gaugeRect, 180, paintSweep);
		}
	}
}
