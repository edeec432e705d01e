/*
 * Draws the calendar's top bar over a dark background: the month name and the year as link-style
 * labels, each followed by a small downward triangle, and left and right arrow buttons near the
 * right edge. Render records the hit rectangles of these four parts. The mouse handlers test
 * points against those rectangles and keep one button state per part, and the state properties set
 * a dirty flag. NeedsRender reports that flag and Render clears it. Pressing an arrow calls
 * NavigateToLeft or NavigateToRight on the events object set by SetEvents, which also receives
 * cursor changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers
{
	internal class NavigatorRenderer : Renderer<ICalendarModel>
	{
		private static readonly Font _MONTH_TEXT = new Font("Franklin Gothic Medium", 24f, GraphicsUnit.Pixel);
		private static readonly Font _YEAR_TEXT = new Font("Franklin Gothic Medium", 15f, GraphicsUnit.Pixel);
		private static readonly Color _TEXT_COLOR = System.Drawing.ColorTranslator.FromHtml("#ececec");
		private static readonly Color _HIGHLIGHT_COLOR = System.Drawing.ColorTranslator.FromHtml("#00aeff");
		private static readonly Color _CLICKED_COLOR = System.Drawing.ColorTranslator.FromHtml("#0097dd");
		private static readonly Color _BACKGROUND_COLOR = System.Drawing.ColorTranslator.FromHtml("#4b4b4b");

		/// <summary>
		/// Outline of a downward-pointing triangle 7 wide and 6 tall, drawn after each link label;
		/// the last point repeats the first to close it.
		/// </summary>
		private static readonly Point[] _INVERSE_TRIANGLE_POINTS = new[]
																	{
																		new Point(0, 0),
																		new Point(7, 0),
																		new Point(4, 6),
																		new Point(0, 0)
																	};

		private ICalendarNavigatorEvents _events;
		/// <summary>
		/// The hit rectangles stay null until the first Render, so the mouse handlers ignore input
		/// until something has been drawn.
		/// </summary>
		private RectangleF? _leftNavButtonRectF;
		private ButtonStates _leftNavButtonState;
		private RectangleF? _monthRectF;
		private ButtonStates _monthState;
		private bool _needsRenderer;
		private RectangleF? _rightNavButtonRectF;
		private ButtonStates _rightNavButtonState;
		private RectangleF? _yearRectF;
		private ButtonStates _yearState;

		/// <summary>
		/// Each state setter marks the bar dirty only when the value actually changes.
		/// </summary>
		private ButtonStates MonthState
		{
			get { return _monthState; }
			set
			{
				if (_monthState != value)
				{
					_monthState = value;
					_needsRenderer = true;
				}
			}
		}

		private ButtonStates YearState
		{
			get { return _yearState; }
			set
			{
				if (_yearState != value)
				{
					_yearState = value;
					_needsRenderer = true;
				}
			}
		}

		private ButtonStates RightNavButtonState
		{
			get { return _rightNavButtonState; }
			set
			{
				if (_rightNavButtonState != value)
				{
					_rightNavButtonState = value;
					_needsRenderer = true;
				}
			}
		}

		private ButtonStates LeftNavButtonState
		{
			get { return _leftNavButtonState; }
			set
			{
				if (_leftNavButtonState != value)
				{
					_leftNavButtonState = value;
					_needsRenderer = true;
				}
			}
		}

		#region MouseEvents

		public void MouseLeave()
		{
			ClearStates();
		}

		public override bool NeedsRender()
		{
			return _needsRenderer;
		}

		#endregion

		#region Renderer

		public override void Render(Graphics g)
		{
			// The whole surface is cleared, so every part is redrawn on each call.
			g.Clear(_BACKGROUND_COLOR);

			// Month 1 maps to index 0 of the name table.
			var monthName = CalendarConstants.MONTH_NAMES[Model.Month - 1];
			// Invariant culture keeps the year as plain digits with no grouping.
			string year = Model.Year.ToString(System.Globalization.CultureInfo.InvariantCulture);

			_monthRectF = DrawLinkButton(g, monthName, new Point(10, 2), _MONTH_TEXT, MonthState);
			_yearRectF = DrawLinkButton(g, year, new Point(12, 27), _YEAR_TEXT, YearState);

			// Both arrows are 20 by 20, placed 65 and 40 pixels in from the right edge and centred
			// on the height; for example, a height of 50 puts their top at 15.
			_leftNavButtonRectF = new RectangleF(new PointF(BoundsF.Right - 65, (BoundsF.Height - 20)/2),
												 new SizeF(20, 20));
			_rightNavButtonRectF = new RectangleF(new PointF(BoundsF.Right - 40, (BoundsF.Height - 20)/2),
												  new SizeF(20, 20));
			DrawNavButton(g, _leftNavButtonRectF.Value, NavButtonTypes.Left, LeftNavButtonState);
			DrawNavButton(g, _rightNavButtonRectF.Value, NavButtonTypes.Right, RightNavButtonState);

			_needsRenderer = false;
		}

		private void DrawNavButton(Graphics g, RectangleF rectangleF, NavButtonTypes navType, ButtonStates buttonState)
		{
			// The arrow shape is built at the button's own origin and then translated to the
			// rectangle's position.
			var path = new GraphicsPath();

			switch (navType)
			{
				// The Left arrow's tip sits at the middle of the left edge; Right mirrors it, with
				// its tip at the middle of the right edge.
				case NavButtonTypes.Left:
					path.AddLines(new[]
									{
										new PointF(rectangleF.Width, 0),
										new PointF(rectangleF.Width, rectangleF.Height),
										new PointF(0, rectangleF.Height/2),
										new PointF(rectangleF.Width, 0)
									});
					break;

				case NavButtonTypes.Right:
					path.AddLines(new[]
									{
										new PointF(0, 0),
										new PointF(rectangleF.Width, rectangleF.Height/2),
										new PointF(0, rectangleF.Height),
										new PointF(0, 0)
									});
					break;

				default:
					throw new ArgumentOutOfRangeException("navType");
			}

			var matrix = new Matrix();
			matrix.Translate(rectangleF.X, rectangleF.Y);
			path.Transform(matrix);

			Color color = _TEXT_COLOR;
			// Default keeps the text colour, hover uses the highlight colour and press uses the
			// clicked colour; any other value throws.
			switch (buttonState)
			{
				case ButtonStates.Default:

					break;
				case ButtonStates.MouseMove:
					color = _HIGHLIGHT_COLOR;
					break;
				case ButtonStates.MouseClick:
					color = _CLICKED_COLOR;
					break;
				default:
					throw new ArgumentOutOfRangeException("buttonState");
			}

			g.FillPath(new SolidBrush(color), path);
		}


		public void MouseClick(Point location)
		{
		}

		public void MouseDown(Point location)
		{
			ClearStates();

			// The hit tests run in the order month, year, left, right, so only the first part hit
			// changes state.
			if (_monthRectF.HasValue && _monthRectF.Value.Contains(location))
			{
				MonthState = ButtonStates.MouseClick;
			}
			else if (_yearRectF.HasValue && _yearRectF.Value.Contains(location))
			{
				YearState = ButtonStates.MouseClick;
			}
			else if (_leftNavButtonRectF.HasValue && _leftNavButtonRectF.Value.Contains(location))
			{
				LeftNavButtonState = ButtonStates.MouseClick;

				// Navigation fires on press; MouseClick and MouseUp do nothing.
				if (_events != null)
					_events.NavigateToLeft();
			}
			else if (_rightNavButtonRectF.HasValue && _rightNavButtonRectF.Value.Contains(location))
			{
				RightNavButtonState = ButtonStates.MouseClick;
				if (_events != null)
					_events.NavigateToRight();
			}
		}

		public void MouseMove(Point location)
		{
			ClearStates();

			if (_monthRectF.HasValue && _monthRectF.Value.Contains(location))
			{
				MonthState = ButtonStates.MouseMove;
			}
			else if (_yearRectF.HasValue && _yearRectF.Value.Contains(location))
			{
				YearState = ButtonStates.MouseMove;
			}
			else if (_leftNavButtonRectF.HasValue && _leftNavButtonRectF.Value.Contains(location))
			{
				LeftNavButtonState = ButtonStates.MouseMove;
			}
			else if (_rightNavButtonRectF.HasValue && _rightNavButtonRectF.Value.Contains(location))
			{
				RightNavButtonState = ButtonStates.MouseMove;
			}

			// After ClearStates and the hit tests, any non-default state means the pointer is over
			// a part, which gets the hand cursor.
			if (MonthState == ButtonStates.Default &&
				YearState == ButtonStates.Default &&
				LeftNavButtonState == ButtonStates.Default &&
				RightNavButtonState == ButtonStates.Default)
			{
				if (_events != null)
					_events.ShowDefaultCursor();
			}
			else
			{
				if (_events != null)
					_events.ShowHandCursor();
			}
		}

		public void MouseUp(Point location)
		{
		}

		#endregion

		public void SetEvents(ICalendarNavigatorEvents events)
		{
			_events = events;
		}

		private void ClearStates()
		{
			MonthState = ButtonStates.Default;
			YearState = ButtonStates.Default;
			LeftNavButtonState = ButtonStates.Default;
			RightNavButtonState = ButtonStates.Default;
		}

		private RectangleF DrawLinkButton(Graphics g, string text, Point location, Font font, ButtonStates buttonState)
		{
			// The returned rectangle covers both the measured text and the triangle, and Render
			// stores it as the hit area for mouse tests.
			var textSizeF = g.MeasureString(text, font);
			var bounds = new RectangleF(location, textSizeF);

			var trianglePath = new GraphicsPath();
			trianglePath.AddLines(_INVERSE_TRIANGLE_POINTS);
			var triangleRectF = trianglePath.GetBounds();

			var matrix = new Matrix();
			// The triangle sits just after the right edge of the text, centred on the text height
			// and lowered by 2 pixels.
			matrix.Translate(location.X + textSizeF.Width, location.Y + (textSizeF.Height - triangleRectF.Height)/2 + 2);

			trianglePath.Transform(matrix);
			triangleRectF = trianglePath.GetBounds();

			bounds = RectangleF.Union(bounds, triangleRectF);

			Color textColor = _TEXT_COLOR;
			Color triangleColor = _HIGHLIGHT_COLOR;
			Color backgroundColor = _BACKGROUND_COLOR;

			// The label area is filled with the background colour before the text and triangle are
			// drawn over it.
			g.FillRectangle(new SolidBrush(backgroundColor), bounds);

			switch (buttonState)
			{
				case ButtonStates.Default:

					break;
				case ButtonStates.MouseMove:
					textColor = _HIGHLIGHT_COLOR;
					// Hover and press draw the text in an underlined copy of the font; only a
					// press also recolours the triangle.
					font = new Font(font, FontStyle.Underline);
					break;
				case ButtonStates.MouseClick:
					textColor = _CLICKED_COLOR;
					triangleColor = _CLICKED_COLOR;
					font = new Font(font, FontStyle.Underline);
					break;
				default:
					throw new ArgumentOutOfRangeException("buttonState");
			}

			g.DrawString(text, font, new SolidBrush(textColor), location);
			g.FillPath(new SolidBrush(triangleColor), trianglePath);
			return bounds;
		}

		#region Nested type: ButtonStates

		private enum ButtonStates
		{
			Default,
			MouseMove,
			MouseClick
		}

		#endregion

		#region Nested type: NavButtonTypes

		private enum NavButtonTypes
		{
			Left,
			Right
		}

		#endregion
	}
}
