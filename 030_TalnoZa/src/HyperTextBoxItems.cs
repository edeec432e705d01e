/*
 * Provides a borderless, topmost drop-down form that lists items for an owning HyperTextBox
 * control. It loads the items lazily through events and highlights the parts of each item that
 * match a filter text. The total count comes from LengthRequired and is cached until
 * UpdateFilterText resets it to NOT_VALID_COUNT. Items arrive in batches through
 * CollectionFillRequired whenever GetFilterInfo needs an index past those already stored in
 * _mobjFilterInfoList. Keyboard messages, mouse actions and the scroll bar all end up changing
 * SelectedIndex or OffsetIndex, and painting draws fixed-height rows starting at OffsetIndex.
 * Enter, or a click on an item, calls the owner's PopUp and moves focus to the next control.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoZa {
    public class HyperTextBoxItems : Form {
        #region Constantes


        /// <summary>
        /// Marks "no item" both for the selection and for the row under the mouse pointer.
        /// </summary>
        private const int NO_ITEM = -1;
        /// <summary>
        /// Height given to the form in GetBoundsByControl, and the limit rows must fit under in
        /// CreateRectangles: rows start at y=2 and are 20 high, so row 16 ends at 322 and fits,
        /// while a 17th would end at 342, giving at most 16 visible rows.
        /// </summary>
        private const int POPDOWN_VERTICAL_SIZE = 324;
        private const int VERTICAL_ITEM_SIZE = 20;
        /// <summary>
        /// Value of _mintItemsCount while the total has not yet been fetched through
        /// LengthRequired.
        /// </summary>
        private const int NOT_VALID_COUNT = -1;


        #endregion


        #region Declarações de variáveis


        private InternalVScrollBar vScroll;
        /// <summary>
        /// Cache of the items for the current filter text, appended batch by batch; a position in
        /// this list is the item index used by painting and selection.
        /// </summary>
        private readonly List<FilterInfo> _mobjFilterInfoList = new List<FilterInfo>();
        /// <summary>
        /// True while the left button is held, which paints the hovered row SteelBlue instead of
        /// LightBlue.
        /// </summary>
        private bool _mblnIsLeftButtonDown;
        /// <summary>
        /// Item index shown in the top row; kept in step with the scroll bar value through
        /// OffsetIndex.
        /// </summary>
        private int _mintOffsetIndex;
        /// <summary>
        /// Total reported by LengthRequired, or NOT_VALID_COUNT until UpdateItemsCount asks for it.
        /// </summary>
        private int _mintItemsCount = NOT_VALID_COUNT;
        private int _mintOverItemIndex = NO_ITEM;
        private int _mintSelectedIndex = NO_ITEM;
        /// <summary>
        /// Owning control; vScroll_KeyEnterPressed casts it to HyperTextBox and uses its Parent to
        /// move focus on.
        /// </summary>
        private Control _mobjHyperTextBoxOwner;
        /// <summary>
        /// Filter text that the cached items belong to; UpdateFilterText compares against it to
        /// decide whether to drop the cache.
        /// </summary>
        private string _mstrFilterText;


        #endregion


        #region Delegações e Eventos


            #region SelectedIndexChanged


                /// <summary>
                /// Raised by the SelectedIndex setter only when the value actually changes.
                /// </summary>
                public event EventHandler SelectedIndexChanged;


            #endregion SelectedIndexChanged


            #region LengthRequired


                /// <summary>
                /// Raised by GetItemsCount; the handler reports the total through the args'
                /// ReturnLength.
                /// </summary>
                public event HyperTextBox.LengthRequiredHandler LengthRequired;


            #endregion LengthRequired


            #region CollectionFillRequired


                /// <summary>
                /// Raised by GetFilterInfo with the number of items already cached, so the handler
                /// supplies the next batch in ItemsList.
                /// </summary>
                public event HyperTextBox.CollectionFillRequiredHandler CollectionFillRequired;


            #endregion CollectionFillRequired


        #endregion Delegações e Eventos


        /// <summary>
        /// Outside design mode, construction fails with InvalidProgramException unless
        /// Security.Registration.Instance.IsValid; the styles make the form selectable, fully
        /// self-painted, double-buffered and redrawn on resize.
        /// </summary>
        public HyperTextBoxItems() {
            if ( !DesignMode && !Security.Registration.Instance.IsValid ) {
                throw new InvalidProgramException();
            }
            this.InitializeComponent();
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }


        public Control OwnerHyperTextBox {
            get { return this._mobjHyperTextBoxOwner; }
            // The setter subscribes to the owner's Disposed event, so this form is disposed
            // together with its owner.
            set {
                this._mobjHyperTextBoxOwner = value;
                this._mobjHyperTextBoxOwner.Disposed += new EventHandler(mobjHyperTextBoxOwner_Disposed);
            }
        }


        #region Propriedades Relativas da seleção


            /// <summary>
            /// Resolves the selection through GetFilterInfo, which may raise CollectionFillRequired
            /// to load it; gives null when nothing is selected or no entry is found.
            /// </summary>
            public HyperTextItem SelectedItem {
                get {
                    if ( this._mintSelectedIndex != NO_ITEM ) {
                        FilterInfo info = this.GetFilterInfo(this._mintSelectedIndex, this._mstrFilterText);
                        if ( info != null ) {
                            return info.Item;
                        }
                    }
                    return null;
                }
            }


            public Int32 SelectedIndex {
                get { return this._mintSelectedIndex; }
                // Assigning the current value does nothing; otherwise the value is stored and then
                // checked against _mintItemsCount, so for example 5 with 5 items throws. After the
                // check the form repaints, focus goes back to the owner and SelectedIndexChanged
                // is raised.
                set {
                    if ( this._mintSelectedIndex != value ) {
                        System.Diagnostics.Trace.WriteLine("SelectedIndex => " + value);
                        this._mintSelectedIndex = value;
                        if ( value >= this._mintItemsCount ) {
                            throw new InvalidOperationException("SelectedIndex saiu dos limites");
                        }
                        this.Invalidate();
                        this._mobjHyperTextBoxOwner.Focus();
                        if ( SelectedIndexChanged != null ) {
                            SelectedIndexChanged(this, EventArgs.Empty);
                        }
                    }
                }
            }


            /// <summary>
            /// Item index under the mouse pointer, or NO_ITEM; it repaints only on a real change so
            /// mouse moves inside one row cost nothing.
            /// </summary>
            private Int32 OverItemIndex {
                get { return this._mintOverItemIndex; }
                set {
                    if ( this._mintOverItemIndex != value ) {
                        this._mintOverItemIndex = value;
                        this.Invalidate();
                    }
                }
            }


        #endregion Propriedades Relativas da seleção


        #region Propriedades Relativas ao Focus


            /// <summary>
            /// Counts the scroll bar as well, because OnGotFocus passes focus on to it.
            /// </summary>
            public override Boolean Focused {
                get { return base.Focused || this.vScroll.Focused; }
            }


        #endregion Propriedades Relativas ao Focus


        #region Cálculos


            #region Offset Index


                /// <summary>
                /// ValueChanged is detached while the value is pushed to the scroll bar, so
                /// vScroll_ValueChanged cannot call back into this setter. The bar is updated only
                /// when the value lies within its Minimum and Maximum, and the finally block always
                /// reattaches the handler and repaints.
                /// </summary>
                private Int32 OffsetIndex {
                    get { return this._mintOffsetIndex; }
                    set {
                        if ( this._mintOffsetIndex != value ) {
                            try {
                                this._mintOffsetIndex = value;
                                this.vScroll.ValueChanged -= new EventHandler(this.vScroll_ValueChanged);
                                if ( this._mintOffsetIndex >= this.vScroll.Minimum && this._mintOffsetIndex <= this.vScroll.Maximum ) {
                                    this.vScroll.Value = this._mintOffsetIndex;
                                }
                            } finally {
                                this.vScroll.ValueChanged += new EventHandler(this.vScroll_ValueChanged);
                                this.Invalidate();
                            }
                        }
                    }
                }


            #endregion Offset Index

        #endregion Cálculos


        #region Propriedades de Propriedades

        /// <summary>
        /// Adds the extended style bit 0x80 to the base creation parameters of the window.
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams retorno = base.CreateParams;
                retorno.ExStyle = retorno.ExStyle | 0x80;
                return retorno;
            }
        }

        #endregion Propriedades de Propriedades


        /// <summary>
        /// Keeps this form's lifetime tied to the owner set through OwnerHyperTextBox.
        /// </summary>
        private void mobjHyperTextBoxOwner_Disposed( object sender, EventArgs e ) {
            this.Dispose();
        }


        /// <summary>
        /// May still be NOT_VALID_COUNT (-1) when no total has been fetched yet.
        /// </summary>
        public Int32 ItemsCount {
            get { return _mintItemsCount; }
        }

        /// <summary>
        /// Number of items loaded so far, which can be below ItemsCount because loading is done in
        /// batches.
        /// </summary>
        public Int32 ItemsFilledCount {
            get { return this._mobjFilterInfoList.Count; }
        }

        /// <summary>
        /// Pega a quantidade de linhas
        /// </summary>
        public Int32 GetItemsCount( String strFilterText ) {
            // The filter counts as on when the text is non-empty; with no subscriber the count is
            // 0.
            if ( this.LengthRequired != null ) {
                HyperTextBox.LengthRequiredArgs hyperTextArgs = new HyperTextBox.LengthRequiredArgs(!String.IsNullOrEmpty(strFilterText), strFilterText);
                this.LengthRequired(this, hyperTextArgs);
                return hyperTextArgs.ReturnLength;
            }
            return 0;
        }


        /// <summary>
        /// Without filter text, each item is wrapped with null matches. With filter text, accents
        /// are removed from both the filter and each item's text, BuildPatternOr builds a
        /// case-insensitive pattern, and only items with at least one match are kept, along with
        /// their match array. An item whose Text equals an earlier one in the same batch and whose
        /// Tag is the same reference (object ==) is dropped.
        /// </summary>
        private List<FilterInfo> ConvertToFilterInfo( List<HyperTextItem> itemsList, string filterText ) {
            List<FilterInfo> collection = new List<FilterInfo>();
            if ( !CaldazoUtils.HasText(filterText) ) {
                foreach ( HyperTextItem item in itemsList ) {
                    collection.Add(new FilterInfo(item.Text, null, item));
                }
            } else {
                bool isDuplicate;
                string strPattern = CaldazoUtils.BuildPatternOr(CaldazoUtils.RemoveAccents(filterText));
                Regex rulePattern = new Regex(strPattern, RegexOptions.IgnoreCase);
                foreach ( HyperTextItem hyperTextItem in itemsList ) {
                    MatchCollection regexMatches = rulePattern.Matches(CaldazoUtils.RemoveAccents(hyperTextItem.Text));
                    if ( regexMatches.Count > 0 ) {
                        Match[] specificMatches = new Match[regexMatches.Count];
                        regexMatches.CopyTo(specificMatches, 0);
                        FilterInfo item = new FilterInfo(hyperTextItem.Text, specificMatches, hyperTextItem);
                        isDuplicate = false;
                        foreach ( FilterInfo info2 in collection ) {
                            if ( ( info2.Item.Text == item.Item.Text ) && ( info2.Item.Tag == item.Item.Tag ) ) {
                                isDuplicate = true;
                            }
                        }
                        if ( !isDuplicate ) {
                            collection.Add(item);
                        }
                    }
                }
            }
            return collection;
        }


        /// <summary>
        /// Calls UpdateFilterText first, so a changed filter clears the cache before the lookup.
        /// Then, while the index is not cached, it requests batches starting at the cached count.
        /// For example, with 20 cached and index 25, a fill starting at 20 that returns 10 items
        /// makes the list 30 long, and entry 25 is returned. An empty batch returns null. In a
        /// batch of two or more items, an entry whose Text equals the filter text is returned right
        /// away, whatever the index. The finally block makes sure the item count has been fetched.
        /// </summary>
        public FilterInfo GetFilterInfo( int index, string strFilterText ) {
            try {
                this.UpdateFilterText(strFilterText);
                while ( index >= this._mobjFilterInfoList.Count ) {
                    if ( this.CollectionFillRequired != null ) {
                        Boolean isFilterOn = false;
                        if ( !String.IsNullOrEmpty(strFilterText) ) {
                            isFilterOn = true;
                        }
                        HyperTextBox.CollectionFillRequireArgs hyperTextArgs = new HyperTextBox.CollectionFillRequireArgs(this._mobjFilterInfoList.Count, isFilterOn, strFilterText);
                        this.OnCollectionFillRequired(hyperTextArgs);
                        List<FilterInfo> itemFilterInfo = this.ConvertToFilterInfo(hyperTextArgs.ItemsList, strFilterText);
                        this._mobjFilterInfoList.AddRange(itemFilterInfo);
                        if ( itemFilterInfo.Count == 0 ) {
                            return null;
                        }
                        if ( itemFilterInfo.Count > 1 ) {
                            foreach ( FilterInfo info in itemFilterInfo ) {
                                if ( info.Text == strFilterText ) {
                                    return info;
                                }
                            }
                        }
                    }
                }
                return this._mobjFilterInfoList[index];
            } finally {
                this.UpdateItemsCount();
            }
        }


        /// <summary>
        /// Invokes CollectionFillRequired directly, so callers check it for null first, as
        /// GetFilterInfo does.
        /// </summary>
        protected virtual void OnCollectionFillRequired( HyperTextBox.CollectionFillRequireArgs e ) {
            this.CollectionFillRequired(this, e);
        }

        #region Métodos de Documentação


            /// <summary>
            /// Places the form just below the control in screen coordinates, with the same width
            /// and a height of POPDOWN_VERTICAL_SIZE; any exception yields an empty rectangle.
            /// </summary>
            private Rectangle GetBoundsByControl( Control control ) {
                try {
                    Rectangle realBounds = control.RectangleToScreen(new Rectangle(0, 0, control.Width, control.Height));
                    Rectangle bounds = new Rectangle();
                    bounds.X = realBounds.X;
                    bounds.Y = realBounds.Bottom;
                    bounds.Width = realBounds.Width;
                    bounds.Height = POPDOWN_VERTICAL_SIZE;
                    return bounds;
                } catch {
                }
                return new Rectangle();
            }


            /// <summary>
            /// Lays out one 20-pixel row per item from y=2, inset 2 pixels on each side and
            /// narrowed by the scroll bar when it is visible, and stops once a row would pass
            /// POPDOWN_VERTICAL_SIZE. As a side effect it resizes the form to the last row's bottom
            /// plus 2: 3 items give bottoms 22, 42 and 62, so the height is 64. With no items, or
            /// the count still unknown, the height becomes 2.
            /// </summary>
            private Rectangle[] CreateRectangles() {
                List<Rectangle> rectanglesList = new List<Rectangle>();
                int top = 2;
                int bottom = 0;
                for ( int i = 0 ; i < this._mintItemsCount ; ++i ) {
                    Rectangle rect = new Rectangle();
                    rect.X = 2;
                    rect.Y = top;
                    rect.Width = this.Width - rect.X - 2;
                    if ( this.vScroll.Visible ) {
                        rect.Width -= this.vScroll.Width;
                    }
                    rect.Height = VERTICAL_ITEM_SIZE;
                    if ( rect.Bottom > POPDOWN_VERTICAL_SIZE ) {
                        break;
                    }
                    bottom = rect.Bottom;
                    rectanglesList.Add(rect);
                    top += VERTICAL_ITEM_SIZE;
                }
                bottom += 2;
                if ( this.Height != bottom ) {
                    this.Height = bottom;
                }
                return rectanglesList.ToArray();
            }


        #endregion Métodos de Documentação


        #region Métodos de Itens


            #region Desenho de Item


                /// <summary>
                /// Both the filter layer and the text layer use this same format, so the measured
                /// match ranges line up with the drawn text; NoWrap and ellipsis trimming keep each
                /// item on its single row.
                /// </summary>
                protected virtual StringFormat CreateDefaultStringFormat() {
                    StringFormat format = new StringFormat() {
                        LineAlignment = StringAlignment.Center, 
                        FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap, 
                        Trimming = StringTrimming.EllipsisCharacter
                    };
                    return format;
                }


            #endregion Desenho de Item


            #region Cálculos


                /// <summary>
                /// Treats the index as a row position: anything past the laid-out rows is out of
                /// bounds, and the rest is hit-tested against the form's client area.
                /// </summary>
                private Boolean IsItemIndexInBounds( Int32 index ) {
                    Rectangle[] rectangles = this.CreateRectangles();
                    if ( index >= rectangles.Length ) {
                        return false;
                    }
                    return CaldazoUtils.HitTest(rectangles[index], new Rectangle(0, 0, this.Width, this.Height));
                }


                private void DecreaseOffsetIndex() {
                    this.OffsetIndex--;
                }


                private void IncreaseOffsetIndex() {
                    this.OffsetIndex++;
                }


                /// <summary>
                /// Converts an item index into a row position below the top row, e.g. item 12 with
                /// offset 10 is row 2; the result is negative for items above the top.
                /// </summary>
                private Int32 GetRectIndex( Int32 itemIndex, Int32 offset ) {
                    return ( itemIndex - offset );
                }


            #endregion Cálculos


            #region Cálculo de Texto de Filtro


                public void UpdateFilterText( String filterText ) {
                    this.UpdateFilterText(filterText, false);
                }


                /// <summary>
                /// On a changed text, or when forced, it resets in this order: scroll to the top,
                /// clear the cache, mark the count invalid and fetch it again through
                /// LengthRequired, repaint, then clear the selection.
                /// </summary>
                public void UpdateFilterText( String filterText, Boolean forceUpdate ) {
                    if ( ( this._mstrFilterText != filterText ) || forceUpdate ) {
                        this._mstrFilterText = filterText;
                        this.OffsetIndex = 0;
                        this._mobjFilterInfoList.Clear();
                        this._mintItemsCount = NOT_VALID_COUNT;
                        this.UpdateItemsCount();
                        this.Invalidate();
                        this.SelectedIndex = NO_ITEM;
                    }
                }


                /// <summary>
                /// Asks for the total only while it is invalid; the scroll bar maximum becomes
                /// count - 1, or 0 for an empty list, so its values match item indexes.
                /// </summary>
                private void UpdateItemsCount() {
                    if ( this._mintItemsCount == NOT_VALID_COUNT ) {
                        this._mintItemsCount = this.GetItemsCount(this._mstrFilterText);
                        this.vScroll.Maximum = ( this._mintItemsCount > 0 ? this._mintItemsCount - 1 : 0 );
                    }
                }


            #endregion Cálculo de Texto de Filtro


        #endregion Métodos de Itens


        #region Métodos de Posição (Públicos)


            /// <summary>
            /// Moves the form directly below the given control, matching its width.
            /// </summary>
            public void MoveToControlPosition( Control control ) {
                this.Bounds = this.GetBoundsByControl(control);
            }


            /// <summary>
            /// Shows the form before positioning it under the control.
            /// </summary>
            public void RollDown( Control control ) {
                this.Show();
                this.MoveToControlPosition(control);
                this.Invalidate();
            }


            /// <summary>
            /// Only hides the form; the control argument is not used.
            /// </summary>
            public void RollUp( Control control ) {
                this.Hide();
            }


        #endregion Métodos de Posição (Públicos)


        #region Métodos de Itens (Públicos)


            /// <summary>
            /// Empties the cache but keeps _mintItemsCount and the filter text, so the next
            /// GetFilterInfo refills from index 0.
            /// </summary>
            public void ClearItems() {
                this._mobjFilterInfoList.Clear();
            }


            public void MoveDown( Boolean paging ) {
                this.MoveItemSelection(MoveDirections.Down, paging);
            }


            public void MoveUp( Boolean paging ) {
                this.MoveItemSelection(MoveDirections.Up, paging);
            }


            /// <summary>
            /// Steps by 1, or by LargeChange when paging (OnPaint sets LargeChange to the visible
            /// row count). Moving up past the first item clears the selection when items exist.
            /// Moving down clamps to the last item and does nothing while the count is unknown.
            /// Afterwards the view scrolls so the selection is visible: with 16 rows and offset 0,
            /// selecting item 16 gives row 16 ≥ 16, so the offset becomes 1.
            /// </summary>
            private void MoveItemSelection( MoveDirections direction, Boolean paging ) {
                Int32 pointerIndex = this.SelectedIndex;
                Int32 pageCount = CreateRectangles().Length;
                Int32 quantity = 1;
                if ( paging ) {
                    quantity = vScroll.LargeChange;
                }

                switch ( direction ) {
                    case MoveDirections.Up:
                        pointerIndex -= quantity;
                        if ( pointerIndex < 0 ) {
                            if ( this._mintItemsCount > 0 ) {
                                this.SelectedIndex = NO_ITEM;
                            }
                        } else {
                            this.SelectedIndex = pointerIndex;
                        }
                        break;

                    case MoveDirections.Down:
                        pointerIndex += quantity;
                        if ( this._mintItemsCount != NOT_VALID_COUNT ) {
                            if ( pointerIndex >= this._mintItemsCount ) {
                                this.SelectedIndex = ( this._mintItemsCount - 1 );
                            } else {
                                this.SelectedIndex = pointerIndex;
                            }
                        }
                        break;
                }
                if ( this.SelectedIndex < this.OffsetIndex ) {
                    if ( this.SelectedIndex != NO_ITEM ) {
                        this.OffsetIndex = this.SelectedIndex;
                    }
                } else if ( this.GetRectIndex(this.SelectedIndex, this.OffsetIndex) >= pageCount ) {
                    this.OffsetIndex = ( this.SelectedIndex - pageCount ) + 1;
                }
            }


        #endregion Métodos de Itens (Públicos)


        #region Desenho


            #region Layer Técnico


                /// <summary>
                /// The selected row is filled SteelBlue; the hovered row is filled LightBlue, or
                /// SteelBlue while the left button is down. Both get a focus rectangle.
                /// </summary>
                private void DrawSelectionLayer( Graphics g, Rectangle rect, Int32 index ) {
                    if ( this._mintSelectedIndex == index ) {
                        g.FillRectangle(new SolidBrush(Color.SteelBlue), rect);
                        ControlPaint.DrawFocusRectangle(g, rect);
                    } else if ( this._mintOverItemIndex == index ) {
                        g.FillRectangle(( this._mblnIsLeftButtonDown ? new SolidBrush(Color.SteelBlue) : new SolidBrush(Color.LightBlue) ), rect);
                        ControlPaint.DrawFocusRectangle(g, rect);
                    }
                }


                /// <summary>
                /// Runs only for entries that carry regex matches, that is while a filter is on.
                /// Each match's character range is measured in the row with the shared format and
                /// boxed in LightSteelBlue with a SteelBlue outline.
                /// </summary>
                private void DrawFilterLayer( Graphics g, Rectangle rect, Int32 index ) {
                    FilterInfo info = this.GetFilterInfo(index, this._mstrFilterText);
                    if ( info != null ) {
                        Match[] matches = info.RegexMatches;
                        if ( matches != null ) {
                            String text = info.Text;
                            RectangleF rectF = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
                            StringFormat format = this.CreateDefaultStringFormat();
                            foreach ( Match match in matches ) {
                                CharacterRange[] rangeArray1 = new CharacterRange[1] { new CharacterRange(match.Index, match.Length) };
                                format.SetMeasurableCharacterRanges(rangeArray1);
                                Region[] regionArray = g.MeasureCharacterRanges(text, this.Font, rectF, format);
                                foreach ( Region region in regionArray ) {
                                    RectangleF ef = region.GetBounds(g);
                                    g.FillRectangle(new SolidBrush(Color.LightSteelBlue), new Rectangle((Int32)ef.Left, (Int32)ef.Top, (Int32)ef.Width, (Int32)ef.Height));
                                    g.DrawRectangle(new Pen(Color.SteelBlue), new Rectangle((Int32)ef.Left, (Int32)ef.Top, (Int32)ef.Width, (Int32)ef.Height));
                                }
                            }
                        }
                    }
                }


                /// <summary>
                /// Draws the entry text in black, vertically centred in the row.
                /// </summary>
                private void DrawTextLayer( Graphics g, Rectangle rect, Int32 index ) {
                    FilterInfo info = this.GetFilterInfo(index, this._mstrFilterText);
                    if ( info != null ) {
                        RectangleF layoutRectangle = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
                        StringFormat format = this.CreateDefaultStringFormat();
                        g.DrawString(info.Text, this.Font, new SolidBrush(Color.Black), layoutRectangle, format);
                    }
                }


            #endregion Layer Técnico

            /// <summary>
            /// Desenha um item na tela em um retângulo
            /// </summary>
            private void DrawItem( Graphics g, Rectangle rect, Int32 index ) {
                // The order matters: a selection or hover fill covers the whole row, so on that
                // row it paints over the match boxes, and the text is drawn last on top of both.
                this.DrawFilterLayer(g, rect, index);
                this.DrawSelectionLayer(g, rect, index);
                this.DrawTextLayer(g, rect, index);
            }


            /// <summary>
            /// Desenha as bordas em torno
            /// </summary>
            private void DrawBorders( Graphics g, Rectangle rect ) {
                // Draws a silver outline; OnPaint passes a rectangle one pixel smaller than the
                // form so the right and bottom edges are visible.
                g.DrawRectangle(new Pen(Color.Silver), rect);
            }


        #endregion Desenho


        #region Ações do Mouse


            /// <summary>
            /// Walks the rows from OffsetIndex and returns the item index of the row containing the
            /// point. It stops after the last item, and gives NO_ITEM when the count is unknown or
            /// no row contains the point.
            /// </summary>
            private Int32 GetIndexOverPoint( Point point ) {
                Rectangle[] rectangles = this.CreateRectangles();
                Int32 currentIndex = this.OffsetIndex;
                if ( this._mintItemsCount != NOT_VALID_COUNT ) {
                    foreach ( Rectangle rect in rectangles ) {
                        if ( rect.Contains(point) ) {
                            return currentIndex;
                        }
                        if ( ++currentIndex >= this._mintItemsCount ) {
                            break;
                        }
                    }
                }
                return NO_ITEM;
            }


            /// <summary>
            /// Reads the current cursor position in client coordinates to find the hovered row.
            /// </summary>
            protected override void OnMouseMove( MouseEventArgs e ) {
                base.OnMouseMove(e);
                this.OverItemIndex = this.GetIndexOverPoint(this.PointToClient(Cursor.Position));
            }


            protected override void OnMouseDown( MouseEventArgs e ) {
                if ( e.Button == MouseButtons.Left ) {
                    this._mblnIsLeftButtonDown = true;
                    this.Invalidate();
                }
                base.OnMouseDown(e);
            }


            protected override void OnMouseUp( MouseEventArgs e ) {
                if ( e.Button == MouseButtons.Left ) {
                    this._mblnIsLeftButtonDown = false;
                    this.Invalidate();
                }
                base.OnMouseUp(e);
            }


            /// <summary>
            /// Selects the hovered item; if it is a real item, the click then acts like Enter and
            /// hands control back to the owner.
            /// </summary>
            protected override void OnMouseClick( MouseEventArgs e ) {
                this.SelectedIndex = this.OverItemIndex;
                if ( this.SelectedIndex != NO_ITEM ) {
                    this.vScroll_KeyEnterPressed(this, EventArgs.Empty);
                }
                base.OnMouseClick(e);
            }


            /// <summary>
            /// Clears the hover and the pressed state so no row stays highlighted after the pointer
            /// leaves.
            /// </summary>
            protected override void OnMouseLeave( EventArgs e ) {
                this.OverItemIndex = NO_ITEM;
                this._mblnIsLeftButtonDown = false;
                this.Invalidate();
                base.OnMouseLeave(e);
            }


            protected override void OnMouseWheel( MouseEventArgs e ) {
                this.ProcessMouseWheel(e);
                base.OnMouseWheel(e);
            }


            /// <summary>
            /// Public so the owner can forward wheel input. The offset moves one row per notch and
            /// is clamped to 0 through count minus visible rows: with 40 items, 16 rows and offset
            /// 24, scrolling down gives 25, which is clamped back to 24. With fewer items than
            /// rows, the offset stays 0.
            /// </summary>
            public void ProcessMouseWheel( MouseEventArgs e ) {
                if ( this._mintItemsCount == NOT_VALID_COUNT ) {
                    return;
                }
                Int32 pageCount = CreateRectangles().Length;
                Int32 offset = this.OffsetIndex;
                if ( e.Delta > 0 ) {
                    offset--;
                } else if ( e.Delta < 0 ) {
                    offset++;
                }
                if ( offset >= this._mintItemsCount - pageCount ) {
                    offset = this._mintItemsCount - pageCount;
                }
                if ( offset < 0 ) {
                    offset = 0;
                }
                this.OffsetIndex = offset;
            }


        #endregion Ações do Mouse


        #region Overriden Methods


            /// <summary>
            /// Passes focus on to the scroll bar, whose key events drive the Up/Down/Page/Enter
            /// handlers.
            /// </summary>
            protected override void OnGotFocus( EventArgs e ) {
                base.OnGotFocus(e);
                this.vScroll.Focus();
            }


            /// <summary>
            /// Outside design mode, painting fails unless registration is valid. LargeChange is set
            /// to the number of rows that fit. The scroll bar is shown only when the count is known
            /// and larger than that number, and when its visibility flips the rows are laid out
            /// again because their width changes. Rows are then drawn from the offset, rows without
            /// an item are skipped, and the finally block advances the index even on skip.
            /// </summary>
            protected override void OnPaint( PaintEventArgs e ) {
                if ( !this.DesignMode && !Security.Registration.Instance.IsValid ) {
                    throw new InvalidProgramException();
                }
                base.OnPaint(e);
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                e.Graphics.TextContrast = 12;

                Rectangle[] rectangles = this.CreateRectangles();
                this.vScroll.LargeChange = rectangles.Length;

                Boolean __vScrollVisible = ( this._mintItemsCount != NOT_VALID_COUNT ) && ( this._mintItemsCount > rectangles.Length );
                if ( this.vScroll.Visible != __vScrollVisible ) {
                    this.vScroll.Visible = __vScrollVisible;
                    rectangles = this.CreateRectangles();
                }

                Int32 currentIndex = _mintOffsetIndex;
                foreach ( Rectangle rect in rectangles ) {
                    try {
                        if ( this._mintItemsCount != NOT_VALID_COUNT ) {
                            if ( ( currentIndex < 0 ) || ( currentIndex >= this._mintItemsCount ) ) {
                                continue;
                            }
                        }
                        this.DrawItem(e.Graphics, rect, currentIndex);
                    } finally {
                        currentIndex++;
                    }
                }
                this.CreateRectangles();
                this.DrawBorders(e.Graphics, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }


            /// <summary>
            /// WM_KEYDOWN for Up, Down, PageUp, PageDown and Enter is handled here and not passed
            /// on to the base; Right and every other message go to base.WndProc.
            /// </summary>
            protected override void WndProc( ref Message m ) {
                Win32.WindowMessages messages = (Win32.WindowMessages)m.Msg;
                if ( messages == Win32.WindowMessages.WM_KEYDOWN ) {
                    switch ( (Keys)m.WParam.ToInt32() ) {
                        case Keys.Right:
                            break;

                        case Keys.Up:
                            vScroll_KeyUpPressed(this, EventArgs.Empty);
                            return;

                        case Keys.Down:
                            vScroll_KeyDownPressed(this, EventArgs.Empty);
                            return;

                        case Keys.Prior:
                            vScroll_KeyPageUpPressed(this, EventArgs.Empty);
                            return;

                        case Keys.Next:
                            vScroll_KeyPageDownPressed(this, EventArgs.Empty);
                            return;

                        case Keys.Return:
                            vScroll_KeyEnterPressed(this, EventArgs.Empty);
                            return;
                    }
                }
                base.WndProc(ref m);
            }


        #endregion Overriden Methods


        #region Eventos dos Componentes


            #region Eventos do vScroll


                private void vScroll_KeyUpPressed( object sender, EventArgs e ) {
                    this.MoveUp(false);
                }


                private void vScroll_KeyDownPressed( object sender, EventArgs e ) {
                    this.MoveDown(false);
                }


                private void vScroll_KeyPageUpPressed( object sender, EventArgs e ) {
                    this.MoveUp(true);
                }


                private void vScroll_KeyPageDownPressed( object sender, EventArgs e ) {
                    this.MoveDown(true);
                }


                /// <summary>
                /// Calls the owner's PopUp, then moves focus forward in tab order within the
                /// owner's parent.
                /// </summary>
                private void vScroll_KeyEnterPressed( object sender, EventArgs e ) {
                    ((HyperTextBox)this._mobjHyperTextBoxOwner).PopUp();
                    this._mobjHyperTextBoxOwner.Parent.SelectNextControl(this._mobjHyperTextBoxOwner, true, true, true, true);
                }


                /// <summary>
                /// Turns a scroll bar move into an offset; the OffsetIndex setter detaches this
                /// handler while it writes back, so no loop occurs.
                /// </summary>
                private void vScroll_ValueChanged( object sender, EventArgs e ) {
                    this.OffsetIndex = ( (InternalVScrollBar)sender ).Value;
                }


            #endregion Eventos do vScroll


        #endregion Eventos dos Componentes


        #region Inner Classes


            #region Inner Class FilterInfo


                /// <summary>
                /// Holds one entry: its display text, its regex matches (null when no filter is
                /// active) and its source item. Equality uses the text only, and Equals throws
                /// InvalidOperationException for any other object, including null.
                /// </summary>
                public class FilterInfo {
                    private readonly HyperTextItem _mobjItem;
                    private readonly Match[] _mobjRegexMatches;
                    private readonly String _mstrText = String.Empty;


                    /// <summary>
                    /// Rejects null text or item with ArgumentNullException; null matches are
                    /// allowed.
                    /// </summary>
                    public FilterInfo( String text, Match[] regexMatches, HyperTextItem item ) {
                        if ( text == null ) {
                            throw new ArgumentNullException("text");
                        }
                        if ( item == null ) {
                            throw new ArgumentNullException("item");
                        }
                        this._mstrText = text;
                        this._mobjRegexMatches = regexMatches;
                        this._mobjItem = item;
                    }


                    public String Text {
                        get { return this._mstrText; }
                    }


                    public Match[] RegexMatches {
                        get { return this._mobjRegexMatches; }
                    }


                    public HyperTextItem Item {
                        get { return this._mobjItem; }
                    }

                    public override bool Equals( Object obj ) {
                        if ( obj is FilterInfo ) {
                            return ( (FilterInfo)obj )._mstrText == this._mstrText;
                        }
                        throw new InvalidOperationException("obj não é do tipo FilterInfo");
                    }

                    public override int GetHashCode() {
                        return this._mstrText == null ? 0 : this._mstrText.GetHashCode();
                    }
                }
            #endregion Inner Class FilterInfo


            #region Component Designer generated code


            /// <summary>
            /// Container for designer components; Dispose releases it.
            /// </summary>
            private IContainer components;
            private ToolTip tipToolTips;


                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent() {
                    components = new System.ComponentModel.Container();
                    this.tipToolTips = new System.Windows.Forms.ToolTip(components);
                    this.vScroll = new TalnoZa.InternalVScrollBar();
                    this.SuspendLayout();
                    // 
                    // vScroll
                    // 
                    this.vScroll.Dock = System.Windows.Forms.DockStyle.Right;
                    this.vScroll.Location = new System.Drawing.Point(286, 1);
                    this.vScroll.Name = "vScroll";
                    this.vScroll.Size = new System.Drawing.Size(17, 222);
                    this.vScroll.TabIndex = 1;
                    this.vScroll.KeyUpPressed += new System.EventHandler(this.vScroll_KeyUpPressed);
                    this.vScroll.KeyDownPressed += new System.EventHandler(this.vScroll_KeyDownPressed);
                    this.vScroll.KeyPageUpPressed += new System.EventHandler(this.vScroll_KeyPageUpPressed);
                    this.vScroll.KeyPageDownPressed += new System.EventHandler(this.vScroll_KeyPageDownPressed);
                    this.vScroll.KeyEnterPressed += new System.EventHandler(this.vScroll_KeyEnterPressed);
                    this.vScroll.ValueChanged += new System.EventHandler(this.vScroll_ValueChanged);
                    // 
                    // HyperTextBoxItems
                    // 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.BackColor = System.Drawing.Color.White;
                    this.ClientSize = new System.Drawing.Size(304, 224);
                    this.Controls.Add(this.vScroll);
                    this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    this.KeyPreview = true;
                    this.Name = "HyperTextBoxItems";
                    this.Padding = new System.Windows.Forms.Padding(1);
                    this.ShowIcon = false;
                    this.ShowInTaskbar = false;
                    this.Text = "HyperTextBoxItems";
                    this.TopMost = true;
                    this.ResumeLayout(false);

                }


            #endregion Component Designer generated code
            /// <summary>
            /// Direction passed to MoveItemSelection by MoveUp and MoveDown.
            /// </summary>
            private enum MoveDirections {
                Up,
                Down,
            }

        #endregion Inner Classes

        #region IDisposable

        /// <summary>
        /// Releases the designer components before the base form disposal.
        /// </summary>
        protected override void Dispose( Boolean disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
