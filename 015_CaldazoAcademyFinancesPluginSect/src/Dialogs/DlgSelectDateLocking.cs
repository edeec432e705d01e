using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.EnumsUtil;
using TalnoZa;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Asks the period, reason and notes of a plan lock (trancamento). The days locked may not
    /// exceed the days the plan still has available.
    /// </summary>
    public class DlgSelectDateLocking : Form
    {
        private readonly long _relPupilSchemeId;
        /// <summary>
        /// The longest lock allowed, in days. It may be zero or negative, and then every period is
        /// refused on confirm.
        /// </summary>
        private readonly int _availableDays;

        public DlgSelectDateLocking(long relPupilSchemeId, int availableDays)
        {
            InitializeComponent();

            _relPupilSchemeId = relPupilSchemeId;
            _availableDays = availableDays;

            ktbLockMotive.FillWithEnum<EnumLockMotive>();
            // The reason starts on the medical option.
            ktbLockMotive.SelectItemByText(EnumLockMotive.Medic.GetDescription());
            htbInitialDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // Proposes a return date availableDays ahead, clamped at 0 so it is never before
            // today. With 0 days the default equals the start date, which confirm rejects.
            htbFinalDate.Text = DateTime.Now.AddDays(Math.Max(availableDays, 0)).ToString("dd/MM/yyyy");
            lblAvailableDays.Text = string.Format("Dias disponíveis para trancamento: {0}", availableDays);
        }

        public DateTime InitialDate
        {
            // .Date drops the time, so the difference between the two dates is a whole number of
            // days.
            get { return DataConvert.ToDateTime(htbInitialDate.Text).Date; }
        }

        /// <summary>
        /// Data de retorno: the day the plan runs again.
        /// </summary>
        public DateTime FinalDate
        {
            get { return DataConvert.ToDateTime(htbFinalDate.Text).Date; }
        }

        public string Motive
        {
            get { return htbMotive.Text; }
        }

        public EnumLockMotive LockMotive
        {
            // An unconvertible selection becomes 0 and is cast to the enum as is.
            get { return (EnumLockMotive)DataConvert.ToInt32(ktbLockMotive.SelectedValue, 0); }
        }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            // Runs first because InitialDate and FinalDate parse the text boxes.
            if (!CaldazoUtils.IsDate(htbInitialDate.Text) || !CaldazoUtils.IsDate(htbFinalDate.Text))
            {
                MessageBox.Show(this, "Informe datas válidas.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The return date is the day the plan runs again, so it must come at least one day
            // after the start.
            if (FinalDate <= InitialDate)
            {
                MessageBox.Show(this, "A data de retorno deve ser posterior à data inicial.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Counts from the start up to the day before the return: 01/03 to 31/03 is 30 days and
            // passes only when at least 30 days are available.
            if ((FinalDate - InitialDate).TotalDays > _availableDays)
            {
                MessageBox.Show(this, string.Format("O plano possui apenas {0} dias disponíveis para trancamento.", _availableDays), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private Label lblInitialDate;
        private HyperTextBox htbInitialDate;
        private Label lblFinalDate;
        private HyperTextBox htbFinalDate;
        private Label lblLockMotive;
        private KurupiTextBox ktbLockMotive;
        private Label lblMotive;
        private HyperTextBox htbMotive;
        private Label lblAvailableDays;
        private Button btnConfirm;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lblInitialDate = new Label();
            this.htbInitialDate = new HyperTextBox();
            this.lblFinalDate = new Label();
            this.htbFinalDate = new HyperTextBox();
            this.lblLockMotive = new Label();
            this.ktbLockMotive = new KurupiTextBox();
            this.lblMotive = new Label();
            this.htbMotive = new HyperTextBox();
            this.lblAvailableDays = new Label();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(440, 50);
            this.pnlHeader.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(410, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Informe o período e o motivo do trancamento do plano.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(140, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Agendar trancamento";
            // 
            // lblInitialDate
            // 
            this.lblInitialDate.AutoSize = true;
            this.lblInitialDate.Location = new Point(12, 62);
            this.lblInitialDate.Name = "lblInitialDate";
            this.lblInitialDate.Text = "Data inicial";
            // 
            // htbInitialDate
            // 
            this.htbInitialDate.Location = new Point(15, 78);
            this.htbInitialDate.Name = "htbInitialDate";
            this.htbInitialDate.Size = new Size(100, 20);
            this.htbInitialDate.TabIndex = 1;
            // 
            // lblFinalDate
            // 
            this.lblFinalDate.AutoSize = true;
            this.lblFinalDate.Location = new Point(127, 62);
            this.lblFinalDate.Name = "lblFinalDate";
            this.lblFinalDate.Text = "Retorno";
            // 
            // htbFinalDate
            // 
            this.htbFinalDate.Location = new Point(130, 78);
            this.htbFinalDate.Name = "htbFinalDate";
            this.htbFinalDate.Size = new Size(100, 20);
            this.htbFinalDate.TabIndex = 2;
            // 
            // lblLockMotive
            // 
            this.lblLockMotive.AutoSize = true;
            this.lblLockMotive.Location = new Point(242, 62);
            this.lblLockMotive.Name = "lblLockMotive";
            this.lblLockMotive.Text = "Motivo";
            // 
            // ktbLockMotive
            // 
            this.ktbLockMotive.IsDropDown = true;
            this.ktbLockMotive.Location = new Point(245, 78);
            this.ktbLockMotive.Name = "ktbLockMotive";
            this.ktbLockMotive.ReadOnly = true;
            this.ktbLockMotive.ShowPopDown = true;
            this.ktbLockMotive.Size = new Size(180, 20);
            this.ktbLockMotive.TabIndex = 3;
            // 
            // lblMotive
            // 
            this.lblMotive.AutoSize = true;
            this.lblMotive.Location = new Point(12, 106);
            this.lblMotive.Name = "lblMotive";
            this.lblMotive.Text = "Descrição do motivo";
            // 
            // htbMotive
            // 
            this.htbMotive.Location = new Point(15, 122);
            this.htbMotive.Name = "htbMotive";
            this.htbMotive.Size = new Size(410, 20);
            this.htbMotive.TabIndex = 4;
            // 
            // lblAvailableDays
            // 
            this.lblAvailableDays.AutoSize = true;
            this.lblAvailableDays.Location = new Point(12, 152);
            this.lblAvailableDays.Name = "lblAvailableDays";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(269, 176);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(350, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "C&ancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgSelectDateLocking
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 211);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblInitialDate);
            this.Controls.Add(this.htbInitialDate);
            this.Controls.Add(this.lblFinalDate);
            this.Controls.Add(this.htbFinalDate);
            this.Controls.Add(this.lblLockMotive);
            this.Controls.Add(this.ktbLockMotive);
            this.Controls.Add(this.lblMotive);
            this.Controls.Add(this.htbMotive);
            this.Controls.Add(this.lblAvailableDays);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectDateLocking";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Trancamento de plano...";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
