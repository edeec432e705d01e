using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Progress of a long task: a text and a bar. SetProgress/SetMaxProgress may be called from
    /// any thread; the ...ByMainForm variants run through the program's main window
    /// (WaitThread.MainForm) when there is one. Created with an event, it sets the event once it
    /// is shown, so a worker knows when it may report.
    /// </summary>
    public class DlgProgress : Form
    {
        /// <summary>
        /// Null when the parameterless constructor is used; OnShown then signals nothing.
        /// </summary>
        private readonly ManualResetEvent _shownEvent;
        private Label lblText;
        private ProgressBar pgbProgress;

        public DlgProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller owns the event. The dialog only sets it and never resets or disposes it.
        /// </summary>
        public DlgProgress(ManualResetEvent shownEvent)
            : this()
        {
            _shownEvent = shownEvent;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_shownEvent != null)
                _shownEvent.Set();
        }

        public void SetText(string text)
        {
            Run(() => lblText.Text = text);
        }

        public void SetMaxProgress(int maximum)
        {
            Run(() =>
            {
                // ProgressBar rejects a negative Maximum, so a negative count shows an empty bar
                // with maximum 0. Value restarts at 0 for the new count.
                pgbProgress.Maximum = Math.Max(maximum, 0);
                pgbProgress.Value = 0;
            });
        }

        public void SetProgress(int value)
        {
            // Clamped because Value outside 0..Maximum throws. With Maximum 50, a value of 70
            // shows 50 and -3 shows 0. Maximum is read on the UI thread.
            Run(() => pgbProgress.Value = Math.Max(0, Math.Min(value, pgbProgress.Maximum)));
        }

        public void SetTextByMainForm(string text)
        {
            RunByMainForm(() => SetText(text));
        }

        public void SetMaxProgressByMainForm(int maximum)
        {
            RunByMainForm(() => SetMaxProgress(maximum));
        }

        public void SetProgressByMainForm(int value)
        {
            RunByMainForm(() => SetProgress(value));
        }

        private void Run(Action action)
        {
            // Reports arriving after the dialog is disposed are dropped instead of failing.
            if (IsDisposed)
                return;
            // Invoke is synchronous: the calling worker waits until the UI thread has applied the
            // change.
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Runs inline without a usable main window or when already on its thread. Run then still
        /// switches to the dialog's thread if needed.
        /// </summary>
        private static void RunByMainForm(Action action)
        {
            Form mainForm = WaitThread.MainForm;
            if (mainForm != null && !mainForm.IsDisposed && mainForm.InvokeRequired)
                mainForm.Invoke(action);
            else
                action();
        }

        private void InitializeComponent()
        {
            this.lblText = new Label();
            this.pgbProgress = new ProgressBar();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new Point(12, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(360, 20);
            this.lblText.Text = "Aguarde...";
            // 
            // pgbProgress
            // 
            this.pgbProgress.Location = new Point(12, 34);
            this.pgbProgress.Name = "pgbProgress";
            this.pgbProgress.Size = new Size(360, 18);
            // 
            // DlgProgress
            // 
            this.ClientSize = new Size(384, 66);
            this.ControlBox = false;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.pgbProgress);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DlgProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Processando";
            this.ResumeLayout(false);
        }
    }
}
