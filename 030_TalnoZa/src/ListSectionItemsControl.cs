/*
 * Draws a vertically scrolling list of items as stacked slots, each with an optional icon, a title
 * and a bold subtitle, with up and down arrow buttons along the top and bottom edges. Items live
 * in a collection that raises events before and after each change: the before-events keep the
 * selected index on the same item, and the after-events trigger a repaint. Scrolling is an offset
 * into the list. The mouse wheel, the arrow buttons and a repeat timer move it, and each paint
 * fills fixed-height slots from that offset. Painting also recomputes the hover item and which
 * arrow buttons are enabled, so mouse handling acts on the state left by the last paint. Arrow
 * keys move the selection and raise SelectedIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace TalnoZa
{
    public class ListSectionItemsControl : UserControl
    {
        /// <summary>
        /// Vertical distance from a slot's top edge to its icon.
        /// </summary>
        private const int IMAGE_Y_OFFSET = 10;
        /// <summary>
        /// Height of one text line. It is also added to the slot height to get the slot pitch.
        /// </summary>
        private const int TITLE_Y_SIZE = 20;
        private const int HORIZONTAL_SIZE = 100;
        /// <summary>
        /// Slot height. Slots repeat every VERTICAL_SIZE + TITLE_Y_SIZE = 65 pixels, which leaves a
        /// 20 pixel gap between slots.
        /// </summary>
        private const int VERTICAL_SIZE = 45;
        /// <summary>
        /// Marks no selection or no hovered item; every index test compares against it.
        /// </summary>
        private const int NO_ITEM = -1;
        private const int ROUND_RADIO = 5;
        /// <summary>
        /// Diameter of the quarter-circle corners used by FillRoundRectangle.
        /// </summary>
        private const int ROUND_K = ROUND_RADIO * 2;

        private Collection<ListSectionItem> mobjItemCollection = new Collection<ListSectionItem>();
        /// <summary>
        /// Collection index of the item under the cursor. OnPaint recomputes it, and
        /// DrawSelectionLayer reads it to draw the hover look.
        /// </summary>
        private int miHoverIndex = NO_ITEM;
        private int miSelectedIndex = NO_ITEM;
        /// <summary>
        /// The pressed flags are set in OnMouseDown and cleared in OnMouseUp. The timer keeps
        /// scrolling while either is set.
        /// </summary>
        private bool mblnIsUpButtonPressed;
        /// <summary>
        /// The enabled flags are recomputed on every paint. Only enabled buttons react to
        /// OnMouseDown.
        /// </summary>
        private bool mblnIsUpButtonEnabled;
        private bool mblnIsDownButtonPressed;
        private bool mblnIsDownButtonEnabled;
        /// <summary>
        /// Set when the mouse goes down outside both buttons, so the hovered item is drawn with the
        /// pressed look.
        /// </summary>
        private bool mblnIsMouseDown;
        /// <summary>
        /// Collection index of the item shown in the first visible slot. It is kept between 0 and
        /// Count - 1, or 0 when the list is empty.
        /// </summary>
        private int mintOffset;
        public event EventHandler SelectedIndexChanged;

        [System.ComponentModel.Browsable(true)]
        public Int32 NavButtonsHeigth { get; set; }

        [System.ComponentModel.Browsable(true)]
        public Boolean Style3D { get; set; }

        public Collection<ListSectionItem> Items { get { return mobjItemCollection; } }
        
        /// <summary>
        /// There is no range check on set. NO_ITEM means nothing is selected. A new value repaints
        /// before SelectedIndexChanged is raised, and setting the current value again does nothing.
        /// </summary>
        public Int32 SelectedIndex
        {
            get
            {
                return miSelectedIndex;
            }
            set
            {
                if (miSelectedIndex != value)
                {
                    miSelectedIndex = value;
                    Invalidate();

                    if (SelectedIndexChanged != null)
                    {
                        SelectedIndexChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public ListSectionItemsControl()
        {
            this.NavButtonsHeigth = 16;
            this.Style3D = true;
            // Outside the designer, construction throws unless the registration check passes.
            // OnPaint repeats the same check.
            if (!DesignMode && !Security.Registration.Instance.IsValid)
            {
                throw new InvalidProgramException();
            }
            InitializeComponent();

            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer give flicker-free owner
            // drawing. ResizeRedraw is needed because the slot layout depends on Width and Height.
            // Selectable lets the control take focus and receive the key messages handled in
            // WndProc.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);

            // The before-change handlers keep the selection in step with the items, and the
            // complete handlers repaint.
            mobjItemCollection.OnClearCompleteEvent += new Collection<ListSectionItem>.ClearHandler(mobjItemCollection_OnClearCompleteEvent);
            mobjItemCollection.OnClearEvent += new Collection<ListSectionItem>.ClearHandler(mobjItemCollection_OnClearEvent);
            mobjItemCollection.OnInsertCompleteEvent += new Collection<ListSectionItem>.InsertHandler(mobjItemCollection_OnInsertCompleteEvent);
            mobjItemCollection.OnInsertEvent += new Collection<ListSectionItem>.InsertHandler(mobjItemCollection_OnInsertEvent);
            mobjItemCollection.OnRemoveCompleteEvent += new Collection<ListSectionItem>.RemoveHandler(mobjItemCollection_OnRemoveCompleteEvent);
            mobjItemCollection.OnRemoveEvent += new Collection<ListSectionItem>.RemoveHandler(mobjItemCollection_OnRemoveEvent);
            mobjItemCollection.OnSetCompleteEvent += new Collection<ListSectionItem>.SetHandler(mobjItemCollection_OnSetCompleteEvent);
            mobjItemCollection.OnSetEvent += new Collection<ListSectionItem>.SetHandler(mobjItemCollection_OnSetEvent);
        }

        /// <summary>
        /// If the selected item is replaced, the selection is cleared, which raises
        /// SelectedIndexChanged.
        /// </summary>
        void mobjItemCollection_OnSetEvent(int index, object oldValue, object newValue)
        {
            if (index == this.SelectedIndex)
            {
                this.SelectedIndex = NO_ITEM;
            }

        }

        void mobjItemCollection_OnSetCompleteEvent(int index, object oldValue, object newValue)
        {
            Invalidate();
        }

        void mobjItemCollection_OnRemoveEvent(int index, object value)
        {
            if (index == this.SelectedIndex)
            {
                this.SelectedIndex = NO_ITEM;
            }
            else if (index < this.SelectedIndex)
            {
                // The same item stays selected at its new index, so no change is raised here,
                // before the item is removed.
                miSelectedIndex--;
            }
        }

        void mobjItemCollection_OnRemoveCompleteEvent(int index, object value)
        {
            Invalidate();
        }

        /// <summary>
        /// Inserting at the selected index clears the selection. Inserting before it shifts the
        /// index up by one so the same item stays selected. For example, with item 3 selected, an
        /// insert at 1 leaves the selection at 4.
        /// </summary>
        void mobjItemCollection_OnInsertEvent(int index, object value)
        {
            if (index == this.SelectedIndex)
            {
                this.SelectedIndex = NO_ITEM;
            }
            else if (index < this.SelectedIndex)
            {
                // The same item stays selected at its new index, so no change is raised here,
                // before the item is inserted.
                miSelectedIndex++;
            }
        }

        void mobjItemCollection_OnInsertCompleteEvent(int index, object value)
        {
            Invalidate();
        }

        /// <summary>
        /// Clearing always resets the selection. The setter raises the change event only if
        /// something was selected.
        /// </summary>
        void mobjItemCollection_OnClearEvent()
        {
            this.SelectedIndex = NO_ITEM;
        }

        void mobjItemCollection_OnClearCompleteEvent()
        {
            Invalidate();
        }

        /// <summary>
        /// Builds a rounded rectangle from four 90-degree pies at the corners, the interior shrunk
        /// by the radius, and four edge strips between the corners. For a 100x45 rect at (0,0), the
        /// interior is 90x35 at (5,5), and the top strip is 90x5 at (5,0).
        /// </summary>
        private void FillRoundRectangle(Graphics g, Rectangle rect, Brush brush)
        {
            g.FillPie(brush, rect.Left, rect.Top, ROUND_K, ROUND_K, -180, 90);
            g.FillPie(brush, rect.Right - ROUND_K, rect.Top, ROUND_K, ROUND_K, -90, 90);
            g.FillPie(brush, rect.Right - ROUND_K, rect.Bottom - ROUND_K, ROUND_K, ROUND_K, 0, 90);
            g.FillPie(brush, rect.Left, rect.Bottom - ROUND_K, ROUND_K, ROUND_K, 90, 90);

            Rectangle rect2 = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
            rect2.Inflate(-ROUND_RADIO, -ROUND_RADIO);
            g.FillRectangle(brush, rect2);
            g.FillRectangle(brush, rect.Left + ROUND_RADIO, rect.Top, rect.Width - ROUND_K, ROUND_RADIO);
            g.FillRectangle(brush, rect.Left, rect.Top + ROUND_RADIO, ROUND_RADIO, rect.Height - ROUND_K);
            g.FillRectangle(brush, rect.Left + ROUND_RADIO, rect.Bottom - ROUND_RADIO, rect.Width - ROUND_K, ROUND_RADIO);
            g.FillRectangle(brush, rect.Right - ROUND_RADIO, rect.Top + ROUND_RADIO, ROUND_RADIO, rect.Height - ROUND_K);
        }

        /// <summary>
        /// Lays out one slot per 65 pixels, starting at y = 24, for as long as a slot's top edge is
        /// within the height, so the last slot can extend below the bottom. For example, a 150x173
        /// control gets slots at y = 24, 89 and 154, each 135 wide at x = 7. Because OnPaint and
        /// GetItemIndexOverMouse both use this layout, hit testing matches drawing.
        /// </summary>
        private IEnumerable<Rectangle> CreateRectangles()
        {
            List<Rectangle> rects = new List<Rectangle>();
            for (Int32 yIndex = 24; yIndex <= Height; yIndex += VERTICAL_SIZE + TITLE_Y_SIZE)
            {
                Rectangle rect = new Rectangle { Width = (Int32)(Width * .9f), Height = VERTICAL_SIZE };
                rect.X = (Width - rect.Width) / 2;
                rect.Y = yIndex;
                rects.Add(rect);
            }

            return rects.ToArray();
        }

        /// <summary>
        /// The selected item gets a silver shadow offset by 7,7 and drawn first, so the selection
        /// sits on top of it. Only a hovered item that is not selected gets the Over or Pressed
        /// look.
        /// </summary>
        private void DrawSelectionLayer(Graphics g, Rectangle rect, Int32 index)
        {
            if (miSelectedIndex == index)
            {
                Rectangle sr = rect;
                sr.Offset(7, 7);

                CaldazoControlDraw.DrawShadow(g, sr, Color.Silver);
                CaldazoControlDraw.DrawSelection(g, rect, SelectionStates.Normal);
            }
            else if (miHoverIndex == index)
            {
                CaldazoControlDraw.DrawSelection(g, rect, mblnIsMouseDown ? SelectionStates.Pressed : SelectionStates.Over);
            }
        }

        /// <summary>
        /// Items without an icon draw nothing here, and DrawTitleLayer then starts the text further
        /// left.
        /// </summary>
        private void DrawImageLayer(Graphics g, Rectangle rect, Int32 index)
        {
            ListSectionItem item = mobjItemCollection[index];
            Image image = item.ImageIcon;
            if (image == null)
            {
                return;
            }

            g.DrawImage(image, rect.X + 2, rect.Y + IMAGE_Y_OFFSET);
        }

        private void DrawTitleLayer(Graphics g, Rectangle rect, Int32 index)
        {
            ListSectionItem item = mobjItemCollection[index];
            // Text starts 40 pixels in when there is an icon and 8 pixels in when there is none.
            Int32 XOffset = item.ImageIcon != null ? 40 : 8;

            RectangleF textRectTitle = new RectangleF();
            textRectTitle.X = (Single)rect.X + XOffset;
            textRectTitle.Y = rect.Y + 5;
            textRectTitle.Width = rect.Width;
            textRectTitle.Height = TITLE_Y_SIZE;
            // Each text rect starts at the offset and is as wide as the slot, so intersecting it
            // with the slot trims the right side. For a slot at x = 7 and 135 wide with an icon,
            // the title spans x = 47 and is 95 wide.
            textRectTitle.Intersect(CaldazoUtils.ToRectangleF(rect));

            RectangleF textRectSubTitle = CaldazoUtils.ToRectangleF(rect);
            textRectSubTitle.X = (Single)rect.X + XOffset;
            textRectSubTitle.Y = rect.Y + TITLE_Y_SIZE;
            textRectSubTitle.Width = rect.Width;
            textRectSubTitle.Height = TITLE_Y_SIZE;
            textRectSubTitle.Intersect(CaldazoUtils.ToRectangleF(rect));

            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            // Single-line text, vertically centred in its 20-pixel band, with an ellipsis where it
            // is cut off.
            sf.Trimming = StringTrimming.EllipsisCharacter;

            Brush textBrush = new SolidBrush(Color.Black);
            g.DrawString(item.Title, Font, textBrush, textRectTitle, sf);
            g.DrawString(item.SubTitle, new Font(this.Font, FontStyle.Bold), textBrush, textRectSubTitle, sf);
        }

        private void DrawItem(Graphics g, Rectangle rect, Int32 index)
        {
            DrawSelectionLayer(g, rect, index);
            DrawImageLayer(g, rect, index);
            DrawTitleLayer(g, rect, index);
        }

        /// <summary>
        /// Reads the live cursor position instead of an event location, so it also works inside
        /// OnPaint. Right and Bottom edges count as inside.
        /// </summary>
        private bool HitTest(Rectangle rect)
        {
            Point point = this.PointToClient(Cursor.Position);
            if (point.X >= rect.X && point.Y >= rect.Y && point.X <= rect.Right && point.Y <= rect.Bottom)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the slot number plus the scroll offset. The result can pass the last item when
        /// slots are empty, so callers compare it with Count.
        /// </summary>
        private Int32 GetItemIndexOverMouse()
        {
            IEnumerable<Rectangle> rects = CreateRectangles();
            Int32 rectangleCounter = 0;
            foreach (Rectangle rect in rects)
            {
                if (HitTest(rect))
                {
                    return rectangleCounter + mintOffset;
                }
                rectangleCounter++;
            }

            return NO_ITEM;
        }

        /// <summary>
        /// Scrolls up by one item and stops at 0.
        /// </summary>
        private void MoveOffsetUp()
        {
            if (--mintOffset < 0)
            {
                mintOffset = 0;
            }

            Invalidate();
        }

        /// <summary>
        /// Scrolls down by one item and stops at the last item, so the last item can end up alone
        /// in the top slot. With an empty list, Count - 1 is -1, which the second check raises to
        /// 0.
        /// </summary>
        private void MoveOffsetDown()
        {
            if (++mintOffset >= mobjItemCollection.Count)
            {
                mintOffset = mobjItemCollection.Count - 1;
            }

            if (mintOffset < 0)
            {
                mintOffset = 0;
            }

            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Int32 overIndex = GetItemIndexOverMouse();
            // Over an empty slot, the hover index is cleared without a repaint or a cursor change.
            if (overIndex >= mobjItemCollection.Count)
            {
                miHoverIndex = NO_ITEM;
                return;
            }

            // A changed hover repaints, and OnPaint then recomputes miHoverIndex from the cursor.
            if (overIndex != miHoverIndex)
            {
                Invalidate();
            }

            if (overIndex != NO_ITEM)
            {
                if (Cursor != Cursors.Hand)
                {
                    Cursor = Cursors.Hand;
                }
            }
            else
            {
                if (Cursor != Cursors.Arrow)
                {
                    Cursor = Cursors.Arrow;
                }
            }

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Button presses scroll one step at once, then start the timer to repeat the step
            // while the button is held. The enabled flags come from the last paint.
            Rectangle upBtRect = GetUpButtonRect();
            if (upBtRect.Contains(e.Location))
            {
                if (mblnIsUpButtonEnabled)
                {
                    mblnIsUpButtonPressed = true;
                    MoveOffsetUp();
                    StartOffsetButtonsTimer();
                }
            }
            else if (GetDownButtonRect().Contains(e.Location))
            {
                if (mblnIsDownButtonEnabled)
                {
                    mblnIsDownButtonPressed = true;
                    MoveOffsetDown();
                    StartOffsetButtonsTimer();
                }
            }
            else
            {
                mblnIsMouseDown = true;
            }

            Invalidate();
        }

        private void StartOffsetButtonsTimer()
        {
            offsetTimer.Enabled = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mblnIsUpButtonPressed = mblnIsDownButtonPressed = false;
            mblnIsMouseDown = false;
            Invalidate();
        }

        /// <summary>
        /// Clicks on either arrow button are ignored here, because OnMouseDown already scrolled for
        /// them, so a button that overlaps an item slot never selects that item.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Rectangle UpBtRect = GetUpButtonRect();
            if (UpBtRect.Contains(e.Location))
            {
                return;
            }

            if (GetDownButtonRect().Contains(e.Location))
            {
                return;
            }

            Int32 itemIndex = GetItemIndexOverMouse();
            if (itemIndex != NO_ITEM)
            {
                if (itemIndex >= mobjItemCollection.Count)
                {
                    return;
                }

                SelectedIndex = itemIndex;
            }
        }

        /// <summary>
        /// Each wheel event scrolls exactly one item, whatever the size of Delta.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta > 0)
            {
                MoveOffsetUp();
            }
            else if (e.Delta < 0)
            {
                MoveOffsetDown();
            }
        }

        private Rectangle GetUpButtonRect()
        {
            // Both button rects span the full width and are NavButtonsHeigth tall, at the top and
            // bottom edges.
            return new Rectangle(0, 0, Width, NavButtonsHeigth);
        }

        private Rectangle GetDownButtonRect()
        {
            return new Rectangle(0, Height - NavButtonsHeigth, Width, NavButtonsHeigth);
        }

        /// <summary>
        /// Disabled buttons are Inactive. A pressed button also gets the Pushed flag combined into
        /// its state.
        /// </summary>
        private void DrawNavButtons(Graphics g, Rectangle upBtRect, Rectangle dnBtRect)
        {
            ButtonState upbtState = ButtonState.Inactive;
            ButtonState dnbtState = ButtonState.Inactive;

            if (mblnIsUpButtonEnabled)
            {
                upbtState = ButtonState.Normal;
            }

            if (mblnIsUpButtonPressed)
            {
                upbtState |= ButtonState.Pushed;
            }

            if (mblnIsDownButtonEnabled)
            {
                dnbtState = ButtonState.Normal;
            }

            if (mblnIsDownButtonPressed)
            {
                dnbtState |= ButtonState.Pushed;
            }

            if (Style3D)
            {
                ControlPaint.DrawScrollButton(g, upBtRect, ScrollButton.Up, upbtState);
                ControlPaint.DrawScrollButton(g, dnBtRect, ScrollButton.Down, dnbtState);
            }
            else
            {
                DrawFlatSrollButton(g, upBtRect, ScrollButton.Up, upbtState);
                DrawFlatSrollButton(g, dnBtRect, ScrollButton.Down, dnbtState);
            }
        }

        /// <summary>
        /// Inactive buttons are not drawn at all. Active ones are widened by a pixel on each side
        /// and grown downward, and the up button also moves up a pixel. They are always drawn Flat,
        /// pushed or not.
        /// </summary>
        private void DrawFlatSrollButton(Graphics g, Rectangle rect, ScrollButton scrollButton, ButtonState buttonState)
        {
            if (buttonState != ButtonState.Inactive)
            {
                rect.X -= 1;
                rect.Width += 2;
                rect.Height += 1;

                if (scrollButton == ScrollButton.Up)
                {
                    rect.Y -= 1;
                }

                ControlPaint.DrawScrollButton(g, rect, scrollButton, ButtonState.Flat);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!DesignMode && !Security.Registration.Instance.IsValid)
            {
                throw new InvalidProgramException();
            }
            base.OnPaint(e);
            Graphics g = e.Graphics;
            IEnumerable<Rectangle> rects = CreateRectangles();

            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Scroll and hover state is rebuilt here. Up is enabled only when scrolled down, and
            // down stays enabled until a slot is found with no item to fill it.
            miHoverIndex = NO_ITEM;
            Int32 itemIndex = mintOffset;
            mblnIsDownButtonEnabled = true;
            mblnIsUpButtonEnabled = (mintOffset > 0);

            // Slots are filled in order from mintOffset. The first slot past the end of the list
            // disables the down button and ends the loop, so empty slots get no drawing.
            foreach (Rectangle rect in rects)
            {
                if (HitTest(rect))
                {
                    miHoverIndex = itemIndex;
                }

                if (itemIndex < mobjItemCollection.Count)
                {
                    DrawItem(g, rect, itemIndex);
                    itemIndex++;
                }
                else
                {
                    mblnIsDownButtonEnabled = false;
                    break;
                }
            }

            DrawNavButtons(e.Graphics, GetUpButtonRect(), GetDownButtonRect());
        }

        /// <summary>
        /// Arrow keys are handled at message level and consumed, never reaching base.WndProc. Up
        /// from NO_ITEM becomes -2 and is raised to 0. On an empty list it stays NO_ITEM. Down past
        /// the last item keeps the current selection. From NO_ITEM with 3 items, Down selects 0.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            Int32 backUpIndex = SelectedIndex;
            Win32.WindowMessages messageType = (Win32.WindowMessages)(UInt32)m.Msg;
            if (messageType == Win32.WindowMessages.WM_KEYDOWN)
            {
                switch ((Keys)(Int32)m.WParam)
                {
                    case Keys.Up:
                        if (--backUpIndex < 0)
                        {
                            backUpIndex = 0;
                        }

                        if (mobjItemCollection.Count == 0)
                        {
                            backUpIndex = NO_ITEM;
                        }

                        SelectedIndex = backUpIndex;
                        return;
                    case Keys.Down:
                        if (++backUpIndex >= mobjItemCollection.Count)
                        {
                            backUpIndex = SelectedIndex;
                        }

                        SelectedIndex = backUpIndex;
                        return;
                }

            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Repeats the held button's scroll on each tick, and turns the timer off on the first tick
        /// after both pressed flags have been cleared.
        /// </summary>
        private void offsetTimer_Tick(object sender, EventArgs e)
        {
            if (!mblnIsDownButtonPressed && !mblnIsUpButtonPressed)
            {
                offsetTimer.Enabled = false;
                return;
            }

            if (mblnIsUpButtonPressed)
            {
                MoveOffsetUp();
            }

            if (mblnIsDownButtonPressed)
            {
                MoveOffsetDown();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.offsetTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // offsetTimer
            // 
            this.offsetTimer.Tick += new EventHandler(offsetTimer_Tick);
            // 
            // ListSectionItemsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ListSectionItemsControl";
            this.Size = new System.Drawing.Size(150, 173);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent. Only offsetTimer_Tick is attached to it.
        /// </summary>
        private System.Windows.Forms.Timer offsetTimer;
    }
}
