/*
 * Draws a scrollable grid of search results on a user control, with a header row of resizable
 * columns, regex-match highlighting in searched columns, and a hover row and a pre-selected row.
 * Result resets the view and scroll bar, and OnPaint then draws the header, selection and cells in
 * that order. Geometry helpers rebuild row and column rectangles from the client size and the
 * shared column-width list on every call. Mouse handlers switch between row selection and column
 * resizing. The public move and page methods shift the pre-selection and scroll through the scroll
 * bar, whose ValueChanged handler updates the first visible row.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using TalnoZa.KurupiText.IntelliText;

namespace TalnoZa.MeldelixText.IntelliText.Meldelix
{
    public partial class MeldelixTextExList : UserControl
    {
        /// <summary>
        /// NONE marks "no column" or "no line" in every index field and lookup result;
        /// MIN_COL_WIDTH is the smallest width, in pixels, a drag can give a column.
        /// </summary>
        const int NONE = -1;
        const int MIN_COL_WIDTH = 15;

        /// <summary>
        /// Mouse mode: None for hover and selection, ResizeColumn while a header grip is being
        /// dragged until the button is released or the mouse leaves.
        /// </summary>
        enum MouseDynamicStates
        {
            None,
            ResizeColumn,
        }

        #region - Member Variables - 

        /// <summary>
        /// Height in pixels of the header row and of every result row.
        /// </summary>
        readonly int ITEM_HEIGHT = 20; // highlightning rectangle height
        readonly int RECTANGLE_MARGIN = 2; //space beetween highlightning rectangles
        /// <summary>
        /// Width given to a column the first time GetColumnRectangles sees it.
        /// </summary>
        readonly int DEFAULT_COLUMN_WIDTH = 100; //Default width of columns
        
        /// <summary>
        /// Column being dragged in ResizeColumn mode, NONE otherwise.
        /// </summary>
        int mintColToResizeIndex = NONE;
        /// <summary>
        /// Index of the first result shown in the top row, kept equal to vScroll.Value by
        /// vScroll_ValueChanged and OnResize.
        /// </summary>
        int mintOffsetIndex = 0; //Offset index of static space.
        /// <summary>
        /// The hover and pre-selected indexes are absolute result indexes, not row positions;
        /// LineIndex2RectangleIndex converts them for drawing.
        /// </summary>
        int mintLineIndexOverMouse = NONE;
        int mintLineIndexPreSelected = NONE;
        int mintLineIndexSelected = NONE;
        bool mblnMousePressed;
        /// <summary>
        /// Pixel widths by column index; GetColumnRectangles only appends to it, so widths set by
        /// dragging or double-click persist when a new Result is assigned.
        /// </summary>
        List<int> mobjColumnWidthList = new List<int>();
        MouseDynamicStates mobjMouseDynState = MouseDynamicStates.None;
        
        IntelliTextResult mobjResult = null;
        PopDownStates mobjState;
        Font mobjDefaultFont;

        #endregion

        #region - Constructors - 

        /// <summary>
        /// Styles are set after InitializeComponent so the control paints itself fully and
        /// double-buffered, and repaints on every resize.
        /// </summary>
        public MeldelixTextExList()
        {
            InitializeComponent();

            //A control must have Selectable set to true to receive mouse wheel events.
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // One font instance shared by every drawing and measuring call through
            // CreateDefaultFont.
            mobjDefaultFont = new Font("Tahoma", 8);
        }

        #endregion

        #region - Properties - 

        /// <summary>
        /// Assigning the current value does nothing, so no repaint is triggered.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public PopDownStates State
        {
            get { return mobjState; }
            set 
            {
                if (mobjState != value)
                {
                    ChangeState(value);
                }
            }
        }

        #endregion

        #region - Update values and prepare data -

        /// <summary>
        /// Method to update control state and do operations to define the next state.
        /// </summary>
        /// <param name="newState">New state to change current one.</param>
        void ChangeState(PopDownStates newState)
        {
            // Repaints the whole control, because each state draws something entirely different in
            // OnPaint.
            mobjState = newState;
            Invalidate(false);
        }

        /// <summary>
        /// Procedure to update contro with new Vertical Scrolls metrics.
        /// </summary>
        private void ProcessVScroll()
        {
            if (HasResult())
            {
                // For example 12 results with 6 visible rows give a maximum of 6, and the bar is
                // hidden when every result fits.
                int maxScroll = CalculateScrollMaximum(mobjResult.ResultItems.Length);
                vScroll.Maximum = maxScroll;
                // With LargeChange 1 the user can drag the bar to Maximum itself, so the last
                // results can reach the bottom row.
                vScroll.LargeChange = 1;
                vScroll.Visible = maxScroll > 0;
            }
            else
            {
                vScroll.Maximum = 0;
                vScroll.Visible = false;
            }
        }

        /// <summary>
        /// Method that calculates Vertical Scroll Bar maximum based on result data.
        /// </summary>
        /// <param name="itemsCount">Number of items in result</param>
        /// <returns></returns>
        private int CalculateScrollMaximum(int itemsCount)
        {
            // Visible rows come from the current client height, so this must be recomputed
            // whenever the control resizes.
            int visibleItemsCount = GetLineRectangles().Length;
            int maximum = itemsCount - visibleItemsCount;
            if (maximum < 0) { maximum = 0; }
            return maximum;
        }

        /// <summary>
        /// The setters below repaint only when the value really changes, so repeated mouse moves
        /// over the same row cause no redraws.
        /// </summary>
        private void ChangeOffsetIndex(int newOffsetIndex)
        {
            if (mintOffsetIndex != newOffsetIndex)
            {
                mintOffsetIndex = newOffsetIndex;
                this.Invalidate();
            }
        }

        private void ChangeLineIndexOverMouse(int newLineIndexOverMouse)
        {
            if (mintLineIndexOverMouse != newLineIndexOverMouse)
            {
                mintLineIndexOverMouse = newLineIndexOverMouse;
                this.Invalidate();
            }
        }

        private void ChangeLineIndexPreSelected(int newLineIndexPreSelected)
        {
            if (mintLineIndexPreSelected != newLineIndexPreSelected)
            {
                mintLineIndexPreSelected = newLineIndexPreSelected;
                this.Invalidate();
            }
        }

        #endregion

        #region - Public Methods - 

        /// <summary>
        /// Assigning a result switches to ShowResults and clears hover, pre-selection, resize and
        /// scroll position; column widths are kept.
        /// </summary>
        public IntelliTextResult Result
        {
            set
            {
                mobjResult = value;
                State = PopDownStates.ShowResults;
                mintColToResizeIndex = NONE;
                mintLineIndexOverMouse = NONE;
                mintLineIndexPreSelected = NONE;
                mintOffsetIndex = 0;
                // Zeroing the bar before recomputing its maximum keeps it in step with the offset
                // just reset; ValueChanged then finds the offset already 0 and does nothing.
                vScroll.Value = 0;
                ProcessVScroll();
                this.Invalidate();
            }

            get { return mobjResult; }
        }

        #endregion

        #region - Drawing - 

        /// <summary>
        /// Method that creates a StringFormat object to be used when drawing.
        /// </summary>
        /// <returns>StringFormat to use when drawing.</returns>
        StringFormat CreateDefaultStringFormat()
        {
            // Near and Center with NoWrap and ellipsis keep each cell on one line, vertically
            // centred and cut with an ellipsis when too wide; the filter layer uses the same
            // format so its measurements match the drawn text.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.FormatFlags = StringFormatFlags.NoWrap;
            return format;
        }

        /// <summary>
        /// Returns the shared instance, not a new font, so callers must not dispose it.
        /// </summary>
        Font CreateDefaultFont()
        {
            return mobjDefaultFont;
        }

        /// <summary>
        /// Procedure to draw a single column
        /// </summary>
        void DrawColumn(Graphics g, Rectangle rect, string columnText)
        {
            //getting string format to draw
            StringFormat format =CreateDefaultStringFormat();

            //inflate rectangle to have a padding
            Rectangle inflatedRect = rect;
            // Shrinks the header cell by 2 pixels on each side so the text does not touch the
            // separator line drawn at the right edge.
            inflatedRect.Inflate(-2, -2);
            Font font = CreateDefaultFont();

            //drawing the text
            g.DrawString(columnText, font, new SolidBrush(Color.Black), inflatedRect, format);

            //drawing the vertical lines to separate columns
            g.DrawLine(new Pen(Color.FromArgb(255, 187, 187, 187), 1), rect.Right, rect.Top + 4, rect.Right, rect.Bottom - 4);
        }

        /// <summary>
        /// Paints a blue box behind each regex match by measuring the match's character range with
        /// the same font, rectangle and format used later by DrawCellTextLayer, so the boxes sit
        /// under the matching characters.
        /// </summary>
        void DrawCellFilterLayer(Graphics g, Rectangle rect, string text, MatchCollection matches)
        {
            //getting string format to draw
            StringFormat format = CreateDefaultStringFormat();

            RectangleF RectFToDraw = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
            Font font = CreateDefaultFont();
            CharacterRange[] ranges;
            Region[] regions;
            RectangleF bound;

            foreach (Match match in matches)
            {
                // Each match is measured on its own with one character range, so
                // MeasureCharacterRanges returns a single region.
                ranges = new CharacterRange[] { new CharacterRange(match.Index, match.Length)};
                format.SetMeasurableCharacterRanges(ranges);
                regions = g.MeasureCharacterRanges(text, font, RectFToDraw, format);
                foreach (Region region in regions) //only once
                {
                    bound = region.GetBounds(g);
                    g.FillRectangle(new SolidBrush(Color.LightSteelBlue), new Rectangle((int)bound.Left, (int)bound.Top, (int)bound.Width, (int)bound.Height));
                    g.DrawRectangle(new Pen(Color.SteelBlue), new Rectangle((int)bound.Left, (int)bound.Top, (int)bound.Width, (int)bound.Height));
                }
            }   

        }

        /// <summary>
        /// Drawn after the filter layer, so the text lands on top of the highlight boxes.
        /// </summary>
        void DrawCellTextLayer(Graphics g, Rectangle rect, string text)
        {
            //getting string format to draw
            StringFormat format = CreateDefaultStringFormat();

            Font font = CreateDefaultFont();
            //drawing cell text
            g.DrawString(text, font, new SolidBrush(Color.Black), rect, format);
        }

        #endregion

        #region - Information about ui elements  -

        /// <summary>
        /// Covers the column except its right 4 pixels, which belong to the resize grip tested by
        /// IsLocationToOverResizeColumn; at exactly Right minus 4 both tests pass, and the mouse
        /// handlers check the grip first.
        /// </summary>
        bool IsLocationOverColumn(Point location, Rectangle columnRect)
        {
            if (((location.X >= columnRect.X) && (location.X <= (columnRect.Right - 4))) &&
                ((location.Y >= columnRect.Y) && (location.Y <= columnRect.Bottom)))
                return true;
            else
                return false;
        }

        bool IsLocationToOverResizeColumn(Point location, Rectangle columnRect)
        {
            if (((location.X >= (columnRect.X + columnRect.Width - 4)) && (location.X <= columnRect.Right)) &&
                ((location.Y >= columnRect.Y) && (location.Y <= columnRect.Bottom)))
                return true;
            else
                return false;
        }

        bool IsLocationOverLine(Point location, Rectangle lineRect)
        {
            if (((location.X >= lineRect.X) && (location.X <= lineRect.Right)) &&
                ((location.Y >= lineRect.Top) && (location.Y <= lineRect.Bottom)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// False for a null result and for one with no items; every geometry and drawing method
        /// returns early or empty on false.
        /// </summary>
        bool HasResult()
        {
            if ((mobjResult != null) && (mobjResult.ResultItems.Length > 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds cell rectangles indexed [column, visible row]. Cells start at x 2 and below the
        /// header at y 22, and each is its column width minus 4 pixels wide, so columns line up
        /// with the header. It reads mobjColumnWidthList, which GetColumnRectangles fills, so the
        /// header must be laid out first.
        /// </summary>
        Rectangle[,] GetGridRectangles()
        {
            if (HasResult())
            {
                int columnsCount = mobjResult.ColumnNames.Length;
                int maxGridRows = 0;
                List<Rectangle>[] rows = new List<Rectangle>[columnsCount];
                Rectangle myRectangle = this.ClientRectangle;
                int x = RECTANGLE_MARGIN;
                int y = 0;
                for (int i = 0; i < columnsCount; i++)
                {
                    y = ITEM_HEIGHT + RECTANGLE_MARGIN; //drawing rectangle below 'header' with ITEM_HEIGHT height.
                    rows[i] = new List<Rectangle>();
                    for (int j = 0; j < mobjResult.ResultItems.Length; j++)
                    {
                        Rectangle rect =new Rectangle();
                        rect.X = x;
                        rect.Y = y;
                        rect.Width = mobjColumnWidthList[i] - (2 * RECTANGLE_MARGIN);
                        rect.Height = ITEM_HEIGHT;

                        // Rows stop before one would reach the bottom edge, so only fully visible
                        // rows get a rectangle.
                        if (rect.Bottom >= myRectangle.Bottom) //if rectangle is bigger than control
                            break;

                        rows[i].Add(rect);
                        y += ITEM_HEIGHT;
                    }
                    x += mobjColumnWidthList[i];
                    // Every column holds the same number of rows, so the last column's count gives
                    // the grid height.
                    maxGridRows = rows[i].Count;
                }
                Rectangle[,] result = new Rectangle[columnsCount, maxGridRows];
                for (int i = 0; i < columnsCount; i++)
                {
                    for (int j = 0; j < maxGridRows; j++)
                    {
                        result[i, j] = rows[i][j];
                    }
                }
                return result;
            }
            else //there is no result
            {
                return null;
            }
        }

        /// <summary>
        /// Lays out header cells side by side from x 0 and, as a side effect, gives each new column
        /// the default width; for widths [100, 80] the rectangles start at x 0 and 100.
        /// </summary>
        Rectangle[] GetColumnRectangles()
        {
            List<Rectangle> columnRectangles = new List<Rectangle>();
            if (HasResult())
            {
                //updating columnWidthList to have the all columns
                int x = 0;
                for (int i = 0; i < mobjResult.ColumnNames.Length; i++)
                {
                    if (mobjColumnWidthList.Count <= i)
                    {
                        mobjColumnWidthList.Add(DEFAULT_COLUMN_WIDTH);
                    }
                    int columnWidth = mobjColumnWidthList[i];
                    Rectangle colRect = new Rectangle(x, 0, columnWidth, ITEM_HEIGHT);
                    columnRectangles.Add(colRect);
                    x += columnWidth;
                }
            }
            return columnRectangles.ToArray();
        }

        /// <summary>
        /// Full-width row rectangles matching the grid rows; with a client height of 150, rows
        /// start at y 22 with bottoms 42 through 142, so 6 rows fit (fewer if there are fewer
        /// results).
        /// </summary>
        Rectangle[] GetLineRectangles()
        {
            List<Rectangle> result = new List<Rectangle>();
            if (HasResult())
            {
                Rectangle myRectangle = this.ClientRectangle;
                int y = ITEM_HEIGHT + RECTANGLE_MARGIN; //drawing rectangle below 'header' with ITEM_HEIGHT height.
                for (int i = 0; i < mobjResult.ResultItems.Length; i++)
                {
                    Rectangle rect =new Rectangle();
                    rect.X = RECTANGLE_MARGIN;
                    rect.Y = y;
                    rect.Width = myRectangle.Width - (2 * RECTANGLE_MARGIN);
                    rect.Height = ITEM_HEIGHT;

                    if (rect.Bottom >= myRectangle.Bottom) //if rectangle is bigger than control
                        break;

                    result.Add(rect);
                    y += ITEM_HEIGHT;
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Fills a light header strip, then draws each column name in its rectangle; the i-th table
        /// column is paired with the i-th rectangle built from ColumnNames, so both must have the
        /// same count.
        /// </summary>
        void DrawHeaderColumns(Graphics g)
        {
            if (HasResult())
            {
                //Draw background.
                Rectangle HeaderRect = this.ClientRectangle;
                HeaderRect.Inflate(-2, -2);
                HeaderRect.Height = ITEM_HEIGHT;
                g.FillRectangle(new SolidBrush(Color.FromArgb(255, 246, 246, 246)), HeaderRect);

                int i = 0;
                Rectangle[] rectangles = GetColumnRectangles();
                foreach (DataColumn column in mobjResult.ResultItems[0].Row.Table.Columns)
                {
                    DrawColumn(g, rectangles[i], column.ColumnName);
                    i++;
                }

            }
        }

        #endregion

        #region - Selection Paint - 

        void DrawHoverSelection(Graphics g, Rectangle rect)
        {
            g.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.HotTrack)), rect);
            ControlPaint.DrawBorder(g, rect, Color.White, ButtonBorderStyle.Dotted);
        }

        void DrawPreSelection(Graphics g, Rectangle rect)
        {
            g.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Highlight)), rect);
            ControlPaint.DrawBorder(g, rect, Color.White, ButtonBorderStyle.Dotted);
        }

        int LineIndex2RectangleIndex(int lineIndex)
        {
            int res = lineIndex - mintOffsetIndex;
            int rectCount = GetLineRectangles().Length;
            if (res < 0) return NONE;
            if (res >= rectCount) return NONE;
            return res;
        }

        /// <summary>
        /// The hover highlight is drawn after the pre-selection, so it wins when both mark the same
        /// row.
        /// </summary>
        void DrawSelectionLayer(Graphics g)
        {
            if ((mintLineIndexOverMouse != NONE) || (mintLineIndexPreSelected != NONE))
            {
                Rectangle[] rectangles = GetLineRectangles();

                //Calculates line rectangle index based on line index and contrl scroll.
                int intPreSelectedRectIndex = LineIndex2RectangleIndex(mintLineIndexPreSelected);
                int intHoverSelectedRectIndex = LineIndex2RectangleIndex(mintLineIndexOverMouse);

                if (intPreSelectedRectIndex != NONE)
                    DrawPreSelection(g, rectangles[intPreSelectedRectIndex]);

                if (intHoverSelectedRectIndex != NONE)
                    DrawHoverSelection(g, rectangles[intHoverSelectedRectIndex]);
            }
        }

        #endregion

        /// <summary>
        /// Row j of the grid shows result mintOffsetIndex + j; this stays inside ResultItems while
        /// the offset does not exceed the scroll maximum, item count minus visible rows.
        /// </summary>
        void DrawItemsList(Graphics g)
        {
            Rectangle[,] rectangles = GetGridRectangles();
            if (rectangles == null)
                return;
            for (int i = 0; i < rectangles.GetLength(0); i++)
            {
                for (int j = 0; j < rectangles.GetLength(1); j++)
                {
                    int itemIndex = mintOffsetIndex + j;
                    Rectangle rect = rectangles[i, j];
                    string colName = mobjResult.ResultItems[itemIndex].Row.Table.Columns[i].ColumnName;
                    string itemText = mobjResult.ResultItems[itemIndex].Row[i].ToString();
                    // Only columns the result reports as searched get match boxes, and their
                    // matches are looked up by column name.
                    if (mobjResult.HasSearchColumn(colName))
                    {
                        DrawCellFilterLayer(g, rect, itemText, mobjResult.ResultItems[itemIndex].MatchesByMembers[colName]);
                    }
                    DrawCellTextLayer(g, rect, itemText);
                }
            }
        }

        #region - Event handlers - 

        /// <summary>
        /// Each waiting or error state draws one status text at (2, 2). ShowResults draws the
        /// header first so column widths exist, then the selection, then the cells on top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Font f = CreateDefaultFont();
            switch (mobjState)
            {
                case PopDownStates.WaitForTyping:
                    e.Graphics.DrawString("Aguardando Digitação...", f, new SolidBrush(Color.Black), 2, 2);
                    break;

                case PopDownStates.WaitForSearch:
                    e.Graphics.DrawString("Procurando Resultados...", f, new SolidBrush(Color.Black), 2, 2);
                    break;

                case PopDownStates.ShowResults:
                    DrawHeaderColumns(e.Graphics);
                    DrawSelectionLayer(e.Graphics);
                    DrawItemsList(e.Graphics);
                    break;

                case PopDownStates.Error:
                    e.Graphics.DrawString("(Erro)", f, new SolidBrush(Color.Black), 2, 2);
                    break;
            }
        }

        /// <summary>
        /// Only header-height locations can hit a column; returns the first column whose body,
        /// excluding the grip, holds the point.
        /// </summary>
        int GetColumnOverMouse(Point mouseLocation)
        {
            int result = NONE;
            if (mouseLocation.Y <= ITEM_HEIGHT) //It means this is header location
            {
                Rectangle[] rectangles = GetColumnRectangles();
                int i = 0;
                foreach (Rectangle rect in rectangles)
                {
                    if (IsLocationOverColumn(mouseLocation, rect))
                    {
                        result = i;
                        break;
                    }
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Same header test, but it looks for the 4-pixel resize grip at a column's right edge.
        /// </summary>
        int GetColumnToResizeOverLocation(Point location)
        {
            int result = NONE;
            if (location.Y <= ITEM_HEIGHT) //It means this is header location
            {
                Rectangle[] rectangles = GetColumnRectangles();
                int i = 0;
                foreach (Rectangle rect in rectangles)
                {
                    if (IsLocationToOverResizeColumn(location, rect))
                    {
                        result = i;
                        break;
                    }
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an absolute result index by adding the scroll offset to the row position, or
        /// NONE for the header or empty space.
        /// </summary>
        int GetLineOverLocation(Point location)
        {
            int result = NONE;
            if (location.Y > ITEM_HEIGHT) // anything below header
            {
                Rectangle[] rectangles = GetLineRectangles();
                int i = 0;
                foreach (Rectangle rect in rectangles)
                {
                    if (IsLocationOverLine(location, rect))
                    {
                        result = i + mintOffsetIndex;
                        break;
                    }
                    i++;
                }
            }
            return result;
        }

        /// <summary>
        /// Turns the mouse x into a width for the dragged column by subtracting the widths of the
        /// columns before it; with widths [100, 80], x 250 on column 2 gives 70, and x 190 gives
        /// 10, which is raised to 15.
        /// </summary>
        int ConvertMouseXToColumnWidth(int mouseX, int colIndex)
        {
            int res = mouseX;
            for (int i = 0; i < colIndex; i++)
            {
                res = res - mobjColumnWidthList[i];
            }
            if (res < MIN_COL_WIDTH)
            {
                res = MIN_COL_WIDTH;
            }
            return res;
        }

        /// <summary>
        /// A left press on a grip starts a resize; otherwise it pre-selects the row under the
        /// mouse, or clears the pre-selection (NONE) when no row is there.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mblnMousePressed = true;
            switch (mobjMouseDynState)
            {
                case MouseDynamicStates.None:
                    if (e.Button == MouseButtons.Left)
                    {
                        int targetIndex = GetColumnToResizeOverLocation(e.Location);
                        if (targetIndex != NONE)
                        {
                            mobjMouseDynState = MouseDynamicStates.ResizeColumn;
                            mintColToResizeIndex = targetIndex;
                        }
                        else
                        {
                            ChangeLineIndexPreSelected(GetLineOverLocation(e.Location));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// In None mode the cursor shows a split over a grip, otherwise hover follows the mouse and
        /// a held button drags the pre-selection; in ResizeColumn mode every move sets the dragged
        /// column's width and repaints.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            switch (mobjMouseDynState)
            {
                case MouseDynamicStates.None:
                    if (GetColumnToResizeOverLocation(e.Location) != NONE)
                    {
                        Cursor = Cursors.VSplit; //Resizing columns will be the next operation.
                    }
                    else
                    {
                        ChangeLineIndexOverMouse(GetLineOverLocation(e.Location));
                        if (mblnMousePressed)
                        {
                            ChangeLineIndexPreSelected(GetLineOverLocation(e.Location));
                        }
                        Cursor = Cursors.Default;
                    }
                    break;
                case MouseDynamicStates.ResizeColumn:
                    {
                        int newColWidth = ConvertMouseXToColumnWidth(e.X, mintColToResizeIndex);
                        mobjColumnWidthList[mintColToResizeIndex] = newColWidth;
                        this.Invalidate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Releasing the button always ends a column drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mblnMousePressed = false;
            switch (mobjMouseDynState)
            {
                case MouseDynamicStates.None:
                    break;
                case MouseDynamicStates.ResizeColumn:
                    mobjMouseDynState = MouseDynamicStates.None;
                    mintColToResizeIndex = NONE;
                    break;
            }
        }

        /// <summary>
        /// A double-click on a header column sizes it to its widest cell text plus 10 pixels;
        /// columnWidth starting at -1 leaves the width unchanged when there are no items.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int selColIndex = GetColumnOverMouse(e.Location);
            if (selColIndex != NONE)
            {
                // A Graphics from the window handle is used because measuring happens outside a
                // paint event.
                Graphics g = Graphics.FromHwnd(Handle);
                int columnWidth = -1;
                foreach (var result in mobjResult.ResultItems)
                {
                    string str = result.Row[selColIndex].ToString();
                    SizeF size = g.MeasureString(str, CreateDefaultFont());
                    if (size.Width > columnWidth)
                    {
                        columnWidth = (int)size.Width;
                    }
                }
                if (columnWidth > -1)
                {
                    mobjColumnWidthList[selColIndex] = columnWidth + 10;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Leaving the control cancels any column drag and the hover highlight; the pre-selection
        /// stays.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mobjMouseDynState = MouseDynamicStates.None;
            mintColToResizeIndex = NONE;
            mintLineIndexOverMouse = NONE;
            this.Invalidate();
        }

        /// <summary>
        /// The wheel delta is only written to the trace output; no scrolling happens here.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Trace.WriteLine("MOUSE WHEEL = " + e.Delta);
        }

        /// <summary>
        /// Every change of the bar, by the user or by ScrollUp and ScrollDown, flows through here
        /// into the row offset.
        /// </summary>
        private void vScroll_ValueChanged(object sender, EventArgs e)
        {
            ChangeOffsetIndex(vScroll.Value);
        }

        /// <summary>
        /// A new height changes how many rows fit, so the scroll maximum is recomputed and the
        /// offset resynced with the bar's value afterwards.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // vScroll is null until InitializeComponent runs, and a resize can be raised before
            // that.
            if (vScroll != null)
            {
                ProcessVScroll();
                ChangeOffsetIndex(vScroll.Value);
            }
        }

        #endregion

        #region - Selection Actions -

        /// <summary>
        /// Moves one row up by changing the bar's value, clamped at 0; ValueChanged then updates
        /// the offset.
        /// </summary>
        public void ScrollUp()
        {
            int index = vScroll.Value;
            index = index - 1;
            if (index < 0)
            {
                vScroll.Value = 0;
            }
            else
            {
                vScroll.Value = index;
            }
        }

        /// <summary>
        /// Moves one row down by changing the bar's value, clamped at its Maximum.
        /// </summary>
        public void ScrollDown()
        {
            int index = vScroll.Value;
            index = index + 1;
            if (index > vScroll.Maximum)
            {
                vScroll.Value = vScroll.Maximum;
            }
            else
            {
                vScroll.Value = index;
            }
        }

        /// <summary>
        /// Moves the pre-selection up by step rows, clamped at 0, or starts at the first row with
        /// the view reset when there is no pre-selection or no result.
        /// </summary>
        public void MoveUp(int step)
        {
            
            if ((mintLineIndexPreSelected != NONE) && (HasResult()))
            {
                int newPreSelectedIndex = mintLineIndexPreSelected;
                newPreSelectedIndex -= step;
                if (newPreSelectedIndex < 0)
                {
                    newPreSelectedIndex = 0;
                }
                mintLineIndexPreSelected = newPreSelectedIndex;
            }
            else
            {
                mintLineIndexPreSelected = 0;
                mintOffsetIndex = 0;
                vScroll.Value = 0;
            }

            // Scrolls one row at a time until the pre-selected line is visible; the row-count
            // check stops the loop when no row is visible at all.
            while ((GetLineRectangles().Length > 0) && (LineIndex2RectangleIndex(mintLineIndexPreSelected) == NONE))
            {
                ScrollUp();
            }

            this.Invalidate();

            
        }

        /// <summary>
        /// Moves the pre-selection down by step rows, clamped at the last result, or starts at the
        /// first row when there is none yet.
        /// </summary>
        public void MoveDown(int step)
        {
            // if exist any prev. selection && there is a result
            if ((mintLineIndexPreSelected != NONE) && (HasResult()))
            {
                int newPreSelectedIndex = mintLineIndexPreSelected;
                newPreSelectedIndex += step;
                if (newPreSelectedIndex >= mobjResult.ResultItems.Length)
                {
                    newPreSelectedIndex = mobjResult.ResultItems.Length - 1;
                }
                mintLineIndexPreSelected = newPreSelectedIndex;
            }
            else //Default selection
            {
                mintLineIndexPreSelected = 0;
                mintOffsetIndex = 0;
                vScroll.Value = 0;
            }

            //Here, mintLineIndexPreSelected is grater than or equals to offset.
            while ((GetLineRectangles().Length > 0) && (LineIndex2RectangleIndex(mintLineIndexPreSelected) == NONE))
            {
                ScrollDown();
            }

            this.Invalidate();
        }

        public void SelectionUp()
        {
            MoveUp(1);
        }

        public void SelectionDown()
        {
            MoveDown(1);
        }

        /// <summary>
        /// The page steps equal the current number of visible rows.
        /// </summary>
        public void PageUp()
        {
            MoveUp(GetLineRectangles().Length);
        }

        public void PageDown()
        {
            MoveDown(GetLineRectangles().Length);
        }

        #endregion

    }
}
