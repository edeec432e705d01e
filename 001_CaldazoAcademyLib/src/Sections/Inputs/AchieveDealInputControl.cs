using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using KeyboardHook;
using Caldazo.Academy.Lib.Print;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    /// <summary>
    /// Classe <see cref="AchieveDealInputControl"/> que abrirá um formulário e conterá campos que serao usados para pagar uma parcela
    /// </summary>
    public partial class AchieveDealInputControl : InputControl
    {
        ///<summary>
        ///Lista de DataRow ds1Row que contem o ID DA PARCELA.
        ///</summary>
        private List<DataRow> _rowsList;

        private readonly Dictionary<string, DealInfo> _objParcelsData = new Dictionary<string, DealInfo>();

        /// <summary>
        /// Dicionário dos dados preenchidos.
        /// </summary>
        public Dictionary<string, DealInfo> ParcelsData
        {
            get { return this._objParcelsData; }
        }

        /// <summary>
        /// RowsList contem a Lista de  DataRow. Quando setado, cria o AchieveDealUserControl para cada DataRow da lista.
        /// </summary>
        public List<DataRow> RowsList
        {
            get { return this._rowsList; }
            set
            {
                this._rowsList = value;

                // Walks backwards so that removing paid rows does not shift the indices still to
                // be visited. Rows with PAID == 1 are removed from the caller's list itself, so
                // later counts exclude them.
                for (int indice = this._rowsList.Count; indice > 0; indice--)
                {
                    if (Convert.ToInt32(this._rowsList[indice - 1]["PAID"]) == 1) this._rowsList.Remove(this._rowsList[indice - 1]);
                    else
                    {
                        Deal parcel = new Deal(Convert.ToInt64(this._rowsList[indice - 1]["ID"]), null);

                        AchieveDealUserControl achieveDealUserControl = new AchieveDealUserControl() { Deal = parcel, Description = parcel.Description, TabIndex = indice };

                        achieveDealUserControl.HtbValue.Text = string.Format("{0:n}", parcel.Amount);
                        achieveDealUserControl.HtbPaymentMethod.Text = new PaymentMethod(Convert.ToInt64(parcel.PaymentMethodId), null).Name;
                        achieveDealUserControl.HtbValuePaid.Text = string.Format("{0:n}", parcel.Amount);

                        achieveDealUserControl.Dock = DockStyle.Top;

                        // Only the row with index 1 hides its division line. If that row was
                        // removed as paid, every added control keeps its division.
                        if (indice == 1)
                        {
                            achieveDealUserControl.ShowDivision = false;
                        }

                        // Because controls are added from the last row down, the first row in the
                        // list is added last to the panel.
                        this.pnlContent.Controls.Add(achieveDealUserControl);
                    }
                }

                // Assumes the panel holds only the controls added here, one per remaining row.
                // Each control's NextControl is the one added just before it, and the first added
                // gets null.
                for (int indice = 0; indice < this._rowsList.Count; indice++)
                {
                    ((AchieveDealUserControl)this.pnlContent.Controls[indice]).NextControl = (indice - 1 >= 0) ? ((AchieveDealUserControl)this.pnlContent.Controls[indice - 1]) : null;
                }


                // With no rows the height is 63, and with one row it is 203. From two rows up it
                // is fixed at 340, and pnlContent scrolls.
                this.Height = this._rowsList.Count < 2 ? ((63 + (140 * this._rowsList.Count))) : 340;
            }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public AchieveDealInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Valida os campos de valor pago, para impedir que usuário digite qualquer string que nao seja um número.
        /// </summary>
        /// <returns>true se estiver tudo ok e false se houver algum erro</returns>
        private bool ValidateFields()
        {
            // Every control in pnlContent is cast to AchieveDealUserControl, so the panel must
            // hold nothing else.
            foreach (AchieveDealUserControl achieveDealUserControl in this.pnlContent.Controls)
            {
                //Valida se campo valor em branco
                if (achieveDealUserControl.HtbValue.Text == string.Empty)
                {
                    ShowMessage(MessageTypes.Error, string.Format("Preencha o Valor de '{0}'", achieveDealUserControl.Description));
                    achieveDealUserControl.HtbValue.Focus();
                    return false;
                }

                //Valida se campo pagamento está em branco.
                if (achieveDealUserControl.HtbPaymentMethod.Text == string.Empty)
                {
                    ShowMessage(MessageTypes.Error, string.Format("Preencha o Método de Pagamento de '{0}'", achieveDealUserControl.Description));
                    achieveDealUserControl.HtbPaymentMethod.Focus();
                    return false;
                }

                //Valida se o método de pagamento foi selecionado.
                if (achieveDealUserControl.HtbPaymentMethod.SelectedItem == null)
                {
                    ShowMessage(MessageTypes.Error, string.Format("Selecione o Método de Pagamento de '{0}'", achieveDealUserControl.Description));
                    achieveDealUserControl.HtbPaymentMethod.Focus();
                    return false;
                }

                //Valida se valor pago e desconto são válidos.
                decimal parsedValue;
                if (!decimal.TryParse(achieveDealUserControl.HtbValuePaid.Text.Replace("R$ ", ""), out parsedValue) || (achieveDealUserControl.HtbDiscount.Text != "" && !decimal.TryParse(achieveDealUserControl.HtbDiscount.Text.Replace("R$ ", ""), out parsedValue)))
                {
                    ShowMessage(MessageTypes.Error, string.Format("O Valor Pago ou Desconto de '{0}' é inválido", achieveDealUserControl.Description));
                    achieveDealUserControl.HtbValuePaid.Focus();
                    return false;
                }

                //Valida se valor é válido.
                try
                {
                    //Caso o valor digitado seja um valor inválido, captura a mensagem de erro na tentativa de convertê-lo ara double
                    Convert.ToDouble(achieveDealUserControl.HtbValue.Text.Replace("R$ ", ""));
                }
                catch
                {
                    //Emite mensagem de erro na base da Janela DlgPayDeal
                    ShowMessage(MessageTypes.Error, string.Format("O Valor de '{0}' é inválido", achieveDealUserControl.Description));


                    //Limpa o campo Método de Pagamento
                    achieveDealUserControl.HtbPaymentMethod.Clear();

                    //"Move" o cursor para o campo Método de Pagamento
                    achieveDealUserControl.HtbPaymentMethod.Focus();
                    // After an invalid value this clears and focuses the payment method field, not
                    // the value field.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Depois de confirmado o pagamento da parcela, deve-se remover os componentes da memória, pois estão armazenados no painel dos controles que foram pagos.
        /// </summary>
        private void DisposeControls()
        {
            foreach (AchieveDealUserControl achieveDealUserControl in this.pnlContent.Controls)
            {
                achieveDealUserControl.Dispose();
            }
        }

        /// <summary>
        /// Evento clique do botao Confirmar ao pagar o deal
        /// </summary>
        protected override void OnConfirmClicked()
        {
            // Nothing is written until every row passes validation.
            if (!ValidateFields() || this.pnlContent.Controls.Count == 0) return;

            //Lista de PAYMENTMETHODS
            List<PaymentMethod> paymentMethodsMoneyAccount = PaymentMethod.SelectAll().Where(item => item.PaymentType == Constants.PaymentType.MoneyAccount).ToList();
            List<Deal> parcels = pnlContent.Controls.Cast<AchieveDealUserControl>().ToList().Select(item => item.Deal).ToList();

            decimal totalValue = pnlContent.Controls.Cast<AchieveDealUserControl>().Sum(item => Convert.ToDecimal(item.HtbValuePaid.Text.Replace("R$ ", "")));

            //Cria objeto com as informaçoes do caixa e pega pelo id =>  ACTIVECASHIERID
            Cashier cashier = new Cashier(new ActiveCashier(Convert.ToInt64(SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId), null).CashierId, null);
            // The payer is taken from the first control's deal, so all parcels on the form are
            // assumed to belong to the same person.
            Person person = new Person(Convert.ToInt64(((AchieveDealUserControl)this.pnlContent.Controls[0]).Deal.PersonId));

            //Cria uma popup de requisição de impressão do recibo 
            DlgConfirmPayment frmPrint = new DlgConfirmPayment { PupilName = person.Name };

            // When an account payment method exists and the option is on, the student's existing
            // credit is deducted up front. For example, 300 owed with 50 of credit shows 250.
            if (paymentMethodsMoneyAccount.Count > 0 && SingletonPattern<AppRegistry>.Instance.PaymentAutomaticAddMoneyAccount)
            {
                frmPrint.FinalValue = totalValue - person.MoneyAccount;
            }
            else
            {
                frmPrint.FinalValueAllwaysHide = true;
                frmPrint.FinalValue = totalValue;
            }

            //caso a opçao de Imprimir recibo
            if (frmPrint.ShowDialog() == DialogResult.Cancel) return;

            //Instancia o objeto Recibo 
            Receipt receipt = new Receipt { AcademyInfoId = AcademyInfo.SelectAll()[0].Id};

            // The receipt is inserted before the loop so that it has an Id for change deals,
            // incomes and account descriptions. It is completed by the Update at the end.
            receipt.Insert();

            //Valores brutos recebidos no momento da baixa
            decimal grossTotalValue = 0;

            //valores brutos em descontos
            decimal totalDiscountValue = 0;

            decimal totalMoneyAccount = 0;

            //Realiza o pagamento das parcelas
            for (int indice = this.pnlContent.Controls.Count - 1; indice >= 0; indice--)
            {
                AchieveDealUserControl achieveDealUserControl = (AchieveDealUserControl)this.pnlContent.Controls[indice];

                //Atualiza a parcela, já que o usuário pode estar alterando os dados da parcela durante a baixa
                achieveDealUserControl.Deal.Paid = DataConvert.ToInt32(achieveDealUserControl.KtbStatus.SelectedValue,0);
                achieveDealUserControl.Deal.Comments = achieveDealUserControl.HtbComments.Text;
                // The amount stored is the value-paid field, not the original amount. Totals and
                // the cash register use this edited value.
                achieveDealUserControl.Deal.Amount = Convert.ToDecimal(achieveDealUserControl.HtbValuePaid.Text.Replace("R$ ", ""));
                achieveDealUserControl.Deal.PaymentMethodId = Convert.ToInt64(achieveDealUserControl.HtbPaymentMethod.SelectedItem.Tag);
                achieveDealUserControl.Deal.PayDate = DateTime.Now;
                achieveDealUserControl.Deal.ActiveCashierPaidId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
                achieveDealUserControl.Deal.Discount = achieveDealUserControl.HtbDiscount.Text == "" ? 0 : Convert.ToDecimal(achieveDealUserControl.HtbDiscount.Text.Replace("R$ ", ""));
                
                // Operation type 1 adds to the cashier amount, and any other type subtracts.
                cashier.Amount += (achieveDealUserControl.Deal.OperationType == 1 ? 1 : -1) * achieveDealUserControl.Deal.Amount;
                
                achieveDealUserControl.Deal.Update();
                
                grossTotalValue += achieveDealUserControl.Deal.Amount;
                totalDiscountValue += achieveDealUserControl.Deal.Discount;
                
                receipt.Comments += achieveDealUserControl.Deal.Comments;
                receipt.Description += achieveDealUserControl.Deal.Description + "\r\n";
            }

            // The cashier is saved once after all parcels, so a failure partway leaves earlier
            // parcels updated while the cashier total is not.
            cashier.Update();

            // Account handling runs only for a person with Id > 0. For other payers, the cash
            // register changes but the credit account does not.
            if (person.Id > 0)
            {              
                //Seta o Id do Person para o recibo gerado.
                receipt.PersonId = person.Id;

                //Caso o caixa esteja ativado pegará um PayndMent com o nome de CADERNETA
                if (paymentMethodsMoneyAccount.Count > 0)
                {
                    //Caso dialog da baixa esteja com o valor menor do que o total a pagar, o usuário depositou dinheiro a mais. Joga a diferença na caderneta.
                    if (frmPrint.FinalValue > parcels.Where(item => item.PaymentMethodId != paymentMethodsMoneyAccount[0].Id).Sum(item => item.Amount))
                    {
                        // Money given beyond the non-account parcels becomes a paid credit deal
                        // linked to this receipt. For example, a final value of 120 against 100
                        // due gives credit of about 20.
                        Deal deal = new Deal();
                        Income income = new Income { ReceiptId = receipt.Id };

                        deal.Description = "Troco transformado em créditos. Recibo :" + receipt.Id;

                        // The 0.0049 is added on top of the difference before it is stored.
                        deal.Amount = frmPrint.FinalValue - parcels.Where(item => item.PaymentMethodId != paymentMethodsMoneyAccount[0].Id).Sum(item => item.Amount) + Convert.ToDecimal(0.0049);
                        deal.DealDate = DateTime.Now;
                        deal.OperationType = 1;
                        deal.PaymentMethodId = paymentMethodsMoneyAccount[0].Id;
                        deal.FirstParcelId = parcels[0].Id;
                        deal.ActiveCashierDealId = cashier.Id;
                        deal.PersonId = person.Id;
                        deal.Discount = 0;
                        deal.Paid = Constants.PayStatus.Paid;
                        deal.PayDate = parcels[0].PayDate;
                        deal.PersonId = person.Id;
                        deal.CreateDate = DateTime.Now;

                        deal.Insert();

                        income.DealId = deal.Id;

                        income.Insert();

                        PersonMoneyAccount personMoneyAccount = new PersonMoneyAccount
                        {
                            PersonId = person.Id,
                            Description = string.Format("Acrescentado na caderneta. Recibo:{0}. ", receipt.Id),
                            MoneyValue = deal.Amount,
                            OperationDate = DateTime.Now
                        };
                        personMoneyAccount.Insert();

                        // The credit deal is placed at position 1 of the parcel list used for the
                        // receipt lines. This needs at least one parcel in the list.
                        parcels.Insert(1,deal);
                    }

                    //Caso dialog da baixa esteja com o valor maior do que o total a pagar, o usuário usou o crédito da caderneta para pagar a parcela.
                    else
                    {
                        //Caso a dívida na caderneta seja maior do que a diferença entre os valores
                        if (frmPrint.FinalValue < parcels.Where(item => item.PaymentMethodId != paymentMethodsMoneyAccount[0].Id).Sum(item => item.Amount) - Convert.ToDecimal(0.0049))
                        {
                            // This is the shortfall to move onto the account. For example, 100 due
                            // with 70 paid leaves 30.
                            totalMoneyAccount = parcels.Where(item => item.PaymentMethodId != paymentMethodsMoneyAccount[0].Id).Sum(item => item.Amount) - frmPrint.FinalValue;

                            // The loop covers parcels from the first onward and takes the
                            // shortfall from each non-account parcel in turn.
                            for (int indice = 0; indice < parcels.Count; indice++)
                            {
                                if (parcels[indice].PaymentMethodId != paymentMethodsMoneyAccount[0].Id)
                                {
                                    //Caso nao exceda o valor a ser transformado em débito, grava o valor da parcela na caderneta
                                    if (parcels[indice].Amount > totalMoneyAccount)
                                    {
                                        parcels[indice].Amount = parcels[indice].Amount - totalMoneyAccount;
                                        parcels[indice].Update();

                                        PersonMoneyAccount personMoneyAccount = new PersonMoneyAccount
                                        {
                                            PersonId = person.Id,
                                            Description = string.Format("Marcando na caderneta. Recibo:{0}. ", receipt.Id),
                                            MoneyValue = -totalMoneyAccount,
                                            OperationDate = DateTime.Now
                                        };
                                        personMoneyAccount.Insert();

                                        Deal deal = new Deal();
                                        Income income = new Income { ReceiptId = receipt.Id };

                                        deal.Description = parcels[indice].Description;
                                        deal.Amount = totalMoneyAccount;
                                        deal.DealDate = parcels[indice].DealDate;
                                        deal.OperationType = parcels[indice].OperationType;
                                        deal.PaymentMethodId = paymentMethodsMoneyAccount[0].Id;
                                        deal.FirstParcelId = parcels[indice].FirstParcelId;
                                        deal.ActiveCashierDealId = parcels[indice].ActiveCashierDealId;
                                        deal.PersonId = parcels[indice].PersonId;
                                        deal.Discount = 0;
                                        deal.Paid = Constants.PayStatus.Paid;
                                        deal.PayDate = parcels[indice].PayDate;

                                        deal.Insert();

                                        income.DealId = deal.Id;

                                        income.Insert();

                                        // Inserting at index 0 shifts the list, so the loop must
                                        // end here, and the break does that.
                                        parcels.Insert(0, deal);

                                        break;
                                    }

                                     // A parcel no larger than the rest of the shortfall is
                                     // charged to the account in full. It is moved to the account
                                     // payment method, and the shortfall is reduced by its amount.
                                     PersonMoneyAccount personMoneyAccount2 = new PersonMoneyAccount
                                        {
                                            PersonId = person.Id,
                                            Description = string.Format("Marcando na caderneta. Recibo:{0}. ", receipt.Id),
                                            MoneyValue = -parcels[indice].Amount,
                                            OperationDate = DateTime.Now
                                        };

                                        personMoneyAccount2.Insert();
                                        
                                        parcels[indice].PaymentMethodId = paymentMethodsMoneyAccount[0].Id;
                                        parcels[indice].Update();

                                        totalMoneyAccount -= parcels[indice].Amount;

                                }
                  
                            }
                        }
                    }

                }

            }

            // The bottom text lists the parcels as they stand after any credit or split deals were
            // added.
            receipt.BottomDescription = MakeReceiptBottomDescription(SingletonPattern<PrintManager>.Instance.PrinterColumns, parcels, null).ToString();
            receipt.EmployeeId = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId, null).Id;
            receipt.ReceiptDate = DateTime.Now;
            receipt.AcademyInfoId = AcademyInfo.SelectAll()[0].Id;
            // The gross value adds back the discounts. For example, 90 paid with 10 of discount
            // gives a gross of 100 and a net of 90.
            receipt.BruteValue = grossTotalValue + totalDiscountValue;
            receipt.FineValue = 0;
            receipt.DiscountValue = totalDiscountValue;
            receipt.LiquidValue = grossTotalValue;
           
            receipt.Update();
            
            //Faz a impressão do recibo
            ReceiptUtil.Print(receipt.Id, frmPrint.PrintReceipt);

            //Oculta as mensagens na base do formulário.
            HideMessage();

            // This disposes the row controls after the receipt has been printed.
            DisposeControls();
        }

        private StringBuilder MakeReceiptBottomDescription(int printerColumns, List<Deal> parcelsData, ReceiptDescriptionBottomModel model)
        {
            StringBuilder bottomText = new StringBuilder();

            if (SingletonPattern<AppRegistry>.Instance.PrintReceiptPaymentMethod)
            {
                bottomText.Append("Forma de pagamento :")
                .Append(ReceiptUtil.NewLine())
                .Append(ReceiptUtil.NewLine());

                foreach (Deal parcel in parcelsData)
                {
                    bottomText.Append(ReceiptUtil.MakeParcelLine(parcel.DealDate, parcel.PaymentMethodId, model, parcel.Amount, printerColumns))
                              .Append(ReceiptUtil.NewLine());

                }
            }

            return bottomText;
        }

        /// <summary>
        /// Evento capturado quando o usuário pressionar uma tecla enquadrand no cenário da janela de pagamento da parcela.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keyboardWatcher_OnKeyEvent(object sender, KeyboardWatcherArgs e)
        {
            //A ação de pagamento da parcela não deve continuar caso a tecla pressionada não seja ENTER ou não seja algum controle que possa receber o foco.
            if (e.KeyPressed != Keys.Return || e.KeyEvent != KeyboardWatcherArgs.KeyEvents.KeyDown || btConfirm.Focused) return;

            foreach (AchieveDealUserControl achieveDealUserControl in this.pnlContent.Controls)
            {
                //Caso qualquer um dos campos abaixo esteja com o foco, irá para o próximo control, obedecendo a ordem, e se estiver na última posição, ai vai para.
                if (achieveDealUserControl.HtbPaymentMethod.Focused)
                {
                    this.SelectNextControl(achieveDealUserControl.HtbPaymentMethod, true, true, true, true);
                }
                else if (achieveDealUserControl.HtbValue.Focused)
                {
                    this.SelectNextControl(achieveDealUserControl.HtbValue, true, true, true, true);
                }
                else if (achieveDealUserControl.HtbComments.Focused)
                {
                    // Enter in the comments field moves to the NextControl row, or to Confirm on
                    // the row that has none.
                    if(achieveDealUserControl.NextControl != null) achieveDealUserControl.NextControl.Focus();
                    else btConfirm.Focus();
                    
                }

                //O controle que tratou o foco, deixa de propagar o evento KeyDown
                e.SupressKey = true;
            }
        }

        private bool _controlLoaded;

        /// <summary>
        /// On the first paint, the value field of the last panel control is focused once. That
        /// control was added for the first remaining row.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (this._controlLoaded) return;

            foreach (AchieveDealUserControl achieveDealUserControl in this.pnlContent.Controls
                .Cast<AchieveDealUserControl>()
                .Where(achieveDealUserControl => this.pnlContent.Controls.IndexOf(achieveDealUserControl) ==
                                                 (this.pnlContent.Controls.Count - 1)))
            {
                achieveDealUserControl.HtbValue.Select();
                this._controlLoaded = true;
            }
        }
    }
}
