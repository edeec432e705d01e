/*
 * Form for inserting or editing a Deal with a description, amount and payment method. In edit mode
 * LoadFields loads the record into _deal, and UpdateDeal then changes that object. In insert mode
 * InsertDeal builds a new Deal stamped with OperationType. Confirmation always runs ValidateFields
 * first. The amount box is redisplayed as currency, so both save paths strip the "R$ " prefix
 * before parsing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public partial class DealInputControl : InputControl
    {
        private Deal _deal;
        /// <summary>
        /// Set by the caller and copied only into newly inserted deals.
        /// </summary>
        private int _operationType;

        public int OperationType 
        {
            get { return _operationType; }
            set { _operationType = value; }
        }
        
        public DealInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carrega os dados do registro nos campos.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            // _deal is kept for UpdateDeal, while the displayed values come from a separate
            // Deal.Select on the same ID.
            _deal = new Deal(Convert.ToInt64(InputDataRow["ID"]));

            var dt = Deal.Select(Convert.ToInt64(InputDataRow["ID"]));
            
            htbDescription.Text = dt["DESCRIPTION"].ToString();
            htbAmount.Text = String.Format("{0:C}", Convert.ToDouble(dt["AMOUNT"]));
        }

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields()) return;

            // Roles other than Edit and Insert do nothing. Each save is passed as a lambda to the
            // shared PermissionManager instance.
            switch (InputRole)
            {
                case InputRoles.Edit:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateDeal());
                    break;
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => InsertDeal());
                    break;
            }
        }

        private void InsertDeal()
        {
            // For the amount, the "R$ " prefix is removed, the value is parsed, printed with two
            // decimals, parsed again and rounded to 2. For example, "R$ 12,50" under a Brazilian
            // culture gives 12.50. DealDate is the current time printed to minutes and parsed
            // back, so seconds are dropped.
            var dataContainer = new Deal
            {
                OperationType = _operationType,
                Description = htbDescription.Text,
                Amount = Math.Round(Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(String.Format("{0:F}", Convert.ToDecimal(htbAmount.Text.Replace("R$ ", "")))), 2),
                DealDate = Convert.ToDateTime(DateTime.Now.ToString("dd/MM/yyyy HH:mm")),
                PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag)
            };
                
            dataContainer.CreateDate = DateTime.Now;

            dataContainer.Insert();

            RefreshTable();
            // After an insert the fields are emptied and focus returns to Descrição for the next
            // entry. UpdateDeal leaves the edited values in place.
            ClearFields();
            HideMessage();
            htbDescription.Focus();
        }

        [PermissionRequired(@"Secretaria\Receitas e Despesas\Alterar")]
        public void UpdateDeal()
        {
            _deal.Description = htbDescription.Text;
            _deal.Amount = Math.Round(Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(String.Format("{0:F}", Convert.ToDecimal(htbAmount.Text.Replace("R$ ", "")))), 2);
            _deal.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);

            _deal.Update();

            RefreshTable();
            HideMessage();
            htbDescription.Focus();
        }
        
        /// <summary>
        /// Evento responsável por validar o campo de valor e formatá-lo como moeda.
        /// </summary>
        private void OnAmountValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (htbAmount.Text.Length == 0)
                {
                    htbAmount.Text = "0,00";
                }

                // For example, "12,5" becomes "R$ 12,50" under a Brazilian culture. Text that
                // cannot be parsed stays as typed and shows a warning.
                htbAmount.Text = String.Format("{0:C}", Convert.ToDouble(htbAmount.Text.Replace("R$ ", "")));
                HideMessage();
            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Warning, "Formato de valor inválido.");
                htbAmount.Focus();
            }
        }

        protected void ClearFields()
        {
            htbDescription.Clear();
            htbAmount.Clear();
            htbChartOfAccounts.Clear();
            htbPaymentMethod.Clear();
        }

        /// <summary>
        /// Valida os campos necessários para executar ação inserir ou alterar
        /// </summary>
        protected bool ValidateFields()
        {
            // Fields are checked in order: Descrição, Forma de Pagamento, Valor. A true result
            // from ErrorOnTextEmpty stops at that field, and the method returns false.
            HideMessage();

            //Valida o campo Descrição.
            if (!ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
            {
                if (!ErrorOnTextEmpty(htbPaymentMethod, true, true, "É necessário preencher o campo Forma de Pagamento."))
                {
                    try
                    {
                        if (!ErrorOnTextEmpty(htbAmount, true, true, "É necessário preencher o campo Valor."))
                        {
                            // Dots are removed as thousands separators before parsing. So "R$
                            // 1.234,50" becomes 1234.5 and is redisplayed in the same currency
                            // form.
                            htbAmount.Text = String.Format("{0:C}", Convert.ToDouble(htbAmount.Text.Replace(".", "").Replace("R$ ", "")));

                            return true;
                        }
                    }
                    catch (FormatException)
                    {
                        ShowMessage(MessageTypes.Warning, "Formato de entrada inválido.");
                        return false;
                    }
                }
            }

            return false;
        }
    }
}
