using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Models.Finances;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Interaction.Lib.Interaction.Models;
using FinancesPlugin.Interactions.Inputs;
using TalnoZa.Patterns;

namespace FinancesPlugin.Dialogs
{
    /// <summary>
    /// Clonar Despesas: the selected expenses come up as cards, one month ahead, to be checked or
    /// changed; "Clonar" records each card kept as a new expense in the open cashier.
    /// </summary>
    public class DlgCloneExpenses : Form
    {
        private readonly List<long> _dealIds;

        public DlgCloneExpenses(List<long> dealIds)
        {
            InitializeComponent();
            _dealIds = dealIds;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var model = new ExpenseModel
            {
                ExpenseMainModels = _dealIds.Select(id =>
                {
                    var deal = new Deal(id, null);
                    var expense = Expense.GetByDealId(id);
                    return new ExpenseMainModel
                    {
                        Description = deal.Description,
                        Amount = deal.Amount,
                        DealDate = deal.DealDate.AddMonths(1),
                        PaymentMethodId = deal.PaymentMethodId,
                        ChartOfAccountsId = expense != null ? expense.ChartOfAccountsId : null,
                        PayStatus = Constants.PayStatus.NotPaid,
                        ModelState = ModelStates.Edit
                    };
                }).ToArray()
            };

            cloneExpensesInputControl.LoadModel(model);
        }

        private void OnCloneClick(object sender, EventArgs e)
        {
            if (!SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.HasValue)
            {
                MessageBox.Show(this, "Não existe nenhum caixa aberto para você. Certifique-se de ter algum aberto antes de lançar qualquer movimentação.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            cloneExpensesInputControl.CommitSelectedItem();
            var model = cloneExpensesInputControl.BuildModel<ExpenseModel>();

            if (!cloneExpensesInputControl.HasValidModel(model))
            {
                MessageBox.Show(this, "Nenhuma despesa para clonar.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (var expenseMain in model.ExpenseMainModels.Where(x => x.ModelState == ModelStates.Edit && !x.IsDeleted))
            {
                var deal = new Deal
                {
                    Amount = expenseMain.Amount,
                    Description = expenseMain.Description,
                    OperationType = Constants.Deal.OperationType.Expense,
                    Prorated = false,
                    PaymentMethodId = expenseMain.PaymentMethodId ?? 0,
                    IsPropPayment = false,
                    UseAccord = false,
                    Paid = (int)expenseMain.PayStatus,
                    CreateDate = DateTime.Now
                };
                deal.DealDate = deal.PayDate = expenseMain.DealDate;
                deal.ActiveCashierPaidId = deal.ActiveCashierDealId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
                deal.Insert();

                new Expense { DealId = deal.Id, ChartOfAccountsId = expenseMain.ChartOfAccountsId ?? 0 }.Insert();
            }

            DialogResult = DialogResult.OK;
        }

        #region Designer

        private IContainer components = null;
        private Panel pnlHeader;
        private Label label2;
        private Label label1;
        private CloneExpensesInputControl cloneExpensesInputControl;
        private Panel pnlButtons;
        private Button btnClone;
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
            this.cloneExpensesInputControl = new CloneExpensesInputControl();
            this.pnlButtons = new Panel();
            this.btnClone = new Button();
            this.btnCancel = new Button();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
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
            this.pnlHeader.Size = new Size(700, 50);
            this.pnlHeader.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(660, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Confira as despesas que serão lançadas novamente. Altere ou remova as que não devem ser clonadas.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Clonar Despesas";
            // 
            // cloneExpensesInputControl
            // 
            this.cloneExpensesInputControl.Dock = DockStyle.Fill;
            this.cloneExpensesInputControl.Location = new Point(0, 50);
            this.cloneExpensesInputControl.Name = "cloneExpensesInputControl";
            this.cloneExpensesInputControl.Size = new Size(700, 420);
            this.cloneExpensesInputControl.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClone);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 470);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(700, 40);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnClone
            // 
            this.btnClone.Location = new Point(532, 8);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new Size(75, 23);
            this.btnClone.TabIndex = 0;
            this.btnClone.Text = "C&lonar";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new EventHandler(this.OnCloneClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(613, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "C&ancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgCloneExpenses
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(700, 510);
            this.Controls.Add(this.cloneExpensesInputControl);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlHeader);
            this.MinimizeBox = false;
            this.Name = "DlgCloneExpenses";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Clonar Despesas";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
