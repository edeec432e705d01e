using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    /// <summary>
    /// Classe de interrface  para inserir/alterar produtos.
    /// </summary>
    public partial class ProductInputControl : InputControl
    {
        /// <summary>
        /// LoadFields calls InitialLoad again; without this flag every combo box would get its
        /// items appended a second time.
        /// </summary>
        private bool _load;

        /// <summary>
        /// Torna o control carregado.
        /// </summary>
        public ProductInputControl()
        {
            InitializeComponent();
            // Runs before InitialLoad; with no type selected, UpdateServicesVisible hides all
            // optional fields.
            ClearFields();
            InitialLoad();
        }

        /// <summary>
        /// Carga inicial do controle e dos combobox deste.
        /// </summary>
        private void InitialLoad()
        {
            if (!_load)
            {
                htbCategory.Items.Add(new KurupiTextItem("Qualquer Horário", -1));
                FillProductTypes();
                FillActivities();
                FillFrequencyTypes();
                FillProductReleaseRules();
                FillProductEnrollRules();
                htbStatus.FillWithEnum<EnumStatus>();
                // New products start as active.
                htbStatus.SelectItemByText(EnumStatus.Enabled.GetDescription());
                _load = true;
            }
        }

        /// <summary>
        /// Ao sair do campo valor, arruma o formato do número nele.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProductValueValidating(object sender, CancelEventArgs e)
        {

            try
            {
                // An empty field becomes zero instead of failing conversion, so the value field is
                // never empty after it loses focus.
                if (htbProductValue.Text.Length == 0)
                {
                    htbProductValue.Text = "0,00";
                }

                // The "n" format rewrites the text with two decimals and the current culture's
                // group separator.
                htbProductValue.Text = DataConvert.ToDecimal(htbProductValue.Text, new Decimal(0), int.MaxValue).ToString("n");

                HideMessage();
            }
            catch (FormatException)
            {
                ShowMessage(MessageTypes.Warning, "Formato de valor inválido.");
                htbProductValue.Focus();
            }
        }

        /// <summary>
        /// Carrega os dados no control
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override object AsyncLoadData(object id)
        {
            // The id must be a boxed long; a boxed int makes this cast throw InvalidCastException.
            return Product.SelectProductToControl((long)id);
        }

        /// <summary>
        /// Preenche os campos na tela de alteração
        /// </summary>
        /// <param name="row"></param>
        protected override void LoadFields(DataObjectRow row)
        {
            // Any error stops filling at that point; the fields after it keep their earlier
            // contents and no message is shown.
            try
            {
                HideMessage();
                InitialLoad();
                htbDescription.Text = row["DESCRIPTION"] != DBNull.Value ? Convert.ToString(row["DESCRIPTION"]) : string.Empty;
                htbProductType.SelectItemByText(ProductTypeConst.GetNameByValue(row["PRODUCT_TYPE"] != DBNull.Value && row["PRODUCT_TYPE"] != null ? row["PRODUCT_TYPE"] : 0));
                ktbActivity.SelectItemByText(row["ACTIVITY_NAME"] != DBNull.Value ? Convert.ToString(row["ACTIVITY_NAME"]) : "Sem atividade  (ex. aluguel de armário)");
                // Runs after the name lookup so that activity id -2 overrides it with the "Várias
                // Atividades" entry.
                if (DataConvert.ToInt64(row["activity_id"], 0) == -2)
                    ktbActivity.SelectItemByText("Várias Atividades");
                htbProductValue.Text = row["PRODUCT_VALUE"] != DBNull.Value ? string.Format("{0:n}", Convert.ToDecimal(row["PRODUCT_VALUE"])) : string.Empty;
                htbFrequency.Text = row["FREQUENCY"] != DBNull.Value ? Convert.ToString(row["FREQUENCY"]) : string.Empty;
                htbFrequencyType.SelectItemByText(row["FREQUENCY_TYPE"] != DBNull.Value ? FrequencyTypeConst.GetNameByValue(row["FREQUENCY_TYPE"]) : string.Empty);
                // A null rule is looked up as -1.
                htbProductReleaseRule.SelectItemByText(ProductReleaseRuleTypeConst.GetNameByValue(row["PRODUCT_RELEASE_RULE"] != DBNull.Value && row["PRODUCT_RELEASE_RULE"] != null ? row["PRODUCT_RELEASE_RULE"] : -1));
                htbProductEnrollRule.SelectItemByText(ProductEnrollRuleTypeConst.GetNameByValue(DataConvert.ToInt16(row["PRODUCT_ENROLL_RULE"], (short)-1)));
                // The fallback text matches the -1 item added in InitialLoad.
                htbCategory.Text = row["CATEGORY_NAME"] != DBNull.Value ? Convert.ToString(row["CATEGORY_NAME"]) : "Qualquer Horário";
                htbDays.Text = row["MAINTENANCE_DAYS"] != DBNull.Value ? Convert.ToString(row["MAINTENANCE_DAYS"]) : string.Empty;
                // Must run after the type and activity are selected, because visibility depends on
                // both.
                UpdateServicesVisible();
                var status = DataConvert.ToInt16(row["status"], (short)0);
                htbStatus.SelectItemByText(((EnumStatus)status).GetDescription());
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Valida o preenchimento dos campos.
        /// </summary>
        /// <returns></returns>
        private bool ValidateFields()
        {
            HideMessage();

            // valida o campo nome
            if (ErrorOnTextEmpty(htbDescription, true, true, "É necessário preencher o campo Descrição."))
            {
                return false;
            }

            // valida o campo valor
            if (ErrorOnTextEmpty(htbProductValue, true, true, "É necessário preencher o campo Valor."))
            {
                return false;
            }

            // Frequency is only required when its field is visible, which means a service type
            // with a real activity or several activities.
            if (htbFrequency.Visible && ErrorOnTextEmpty(htbFrequency, true, true, "É necessário preencher o campo Frequência."))
            {
                return false;
            }

            // Days are only checked for the maintenance type, the only type that shows the field.
            if (htbDays.Visible)
            {
                if (ErrorOnTextEmpty(htbDays, true, true, "É necessário preencher o campo Dias."))
                {
                    return false;
                }

                // Text that isn't a number converts to 0 and is rejected like zero or a negative
                // value.
                if (ErrorOnCondition(DataConvert.ToInt32(htbDays.Text, 0) <= 0, htbDays, true, "Por favor, preencha o campo Dias com um valor válido."))
                {
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Ao pressionar o botão OK da tela.
        /// Deve preencher um objeto e enviar para ser inserido..
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
            {
                return;
            }

            switch (InputRole)
            {
                case InputRoles.Edit:
                    {
                        PermissionManager.Instance.Evaluate(() => UpdateProduct());
                        break;
                    }
                case InputRoles.Insert:
                    {
                        PermissionManager.Instance.Evaluate(() => InsertProduct());
                        break;
                    }
            }

            // Runs for any role, even when neither branch saved anything.
            SectionOwner.RefreshSubSections();
        }

        /// <summary>
        /// Insere um produto.
        /// </summary>
        [PermissionRequired(@"Secretaria\Produtos\Inserir")]
        public void InsertProduct()
        {
            var product = new Product();
            SetData(product);
            product.Insert();
            // Clearing leaves status, release rule and enrollment rule untouched, so their values
            // carry over to the next insertion.
            ClearFields();
            ShowMessage(MessageTypes.Info, string.Format("Dados  inseridos com sucesso!"));
            AddNewRow(product.Id);
            htbDescription.Focus();
        }

        /// <summary>
        /// Altera os dados do produto atual.
        /// </summary>
        [PermissionRequired(@"Secretaria\Produtos\Alterar")]
        public void UpdateProduct()
        {
            var product = new Product(Convert.ToInt64(InputDataRow["ID"]));
            SetData(product);
            product.Update();
            RefreshRow(InputDataRow);
            ShowMessage(MessageTypes.Info, string.Format("Dados  alterados com sucesso!"));
            htbDescription.Focus();
        }

        /// <summary>
        /// Preenche o combobox de regras de libereação.
        /// </summary>
        private void FillProductReleaseRules()
        {
            // Items keep the constant as Tag and its name as text. LoadFields selects by text, so
            // names must be distinct.
            foreach (var value in ProductReleaseRuleTypeConst.Values)
            {
                htbProductReleaseRule.Items.Add(new KurupiTextItem(ProductReleaseRuleTypeConst.GetNameByValue(value), value));
            }
        }

        /// <summary>
        /// Preenche a combo box de regra de controle de vagas/enturmaçãoem turmas.
        /// </summary>
        private void FillProductEnrollRules()
        {
            foreach (var value in ProductEnrollRuleTypeConst.Values)
            {
                htbProductEnrollRule.Items.Add(new KurupiTextItem(ProductEnrollRuleTypeConst.GetNameByValue(value), value));
            }
        }

        /// <summary>
        /// Preenche o combobox de tipos com as constantes.
        /// </summary>
        private void FillProductTypes()
        {
            foreach (var value in ProductTypeConst.Values)
            {
                htbProductType.Items.Add(new KurupiTextItem(ProductTypeConst.GetNameByValue(value), value));
            }
        }

        /// <summary>
        /// Busca os dados na tela para serem inseridos na classe Product.
        /// </summary>
        /// <param name="product"></param>
        private void SetData(Product product)
        {
            if (htbProductType.SelectedItem != null && (int)htbProductType.SelectedItem.Tag == ProductType.MaintenanceImpost)
            {
                product.MaintenanceDays = DataConvert.ToInt32(htbDays.Text, 0);
            }
            product.Description = htbDescription.Text;
            // The activity is written even when its field is hidden. No selection saves 0; the
            // pseudo entries save -1 or -2.
            product.ActivityId = ktbActivity.SelectedItem == null ? 0 : DataConvert.ToInt32(ktbActivity.SelectedValue, 0);
            // Strips the "R$ " prefix, parses with the current culture, rounds to two decimals
            // through the "F" format and converts back. Under a culture with a comma decimal
            // separator, "R$ 1.234,5" becomes 1234.50. Text that doesn't parse throws
            // FormatException, which nothing here catches.
            product.ProductValue = Convert.ToDecimal(String.Format("{0:F}", Convert.ToDouble(htbProductValue.Text.Replace("R$ ", ""))));
            // The "Qualquer Horário" item saves -1; 0 means nothing is selected.
            product.CategoryId = htbCategory.SelectedItem == null ? 0 : Convert.ToInt32(htbCategory.SelectedItem.Tag);
            // Empty text saves 0; non-numeric text throws FormatException.
            product.Frequency = Convert.ToInt32(htbFrequency.Text == string.Empty ? "0" : htbFrequency.Text);
            product.FrequencyType = Convert.ToInt32(htbFrequencyType.SelectedValue);
            // A missing selection saves 0 here, while loading maps a null rule to -1 instead.
            product.ProductReleaseRule = Convert.ToInt32(htbProductReleaseRule.SelectedItem == null ? "0" : htbProductReleaseRule.SelectedItem.Tag);
            product.ProductEnrollRule = DataConvert.ToInt16(htbProductEnrollRule.SelectedItem == null ? 0 : htbProductEnrollRule.SelectedItem.Tag, 0);
            product.Status = DataConvert.ToInt16(htbStatus.SelectedValue,0);
            product.ProductType = DataConvert.ToInt32(htbProductType.SelectedValue, 0);
        }

        /// <summary>
        /// Preenche  o combobox de frequencia.
        /// </summary>
        private void FillFrequencyTypes()
        {
            foreach (var value in FrequencyTypeConst.Values)
            {
                htbFrequencyType.Items.Add(new KurupiTextItem(FrequencyTypeConst.GetNameByValue(value), value));
            }
        }

        /// <summary>
        /// Preenche o combobox de atividades.
        /// </summary>
        private void FillActivities()
        {
            // These texts must match the strings LoadFields selects by, including the double
            // space. Tag -1 means no activity and -2 means several; real activity rows are
            // expected to have ids above zero.
            ktbActivity.Items.Add(new KurupiTextItem("Sem atividade  (ex. aluguel de armário)", -1));
            ktbActivity.Items.Add(new KurupiTextItem("Várias Atividades", -2));
        }

        /// <summary>
        /// Limpa os campos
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
            htbDays.Clear();
            UpdateServicesVisible();
        }

        /// <summary>
        /// Quando for trocado o tipo do produto, atualiza os campos visíveis.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htbProductType_SelectionChanged(object sender, EventArgs e)
        {
            UpdateServicesVisible();
        }

        /// <summary>
        /// Mostra o conjunto de controles se for um tipo de serviço.
        /// </summary>
        private void UpdateServicesVisible()
        {
            // Activity and days share the same location on screen, so at most one of them is
            // visible. Service types show the activity and let UpdateActivitiesVisible decide the
            // rest; the maintenance type shows only days; anything else hides everything.
            if (htbProductType.SelectedItem != null)
            {
                if ((int)htbProductType.SelectedItem.Tag == ProductType.EventualService ||
                    (int)htbProductType.SelectedItem.Tag == ProductType.MonthlyService)
                {
                    SetMaintenanceVisible(false);
                    SetServicesVisible(true);
                    UpdateActivitiesVisible();
                }
                else
                {
                    if ((int)htbProductType.SelectedItem.Tag == ProductType.MaintenanceImpost)
                    {
                        SetMaintenanceVisible(true);
                        SetServicesVisible(false);
                        SetActivitiesVisible(false);
                    }
                    else
                    {
                        SetServicesVisible(false);
                        SetActivitiesVisible(false);
                        SetMaintenanceVisible(false);
                    }
                }
            }
            else
            {
                SetServicesVisible(false);
                SetActivitiesVisible(false);
                SetMaintenanceVisible(false);
            }
        }

        /// <summary>
        /// Envia a visibilidade do controle de serviços todo.
        /// </summary>
        /// <param name="visible"></param>
        private void SetServicesVisible(bool visible)
        {
            lbActivity.Visible = visible;
            ktbActivity.Visible = visible;
        }

        /// <summary>
        /// Envia a visibilidade do controle de impostos todo.
        /// </summary>
        /// <param name="visible"></param>
        private void SetMaintenanceVisible(bool visible)
        {
            lbDays.Visible = visible;
            htbDays.Visible = visible;
        }

        /// <summary>
        /// Envia a visibilidade do controle de vagas.
        /// </summary>
        /// <param name="visible"></param>
        private void SetActivitiesVisible(bool visible)
        {
            lbCategory.Visible = visible;
            htbCategory.Visible = visible;
            lbFrequency.Visible = visible;
            htbFrequency.Visible = visible;
            lbFrequencyType.Visible = visible;
            htbFrequencyType.Visible = visible;
            lbProductReleaseRule.Visible = visible;
            htbProductReleaseRule.Visible = visible;
            lbProductEnrollRule.Visible = visible;
            htbProductEnrollRule.Visible = visible;
        }

        /// <summary>
        /// Quando a selção da atividade for alterada, recalcula os controles visíveis.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htbActivity_SelectionChanged(object sender, EventArgs e)
        {
            UpdateActivitiesVisible();
        }

        /// <summary>
        /// Verifica se os controles de vagas serão visíveis caso a atividade selecionada seja uma.
        /// </summary>
        private void UpdateActivitiesVisible()
        {
            // Hides everything first so that switching from a real activity to "no activity" (-1)
            // or to no selection removes the rules fields. Only ids above zero or -2 show them.
            SetActivitiesVisible(false);
            if (ktbActivity.SelectedItem != null)
            {
                //Se esta selecionando uma atividade
                if (DataConvert.ToInt64(ktbActivity.SelectedValue, 0) > 0 || DataConvert.ToInt64(ktbActivity.SelectedValue, 0) == -2)
                {
                    SetActivitiesVisible(true);
                }

            }
            // Called again because the rules fields may just have become visible.
            UpdateCategoryText();
        }

        /// <summary>
        /// Quando a selõa não nas regras, mudas a pergunta das categorias de horário.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htbProductReleaseRule_SelectionChanged(object sender, EventArgs e)
        {
            UpdateCategoryText();
        }

        /// <summary>
        /// Altera o texto da pergunta relativa as categorias de horário.
        /// </summary>
        private void UpdateCategoryText()
        {
            // With no rule selected, the label keeps its current text.
            if (htbProductReleaseRule.SelectedItem != null)
            {
                // The schedule-category rule turns the category field into a choice of which rule
                // applies; any other rule asks whether classes must fit some schedule rule.
                if (Convert.ToInt32(htbProductReleaseRule.SelectedItem.Tag) == ProductReleaseRule.CategorySchedule)
                {
                    lbCategory.Text = @"Qual regra ?";
                }
                else
                {
                    lbCategory.Text = @"As turmas devem se enquadrar em alguma regra de horário ?";
                }
            }
            
        }

    }
}
