/*
 * Draws the month navigation strip and turns mouse input into navigation. Each mouse event is
 * passed to a NavigatorRenderer, which reports back through CalendarNavigatorEvents to change the
 * cursor or to ask the presenter for the previous or next month. The control repaints only when
 * the renderer says it needs to. The presenter pushes the current model in through
 * InternalCalendarNavigator, which hands it to the renderer and schedules a repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.Utils;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Presenters;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Views;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar
{
    public class BackupCalendarNavigator : Control
    {
        private NavigatorRenderer _renderer;

        private CalendarPresenter _presenter;
        /// <summary>
        /// Must be set before the renderer can fire NavigateToLeft or NavigateToRight, since those
        /// call it without a null check; BackupCalendarControl assigns it right after building the
        /// presenter.
        /// </summary>
        public CalendarPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        public BackupCalendarNavigator()
        {
            // Double buffering avoids flicker on repaint, and ResizeRedraw repaints the whole
            // control on every resize so the renderer's bounds follow the new size.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeRender();
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Will be refactored later.")]
        private void InitializeRender()
        {
            _renderer = new NavigatorRenderer();
            // The renderer calls back into this control only through these events, so it needs no
            // reference to the control type itself.
            _renderer.SetEvents(new CalendarNavigatorEvents(this));
        }

        private class CalendarNavigatorEvents : GenericAdapter<BackupCalendarNavigator>, ICalendarNavigatorEvents
        {
            public CalendarNavigatorEvents(BackupCalendarNavigator owner) : base(owner) { }

            public void ShowDefaultCursor()
            {
                Owner.Cursor = Cursors.Default;
            }

            public void ShowHandCursor()
            {
                Owner.Cursor = Cursors.Hand;
            }

            /// <summary>
            /// Left and right map to the previous and next month; the presenter then refreshes both
            /// views, which reaches this control again through InternalCalendarNavigator.Refresh.
            /// </summary>
            public void NavigateToLeft()
            {
                Owner.Presenter.GotoPreviousMonth();
            }

            public void NavigateToRight()
            {
                Owner.Presenter.GotoNextMonth();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            _renderer.MouseClick(e.Location);
            RenderIfNeeded();
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _renderer.MouseDown(e.Location);
            RenderIfNeeded();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _renderer.MouseMove(e.Location);
            RenderIfNeeded();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _renderer.MouseLeave();
            RenderIfNeeded();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _renderer.MouseUp(e.Location);
            RenderIfNeeded();
        }


        /// <summary>
        /// Invalidate is requested only when the renderer's NeedsRender says so, so mouse events
        /// that leave nothing to redraw cause no repaint.
        /// </summary>
        private void RenderIfNeeded()
        {
            if (_renderer.NeedsRender())
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.PrepareGraphics();

            if (_renderer != null)
            {
                // The bounds are taken from ClientRectangle on every paint, so the renderer always
                // lays out against the control's current size.
                _renderer.BoundsF = ClientRectangle;
                _renderer.Render(g);
            }
        }

        internal class InternalCalendarNavigator : GenericAdapter<BackupCalendarNavigator>, INavigatorView
        {
            #region INavigatorView Members

            public InternalCalendarNavigator(BackupCalendarNavigator owner) : base(owner) { }

            /// <summary>
            /// Stores the model on the renderer and invalidates; the drawing itself happens on the
            /// next OnPaint.
            /// </summary>
            public void Refresh(ICalendarModel model)
            {
                Owner._renderer.Model = model;
                Owner.Invalidate();
            }

            #endregion INavigatorView Members
        }
    }
}
