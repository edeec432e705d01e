/*
 * Draws a month grid of 7 columns by 6 rows of date cells under a row of 25-pixel weekday headers,
 * and turns mouse input into cell hover and press states. Render passes the current bounds, month
 * and year to a RendererStateManager. The manager calls OnBuildState only when these values
 * change, so cell layout and date models are recomputed only then, and it calls OnDraw on every
 * Render. Each build lays out all 42 cells, clears their models, then gives one cell a model for
 * each day of the month. Cells left without a model ignore the mouse. Cursor changes and date
 * activation go out through the ICalendarEvents object set by SetCalendarEvents.
 */
using System;
using System.Drawing;
using System.Linq;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers
{
	internal class CalendarRenderer : Renderer<ICalendarModel>, IMouseEvents
	{
		private struct RendererState
		{
			public int Month;
			public int Year;
			public RectangleF BoundsF;
		}

		private const int ROWS_COUNT = 6;
		private const int COLS_COUNT = 7;
		private readonly RendererStateManager<RendererState> _stateManager;
		/// <summary>
		/// Indexed [column, row], so x is the weekday column and y is the week row.
		/// </summary>
		private readonly DateRenderer[,] _datesRenderer = new DateRenderer[COLS_COUNT,ROWS_COUNT];
		private readonly HeaderRenderer[] _headerRenderers = new HeaderRenderer[COLS_COUNT];
		private ICalendarEvents _calendarEvents;
		private bool _needsRender;

		public CalendarRenderer()
		{
			_stateManager = new RendererStateManager<RendererState>(new RendererState());
			_stateManager.OnBuildState = OnBuildState;
			_stateManager.OnDraw = OnDraw;

			InitializeDateRenders();
		}

		private void InitializeDateRenders()
		{
			for (int y = 0; y < ROWS_COUNT; y++)
			{
				for (int x = 0; x < COLS_COUNT; x++)
				{
					_datesRenderer[x, y] = new DateRenderer();
				}
			}
		}

		#region IMouseEvents

		public void MouseUp(Point location)
		{
			ClearDateRenderStates();
		}

		public void MouseMove(Point location)
		{
			ClearDateRenderStates();

			var dateRenderer = GetDateRenderFromLocation(location);
			if (dateRenderer != null)
			{
				dateRenderer.State = CalendarDateStates.MouseOver;

				if (_calendarEvents != null)
					_calendarEvents.ShowHandCursor();
			}
			else
			{
				if (_calendarEvents != null)
					_calendarEvents.ShowDefaultCursor();
			}
		}

		public void MouseDown(Point location)
		{
			ClearDateRenderStates();

			var dateRenderer = GetDateRenderFromLocation(location);
			if (dateRenderer != null)
				dateRenderer.State = CalendarDateStates.MouseClicked;
		}

		public void MouseClick(Point location)
		{
			ClearDateRenderStates();

			var dateRenderer = GetDateRenderFromLocation(location);
			if (dateRenderer != null)
				_calendarEvents.DateActivated(dateRenderer.Model);
		}

		public void MouseLeave()
		{
			ClearDateRenderStates();
		}

		public override bool NeedsRender()
		{
			if (_needsRender)
				return true;

			// OfType flattens the two-dimensional array so each cell's own dirty flag is checked.
			return _datesRenderer.OfType<DateRenderer>().Any(x => x.NeedsRender());
		}

		#endregion

		public override void Render(Graphics g)
		{
			var state = new RendererState
			            {
			            	BoundsF = BoundsF,
			            	Month = Model.Month,
			            	Year = Model.Year,
			            };

			_stateManager.Execute(state, g);
		}

		public void SetCalendarEvents(ICalendarEvents events)
		{
			_calendarEvents = events;
		}

		private void OnBuildState()
		{
			// The top 25 pixels are kept for the weekday headers; for example, bounds of 700 by
			// 325 leave a grid 300 high with cells of 100 by 50.
			var rectangleF = RectangleF.FromLTRB(BoundsF.Left, BoundsF.Top + 25, BoundsF.Right, BoundsF.Bottom);

			var cellSizeF = new SizeF(rectangleF.Size.Width/COLS_COUNT, rectangleF.Size.Height/ROWS_COUNT);
			var headerSizeF = new SizeF(cellSizeF.Width, 25);
			BuildHeaderStates(cellSizeF, rectangleF, headerSizeF);
			BuildDateStates(cellSizeF, rectangleF);
		}

		private void BuildDateStates(SizeF cellSizeF, RectangleF rectangleF)
		{
			for (int y = 0; y < ROWS_COUNT; y++)
			{
				for (int x = 0; x < COLS_COUNT; x++)
				{
					System.Diagnostics.Debug.Assert(Model != null, "Model != null");

					var dateRenderer = _datesRenderer[x, y];
					// Models are cleared first so that cells outside the new month stay empty
					// after ApplyDateModels.
					dateRenderer.Model = null;
					dateRenderer.BoundsF = new RectangleF(new PointF(x*cellSizeF.Width + rectangleF.Left,
					                                                 y*cellSizeF.Height + rectangleF.Top),
					                                      cellSizeF);
				}
			}

			ApplyDateModels();
		}

		private void ApplyDateModels()
		{
			var month = Model.Month;
			var current = new DateTime(Model.Year, month, 1);
			// Day 1 starts in the column of its weekday, with Sunday as 0, so each column lines up
			// with its header. For example, a 31-day month starting on Saturday puts day 1 at
			// column 6 row 0, day 2 at column 0 row 1, and day 31 at column 1 row 5, which is
			// still inside the six rows.
			int col = (int) current.DayOfWeek;
			int row = 0;

			DateRenderer dateRenderer;
			// The loop runs until AddDays steps into the next month.
			do
			{
				dateRenderer = _datesRenderer[col, row];
				dateRenderer.Model = Model.GetDateModel(current);

				col++;
				if (col >= COLS_COUNT)
				{
					row++;
					col = 0;
				}

			} while ((current = current.AddDays(1)).Month == month);
		}

		private void BuildHeaderStates(SizeF cellSizeF, RectangleF rectangleF, SizeF headerSizeF)
		{
			for (int col = 0; col < COLS_COUNT; col++)
			{
				// Headers are created anew on each build, and each takes its DayOfWeek from its
				// column index.
				var hr = new HeaderRenderer();
				hr.Model = (DayOfWeek) col;
				// The headers sit directly above the date grid, at the bounds' top.
				hr.BoundsF = new RectangleF(new PointF(col*cellSizeF.Width + rectangleF.Left, rectangleF.Top - headerSizeF.Height),
				                            headerSizeF);

				_headerRenderers[col] = hr;
			}
		}

		private void OnDraw(Graphics g)
		{
			for (int y = 0; y < ROWS_COUNT; y++)
			{
				for (int x = 0; x < COLS_COUNT; x++)
				{
					_datesRenderer[x, y].Render(g);
				}
			}

			_needsRender = false;

			for (int col = 0; col < COLS_COUNT; col++)
			{
				_headerRenderers[col].Render(g);
			}
		}

		/// <summary>
		/// Every mouse event first resets all cells to Normal, so at most one cell holds a hover or
		/// pressed state at a time.
		/// </summary>
		private void ClearDateRenderStates()
		{
			foreach (var dateRenderer in _datesRenderer)
			{
				dateRenderer.State = CalendarDateStates.Normal;
			}
		}

		private DateRenderer GetDateRenderFromLocation(Point location)
		{
			for (int y = 0; y < ROWS_COUNT; y++)
			{
				for (int x = 0; x < COLS_COUNT; x++)
				{
					var dateRenderer = _datesRenderer[x, y];

					if (dateRenderer.BoundsF.Contains(location))
					{
						// Only cells with a model count, so padding cells before and after the
						// month return null, which gives the default cursor and no activation.
						if (dateRenderer.Model != null)
						{
							return dateRenderer;
						}
					}
				}
			}

			return null;
		}
	}
}
