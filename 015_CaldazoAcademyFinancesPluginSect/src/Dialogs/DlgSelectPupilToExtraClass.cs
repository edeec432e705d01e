using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Picks the pupil, the day and the reason of an extra class (aula experimental, reposição,
    /// aula avulsa). The day must fall on the class's DayOfWeek; PupilId stays 0 when the dialog
    /// is cancelled.
    /// </summary>
    public class DlgSelectPupilToExtraClass : Form
    {
        private long _pupilId;

        public DlgSelectPupilToExtraClass()
        {
            InitializeComponent();

            foreach (object value in Constants.ExtraClassesReasonsConst.Values)
            {
                ktbReason.Items.Add(new KurupiTextItem(Constants.ExtraClassesReasonsConst.GetNameByValue(value), value));
            }
            ktbReason.SelectItemByText(Constants.ExtraClassesReasonsConst.GetNameByValue(Constants.ExtraClassesReasons.Replacement));
        }

        public Constants.ExtraClassesReasons Reason
        {
            get { return (Constants.ExtraClassesReasons)DataConvert.ToInt32(ktbReason.SelectedValue, 0); }
        }

        public string Obs
        {
            get { return htbObs.Text; }
        }

        /// <summary>
        /// Aula paga: Paid when checked.
        /// </summary>
        public EnumPayStatus IsPaid
        {
            get { return chkIsPaid.Checked ? EnumPayStatus.Paid : EnumPayStatus.NotPaid; }
        }

        /// <summary>
        /// The pupil chosen; 0 until the dialog is confirmed.
        /// </summary>
        public long PupilId
        {
            get { return _pupilId; }
        }

        /// <summary>
        /// Day of the extra class; the date typed when confirmed.
        /// </summary>
        public DateTime ExtraClassDate
        {
            get { return DataConvert.ToDateTime(htbDate.Text); }
            set { htbDate.Text = value == DateTime.MinValue ? string.Empty : value.ToString("dd/MM/yyyy"); }
        }

        /// <summary>
        /// The class's day of the week, as Constants.DaysOfWeek numbers it (0 Sunday).
        /// </summary>
        public int DayOfWeek { get; set; }

        private void OnConfirmClick(object sender, EventArgs e)
        {
            long pupilId = DataConvert.ToInt64(htbPupil.SelectedValue, 0L);
            if (pupilId <= 0)
            {
                MessageBox.Show(this, "Selecione o aluno.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!CaldazoUtils.IsDate(htbDate.Text))
            {
                MessageBox.Show(this, "Informe uma data válida.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if ((int)ExtraClassDate.DayOfWeek != DayOfWeek)
            {
                MessageBox.Show(this, "A data informada não é um dia de aula desta turma.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _pupilId = pupilId;
            DialogResult = DialogResult.OK;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            _pupilId = 0;
            DialogResult = DialogResult.Cancel;
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private Label lblPupil;
        private TalnoZa.Data.TextBox.QueryHyperTextBox htbPupil;
        private Label lblDate;
        private HyperTextBox htbDate;
        private Label lblReason;
        private KurupiTextBox ktbReason;
        private CheckBox chkIsPaid;
        private Label lblObs;
        private HyperTextBox htbObs;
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
            this.lblPupil = new Label();
            this.htbPupil = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.lblDate = new Label();
            this.htbDate = new HyperTextBox();
            this.lblReason = new Label();
            this.ktbReason = new KurupiTextBox();
            this.chkIsPaid = new CheckBox();
            this.lblObs = new Label();
            this.htbObs = new HyperTextBox();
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
            this.label2.Text = "Selecione o aluno e o dia da aula extra.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Aula extra";
            // 
            // lblPupil
            // 
            this.lblPupil.AutoSize = true;
            this.lblPupil.Location = new Point(12, 62);
            this.lblPupil.Name = "lblPupil";
            this.lblPupil.Size = new Size(41, 13);
            this.lblPupil.TabIndex = 1;
            this.lblPupil.Text = "Aluno :";
            // 
            // htbPupil
            // 
            this.htbPupil.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbPupil.DataFieldText = "TEXT";
            this.htbPupil.DataFieldValue = "ID";
            this.htbPupil.IsDropDown = true;
            this.htbPupil.Limit = 20;
            this.htbPupil.Location = new Point(15, 78);
            this.htbPupil.Name = "htbPupil";
            this.htbPupil.QuerySQL = "SELECT ID, TEXT FROM VW_CODE_NAME";
            this.htbPupil.ShowPopDown = true;
            this.htbPupil.Size = new Size(410, 21);
            this.htbPupil.TabIndex = 2;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(12, 108);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(34, 13);
            this.lblDate.TabIndex = 3;
            this.lblDate.Text = "Data :";
            // 
            // htbDate
            // 
            this.htbDate.Location = new Point(15, 124);
            this.htbDate.Name = "htbDate";
            this.htbDate.Size = new Size(100, 20);
            this.htbDate.TabIndex = 4;
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Location = new Point(127, 108);
            this.lblReason.Name = "lblReason";
            this.lblReason.Text = "Motivo :";
            // 
            // ktbReason
            // 
            this.ktbReason.IsDropDown = true;
            this.ktbReason.Location = new Point(130, 124);
            this.ktbReason.Name = "ktbReason";
            this.ktbReason.ReadOnly = true;
            this.ktbReason.ShowPopDown = true;
            this.ktbReason.Size = new Size(180, 20);
            this.ktbReason.TabIndex = 5;
            // 
            // chkIsPaid
            // 
            this.chkIsPaid.AutoSize = true;
            this.chkIsPaid.Location = new Point(325, 126);
            this.chkIsPaid.Name = "chkIsPaid";
            this.chkIsPaid.TabIndex = 6;
            this.chkIsPaid.Text = "Aula paga";
            // 
            // lblObs
            // 
            this.lblObs.AutoSize = true;
            this.lblObs.Location = new Point(12, 152);
            this.lblObs.Name = "lblObs";
            this.lblObs.Text = "Observações :";
            // 
            // htbObs
            // 
            this.htbObs.Location = new Point(15, 168);
            this.htbObs.Name = "htbObs";
            this.htbObs.Size = new Size(410, 20);
            this.htbObs.TabIndex = 7;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(269, 204);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 8;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(350, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "C&ancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.OnCancelClick);
            // 
            // DlgSelectPupilToExtraClass
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 239);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblPupil);
            this.Controls.Add(this.htbPupil);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.htbDate);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.ktbReason);
            this.Controls.Add(this.chkIsPaid);
            this.Controls.Add(this.lblObs);
            this.Controls.Add(this.htbObs);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSelectPupilToExtraClass";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Inserir aula extra...";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
