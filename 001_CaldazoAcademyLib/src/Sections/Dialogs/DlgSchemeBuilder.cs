/*
 * A Windows Forms dialog that builds a plan from monthly-service products. It computes the plan's
 * gross value, its system and extra discounts, its final value and its first or next pay date,
 * then saves the plan as a Scheme along with a SchemeStatus record. Chosen products are rows of
 * the in-memory SCHEME_ITEM table in _dataSet. RefreshTable sums their net values into the gross
 * field, and RefreshDiscount asks DiscountUtil for per-product and plan discounts.
 * UpdateTotalDiscount, UpdateTotalValue and UpdateExtraDiscount then keep the value text boxes
 * consistent. Each figure is read back from the text boxes, so the order these methods run in
 * decides which field wins.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using System.IO;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Interfaces;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ControlsLib.Date;
using TalnoZa;
using System.Linq.Expressions;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Passes itself to DiscountUtil as IDiscountAnalyzable, so the public Period, FamilyMember,
    /// Products, AccordId, Gender and SchemeAgeDays properties below are the inputs the discount
    /// rules read.
    /// </summary>
    public class DlgSchemeBuilder : Form, Util.IDiscountAnalyzable
    {
        protected bool _adjustEnroll = false;
		
        /// <summary>
        /// Classe utilitária de desconto.
        /// </summary>
        protected Util.DiscountUtil _discountUtil;
        /// <summary>
        /// Fidelity period taken from the selected htbPeriod item's Tag by RefreshTable (1 when
        /// nothing is selected). UpdateTotalValue divides the final value by it, and
        /// UpdateTotalDiscount derives fidelity months and days from it.
        /// </summary>
        protected decimal _period;
        /// <summary>
        /// Set from the family-member selection: 0 when nothing is selected in
        /// OnFamilyMemberSelectionChanged, but 1 in RefreshTable.
        /// </summary>
        protected int _familyMember;
        protected decimal _monthlyValue;       
        /// <summary>
        /// Id of the person-plan relation being edited; zero or less means a new plan, which
        /// switches OnLoad, OnConfirm and UpdatePaymentText to their insert wording and paths.
        /// </summary>
        protected long _lngRelPersonSchemeId;
        protected bool _changeMaturityDatePermission = false;
        protected bool _simulatorMode = false;
        protected bool _canChange = false;
        /// <summary>
        /// Extra discount the plan already had. VerifyExtraDiscount lets a value move beyond the
        /// configured range without permission only up to this value, so existing plans are not
        /// forced back inside the range.
        /// </summary>
        protected decimal _dcmPreviousExtraDiscount = 0;
        protected Person _person;

        /// <summary>
        /// Holds the SCHEME_ITEM table built in Init; every method reaches it as Tables[0], so it
        /// must stay the only table.
        /// </summary>
        protected readonly DataSet _dataSet = new DataSet("SchemeProductsDataSet");

        protected decimal PreviousTotalMonthlyValue { get; set; }

        protected bool _canClose = true;
        /// <summary>
        /// Signalled together with _canClose = true at the end of the deferred work queued by
        /// RefreshDiscount.
        /// </summary>
        protected AutoResetEvent _canCloseResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Next temporary SCHEME_ITEM_ID for rows added in OnInsertClick; it counts down -1, -2,
        /// -3, so each new row gets a distinct id for OnRemoveClick's Select filter.
        /// </summary>
        protected int _schemeNegative = -1;
        /// <summary>
        /// DateTime.MinValue means no earlier pay date is known; htbInitialDate_Validating and
        /// OnConfirm test against it.
        /// </summary>
        protected DateTime _previousPayDate = DateTime.MinValue;

        protected DateTime _maxPayDate = DateTime.MinValue;

        /// <summary>
        /// Edit constructor: stores the relation id that OnLoad and OnConfirm check before Init
        /// builds the controls.
        /// </summary>
        public DlgSchemeBuilder(long lngRelPersonlSchemeId)
        {
            _lngRelPersonSchemeId = lngRelPersonlSchemeId;

            Init();
        }

        /// <summary>
        /// Parameterless constructor: a new plan in simulator mode, where RecalcProportion shows
        /// the proportional preview.
        /// </summary>
        public DlgSchemeBuilder()
        {
            Init();
            SetSimulatorMode();
        }

        private void SetSimulatorMode()
        {
            // The designer also instantiates the form; the check keeps preview work and the label
            // change out of design time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                _simulatorMode = true;
                lblProportional.Visible = true;
                RecalcProportion();
            }
        }


        private void Init()
        {
            InitializeComponent();

            // Starts at today's date; htbInitialDate_Validating later replaces it with the
            // resolved pay date.
            _maxPayDate = DateTime.Now.Date;

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Runtime setup only: DiscountUtil, the accord "Nenhum" header item with tag -1
                // (the same value AccordId returns with no selection), the list columns and the
                // item table. RefreshDiscount depends on _discountUtil being created here.
                _discountUtil = DiscountUtil.Create();

                htbAccord.UseItemsAsHeader = true;
                htbAccord.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Nenhum", -1));

                AddColumn("DESCRIPTION", "Descrição", null, 180);
                AddColumn("CATEGORY_DESCRIPTION", "Regra horária", null, 100);
                AddColumn("PRODUCT_VALUE", "Valor", "{0:n}", 90);
                AddColumn("DISCOUNT", "Desconto", "{0} %", 90);
                AddColumn("LIQUID_VALUE", "Valor Líquido", "{0:n}", 90);

                // Column order matters: OnInsertClick adds rows as positional object arrays in
                // exactly this order.
                DataTable schemeItem = new DataTable("SCHEME_ITEM");
                schemeItem.Columns.Add("SCHEME_ITEM_ID", typeof(long));
                schemeItem.Columns.Add("ACTIVITY_ID", typeof(long));
                schemeItem.Columns.Add("CATEGORY_DESCRIPTION", typeof(string));
                schemeItem.Columns.Add("CATEGORY_ID", typeof(long));
                schemeItem.Columns.Add("DESCRIPTION", typeof(string));
                schemeItem.Columns.Add("PRODUCT_VALUE", typeof(decimal));
                schemeItem.Columns.Add("DISCOUNT", typeof(decimal));
                schemeItem.Columns.Add("LIQUID_VALUE", typeof(decimal));
                schemeItem.Columns.Add("PRODUCT_ID", typeof(long));
                schemeItem.Columns.Add("REMOVED", typeof(bool));
                schemeItem.Columns.Add("COST", typeof(decimal));
                schemeItem.Columns.Add("LAST_PAYED_VALUE", typeof(decimal));

                _dataSet.Tables.Add(schemeItem);

                // Runs last because it fills the period, family-member and date boxes that later
                // calculations read.
                FillHyperTextBoxes();
            }
        }

        /// <summary>
        /// Shared Paint handler for pnlData and pnlButtons; it draws an etched line along the
        /// panel's top edge.
        /// </summary>
        private void OnPnlDataPaint(object sender, PaintEventArgs e)
        {
            Panel pnlData = (Panel)sender;
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlData.Width, pnlData.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        /// <summary>
        /// Resets every value box to "0,00" before the subclass hooks run, so the text-based
        /// calculations never parse an empty box. An existing plan (relation id above 0) is then
        /// filled by LoadFields.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            htbSystemDiscount.Text = "0,00";
            htbExtraDiscount.Text = "0,00";
            htbTotalDiscount.Text = "0,00";
            htbTotalValue.Text = "0,00";
            htbMonthlyValue.Text = "0,00";
            lblPayDate.Text = "Próximo pagamento :";
            
            UpdateFamilyMembersMode();
            if (_lngRelPersonSchemeId <= 0)
            {
                lblPayDate.Text = "Primeiro pagamento :"; 
                htbExtraDiscount.Text = string.Format("{0}%", 0);
                dlvTable.Select();
            }else{
                LoadFields();
                Focus();
                Select();
            }
            dlvTable.Focus();
            dlvTable.Select();

            // Runs after LoadFields so the label matches the loaded final value and the
            // new/existing state.
            UpdatePaymentText();
        }

        /// <summary>
        /// Hook for subclasses; the base does nothing.
        /// </summary>
        protected virtual void UpdateFamilyMembersMode()
        {
        }

        protected virtual void LoadFields()
        {
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }        

        private void OnConfirmClick(object sender, EventArgs e)
        {
            OnConfirm();
        }

        /// <summary>
        /// Saves the plan and returns its scheme id, or 0 when ValidateFields fails. A new plan is
        /// inserted as scheme, then relation, then items, so the later calls receive the new id. An
        /// existing plan is updated in the same order, and the before/after text those updates
        /// build is logged in a SchemeStatus. Setting DialogResult to OK closes the modal dialog.
        /// </summary>
        protected virtual long OnConfirm()
        {
            if (!ValidateFields())
            {
                return 0;
            }

            string strPreviousData = string.Empty;
            string strUpdatedData = string.Empty;
            long schemeId = 0;

            if (_lngRelPersonSchemeId <= 0)
            {
                schemeId = InsertScheme();
                InsertRelPersonScheme(schemeId);
                UpdateSchemeItem(schemeId, ref strPreviousData, ref strUpdatedData);
				
				string status = "";
				long e = 0;
			
				// The status records an employee only when the last authentication is under 10
				// minutes old; otherwise EmployeeId stays 0 and Description stays empty.
				DateTime dt = SingletonPattern<LastAuthenticatedPerson>.Instance.DtLastAuthentication;
				if (DateTime.Now.Subtract(dt).TotalMinutes < 10)
				{
					e = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId, null).Id;
				}
				
				new SchemeStatus
				{
					EmployeeId = e,
					Title = "Inserção do plano",
					Description = status,
					StatusDate = DateTime.Now,
					SchemeId = schemeId
				}.Insert();
            }
            else
            {
                // When the stored pay date is today or later, the adjust dialog compares the old
                // monthly value with the new one: total divided by the selected period. Unless
                // Adjust returns 1, its PayDate replaces the typed date before saving.
                if (_previousPayDate >= DateTime.Now.Date)
                {
                    using (DlgAutomaticPayDateAdjust dlgAutomaticPayDateAdjust = new DlgAutomaticPayDateAdjust())
                    {
                        dlgAutomaticPayDateAdjust.NewTotalValue = htbTotalValue.Text.ToDecimal() / htbPeriod.SelectedValue.ToDecimal();
                        dlgAutomaticPayDateAdjust.PreviousTotalValue = PreviousTotalMonthlyValue;
                        dlgAutomaticPayDateAdjust.PreviousPayDate = _previousPayDate;
                        dlgAutomaticPayDateAdjust.PayDate = Convert.ToDateTime(htbPayDate.Text).Date;
                        dlgAutomaticPayDateAdjust.AutomaticAdjust();
                        
                        if (dlgAutomaticPayDateAdjust.Adjust != 1)
                        {
                            htbPayDate.Text = dlgAutomaticPayDateAdjust.PayDate.ToString("dd/MM/yyyy");
                        }
                    }
                }

                // The base GetRelPupilScheme throws NotSupportedException, so editing an existing
                // plan only works in a subclass that overrides it.
                IRelPersonScheme item = GetRelPupilScheme();
                Scheme scheme = new Scheme(item.SchemeId);
                schemeId = scheme.Id;

                // UpdateScheme runs first, so its description and discount lines open the
                // before/after text that the relation and item updates append to.
                UpdateScheme(scheme.Id, ref strPreviousData, ref strUpdatedData);

                UpdateRelPersonScheme(scheme.Id, ref strPreviousData, ref strUpdatedData);
                UpdateSchemeItem(scheme.Id, ref strPreviousData, ref strUpdatedData);

                string status = string.Format("Dados Anteriores:\r\n{0}\r\nDados Atualizados:\r\n{1}",
                    strPreviousData, strUpdatedData);

                new SchemeStatus
                {
                    EmployeeId = Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId, null).Id,
                    Title = "Alteração dos dados do plano",
                    Description = status,
                    StatusDate = DateTime.Now,
                    SchemeId = item.SchemeId
                }.Insert();
            }
            
            this.DialogResult = DialogResult.OK;

            return schemeId;
        }

        /// <summary>
        /// Must be overridden by edit-capable subclasses; OnConfirm calls it on every update.
        /// </summary>
        protected virtual IRelPersonScheme GetRelPupilScheme()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Shows up to 100000 monthly-service products and appends the chosen one as a new item
        /// row. Discount starts at 0, so the liquid value equals the product value until
        /// RefreshDiscount replaces both with the rule-based discount.
        /// </summary>
        private void OnInsertClick(object sender, EventArgs e)
        {
            DlgInsertSubRecord dlg = new DlgInsertSubRecord();
            dlg.Text = "Inserir Produto...";
            dlg.Title = "Lista Geral de Produtos.";
            dlg.Decription = "Selecione o produto que deseja incluir no plano.";
            dlg.TableName = "PRODUCT";
            dlg.DataValue = "ID";
            dlg.DataField = "DESCRIPTION";
            dlg.UseQueryDataSet = true;

            dlg.QueryDataSet = Product.SelectToGridView(0, 100000, "", Util.Constants.ProductType.MonthlyService, 1, true);
            dlg.AddColumn("DESCRIPTION", "Descrição", 200, null);
            dlg.AddColumn("CATEGORY_DESCRIPTION", "Horário", 150, null);
            dlg.AddColumn("PRODUCT_VALUE", "Valor", 100, "{0:n}");

            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            if (dlg.Value == null) return;

            long lngProductId = Convert.ToInt64(dlg.Value);
            DataRow dtrProduct = Product.GetRow(lngProductId);

            // Definir desconto do produto
            int discount = 0;
            
            decimal liquidValue;
			
			int productDiscountPercentual = discount;
			// With discount fixed at 0 this is value - 0 × value; for example a 150.00 product
			// gets liquid value 150.00.
			liquidValue = ConvertToDecimalWithNull(dtrProduct["PRODUCT_VALUE"]) - ((decimal)productDiscountPercentual / 100) * ConvertToDecimalWithNull(dtrProduct["PRODUCT_VALUE"]);

            // The array fills columns in Init's order: 11 values for 12 columns, so
            // LAST_PAYED_VALUE gets no value. REMOVED starts false and COST 0.
            _dataSet.Tables[0].Rows.Add(new Object[] {             _schemeNegative--,
                dtrProduct["ACTIVITY_ID"].ToString(),
                new Category(Convert.ToInt64(dtrProduct["CATEGORY_ID"])).Description,
                dtrProduct["CATEGORY_ID"].ToString(),
                dtrProduct["DESCRIPTION"].ToString(),
                dtrProduct["PRODUCT_VALUE"].ToString(),
                discount,
                liquidValue,
                dtrProduct["ID"],
                false,
                0 
                });

            // Order: rebuild the list and gross value, recompute discounts, then re-run the
            // extra-discount path so totals and the permission check reflect the new item.
            RefreshTable();
            RefreshDiscount();
            OnDiscountPercentualValidating(null, null);
        }

        /// <summary>
        /// Marks the selected row REMOVED instead of deleting it. RefreshTable's filter and sums
        /// then skip it, and the Products property excludes it.
        /// </summary>
        private void OnRemoveClick(object sender, EventArgs e)
        {
            DataRow dtrRemove;
            try
            {
               dtrRemove = (DataRow)dlvTable.SelectedItems[0].Tag;

               if (dtrRemove == null)
               {
                   return;
               }

               // Finds the row by SCHEME_ITEM_ID, which is why inserted rows need distinct
               // negative ids.
               _dataSet.Tables[0].Select("SCHEME_ITEM_ID =" + dtrRemove["SCHEME_ITEM_ID"].ToString()).First()["REMOVED"] = true;

            }catch{
                return;
            }
            
            RefreshTable();
            RefreshDiscount();
            OnDiscountPercentualValidating(null, null);
        }

        #region Acoes dos Containers        

        private void OnFamilyMemberValidated(object sender, EventArgs e)
        {
            RefreshDiscount();
        }

        private void OnValuesTextChanged(object sender, EventArgs e)
        {
            UpdateTotalValue();
        }

        #endregion

        /// <summary>
        /// Handler for the extra-discount box; the code also calls it with null arguments after
        /// inserts and removals. It reformats to three decimals, rebuilds total discount and final
        /// value from it, then enforces the permission range.
        /// </summary>
        private void OnDiscountPercentualValidating(object sender, CancelEventArgs e)
        {
            htbExtraDiscount.Text = ConvertToDecimalWithNull(htbExtraDiscount.Text).ToString("n3");
            UpdateTotalDiscount();
            UpdateTotalValue();
            VerifyExtraDiscount();
        }

        /// <summary>
        /// Handler for a typed final value: the extra discount is solved back from it
        /// (UpdateExtraDiscount) rather than the value being recomputed, so the typed total is kept
        /// unless VerifyExtraDiscount clamps the discount.
        /// </summary>
        private void OnUserPlanValueValidating(object sender, CancelEventArgs e)
        {
            htbTotalValue.Text = ConvertToDecimalWithNull(htbTotalValue.Text).ToString("n");
            UpdateExtraDiscount();
            UpdateTotalDiscount();
            VerifyExtraDiscount();            
            RecalcProportion();
            UpdatePaymentText();
        }

        /// <summary>
        /// Zero final value reads as a scholarship ("Validade da bolsa"); otherwise the label says
        /// first or next payment depending on whether a relation id is set.
        /// </summary>
        private void UpdatePaymentText()
        {
            decimal dclTotalValue = ConvertToDecimalWithNull(htbTotalValue.Text.Replace("R$", ""));
            if (dclTotalValue == 0)
            {
                lblPayDate.Text = "Validade da bolsa:";
            }else if (_lngRelPersonSchemeId <= 0)
            {
                lblPayDate.Text = "Primeiro pagamento:";
            }
            else
            {
                lblPayDate.Text = "Próximo pagamento:";
            }
        }

        /// <summary>
        /// Solves extra = (1 - final/gross) × 100 - system. Example: gross 1000, final 800, system
        /// 5 gives 20 - 5 = 15.000. A zero gross gives 0 instead of dividing by zero.
        /// </summary>
        protected void UpdateExtraDiscount()
        {
            decimal totalValue = ConvertToDecimalWithNull(htbTotalValue.Text);
            decimal bruteValue = ConvertToDecimalWithNull(htbBruteValue.Text);
            decimal systemDiscount = ConvertToDecimalWithNull(htbSystemDiscount.Text);

            decimal extraDiscount = bruteValue != 0 ? (1 - (totalValue / bruteValue)) * 100 - systemDiscount : 0;

            htbExtraDiscount.Text = extraDiscount.ToString("n3");
        }

        /// <summary>
        /// Keeps the extra discount within AppRegistry's initial and final range unless it stays
        /// within the previous value or the user holds the release permission. The permission is
        /// evaluated once through PermissionManager; after that a true _canChange skips both checks
        /// for the rest of the dialog.
        /// </summary>
        protected void VerifyExtraDiscount() 
        {
            decimal dcmExtraDiscount = ConvertToDecimalWithNull(htbExtraDiscount.Text);

            if (dcmExtraDiscount > SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange && dcmExtraDiscount > _dcmPreviousExtraDiscount && !_canChange)
            {
                SingletonPattern<PermissionManager>.Instance.Evaluate(() => CanReleaseExtraDiscounts(ref _canChange), TimeSpan.Zero, false, 0, true);

                if (!_canChange)
                {
                    // Without permission the value is clamped to the larger of range top and
                    // previous extra. Example: range top 10, previous 5, typed 15 gives 10; with
                    // previous 12 it gives 12.
                    dcmExtraDiscount = SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange > _dcmPreviousExtraDiscount ? SingletonPattern<AppRegistry>.Instance.PaymentSettingsFinalDiscountRange : _dcmPreviousExtraDiscount;
                    htbExtraDiscount.Text = dcmExtraDiscount.ToString("n3");
                    UpdateTotalDiscount();
                    UpdateTotalValue();
                }
            }

            // Mirror check for discounts below the range: clamped to the smaller of range bottom
            // and previous extra.
            if (dcmExtraDiscount < SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange && dcmExtraDiscount < _dcmPreviousExtraDiscount && !_canChange)
            {
                SingletonPattern<PermissionManager>.Instance.Evaluate(() => CanReleaseExtraDiscounts(ref _canChange), TimeSpan.Zero, false, 0, true);

                if (!_canChange)
                {
                    dcmExtraDiscount = SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange < _dcmPreviousExtraDiscount ? SingletonPattern<AppRegistry>.Instance.PaymentSettingsInitialDiscountRange : _dcmPreviousExtraDiscount;
                    htbExtraDiscount.Text = dcmExtraDiscount.ToString("n3");
                    UpdateTotalDiscount();
                    UpdateTotalValue();
                }
            }
        }

        /// <summary>
        /// Total discount is system plus extra. The monthly value is divided by fidelity months
        /// plus fidelity days/30; for example, 6 months and 15 days give 6.5. UpdateTotalValue also
        /// writes htbMonthlyValue by a different formula, so whichever runs later sets the box.
        /// </summary>
        protected void UpdateTotalDiscount()
        {
            decimal systemDiscount = ConvertToDecimalWithNull(htbSystemDiscount.Text);
            decimal extraDiscount = ConvertToDecimalWithNull(htbExtraDiscount.Text);

            htbTotalDiscount.Text = (systemDiscount + extraDiscount).ToString("n3");

            decimal fidelityMonths = SchemeUtil.GetFidelityMonths(_period);
            int fidelityDays = SchemeUtil.GetFidelityDays(_period);

            fidelityMonths += ((decimal)fidelityDays / 30);

            htbMonthlyValue.Text = String.Format("{0:n}", (ConvertToDecimalWithNull(htbTotalValue.Text) == 0) ? 0 : ConvertToDecimalWithNull(htbTotalValue.Text) / fidelityMonths);
        }

        /// <summary>
        /// Returns 0 for DBNull, for empty text and for anything Convert.ToDecimal cannot parse, so
        /// malformed box text quietly counts as zero. Parsing uses the current culture, matching
        /// the "n" formats written back to the boxes.
        /// </summary>
        protected decimal ConvertToDecimalWithNull(object objValue)
        {
            if (objValue == DBNull.Value) return 0;
            if (objValue.ToString() == string.Empty) return 0;

            decimal dclResult = 0;
            try
            {
                dclResult = Convert.ToDecimal(objValue);
            }
            catch
            {
            }
            return dclResult;
        }

        /// <summary>
        /// Final value = gross × (1 - totalDiscount/100). Example: gross 1000 with 15% gives
        /// 850.00. A total discount of 100% or more gives 0 rather than a negative value.
        /// </summary>
        protected void UpdateTotalValue()
        {
            decimal bruteValue = ConvertToDecimalWithNull(htbBruteValue.Text);
            decimal totalDiscount = ConvertToDecimalWithNull(htbTotalDiscount.Text);

            decimal totalValue = 0;

            if (1 - (totalDiscount / 100) > 0)
            {
                totalValue = bruteValue * (1 - (totalDiscount / 100));
            }

            htbTotalValue.Text = totalValue.ToString("n");

            // Divides by _period as RefreshTable last set it (1 when no period was selected).
            htbMonthlyValue.Text = String.Format("{0:n}", (totalValue == 0) ? 0 : totalValue / _period);

            RecalcProportion();
            UpdatePaymentText();
        }

        /// <summary>
        /// Stores 0 when nothing is selected; RefreshTable later overwrites it with 1 in that case.
        /// </summary>
        private void OnFamilyMemberSelectionChanged(object sender, EventArgs e)
        {
            _familyMember = htbFamilyMember.SelectedItem == null ? 0 : Convert.ToInt32(htbFamilyMember.SelectedItem.Tag);
            
            RefreshDiscount();
        }

        private void FillHyperTextBoxes()
        {
            // If both settings are positive and today's day is at most UseStartPupilSchemeDayWhen,
            // the start date moves to StartPupilSchemeDay of this month. For example, with limit
            // 10 and day 1, the 7th gives the 1st and the 12th keeps today. A StartPupilSchemeDay
            // beyond the month's length gives the month's last day.
            string strcurrentDate = DateTime.Now.ToString("dd/MM/yyyy");
            //Verifica se existe data de inicio nos planos e se existe vencimento aluno para o plano
            if (SingletonPattern<AppRegistry>.Instance.UseStartPupilSchemeDayWhen > 0 && SingletonPattern<AppRegistry>.Instance.StartPupilSchemeDay > 0)
            {
                if (DateTime.Now.Day <= SingletonPattern<AppRegistry>.Instance.UseStartPupilSchemeDayWhen)
                {
                    strcurrentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, Math.Min(SingletonPattern<AppRegistry>.Instance.StartPupilSchemeDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month))).ToString("dd/MM/yyyy");
                }
            }

            htbInitialDate.Text = strcurrentDate;
            htbInitialDate.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(strcurrentDate));


            htbPayDate.Text = strcurrentDate;
            htbPayDate.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(strcurrentDate));

            foreach (SchemeFidelity dtr in SchemeFidelity.SelectAll())
            {
                htbPeriod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(dtr.Description, dtr.FidelityTime));
            }

            bool first = true;

            // With AutoFamilyMember the quantity list is offered; otherwise the family-member
            // list. In both branches the first item's name becomes the initial text.
            if (SingletonPattern<AppRegistry>.Instance.AutoFamilyMember)
            {
                foreach (object item in Util.Constants.FamilyMemberQuantityConst.Values)
                {
                    htbFamilyMember.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(Util.Constants.FamilyMemberQuantityConst.GetNameByValue(item), item));
                    if (first)
                    {
                        htbFamilyMember.SelectedText = Util.Constants.FamilyMemberQuantityConst.GetNameByValue(item);
                    }

                    first = false;
                }
            }
            else
            {
                // In this else branch AutoFamilyMember is false, so the ternary yields
                // FamilyMemberConst.Values.
                foreach (object item in SingletonPattern<AppRegistry>.Instance.AutoFamilyMember ? (object[])Util.Constants.FamilyMemberQuantityConst.Values : (object[])Util.Constants.FamilyMemberConst.Values)
                {
                    htbFamilyMember.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(Util.Constants.FamilyMemberConst.GetNameByValue(item), item));
                    if (first)
                    {
                        htbFamilyMember.SelectedText = Util.Constants.FamilyMemberConst.GetNameByValue(item);
                    }

                    first = false;
                }
            }
        }

        /// <summary>
        /// Columns with a format string are added left-aligned with that format; those without one
        /// use the control's plain overload.
        /// </summary>
        public void AddColumn(string fieldName, string alias, string format, int width)
        {
            if (format != null)
            {
                dlvTable.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            }
            else
            {
                dlvTable.AddColumnField(fieldName, alias, width);
            }
        }

        /// <summary>
        /// Stops on the first failure with an error box. The item count includes RefreshTable's
        /// "Total" row, so the first check fails only while that row has never been added.
        /// </summary>
        protected virtual bool ValidateFields()
        {
            if (dlvTable.Items.Count <= 0)
            {
                MessageBox.Show(this, "Você deve cadastrar no mínimo um Item.",
                    "Erro de Preenchimento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (htbPeriod.SelectedItem == null)
            {
                MessageBox.Show(this, "Selecione a fidelidade!",
                    "Erro de Preenchimento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (String.IsNullOrEmpty(htbInitialDate.Text))
            {
                MessageBox.Show(this, "Preencha uma data de Início!",
                    "Erro de Preenchimento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (String.IsNullOrEmpty(htbPayDate.Text))
            {
                MessageBox.Show(this, "Preencha uma data de Vencimento!",
                    "Erro de Preenchimento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The body only sets the flag; VerifyExtraDiscount calls it through
        /// PermissionManager.Evaluate, so _canChange turns true only if that call runs it.
        /// </summary>
        [PermissionRequired("Secretaria\\Descontos\\Liberar descontos extras")]
        public void CanReleaseExtraDiscounts(ref bool canChange)
        {
            canChange = true;
        }

        protected virtual void InsertRelPersonScheme(long schemeId)
        {
        }

        protected virtual void UpdateRelPersonScheme(long schemeId, ref string strPreviousData, ref string strUpdatedData)
        {
        }

        /// <summary>
        /// Hook returning false in the base class.
        /// </summary>
        protected virtual bool SendExpitarionNotice()
        {
            return false;
        }

        /// <summary>
        /// Persistence hook for item rows; subclasses append to the before/after text. The base
        /// does nothing.
        /// </summary>
        protected virtual void UpdateSchemeItem(long schemeId, ref string strPreviousData, ref string strUpdatedData, decimal lastPaidAdjust = 1M)
        {
        }

        /// <summary>
        /// Joins the descriptions of non-removed rows with " + ", for example "Swim + Gym".
        /// totalRecords only counts the first kept row, so removed rows at the start never produce
        /// a leading separator. The other Scheme fields are parsed from the boxes after stripping
        /// "R$" and "%".
        /// </summary>
        protected virtual long InsertScheme()
        {
            StringBuilder strDescription = new StringBuilder();
            int totalRecords = 0;

            foreach (DataRow items in _dataSet.Tables[0].Rows)
            {
                if (totalRecords > 0)
                {
                    if (!Convert.ToBoolean(items["REMOVED"]))
                    {
                        strDescription.Append(" + ").Append(items["DESCRIPTION"].ToString());
                    }
                }
                else
                {
                    if (!Convert.ToBoolean(items["REMOVED"]))
                    {
                        totalRecords++;
                        strDescription.Append(items["DESCRIPTION"].ToString());
                    }
                }
            }

            Scheme scheme = new Scheme
            {
                Description = strDescription.ToString(),
                Cost = ConvertToDecimalWithNull(this.htbTotalValue.Text.Replace("R$", "").Trim()),
                MonthPeriod = DataConvert.ToDecimal(htbPeriod.SelectedItem.Tag),
                BruteValue = ConvertToDecimalWithNull(htbBruteValue.Text.Replace("R$", "").Trim()),
                Discount = ConvertToDecimalWithNull(htbTotalDiscount.Text.Replace("%", "").Trim()),
                ExtraDiscount = ConvertToDecimalWithNull(htbExtraDiscount.Text.Replace("%", "").Trim()),
                SystemDiscount = ConvertToDecimalWithNull(htbSystemDiscount.Text.Replace("%", "").Trim()),
                FamilyMember = FamilyMember,
                AccordId = AccordId,
                Obs = htbObs.Text
            };

            scheme.Insert();

            return scheme.Id;
        }

        /// <summary>
        /// Reloads the stored scheme, records its old fields as text, overwrites them from the
        /// boxes and saves. The returned before/after text uses the same labels on both sides so
        /// the two blocks line up in the status record.
        /// </summary>
        private void UpdateScheme(long schemeId, ref string strPreviousData, ref string strUpdatedData)
        {
            Scheme scheme = new Scheme(schemeId);
            scheme.Cost = ConvertToDecimalWithNull(this.htbTotalValue.Text.Replace("R$", ""));

            StringBuilder description = new StringBuilder();
            int total = 0;

            // Stops one short of Count to skip RefreshTable's trailing "Total" row; the list only
            // shows non-removed rows, so no REMOVED check is needed here.
            for (int i = 0; i < dlvTable.Items.Count - 1; i++)
            {
                if (total > 0)
                {
                    description.Append(" + ").Append(dlvTable.Items[i].SubItems["DESCRIPTION"].Text);
                }
                else
                {
                    total++;
                    description.Append(dlvTable.Items[i].SubItems["DESCRIPTION"].Text);
                }
            }

            strPreviousData += string.Format("Descrição:{0}\r\nValor Bruto: {1:n},\r\nDesconto do sistema: {2:n}\r\nDesconto extra: {3:n}\r\nDesconto total: {4:n}\r\nFidelidade: {5}\r\nMenbro da Familia: {6}\r\nConvênio: {7}\r\n",
                                        scheme.Description,
                                        scheme.BruteValue,
                                        scheme.SystemDiscount,
                                        scheme.ExtraDiscount,
                                        scheme.Discount,
                                        scheme.MonthPeriod,
                                        scheme.FamilyMember,
                                        new Accord(scheme.AccordId).Name);

            scheme.Description = description.ToString();
            scheme.BruteValue = ConvertToDecimalWithNull(this.htbBruteValue.Text.Replace("R$", ""));
            scheme.Discount = ConvertToDecimalWithNull(this.htbTotalDiscount.Text.Replace("%", ""));
            scheme.ExtraDiscount = ConvertToDecimalWithNull(this.htbExtraDiscount.Text.Replace("%", ""));
            scheme.SystemDiscount = ConvertToDecimalWithNull(this.htbSystemDiscount.Text.Replace("%", ""));
            scheme.MonthPeriod = DataConvert.ToDecimal(htbPeriod.SelectedItem.Tag);
            scheme.FamilyMember = FamilyMember;
            scheme.AccordId = AccordId;
            scheme.Obs = htbObs.Text;

            scheme.Update();

            strUpdatedData += string.Format("Descrição:{0}\r\nValor Bruto: {1:n},\r\nDesconto do sistema: {2:n}\r\nDesconto extra: {3:n}\r\nDesconto total: {4:n}\r\nFidelidade: {5}\r\nMenbro da Familia: {6}\r\nConvênio: {7}\r\n",
                scheme.Description,
                scheme.BruteValue,
                scheme.SystemDiscount,
                scheme.ExtraDiscount,
                scheme.Discount,
                scheme.MonthPeriod,
                scheme.FamilyMember,
                new Accord(scheme.AccordId).Name);
        }

        /// <summary>
        /// Rebinds the list to a view of non-removed rows, appends a "Total" row with the sum of
        /// their liquid values, and writes sum × period to the gross box. Example: items 135 and 90
        /// with a 12-month period give a total row of 225.00 and a gross value of 2,700.00. Periods
        /// below 1 leave the sum unmultiplied.
        /// </summary>
        protected void RefreshTable()
        {
            decimal totalValue = 0;
            dlvTable.Clear();
            DataView dwTable = new DataView(_dataSet.Tables[0]);
            dwTable.RowFilter = "removed = false";
            dlvTable.DataSource = dwTable;
            DataRowCollection dtrColletction = _dataSet.Tables[0].Rows;
            // Also refreshes _period and _familyMember from the selections, defaulting both to 1.
            _period = htbPeriod.SelectedItem == null ? 1 : DataConvert.ToDecimal(htbPeriod.SelectedItem.Tag);
            _familyMember = htbFamilyMember.SelectedItem == null ? 1 : Convert.ToInt32(htbFamilyMember.SelectedItem.Tag);
            
            foreach (DataRow dtr in dtrColletction)
            {
                if (!Convert.ToBoolean(dtr["REMOVED"]))
                {
                    totalValue += ConvertToDecimalWithNull(dtr["LIQUID_VALUE"]);
                }
            }                      

            ListViewItem lviNewItem = dlvTable.Items.Add(new ListViewItem("Total"));
            lviNewItem.SubItems.Add("");
            lviNewItem.SubItems.Add("");
            lviNewItem.SubItems.Add("");
            lviNewItem.SubItems.Add(totalValue.ToString("n"));

            if (_period >= 1)
            {
                totalValue = totalValue * _period;
            }
            
            htbBruteValue.Text = totalValue.ToString("n");

            RecalcProportion();            
        }

        /// <summary>
        /// Recomputes each row's discount through DiscountUtil, including removed rows, and sets
        /// liquid = value × (1 - d/100) rounded to 4 places. For example, 150 at 10% gives 135. An
        /// empty table returns before anything is queued.
        /// </summary>
        private void RefreshDiscount()
        {
            List<DataRow> lstRows = _dataSet.Tables[0].Rows.Cast<DataRow>().ToList();

            if (lstRows.Count == 0) return;

            decimal new_discount;
            foreach (DataRow drw in lstRows)
            {
                new_discount = _discountUtil.GetProductDiscount(Convert.ToInt64(drw["product_id"]), this);

                drw["DISCOUNT"] = new_discount;
                drw["LIQUID_VALUE"] = Math.Round(ConvertToDecimalWithNull(drw["PRODUCT_VALUE"]) * (1 - (new_discount / 100)), 4);
            }

            // The plan-level discount is computed now, but the table rebuild and box updates go
            // through BeginInvoke. They run later on the UI thread's message loop, after the
            // current event handler returns.
            var new_discount_t = _discountUtil.GetPlanDiscount(this);

            BeginInvoke(new Action(() => {
                RefreshTable();
                htbSystemDiscount.Text = new_discount_t.ToString("n3");
                UpdateTotalDiscount();            
                UpdateTotalValue();

                _canClose = true;
                _canCloseResetEvent.Set();
            }));
        }

        /// <summary>
        /// Typed total discount drives the final value first; the extra discount is then derived
        /// back from that value and clamped by VerifyExtraDiscount.
        /// </summary>
        private void htbTotalDiscount_Validating(object sender, CancelEventArgs e)
        {
            htbTotalDiscount.Text = ConvertToDecimalWithNull(htbTotalDiscount.Text).ToString("n3");
            UpdateTotalValue();
            UpdateExtraDiscount();
            VerifyExtraDiscount();
        }

        /// <summary>
        /// Returns -1 when no period is selected; RefreshTable instead uses 1 for that case.
        /// </summary>
        public decimal Period
        {
            get
            {
                if (htbPeriod.SelectedItem == null)
                {
                    return -1;
                }

                return DataConvert.ToDecimal(htbPeriod.SelectedItem.Tag);
            }
        }

        public long PaymentMethodId
        {
            get
            {
                return -1;
            }
        }

        public int FamilyMember
        {
            get
            {
                if (htbFamilyMember.SelectedItem == null)
                {
                    return 1;
                }

                return Convert.ToInt32(htbFamilyMember.SelectedItem.Tag);
            }
        }

        /// <summary>
        /// Product ids of non-removed rows, read from the DataTable rather than the list view.
        /// </summary>
        public List<long> Products
        {
            get
            {
                return _dataSet.Tables[0].Select("REMOVED = FALSE").Select(x => Convert.ToInt64(x["product_id"])).ToList();
            }
        }

        /// <summary>
        /// Returns -1 without a selection, the same tag the "Nenhum" item carries.
        /// </summary>
        public long AccordId
        {
            get
            {
                if (htbAccord.SelectedItem == null)
                {
                    return -1;
                }

                return Convert.ToInt32(htbAccord.SelectedItem.Tag);
            }
        }

        private void htbAccord_SelectionChanged(object sender, EventArgs e)
        {
            RefreshDiscount();
        }

        /// <summary>
        /// Keeps the pay date in step with a valid start date. A start after the pay date copies
        /// the start. A start on or before the known previous pay date restores that date. With no
        /// previous pay date, the start is copied as well. An unparseable pay date is replaced by
        /// the start.
        /// </summary>
        private void htbInitialDate_Validating(object sender, CancelEventArgs e)
        {
            if (CaldazoUtils.IsDate(htbInitialDate.Text))
            {
                if (CaldazoUtils.IsDate(htbPayDate.Text))
                {
                    if (Convert.ToDateTime(htbInitialDate.Text) > Convert.ToDateTime(htbPayDate.Text))
                    {
                        htbPayDate.Text = htbInitialDate.Text;
                    }
                    else if (Convert.ToDateTime(htbInitialDate.Text) <= _previousPayDate)
                    {
                        htbPayDate.Text = _previousPayDate.ToString("dd/MM/yyyy");
                    }
                    else if (_previousPayDate == DateTime.MinValue)
                    {
                        htbPayDate.Text = htbInitialDate.Text;
                    }
                }
                else
                {
                    htbPayDate.Text = htbInitialDate.Text;
                }
                // The resolved pay date becomes _maxPayDate before the preview refresh.
                _maxPayDate = Convert.ToDateTime(htbPayDate.Text);
                RecalcProportion();
            }
        }

        /// <summary>
        /// PayDateValidating throws in the base class, so a subclass must override it before the
        /// pay-date box can be left.
        /// </summary>
        private void htbPayDate_Validating(object sender, CancelEventArgs e)
        {
            PayDateValidating();
            RecalcProportion();
        }

        protected virtual void PayDateValidating()
        {
            throw new NotSupportedException();
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Manipular Vencimentos")]
        public void GetChangeMaturityDatePermission()
        {
            _changeMaturityDatePermission = true;
        }

        private void htbPayDate_DoubleClick(object sender, EventArgs e)
        {
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Manipular Vencimentos")]
        private void EnablePayDate()
        {
        }

        /// <summary>
        /// Draws the image stretched to the picture box size onto a new bitmap, or the bundled
        /// avatar when img is null.
        /// </summary>
        protected virtual void ShowPersonPicture(Image img)
        {
            Bitmap newImage = new Bitmap(pbPicture.Width, pbPicture.Height);
            Graphics g = Graphics.FromImage (newImage);
            if (img != null)
            {
                g.DrawImage(img, 0, 0, pbPicture.Width, pbPicture.Height);
            }
            else
            {
                g.DrawImage(Academy.Lib.Properties.Resources.avatar, 0, 0, pbPicture.Width, pbPicture.Height);
            }
            pbPicture.Image = newImage;
        }

        private void DlgSchemeBuilder_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void htbPayDate_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Preview for simulator mode only. It counts whole months stepping back from the next due
        /// date to payDate, then adds leftover days over payDate's month length, then divides by
        /// the period. Example: payDate 10 Mar with a 1-month period and FixedPayDate with FineDay
        /// 5 gives next pay 5 Apr. No whole month fits, so the proportion is 26 days over 31 if
        /// GetMonthDays returns 31 for March, about 0.839. A total of 100 then shows a proportional
        /// discount of about 16.13.
        /// </summary>
        private void RecalcProportion()
        {
            if (_simulatorMode)
            {
                decimal proportion = 0;
                decimal total = htbTotalValue.Text.ToDecimal();
                decimal fidelityPeriod = htbPeriod.SelectedItem == null ? 1 : DataConvert.ToDecimal(htbPeriod.SelectedItem.Tag);
                short parcels = SchemeFidelity.GetParcelsByMonth(fidelityPeriod);
                DateTime payDate = DataConvert.ToDateTime(htbPayDate.Text);

                DateTime nextPay = GetNextPay(payDate, fidelityPeriod);

                DateTime limit = nextPay;
                while (limit.AddMonths(-1) >= payDate)
                {
                    limit = limit.AddMonths(-1);
                    proportion++;
                }

                if (limit > payDate)
                {
                    proportion = proportion + (decimal)(limit - payDate).TotalDays / DateTimeUtil.GetMonthDays(payDate);
                }

                // A period below 1 forces proportion 1, so no proportional line is shown.
                if (fidelityPeriod >= 1)
                {
                    proportion = proportion / fidelityPeriod;
                }
                else
                {
                    proportion = 1;
                }
                string value = string.Empty;
                if (proportion != 1 && total > 0)
                {
                    if (proportion < 1)
                    {
                        value = string.Format("Desc. proporcional : {0:n}  ", ((1 - proportion) * total));
                    }
                    else
                    {
                        value = string.Format("Acresc. proporcional : {0:n}  ", ((proportion - 1) * total));
                    }
                }

                decimal diffence;
                // Parcels are built from the prorated total, the table rows and the proportion;
                // the loop below groups consecutive equal amounts, for example "11x 100,00  1x
                // 95,00".
                List<DealInfo> parcelList = PaymentUtil.MakeParcels(parcels, out diffence, total * proportion, total, 0, payDate, 0, true, 0, 0, true, proportion, _dataSet.Tables[0].Rows.Cast<DataRow>().ToList(), new List<DataRow>(), 0);

                value += "Parcelas :";
                int totalOfSameValues = 0;
                decimal value2 = 0;
                foreach (DealInfo dealInfo in parcelList)
                {
                    if (value2 != 0 && value2 != dealInfo.Value)
                    {
                        value += string.Format("{0}x {1:n}  ", totalOfSameValues, value2);
                        totalOfSameValues = 0;
                    }
                    value2 = dealInfo.Value;
                    totalOfSameValues++;
                }
                if (value2 != 0)
                {
                    value += string.Format("{0}x {1:n}  ", totalOfSameValues, value2);
                }
                value += string.Format("\nTotal: {0:n}", total * proportion);
                lblProportional.Text = value;
            }
        }

        /// <summary>
        /// Adds the period's fidelity months and days to payDate. With FixedPayDate the result
        /// snaps to FineDay: to the previous month when its day is below FineDay, otherwise to the
        /// same month. Example: 10 Apr with FineDay 5 gives 5 Apr, and 3 Apr gives 5 Mar.
        /// </summary>
        private DateTime GetNextPay(DateTime payDate, decimal period)
        {
            DateTime nextPayDate = payDate.AddMonths(SchemeUtil.GetFidelityMonths(period)).AddDays(SchemeUtil.GetFidelityDays(period));

            if (SingletonPattern<AppRegistry>.Instance.FixedPayDate && nextPayDate.Day != SingletonPattern<AppRegistry>.Instance.FineDay)
            {
                // A FineDay beyond the target month's length gives that month's last day.
                var payMonth = nextPayDate.AddMonths((nextPayDate.Day < SingletonPattern<AppRegistry>.Instance.FineDay ? -1 : 0));
                nextPayDate = new DateTime(payMonth.Year, payMonth.Month, Math.Min(SingletonPattern<AppRegistry>.Instance.FineDay, DateTime.DaysInMonth(payMonth.Year, payMonth.Month)));
                // For periods above PaymentfractionateMaxPeriod the snapped date moves one month
                // later if stepping back the period's months (and adding its days) lands before
                // payDate.
                if (period > SingletonPattern<AppRegistry>.Instance.PaymentfractionateMaxPeriod)
                {
                    if (nextPayDate.AddMonths(-SchemeUtil.GetFidelityMonths(period)).AddDays(SchemeUtil.GetFidelityDays(period)) < payDate)
                    {
                        nextPayDate = nextPayDate.AddMonths(1);
                    }
                }
            }

            return nextPayDate;
        }

        private void htbPeriod_SelectionChanged(object sender, EventArgs e)
        {
            RefreshDiscount();
        }

        public string Gender
        {
            get
            {
                if (_person != null)
                {
                    return _person.Gender;
                }
                return "";
            }
        }

        public int Parcels
        {
            get { return 0; }
        }

        /// <summary>
        /// Whole days from the start date in htbInitialDate to now, with 0 passed as the conversion
        /// fallback.
        /// </summary>
        public int? SchemeAgeDays
        {
            get
            {
                return DataConvert.ToInt32((DateTime.Now - DataConvert.ToDateTime(htbInitialDate.Text)).TotalDays, 0);            
            }
        }

        public int? AdvancePaymentDays
        {
            get
            {
                return null;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components when called with disposing = true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires the Validating, SelectionChanged, Click, Paint, Load and
        /// FormClosing events to the handlers above, so renaming a handler requires changing its
        /// hookup here. It also sets the read-only gross, system-discount and monthly boxes and
        /// hides the monthly value and the proportional label.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSchemeBuilder));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbInsert = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.pnlData = new System.Windows.Forms.Panel();
            this.lblProportional = new System.Windows.Forms.Label();
            this.htbObs = new TalnoZa.KurupiText.KurupiTextBox();
            this.lblObs = new System.Windows.Forms.Label();
            this.htbAccord = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            this.htbInitialDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.htbBruteValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.htbTotalDiscount = new TalnoZa.KurupiText.KurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.htbSystemDiscount = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbTotalValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.htbMonthlyValue = new TalnoZa.KurupiText.KurupiTextBox();
            this.lblPayDate = new System.Windows.Forms.Label();
            this.htbPayDate = new TalnoZa.KurupiText.KurupiTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.htbExtraDiscount = new TalnoZa.KurupiText.KurupiTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.htbFamilyMember = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbPeriod = new TalnoZa.KurupiText.KurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lnkFamilyMember = new System.Windows.Forms.LinkLabel();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.pbPicture);
            this.pnlHeader.Controls.Add(this.label2);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(616, 97);
            this.pnlHeader.TabIndex = 0;
            // 
            // pbPicture
            // 
            this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPicture.Location = new System.Drawing.Point(16, 12);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(93, 73);
            this.pbPicture.TabIndex = 3;
            this.pbPicture.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(115, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(485, 63);
            this.label2.TabIndex = 0;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(112, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Montagem de Planos";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(529, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnConfirm);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 524);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(616, 44);
            this.pnlButtons.TabIndex = 2;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlDataPaint);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(448, 9);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.OnConfirmClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Itens/Atividades";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dlvTable);
            this.panel1.Controls.Add(this.toolStrip);
            this.panel1.Location = new System.Drawing.Point(15, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 120);
            this.panel1.TabIndex = 54;
            // 
            // dlvTable
            // 
            this.dlvTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.Location = new System.Drawing.Point(0, 25);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.Size = new System.Drawing.Size(583, 93);
            this.dlvTable.TabIndex = 0;
            this.dlvTable.TabStop = false;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbInsert,
            this.toolStripSeparator1,
            this.tsbRemove});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(583, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // tsbInsert
            // 
            this.tsbInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInsert.Name = "tsbInsert";
            this.tsbInsert.Size = new System.Drawing.Size(43, 22);
            this.tsbInsert.Text = "Inserir";
            this.tsbInsert.Click += new System.EventHandler(this.OnInsertClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbRemove
            // 
            this.tsbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(58, 22);
            this.tsbRemove.Text = "Remover";
            this.tsbRemove.Click += new System.EventHandler(this.OnRemoveClick);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.lnkFamilyMember);
            this.pnlData.Controls.Add(this.lblProportional);
            this.pnlData.Controls.Add(this.htbObs);
            this.pnlData.Controls.Add(this.lblObs);
            this.pnlData.Controls.Add(this.htbAccord);
            this.pnlData.Controls.Add(this.htbInitialDate);
            this.pnlData.Controls.Add(this.label10);
            this.pnlData.Controls.Add(this.label14);
            this.pnlData.Controls.Add(this.htbBruteValue);
            this.pnlData.Controls.Add(this.label13);
            this.pnlData.Controls.Add(this.htbTotalDiscount);
            this.pnlData.Controls.Add(this.label9);
            this.pnlData.Controls.Add(this.htbSystemDiscount);
            this.pnlData.Controls.Add(this.htbTotalValue);
            this.pnlData.Controls.Add(this.label12);
            this.pnlData.Controls.Add(this.label11);
            this.pnlData.Controls.Add(this.htbMonthlyValue);
            this.pnlData.Controls.Add(this.lblPayDate);
            this.pnlData.Controls.Add(this.htbPayDate);
            this.pnlData.Controls.Add(this.label8);
            this.pnlData.Controls.Add(this.htbExtraDiscount);
            this.pnlData.Controls.Add(this.label7);
            this.pnlData.Controls.Add(this.htbFamilyMember);
            this.pnlData.Controls.Add(this.htbPeriod);
            this.pnlData.Controls.Add(this.label4);
            this.pnlData.Controls.Add(this.panel1);
            this.pnlData.Controls.Add(this.label3);
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlData.Location = new System.Drawing.Point(0, 97);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(616, 427);
            this.pnlData.TabIndex = 1;
            this.pnlData.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlDataPaint);
            // 
            // lblProportional
            // 
            this.lblProportional.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblProportional.Location = new System.Drawing.Point(15, 230);
            this.lblProportional.Name = "lblProportional";
            this.lblProportional.Size = new System.Drawing.Size(335, 48);
            this.lblProportional.TabIndex = 73;
            this.lblProportional.Text = "Proporcional";
            this.lblProportional.Visible = false;
            // 
            // htbObs
            // 
            this.htbObs.Blocked = false;
            this.htbObs.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbObs.DontProcessValidating = false;
            this.htbObs.DontValidate = false;
            this.htbObs.EnableAsyncSearch = false;
            this.htbObs.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbObs.IsDigits = false;
            this.htbObs.IsDropDown = false;
            this.htbObs.IsFloat = false;
            this.htbObs.Location = new System.Drawing.Point(20, 333);
            this.htbObs.MaxTextLength = 254;
            this.htbObs.Name = "htbObs";
            this.htbObs.PopupTimeout = 1000;
            this.htbObs.SelectedItem = null;
            this.htbObs.ShowPopDown = false;
            this.htbObs.ShowPopupOnEnter = true;
            this.htbObs.Size = new System.Drawing.Size(577, 21);
            this.htbObs.TabIndex = 72;
            this.htbObs.UseItemsAsHeader = false;
            // 
            // lblObs
            // 
            this.lblObs.AutoSize = true;
            this.lblObs.Location = new System.Drawing.Point(16, 317);
            this.lblObs.Name = "lblObs";
            this.lblObs.Size = new System.Drawing.Size(74, 13);
            this.lblObs.TabIndex = 71;
            this.lblObs.Text = "Observações:";
            // 
            // htbAccord
            // 
            this.htbAccord.Blocked = false;
            this.htbAccord.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbAccord.DataFieldText = "NAME";
            this.htbAccord.DataFieldValue = "ID";
            this.htbAccord.DataTable = "ACCORD";
            this.htbAccord.DontProcessValidating = false;
            this.htbAccord.DontValidate = false;
            this.htbAccord.EnableAsyncSearch = false;
            this.htbAccord.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbAccord.IsDigits = false;
            this.htbAccord.IsDropDown = true;
            this.htbAccord.IsFloat = false;
            this.htbAccord.Limit = 20;
            this.htbAccord.Location = new System.Drawing.Point(407, 42);
            this.htbAccord.MaxTextLength = int.MaxValue;
            this.htbAccord.Name = "htbAccord";
            this.htbAccord.PopupTimeout = 1000;
            this.htbAccord.SelectedItem = null;
            this.htbAccord.ShowPopDown = true;
            this.htbAccord.ShowPopupOnEnter = true;
            this.htbAccord.Size = new System.Drawing.Size(192, 21);
            this.htbAccord.TabIndex = 69;
            this.htbAccord.UseItemsAsHeader = false;
            this.htbAccord.SelectionChanged += new System.EventHandler(this.htbAccord_SelectionChanged);
            // 
            // htbInitialDate
            // 
            this.htbInitialDate.Blocked = false;
            this.htbInitialDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbInitialDate.DontProcessValidating = false;
            this.htbInitialDate.DontValidate = false;
            this.htbInitialDate.EnableAsyncSearch = false;
            this.htbInitialDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbInitialDate.IsDigits = false;
            this.htbInitialDate.IsDropDown = false;
            this.htbInitialDate.IsFloat = false;
            this.htbInitialDate.Location = new System.Drawing.Point(16, 41);
            this.htbInitialDate.Mask = "00/00/0000";
            this.htbInitialDate.MaxTextLength = int.MaxValue;
            this.htbInitialDate.Name = "htbInitialDate";
            this.htbInitialDate.PopupTimeout = 1000;
            this.htbInitialDate.SelectedItem = null;
            this.htbInitialDate.ShowPopDown = true;
            this.htbInitialDate.ShowPopupOnEnter = true;
            this.htbInitialDate.Size = new System.Drawing.Size(73, 21);
            this.htbInitialDate.TabIndex = 0;
            this.htbInitialDate.UseItemsAsHeader = false;
            this.htbInitialDate.ValidatingType = typeof(System.DateTime);
            this.htbInitialDate.Validating += new System.ComponentModel.CancelEventHandler(this.htbInitialDate_Validating);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(111, 13);
            this.label10.TabIndex = 67;
            this.label10.Text = "Início das atividades :";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(404, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(59, 13);
            this.label14.TabIndex = 66;
            this.label14.Text = "Convênio :";
            // 
            // htbBruteValue
            // 
            this.htbBruteValue.Blocked = false;
            this.htbBruteValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbBruteValue.DontProcessValidating = false;
            this.htbBruteValue.DontValidate = false;
            this.htbBruteValue.EnableAsyncSearch = false;
            this.htbBruteValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbBruteValue.IsDigits = false;
            this.htbBruteValue.IsDropDown = false;
            this.htbBruteValue.IsFloat = false;
            this.htbBruteValue.Location = new System.Drawing.Point(489, 246);
            this.htbBruteValue.MaxTextLength = 10;
            this.htbBruteValue.Name = "htbBruteValue";
            this.htbBruteValue.PopupTimeout = 1000;
            this.htbBruteValue.ReadOnly = true;
            this.htbBruteValue.SelectedItem = null;
            this.htbBruteValue.ShowPopDown = false;
            this.htbBruteValue.ShowPopupOnEnter = true;
            this.htbBruteValue.Size = new System.Drawing.Size(89, 21);
            this.htbBruteValue.TabIndex = 65;
            this.htbBruteValue.TabStop = false;
            this.htbBruteValue.UseItemsAsHeader = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(356, 278);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(105, 13);
            this.label13.TabIndex = 11;
            this.label13.Text = "Desconto Total (%):";
            // 
            // htbTotalDiscount
            // 
            this.htbTotalDiscount.Blocked = false;
            this.htbTotalDiscount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbTotalDiscount.DontProcessValidating = false;
            this.htbTotalDiscount.DontValidate = false;
            this.htbTotalDiscount.EnableAsyncSearch = false;
            this.htbTotalDiscount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbTotalDiscount.IsDigits = false;
            this.htbTotalDiscount.IsDropDown = false;
            this.htbTotalDiscount.IsFloat = false;
            this.htbTotalDiscount.Location = new System.Drawing.Point(359, 294);
            this.htbTotalDiscount.MaxTextLength = 10;
            this.htbTotalDiscount.Name = "htbTotalDiscount";
            this.htbTotalDiscount.PopupTimeout = 1000;
            this.htbTotalDiscount.SelectedItem = null;
            this.htbTotalDiscount.ShowPopDown = false;
            this.htbTotalDiscount.ShowPopupOnEnter = true;
            this.htbTotalDiscount.Size = new System.Drawing.Size(102, 21);
            this.htbTotalDiscount.TabIndex = 6;
            this.htbTotalDiscount.UseItemsAsHeader = false;
            this.htbTotalDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.htbTotalDiscount_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(356, 230);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(114, 13);
            this.label9.TabIndex = 64;
            this.label9.Text = "Desconto pacote (%):";
            // 
            // htbSystemDiscount
            // 
            this.htbSystemDiscount.Blocked = false;
            this.htbSystemDiscount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbSystemDiscount.DontProcessValidating = false;
            this.htbSystemDiscount.DontValidate = false;
            this.htbSystemDiscount.EnableAsyncSearch = false;
            this.htbSystemDiscount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbSystemDiscount.IsDigits = false;
            this.htbSystemDiscount.IsDropDown = false;
            this.htbSystemDiscount.IsFloat = false;
            this.htbSystemDiscount.Location = new System.Drawing.Point(359, 246);
            this.htbSystemDiscount.MaxTextLength = 10;
            this.htbSystemDiscount.Name = "htbSystemDiscount";
            this.htbSystemDiscount.PopupTimeout = 1000;
            this.htbSystemDiscount.ReadOnly = true;
            this.htbSystemDiscount.SelectedItem = null;
            this.htbSystemDiscount.ShowPopDown = false;
            this.htbSystemDiscount.ShowPopupOnEnter = true;
            this.htbSystemDiscount.Size = new System.Drawing.Size(102, 21);
            this.htbSystemDiscount.TabIndex = 63;
            this.htbSystemDiscount.TabStop = false;
            this.htbSystemDiscount.UseItemsAsHeader = false;
            // 
            // htbTotalValue
            // 
            this.htbTotalValue.Blocked = false;
            this.htbTotalValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbTotalValue.DontProcessValidating = false;
            this.htbTotalValue.DontValidate = false;
            this.htbTotalValue.EnableAsyncSearch = false;
            this.htbTotalValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbTotalValue.IsDigits = false;
            this.htbTotalValue.IsDropDown = false;
            this.htbTotalValue.IsFloat = false;
            this.htbTotalValue.Location = new System.Drawing.Point(489, 294);
            this.htbTotalValue.MaxTextLength = 10;
            this.htbTotalValue.Name = "htbTotalValue";
            this.htbTotalValue.PopupTimeout = 1000;
            this.htbTotalValue.SelectedItem = null;
            this.htbTotalValue.ShowPopDown = false;
            this.htbTotalValue.ShowPopupOnEnter = true;
            this.htbTotalValue.Size = new System.Drawing.Size(89, 21);
            this.htbTotalValue.TabIndex = 7;
            this.htbTotalValue.UseItemsAsHeader = false;
            this.htbTotalValue.Validating += new System.ComponentModel.CancelEventHandler(this.OnUserPlanValueValidating);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(486, 278);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(87, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "Valor Final  (R$):";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 278);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(96, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Mensal Final  (R$):";
            this.label11.Visible = false;
            // 
            // htbMonthlyValue
            // 
            this.htbMonthlyValue.Blocked = false;
            this.htbMonthlyValue.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbMonthlyValue.DontProcessValidating = false;
            this.htbMonthlyValue.DontValidate = false;
            this.htbMonthlyValue.EnableAsyncSearch = false;
            this.htbMonthlyValue.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbMonthlyValue.IsDigits = false;
            this.htbMonthlyValue.IsDropDown = false;
            this.htbMonthlyValue.IsFloat = false;
            this.htbMonthlyValue.Location = new System.Drawing.Point(15, 294);
            this.htbMonthlyValue.MaxTextLength = 10;
            this.htbMonthlyValue.Name = "htbMonthlyValue";
            this.htbMonthlyValue.PopupTimeout = 1000;
            this.htbMonthlyValue.ReadOnly = true;
            this.htbMonthlyValue.SelectedItem = null;
            this.htbMonthlyValue.ShowPopDown = false;
            this.htbMonthlyValue.ShowPopupOnEnter = true;
            this.htbMonthlyValue.Size = new System.Drawing.Size(89, 21);
            this.htbMonthlyValue.TabIndex = 10;
            this.htbMonthlyValue.TabStop = false;
            this.htbMonthlyValue.UseItemsAsHeader = false;
            this.htbMonthlyValue.Visible = false;
            // 
            // lblPayDate
            // 
            this.lblPayDate.AutoSize = true;
            this.lblPayDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayDate.Location = new System.Drawing.Point(119, 278);
            this.lblPayDate.Name = "lblPayDate";
            this.lblPayDate.Size = new System.Drawing.Size(76, 13);
            this.lblPayDate.TabIndex = 7;
            this.lblPayDate.Text = "Data de Venc.";
            // 
            // htbPayDate
            // 
            this.htbPayDate.Blocked = false;
            this.htbPayDate.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbPayDate.DontProcessValidating = false;
            this.htbPayDate.DontValidate = false;
            this.htbPayDate.EnableAsyncSearch = false;
            this.htbPayDate.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPayDate.IsDigits = false;
            this.htbPayDate.IsDropDown = false;
            this.htbPayDate.IsFloat = false;
            this.htbPayDate.Location = new System.Drawing.Point(121, 294);
            this.htbPayDate.Mask = "00/00/0000";
            this.htbPayDate.MaxTextLength = int.MaxValue;
            this.htbPayDate.Name = "htbPayDate";
            this.htbPayDate.PopupTimeout = 1000;
            this.htbPayDate.SelectedItem = null;
            this.htbPayDate.ShowPopDown = true;
            this.htbPayDate.ShowPopupOnEnter = true;
            this.htbPayDate.Size = new System.Drawing.Size(73, 21);
            this.htbPayDate.TabIndex = 4;
            this.htbPayDate.UseItemsAsHeader = false;
            this.htbPayDate.ValidatingType = typeof(System.DateTime);
            this.htbPayDate.DoubleClick += new System.EventHandler(this.htbPayDate_DoubleClick);
            this.htbPayDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.htbPayDate_KeyUp);
            this.htbPayDate.Validating += new System.ComponentModel.CancelEventHandler(this.htbPayDate_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(227, 278);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Desconto Extra (%):";
            // 
            // htbExtraDiscount
            // 
            this.htbExtraDiscount.Blocked = false;
            this.htbExtraDiscount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbExtraDiscount.DontProcessValidating = false;
            this.htbExtraDiscount.DontValidate = false;
            this.htbExtraDiscount.EnableAsyncSearch = false;
            this.htbExtraDiscount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbExtraDiscount.IsDigits = false;
            this.htbExtraDiscount.IsDropDown = false;
            this.htbExtraDiscount.IsFloat = false;
            this.htbExtraDiscount.Location = new System.Drawing.Point(230, 294);
            this.htbExtraDiscount.MaxTextLength = 10;
            this.htbExtraDiscount.Name = "htbExtraDiscount";
            this.htbExtraDiscount.PopupTimeout = 1000;
            this.htbExtraDiscount.SelectedItem = null;
            this.htbExtraDiscount.ShowPopDown = false;
            this.htbExtraDiscount.ShowPopupOnEnter = true;
            this.htbExtraDiscount.Size = new System.Drawing.Size(92, 21);
            this.htbExtraDiscount.TabIndex = 5;
            this.htbExtraDiscount.UseItemsAsHeader = false;
            this.htbExtraDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.OnDiscountPercentualValidating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(486, 229);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 62;
            this.label7.Text = "Total  (R$):";
            // 
            // htbFamilyMember
            // 
            this.htbFamilyMember.Blocked = false;
            this.htbFamilyMember.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFamilyMember.DontProcessValidating = false;
            this.htbFamilyMember.DontValidate = false;
            this.htbFamilyMember.EnableAsyncSearch = false;
            this.htbFamilyMember.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFamilyMember.IsDigits = false;
            this.htbFamilyMember.IsDropDown = true;
            this.htbFamilyMember.IsFloat = false;
            this.htbFamilyMember.Location = new System.Drawing.Point(262, 41);
            this.htbFamilyMember.MaxTextLength = 10;
            this.htbFamilyMember.Name = "htbFamilyMember";
            this.htbFamilyMember.PopupTimeout = 1000;
            this.htbFamilyMember.SelectedItem = null;
            this.htbFamilyMember.ShowPopDown = true;
            this.htbFamilyMember.ShowPopupOnEnter = true;
            this.htbFamilyMember.Size = new System.Drawing.Size(127, 21);
            this.htbFamilyMember.TabIndex = 2;
            this.htbFamilyMember.UseItemsAsHeader = false;
            this.htbFamilyMember.SelectionChanged += new System.EventHandler(this.OnFamilyMemberSelectionChanged);
            // 
            // htbPeriod
            // 
            this.htbPeriod.Blocked = false;
            this.htbPeriod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbPeriod.DontProcessValidating = false;
            this.htbPeriod.DontValidate = false;
            this.htbPeriod.EnableAsyncSearch = false;
            this.htbPeriod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPeriod.IsDigits = false;
            this.htbPeriod.IsDropDown = true;
            this.htbPeriod.IsFloat = false;
            this.htbPeriod.Location = new System.Drawing.Point(135, 41);
            this.htbPeriod.MaxTextLength = 10;
            this.htbPeriod.Name = "htbPeriod";
            this.htbPeriod.PopupTimeout = 1000;
            this.htbPeriod.SelectedItem = null;
            this.htbPeriod.ShowPopDown = true;
            this.htbPeriod.ShowPopupOnEnter = true;
            this.htbPeriod.Size = new System.Drawing.Size(111, 21);
            this.htbPeriod.TabIndex = 1;
            this.htbPeriod.UseItemsAsHeader = false;
            this.htbPeriod.SelectionChanged += new System.EventHandler(this.htbPeriod_SelectionChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(132, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Fidelidade :";
            // 
            // lnkFamilyMember
            // 
            this.lnkFamilyMember.AutoSize = true;
            this.lnkFamilyMember.Location = new System.Drawing.Point(262, 24);
            this.lnkFamilyMember.Name = "lnkFamilyMember";
            this.lnkFamilyMember.Size = new System.Drawing.Size(102, 13);
            this.lnkFamilyMember.TabIndex = 74;
            this.lnkFamilyMember.TabStop = true;
            this.lnkFamilyMember.Text = "Membro da Família :";
            // 
            // DlgSchemeBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 568);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSchemeBuilder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Montagem de Planos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgSchemeBuilder_FormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls; most are protected so subclasses can fill and read them in
        /// their hooks.
        /// </summary>
        protected System.Windows.Forms.Panel pnlHeader;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Button btnClose;
        protected System.Windows.Forms.Panel pnlButtons;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Panel panel1;
        protected TalnoZa.ListView.DataListView dlvTable;
        protected System.Windows.Forms.Panel pnlData;
        protected System.Windows.Forms.ToolStrip toolStrip;
        protected System.Windows.Forms.ToolStripButton tsbRemove;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.Label label4;
        protected TalnoZa.KurupiText.KurupiTextBox htbFamilyMember;
        protected TalnoZa.KurupiText.KurupiTextBox htbPeriod;
        protected TalnoZa.KurupiText.KurupiTextBox htbExtraDiscount;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.Button btnConfirm;
        protected System.Windows.Forms.ToolStripButton tsbInsert;
        protected System.Windows.Forms.Label lblPayDate;
        protected TalnoZa.KurupiText.KurupiTextBox htbPayDate;
        protected System.Windows.Forms.Label label11;
        protected TalnoZa.KurupiText.KurupiTextBox htbMonthlyValue;
        protected TalnoZa.KurupiText.KurupiTextBox htbTotalValue;
        protected System.Windows.Forms.Label label12;
        protected TalnoZa.KurupiText.KurupiTextBox htbSystemDiscount;
        protected System.Windows.Forms.Label label13;
        protected TalnoZa.KurupiText.KurupiTextBox htbTotalDiscount;
        protected System.Windows.Forms.Label label9;
        protected TalnoZa.KurupiText.KurupiTextBox htbBruteValue;
        protected System.Windows.Forms.Label label14;
        protected TalnoZa.KurupiText.KurupiTextBox htbInitialDate;
        protected System.Windows.Forms.Label label10;
        protected TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox htbAccord;
        protected System.Windows.Forms.Label lblObs;
        protected TalnoZa.KurupiText.KurupiTextBox htbObs;
        protected System.Windows.Forms.Label lblProportional;
        private System.Windows.Forms.PictureBox pbPicture;
        protected System.Windows.Forms.LinkLabel lnkFamilyMember;

        #endregion
    }
}
