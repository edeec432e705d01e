/*
 * Dialog that takes a recess date range and a motive description, then either creates recess locks
 * for that range or removes the recess locks that intersect it. Both buttons first check the
 * dates. They then pass a lambda to PermissionManager.Evaluate with the current PersonId. The
 * lambda targets a wrapper that carries the PermissionRequired path and runs Locking or
 * AdjustLocking. Each of those builds its work list on the UI thread and shows a DlgProgress owned
 * by this dialog. It then processes the list on a thread-pool thread, marshalling each progress
 * step and the final close back through WaitThread.MainForm.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    using Caldazo.Academy.Lib;
    using Caldazo.Academy.Lib.AccessProfilePermissions;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.EnumsUtil;
    using Caldazo.Academy.Lib.Singleton;
    using Caldazo.Academy.Lib.Util;
    using TalnoZa.KurupiText;
    using TalnoZa.Patterns;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Windows.Forms;

    public class DlgRecessDateLocking : Form
    {
        private IContainer components;
        private Panel pnlHeader;
        private Panel panel1;
        private DateTimePicker dtpFinalDate;
        private Label label2;
        private Panel pnlActionButtons;
        private Button btOK;
        private Label label3;
        private DateTimePicker dtpInitialDate;
        private Button btnCancel;
        private Label label1;
        private Label label4;
        private Label label5;
        private TextBox tbDescMotive;
        private Label label6;
        private Button btAdjust;
        private KurupiTextBox ktbMotive;

        /// <summary>
        /// Date drops the time of day the picker carries, so callers get midnight of the chosen
        /// day.
        /// </summary>
        public DateTime FinalDate => this.dtpFinalDate.Value.Date;

        public DateTime InitialDate => this.dtpInitialDate.Value.Date;

        public string Motive => this.tbDescMotive.Text;

        /// <summary>
        /// The selected value goes through Int16 into the enum; 0 is passed to DataConvert as the
        /// fallback.
        /// </summary>
        public EnumLockMotive LockMotive => ((EnumLockMotive) DataConvert.ToInt16(this.ktbMotive.SelectedValue, 0));

        public DlgRecessDateLocking()
        {
            this.InitializeComponent();
            // The motive list holds every EnumLockMotive value, but AcademyRecess is selected by
            // its description and the box is then made read-only, so the user cannot pick another
            // motive.
            this.ktbMotive.FillWithEnum<EnumLockMotive>(null);
            this.ktbMotive.SelectItemByText(EnumLockMotive.AcademyRecess.GetDescription());
            this.ktbMotive.ReadOnly = true;
        }

        /// <summary>
        /// The two private wrappers exist to be the targets of the expressions built in the click
        /// handlers; the attribute carries the permission path for that call.
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Planos\\Trancamento por Recesso")]
        private void AcademyRecessAdjustLocking()
        {
            this.AdjustLocking();
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Trancamento por Recesso")]
        private void AcademyRecessLocking()
        {
            this.Locking();
        }

        private void AdjustLocking()
        {
            int progress = 0;
            DlgProgress dlgProgress = new DlgProgress();
            dlgProgress.Show();
            dlgProgress.SetTextByMainForm("Ajustando registros. Aguarde...");
            dlgProgress.Owner = this;
            // The intersecting locks are fetched on the UI thread from whole-day dates, before the
            // worker starts, and their count becomes the progress maximum.
            List<PupilLockHistory> pupilLockList = SchemeUtil.GetIntersectedRecessLock(this.dtpInitialDate.Value.Date, this.dtpFinalDate.Value.Date);
            dlgProgress.SetMaxProgressByMainForm(pupilLockList.Count);
            // The employee id is read once and captured, so every removal in the loop is recorded
            // under the same employee.
            long employeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;
            WaitCallback callBack = delegate (object state) {
                Action workDelegate = null;
                foreach (PupilLockHistory pupilLock in pupilLockList)
                {
                    // Each history record is deleted and then its own period is removed from its
                    // plan link, using the record's dates rather than the dialog's.
                    pupilLock.Delete();
                    PupilUtil.RemoveLockPeriod(pupilLock.RelPupilSchemeIId, pupilLock.InitialDate, pupilLock.FinalDate, employeeId);
                    // The progress delegate is built on the first pass and reused for every later
                    // item.
                    if (workDelegate == null)
                    {
                        workDelegate = () => dlgProgress.SetProgressByMainForm(progress++);
                    }
                    // Invoke blocks until the UI thread has applied the step. The increment of progress
                    // therefore runs only on the UI thread.
                    WaitThread.MainForm.Invoke(workDelegate);
                }
                Action func = () => dlgProgress.Close();
                // BeginInvoke queues the close without making the worker wait for it.
                WaitThread.MainForm.BeginInvoke(func);
            };
            // The method returns as soon as the work is queued, and the dialog stays open.
            ThreadPool.QueueUserWorkItem(callBack);
        }

        private void btAdjust_Click(object sender, EventArgs e)
        {
            // Equal values fail this check, so the end must be later than the start.
            if (this.dtpInitialDate.Value < this.dtpFinalDate.Value)
            {
                PermissionManager instance = SingletonPattern<PermissionManager>.Instance;
                Expression<Action> expression = () => this.AcademyRecessAdjustLocking();
                // The call passes TimeSpan.Zero, false and true to Evaluate along with the
                // authenticated person's id.
                instance.Evaluate(expression, TimeSpan.Zero, false, SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId, true);
            }
            else
            {
                MessageBox.Show("Datas inválidas! Por favor, coloque um intervalo válido de datas.");
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (this.dtpInitialDate.Value < this.dtpFinalDate.Value)
            {
                // Today's date at midnight is never later than the current time, so the start must
                // be tomorrow or later. At 10:00 on day D, a start of D gives D 00:00 > D 10:00,
                // which is false; a start of D+1 passes.
                if (this.dtpInitialDate.Value.Date > DateTime.Now)
                {
                    PermissionManager instance = SingletonPattern<PermissionManager>.Instance;
                    Expression<Action> expression = () => this.AcademyRecessLocking();
                    instance.Evaluate(expression, TimeSpan.Zero, false, SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId, true);
                    return;
                }
            }
            // A failed range check and a start that is not in the future both end here with the
            // same message.
            MessageBox.Show("Datas inválidas! Por favor, coloque um intervalo válido de datas.");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgRecessDateLocking));
            this.pnlHeader = new Panel();
            this.label1 = new Label();
            this.label4 = new Label();
            this.panel1 = new Panel();
            this.ktbMotive = new KurupiTextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.tbDescMotive = new TextBox();
            this.label3 = new Label();
            this.dtpInitialDate = new DateTimePicker();
            this.pnlActionButtons = new Panel();
            this.btAdjust = new Button();
            this.btnCancel = new Button();
            this.btOK = new Button();
            this.label2 = new Label();
            this.dtpFinalDate = new DateTimePicker();
            this.pnlHeader.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlActionButtons.SuspendLayout();
            base.SuspendLayout();
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.label4);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(0x22c, 0x57);
            this.pnlHeader.TabIndex = 2;
            this.label1.Location = new Point(0x15, 0x21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x20b, 0x2d);
            this.label1.TabIndex = 3;
            this.label1.Text = resources.GetString("label1.Text");
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.Location = new Point(0x15, 0x0d);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0xe3, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Cadastro de trancamentos por recesso";
            this.panel1.Controls.Add(this.ktbMotive);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.tbDescMotive);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dtpInitialDate);
            this.panel1.Controls.Add(this.pnlActionButtons);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpFinalDate);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0x57);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x22c, 0xc5);
            this.panel1.TabIndex = 5;
            this.ktbMotive.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ktbMotive.Blocked = false;
            this.ktbMotive.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbMotive.DontProcessValidating = false;
            this.ktbMotive.DontValidate = false;
            this.ktbMotive.EnableAsyncSearch = false;
            this.ktbMotive.InputType = KurupiTextBox.InputTypes.String;
            this.ktbMotive.IsDigits = false;
            this.ktbMotive.IsDropDown = true;
            this.ktbMotive.IsFloat = false;
            this.ktbMotive.Location = new Point(0x18, 0x25);
            this.ktbMotive.MaxTextLength = 0x7fffffff;
            this.ktbMotive.Name = "ktbMotive";
            this.ktbMotive.PopupTimeout = 0x3e8;
            this.ktbMotive.SelectedItem = null;
            this.ktbMotive.ShowPopDown = true;
            this.ktbMotive.ShowPopupOnEnter = false;
            this.ktbMotive.Size = new Size(0xe7, 20);
            this.ktbMotive.TabIndex = 0x2d;
            this.ktbMotive.UseItemsAsHeader = false;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x15, 100);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x6f, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Descrição do Motivo :";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x15, 0x15);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x2d, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Motivo :";
            this.tbDescMotive.Location = new Point(0x18, 0x74);
            this.tbDescMotive.Name = "tbDescMotive";
            this.tbDescMotive.Size = new Size(0x1f2, 20);
            this.tbDescMotive.TabIndex = 11;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x15, 0x3d);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x72, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Início de trancamento:";
            this.dtpInitialDate.Location = new Point(0x18, 0x4d);
            this.dtpInitialDate.Name = "dtpInitialDate";
            this.dtpInitialDate.Size = new Size(0xe7, 20);
            this.dtpInitialDate.TabIndex = 9;
            this.pnlActionButtons.Controls.Add(this.btAdjust);
            this.pnlActionButtons.Controls.Add(this.btnCancel);
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Dock = DockStyle.Bottom;
            this.pnlActionButtons.Location = new Point(0, 0x97);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new Size(0x22c, 0x2e);
            this.pnlActionButtons.TabIndex = 8;
            this.btAdjust.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btAdjust.Location = new Point(0xd4, 0x0b);
            this.btAdjust.Name = "btAdjust";
            this.btAdjust.Size = new Size(0x94, 0x17);
            this.btAdjust.TabIndex = 4;
            this.btAdjust.Text = "&Ajustar no Período";
            this.btAdjust.UseVisualStyleBackColor = true;
            this.btAdjust.Click += new EventHandler(this.btAdjust_Click);
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x1bf, 0x0b);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.Location = new Point(0x16e, 0x0b);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(0x4b, 0x17);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "&Trancar";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x120, 0x3d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x57, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Data de retorno :";
            this.dtpFinalDate.Location = new Point(0x123, 0x4d);
            this.dtpFinalDate.Name = "dtpFinalDate";
            this.dtpFinalDate.Size = new Size(0xe7, 20);
            this.dtpFinalDate.TabIndex = 5;
            base.AcceptButton = this.btOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x22c, 0x11c);
            base.ControlBox = false;
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.pnlHeader);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DlgRecessDateLocking";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Trancamento de Plano";
            base.Paint += new PaintEventHandler(this.OnPaint);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void Locking()
        {
            int progress = 0;
            // Trancar is disabled before the work is queued, and nothing in this class enables it
            // again.
            this.btOK.Enabled = false;
            // The full picker values, including time of day, are sent here. Each triplet supplies
            // the two dates and the long passed as the third argument to LockSchemePeriod.
            List<Triplet<DateTime, DateTime, long>> listTriplet = SchemeUtil.GetRecessIntervals(this.dtpInitialDate.Value, this.dtpFinalDate.Value);
            DlgProgress dlgProgress = new DlgProgress();
            dlgProgress.Show();
            dlgProgress.SetTextByMainForm("Gerando registros. Aguarde...");
            dlgProgress.SetMaxProgressByMainForm(listTriplet.Count);
            dlgProgress.Owner = this;
            // The motive text is read on the UI thread and captured, so the worker never touches
            // the text box.
            string strMotive = this.Motive;
            long employeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;
            WaitCallback callBack = delegate (object state) {
                Action workDelegate = null;
                foreach (Triplet<DateTime, DateTime, long> triple in listTriplet)
                {
                    // The motive enum is fixed to AcademyRecess here; the LockMotive property is
                    // not consulted.
                    SchemeUtil.LockSchemePeriod(triple.ElementA, triple.ElementB, triple.ElementC, strMotive, EnumLockMotive.AcademyRecess, employeeId);
                    if (workDelegate == null)
                    {
                        workDelegate = () => dlgProgress.SetProgressByMainForm(progress++);
                    }
                    WaitThread.MainForm.Invoke(workDelegate);
                }
                Action action = () => dlgProgress.Close();
                WaitThread.MainForm.BeginInvoke(action);
            };
            ThreadPool.QueueUserWorkItem(callBack);
            // DialogResult is set right after queuing and does not wait for the worker; progress
            // keeps showing in DlgProgress.
            base.DialogResult = DialogResult.OK;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Both etched edges are drawn on the form's Graphics with rectangles anchored at the
            // form's origin.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.pnlHeader.Width, this.pnlHeader.Height), Border3DStyle.Etched, Border3DSide.Bottom);
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.panel1.Width, this.panel1.Height), Border3DStyle.Etched, Border3DSide.Top);
        }
    }
}
