using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.UserNotification
{
    /// <summary>
    /// A notification in the screen's bottom right corner (stacked by Position, as
    /// NotificationManager places them): the person's picture and a message, coloured by the
    /// access error and the birthday as the access screens colour them. It fades in, stays
    /// TimeShow milliseconds, fades out and closes; a click closes it at once.
    /// </summary>
    public class FrmUserNotification : NotificationForm
    {
        private enum FormSituation
        {
            Opening = 1,
            Closing = 2
        }

        private System.ComponentModel.IContainer components;
        private Timer tmrShow;
        private Timer tmrFade;
        private FormSituation _situation = FormSituation.Opening;
        private EnumAccessError _messageError;
        private bool _isBirthday;
        /// <summary>
        /// With tmrFade at 50 ms, a full fade takes about 10 ticks, roughly 0.5 s each way.
        /// </summary>
        private const double OpacityRate = 0.1;

        public FrmUserNotification()
        {
            InitializeComponent();
            // Default is 5 s; callers may change it before the form loads.
            TimeShow = 5000;
            RefreshBackColor();
        }

        public FrmUserNotification(EnumAccessError messageError) : this()
        {
            MessageError = messageError;
        }

        /// <summary>
        /// The notification appears without taking focus from the window in use.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public string Message { get; set; }

        public Image Picture { get; set; }

        /// <summary>Milliseconds the notification stays before it fades out.</summary>
        public int TimeShow { get; set; }

        public EnumAccessError MessageError
        {
            get { return _messageError; }
            set { _messageError = value; RefreshBackColor(); }
        }

        public bool IsBirthday
        {
            get { return _isBirthday; }
            set { _isBirthday = value; RefreshBackColor(); }
        }

        private void RefreshBackColor()
        {
            BackColor = PersonAccessUtil.GetLightColor((short)_messageError, _isBirthday);
            Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var screen = Screen.FromControl(this);
            // Example: screen height 1080, working area 1040, so 40 is reserved. With Position 1
            // and Height 150, Y = 1080 - 150 - 40 = 890.
            var taskbarHeight = screen.Bounds.Height - screen.WorkingArea.Height;
            Location = new Point(screen.Bounds.Width - Width, screen.Bounds.Height - (Position * Height) - taskbarHeight);
            // A WinForms Timer rejects an Interval below 1, so a TimeShow of 0 or less becomes 1
            // ms.
            tmrShow.Interval = Math.Max(TimeShow, 1);
            // Both timers start together, so the time shown counts from load while the fade-in
            // runs. A TimeShow under about 0.5 s starts the fade-out before the form is fully
            // opaque.
            tmrShow.Start();
            tmrFade.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            // A 28-pixel header bar; the picture and the text start at 36, below it.
            g.FillRectangle(Brushes.Black, 0, 0, Width, 28);
            g.DrawString(IsBirthday ? "IntelliBody - Aniversariante" : "IntelliBody", new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point), Brushes.White, 5, 8);
            g.DrawRectangle(Pens.DarkGray, 0, 0, Width - 1, Height - 1);

            var textLeft = 8;
            if (Picture != null)
            {
                g.DrawImage(Picture, new Rectangle(8, 36, 80, 100));
                textLeft = 96;
            }
            if (!string.IsNullOrEmpty(Message))
                g.DrawString(Message, Font, Brushes.Black, new RectangleF(textLeft, 36, Width - textLeft - 8, Height - 44));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Closes at once, skipping the fade-out.
            Close();
        }

        private void OnTmrShowTick(object sender, EventArgs e)
        {
            tmrShow.Stop();
            _situation = FormSituation.Closing;
            tmrFade.Start();
        }

        private void OnTmrFadeTick(object sender, EventArgs e)
        {
            // Form.Opacity is clamped to 0..1, so repeated steps do reach the >= 1 and <= 0 tests.
            Opacity += _situation == FormSituation.Opening ? OpacityRate : -OpacityRate;
            if (Opacity >= 1.0D)
                tmrFade.Stop();
            else if (Opacity <= 0.0D)
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrShow = new System.Windows.Forms.Timer(this.components);
            this.tmrFade = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmrShow
            // 
            this.tmrShow.Tick += new System.EventHandler(this.OnTmrShowTick);
            // 
            // tmrFade
            // 
            this.tmrFade.Interval = 50;
            this.tmrFade.Tick += new System.EventHandler(this.OnTmrFadeTick);
            // 
            // FrmUserNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmUserNotification";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmUserNotification";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
