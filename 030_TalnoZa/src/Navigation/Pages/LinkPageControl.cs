/*
 * Page navigator: it shows page numbers as links inside one LinkLabel, with a window of up to
 * MAX_PAGES consecutive pages starting at mintPageOffset. The CurrentPage and PagesCount setters
 * keep the offset and the current page consistent. Both rebuild the label through UpdatePageLinks,
 * which regenerates the text and all link ranges from scratch. Each link carries a LinkExtraInfo,
 * and lnkPages_LinkClicked reads it to decide whether to jump ten pages, slide the window by one,
 * or just select a page. CurrentPageChanged comes only from the CurrentPage setter, not when
 * PagesCount sets the first page directly.
 */
namespace TalnoZa.Navigation.Pages {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class LinkPageControl: System.Windows.Forms.UserControl {
        public event System.EventHandler CurrentPageChanged;

        /// <summary>
        /// Width of the visible window of page links, and also the distance a "&lt;&lt;" or
        /// "&gt;&gt;" jump moves.
        /// </summary>
        private const int MAX_PAGES = 10;

        /// <summary>
        /// Zero-based index of the first page shown in the window.
        /// </summary>
        private int mintPageOffset = 0;

        private int mintPagesCount = 0;

        /// <summary>
        /// -1 means no page is selected. PagesCount sets it to 0 once pages exist.
        /// </summary>
        private int mintCurrentPage = -1;

        private System.ComponentModel.IContainer components = null;

        private LinkLabel lnkPages;

        public LinkPageControl() {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        [Browsable( false )]
        public int CurrentPage {
            get {
                return mintCurrentPage;
            }

            set {
                if ( mintCurrentPage != value ) {
                    mintCurrentPage = value;
                    // Only positive values are checked, and only against the upper bound
                    // PagesCount - 1.
                    if ( mintCurrentPage > 0 ) {
                        if ( mintCurrentPage >= mintPagesCount ) {
                            throw new InvalidOperationException( "CurrentPage não pode ultrapassar o valor de PagesCount" );
                        }
                    }

                    // A page at or before the window start, or past its last slot (offset + 9),
                    // becomes the new first visible page. For example, with offset 0, setting 12
                    // moves the offset to 12, so the labels start at 13.
                    if ( mintCurrentPage <= mintPageOffset ) {
                        mintPageOffset = mintCurrentPage;
                    }
                    else if ( mintCurrentPage > mintPageOffset + LinkPageControl.MAX_PAGES - 1 ) {
                        mintPageOffset = mintCurrentPage;
                    }

                    // The label is rebuilt before the event is raised, so handlers see the updated
                    // links.
                    this.UpdatePageLinks();

                    if ( this.CurrentPageChanged != null ) {
                        this.CurrentPageChanged.Invoke( this, EventArgs.Empty );
                    }
                }
            }
        }

        [Browsable( true )]
        public int PagesCount {
            get {
                return mintPagesCount;
            }

            set {
                if ( mintPagesCount != value ) {
                    // The count is stored before CurrentPage is assigned below, so that setter's
                    // range check uses the new count.
                    mintPagesCount = value;
                    // A lower count moves the window to the last pages, and a current page past
                    // them to the last page.
                    if ( mintPageOffset >= value || mintCurrentPage >= value ) {
                        // Example: reducing the count from 25 to 12 with offset 15 and current
                        // page 20 gives offset 2 and current page 11. The labels then run from 3
                        // to 12, with 12 as the current page.
                        int newPageOffset = value - LinkPageControl.MAX_PAGES;
                        if ( newPageOffset < 0 ) {
                            newPageOffset = 0;
                        }
                        mintPageOffset = newPageOffset;
                        this.CurrentPage = Math.Max( Math.Min( mintCurrentPage, value - 1 ), 0 );
                    }
                    if ( mintPagesCount > 0 && mintCurrentPage == -1 ) {
                        // The field is set directly, so no CurrentPageChanged is raised for this
                        // initial page.
                        mintCurrentPage = 0;
                    }
                    this.UpdatePageLinks();
                }
            }
        }

        /// <summary>
        /// Builds the text and links from an empty label. With 25 pages, offset 10 and current page
        /// 12, the label reads "&lt;&lt; ... 11 12 13 ... 20 ... &gt;&gt;", and 13 is plain text.
        /// </summary>
        private void UpdatePageLinks() {
            lnkPages.Text = string.Empty;
            lnkPages.Links.Clear();

            if ( mintPagesCount > 0 ) {
                if ( mintPageOffset > 0 ) {
                    this.AddLink( "<<", -1, false, false );
                }

                if ( mintPageOffset > 0 ) {
                    lnkPages.Text += " ...";
                }

                // End of the window, exclusive, cut down to the page count.
                int intLimit = mintPageOffset + LinkPageControl.MAX_PAGES;
                if ( mintPagesCount < intLimit ) {
                    intLimit = mintPagesCount;
                }

                
                for ( int i = mintPageOffset; i < intLimit; i++ ) {
                    if ( i == mintCurrentPage ) {
                        // The current page is appended as plain text, so it cannot be clicked.
                        lnkPages.Text += " " + ( i + 1 ).ToString();
                    }
                    else {
                        // The first and last links of the window are flagged so that clicking them
                        // slides the window by one page.
                        bool blnIsFirst = ( i == mintPageOffset );
                        bool blnIsLast = ( i == intLimit - 1 );
                        this.AddLink( ( i + 1 ).ToString(), i, blnIsFirst, blnIsLast );
                    }
                }

                if ( mintPagesCount > intLimit ) {
                    lnkPages.Text += " ...";
                }

                // ">>" appears only when pages exist beyond the window.
                if ( mintPagesCount > mintPageOffset + LinkPageControl.MAX_PAGES ) {
                    this.AddLink( ">>", -1, false, false );
                }
            }
        }

        /// <summary>
        /// The separating space is appended before the start index is taken, so each link range
        /// covers only its own text. "&lt;&lt;" and "&gt;&gt;" carry page index -1 and are told
        /// apart by their Text.
        /// </summary>
        private LinkLabel.Link AddLink( string text, int pageIndex, bool isFirst, bool isLast ) {
            if ( lnkPages.Text != string.Empty ) {
                lnkPages.Text += " ";
            }

            int intStart = lnkPages.Text.Length;

            LinkExtraInfo leiInfo = new LinkExtraInfo();
            leiInfo.Text = text;
            leiInfo.IsFirst = isFirst;
            leiInfo.IsLast = isLast;
            leiInfo.PageIndex = pageIndex;

            lnkPages.Text += text;

            return lnkPages.Links.Add( intStart, text.Length, leiInfo );
        }

        /// <summary>
        /// Draws a 6-pixel grey strip at the top of the control, at a fixed 20% blend. It lies in
        /// the 10-pixel top padding above the LinkLabel.
        /// </summary>
        private void DrawShadow( System.Drawing.Graphics g, System.Drawing.Rectangle rect )
        {
            Color topColor = Color.Gray;
            Color bottomColor = Color.FromArgb(0, 255, 255, 255);

            Rectangle rectContainerUnderMouse = new Rectangle( rect.X, rect.Y, rect.Width, 6 );
            Rectangle rectangle = new Rectangle( rect.X, rect.Y, rect.Width, 6 );
            LinearGradientBrush lgbBrush = new LinearGradientBrush(rectangle, topColor, bottomColor, LinearGradientMode.Vertical);

            // Configura o Blend
            Blend blend = new Blend();
            blend.Factors = new float[] { 0.2f, 0.2f };
            blend.Positions = new float[] { 0f, 1f };
            lgbBrush.Blend = blend;

            // Desenha a sombra do container
            g.FillRectangle(
                lgbBrush,
                rectContainerUnderMouse );
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint (e);

            this.DrawShadow( e.Graphics, new Rectangle( 0,0,this.Width, this.Height ) );
        }

        /// <summary>
        /// The offset is clamped to at most PagesCount - 10, at least 0 and below PagesCount. For
        /// example, 25 pages with offset 10 and a step of 9 gives 19, clamped to 15. The method
        /// rebuilds the links itself, because the CurrentPage setter skips the rebuild when the
        /// page does not change.
        /// </summary>
        private void IncrementOffset( int step ) {
            mintPageOffset += step;
            if ( mintPageOffset > mintPagesCount - LinkPageControl.MAX_PAGES ) {
                mintPageOffset = mintPagesCount - LinkPageControl.MAX_PAGES;
            }
            if ( mintPageOffset< 0 ) {
                mintPageOffset = 0;
            }
            if ( mintPageOffset >= mintPagesCount ) {
                mintPageOffset = mintPagesCount - 1;
            }
            this.UpdatePageLinks();
        }

        /// <summary>
        /// Only the lower bound of 0 applies here.
        /// </summary>
        private void DecrementOffset( int step ) {
            mintPageOffset -= step;
            if ( mintPageOffset < 0 ) {
                mintPageOffset = 0;
            }
            this.UpdatePageLinks();
        }

        private void lnkPages_LinkClicked(
            object sender,
            System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            LinkExtraInfo leiInfo = (LinkExtraInfo)e.Link.LinkData;
            switch ( leiInfo.Text ) {
                case "<<": {
                    // Example: current page 22 and offset 15 give 12. The offset of 15 is past 12,
                    // so no decrement happens, and the setter then moves the offset to 12.
                    int intNewPageSelect = this.CurrentPage - LinkPageControl.MAX_PAGES;
                    if ( intNewPageSelect < 0 ) {
                        intNewPageSelect = 0;
                    }

                    if ( intNewPageSelect > 0 && mintPageOffset <= intNewPageSelect ) {
                        this.DecrementOffset( LinkPageControl.MAX_PAGES - 1 );
                    }

                    this.CurrentPage = intNewPageSelect;
                    break;
                }

                case ">>": {
                    // Example: 40 pages, offset 0 and current page 5 give 15. Since 15 reaches
                    // offset + 9, the offset advances to 9. The setter keeps 9, so labels 10 to 19
                    // are shown with 16 as the current page.
                    int intNewPageSelect = this.CurrentPage + LinkPageControl.MAX_PAGES;
                    if ( intNewPageSelect > PagesCount - 1 ) {
                        intNewPageSelect = PagesCount - 1;
                    }

                    if ( intNewPageSelect < PagesCount - 1 && intNewPageSelect >= (mintPageOffset + LinkPageControl.MAX_PAGES - 1)) {
                        this.IncrementOffset( LinkPageControl.MAX_PAGES - 1 );
                    }
                    
                    this.CurrentPage = intNewPageSelect;
                    break;
                }

                default: {
                    // Clicking the window's first link slides the window back by one, and clicking
                    // its last link slides it forward by one. For example, offset 10 and a click
                    // on label 11 give offset 9 and current page 10.
                    if ( leiInfo.IsFirst ) {
                        this.DecrementOffset( 1 );
                    }
                    else if ( leiInfo.IsLast ) {
                        this.IncrementOffset( 1 );
                    }

                    this.CurrentPage = leiInfo.PageIndex;
                    break;
                }
            }
        }

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.lnkPages = new LinkLabel();
            this.SuspendLayout();
            // 
            // lnkPages
            // 
            this.lnkPages.ActiveLinkColor = Color.Red;
            this.lnkPages.Dock = DockStyle.Fill;
            this.lnkPages.Font = new Font( "Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lnkPages.ForeColor = Color.Black;
            this.lnkPages.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lnkPages.LinkColor = Color.Gray;
            this.lnkPages.Location = new Point( 0, 10 );
            this.lnkPages.Name = "lnkPages";
            this.lnkPages.Size = new Size( 444, 38 );
            this.lnkPages.TabIndex = 1;
            this.lnkPages.TextAlign = ContentAlignment.TopCenter;
            this.lnkPages.LinkClicked += new LinkLabelLinkClickedEventHandler( this.lnkPages_LinkClicked );
            // 
            // LinkPageControl
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.lnkPages );
            this.DoubleBuffered = true;
            this.Name = "LinkPageControl";
            this.Padding = new Padding( 0, 10, 0, 0 );
            this.Size = new Size( 444, 48 );
            this.ResumeLayout( false );
        }

        private class LinkExtraInfo {
            private string mstrText;
            private int mintPageIndex;
            private bool mblnIsLast;
            private bool mblnIsFirst;
            public bool IsFirst {
                get {
                    return mblnIsFirst;
                }

                set {
                    mblnIsFirst = value;
                }
            }

            public bool IsLast {
                get {
                    return mblnIsLast;
                }

                set {
                    mblnIsLast = value;
                }
            }

            public int PageIndex {
                get {
                    return mintPageIndex;
                }

                set {
                    mintPageIndex = value;
                }
            }

            public string Text {
                get {
                    return mstrText;
                }

                set {
                    mstrText = value;
                }
            }
        }
    }
}
