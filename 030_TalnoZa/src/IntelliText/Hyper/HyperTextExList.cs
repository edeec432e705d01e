using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text.RegularExpressions;
using System.Diagnostics;
using TalnoZa.IntelliText;

namespace TalnoZa.IntelliText.Hyper
{
    /// <summary>
    /// Owner-drawn grid of an IntelliTextResult: a header row, then as many item lines as fit,
    /// starting at mintOffsetIndex. The line index fields hold item indices, or NONE (-1) when
    /// unset.
    /// </summary>
    public class HyperTextExList : UserControl
    {
        private const int NONE = -1;
        private const int MIN_COL_WIDTH = 15;

        int ITEM_HEIGHT = 20;
        int RECTANGLE_MARGIN = 2;

        int DEFAULT_COLUMN_WIDTH = 100;

        MouseDynamicStates mobjMouseDynState;

        int mintColToResizeIndex = NONE;
        int mintLineIndexOverMouse = NONE;
        int mintLineIndexPreSelected = NONE;
        int mintLineIndexSelected = NONE;
        int mintOffsetIndex = 0;

        bool mblnMousePressed = false;

        List<int> mobjColumnWidthList = new List<int>();

        private IntelliTextResult mobjResult = null;
        
        private PopDownStates mobjState = PopDownStates.None;

        // Public Methods and properties

        public HyperTextExList()
        {
            InitializeComponent();

            // All painting happens in OnPaint, double buffered. ResizeRedraw repaints on resize
            // because the number of visible lines follows the height.
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            mobjDefaultFont = new System.Drawing.Font("Tahoma", 8.0F);
        }

        [System.ComponentModel.Browsable(true)]
        public PopDownStates State
        {
            get
            {
                return mobjState;
            }
            set
            {
                if (mobjState != value)
                {
                    ChangeState(value);
                }
            }
        }

        /// <summary>
        /// Changes the current State variable and calls the Paint
        /// </summary>
        /// <param name="newState"></param>
        private void ChangeState(PopDownStates newState)
        {
            mobjState = newState;
            // Invalidate(false) repaints this control only, not the scroll bar child.
            Invalidate(false);
        }

        /// <summary>
        /// Resize and show/hide the vertical scroll depending on the
        /// number of records on the Result.
        /// </summary>
        private void ProcessVScroll()
        {
            if (HasResult())
            {
                // Maximum is the highest item index that can be at the top of the view. Example:
                // 25 items and 9 visible lines give 16, so the last page shows items 16 to 24.
                int max = CalculateScrollMaximum(mobjResult.ResultItems.Length);

                vScroll.Maximum = max;
                vScroll.LargeChange = 1;
                vScroll.Visible = (max > 0);
            }
            else
            {
                vScroll.Maximum = 0;
                vScroll.Visible = false;
            }
        }

        /// <summary>
        /// Calculates the VScroll.Maximum according to the given number
        /// </summary>
        /// <param name="itemsCount"></param>
        /// <returns></returns>
        private int CalculateScrollMaximum(int itemsCount)
        {
            // Page size is the visible line count. Example: at a client height of 217, lines start
            // at y 22 and are kept only while their bottom stays above 217, which gives 9 lines
            // (the last one ends at 202).
            int PAGE_SIZE = GetLineRectangles().Length;

            int maximum = itemsCount - PAGE_SIZE;
            if (maximum < 0) maximum = 0;

            return maximum;
        }

        /// <summary>
        /// Changes OffsetIndex and calls the Paint
        /// </summary>
        /// <param name="newOffsetIndex"></param>
        private void ChangeOffsetIndex(int newOffsetIndex)
        {
            if (mintOffsetIndex != newOffsetIndex)
            {
                mintOffsetIndex = newOffsetIndex;

                Invalidate();
            }
        }

        /// <summary>
        /// Changes the LineIndexOverMouse and calls the Paint
        /// </summary>
        /// <param name="newLineIndexOverMouse"></param>
        private void ChangeLineIndexOverMouse(int newLineIndexOverMouse)
        {
            if (mintLineIndexOverMouse != newLineIndexOverMouse)
            {
                mintLineIndexOverMouse = newLineIndexOverMouse;

                Invalidate();
            }
        }

        /// <summary>
        /// Changes the LineIndexPreSelected and calls the Paint
        /// </summary>
        /// <param name="newLineIndexPreSelected"></param>
        private void ChangeLineIndexPreSelected(int newLineIndexPreSelected)
        {
            if (mintLineIndexPreSelected != newLineIndexPreSelected)
            {
                mintLineIndexPreSelected = newLineIndexPreSelected;

                Invalidate();
            }
        }

        /// <summary>
        /// Sets the Result property and resets all usefull index.
        /// It also calls the appropriate Paint and updates the ToolTip.
        /// </summary>
        public IntelliTextResult Result
        {
            get
            {
                return mobjResult;
            }
            set
            {
                mobjResult = value;

                // Assigning a Result always switches to showing results; the equality check in
                // State skips the repaint when it already does.
                State = PopDownStates.ShowResults;

                mintColToResizeIndex = NONE;
                mintLineIndexOverMouse = NONE;
                mintLineIndexPreSelected = NONE;
                mintOffsetIndex = 0;
                // Value goes back to 0 before Maximum is recomputed, so it is always inside the
                // new range, since Maximum is never below 0. This also raises ValueChanged, which
                // only repeats the offset of 0 set above.
                vScroll.Value = 0;
                
                ProcessVScroll();

                Invalidate();
            }
        }



        /// <summary>
        /// Creates a default StringFormat
        /// </summary>
        /// <returns></returns>
        private StringFormat CreateDefaultStringFormat()
        {
            // A new format on each call, because DrawCellFilterLayer sets measurable ranges on its
            // own copy. NoWrap with an ellipsis keeps each cell to one line within ITEM_HEIGHT.
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Trimming = StringTrimming.EllipsisCharacter;
            strFormat.FormatFlags = StringFormatFlags.NoWrap;

            return strFormat;
        }

        /// <summary>
        /// Creates a default font to be used on all internal item list paints.
        /// </summary>
        /// <returns></returns>
        private Font CreateDefaultFont()
        {
            // Returns the single font created in the constructor rather than a new one; callers
            // must not dispose it.
            return mobjDefaultFont;
        }

        /// <summary>
        /// Draws the given ColumnText.
        /// This kind of column paint is used by the header columns.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="columnText"></param>
        private void DrawColumn(Graphics g, Rectangle rect, string columnText)
        {
            StringFormat strFormat = CreateDefaultStringFormat();
            RectangleF rectDraw = rect;
            rectDraw.Inflate(-2, -2);

            Font sourceFont = CreateDefaultFont();

            g.DrawString(columnText, sourceFont, new SolidBrush(Color.Black), rectDraw, strFormat);

            g.DrawLine(new Pen(Color.FromArgb(255, 187, 187, 187), 1.0f),
                rect.Right, rect.Top + 4, rect.Right, rect.Bottom - 4);
        }

        /// <summary>
        /// Draws the cell's filter layer.
        /// This method needs the original text plus the array of Matches
        /// to calculate the correct position to draw the filter squares.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="text"></param>
        /// <param name="matches"></param>
        private void DrawCellFilterLayer(Graphics g, Rectangle rect, string text, MatchCollection matches)
        {
            StringFormat strFormat = CreateDefaultStringFormat();
            // Not inflated, unlike the header text, so it matches the rectangle that
            // DrawCellTextLayer draws into.
            RectangleF rectDraw = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
            Font sourceFont = CreateDefaultFont();

            foreach (Match m in matches)
            {
                // One range per measurement: the match's Index and Length mark the characters
                // whose drawn bounds get filled. The format, font and rectangle are the same as in
                // DrawCellTextLayer, so the boxes sit under the glyphs that the text layer draws
                // afterwards.
                CharacterRange[] chRanges = { new CharacterRange(m.Index, m.Length) };
                strFormat.SetMeasurableCharacterRanges(chRanges);

                Region[] stringRegions = g.MeasureCharacterRanges(text, sourceFont, rectDraw, strFormat);
                foreach (Region r in stringRegions)
                {
                    RectangleF rectRegion = r.GetBounds(g);
                    g.FillRectangle(new SolidBrush(Color.LightSteelBlue),
                        new Rectangle((int)rectRegion.Left, (int)rectRegion.Top,
                            (int)rectRegion.Width, (int)rectRegion.Height));

                    g.DrawRectangle(new Pen(Color.SteelBlue),
                        new Rectangle((int)rectRegion.Left, (int)rectRegion.Top,
                            (int)rectRegion.Width, (int)rectRegion.Height));
                }
            }
        }

        /// <summary>
        /// Draws the cell's text layer.
        /// This method goes after the Filter layer.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="text"></param>
        private void DrawCellTextLayer(Graphics g, Rectangle rect, string text)
        {
            StringFormat strFormat = CreateDefaultStringFormat();
            Font sourceFont = CreateDefaultFont();

            g.DrawString(text, sourceFont, new SolidBrush(Color.Black), rect, strFormat);
        }

        /// <summary>
        /// Checks if the given mouse location is over the given columnRectangle
        /// </summary>
        /// <param name="location"></param>
        /// <param name="columnRect"></param>
        /// <returns></returns>
        private bool IsLocationOverColumn(Point location, Rectangle columnRect)
        {
            if (location.X >= columnRect.X &&
                location.X <= columnRect.Right - 4 &&
                location.Y >= columnRect.Y &&
                location.Y <= columnRect.Bottom)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks if the mouse location is over the given columnRectangle's
        /// right margin, or the column resizing area.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="columnRect"></param>
        /// <returns></returns>
        private bool IsLocationToOverResizeColumn(Point location, Rectangle columnRect)
        {
            // The last 4 px of a column, up to its right edge, is the resize grip. The pixel at
            // Right - 4 also counts as over the column, so callers test for resize first.
            if (location.X >= columnRect.X + columnRect.Width - 4 &&
                location.X <= columnRect.Right &&
                location.Y >= columnRect.Y &&
                location.Y <= columnRect.Bottom)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks if the mouse location is over the given lineRectangle
        /// </summary>
        /// <param name="location"></param>
        /// <param name="lineRect"></param>
        /// <returns></returns>
        private bool IsLocationOverLine(Point location, Rectangle lineRect)
        {
            if (location.X >= lineRect.X &&
                location.X <= lineRect.Right &&
                location.Y >= lineRect.Top &&
                location.Y <= lineRect.Bottom)
            {
                return true;
            }       
            else 
                return false;
        }

        /// <summary>
        /// Checks if there is a Result defined and also if there is any
        /// items on it.
        /// </summary>
        /// <returns></returns>
        private bool HasResult()
        {
            // A null Result and an empty ResultItems are treated the same: no header, no lines,
            // and the scroll bar hidden.
            if (mobjResult != null && mobjResult.ResultItems.Length > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Creates a Grid (as a Rectangles Matrix). One element for column
        /// and row respectively.
        /// The grid will be calculated depending on the available data in the
        /// Result property plus the column widths according to the mobjColumnWitdhList.
        /// </summary>
        /// <returns></returns>
        private Rectangle[,] GetGridRectangles()
        {
            if (HasResult())
            {
                int colsCount = mobjResult.ColumnNames.Length;

                int linesCount = 0;
                List<Rectangle>[] resultRectList = new List<Rectangle>[colsCount];

                Rectangle clientRect = this.ClientRectangle;

                int x = RECTANGLE_MARGIN;

                for (int colIndex = 0; colIndex < colsCount; colIndex++)
                {
                    // Same row layout as GetLineRectangles, so every column gets the same row
                    // count, and linesCount taken from the last column holds for all of them.
                    int y = (ITEM_HEIGHT + RECTANGLE_MARGIN);
                    resultRectList[colIndex] = new List<Rectangle>();

                    for (int dataRecIndex = 0; dataRecIndex < mobjResult.ResultItems.Length; dataRecIndex++)
                    {
                        Rectangle rect = new Rectangle();
                        rect.X = x;
                        rect.Y = y;
                        // The cell is inset by the margin on both sides while x advances by the
                        // full column width, which leaves a 4 px gap between cells.
                        rect.Width = mobjColumnWidthList[colIndex] - 2 * RECTANGLE_MARGIN;
                        rect.Height = ITEM_HEIGHT;

                        if (rect.Bottom >= clientRect.Bottom)
                        {
                            break;
                        }

                        resultRectList[colIndex].Add(rect);
                        y += ITEM_HEIGHT;
                    }

                    x += mobjColumnWidthList[colIndex];

                    linesCount = resultRectList[colIndex].Count;
                }

                Rectangle[,] resultRect = new Rectangle[colsCount, linesCount];
                for (int colIndex = 0; colIndex < colsCount; colIndex++)
                {
                    for (int lineIndex = 0; lineIndex < linesCount; lineIndex++)
                    {
                        resultRect[colIndex, lineIndex] = resultRectList[colIndex][lineIndex];
                    }
                }

                return resultRect;
            }

            return null;
        }

        /// <summary>
        /// Creates a vector with the column's rectangle. One element for column.
        /// The columns' widths will be calculated according to the mobjColumnWidthList vector.
        /// </summary>
        /// <returns></returns>
        private Rectangle[] GetColumnRectangles()
        {
            List<Rectangle> resultRectList = new List<Rectangle>();

            if (HasResult())
            {
                int x = 0;
                for (int colIndex = 0; colIndex < mobjResult.ColumnNames.Length; colIndex++)
                {
                    // Widths are added lazily, a default of 100 px for each column not seen
                    // before. The list is never cleared, so widths set by dragging or double-click
                    // carry over to the next Result by column position.
                    if (mobjColumnWidthList.Count <= colIndex)
                    {
                        mobjColumnWidthList.Add(DEFAULT_COLUMN_WIDTH);
                    }

                    int colWidth = mobjColumnWidthList[colIndex];

                    // Header cells start at x 0 with no margin, so each divider sits at the sum of
                    // the widths up to it; ConvertMouseXToColumnWidth depends on this.
                    Rectangle colRect = new Rectangle(x, 0, colWidth, ITEM_HEIGHT);
                    resultRectList.Add(colRect);

                    x += colWidth;
                }
            }

            return resultRectList.ToArray();
        }

        /// <summary>
        /// Creates a vector with the visible lines rectangles as element.
        /// It calculates how much lines we can see in a given time, so it
        /// doesn't really work with all lines, but with the visible ones.
        /// </summary>
        /// <returns></returns>
        private Rectangle[] GetLineRectangles()
        {
            List<Rectangle> resultRectList = new List<Rectangle>();

            if (HasResult())
            {
                Rectangle clientRect = this.ClientRectangle;

                // Lines start below the header row plus the margin, at 22 px. A line that reaches
                // the client bottom is dropped, and there are never more lines than items.
                int y = (ITEM_HEIGHT + RECTANGLE_MARGIN);
                for (int dataRecIndex = 0; dataRecIndex < mobjResult.ResultItems.Length; dataRecIndex++)
                {
                    Rectangle rect = new Rectangle();
                    rect.X = RECTANGLE_MARGIN;
                    rect.Y = y;
                    rect.Width = clientRect.Width - 2 * RECTANGLE_MARGIN;
                    rect.Height = ITEM_HEIGHT;

                    if (rect.Bottom >= clientRect.Bottom)
                    {
                        break;
                    }

                    resultRectList.Add(rect);
                    y += ITEM_HEIGHT;
                }
            }
            return resultRectList.ToArray();
        }

        /// <summary>
        /// Draws the header columns using the Result's meta-data
        /// </summary>
        /// <param name="g"></param>
        private void DrawHeaderColumns(Graphics g)
        {
            if (HasResult())
            {
                Rectangle clientRect = this.ClientRectangle;
                clientRect.Inflate(-2, -2);
                clientRect.Height = ITEM_HEIGHT;

                g.FillRectangle(
                    new SolidBrush(Color.FromArgb(255, 246, 246, 246)),
                    clientRect);

                int columnIndex = 0;
                Rectangle[] columnRect = GetColumnRectangles();
                // Header captions come from the first item's DataTable, while the rectangles
                // follow mobjResult.ColumnNames. columnRect is indexed in step with the table
                // columns, so the table must have no more columns than ColumnNames.
                foreach (DataColumn col in mobjResult.ResultItems[0].Row.Table.Columns)
                {
                    DrawColumn(g, columnRect[columnIndex], col.ColumnName);
                    columnIndex++;
                }
            }
        }

        private void DrawHoverSelection(Graphics g, Rectangle rect)
        {
            g.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.HotTrack)), rect);
            ControlPaint.DrawBorder(g, rect, Color.White, ButtonBorderStyle.Dotted);
        }

        private void DrawPreSelection(Graphics g, Rectangle rect)
        {
            g.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Highlight)), rect);
            ControlPaint.DrawBorder(g, rect, Color.White, ButtonBorderStyle.Dotted);
        }

        /// <summary>
        /// Transform an absolute line index (using the DataRecord index) into
        /// a relative line index (using the Visible Rectangles count and VScroll.Value).
        /// This transformation is necessary every time the VScroll.Value is changed
        /// (mouse wheel, scroll bar or arrow keys).
        /// It returns -1 (NONE) if the lineIndex is not visible at the given time.
        /// </summary>
        /// <param name="lineIndex"></param>
        /// <returns></returns>
        private int LineIndex2RectangleIndex(int lineIndex)
        {
            // Maps an item index to a slot among the visible lines. Example: with offset 5 and 9
            // visible lines, item 7 is slot 2, and items 4 and 14 give NONE.
            int rectIndex = lineIndex - mintOffsetIndex;
            int visibleRectsCount = GetLineRectangles().Length;
            if (rectIndex < 0)
            {
                return NONE;
            }
            else if (rectIndex >= visibleRectsCount)
            {
                return NONE;
            }
            else
            {
                return rectIndex;
            }
        }

        /// <summary>
        /// Draws HoverSelection and PreSelection layers.
        /// The HoverSelection layer goes first, and only uses mintLineIndexOverMouse property.
        /// The PreSelection goes behind the HoverSelection and only uses mintLineIndexPreSelected property.
        /// </summary>
        /// <param name="g"></param>
        private void DrawSelectionLayer(Graphics g)
        {
            // Skips the line layout when neither highlight is set. The pre-selection is drawn
            // first so the hover paints over it when both are on the same line.
            if (mintLineIndexOverMouse != NONE || mintLineIndexPreSelected != NONE)
            {
                Rectangle[] lineRect = GetLineRectangles();

                int preSelectedRectIndex = LineIndex2RectangleIndex(mintLineIndexPreSelected);
                int overMouseRectIndex = LineIndex2RectangleIndex(mintLineIndexOverMouse);

                if (preSelectedRectIndex != NONE)
                {
                    DrawPreSelection(g, lineRect[preSelectedRectIndex]);
                }

                if (overMouseRectIndex != NONE)
                {
                    DrawHoverSelection(g, lineRect[overMouseRectIndex]);
                }
            }
        }

        /// <summary>
        /// Draws all the internal items list using the grid rectangles as the main base.
        /// It uses GetGridRectangles() and create a virtual grid of rectangles. This method
        /// calculates how many lines we can see taking in account the current size of
        /// Popdown window.
        /// </summary>
        /// <param name="g"></param>
        private void DrawItemsList(Graphics g)
        {
            Rectangle[,] resultRect = GetGridRectangles();

            if (resultRect == null)
            {
                return;
            }

            for (int colIndex = 0; colIndex < resultRect.GetLength(0); colIndex++)
            {
                for (int lineIndex = 0; lineIndex < resultRect.GetLength(1); lineIndex++)
                {
                    // absoluteIndex stays in range because mintOffsetIndex comes from the scroll
                    // value, whose Maximum is items minus visible lines. Example: offset 16 with 9
                    // lines reads items 16 to 24.
                    int absoluteIndex = mintOffsetIndex + lineIndex;
                    Rectangle cellRect = resultRect[colIndex, lineIndex];

                    string colName = mobjResult.ResultItems[absoluteIndex].Row.Table.Columns[colIndex].ColumnName;
                    string cellText = mobjResult.ResultItems[absoluteIndex].Row[colIndex].ToString();

                    // Only search columns get highlighted. MatchesByMembers is looked up by column
                    // name, and its match positions are used as character positions in cellText.
                    if (mobjResult.HasSearchColumn(colName))
                    {
                        DrawCellFilterLayer(g, cellRect, cellText, mobjResult.ResultItems[absoluteIndex].MatchesByMembers[colName]);
                    }

                    DrawCellTextLayer(g, cellRect, cellText);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Font sourceFont = CreateDefaultFont();

            switch (mobjState)
            {
                case PopDownStates.WaitForTyping:
                    e.Graphics.DrawString("Aguardando Digitação...", sourceFont, new SolidBrush(Color.Black), 2, 2);
                    break;
                case PopDownStates.WaitForSearch:
                    e.Graphics.DrawString("Procurando Resultados...", sourceFont, new SolidBrush(Color.Black), 2, 2);
                    break;
                case PopDownStates.ShowResults:
                    // Order matters here. The header pass goes through GetColumnRectangles, which
                    // fills mobjColumnWidthList with default widths for new columns.
                    // GetGridRectangles, used by DrawItemsList, reads that list by column index,
                    // so it must already be filled. Selection is painted before the items so the
                    // cell text stays on top of the highlight.
                    DrawHeaderColumns(e.Graphics);
                    DrawSelectionLayer(e.Graphics);
                    DrawItemsList(e.Graphics);
                    break;
                case PopDownStates.Error:
                    e.Graphics.DrawString("(Erro)", sourceFont, new SolidBrush(Color.Black), 2, 2);
                    break;
            }
        }

        #region Coordinate / Index methods
        private int GetColumnOverMouse(Point mouseLocation)
        {
            if (mouseLocation.Y <= ITEM_HEIGHT)
            {
                Rectangle[] colRectArray = GetColumnRectangles();

                int colIndex = 0;

                foreach (Rectangle rect in colRectArray)
                {
                    if (IsLocationOverColumn(mouseLocation, rect))
                    {
                        return colIndex;
                    }
                    colIndex++;
                }
            }

            return NONE;
        }

        private int GetColumnToResizeOverLocation(Point location)
        {
            if (location.Y <= ITEM_HEIGHT)
            {
                Rectangle[] colRectArray = GetColumnRectangles();

                int colIndex = 0;

                foreach (Rectangle rect in colRectArray)
                {
                    if (IsLocationToOverResizeColumn(location, rect))
                    {
                        return colIndex;
                    }
                    colIndex++;
                }
            }

            return NONE;
        }

        private int GetLineOverLocation(Point location)
        {
            // Only below the header band; the header is handled by the column lookups.
            if (location.Y > ITEM_HEIGHT)
            {
                Rectangle[] lineRectArray = GetLineRectangles();

                int lineIndex = 0;

                foreach (Rectangle rect in lineRectArray)
                {
                    if (IsLocationOverLine(location, rect))
                    {
                        // Adds the scroll offset so the result is an item index, not a visible
                        // slot.
                        return lineIndex + mintOffsetIndex;
                    }
                    lineIndex++;
                }
            }

            return NONE;
        }
        #endregion

        #region Events Methods

        // column resizing
        private int ConvertMouseXToColumnWidth(int mouseX, int colIndex)
        {
            // Width is the mouse X minus the widths of the columns to the left, but never less
            // than MIN_COL_WIDTH. Example: with widths 100 and 100, dragging the edge of the
            // column at index 2 to x 260 gives 60, and to x 205 gives 15.
            int columnWidth = mouseX;

            for (int index = 0; index < colIndex; index++)
            {
                columnWidth -= mobjColumnWidthList[index];
            }

            if (columnWidth < MIN_COL_WIDTH)
            {
                columnWidth = MIN_COL_WIDTH;
            }

            return columnWidth;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            mblnMousePressed = true;

            switch (mobjMouseDynState)
            {
                case MouseDynamicStates.None:
                    {
                        // left clicked
                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            // verify if over a column divider
                            int colIndex = GetColumnToResizeOverLocation(e.Location);
                            // Pressing on a divider enters resize mode, which lasts until the
                            // button is released or the mouse leaves. Any other left press
                            // pre-selects the line under the cursor, or clears the pre-selection
                            // with NONE when there is no line.
                            if (colIndex != NONE)
                            {
                                mobjMouseDynState = MouseDynamicStates.ResizeColumn;
                                mintColToResizeIndex = colIndex;
                            }
                            else
                            {
                                // left clicked
                                ChangeLineIndexPreSelected(GetLineOverLocation(e.Location));
                            }
                        }

                        break;
                    }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            switch (mobjMouseDynState)
            {
                case MouseDynamicStates.None:
                    {
                        // verify if over a column divider
                        int colIndex = GetColumnToResizeOverLocation(e.Location);
                        // Over a divider only the cursor changes; hover and pre-selection keep
                        // their values.
                        if (colIndex != NONE)
                        {
                            this.Cursor = Cursors.VSplit;
                            break;
                        }

                        ChangeLineIndexOverMouse(GetLineOverLocation(e.Location));

                        // While the button is held, dragging moves the pre-selection along with
                        // the cursor.
                        if (mblnMousePressed)
                        {
                            ChangeLineIndexPreSelected(GetLineOverLocation(e.Location));
                        }

                        this.Cursor = Cursors.Default;

                        break;
                    }
                case MouseDynamicStates.ResizeColumn:
                    {
                        int columnWidth = ConvertMouseXToColumnWidth(e.X, mintColToResizeIndex);
                        // mintColToResizeIndex is valid here because OnMouseDown sets it together
                        // with this state.
                        mobjColumnWidthList[mintColToResizeIndex] = columnWidth;
                        Invalidate();

                        break;
                    }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            mblnMousePressed = false;

            switch (mobjMouseDynState)
            {
                case MouseDynamicStates.None:
                    {
                        break;
                    }
                case MouseDynamicStates.ResizeColumn:
                    {
                        mobjMouseDynState = MouseDynamicStates.None;
                        mintColToResizeIndex = NONE;
                        break;
                    }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            int colIndex = GetColumnOverMouse(e.Location);

            if (colIndex != NONE)
            {
                Graphics g = Graphics.FromHwnd(this.Handle);
                int maxWidth = -1;

                // Auto-fits the column to its widest cell text plus 10 px; the header caption is
                // not measured. A column is only hit when a Result with items is shown.
                foreach (IntelliTextResultItem item in mobjResult.ResultItems)
                {
                    string text = item.Row[colIndex].ToString();

                    SizeF size = g.MeasureString(text, CreateDefaultFont());
                    if (size.Width > maxWidth)
                    {
                        maxWidth = (int)size.Width;
                    }
                }

                if (maxWidth > -1)
                {
                    mobjColumnWidthList[colIndex] = maxWidth + 10;
                }

                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control ends a resize drag and drops the hover highlight; the
            // pre-selection is kept.
            mobjMouseDynState = MouseDynamicStates.None;
            mintColToResizeIndex = NONE;
            mintLineIndexOverMouse = NONE;

            this.Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            Trace.WriteLine("MOUSE WHEEL = " + e.Delta);
        }

        private void vScroll_ValueChanged(object sender, EventArgs e)
        {
            ChangeOffsetIndex(vScroll.Value);
        }        

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (vScroll != null)
            {
                ProcessVScroll();
                ChangeOffsetIndex(vScroll.Value);
            }
        }
        
        /// <summary>
        /// Scrolls UP
        /// </summary>
        public void ScrollUp()
        {
            // Setting ScrollBar.Value outside Minimum to Maximum throws, so the value is clamped
            // first. ValueChanged then moves mintOffsetIndex.
            int newScrollValue = vScroll.Value;
            newScrollValue--;

            if (newScrollValue < 0)
            {
                vScroll.Value = 0;
                return;
            }

            vScroll.Value = newScrollValue;
        }

        /// <summary>
        /// Scrolls Down
        /// </summary>
        public void ScrollDown()
        {
            int newScrollValue = vScroll.Value;
            newScrollValue++;
            
            // Same clamp at the top end.
            if (newScrollValue > vScroll.Maximum)
            {
                vScroll.Value = vScroll.Maximum;
                return;
            }

            vScroll.Value = newScrollValue;
        }

        /// <summary>
        /// Moves the PreSelected Item UP and Scroll UP if it's the last visible line
        /// </summary>
        public void MoveUp(int step)
        {
            // With no pre-selection, the first key press selects item 0 and resets the offset
            // instead of moving by step.
            if (mintLineIndexPreSelected == NONE || !HasResult())
            {
                mintLineIndexPreSelected = 0;
                mintOffsetIndex = 0;
                vScroll.Value = 0;

                while (GetLineRectangles().Length > 0 && LineIndex2RectangleIndex(mintLineIndexPreSelected) == NONE)
                {
                    ScrollUp();
                }

                Invalidate();
                return;
            }

            int newValue = mintLineIndexPreSelected;
            newValue -= step;

            if (newValue < 0)
            {
                newValue = 0;
            }

            mintLineIndexPreSelected = newValue;

            // Each ScrollUp moves the offset by one line through ValueChanged, until the
            // pre-selected item falls inside the visible lines.
            while (GetLineRectangles().Length > 0 && LineIndex2RectangleIndex(mintLineIndexPreSelected) == NONE)
            {
                ScrollUp();
            }

            Invalidate();
        }

        /// <summary>
        /// Moves the PreSelected Item Down and Scroll Down if it's the last visible line
        /// </summary>
        public void MoveDown(int step)
        {
            if (mintLineIndexPreSelected == NONE || !HasResult())
            {
                mintLineIndexPreSelected = 0;
                mintOffsetIndex = 0;
                vScroll.Value = 0;

                while (GetLineRectangles().Length > 0 && LineIndex2RectangleIndex(mintLineIndexPreSelected) == NONE)
                {
                    ScrollDown();
                }

                Invalidate();
                return;
            }            
            
            int newValue = mintLineIndexPreSelected;
            newValue += step;

            // Clamped to the last item, just as MoveUp clamps to 0.
            if (newValue >= mobjResult.ResultItems.Length)
            {
                newValue = mobjResult.ResultItems.Length - 1;
            }

            mintLineIndexPreSelected = newValue;

            while (GetLineRectangles().Length > 0 && LineIndex2RectangleIndex(mintLineIndexPreSelected) == NONE)
            {
                ScrollDown();
            }

            Invalidate();
        }

        /// <summary>
        /// Moves the PreSelected Item UP and Scroll UP if it's the last visible line
        /// </summary>
        public void SelectionUp()
        {
            MoveUp(1);
        }

        /// <summary>
        /// Moves the PreSelected Item Down and Scroll Down if it's the last visible line
        /// </summary>
        public void SelectionDown()
        {
            MoveDown(1);
        }

        /// <summary>
        /// Moves X jumps UP depending on the number of visible lines (PAGE_SIZE)
        /// </summary>
        public void PageUp()
        {
            // A page is the number of lines that fit, e.g. 9 at a client height of 217, so paging
            // moves by one screenful.
            int PAGE_SIZE = GetLineRectangles().Length;
            MoveUp(PAGE_SIZE);
        }

        /// <summary>
        /// Moves X jumps DOWN depending on the number of visible lines (PAGE_SIZE)
        /// </summary>
        public void PageDown()
        {
            int PAGE_SIZE = GetLineRectangles().Length;
            MoveDown(PAGE_SIZE);
        }
        #endregion

        private enum MouseDynamicStates
        {
            None,
            ResizeColumn
        };

        #region Windows Forms stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.VScrollBar vScroll;
        private System.Drawing.Font mobjDefaultFont;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.vScroll = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // vScroll
            // 
            this.vScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScroll.Location = new System.Drawing.Point(133, 0);
            this.vScroll.Name = "vScroll";
            this.vScroll.Size = new System.Drawing.Size(17, 150);
            this.vScroll.TabIndex = 0;
            this.vScroll.ValueChanged += new System.EventHandler(this.vScroll_ValueChanged);
            // 
            // HyperTextExList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vScroll);
            this.Name = "HyperTextExList";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
