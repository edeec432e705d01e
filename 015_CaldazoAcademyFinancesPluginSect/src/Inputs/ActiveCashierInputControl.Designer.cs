using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Security;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Controls;
using TalnoZa.ListView;
using System.ComponentModel;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Class: ActiveCashierInputControl
    /// </summary>
	public class ActiveCashierInputControl : InputControl
    {
        public event PrintCloseCashierEventHandler PrintCloseCashierReportRequested;

        ActiveCashier _activeCashier;
        Cashier _objCashier = null;

        public ActiveCashierInputControl(InputControl.InputRoles inputRole)
        {
            InitializeComponent();
            InputRole = inputRole;
            if (InputRole == InputRoles.Insert)
            {
                this.Height = 152;
                LoadDefaultData();
                #region Seleciona o último caixa aberto para o usuário
                Employee employee = new Employee(SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId);
                var activeCashiers = ActiveCashier.GetLastByEmployee(employee.Id);
                if (activeCashiers.Count > 0 && !Cashier.IsOpen(activeCashiers[0].CashierId))
                    htbCashier.SelectItemByText(new Cashier(activeCashiers[0].CashierId).Description);
                #endregion
            }
        }

        public ActiveCashierInputControl(InputControl.InputRoles inputRole, Cashier cashier)
        {
            InitializeComponent();
            InputRole = inputRole;
            _objCashier = cashier;
            if (InputRole == InputRoles.Insert)
            {
                this.Height = 152;
                LoadDefaultData();
            }
        }

        private void LoadDefaultData()
        {
            htbEmployeeName.Text = new Person(Convert.ToInt64(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId)).Name;
            htbInitialDate.Text = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
            if (_objCashier != null)
                htbCashier.Text = _objCashier.Description;
        }

        private void ClearFields()
        {
            this.htbCashier.Clear();
            this.htbInitialAmount.Clear();
            this.htbInitialDate.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            htbCashier.QuerySQL = @"SELECT c.* FROM CASHIER c";
            this.htbCashier.ReadOnly = this.htbInitialAmount.ReadOnly = true;
            this._activeCashier = new ActiveCashier(Convert.ToInt64(this.InputDataRow["ID"]));
            var rowActiveCashier = ActiveCashier.Select(Convert.ToInt64(this.InputDataRow["ID"]));
            htbEmployeeName.Text = new Person(Convert.ToInt64(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId)).Name;
            htbCashier.Text = new Cashier(Convert.ToInt64(rowActiveCashier["CASHIER_ID"])).Description;
            htbInitialDate.Text = Convert.ToDateTime(rowActiveCashier["INITIAL_DATE"]).ToString("dd/MM/yyyy HH:mm");
            htbInitialAmount.Text = String.Format("{0:C}", Convert.ToDouble(rowActiveCashier["INITIAL_AMOUNT"]));
        }

        private void dlvPaymentMethodBalance_ItemFill(object sender, DataListViewArgs e)
        {
            e.Item.BackColor = Convert.ToDouble(e.Row["TOTAL"]) >= 0 ? Color.FromArgb(215, 215, 255) : Color.FromArgb(255, 215, 215);
        }

        private void dlvCashierFlow_ItemFill(object sender, DataListViewArgs e)
        {
            int operationType = Convert.ToInt32(e.Row["OPERATION_TYPE"]);

            if (Convert.ToInt32(e.Row["PAID"]) == 1)
            {
                if (operationType == 1) //Receita
                    e.Item.BackColor = Color.FromArgb(215, 255, 215);

                if (operationType == 2) //Despesa
                    e.Item.BackColor = Color.FromArgb(255, 215, 215);
            }
            else
                e.Item.SubItems["PAY_DATE"].Text = "N/A";

            if (operationType == 0 || operationType == 3) //Saída e Entrada, respectivamente
                e.Item.BackColor = Color.FromArgb(255, 255, 200);

            #region Colore inadimplentes
            DateTime dealDate = Convert.ToDateTime(e.Row["DEAL_DATE"]);
            TimeSpan interval = dealDate.Subtract(DateTime.Now);
            Int16 paid = Convert.ToInt16(e.Row["PAID"]);

            if (paid == Constants.PayStatus.Paid)
                e.Item.BackColor = Color.FromArgb(215, 255, 215);
            else if (interval.Days < 5 && interval.Days >= 0)
                e.Item.BackColor = Color.FromArgb(255, 255, 200);
            else if (interval.Days < 0)
                e.Item.BackColor = Color.FromArgb(255, 215, 215);
            #endregion

            e.Item.SubItems["PAID"].Text = Constants.PayStatusConst.GetNameByValue(e.Row["PAID"]);
        }

        private Boolean ValidateFields()
        {
            HideMessage();

            if (this.ErrorOnTextEmpty(this.htbCashier, true, true, "É necessário escolher algum Caixa na lista."))
                return false;
            #region Validando Valor Inicial
            try
            {
                if (this.ErrorOnTextEmpty(this.htbInitialAmount, true, true, "É necessário preencher o campo Valor."))
                    return false;
                htbInitialAmount.Text = String.Format("{0:C}", Convert.ToDouble(htbInitialAmount.Text.Replace(".", "").Replace("R$ ", "")));
            }
            catch (FormatException)
            {
                this.ShowMessage(MessageTypes.Error, "Formato de entrada inválido.");
                return false;
            }
            #endregion

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            switch (InputRole)
            {
                case InputRoles.Insert://Inserir
                    MultipleCashier multipleCashier = MultipleCashier.GetByDate(DateTime.Now.Date, false);

                    ActiveCashier activeCashier = new ActiveCashier()
                    {
                        CashierId = Convert.ToInt64(this.htbCashier.SelectedValue),
                        EmployeeId = Employee.GetByPersonId(Convert.ToInt64(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId)).Id,
                        InitialAmount = Convert.ToDouble(String.Format("{0:F}", this.htbInitialAmount.Text.Replace("R$ ", ""))),
                        InitialDate = DateTime.Now,
                        MultipleCashierId = multipleCashier.Id
                    };
                    activeCashier.Insert();
                    this.RefreshTable();
                    this.ClearFields();
                    this.HideMessage();
                    break;
                default:
                    break;
            }
        }

        private void OnInitialAmountValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (htbInitialAmount.Text.Length == 0)
                    htbInitialAmount.Text = "0,00";
                htbInitialAmount.Text = String.Format("{0:C}", Convert.ToDouble(htbInitialAmount.Text.Replace("R$ ", "")));
                HideMessage();
            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Error, "Formato de valor inválido.");
                htbInitialAmount.Focus();
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (_objCashier == null)
                this.htbCashier.Select();
            else
            {
                if (this.InputRole == InputRoles.Insert)
                {
                    this.htbInitialAmount.ReadOnly = false;
                    this.htbInitialAmount.Text = String.Format("{0:C}", _objCashier.Amount);
                    this.htbInitialAmount.Select();
                }
            }
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (this.htbCashier.ReadOnly)
                return;
            if (this.htbCashier.SelectedItem != null)
            {
                this.htbInitialAmount.Text = String.Format("{0:C}", Convert.ToDouble(new Cashier(Convert.ToInt64(htbCashier.SelectedValue)).Amount));
                this.htbInitialAmount.ReadOnly = false;
                this.htbInitialAmount.Focus();
            }
            else
            {
                this.htbInitialAmount.ReadOnly = true;
                this.htbInitialAmount.Text = string.Empty;
            }
        }

        private void OnWithdrawCheckedChanged(object sender, EventArgs e)
        {
        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveCashierInputControl));
            this.lblCashier = new System.Windows.Forms.Label();
            this.htbInitialAmount = new TalnoZa.KurupiText.KurupiTextBox();
            this.lblInitialAmount = new System.Windows.Forms.Label();
            this.htbCashier = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.lblInitialDate = new System.Windows.Forms.Label();
            this.htbInitialDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbEmployeeName = new TalnoZa.KurupiText.KurupiTextBox();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbEmployeeName);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbInitialDate);
            this.pnlUserArea.Controls.Add(this.lblInitialDate);
            this.pnlUserArea.Controls.Add(this.htbCashier);
            this.pnlUserArea.Controls.Add(this.lblInitialAmount);
            this.pnlUserArea.Controls.Add(this.htbInitialAmount);
            this.pnlUserArea.Controls.Add(this.lblCashier);
            this.pnlUserArea.Size = new System.Drawing.Size(685, 110);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 110);
            this.pnlButtons.Size = new System.Drawing.Size(685, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(564, 3);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(458, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 139);
            this.msgCtrl.Size = new System.Drawing.Size(685, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(685, 167);
            // 
            // lblCashier
            // 
            this.lblCashier.AutoSize = true;
            this.lblCashier.Location = new System.Drawing.Point(17, 44);
            this.lblCashier.Name = "lblCashier";
            this.lblCashier.Size = new System.Drawing.Size(33, 13);
            this.lblCashier.TabIndex = 41;
            this.lblCashier.Text = "Caixa";
            // 
            // htbInitialAmount
            // 
            this.htbInitialAmount.Blocked = false;
            this.htbInitialAmount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbInitialAmount.DontProcessValidating = false;
            this.htbInitialAmount.DontValidate = false;
            this.htbInitialAmount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbInitialAmount.IsDigits = false;
            this.htbInitialAmount.IsDropDown = false;
            this.htbInitialAmount.IsFloat = false;
            this.htbInitialAmount.Location = new System.Drawing.Point(515, 60);
            this.htbInitialAmount.MaxTextLength = 2147483647;
            this.htbInitialAmount.Name = "htbInitialAmount";
            this.htbInitialAmount.PopupTimeout = 1000;
            this.htbInitialAmount.ReadOnly = true;
            this.htbInitialAmount.SelectedItem = null;
            this.htbInitialAmount.ShowPopDown = false;
            this.htbInitialAmount.ShowPopupOnEnter = true;
            this.htbInitialAmount.Size = new System.Drawing.Size(146, 20);
            this.htbInitialAmount.TabIndex = 3;
            this.htbInitialAmount.TabStop = false;
            this.htbInitialAmount.UseItemsAsHeader = false;
            this.htbInitialAmount.Validating += new System.ComponentModel.CancelEventHandler(this.OnInitialAmountValidating);
            // 
            // lblInitialAmount
            // 
            this.lblInitialAmount.AutoSize = true;
            this.lblInitialAmount.Location = new System.Drawing.Point(512, 44);
            this.lblInitialAmount.Name = "lblInitialAmount";
            this.lblInitialAmount.Size = new System.Drawing.Size(61, 13);
            this.lblInitialAmount.TabIndex = 43;
            this.lblInitialAmount.Text = "Valor Inicial";
            // 
            // htbCashier
            // 
            this.htbCashier.Blocked = false;
            this.htbCashier.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbCashier.DataFieldOrderBy = "";
            this.htbCashier.DataFieldText = "DESCRIPTION";
            this.htbCashier.DataFieldValue = "c.ID";
            this.htbCashier.DontProcessValidating = false;
            this.htbCashier.DontValidate = false;
            this.htbCashier.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbCashier.IsDigits = false;
            this.htbCashier.IsDropDown = true;
            this.htbCashier.IsFloat = false;
            this.htbCashier.Limit = 20;
            this.htbCashier.Location = new System.Drawing.Point(20, 60);
            this.htbCashier.MaxTextLength = 2147483647;
            this.htbCashier.Name = "htbCashier";
            this.htbCashier.PopupTimeout = 1000;
            this.htbCashier.QuerySQL = "SELECT c.* FROM CASHIER c LEFT JOIN ACTIVE_CASHIER ac ON (c.ID=ac.CASHIER_ID AND a" +
                "c.FINAL_DATE IS NULL) WHERE ac.CASHIER_ID IS NULL";
            this.htbCashier.SelectedItem = null;
            this.htbCashier.ShowPopDown = true;
            this.htbCashier.ShowPopupOnEnter = false;
            this.htbCashier.Size = new System.Drawing.Size(297, 20);
            this.htbCashier.TabIndex = 1;
            this.htbCashier.UseItemsAsHeader = false;
            this.htbCashier.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // lblInitialDate
            // 
            this.lblInitialDate.AutoSize = true;
            this.lblInitialDate.Location = new System.Drawing.Point(363, 44);
            this.lblInitialDate.Name = "lblInitialDate";
            this.lblInitialDate.Size = new System.Drawing.Size(88, 13);
            this.lblInitialDate.TabIndex = 47;
            this.lblInitialDate.Text = "Data de Abertura";
            // 
            // htbInitialDate
            // 
            this.htbInitialDate.Blocked = false;
            this.htbInitialDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbInitialDate.DontProcessValidating = false;
            this.htbInitialDate.DontValidate = false;
            this.htbInitialDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbInitialDate.IsDigits = false;
            this.htbInitialDate.IsDropDown = false;
            this.htbInitialDate.IsFloat = false;
            this.htbInitialDate.Location = new System.Drawing.Point(364, 60);
            this.htbInitialDate.Mask = "00/00/0000 00:00";
            this.htbInitialDate.MaxTextLength = 2147483647;
            this.htbInitialDate.Name = "htbInitialDate";
            this.htbInitialDate.PopupTimeout = 1000;
            this.htbInitialDate.ReadOnly = true;
            this.htbInitialDate.SelectedItem = null;
            this.htbInitialDate.ShowPopDown = true;
            this.htbInitialDate.ShowPopupOnEnter = true;
            this.htbInitialDate.Size = new System.Drawing.Size(145, 20);
            this.htbInitialDate.TabIndex = 2;
            this.htbInitialDate.TabStop = false;
            this.htbInitialDate.UseItemsAsHeader = false;
            this.htbInitialDate.ValidatingType = typeof(System.DateTime);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 55;
            this.label1.Text = "Funcionário";
            // 
            // htbEmployeeName
            // 
            this.htbEmployeeName.Blocked = false;
            this.htbEmployeeName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbEmployeeName.DontProcessValidating = false;
            this.htbEmployeeName.DontValidate = false;
            this.htbEmployeeName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbEmployeeName.IsDigits = false;
            this.htbEmployeeName.IsDropDown = false;
            this.htbEmployeeName.IsFloat = false;
            this.htbEmployeeName.Location = new System.Drawing.Point(20, 21);
            this.htbEmployeeName.MaxTextLength = 2147483647;
            this.htbEmployeeName.Name = "htbEmployeeName";
            this.htbEmployeeName.PopupTimeout = 1000;
            this.htbEmployeeName.ReadOnly = true;
            this.htbEmployeeName.SelectedItem = null;
            this.htbEmployeeName.ShowPopDown = false;
            this.htbEmployeeName.ShowPopupOnEnter = true;
            this.htbEmployeeName.Size = new System.Drawing.Size(641, 20);
            this.htbEmployeeName.TabIndex = 56;
            this.htbEmployeeName.TabStop = false;
            this.htbEmployeeName.UseItemsAsHeader = false;
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "optype-0.png");
            this.imageListIcon.Images.SetKeyName(1, "optype-1.png");
            this.imageListIcon.Images.SetKeyName(2, "optype-2.png");
            this.imageListIcon.Images.SetKeyName(3, "optype-3.png");
            // 
            // ActiveCashierInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ActiveCashierInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(685, 167);
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Label lblCashier;
        private KurupiTextBox htbInitialAmount;
        private Label lblInitialAmount;
        private QueryKurupiTextBox htbCashier;
        private Label lblInitialDate;
        private KurupiTextBox htbInitialDate;
        private Label label1;
        private KurupiTextBox htbEmployeeName;
        private ImageList imageListIcon;
        private IContainer components;


        public class PrintCloseCashierEventArgs : EventArgs
        {
            public PrintCloseCashierEventArgs(DateTime initialDate, DateTime finalDate, long employeeId, String employeeName)
            {
                this.InitialDate = initialDate;
                this.FinalDate = finalDate;
                this.EmployeeId = employeeId;
                this.EmployeeName = employeeName;
            }

            public DateTime InitialDate { get; set; }
            public DateTime FinalDate { get; set; }
            public long EmployeeId { get; set; }
            public String EmployeeName { get; set; }
        }

        public delegate void PrintCloseCashierEventHandler(object source, PrintCloseCashierEventArgs e);
    }
}
