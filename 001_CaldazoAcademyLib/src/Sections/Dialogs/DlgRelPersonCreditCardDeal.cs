/*
 * Shows a person's recurring credit-card charge as a dialog: the deal rows are listed with
 * checkboxes and a running total, the person's stored cards fill a dropdown, and the user picks
 * manual or electronic charging. OK sends the checked deals and the chosen card id to TefService
 * on a background action, then handles the resulting transaction on completion. `_deals` is the
 * shared state. It is rebuilt when "manual" is chosen, and `ReloadDeals` refills both the list and
 * the dropdown from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Entities;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Person = Caldazo.Academy.Lib.Entities.Person;
using PersonCreditCard = Caldazo.Academy.Lib.DataObjects.PersonCreditCard;
using Deal = Caldazo.Academy.Lib.Entities.Deal;

namespace Caldazo.Academy.Lib.Sections.Dialogs {
    public partial class DlgRelPersonCreditCardDeal : Form {

        private long _dealId;
        private decimal _totalAmount;
        /// <summary>
        /// Each row holds the Deal at index 0 and its Person at index 1; `LoadDeals` and
        /// `ReloadDeals` cast by those positions.
        /// </summary>
        private List<object[]> _deals;

        /// <summary>
        /// Used only as the argument when the manual option reloads the deals.
        /// </summary>
        private PersonCreditCard personCreditCardMain;

        public long DealId {
            get { return _dealId; }
            set { this._dealId = value; }
        }

        /// <summary>
        /// Leaves `_deals` unset and loads no rows; the list starts empty.
        /// </summary>
        public DlgRelPersonCreditCardDeal() {
            this.DealId = 0;

            InitializeComponent();
        }

        /// <summary>
        /// Fills the list and the card dropdown at once, so `deals` must hold the rows described
        /// above.
        /// </summary>
        public DlgRelPersonCreditCardDeal(List<Object[]> deals) {
            InitializeComponent();
            this._deals = deals;
            ReloadDeals();
        }

        private void ReloadDeals() {
            this.LoadDeals(this._deals);
            // The card dropdown is built from the people of the loaded deals.
            this.LoadRepeatingItems(this._deals.Select(x => x[1] as Person).ToList());

        }

        /// <summary>
        /// The chained constructor runs first, so the initial load happens before
        /// `personCreditCardMain` is assigned.
        /// </summary>
        public DlgRelPersonCreditCardDeal(List<Object[]> deals, PersonCreditCard personCreditCardMain) : this(deals) {
            this.personCreditCardMain = personCreditCardMain;
        }

        private void LoadDeals(List<object[]> deals) {
            lstDeals.Items.Clear();
            _totalAmount = 0;

            deals.ForEach(x => {
                Deal d = x[0] as Deal;
                Person ps = x[1] as Person;

                ListViewItem item;
                // A missing pay date prints as `DateTime.MinValue` and a missing amount prints as
                // 0; the Deal itself goes in `Tag` for later totals and submission.
                string[] s = new string[] { ps.Name, d.Description, d.PayDate.GetValueOrDefault(DateTime.MinValue).ToString("dd/MM/yyyy"), d.Amount.GetValueOrDefault(0).ToString("n") };
                item = new ListViewItem(s);
                item.Tag = d;
                item.Checked = true;
                lstDeals.Items.Add(item);
                _totalAmount += d.Amount.GetValueOrDefault();
            });

            UpdateTotalLabel();
        }

        private void UpdateTotalLabel() {
            // Sums only checked rows, so unchecking is reflected here. For example, rows of 100.00
            // and 50.50 give "Total:150.50", and unchecking the second gives "Total:100.00".
            _totalAmount = lstDeals.Items.Cast<ListViewItem>().Where(x => x.Checked)
                .Select(x => x.Tag as Deal).Sum(x => x.Amount.GetValueOrDefault());
            lblTotal.Text = String.Format("Total:{0:n}", _totalAmount);
        }

        private void btOK_Click(object sender, EventArgs e) {

            // The dropdown item's value is the card id set in `LoadRepeatingItems`.
            long personCreditCardId = DataConvert.ToInt64(ktbRepeatingMethod.SelectedValue);
            List<Deal> deals = lstDeals.Items.Cast<ListViewItem>()
                .Where(x => x.Checked)
                .Select(x => x.Tag as Deal).ToList();

            if (!deals.Any()) {
                MessageBox.Show("Selecione ao menos um dos items para efetuar o pagamento");
                return;
            }

            if (!radioButtonManual.Checked && !radioButton2.Checked) {
                MessageBox.Show("Selecione uma das opções de cobrança");
                return;
            }


            // The controls stay locked and the spinner shows while the background work runs; the
            // completion callback re-enables the controls at its end.
            EnableButtons(false);
            imgProcessing.Visible = true;
            AsynchronousActionManager.Instance.Add(delegate {
                long tefTId = 0;
                 // A non-positive id means no transaction was created, and the null return leads
                 // to the generic failure message.
                 tefTId = TefService.CreateTefTransaction(deals, personCreditCardId);

                if (tefTId > 0) {
                    // The mode string follows the radio choice: "MANUAL" for the card-machine
                    // option, "AUTO" otherwise.
                    var rTef = TefService.Process((radioButtonManual.Checked ? "MANUAL":"AUTO"),tefTId);

                      PaymentUtil.UpdateRepeatingPayments();
                    
                    return rTef;
                }
                return null;

            }, delegate(object o) {
                if (o == null) {
                    MessageBox.Show("Ocorreu falha na tentativa de cobrança eletronica. ");
                }
                else {
                    imgProcessing.Visible = false;
                    TefTransaction r = o as TefTransaction;
                    // Status 100 is the only result treated as success; the success message is
                    // skipped when `Tid` is "MANUAL", and setting `DialogResult` closes the modal
                    // dialog.
                    if (r != null && r.Status == 100) {

                        if(r.Tid != "MANUAL") MessageBox.Show("Cobrança eletônica efetuada com sucesso.");
                       
                        DialogResult = DialogResult.OK;
                    }
                    else {
                        MessageBox.Show("Ocorreu falha na tentativa de cobrança eletronica. " + "\r\n" + r.ErrorDescription);
                    }
                }
                EnableButtons(true);
            });
        }

        private void EnableButtons(bool b) {
            btOK.Enabled = b;
            btCancel.Enabled = b;
            groupBox1.Enabled = b;
            ktbRepeatingMethod.Enabled = b;
            lstDeals.Enabled = b;
        }

        private void lnkNewCreditCard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Edits the card currently selected in the dropdown, opening the card input control in
            // edit mode inside a container dialog.
            PersonCreditCard pcc = new PersonCreditCard(DataConvert.ToInt64(ktbRepeatingMethod.SelectedValue));
            using (DlgFastInputControlContainer d = new DlgFastInputControlContainer()) {
                d.Text = "Alterar Cartão de Crédito...";
                d.Description = "Os campos em negrito são de preenchimento obrigatório.";
                Sections.Inputs.PersonCreditCardInputControl wpc = new Sections.Inputs.PersonCreditCardInputControl(pcc.PersonId) {
                    InputRole = Sections.Inputs.InputControl.InputRoles.Edit,
                    InputDataRow = PersonCreditCard.SelectRow(pcc.Id)
                };

                d.InnerControl = wpc;
                d.ShowDialog(this);
            }
        }

        private void LoadRepeatingItems(List<Person> persons)
        {
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                var ids = persons.Select(x => x.Id).ToList();
                // Fetches every stored card of the deals' people, joined to the person for the
                // name and ordered by `Priority`, so the first dropdown entry is the lowest
                // priority value.
                var personCCsRaw =  from pcc in intelliContext.Context.PersonCreditCards
                                    join p in intelliContext.Context.Persons on pcc.PersonId equals p.Id
                                    where ids.Any(x => x == pcc.PersonId)
                                    orderby pcc.Priority
                                    select new
                                    {
                                        Name = p.Name,
                                        PersonCreditCard = pcc
                                    };

                var personCCs = personCCsRaw.ToListWithRetry();
                personCCs.ForEach(personCC =>
                {

                    // The label joins name plus priority, brand description, the decrypted card
                    // number masked, a fixed "***", and the month/year string that `DataConvert`
                    // parses and shows as MM/yyyy.
                    string item = personCC.Name + personCC.PersonCreditCard.Priority.ToString() + " - " + ((EnumsUtil.EnumCreditCardBrand)personCC.PersonCreditCard.CreditCardBrand).GetDescription() + " - " +
                                         PersonCreditCard.MaskCardNumber(SoftwareERP.Lib.Security.RijnDaelEncryption.Decrypt(personCC.PersonCreditCard.CardNumber, AllThingsManager.CriptoKey)) + " - " +
                                         "***" + " - " +
                                         DataConvert.ToDateTime(personCC.PersonCreditCard.ExpirationMonth + "/" + personCC.PersonCreditCard.ExpirationYear).ToString("MM/yyyy");
                    ktbRepeatingMethod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(item, personCC.PersonCreditCard.Id));
                });

                // Preselects the first card so OK has a value without user action.
                if (personCCs.Count > 0)
                    ktbRepeatingMethod.SelectItemByText(ktbRepeatingMethod.Items[0].Text);
            }
        }

        private void lstDeals_ItemCheck(object sender, ItemCheckEventArgs e) {

        }

        private void lstDeals_ItemChecked(object sender, ItemCheckedEventArgs e) {
            UpdateTotalLabel();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Choosing manual replaces the rows with the result of `PaymentUtil.GetRepatMaturityDeals`
        /// for `personCreditCardMain` and reloads them, resetting every checkbox to checked.
        /// </summary>
        private void radioButtonManual_CheckedChanged(object sender, EventArgs e) {
            if (this.radioButtonManual.Checked) {
                _deals = PaymentUtil.GetRepatMaturityDeals(personCreditCardMain, true, true);
                ReloadDeals();
            }
        }    
    }
}
