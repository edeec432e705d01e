using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Data;

namespace Caldazo.Academy.Lib
{
    /// <summary>
    /// Start window of the program: shows what the start is doing (a state and a message) and the
    /// progress of the database updates. It is used through static members from the start code,
    /// which may run on other threads than the one that showed it.
    /// </summary>
    public class FrmSplash : Form
    {
        public enum State
        {
            Updating,
            LicenseValidation,
            WaitConnection,
            UpdatingDatabase,
            LoadingPlugins,
            BackupDatabase,
            WaitProcess
        }

        /// <summary>
        /// _sync guards only the creation and clearing of _form. Change reads _form without it,
        /// works on its own copy, and checks IsDisposed instead.
        /// </summary>
        private static readonly object _sync = new object();
        private static FrmSplash _form;
        private static State _splashState = State.WaitConnection;

        private Label lblTitle;
        private Label lblState;
        private Label lblMessage;
        private ProgressBar pgbProgress;

        public FrmSplash()
        {
            InitializeComponent();
        }

        /// <summary>The splash window while it is shown, else null.</summary>
        public static FrmSplash Form
        {
            get { return _form; }
        }

        public static State SplashState
        {
            get { return _splashState; }
            set
            {
                // The state is kept even with no window, so a later ShowSplash shows it.
                _splashState = value;
                Change(form =>
                {
                    form.lblState.Text = GetStateText(value);
                    // The bar shows only while updating the database. OnUpdateChange makes it
                    // visible again on every progress report.
                    form.pgbProgress.Visible = value == State.UpdatingDatabase;
                });
            }
        }

        public static void ShowSplash()
        {
            lock (_sync)
            {
                if (_form != null)
                    return;
                _form = new FrmSplash();
                _form.lblState.Text = GetStateText(_splashState);
                _form.Show();
            }
            // Pumps messages so the new window paints while this thread goes on with the start
            // work.
            Application.DoEvents();
        }

        public static void CloseSplash()
        {
            FrmSplash form;
            lock (_sync)
            {
                // Taking and clearing _form under the lock makes a second CloseSplash find null
                // and return. Change calls made after this point do nothing.
                form = _form;
                _form = null;
            }
            if (form == null || form.IsDisposed)
                return;
            // Close must run on the thread that owns the window. BeginInvoke queues it without
            // waiting.
            if (form.InvokeRequired)
                form.BeginInvoke(new Action(form.Close));
            else
                form.Close();
        }

        public static void ShowMessage(string message)
        {
            Change(form => form.lblMessage.Text = message);
        }

        /// <summary>Progress of the database updates (DatabaseUpdates.OnUpdateChange).</summary>
        public static void OnUpdateChange(object sender, DatabaseUpdates.UpdateArgs e)
        {
            Change(form =>
            {
                form.pgbProgress.Visible = true;
                // ProgressBar throws outside Minimum..Maximum (0..100 here), so 130 shows as 100
                // and -5 as 0.
                form.pgbProgress.Value = Math.Max(0, Math.Min(100, e.UpdateProgress));
            });
        }

        private static void Change(Action<FrmSplash> change)
        {
            FrmSplash form = _form;
            if (form == null || form.IsDisposed)
                return;
            if (form.InvokeRequired)
            {
                // The window may close before the queued change runs, so IsDisposed is checked
                // again. This path neither refreshes nor pumps messages.
                form.BeginInvoke(new Action(() =>
                {
                    if (!form.IsDisposed)
                        change(form);
                }));
                return;
            }
            change(form);
            // On the owning thread, which is busy with start work, Refresh and DoEvents make the
            // change appear at once.
            form.Refresh();
            Application.DoEvents();
        }

        private static string GetStateText(State state)
        {
            switch (state)
            {
                case State.Updating:
                    return "Verificando atualizações";
                case State.LicenseValidation:
                    return "Validando licença";
                case State.UpdatingDatabase:
                    return "Atualizando banco de dados";
                case State.LoadingPlugins:
                    return "Carregando módulos";
                case State.BackupDatabase:
                    return "Efetuando backup do banco de dados";
                case State.WaitProcess:
                    return "Aguardando processos";
                // Also covers WaitConnection, the initial state.
                default:
                    return "Aguardando conexão";
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblState = new Label();
            this.lblMessage = new Label();
            this.pgbProgress = new ProgressBar();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Tahoma", 20F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(12, 30);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(416, 40);
            this.lblTitle.Text = "Caldazo IntelliBody";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblState
            // 
            this.lblState.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.lblState.ForeColor = Color.White;
            this.lblState.Location = new Point(12, 120);
            this.lblState.Name = "lblState";
            this.lblState.Size = new Size(416, 20);
            this.lblState.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new Font("Tahoma", 8.25F);
            this.lblMessage.ForeColor = Color.White;
            this.lblMessage.Location = new Point(12, 145);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(416, 20);
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pgbProgress
            // 
            this.pgbProgress.Location = new Point(40, 175);
            this.pgbProgress.Name = "pgbProgress";
            this.pgbProgress.Size = new Size(360, 14);
            this.pgbProgress.Visible = false;
            // 
            // FrmSplash
            // 
            this.BackColor = Color.FromArgb(0, 84, 147);
            this.ClientSize = new Size(440, 210);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pgbProgress);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Caldazo IntelliBody";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
