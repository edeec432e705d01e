/*
 * Builds a payment settings page: fine rules, pay dates, plan start and installment rules, and a
 * set of financial on/off switches, all on controls created by the designer. The constructor fills
 * the fine-type, fine-mode and parcel-rule lists from constant tables, then copies the stored
 * AppRegistry values into the controls. ValidateFields checks the fine value, late days and due
 * day, and FlushInformation parses every control back into the registry singleton. Two sets of
 * handlers keep dependent fields enabled only while their choice allows it: the fixed pay-date
 * radios gate the due-day box, and the start-day combo gates the two day boxes and their labels.
 */
namespace Caldazo.Academy.Lib.SystemSettings.Controls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Caldazo.Academy.Lib.RegistryData;
    using TalnoZa.Patterns;
    using Caldazo.Academy.Lib.Util;
    using static Caldazo.Academy.Lib.Util.Constants;
    using Caldazo.Academy.Lib.DataObjects;

    /// <summary>
    /// Classe que realiza os ajustes do sistema no Pagamento
    /// </summary>
    [SettingsPageAttribute("Pagamentos", "Ajustes de Pagamentos", 1)]
    public partial class PaymentSettingsPage : SettingsPageUserControl
    {
        /// <summary>
        /// Order matters here: the lists must be filled before InitialLoad, whose SelectItemByText
        /// calls look for the display names among those items.
        /// </summary>
        public PaymentSettingsPage()
        {
            InitializeComponent();
            FillControls();
            InitialLoad();

        }

        /// <summary>
        /// Each fine item holds the name from GetNameByValue as its text and the integer value as
        /// its tag. InitialLoad selects by that name and FlushInformation reads the tag back with
        /// an int cast, so a selection round-trips through the name.
        /// </summary>
        private void FillControls()
        {
            //Tipo de cobrança da multa
            foreach (int value in FineTypeConst.Values)
                ktbFineType.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(FineTypeConst.GetNameByValue(value), value));

            //Modo de multa
            foreach (int value in FineModeConst.Values)
                ktbFineMode.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(FineModeConst.GetNameByValue(value), value));

            //Forma de pagamento de parcelas
            Constants.GetParcelRules().ForEach(x => htbParcelRules.Items.Add(new TalnoZa.HyperTextItem(x.Name, x.Value)));


            //Planos
            foreach (SchemeFidelity item in SchemeFidelity.SelectAll())
            {
                System.Windows.Forms.ListViewItem viewItem = new System.Windows.Forms.ListViewItem(item.Description);
                viewItem.SubItems.Add(item.FidelityTime.ToString());
                viewItem.Tag = item.FidelityTime;
            }
        }


        /// <summary>
        /// Verifica a exatidão das informações contidas nos controles
        /// </summary>
        /// <returns></returns>
        public override bool ValidateFields()
        {
            decimal value;

            // Any parse failure, such as empty text or letters, is caught and returns false, and
            // so does an out-of-range value. The checks stop at the first failing field.
            try
            {
                value = Convert.ToDecimal(htbFineValue.Text);

                // The fine value must lie in 0 to 100 inclusive, so "100" passes and "101" fails.
                if( (value < 0) || (value > 100))
                    return false;

            }
            catch (Exception)
            {
                return false;
            }

            int iValue;

            try
            {
                // Late days only need to be zero or more. No upper bound is checked.
                iValue = Convert.ToInt32(htbLatePaymentDays.Text);

                if (iValue < 0)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                // The due day is checked even while its box is disabled, so the text must still
                // parse to 0–31. For example, "0" passes and "32" fails.
                iValue = Convert.ToInt32(htbFineDay.Text);

                if ((iValue < 0) || (iValue > 31))
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Atribui as informações no registery
        /// </summary>
        public override void FlushInformation()
        {
            SingletonPattern<AppRegistry>.Instance.FineDay = Convert.ToInt32(htbFineDay.Text);
            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to even, so 2.5
            // is stored as 2 and 3.5 as 4. The fraction is never kept.
            SingletonPattern<AppRegistry>.Instance.FineValue = Convert.ToInt32(Convert.ToDecimal(htbFineValue.Text));
            SingletonPattern<AppRegistry>.Instance.FixedPayDate = rbHasFixedPayDate.Checked;
            SingletonPattern<AppRegistry>.Instance.LatePaymentDays = Convert.ToInt32(htbLatePaymentDays.Text);
            // These discount boxes and the max-period box are parsed with Convert directly and are
            // not among the ValidateFields checks, so non-numeric text here raises a
            // FormatException out of this method.
            SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange = Convert.ToDecimal(tbInitialDiscountRange.Text);
            // With no parcel rule chosen, 0 is stored. Otherwise the chosen item's tag is
            // converted to int.
            SingletonPattern<AppRegistry>.Instance.ParcelRulesType = Convert.ToInt32(htbParcelRules.SelectedItem == null ? 0 : htbParcelRules.SelectedItem.Tag);
            SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange = Convert.ToDecimal(tbFinalDiscountRange.Text);
            SingletonPattern<AppRegistry>.Instance.BlockPersonWithPendencies = chkBlockPersonWithPendencies.Checked;
            SingletonPattern<AppRegistry>.Instance.HasLoyalty = chkHasLoyalty.Checked;
            SingletonPattern<AppRegistry>.Instance.FirtParcelAlwaysPaid = chkFirtParcelAlwaysPaid.Checked;
            SingletonPattern<AppRegistry>.Instance.OnlyMultipleCashier = chkOnlyMultipleCashier.Checked;
            SingletonPattern<AppRegistry>.Instance.AutoFamilyMember = chkAutoFamilyMember.Checked;
            SingletonPattern<AppRegistry>.Instance.FamilyMemberAll = chkFamiliType.Checked;
            SingletonPattern<AppRegistry>.Instance.UseTicketSale = chkUseTicketSale.Checked;
            SingletonPattern<AppRegistry>.Instance.DiscountOnlyInPlans = chkDiscountOnlyInPlans.Checked;
            SingletonPattern<AppRegistry>.Instance.PaymentAutomaticAddMoneyAccount = chkPaymentAutomaticAddMoneyAccount.Checked;
            SingletonPattern<AppRegistry>.Instance.PaymentfractionateMaxPeriod = Convert.ToInt32(tbPaymentfractionateMaxPeriod.Text);
            SingletonPattern<AppRegistry>.Instance.ShowPaymentAlerts = chkShowPaymentAlerts.Checked;
            SingletonPattern<AppRegistry>.Instance.AllowTeacherCommission = chkTeacherComissionAdjustments.Checked;
            SingletonPattern<AppRegistry>.Instance.InactivatePupilsWithPendencies = chkInactivatePupilsWithPendencies.Checked;
            SingletonPattern<AppRegistry>.Instance.ShowExpensesInFlow = chkShowExpensesFlow.Checked;
            SingletonPattern<AppRegistry>.Instance.BlockNegativeStockSale = chkBlockNegativeStockSale.Checked;

            // Index 0 stores zero for both days, which InitialLoad reads back as index 0. Choosing
            // index 1 with a start day of "0" also stores 0, so that setting reloads as index 0.
            if (cmbStartSchemeDayType.SelectedIndex == 0)
            {
                SingletonPattern<AppRegistry>.Instance.StartPupilSchemeDay = 0;
                SingletonPattern<AppRegistry>.Instance.UseStartPupilSchemeDayWhen = 0;
            }
            else
            {
                SingletonPattern<AppRegistry>.Instance.StartPupilSchemeDay = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(tbStartPupilSchemeDay.Text, 0);
                SingletonPattern<AppRegistry>.Instance.UseStartPupilSchemeDayWhen = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(tbUseStartPupilSchemeDayWhen.Text, 0);
            }

            //Tipo de cobrança da multa
            SingletonPattern<AppRegistry>.Instance.FineType = (int)ktbFineType.SelectedItem.Tag;

            //Modo de multa
            SingletonPattern<AppRegistry>.Instance.FineMode = (int)ktbFineMode.SelectedItem.Tag;

            SingletonPattern<AppRegistry>.Instance.PaymentSettingsDiscountInFirst = chkDiscountInFirst.Checked;
        }

        /// <summary>
        /// Copies the stored settings into the controls. Most numbers are written with the invariant
        /// culture, the discount ranges with the current culture, while ValidateFields and
        /// FlushInformation parse them with Convert, which uses the current culture.
        /// </summary>
        protected void InitialLoad()
        {
            // Setting Checked raises CheckedChanged only when the value actually changes.
            rbHasFixedPayDate.Checked = AppRegistry.Instance.FixedPayDate;
            htbFineDay.Text = AppRegistry.Instance.FineDay.ToString(System.Globalization.CultureInfo.InvariantCulture);
            htbFineValue.Text = AppRegistry.Instance.FineValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            htbLatePaymentDays.Text = AppRegistry.Instance.LatePaymentDays.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbInitialDiscountRange.Text = AppRegistry.Instance.PaymentSettingsInitialDiscountRange.ToString(System.Globalization.CultureInfo.CurrentCulture);
            tbFinalDiscountRange.Text = AppRegistry.Instance.PaymentSettingsFinalDiscountRange.ToString(System.Globalization.CultureInfo.CurrentCulture);
            chkBlockPersonWithPendencies.Checked = AppRegistry.Instance.BlockPersonWithPendencies;
            chkHasLoyalty.Checked = AppRegistry.Instance.HasLoyalty;
            chkFirtParcelAlwaysPaid.Checked = AppRegistry.Instance.FirtParcelAlwaysPaid;
            chkOnlyMultipleCashier.Checked = AppRegistry.Instance.OnlyMultipleCashier;
            chkAutoFamilyMember.Checked = AppRegistry.Instance.AutoFamilyMember;
            chkFamiliType.Checked = AppRegistry.Instance.FamilyMemberAll;
            chkUseTicketSale.Checked = AppRegistry.Instance.UseTicketSale;
            chkDiscountOnlyInPlans.Checked = AppRegistry.Instance.DiscountOnlyInPlans;
            chkPaymentAutomaticAddMoneyAccount.Checked = AppRegistry.Instance.PaymentAutomaticAddMoneyAccount;
            chkShowPaymentAlerts.Checked = AppRegistry.Instance.ShowPaymentAlerts;
            chkTeacherComissionAdjustments.Checked = AppRegistry.Instance.AllowTeacherCommission;
            chkInactivatePupilsWithPendencies.Checked = AppRegistry.Instance.InactivatePupilsWithPendencies;
            chkShowExpensesFlow.Checked = AppRegistry.Instance.ShowExpensesInFlow;
            chkBlockNegativeStockSale.Checked = AppRegistry.Instance.BlockNegativeStockSale;


            tbStartPupilSchemeDay.Text = AppRegistry.Instance.StartPupilSchemeDay.ToString();
            tbUseStartPupilSchemeDayWhen.Text = AppRegistry.Instance.UseStartPupilSchemeDayWhen.ToString();

            tbPaymentfractionateMaxPeriod.Text = AppRegistry.Instance.PaymentfractionateMaxPeriod.ToString();
            
            //Faz a seleção automática
            htbParcelRules.SelectItemByText(ParcelRulesConst.GetNameByValue(AppRegistry.Instance.ParcelRulesType));

            // The combo starts with no selection (index -1), so setting either index raises
            // SelectedIndexChanged, and its handler sets whether the day boxes are enabled.
            if (AppRegistry.Instance.StartPupilSchemeDay == 0)
            {
                cmbStartSchemeDayType.SelectedIndex = 0;
            }
            else
            {
                cmbStartSchemeDayType.SelectedIndex = 1;
            }

            ktbFineType.SelectItemByText(FineTypeConst.GetNameByValue(AppRegistry.Instance.FineType));

            ktbFineMode.SelectItemByText(FineModeConst.GetNameByValue(AppRegistry.Instance.FineMode));

            chkDiscountInFirst.Checked = AppRegistry.Instance.PaymentSettingsDiscountInFirst;
            
            // This call is needed because the radio events fire only on a change. The designer
            // starts with the "No" radio checked, so loading a stored FixedPayDate of false raises
            // no event, and without this call the due-day box would keep its default enabled
            // state.
            RefreshTextBoxes();
        }

        /// <summary>
        /// Clicou em Sim no ponto data fixa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbHasFixedPayDateCheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other radio also raises its handler, which sees its own button
            // unchecked and only refreshes the box.
            if (rbHasFixedPayDate.Checked)
            {
                rbHasntFixedPayDate.Checked = false;
            }

            RefreshTextBoxes();
        }

        /// <summary>
        /// Clicou em Nao no ponto de data fixa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbHasntFixedPayDateCheckedChanged(object sender, EventArgs e)
        {
            // This mirrors the "Yes" handler: the other button is cleared and the due-day box is
            // refreshed, so both handlers leave the same state whichever radio the user clicks.
            if (rbHasntFixedPayDate.Checked)
            {
                rbHasFixedPayDate.Checked = false;
            }

            RefreshTextBoxes();
        }

        /// <summary>
        /// Atualiza os textbox caso ele esteja habilitado ou nao
        /// </summary>
        private void RefreshTextBoxes()
        {
            // The due day is editable only when the pay date is fixed. FlushInformation still
            // saves FineDay from the box text either way.
            if (rbHasFixedPayDate.Checked)
            {
                htbFineDay.Enabled = true;
            }
            else
            {
                htbFineDay.Enabled = false;
            }                
        }

        /// <summary>
        /// Index 0 disables both day boxes and their labels, and index 1 enables them. Values left
        /// in the boxes under index 0 are not saved, because FlushInformation stores zeros for that
        /// index.
        /// </summary>
        private void cmbStartSchemeDayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbStartSchemeDayType.SelectedIndex == 0)
            {
                tbUseStartPupilSchemeDayWhen.Enabled = false;
                tbStartPupilSchemeDay.Enabled = false;
                lbUseStartPupilSchemeDayWhen.Enabled = false;
                lbStartPupilSchemeDay.Enabled = false;
            }
            else
            {
                tbUseStartPupilSchemeDayWhen.Enabled = true;
                tbStartPupilSchemeDay.Enabled = true;
                lbUseStartPupilSchemeDayWhen.Enabled = true;
                lbStartPupilSchemeDay.Enabled = true;
            }
        }
    }
}
