/*
 * A Windows Forms control that shows a backup calendar and hands all drawing and pointer hit logic
 * to a CalendarRenderer. Two nested adapters connect it to the rest of the code.
 * InternalCalendarView lets a presenter push a new model into the renderer and repaint.
 * InternalCalendarEvents lets the renderer call back to activate a date through Presenter or to
 * change the cursor. Each mouse override passes the pointer location to the renderer and repaints
 * only when the renderer reports NeedsRender. Any exception during painting is caught, and its
 * text is drawn in red.
 */
using System.Windows.Forms;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar
{
    using System.Drawing;

    using Models;
    using Renderers;
    using Renderers.Interfaces;
    using Presenters;
    using Utils;

    /// <summary>
    /// Calendar control definition
    /// </summary>
    public class BackupCalendar : UserControl
    {
        /// <summary>
        /// Created in the constructor and reached by both adapters through Owner. It holds the
        /// current model and the drawing bounds.
        /// </summary>
        private CalendarRenderer _renderer;

        /// <summary>
        /// Gets or sets Presenter
        /// </summary>
        public CalendarPresenter Presenter { get; set; }

        /// <summary>
        /// Calendar View internal adapter
        /// </summary>
        internal class InternalCalendarView : GenericAdapter<BackupCalendar>, Views.ICalendarView
        {
            /// <summary>
            /// constructor
            /// </summary>
            /// <param name="owner">ownerInfo</param>
            public InternalCalendarView(BackupCalendar owner) : base(owner) { }

            /// <summary>
            /// Swapping the model alone shows nothing. Invalidate queues an OnPaint, and the
            /// renderer draws the new model there.
            /// </summary>
            public void Refresh(ICalendarModel model)
            {
                this.Owner._renderer.Model = model;
                this.Owner.Invalidate();
            }
        }

        private class InternalCalendarEvents : GenericAdapter<BackupCalendar>, ICalendarEvents
        {
            public InternalCalendarEvents(BackupCalendar owner)
                : base(owner)
            {
            }

            public void DateActivated(IDateModel model)
            {
                // Presenter has to be assigned before a date can be activated. If it is still
                // null, this line throws a NullReferenceException.
                this.Owner.Presenter.ActivateDate(model);
            }


            public void ShowDefaultCursor()
            {
                this.Owner.Cursor = Cursors.Default;
            }

            public void ShowHandCursor()
            {
                this.Owner.Cursor = Cursors.Hand;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public BackupCalendar()
        {
            InitializeComponent();
            // This runs after InitializeComponent so that the renderer has a model and callbacks
            // before the first paint, even if no presenter has supplied anything yet.
            InitializeDefaultRender();

            // Double buffering with all painting in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints the whole control after each size change.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void InitializeDefaultRender()
        {
            _renderer = new CalendarRenderer();
            _renderer.Model = new CalendarModel(null);
            _renderer.SetCalendarEvents(new InternalCalendarEvents(this));
        }

        #region Event Handling

        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Each mouse handler first calls the base method so that the ordinary mouse events
            // still fire for subscribers. It then updates the renderer and asks for a repaint only
            // when one is needed.
            base.OnMouseLeave(e);
            _renderer.MouseLeave();
            InvalidateIfNeeded();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            _renderer.MouseClick(e.Location);
            InvalidateIfNeeded();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _renderer.MouseDown(e.Location);
            InvalidateIfNeeded();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _renderer.MouseMove(e.Location);
            InvalidateIfNeeded();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _renderer.MouseUp(e.Location);
            InvalidateIfNeeded();
        }

        #endregion

        #region Graphics Handling

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            try
            {
                base.OnPaint(e);
                g.PrepareGraphics();
                // The bounds are reset on every paint, so after a resize the renderer lays out
                // against the current client size.
                _renderer.BoundsF = this.ClientRectangle;
                _renderer.Render(g);
            }
            catch (System.Exception exc)
            {
                // This catch keeps a rendering failure from escaping OnPaint. It clears the
                // surface and writes the full exception text in red instead.
                g.Clear(Color.White);
                g.DrawString(exc.ToString(), this.Font, Brushes.Red, this.ClientRectangle);
            }
        }

        private void InvalidateIfNeeded()
        {
            // Invalidate only marks the control for a later repaint, so several mouse events can
            // be combined into a single paint.
            if (_renderer.NeedsRender())
                this.Invalidate();
        }

        #endregion

        #region Strandard dispose and initcomponet routines
        protected override void Dispose(bool disposing)
        {
            // The container is released only when Dispose is called explicitly, and not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Methods

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents or order of this method with the
        /// code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BackupCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BackupCalendar";
            this.Size = new System.Drawing.Size(569, 430);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
