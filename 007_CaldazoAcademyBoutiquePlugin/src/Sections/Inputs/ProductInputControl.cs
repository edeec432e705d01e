/*
 * Serves as the data-entry form for a product record and, as a keyboard observer, fills the
 * barcode box from scanner keystrokes. The constructor clears the fields and fills the drop-down
 * lists once, and registers with the device manager when a keyboard of type 1 exists; Dispose
 * unregisters only when ProviderName was set. LoadFields re-reads the selected product by ID and
 * maps each column into a control, while OnConfirmClicked validates and then runs InsertProduct or
 * UpdateProduct through the PermissionManager, both of which copy the controls into a Product via
 * SetData. The product type decides whether the activity controls show, and a selected activity
 * with a positive tag decides whether the schedule, frequency and rule controls show.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.Interfaces;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using KeyboardHook;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BoutiquePlugin.Sections.Inputs
{
    public partial class ProductInputControl : InputControl, IKeyboardIdentifier
    {
        /// <summary>
        /// Characters buffered from SendKey since the last Return; it starts null and is reset to
        /// empty after each Return.
        /// </summary>
        private string _strNumber;
        /// <summary>
        /// Set only when InitialLoad finds a type-1 keyboard; Dispose tests it for null to decide
        /// whether to unregister this observer.
        /// </summary>
        public string ProviderName { get; set; }
        /// <summary>
        /// Guards InitialLoad so the lists are filled only once, although it runs from the
        /// constructor and again from every LoadFields.
        /// </summary>
        private bool _load;

        public ProductInputControl()
        {
            // Must run first, because ClearFields and the fill methods use the controls it
            // creates.
            InitializeComponent();

            // ClearFields ends in UpdateServicesVisible, so the activity and rule controls start
            // hidden unless a service type is already selected.
            ClearFields();
            InitialLoad();
        }

        private void InitialLoad()
        {
            if (!_load)
            {
                // Item with tag -1 for any schedule; LoadFields writes the same text when the
                // product has no CATEGORY_NAME.
                htbCategory.Items.Add(new KurupiTextItem("Qualquer Horário", -1));

                FillProductTypes();
                FillActivities();
                FillFrequencyTypes();
                FillProductReleaseRules();
                FillProductEnrollRules();

                // Only the first keyboard with KeyboardType 1 is used; with none, ProviderName
                // stays null and no observer is registered.
                var keyboards = Keyboard.SelectAll();

                var keyboard = keyboards.FirstOrDefault(kb => kb.KeyboardType == 1);

                if (keyboard != null)
                {
                    ProviderName = keyboard.ProviderName;
                    SingletonPattern<Lib.Util.Devices>.Instance.Manager.RegisterKeyboardObserver(this);
                }


                _load = true;
            }
        }

        private void OnProductValueValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // An empty field is treated as zero before reformatting.
                if (htbProductValue.Text.Length == 0)
                {
                    htbProductValue.Text = "0,00";
                }

                // The "n" format uses the current culture's separators with two decimals, so the
                // field always shows the normalised value after leaving it.
                htbProductValue.Text = DataConvert.ToDecimal(htbProductValue.Text, 0.00M).ToString("n");
                this.HideMessage();
            }
            catch (FormatException)
            {
                // Shows the error and refocuses the box; e.Cancel is not set.
                this.ShowMessage(MessageTypes.Error, "Formato de valor inválido.");
                this.htbProductValue.Focus();
            }
        }

        protected override void LoadFields()
        {
            try
            {
                this.HideMessage();
                // No-op after the constructor, since _load is already true.
                InitialLoad();

                base.LoadFields();

                // The product is loaded again by the ID of the selected row, so the fields show
                // the stored record and not the grid copy. Any failure in this method clears the
                // fields and shows an error message.
                var product = Lib.DataObjects.Product.SelectProductToControl(Convert.ToInt64(this.InputDataRow["ID"]));

                htbDescription.Text = product["DESCRIPTION"] != DBNull.Value ? Convert.ToString(product["DESCRIPTION"]) : string.Empty;
                // A null or DBNull product type is looked up as 0.
                htbProductType.SelectItemByText(ProductTypeConst.GetNameByValue(product["PRODUCT_TYPE"] != DBNull.Value && product["PRODUCT_TYPE"] != null ? product["PRODUCT_TYPE"] : 0));

                // The fallback text matches the single item FillActivities adds.
                ktbActivity.SelectItemByText(product["ACTIVITY_NAME"] != DBNull.Value ? Convert.ToString(product["ACTIVITY_NAME"]) : "Sem atividade  (ex. aluguel de armário)");
                htbProductValue.Text = product["PRODUCT_VALUE"] != DBNull.Value ? String.Format("{0:n}", Convert.ToDecimal(product["PRODUCT_VALUE"])) : string.Empty;
                htbFrequency.Text = product["FREQUENCY"] != DBNull.Value ? Convert.ToString(product["FREQUENCY"]) : string.Empty;
                htbFrequencyType.Text = product["FREQUENCY_TYPE"] != DBNull.Value ? FrequencyTypeConst.GetNameByValue(product["FREQUENCY_TYPE"]) : string.Empty;
                // A missing release rule is looked up as -1; the enroll rule below uses the same
                // -1 default through DataConvert.
                htbProductReleaseRule.SelectItemByText(Lib.Util.Constants.ProductReleaseRuleTypeConst.GetNameByValue(product["PRODUCT_RELEASE_RULE"] != DBNull.Value && product["PRODUCT_RELEASE_RULE"] != null ? product["PRODUCT_RELEASE_RULE"] : -1));
                htbBarCode.Text = product["BARCODE"] != DBNull.Value ? Convert.ToString(product["BARCODE"]) : string.Empty;
                htbProductEnrollRule.SelectItemByText(ProductEnrollRuleTypeConst.GetNameByValue(DataConvert.ToInt16(product["PRODUCT_ENROLL_RULE"], -1)));
                htbCategory.Text = product["CATEGORY_NAME"] != DBNull.Value ? Convert.ToString(product["CATEGORY_NAME"]) : "Qualquer Horário";

                // Runs after all fields are set, so visibility follows the loaded product type and
                // activity.
                UpdateServicesVisible();
            }
            catch (Exception ex)
            {
                ClearFields();
                this.ShowMessage(MessageTypes.Error, "Erro ao carregar os dados do produto: " + ex.Message);
            }
        }

        private bool ValidateFields()
        {
            this.HideMessage();

            // Checks stop at the first empty field, description before value, so only one message
            // shows.
            if (this.ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
            {
                return false;
            }

            if (this.ErrorOnTextEmpty(htbProductValue, true, true, "É necessário preencher o campo Valor."))
            {
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (!this.ValidateFields())
            {
                return;
            }

            // Any role other than Edit or Insert does nothing.
            switch (this.InputRole)
            {
                case InputRoles.Edit:
                    // Both calls go through the PermissionManager singleton; the
                    // PermissionRequired attribute on each target names the permission path it is
                    // tied to.
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.UpdateProduct());
                    break;
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.InsertProduct());
                    break;
            }
        }

        #region Persistence Methods

        [PermissionRequired(@"Secretaria\Produtos\Inserir")]
        public void InsertProduct()
        {
            // A new Product gets the field values; after insert the table is refreshed and the
            // form cleared for the next entry.
            var product = new Lib.DataObjects.Product();
            this.SetData(product);
            product.Insert();
            base.RefreshTable();
            ClearFields();

            this.ShowMessage(MessageTypes.Info, string.Format("Dados  inseridos com sucesso!"));
            htbDescription.Focus();
        }

        [PermissionRequired(@"Secretaria\Produtos\Alterar")]
        public void UpdateProduct()
        {
            // Builds the Product for the existing ID and, after update, refreshes only that row;
            // the fields keep their values.
            var product = new Lib.DataObjects.Product(Convert.ToInt64(InputDataRow["ID"]), null);
            this.SetData(product);
            product.Update();
            this.RefreshRow(InputDataRow);

            this.ShowMessage(MessageTypes.Info, string.Format("Dados  alterados com sucesso!"));
            htbDescription.Focus();
        }

        #endregion

        private void FillProductReleaseRules()
        {
            // Each item shows the name from GetNameByValue and carries the raw value as its Tag,
            // which SetData reads back.
            foreach (var value in (Array) ProductReleaseRuleTypeConst.Values)
            {
                htbProductReleaseRule.Items.Add(new KurupiTextItem(ProductReleaseRuleTypeConst.GetNameByValue(value),
                    value));
            }
        }

        private void FillProductEnrollRules()
        {
            foreach (var value in (Array) ProductEnrollRuleTypeConst.Values)
            {
                htbProductEnrollRule.Items.Add(new KurupiTextItem(ProductEnrollRuleTypeConst.GetNameByValue(value),
                    value));
            }
        }

        private void FillProductTypes()
        {
            foreach (var value in (Array) ProductTypeConst.Values)
            {
                htbProductType.Items.Add(new KurupiTextItem(ProductTypeConst.GetNameByValue(value),
                    value));
            }

            // SimpleProduct is preselected; the designer makes this box blocked, read-only and out
            // of the tab order.
            htbProductType.SelectItemByText(ProductTypeConst.GetNameByValue(ProductType.SimpleProduct));
        }

        /// <summary>
        /// Transfere os dados dos campos para a entidade.
        /// </summary>
        /// <param name="product">Objeto que receberá os dados.</param>
        private void SetData(Lib.DataObjects.Product product)
        {
            product.Description = htbDescription.Text;
            // No selection stores 0; the no-activity entry carries tag -1, so picking it stores
            // -1.
            product.ActivityId = ktbActivity.SelectedItem == null ? 0 : Convert.ToInt32(ktbActivity.SelectedItem.Tag);
            // Strips an "R$ " prefix, parses as double, rounds to two decimals with "F", then
            // parses that as decimal; for example 3.456 becomes "3.46" and then 3.46, both under
            // the current culture.
            product.ProductValue =
                Convert.ToDecimal(String.Format("{0:F}", Convert.ToDouble(htbProductValue.Text.Replace(@"R$ ", ""))));
            product.CategoryId = htbCategory.SelectedItem == null ? 0 : Convert.ToInt32(htbCategory.SelectedItem.Tag);
            // Empty text becomes 0; any non-digit text makes Convert.ToInt32 throw.
            product.Frequency = Convert.ToInt32(htbFrequency.Text == string.Empty ? "0" : htbFrequency.Text);
            product.FrequencyType = Convert.ToInt32(htbFrequencyType.SelectedItem == null
                ? "0"
                : htbFrequencyType.SelectedItem.Tag);
            product.ProductReleaseRule = Convert.ToInt32(htbProductReleaseRule.SelectedItem == null
                ? "0"
                : htbProductReleaseRule.SelectedItem.Tag);
            product.ProductEnrollRule = DataConvert.ToInt16(htbProductEnrollRule.SelectedItem == null
                ? 0
                : htbProductEnrollRule.SelectedItem.Tag);
            product.BarCode = htbBarCode.Text;
            product.ProductType = Convert.ToInt32(htbProductType.SelectedItem == null
                ? "0"
                : htbProductType.SelectedItem.Tag);

            // Every saved product gets status 1.
            product.Status = (short) 1;
        }

        /// <summary>
        /// Preenche o ComboBox htbFrequencyType.
        /// </summary>
        private void FillFrequencyTypes()
        {
            foreach (var value in (Array) FrequencyTypeConst.Values)
            {
                htbFrequencyType.Items.Add(new KurupiTextItem(FrequencyTypeConst.GetNameByValue(value),
                    value));
            }
        }

        /// <summary>
        /// Preenche o ComboBox ktbActivity.
        /// </summary>
        private void FillActivities()
        {
            // Adds one item, the no-activity entry with tag -1.
            this.ktbActivity.Items.Add(new KurupiTextItem("Sem atividade  (ex. aluguel de armário)", -1));
        }

        /// <summary>
        /// Limpa os campos da entidade.
        /// </summary>
        private void ClearFields()
        {
            htbDescription.Clear();
            ktbActivity.Clear();
            htbCategory.Clear();
            htbProductType.Clear();
            htbFrequency.Clear();
            htbFrequencyType.Clear();
            htbProductValue.Clear();
            htbBarCode.Clear();

            UpdateServicesVisible();
        }

        private void htbProductType_SelectionChanged(object sender, EventArgs e)
        {
            UpdateServicesVisible();
        }

        /// <summary>
        /// Determina se os controles de Serviço e Atividade serão exibidos.
        /// </summary>
        private void UpdateServicesVisible()
        {
            // No type selected hides both groups; EventualService or MonthlyService shows the
            // activity pair and lets the activity decide the rest; any other type hides both.
            if (htbProductType.SelectedItem == null)
            {
                SetServicesVisible(false);
                SetActivitiesVisible(false);

                return;
            }

            if (Convert.ToInt32(htbProductType.SelectedItem.Tag) == ProductType.EventualService ||
                Convert.ToInt32(htbProductType.SelectedItem.Tag) == ProductType.MonthlyService)
            {
                SetServicesVisible(true);
                UpdateActivitiesVisible();

                return;
            }

            SetServicesVisible(false);
            SetActivitiesVisible(false);
        }

        /// <summary>
        /// Seta a visibilidade dos controles de Serviço.
        /// </summary>
        private void SetServicesVisible(bool visible)
        {
            // Toggles only the activity label and box.
            this.lbActivity.Visible = visible;
            this.ktbActivity.Visible = visible;
        }

        /// <summary>
        /// Seta a visibilidade dos controles de Atividade.
        /// </summary>
        private void SetActivitiesVisible(bool visible)
        {
            // Toggles the schedule, frequency, release rule and enroll rule controls together.
            this.lbCategory.Visible = visible;
            this.htbCategory.Visible = visible;
            this.lbFrequency.Visible = visible;
            this.htbFrequency.Visible = visible;
            this.lbFrequencyType.Visible = visible;
            this.htbFrequencyType.Visible = visible;
            this.lbProductReleaseRule.Visible = visible;
            this.htbProductReleaseRule.Visible = visible;
            this.lbProductEnrollRule.Visible = visible;
            this.htbProductEnrollRule.Visible = visible;
        }

        private void htbActivity_SelectionChanged(object sender, EventArgs e)
        {
            UpdateActivitiesVisible();
        }

        /// <summary>
        /// Determina se os controles de Atividade serão exibidos.
        /// </summary>
        private void UpdateActivitiesVisible()
        {
            // Hidden first and shown only for a tag above 0, so no selection or the -1 no-activity
            // entry keeps them hidden.
            this.SetActivitiesVisible(false);

            if (this.ktbActivity.SelectedItem != null && Convert.ToInt64(this.ktbActivity.SelectedItem.Tag) > 0)
            {
                this.SetActivitiesVisible(true);
            }

            this.UpdateCategoryText();
        }

        private void htbProductReleaseRule_SelectionChanged(object sender, EventArgs e)
        {
            this.UpdateCategoryText();
        }

        private void UpdateCategoryText()
        {
            // With no release rule selected the category label keeps its current text.
            if (this.htbProductReleaseRule.SelectedItem == null)
            {
                return;
            }

            // CategorySchedule asks which rule; any other rule asks whether classes must fit a
            // schedule rule.
            if (Convert.ToInt32(this.htbProductReleaseRule.SelectedItem.Tag) ==
                ProductReleaseRule.CategorySchedule)
            {
                this.lbCategory.Text = "Qual regra ?";
            }
            else
            {
                this.lbCategory.Text = "As turmas devem se enquadrar em alguma regra de horário ?";
            }
        }

        #region Codigo de Barras
        private long GetCleanCode(string strNumber)
        {
            string strCode = string.Empty;

            // Keeps only ASCII digits, and null counts as empty; for example "12-34" becomes
            // "1234".
            foreach (char c in strNumber ?? string.Empty)
            {
                if ("1234567890".IndexOf(c) >= 0)
                    strCode += c;
            }

            long iCode;

            try
            {
                // Empty text throws a FormatException and more than 19 digits can overflow a long;
                // both give 0. Leading zeros are lost, so "0012" becomes 12.
                iCode = Convert.ToInt64(strCode);
            }
            catch (Exception)
            {
                iCode = 0;
            }

            return iCode;
        }

        public void SendKey(KeyboardWatcherArgs e)
        {
            // Queued onto the control's UI thread, since it changes _strNumber and htbBarCode.
            BeginInvoke(new Action(() =>
            {
                if (e.KeyPressed == Keys.Return)
                {
                    // On Return the buffer is converted, reset and written to the barcode box; a
                    // buffer with no digits writes "0".
                    long barcode = GetCleanCode(_strNumber);
                    _strNumber = string.Empty;

                    htbBarCode.Text = barcode.ToString();
                }
                else
                {
                    // Every key other than Return is appended as typed, including non-digits,
                    // which GetCleanCode later drops.
                    _strNumber += e.KeyChar;
                }
            }));
        }
        #endregion
    }
}
