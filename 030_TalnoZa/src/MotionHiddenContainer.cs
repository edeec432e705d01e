/*
 * Collapsible panel: clicking the 20-pixel header strip at the top toggles Expanded, and the
 * control then grows or shrinks its own height over several timer ticks to reveal or hide an inner
 * control hosted in pnlContainer. Setting InnerControl places that control in the panel and
 * records its height, and that height seeds the step of each animation. All instances share one
 * static WinForms timer and a list of instances in motion. ActivateTimer and DeactivateTimer keep
 * the timer enabled exactly while that list is non-empty, and each tick calls UpdateMotion on
 * every listed instance until its step runs out. Painting draws the header in three layers:
 * background and shadow, then arrow icon, then caption.
 */
namespace TalnoZa {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using TalnoZa.Security;

    public class MotionHiddenContainer: System.Windows.Forms.UserControl {
        /// <summary>
        /// Height of the clickable header strip in pixels. It is also the lowest height a shrinking
        /// control is clamped to, and the shared timer reuses it as its interval in milliseconds.
        /// </summary>
        private const int MINIMUM_VERTICAL_SIZE = 20;

        /// <summary>
        /// Fraction of the remaining step that is removed on each tick, so each height change is
        /// about half of the previous one.
        /// </summary>
        private const double GROWN_TAX = 0.5;

        /// <summary>
        /// Raised as soon as the flag flips, before any height has changed.
        /// </summary>
        public event System.EventHandler ExpandedChanged;

        /// <summary>
        /// Raised by UpdateMotion once the step is used up and the panel's final visibility is set.
        /// </summary>
        public event System.EventHandler ExpansionTerminated;

        /// <summary>
        /// Inner control height minus 3, recorded when InnerControl is set. ResetMotion restores
        /// mintStep to it after every animation.
        /// </summary>
        private int mintVerticalSize = MINIMUM_VERTICAL_SIZE;

        private bool mblnIsGrown;

        private bool mblnIsMouseOver;

        private Image mobjImgGrow;

        private Image mobjImgShrink;

        private Control mobjInnerControl;

        private string mstrText = string.Empty;

        /// <summary>
        /// Remaining step of the current animation. UpdateMotion halves it on each tick.
        /// </summary>
        private int mintStep;

        /// <summary>
        /// A single timer serves every instance, so many containers animating together cost only
        /// one tick handler.
        /// </summary>
        private static Timer tmrUniqueTimer;
        /// <summary>
        /// Instances currently in motion. Membership is what IsMyTimerOn tests and what keeps the
        /// timer running.
        /// </summary>
        private static List<MotionHiddenContainer> mhcTimerActivatedList;

        private System.ComponentModel.IContainer components = null;

        private Panel pnlContainer;

        public MotionHiddenContainer() {
            // Outside the designer, construction throws when Registration.Instance.IsValid is
            // false, before any child control is created.
            if ( !DesignMode && !Registration.Instance.IsValid ) {
                throw new System.InvalidProgramException();
            }

            this.InitializeComponent();

            // User painting, double buffering and repaint on resize let the header be redrawn at
            // the new width without flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.LoadImages();
        }

        /// <summary>
        /// Copies the given control's height onto the inner control. While expanded, it also sets
        /// this control to Padding.Top plus that height and sizes the panel to match. While
        /// collapsed, only the inner height changes, and the next expansion picks it up through the
        /// Expanded setter.
        /// </summary>
        public void AdjustBounds( Control control ) {
            mobjInnerControl.Height = control.Height;
            if ( this.Expanded ) {
                this.Height = this.Padding.Top + mobjInnerControl.Height;
                pnlContainer.Height = mobjInnerControl.Height;
            }
        }

        /// <summary>
        /// Expanded: the height becomes 60 plus newHeight, and the inner control is not touched.
        /// Collapsed: only the inner control takes the new height.
        /// </summary>
        public void AdjustBounds( int newHeight ) {
            if ( this.Expanded ) {
                this.Height = 60 + newHeight;
            }
            else {
                this.mobjInnerControl.Height = newHeight;
            }
        }

        private void LoadImages() {
            mobjImgGrow =
                CaldazoUtils.LoadImageFromResource(
                    this.GetType().Assembly,
                    "TalnoZa.res.Icons.MotionHiddenContainer.Grow.gif" );

            mobjImgShrink =
                CaldazoUtils.LoadImageFromResource(
                    this.GetType().Assembly,
                    "TalnoZa.res.Icons.MotionHiddenContainer.Shrink.gif" );

            this.ToString();
        }
        /// <summary>
        /// Header rectangle at the top, full width and 20 high. Hit tests and painting both use it,
        /// so the clickable area and the drawn strip always match.
        /// </summary>
        private Rectangle CreateRectangle() {
            return new Rectangle( 0, 0, this.Width, MotionHiddenContainer.MINIMUM_VERTICAL_SIZE );
        }

        #region Properties

        public bool Expanded {
            get {
                return mblnIsGrown;
            }

            set {
                // Does nothing when the value is unchanged or no inner control is set, so a
                // container without content never animates.
                if ( ( mblnIsGrown != value ) && ( mobjInnerControl != null ) ) {

                    // The panel stays hidden during the motion. ResetMotion shows it again only
                    // once expansion has finished.
                    pnlContainer.Visible = false;
                    // Leaving the list and then rejoining it restarts a running animation from the
                    // full inner height instead of continuing from the leftover step.
                    MotionHiddenContainer.DeactivateTimer(this);
                    
                    // For example, a step of 100 gives height changes of 50, 25, 13, 7, 4, 2, 1
                    // and 1 over eight ticks.
                    mintStep = mobjInnerControl.Height;
                    mblnIsGrown = value;

                    // Aciona o evento de notificação "Container Expandido"
                    if ( this.ExpandedChanged != null ) {
                        this.ExpandedChanged.Invoke( this, EventArgs.Empty );
                    }
                    
                    // Inicia o processo de expansão/contração efetivamente
                    MotionHiddenContainer.ActivateTimer(this);
                }
            }
        }

        [Browsable( true )]
        public string Caption {
            get {
                return mstrText; 
            }

            set {
                // Repaints only on a real change of text.
                if ( mstrText != value ) {
                    mstrText = value;
                    this.Invalidate();
                }
            }
        }

        public Control InnerControl {
            get {
                return mobjInnerControl; 
            }

            set {
                if ( mobjInnerControl != value ) {
                    mobjInnerControl = value;

                    // Limpa os painéis
                    pnlContainer.Select();
                    // Layout is suspended around the clear and add so the panel lays out once.
                    pnlContainer.SuspendLayout();
                    pnlContainer.Controls.Clear();

                    // Ajusta os paddigs
                    this.Padding = new Padding( 0, 30, 0, 0 );
                    
                    // Ajusta o tamanho da caixa
                    if ( mobjInnerControl != null ) {
                        // The container takes the inner control's back color, so the area around
                        // the panel matches it.
                        this.BackColor = mobjInnerControl.BackColor;
                        pnlContainer.Controls.Add( mobjInnerControl );
                        pnlContainer.Height = mobjInnerControl.Height;
                        mobjInnerControl.Select();
                        mobjInnerControl.Dock = DockStyle.Bottom;
                        mobjInnerControl.Select();
                        // For example, an inner control 200 high gives a step of 197. With no
                        // inner control both values are 0.
                        mintStep =
                            mintVerticalSize = mobjInnerControl.Height - 3;
                    }
                    else {
                        mintStep =
                            mintVerticalSize = 0;
                    }

                    pnlContainer.ResumeLayout();
                }
            }
        }

        #endregion Properties

        #region Eventos

        /// <summary>
        /// OnMouseMove stops firing once the pointer leaves, so the highlight and hand cursor are
        /// cleared here.
        /// </summary>
        protected override void OnMouseLeave( EventArgs e ) {
            base.OnMouseLeave( e );
            mblnIsMouseOver = false;
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }
        protected override void OnMouseMove( MouseEventArgs e ) {
            base.OnMouseMove( e );
            // Only the header strip counts as hot. Moving over the panel area restores the default
            // cursor.
            Rectangle rectClientRect = this.CreateRectangle();
            bool blnIsMouseOver = CaldazoUtils.HitTest(
                new Point( e.X, e.Y ),
                rectClientRect );

            if ( blnIsMouseOver ) {
                // Troca o mouse
                if ( this.Cursor != Cursors.Hand ) {
                    this.Cursor = Cursors.Hand;
                }
            }
            else {
                // Restaura o mouse
                if ( this.Cursor != Cursors.Default ) {
                    this.Cursor = Cursors.Default;
                }
            }
		    
            // Stands for icon highlight
            if ( mblnIsMouseOver != blnIsMouseOver ) {
                mblnIsMouseOver = blnIsMouseOver;
                // Repaints only when the hover state flips, not on every mouse move.
                this.Invalidate();
            }
        }
        protected override void OnMouseDown( MouseEventArgs e ) {
            base.OnMouseDown( e );
            Rectangle rectClientRect = this.CreateRectangle();
            // Clicks are ignored while this instance is still in the motion list, so repeated
            // clicks cannot restart an animation midway.
            if ( rectClientRect.Contains( e.X, e.Y ) &&
                !IsMyTimerOn( this ) ) {
                    this.Expanded = !Expanded;
            }
            // Takes focus on every click, inside the header or not.
            this.Select( true, true );
        }
        protected override void OnMouseUp( MouseEventArgs e ) {
            base.OnMouseUp( e );
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The registration check is repeated on every paint, not only at construction.
            if (!this.DesignMode && !Registration.Instance.IsValid)
            {
                throw new System.InvalidProgramException();
            }

            base.OnPaint( e );

            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            Rectangle rectClient = this.CreateRectangle();

            // The layer order matters: background and shadow first, so the icon and caption are
            // drawn over them.
            DrawSelectionLayer( e.Graphics, rectClient );
            this.DrawImagesLayer( e.Graphics, rectClient );
            this.DrawTitleLayer( e.Graphics, rectClient );
        }

        #endregion Eventos

        #region Implementação interna
        /// <summary>
        /// The caption starts 15 pixels in to clear the icon drawn at x = 5, and it is centered
        /// vertically in the header. While hovered it is drawn with an underlined copy of the
        /// control's font.
        /// </summary>
        protected void DrawTitleLayer( Graphics g, Rectangle rect ) {
            Rectangle rectString = new Rectangle(
                rect.X + 15,
                rect.Y,
                rect.Width,
                rect.Height );
            Font ftFont = this.Font;
            if ( mblnIsMouseOver ) {
                ftFont = new Font( this.Font, FontStyle.Underline );
            }
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(
                mstrText,
                ftFont,
                new SolidBrush(Color.Black),
                rectString,
                sf );
        }
        /// <summary>
        /// Fills the header with translucent LightSteelBlue (alpha 70) while hovered and WhiteSmoke
        /// otherwise, draws a shadow strip just under the header, and draws grey lines at the
        /// header's top and bottom edges.
        /// </summary>
        protected void DrawSelectionLayer( Graphics g, Rectangle rect ) {
            Color colorFirst = Color.Empty;
            if ( mblnIsMouseOver ) {
                colorFirst = Color.FromArgb(70,Color.LightSteelBlue);
            }
            else {
                colorFirst = Color.WhiteSmoke;
            }

            Color colorSecond = Color.Black;
            Color colorThird = Color.FromArgb(0, 255, 255, 255);
            Color colorFourth = Color.FromArgb(200,200,200);
            int intSize = 6;
            // An inner control implementing IMotionInnerControl with a non-null FirstColor
            // supplies the strip's end color and makes the strip 10 pixels high instead of 6.
            if ( this.InnerControl is IMotionInnerControl ) {
                if (((IMotionInnerControl)this.InnerControl).FirstColor != null )
                {
                    colorThird = ((IMotionInnerControl)this.InnerControl).FirstColor ?? colorThird;
                    intSize = 10;
                }
            }

            Rectangle rectContainerUnderMouse = new Rectangle( rect.X, rect.Bottom, rect.Width, intSize );
            Rectangle rectangle = new Rectangle( rect.X, rect.Bottom, rect.Width, intSize );
            LinearGradientBrush lgbBrush = new LinearGradientBrush(rectangle, colorSecond, colorThird, LinearGradientMode.Vertical);

            // Configura o Blend
            Blend blend = new Blend();
            // With both factors at 0.2, the brush gives a fixed 20% mix toward colorThird over
            // black across the whole strip.
            blend.Factors = new float[] { 0.2f, 0.2f };
            blend.Positions = new float[] { 0f, 1f };
            lgbBrush.Blend = blend;

            // Desenha a sombra do container
            g.FillRectangle(
                lgbBrush,
                rectContainerUnderMouse );

            // Desenha a seleção
            g.FillRectangle( new SolidBrush( colorFirst ), rect );

            // Desenha o retângulo de cima
            g.DrawLine( new Pen(colorFourth), rect.X, rect.Y, rect.Right, rect.Y );

            // Desenha o retângulo de baixo
            g.DrawLine( new Pen(Color.FromArgb(200,200,200)), rect.X, rect.Bottom, rect.Right, rect.Bottom );
        }
        /// <summary>
        /// Uses the grow icon while expanded and the shrink icon otherwise. Because the flag flips
        /// at the start of an animation, the icon changes at once. The icon is centered in the
        /// header: a 16-pixel icon gives y = 0 + (20 - 16) / 2 = 2.
        /// </summary>
        protected void DrawImagesLayer( Graphics g, Rectangle rect ) {
            Image imgToDraw = null;
            if( mblnIsGrown ) {
                imgToDraw = this.mobjImgGrow;
            }
            else {
                imgToDraw = this.mobjImgShrink;
            }

            g.DrawImage(
                imgToDraw,
                5,
                rect.Y + (rect.Height - imgToDraw.Height) / 2 );
        }

        /// <summary>
        /// Ends the motion: the instance leaves the timer list, the step is restored for the next
        /// toggle, and the panel is shown only if the final state is expanded.
        /// </summary>
        private void ResetMotion() {
            MotionHiddenContainer.DeactivateTimer(this);
            this.mintStep = this.mintVerticalSize;
            this.pnlContainer.Visible = this.Expanded;
        }
        
        private void UpdateMotion() {
            // The parent's layout is suspended while this height changes, so docked siblings are
            // re-laid out once per tick. This needs a non-null Parent.
            this.Parent.SuspendLayout();
            // The truncated half is taken off the step, and what remains is applied. For 100 this
            // gives 50, 25, 13, 7, 4, 2, 1, 1, which add up to 103.
            int intNewStep = (int)( MotionHiddenContainer.GROWN_TAX * this.mintStep );
            mintStep -= intNewStep;

            if ( mblnIsGrown ) {
                this.Height += mintStep;
            }
            else {
                // When shrinking, the height never drops below the 20-pixel header, so the strip
                // stays clickable.
                this.Height -= mintStep;
                if ( this.Height < MotionHiddenContainer.MINIMUM_VERTICAL_SIZE ) {
                    this.Height = MotionHiddenContainer.MINIMUM_VERTICAL_SIZE;
                }
            }

            // intNewStep reaches 0 only when mintStep was 1 before this tick, and that tick has
            // still moved the height by 1.
            if ( intNewStep == 0 ) {
                this.ResetMotion();
                if ( this.ExpansionTerminated != null ) {
                    this.ExpansionTerminated.Invoke( this, EventArgs.Empty );
                }
                this.Parent.ResumeLayout( true );
                // Invalidate(true) also repaints child controls, including the panel that
                // ResetMotion may have just shown.
                this.Invalidate( true );
            }
            else {
                this.Parent.ResumeLayout( true );
            }
        }

        #endregion Implementação interna

        #region Logica do Timer

        /// <summary>
        /// One timer for all instances: it ticks every 20 ms and stays disabled until the first
        /// activation.
        /// </summary>
        static MotionHiddenContainer() {
            mhcTimerActivatedList = new List<MotionHiddenContainer>();
            tmrUniqueTimer = new Timer();
            tmrUniqueTimer.Interval = (int)MotionHiddenContainer.MINIMUM_VERTICAL_SIZE;
            tmrUniqueTimer.Enabled = false;
            tmrUniqueTimer.Tick += new System.EventHandler(tmrUniqueTimer_Tick);
        }

        static bool IsMyTimerOn( MotionHiddenContainer mhcContainer ) {
            return MotionHiddenContainer.mhcTimerActivatedList.Contains( mhcContainer );
        }
            
        static void ActivateTimer( MotionHiddenContainer mhcContainer ) {
            // An instance is never listed twice. The timer is switched on only when the first
            // instance joins an empty list.
            if ( !MotionHiddenContainer.mhcTimerActivatedList.Contains( mhcContainer ) ) {
                if ( MotionHiddenContainer.mhcTimerActivatedList.Count == 0 ) {
                    MotionHiddenContainer.tmrUniqueTimer.Enabled = true;
                }
                MotionHiddenContainer.mhcTimerActivatedList.Add( mhcContainer );
            }
        }

        static void DeactivateTimer( MotionHiddenContainer mhcContainer ) {
            if ( MotionHiddenContainer.mhcTimerActivatedList.Contains( mhcContainer ) ) {
                MotionHiddenContainer.mhcTimerActivatedList.Remove( mhcContainer );
                // The timer stops only when the last moving instance leaves.
                if ( MotionHiddenContainer.mhcTimerActivatedList.Count == 0 ) {
                    MotionHiddenContainer.tmrUniqueTimer.Enabled = false;
                }
            }
        }

        static void tmrUniqueTimer_Tick( object sender, EventArgs e ) {
            // UpdateMotion can call ResetMotion, which removes the instance from the list.
            // Iterating over a copy keeps that removal from disturbing the loop.
            MotionHiddenContainer[] mhcList = MotionHiddenContainer.mhcTimerActivatedList.ToArray();
            foreach ( MotionHiddenContainer mhc in mhcList ) {
                mhc.UpdateMotion();
            }
        }

        #endregion Logica do Timer

        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            // A container disposed while it moves leaves the shared timer's list.
            if ( disposing ) {
                MotionHiddenContainer.DeactivateTimer( this );
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.pnlContainer = new Panel();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.Dock = DockStyle.Fill;
            this.pnlContainer.Location = new Point( 0, 20 );
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size( 462, 182 );
            this.pnlContainer.TabIndex = 0;
            this.pnlContainer.Visible = false;
            // 
            // MotionHiddenContainer
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.pnlContainer );
            this.Name = "MotionHiddenContainer";
            this.Padding = new Padding( 0, 20, 0, 0 );
            this.Size = new Size( 462, 202 );
            this.ResumeLayout( false );
        }
    }
}
