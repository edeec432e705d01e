/*
 * Shows a borderless, topmost pop-up in the bottom-right corner that announces an available
 * update, counts down 60 seconds and then either runs the update or just closes. Loading positions
 * the form and starts two timers. The fade timer raises Opacity in steps until the form is fully
 * opaque, while the show timer refreshes the progress bar and the remaining-seconds text. The
 * shared _situation field tells the fade timer which way to go, so every close path sets it to
 * Closing through DisposeFading and lets the fade timer call Close once opacity reaches zero.
 * Whether the countdown ends in an update depends on where AllThingsManager reports the program is
 * running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Update;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.UserNotification
{
    public partial class FrmNewVersionNotification : NotificationForm
    {
        private enum FormSituation
        {
            Opening = 1,
            Closing = 2
        }

        /// <summary>
        /// Returning true lets the pop-up appear without taking focus from the window the user is
        /// working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public string Message { get; set; }

        public Image Picture { get; set; }

        /// <summary>
        /// Setting this or IsBirthday repaints the form through RefreshBackColor.
        /// </summary>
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

        protected override CreateParams CreateParams
        {
            get
            {
                // In the designer the extra style is skipped and the base parameters are returned
                // unchanged.
                if (DesignMode) return base.CreateParams;
                const int WS_EX_TOOLWINDOW = 0x00000080;
                var cp = base.CreateParams;
                // WS_EX_TOOLWINDOW keeps the form off the taskbar and out of the Alt+Tab list.
                cp.ExStyle = cp.ExStyle | WS_EX_TOOLWINDOW;
                //No barra de tarefa
                return cp;
            }
        }

        private FormSituation _situation;
        private bool _isBirthday;
        private EnumAccessError _messageError;
        /// <summary>
        /// Opacity step per fade tick, so ten steps go from 0 to 1.
        /// </summary>
        private readonly double _opacityRate = 0.1;
        /// <summary>
        /// Start of the countdown; OnLoad resets it so the 60 seconds count from showing, not from
        /// construction.
        /// </summary>
        private DateTime _createDate = DateTime.Now;
        /// <summary>
        /// Countdown length in milliseconds, also used as the progress bar maximum so elapsed
        /// milliseconds map directly onto the bar.
        /// </summary>
        private int _WAIT_TIME = 60000;

        public FrmNewVersionNotification()
        {
            InitializeComponent();

            _situation = FormSituation.Opening;

            // These override the designer's client size of 300 by 134.
            Height = 150;
            Width = 300;

            RefreshBackColor();

            progressBarUpdate.Maximum = _WAIT_TIME;

            // Replaces the designer's 5000 ms, so the countdown refreshes every 100 ms.
            tmrShow.Interval = 1000/10;
        }

        protected void RefreshBackColor()
        {
            try
            {
                // The color is yellow whatever MessageError or IsBirthday hold; Invalidate sits in
                // finally so a repaint is requested even if setting the color throws.
                BackColor = Color.Yellow;
            }
            finally
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Full screen height minus working-area height; a 1080-pixel screen with a 1040-pixel
        /// working area gives 40.
        /// </summary>
        private int GetTaskbarHeight()
        {
            var currentScreen = Screen.FromControl(this);
            Rectangle workingArea = currentScreen.WorkingArea;
            Rectangle totalArea = currentScreen.Bounds;
            return totalArea.Height - workingArea.Height;
        }

        private int GetScreenWidth()
        {
            Screen currentScreen = Screen.FromControl(this);
            return currentScreen.Bounds.Width;
        }

        private int GetScreenHeight()
        {
            Screen currentScreen = Screen.FromControl(this);
            return currentScreen.Bounds.Height;
        }

        /// <summary>
        /// Only flips direction and restarts the fade timer; OnTmrFadeTick does the actual Close
        /// when opacity reaches zero.
        /// </summary>
        private void DisposeFading()
        {
            _situation = FormSituation.Closing;
            tmrFade.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (DesignMode) return;

            Graphics g = e.Graphics;

            // Paints a gradient background, a gray border, a 28-pixel black header with the title
            // and a separator line under it.
            var rect = new Rectangle(0, 0, Width, Height);
            var backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
                                                                             Color.FromArgb(75, 176, 196, 222),
                                                                             Color.WhiteSmoke, 90f);

            g.FillRectangle(backBrush, rect);
            g.DrawRectangle(new Pen(Brushes.DarkGray), 0, 0, Width, Height - 1);
            g.FillRectangle(Brushes.Black, 0, 0, Width, 28);

            g.DrawString("IntelliBody",
                         new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point),
                         Brushes.White,
                         5, 8);

            g.DrawLine(new Pen(Brushes.DarkGray), 0, 28, Width, 28);

            backBrush.Dispose();
        }

        /// <summary>
        /// Lays out image, title and image in a row: the title box is as wide as the measured text
        /// and as tall as the image, and the second image starts right after it.
        /// </summary>
        private void DrawBirthdayTitle(Graphics g, Point location)
        {
            const string title = "Aniversariante";
            var titleFont = new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point);
            Image img = Properties.Resources.birthday_baloons;

            PointF point = location;

            g.DrawImage(img, point);
            point.X += img.Width;

            SizeF stringSize = g.MeasureString(title, titleFont);

            var titleRect = new RectangleF(point, new SizeF(stringSize.Width, img.Height));
            var format = new StringFormat();
            format.LineAlignment = format.Alignment = StringAlignment.Center;

            g.DrawString(title, titleFont, Brushes.White, titleRect, format);
            point.X += titleRect.Width;

            g.DrawImage(img, point);
        }

        private Image ImageResizer(Image img)
        {
            return null;
        }


        private void OnTmrShowTick(object sender, EventArgs e)
        {
            // Elapsed milliseconds since _createDate. After 42500 ms the bar shows 42500 of 60000
            // and the text gets 17500 / 1000m = 17.5 before ToInt16.
            var actualWaitTime = (int)((DateTime.Now - _createDate).TotalMilliseconds);
            // Value is only set below _WAIT_TIME, which keeps it within the bar's Maximum.
            if (actualWaitTime < _WAIT_TIME)
            {
                progressBarUpdate.Value = actualWaitTime;

                // Running from the application data folder and not the developer folder, the text
                // promises an automatic update; otherwise it says the update will be postponed.
                if (SingletonPattern<AllThingsManager>.Instance.IsRunningInAppDataFolder() && !SingletonPattern<AllThingsManager>.Instance.IsRunningInDeveloprFolder())
                    lbMessage.Text = "Foi detectada uma atualização para o seu software. " + Environment.NewLine
                    + "Caso não escolha umas das opções abaixo o software " + Environment.NewLine
                    + "será atualizado automaticamente em " + ((_WAIT_TIME - actualWaitTime) / 1000m).ToInt16() + " segundos";
                else
                    lbMessage.Text = "Foi detectada uma atualização para o seu software. " + Environment.NewLine
                    + "Caso não escolha umas das opções abaixo a atualização " + Environment.NewLine
                    + "será postergada automaticamente em " + ((_WAIT_TIME - actualWaitTime) / 1000m).ToInt16() + " segundos";
            }
            else
            {
                // Stopping first keeps later ticks from re-entering this branch and calling
                // UpdateNow again while the form fades.
                tmrShow.Stop();
                DisposeFading();
                if (SingletonPattern<AllThingsManager>.Instance.IsRunningInAppDataFolder() && !SingletonPattern<AllThingsManager>.Instance.IsRunningInDeveloprFolder())
                    UpdateNow();
            }
        }

        private void OnTmrFadeTick(object sender, EventArgs e)
        {
            if (DesignMode) return;

            if (_situation == FormSituation.Opening)
                Opacity += _opacityRate;
            else
                Opacity -= _opacityRate;

            // Reaching full opacity ends the fade-in; reaching zero during a fade-out closes the
            // form.
            if (Opacity == 1.0D)
                tmrFade.Stop();
            else if (Opacity == 0.0D)
                Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Right edge on the screen edge, raised by Position form heights plus the taskbar. A
            // 1920x1080 screen, a 300x150 form, Position 1 and a 40-pixel taskbar give (1620,
            // 890).
            Location = new Point(GetScreenWidth() - Width,
                                 GetScreenHeight() - (Position * Height) - GetTaskbarHeight());
            _createDate = DateTime.Now;
            if (DesignMode) return;

            // With _situation still Opening, starting tmrFade here fades the form in while the
            // countdown runs.
            tmrShow.Start();
            tmrFade.Start();
        }

        private void OnClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                // A right click dismisses the pop-up by fading it out; other buttons do nothing.
                case MouseButtons.Right:
                    DisposeFading();
                    break;
                case MouseButtons.Left:
                    break;
                default:
                    break;
            }
        }

        private void btnUpdateNow_Click(object sender, EventArgs e)
        {
            UpdateNow();
        }

        /// <summary>
        /// Static, so it uses no form state: it asks a new UpdateManager about
        /// "caldazo.bodybuilder" with InfoKey and calls DoUpdate only when HaveNewVersion returns
        /// true.
        /// </summary>
        private static void UpdateNow()
        {
            UpdateManager updateManager = new UpdateManager();
            if (updateManager.HaveNewVersion("caldazo.bodybuilder", UpdateConfiguration.Instance.InfoKey, true, true, true))
            {
                updateManager.DoUpdate(true, true);
            }
        }

        private void btnUpdateLater_Click(object sender, EventArgs e)
        {
            // Stopping the countdown before fading keeps the expiry branch from ever calling
            // UpdateNow.
            tmrShow.Stop();
            DisposeFading();
        }
    }
}
