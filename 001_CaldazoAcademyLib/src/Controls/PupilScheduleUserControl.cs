/*
 * Draws a pupil's weekly classes on a scrollable inner panel, either as a list or as a grid of
 * days against time rows, and raises events when a drawn class is clicked. Setting DataModel
 * stores the classes; once the control has painted at least once, it also refreshes the layout and
 * repaints. Each content paint pushes the current sizes and data into the shared bounds manager,
 * asks the translator for PupilClassDisplay items and draws them. Those items stay in
 * _scheduleDisplays, where the mouse handlers hit-test them for hover, click and double-click. In
 * Grid mode a header panel shows the day names and, when a week start is known, their dates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Extensions;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Controls
{
    public partial class PupilScheduleUserControl : UserControl
    {
        #region Public.Fields
        
        /// <summary>
        /// Picks the drawing path in the content paint; setting DisplayMode to Grid also makes the
        /// header panel visible.
        /// </summary>
        public enum DisplayModes
        {
            List,
            Grid
        }

        /// <summary>
        /// Raised with the display under the pointer; sender is the inner control, because these
        /// handlers are attached to its mouse events.
        /// </summary>
        public event EventHandler<PupilScheduleEventArgs> ClassDisplayLeftButtonMouseClick;
        public event EventHandler<PupilScheduleEventArgs> ClassDisplayRightButtonMouseClick;
        public event EventHandler<PupilScheduleEventArgs> ClassDisplayMouseDoubleClick;

        #endregion

        #region Private.Fields
        
        /// <summary>
        /// The same instance is handed to the translator in the constructor, so the layout values
        /// written by RefreshBoundsManager sit on the object the translator holds.
        /// </summary>
        private readonly PupilScheduleBoundsManager _boundsManager = new PupilScheduleBoundsManager();
        private readonly PupilScheduleTranslator _pupilScheduleTranslator;
        private readonly Brush _headerBackColorBrush = Brushes.Silver;
        private readonly Color _lineColor = Color.LightGray;
        /// <summary>
        /// Compared by reference in RefreshScheduleControl to skip work when the same list is
        /// assigned again.
        /// </summary>
        private List<PupilClassEx> _classes;
        private DisplayModes _displayMode;
        /// <summary>
        /// False until the first paint; until then a new DataModel is only stored, and the first
        /// paint does the layout.
        /// </summary>
        private bool _hasLoaded;
        /// <summary>
        /// Content height from UpdateInnerControlContentPanelHeight; the grid background fills the
        /// schedule column to this height.
        /// </summary>
        private int _innerControlContentPanelHeight;
        private int _rowHeight = 40;
        private int _headerHeight = 20;
        /// <summary>
        /// DateTime.MinValue means no week start is known, so the header shows day names without
        /// dates.
        /// </summary>
        private DateTime _firstDayOfWeek;
        /// <summary>
        /// Displays built by the last paint and used for hit testing; null when there are no
        /// classes.
        /// </summary>
        private List<PupilClassDisplay> _scheduleDisplays;
        /// <summary>
        /// Display under the pointer at the previous mouse move, or null, used to detect entering
        /// and leaving items.
        /// </summary>
        private PupilClassDisplay _displaySaved;
        private PupilScheduleDataModel _dataModel;
        private PupilScheduleViewModes _viewMode;
        
        #endregion

        #region Constructor(s)

        public PupilScheduleUserControl()
        {
            InitializeComponent();
            // Built after InitializeComponent and shares the bounds manager created with the
            // field.
            _pupilScheduleTranslator = new PupilScheduleTranslator(_boundsManager);
            HorizontalScroll.Enabled = false;
            // Mouse input is taken from the inner control, so hit tests use its event coordinates.
            innerControl.ContentPaint += InnerControlContentPaint;
            innerControl.MouseMove += OnInnerControlMouseMove;
            innerControl.MouseClick += OnMouseClick;
            innerControl.MouseDoubleClick += OnMouseDoubleClick;
            innerControl.MouseLeave += OnInnerControlContentMouseLeave;
        }

        #endregion

        #region Private.Methods
        
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (_scheduleDisplays == null)
            {
                return;
            }

            // Find returns the first display whose bounds contain the point, so where displays
            // overlap the earlier one in the list wins.
            var displayClass = _scheduleDisplays.Find(classDisplay => classDisplay.Bounds.HitTest(e.Location));
            if (displayClass != null)
            {
                // Only left and right clicks raise events; other buttons are ignored.
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        if (ClassDisplayLeftButtonMouseClick != null)
                        {
                            ClassDisplayLeftButtonMouseClick(sender, new PupilScheduleEventArgs(displayClass));
                        }
                        break;

                    case MouseButtons.Right:
                        if (ClassDisplayRightButtonMouseClick != null)
                        {
                            ClassDisplayRightButtonMouseClick(sender, new PupilScheduleEventArgs(displayClass));
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only the item's own bounds are invalidated, so a hover change repaints just that area.
        /// </summary>
        private void OnMouseLeaveItem(PupilClassDisplay classDisplay)
        {
            Cursor = Cursors.Default;
            classDisplay.MouseHover = false;
            _boundsManager.UnSetMouseHover();
            innerControl.PanelContent.Invalidate(new Region(classDisplay.Bounds), true);
        }

        private void OnMouseEnterItem(PupilClassDisplay classDisplay)
        {
            Cursor = Cursors.Hand;
            classDisplay.MouseHover = true;
            // The bounds manager is told which display is hovered as well as the display itself.
            _boundsManager.SetMouseHover(classDisplay);
            innerControl.PanelContent.Invalidate(new Region(classDisplay.Bounds), true);
        }

        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_scheduleDisplays == null)
            {
                return;
            }

            var displayClass = _scheduleDisplays.Find(classDisplay => classDisplay.Bounds.HitTest(e.Location));
            if (displayClass != null)
            {
                if (ClassDisplayMouseDoubleClick != null)
                {
                    ClassDisplayMouseDoubleClick(sender, new PupilScheduleEventArgs(displayClass));
                }
            }
        }

        private void OnInnerControlMouseMove(object sender, MouseEventArgs e)
        {
            if (_scheduleDisplays == null)
            {
                return;
            }

            var displayClass = _scheduleDisplays.Find(classDisplay => classDisplay.Bounds.HitTest(e.Location));
            // Three transitions: entering an item from empty space, leaving to empty space, and
            // moving straight from one item to another, which leaves the old one first. Items are
            // compared by Bounds, not by reference, because each paint rebuilds the display list;
            // a rebuilt item with the same bounds counts as the same item.
            if (_displaySaved == null && displayClass != null)
            {
                OnMouseEnterItem(displayClass);
            }
            else if (_displaySaved != null && displayClass == null)
            {
                OnMouseLeaveItem(_displaySaved);
            }
            else if (displayClass != null && _displaySaved != null && displayClass.Bounds != _displaySaved.Bounds)
            {
                OnMouseLeaveItem(_displaySaved);
                OnMouseEnterItem(displayClass);
            }

            // Saved on every move, including null when over empty space.
            _displaySaved = displayClass;
        }

        /// <summary>
        /// Leaving the inner control removes the hover look from the last item.
        /// </summary>
        private void OnInnerControlContentMouseLeave(object sender, EventArgs e)
        {
            if (_displaySaved != null)
            {
                OnMouseLeaveItem(_displaySaved);
            }
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
        }

        private void InnerControlContentPaint(object sender, PaintEventArgs e)
        {
            try
            {
                // With no classes nothing is drawn and the display list from the previous paint is
                // cleared.
                if (_classes == null || _classes.Count == 0)
                {
                    // With no classes nothing is drawn and the previous hit-test list is dropped,
                    // so clicks find nothing.
                    _scheduleDisplays = null;
                }
                if (_classes != null && _classes.Count != 0)
                {
                    // Layout is recomputed on every paint, so a resize, which invalidates the
                    // whole control, picks up the new inner width.
                    RefreshBoundsManager();
                    switch (DisplayMode)
                    {
                        case DisplayModes.List:
                            {
                                DrawListBody(e.Graphics);
                                break;
                            }
                        case DisplayModes.Grid:
                            {
                                DrawGridBody(e.Graphics);
                                break;
                            }
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception during drawing puts its stack trace on the clipboard; the steps
                // below still run.
                Clipboard.SetText(ex.StackTrace);
            }
            
            // Set even when drawing failed, so later DataModel changes refresh immediately.
            _hasLoaded = true;
            // When focus is somewhere inside this control, it is moved back onto the inner
            // control.
            if (ContainsFocus)
            {
                innerControl.Select();
            }
        }

        private void OnHeaderPaint(object sender, PaintEventArgs e)
        {
            // The header grows by 15 pixels when dates are shown, e.g. HeaderHeight 20 gives 35,
            // making room for the date line.
            pnlHeader.Height = _firstDayOfWeek != DateTime.MinValue ? HeaderHeight + 15 : HeaderHeight;
            e.Graphics.FillRectangle(_headerBackColorBrush, 0, 0, pnlHeader.Width ,pnlHeader.Height);
            DrawGridHeader(e.Graphics);
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlHeader.Width, pnlHeader.Height), Border3DStyle.RaisedInner, Border3DSide.Bottom); 
            // Also set by the content paint, since the header panel is only visible in Grid mode.
            _hasLoaded = true;
        }

        private void OnResize(object sender, EventArgs e)
        {
            Invalidate(true);
        }
        
        private void DrawGridHeader(Graphics graphics)
        {
            // Reads sizes from the bounds manager, so this relies on a content paint having
            // refreshed it.
            bool showDates = _firstDayOfWeek != DateTime.MinValue;
            int headerHeight = _boundsManager.HeaderHeight;
            int dayColumnWidth = _boundsManager.DayColumnWidth;
            List<DaysOfWeek> daysOfWeek = _boundsManager.GetDaysOfWeek();
            
            Font headerFont = new Font("Arial", 8, FontStyle.Bold);
            daysOfWeek.ForEach((key) =>
            {
                string displayedDay = DaysOfWeekConst.GetNameByValue(key);
                var point = _boundsManager.GetDayOfWeekPosition(key);
                var xPoint = point.X;
                var yPoint = point.Y;
                graphics.FillRectangle(Brushes.Silver, xPoint, yPoint, dayColumnWidth, headerHeight);
                // Centers the text in its column: left edge plus half the column width minus half
                // the text width; the day name is centered on y 10, the date below it on y 24.
                var firstStringWidth = point.X + (dayColumnWidth/2) - (graphics.MeasureString(displayedDay, headerFont).Width/2);
                var firstStringHeight = 10 - (graphics.MeasureString(displayedDay, headerFont).Height/2);
                graphics.DrawString(displayedDay, headerFont, new SolidBrush(Color.WhiteSmoke), firstStringWidth, firstStringHeight);

                if (showDates)
                {
                    // The enum's numeric value is taken as a count of days after the week start,
                    // e.g. a value of 2 shows the date two days later.
                    var displayedDate = _firstDayOfWeek.AddDays(Convert.ToDouble(key)).ToString("dd/MM/yyyy");
                    var secondStringWidth = point.X + (dayColumnWidth/2) -
                                            (graphics.MeasureString(displayedDate, headerFont).Width/2);
                    var secondStringHeight = 24 - (graphics.MeasureString(displayedDate, headerFont).Height/2);
                    graphics.DrawString(displayedDate, headerFont, new SolidBrush(Color.WhiteSmoke), secondStringWidth,
                        secondStringHeight);
                }
                
                // A separator at each column's left edge, the full height of the header.
                graphics.DrawLine(new Pen(_lineColor), new PointF(point.X, 0), new PointF(point.X, pnlHeader.Height));
            });
        }

        private void DrawGridBody(Graphics graphics)
        {
            DrawGridBackgroundLayer(graphics);
            DrawGridForegroundLayer(graphics);
        }

        private void DrawGridBackgroundLayer(Graphics graphics)
        {
            Font font = new Font("Arial", 11, FontStyle.Bold);
            int scheduleColumnWidth = _boundsManager.ScheduleColumnWidth;
            int rowHeight = _boundsManager.RowHeight;
            int dayColumnWidth = _boundsManager.DayColumnWidth;

            // The schedule column on the left is filled silver for the whole content height, then
            // split from the day columns by a solid line.
            graphics.FillRectangle(Brushes.Silver, 0,0 ,scheduleColumnWidth ,_innerControlContentPanelHeight);

            graphics.DrawLine(new Pen(_lineColor), new Point(scheduleColumnWidth, 0), new Point(scheduleColumnWidth, _innerControlContentPanelHeight));

            Pen pen = new Pen(_lineColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            _boundsManager.GetSchedulesToDraw().ForEach(x =>
            {
                // Row position comes from the item's index, e.g. index 3 with RowHeight 40 gives a
                // solid line at 120 and a dotted half-hour line at 140; the label is centered in
                // that row.
                var index = _boundsManager.GetSchedulesToDraw().IndexOf(x);
                var linePos = Convert.ToInt32(index*_boundsManager.RowHeight);
                graphics.DrawString(x, font, new SolidBrush(Color.WhiteSmoke), (scheduleColumnWidth - graphics.MeasureString(x, font).Width) / 2, linePos + ((rowHeight / 2) - graphics.MeasureString(x, font).Height / 2));
                graphics.DrawLine(pen, new Point(scheduleColumnWidth, linePos + rowHeight / 2), new Point(innerControl.Width, linePos + rowHeight / 2));
                graphics.DrawLine(new Pen(_lineColor), new Point(scheduleColumnWidth, linePos), new Point(innerControl.Width, linePos));
                graphics.DrawLine(new Pen(Color.LightGray), new Point(0, linePos), new Point(scheduleColumnWidth, linePos));
            });

            //Draw Vertical Lines
            var verticalLinePos = scheduleColumnWidth + dayColumnWidth;
            while (verticalLinePos < innerControl.Width)
            {
                graphics.DrawLine(new Pen(_lineColor), new Point(verticalLinePos, 0), new Point(verticalLinePos, innerControl.PanelContent.Height));
                verticalLinePos += dayColumnWidth;
            }
        }

        private void DrawGridForegroundLayer(Graphics graphics)
        {
            // Rebuilt on every grid paint, replacing the list the mouse handlers hit-test.
            _scheduleDisplays = _pupilScheduleTranslator.FromPupilClassEx(_classes, _displayMode);

            Font font = new Font("Arial", 8);
            SolidBrush brush = new SolidBrush(Color.DimGray);

            _scheduleDisplays.ForEach(x =>
            {
                DrawGridScheduleDisplay(graphics, font, brush, x);
            });
        }

        /// <summary>
        /// Fills the display's shape with its own brush, then writes its text at the top-left
        /// corner of its bounds.
        /// </summary>
        private static void DrawGridScheduleDisplay(Graphics graphics, Font font, SolidBrush brush, PupilClassDisplay pupilClassDisplay)
        {
            var result = pupilClassDisplay.GraphicsPath;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.FillPath(pupilClassDisplay.Brush, result);
            graphics.DrawString(pupilClassDisplay.Text, font, brush, pupilClassDisplay.Bounds.X, pupilClassDisplay.Bounds.Y);
        }

        private void DrawListBody(System.Drawing.Graphics graphics)
        {
            DrawListForegroundLayer(graphics);
        }

        private void DrawListForegroundLayer(System.Drawing.Graphics graphics)
        {
            // As in the grid path, the list paint rebuilds the hit-test list from the current
            // classes.
            _scheduleDisplays = _pupilScheduleTranslator.FromPupilClassEx(_classes, _displayMode);

            Font font = new Font("Arial", 8);
            SolidBrush brush = new SolidBrush(Color.DimGray);
            _scheduleDisplays.ForEach(x =>
            {
                DrawListScheduleDisplay(graphics, font, brush, x);
            });
        }

        private static void DrawListScheduleDisplay(Graphics graphics, Font font, Brush brush, PupilClassDisplay x)
        {
            var result = x.GraphicsPath;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.FillPath(x.Brush, result);
            graphics.DrawString(x.Text, font, brush, x.Bounds.X, x.Bounds.Y);
        }

        private void RefreshScheduleControl()
        {
            // Nothing happens until a data model is assigned.
            if (_dataModel == null)
            {
                return;
            }

            // Assigning a model whose class list is the same instance already shown does nothing,
            // so changes made in place to that list are not picked up here.
            if (ReferenceEquals(_classes, _dataModel.PupilClasses) && _dataModel.PupilClasses != null)
            {
                return;
            }
            
            // A model with a null class list leaves the previous classes and week start unchanged.
            if (_dataModel.PupilClasses != null)
            {
                // A null DayOfTheWeek clears the week start, so the header drops the dates.
                _firstDayOfWeek = _dataModel.DayOfTheWeek != null ? Convert.ToDateTime(_dataModel.DayOfTheWeek) : DateTime.MinValue;
                _classes = _dataModel.PupilClasses;
                if (_hasLoaded)
                {
                    RefreshBoundsManager();
                    Invalidate(true);
                    // Hover state in the bounds manager is cleared once the new data is laid out.
                    _boundsManager.UnSetMouseHover();
                }
            }
        }

        private void RefreshBoundsManager()
        {
            // Sizes, view mode and model are written first; the day and schedule refreshes below
            // come after them.
            _boundsManager.HeaderHeight = pnlHeader.Height;
            _boundsManager.RowHeight = RowHeight;
            _boundsManager.ViewMode = _viewMode;
            _boundsManager.DataModel = _dataModel;
            _boundsManager.RefreshDaysOfWeek(innerControl.ClientRectangle.Width);
            // Rows are the sorted, distinct initial schedules of all classes, e.g. initial
            // schedules b, a, b give the two rows a, b.
            _boundsManager.RefreshSchedules(_classes.Select(x => x.InitialSchedule).OrderBy(x => x).Distinct().ToList());
            UpdateInnerControlContentPanelHeight();
        }

        private void UpdateInnerControlContentPanelHeight()
        {
            // Grid height is rows times row height, e.g. 5 × 40 = 200; List height is classes
            // times row height, never less than the inner control's height, so the list always
            // fills the view. Grid has no such floor.
            switch (DisplayMode)
            {
                case DisplayModes.Grid:
                    {
                        var schedules = _boundsManager.GetSchedulesToDraw().Count;
                        _innerControlContentPanelHeight = schedules * _boundsManager.RowHeight;
                        break;
                    }
                case DisplayModes.List:
                    {
                        _innerControlContentPanelHeight = _classes.Count * _boundsManager.RowHeight;
                        if (_innerControlContentPanelHeight < innerControl.Height)
                        {
                            _innerControlContentPanelHeight = innerControl.Height;
                        }
                        break;
                    }
            }
            innerControl.SetContentPanelHeight(_innerControlContentPanelHeight);
        }

        #endregion

        #region Public.Properties

        /// <summary>
        /// Base header height before the 15 pixels added for dates.
        /// </summary>
        protected int HeaderHeight
        {
            get { return _headerHeight; }
            set { _headerHeight = value; }
        }

        /// <summary>
        /// Copied into the bounds manager on the next layout refresh; changing it does not repaint
        /// by itself.
        /// </summary>
        public int RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; }
        }

        /// <summary>
        /// Assigning a model triggers RefreshScheduleControl straight away.
        /// </summary>
        public PupilScheduleDataModel DataModel
        {
            get { return _dataModel; }
            set
            {
                _dataModel = value;
                RefreshScheduleControl();
            }
        }

        /// <summary>
        /// Only switches header visibility; the body is redrawn in the new mode on the next paint.
        /// </summary>
        public DisplayModes DisplayMode
        {
            get { return _displayMode; }
            set
            {
                _displayMode = value;
                pnlHeader.Visible = _displayMode == DisplayModes.Grid;
            }
        }

        /// <summary>
        /// Passed to the bounds manager on the next layout refresh; setting it does not repaint.
        /// </summary>
        public PupilScheduleViewModes ViewMode
        {
            get { return _viewMode; }
            set { _viewMode = value; }
        }

        #endregion
    }
}
