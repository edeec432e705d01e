/*
 * Builds and shows a training scheme for a pupil or a personal trainer. The scheme's products are
 * held in a one-table DataSet, and the rows not flagged as removed are shown in dlvTable under a
 * Total line, while the discount and value fields are echoed into text boxes. A load method or
 * OnLoad calls LoadFields to fill the rows and the totals. RefreshDiscount then passes this
 * control to DiscountUtil as the IDiscountAnalyzable input to get product and plan discounts.
 * Setting PaymentMethodId or Parcels runs RefreshDiscount again. Values flow in this order: row
 * liquid values, then BruteValue, then TotalDiscount, then TotalValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.RegistryData;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Patterns;
using System.Data;
using TalnoZa.ListView;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public partial class SchemeBuilderControl : UserControl, IDiscountAnalyzable
    {
        /// <summary>
        /// Gross value before plan-level discounts: LoadFields copies it from the scheme, then
        /// RefreshTable replaces it with the summed row liquid values times the period.
        /// </summary>
        private decimal _schemeBruteValue;
        private decimal _period;
        private int _familyMember;
        private long _pupilId;
        private long _personalTrainerId;
        /// <summary>
        /// The relation being edited. Outside the designer the constructor sets an empty
        /// RelPupilScheme so OnLoad can read its Id, and the load methods replace it. Its Multiply
        /// scales the TotalValue getter.
        /// </summary>
        private IRelPersonScheme _relPersonScheme;
        private long _accordId;
        private decimal _systemDiscount;
        private decimal _extraDiscount;
        private decimal _totalDiscount;
        private decimal _totalValue;
        private readonly DiscountUtil _discountUtil;
        private Person _person;
        private int _parcels;
        /// <summary>
        /// Holds only the SCHEME_ITEM table created in Init, which every member reaches as
        /// Tables[0], so Init must run before any row access.
        /// </summary>
        private readonly DataSet _dataSet = new DataSet("SchemeProductsDataSet");
        private long _schemeId = -1;
        private long _paymentMethodId = -1;

        #region Propriedades
        public long PupilId
        {
            get
            {
                return _pupilId;
            }

            set
            {
                _pupilId = value;
            }
        }

        public long PersonalTrainerId
        {
            get
            {
                return _personalTrainerId;
            }

            set
            {
                _personalTrainerId = value;
            }
        }

        public DataSet ItemsDataset
        {
            get
            {
                return _dataSet;
            }
        }

        public long SchemeId
        {
            get
            {
                return _schemeId;
            }

            set
            {
                _schemeId = value;
            }
        }

        public int FamilyMember
        {
            get
            {
                return _familyMember;
            }

            set
            {
                _familyMember = value;
                // The label text is the constant's name followed by a fixed suffix; the stored
                // number itself is not shown.
                htbFamilyMember.Text = Constants.FamilyMemberConst.GetNameByValue(value) + " membro da familia.";
            }
        }

        public decimal Period
        {
            get
            {
                return _period;
            }

            set
            {
                _period = value;
                // The designer cannot run the SchemeFidelity lookup, so only the field is stored
                // there.
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                    htbPeriod.Text = "Plano " + SchemeFidelity.GetDescriptionByFidelityTime(_period);
            }
        }

        public long AccordId
        {
            get
            {
                return _accordId;
            }

            set
            {
                // In the designer the value is not stored at all, so the field keeps its previous
                // value.
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    _accordId = value;
                    if (_accordId > 0)
                    {
                        // A positive id loads the Accord record on every set to show its name,
                        // while zero or a negative id only clears the label.
                        var accord = new Accord(_accordId);
                        htbAccord.Text = "Convênio : " + accord.Name;
                    }
                    else htbAccord.Text = string.Empty;
                }
            }
        }

        public decimal BruteValue
        {
            get
            {
                return _schemeBruteValue;
            }

            set
            {
                _schemeBruteValue = value;
                htbBruteValue.Text = String.Format("{0:n}", _schemeBruteValue);
            }
        }

        public decimal SystemDiscount
        {
            get
            {
                return _systemDiscount;
            }

            set
            {
                _systemDiscount = value;
                htbSystemDiscount.Text = _systemDiscount.ToString("n");
            }
        }

        public decimal TotalDiscount
        {
            get
            {
                return _totalDiscount;
            }

            set
            {
                _totalDiscount = value;
                htbTotalDiscount.Text = _totalDiscount.ToString("n");
            }
        }

        public decimal TotalValue
        {
            get
            {
                // The setter stores an unscaled value, so reading it back can differ: set 100 with
                // Multiply 2 and the getter returns 200.
                if (_relPersonScheme != null)
                    return (_totalValue * Convert.ToDecimal(_relPersonScheme.Multiply));
                return _totalValue;
            }

            set
            {
                _totalValue = DataConvert.ToDecimal(value, 0, int.MaxValue);
                htbTotalValue.Text = _totalValue.ToString("n");
            }
        }

        public decimal ExtraDiscount
        {
            get
            {
                return _extraDiscount;
            }

            set
            {
                _extraDiscount = value;
                htbExtraDiscount.Text = _extraDiscount.ToString("n");
            }
        }

        public long PaymentMethodId
        {
            get
            {
                return _paymentMethodId;
            }
            set
            {
                _paymentMethodId = value;
                // DiscountUtil reads the payment method from this control, so a change recomputes
                // every row discount and the totals.
                RefreshDiscount();
            }
        }
        public DataRowCollection ProductRows
        {
            get
            {
                // Raw rows, including rows flagged REMOVED; Products and RefreshTable are the
                // members that filter them out.
                return _dataSet.Tables[0].Rows;
            }
        }
        #endregion Propriedades

        #region Construtor
        public SchemeBuilderControl()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime )
            {
                // Created before InitializeComponent so the relation already exists when OnLoad
                // reads _relPersonScheme.Id.
                _relPersonScheme = new RelPupilScheme(); ;    
            }
            InitializeComponent();
            // Init calls AddColumn on dlvTable, so it has to follow InitializeComponent.
            Init();
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // RefreshDiscount calls into this instance; it is only created at run time.
                _discountUtil = DiscountUtil.Create();
                // These go through the property setters so the text boxes start out showing 0.00
                // rather than blank.
                SystemDiscount = 0;
                ExtraDiscount = 0;
                TotalDiscount = 0;
                TotalValue = 0;
                FillHyperTextBoxes();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The order matters: _relPersonScheme must be assigned before LoadFields reads SchemeId
        /// and the dates from it, and RefreshDiscount needs the rows that LoadFields adds, because
        /// with no rows it returns early. _person is set here so that Gender and the automatic
        /// family-member count have a person.
        /// </summary>
        public void LoadByRelPupilSchemeId(long lngRelPupilSchemeId)
        {
            var relSchemePupil = new RelPupilScheme(lngRelPupilSchemeId);

            _person = Person.GetFromPupilId(relSchemePupil.PupilId);
            PupilId = relSchemePupil.PupilId;
            SchemeId = relSchemePupil.SchemeId;
            _relPersonScheme = relSchemePupil;

            LoadFields();
            RefreshDiscount();
        }

        /// <summary>
        /// Unlike the pupil path this never sets _person, so Gender returns an empty string and the
        /// automatic family-member count is skipped unless Person was assigned beforehand.
        /// </summary>
        public void LoadByRelPersonalSchemeId(long lngRelPupilSchemeId)
        {
            var relSchemePersonalTrainer = new RelPersonalTrainerScheme(lngRelPupilSchemeId);
            PersonalTrainerId = relSchemePersonalTrainer.PersonalTrainerId;
            SchemeId = relSchemePersonalTrainer.SchemeId;
            _relPersonScheme = relSchemePersonalTrainer;

            LoadFields();
            RefreshDiscount();
        }

        #endregion Public Methods

        #region Private Methods

        private void Init()
        {
            // The first argument of each list column matches a DataTable column name so the bound
            // view can find it. The table also carries columns that are never displayed, such as
            // COST and QUANTITY.
            AddColumn("DESCRIPTION", "Descrição", null, 180);
            AddColumn("CATEGORY_DESCRIPTION", "Regra horária", null, 100);
            AddColumn("PRODUCT_VALUE", "Valor", "{0:n}", 90);
            // DISCOUNT holds a percentage, hence the "%" format rather than a currency format.
            AddColumn("DISCOUNT", "Desconto", "{0} %", 90);
            AddColumn("LIQUID_VALUE", "Valor Líquido", "{0:n}", 90);
            var dt = new DataTable("SCHEME_ITEM");
            dt.Columns.Add("SCHEME_ITEM_ID", typeof(long));
            dt.Columns.Add("ACTIVITY_ID", typeof(long));
            dt.Columns.Add("CATEGORY_DESCRIPTION", typeof(string));
            dt.Columns.Add("CATEGORY_ID", typeof(long));
            dt.Columns.Add("DESCRIPTION", typeof(string));
            dt.Columns.Add("PRODUCT_VALUE", typeof(decimal));
            dt.Columns.Add("DISCOUNT", typeof(decimal));
            dt.Columns.Add("LIQUID_VALUE", typeof(decimal));
            dt.Columns.Add("PRODUCT_ID", typeof(long));
            dt.Columns.Add("REMOVED", typeof(bool));
            dt.Columns.Add("COST", typeof(decimal));
            dt.Columns.Add("QUANTITY", typeof(decimal));
            dt.Columns.Add("EXPIRATION_DATE", typeof(DateTime));
            _dataSet.Tables.Add(dt);
        }

        /// <summary>
        /// Draws only an etched line along the panel's top edge.
        /// </summary>
        private void OnPnlDataPaint(object sender, PaintEventArgs e)
        {
            var p = (Panel)sender;
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, p.Width, p.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !DesignMode)
            {
                // A relation with no Id counts as new. Its extra discount is reset, and if neither
                // a pupil nor a trainer is set the method returns before the final focus calls.
                if (_relPersonScheme.Id <= 0)
                {
                    ExtraDiscount = 0;
                    dlvTable.Select();
                    if (_pupilId == 0 && _personalTrainerId == 0)
                    {
                        return;
                    }
                } 
                else
                {
                    // An existing relation is reloaded here even when a Load method already ran
                    // LoadFields, so the rows are rebuilt a second time.
                    LoadFields();
                    Focus();
                    Select();
                }
                dlvTable.Focus();
                dlvTable.Select();
            }
        }

        /// <summary>
        /// Rebuilds all rows from the scheme's items, then copies the stored scheme totals.
        /// RefreshTable and OnDiscountPercentualValidating later replace BruteValue, TotalDiscount
        /// and TotalValue with recomputed values, so the copied values do not survive.
        /// </summary>
        private void LoadFields()
        {
            var scheme = new Scheme(_relPersonScheme.SchemeId);
            //Pegamos todos os itens (SchemeItem) associados com o plano
            var lst = SchemeItem.GetFromScheme(scheme.Id);
            _dataSet.Tables[0].Rows.Clear();
            foreach (var item in lst)
            {
                var row = _dataSet.Tables[0].NewRow();
                //Criamos o produto associado
                var product = new Product(item.ProductId);
                //Preenche o item
                row["SCHEME_ITEM_ID"] = item.Id;
                row["PRODUCT_ID"] = product.Id;
                row["ACTIVITY_ID"] = product.ActivityId;
                row["CATEGORY_DESCRIPTION"] = new Category(product.CategoryId).Description;
                row["CATEGORY_ID"] = product.CategoryId;
                row["DESCRIPTION"] = product.Description;
                row["PRODUCT_VALUE"] = product.ProductValue;
                row["DISCOUNT"] = item.Discount;
                // Here the liquid value is based on COST, while RefreshDiscount later recomputes
                // it from PRODUCT_VALUE.
                row["LIQUID_VALUE"] = (item.Cost) *(1- item.Discount/100);
                row["REMOVED"] = false;
                // Every row is loaded with quantity 1 and the current time as its expiration date.
                row["QUANTITY"] = 1;
                row["EXPIRATION_DATE"] = DateTime.Now;
                row["COST"] = item.Cost;
                _dataSet.Tables[0].Rows.Add(row);
            }
            //Dessa forma evitamos problemas ao recalcular o plano, sempre vai ter o valor inicial do plano
            BruteValue = scheme.BruteValue;
            TotalValue = scheme.Cost;//Utilizar também quando for do tipo semanal aonde não existe o detalhe do plano da agenda
            AccordId = scheme.AccordId;
            ExtraDiscount = scheme.ExtraDiscount;
            TotalDiscount = scheme.Discount;
            SystemDiscount = scheme.SystemDiscount;
            htbInitialDate.Text = _relPersonScheme.InitialDate.ToString("dd/MM/yyyy");
            if (SingletonPattern<AppRegistry>.Instance.FixedPayDate )
            {//Calculo correto data Pagamento
                // With a fixed pay date and no stored pay date, the day is FineDay capped at the
                // month's length: a FineDay of 31 in a 30-day month gives day 30. Convert.ToString
                // uses the current culture's full date-time format, not dd/MM/yyyy.
                if (_relPersonScheme.Pay == DateTime.MinValue)
                    htbPayDate.Text = Convert.ToString(new DateTime(_relPersonScheme.InitialDate.Year, _relPersonScheme.InitialDate.Month,
                        Math.Min(SingletonPattern<AppRegistry>.Instance.FineDay,
                            DateTime.DaysInMonth(_relPersonScheme.InitialDate.Year, _relPersonScheme.InitialDate.Month))));
                else htbPayDate.Text = _relPersonScheme.Pay.ToString("dd/MM/yyyy");
            }
            else
            {
                // Without a fixed pay date, a missing pay date (DateTime.MinValue) falls back to
                // the initial date.
                htbPayDate.Text = _relPersonScheme.Pay == DateTime.MinValue ? _relPersonScheme.InitialDate.ToString("dd/MM/yyyy") :
                    _relPersonScheme.Pay.ToString("dd/MM/yyyy");          
            }
            Period = scheme.MonthPeriod;
            if (!SingletonPattern<AppRegistry>.Instance.AutoFamilyMember)
            {
                // Manual mode treats a stored 0 as 1, so at least one member is shown.
                FamilyMember = scheme.FamilyMember == 0 ? 1 : scheme.FamilyMember;
            }
            else if (_person != null)
            {
                short relationship = 100;
                if (SingletonPattern<AppRegistry>.Instance.FamilyMemberAll)
                {
                    // short.MaxValue lets nearly every relationship through; only one exactly
                    // equal to short.MaxValue is still excluded.
                    relationship = short.MaxValue;
                }
                FamilyMember = RelPersonWithPerson.GetPupilRelations(_person.Id).Count(x => x.Relationship < relationship) + 1;
            }
            RefreshTable();
            OnDiscountPercentualValidating();
        }

        private void OnDiscountPercentualValidating()
        {
            // Only the text is normalised, so unparsable text shows as 0.00. The ExtraDiscount
            // field is not changed, and the totals below use that stored field.
            htbExtraDiscount.Text = ConvertToDecimalWithNull(htbExtraDiscount.Text).ToString("n");
            UpdateTotalDiscount();
            UpdateTotalValue();
        }

        private void UpdateTotalDiscount()
        {
            //O desconto total não deve pegar dentro dele o desconto dos produtos em si.
            //Somente o desconto da taxa e do plano devem ser considerados
            TotalDiscount = SystemDiscount + ExtraDiscount;
        }

        /// <summary>
        /// DBNull and empty text give 0, and any conversion failure is swallowed and also gives 0.
        /// String input is parsed with the current culture.
        /// </summary>
        private decimal ConvertToDecimalWithNull(object objValue)
        {
            if (objValue == DBNull.Value) return 0;
            if (objValue.ToString() == string.Empty) return 0;
            decimal dcmValue = 0;
            try
            {
                dcmValue = Convert.ToDecimal(objValue);
            }
            catch
            {
            }
            return dcmValue;
        }

        private void UpdateTotalValue()
        {
            // Example: BruteValue 300 with TotalDiscount 10 gives 300 × 0.9 = 270. A TotalDiscount
            // of 100 or more makes the factor non-positive, so the total becomes 0 instead of
            // negative.
            if ((1 - TotalDiscount / 100) > 0)
                TotalValue = BruteValue * (1 - TotalDiscount / 100);
            else
                TotalValue = 0;
        }

        /// <summary>
        /// Run-time defaults: today for both dates, period 1, family member 1, and accord -1, which
        /// clears the accord label.
        /// </summary>
        private void FillHyperTextBoxes()
        {
            string stDate = DateTime.Now.ToString("dd/MM/yyyy");
            htbInitialDate.Text = stDate;
            htbPayDate.Text = stDate;
            Period = 1;
            FamilyMember = 1;
            AccordId = -1;
        }

        public void AddColumn(string fieldName, string alias, string format, int width)
        {
            // With a format the column is left-aligned explicitly; without one the library's
            // shorter overload chooses the alignment.
            if (format != null)
                dlvTable.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
            else dlvTable.AddColumnField(fieldName, alias, width);
        }

        private void RefreshTable()
        {
            // Rebinds a filtered view of the table and then appends a Total line, so the list is
            // cleared first to avoid keeping an old Total line.
            dlvTable.Clear();
            DataView dv = new DataView(_dataSet.Tables[0]);
            dv.RowFilter = "removed = false";
            dlvTable.DataSource = dv;
            DataRowCollection drc = _dataSet.Tables[0].Rows;
            // The sum skips removed rows. A null or unparsable LIQUID_VALUE counts as 0.
            decimal value = drc.Cast<DataRow>().Where(row => !Convert.ToBoolean(row["REMOVED"])).Sum(row => ConvertToDecimalWithNull(row["LIQUID_VALUE"]));
            // The Total line needs four empty sub-items after "Total" so the sum lands under the
            // Valor Líquido column. It shows the unscaled sum.
            var lvi = dlvTable.Items.Add(new ListViewItem("Total"));
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add("");
            lvi.SubItems.Add(value.ToString("n"));
            // The period scales the gross value: liquid values of 180 and 120 with period 3 give
            // BruteValue 900. A period below 1 leaves the sum unscaled.
            if (_period >= 1)
            {
                value *= _period;
            }
            BruteValue = value;
        }

        private void RefreshDiscount()
        {
            var lstItems = _dataSet.Tables[0].Rows.Cast<DataRow>().ToList();
            // With no rows, SystemDiscount and the totals are left untouched.
            if (lstItems.Count == 0)
                return;
            // Removed rows are included too. RefreshTable runs on every pass, so the list is
            // rebuilt once per row and ends up matching the last state.
            foreach (DataRow row in lstItems)
            {
                var discount = _discountUtil.GetProductDiscount(Convert.ToInt64(row["PRODUCT_ID"]), this);
                row["DISCOUNT"] = discount;
                // The recomputed liquid value is rounded to four decimal places.
                row["LIQUID_VALUE"] = decimal.Round((ConvertToDecimalWithNull(row["PRODUCT_VALUE"]) * (1 - discount / 100)), 4);
                RefreshTable();
            }

            // The plan-level discount is requested after the row loop, once every row discount has
            // been written.
            SystemDiscount = _discountUtil.GetPlanDiscount(this);

            UpdateTotalDiscount();
            UpdateTotalValue();
        }

        #endregion Private Methods

        #region IDiscountAnalyzable Members

        /// <summary>
        /// Explicit implementation exposes the period to DiscountUtil without adding a second
        /// public member; the public Period property serves the same value.
        /// </summary>
        decimal IDiscountAnalyzable.Period
        {
            get { return _period; }
        }

        public List<long> Products
        {
            get
            {
                // Lists the product ids of rows not flagged as removed; duplicates stay in the
                // list if the same product appears twice.
                return _dataSet.Tables[0].Select("REMOVED = FALSE").Select(x => Convert.ToInt64(x["product_id"])).ToList();
            }
        }

        public virtual string Gender
        {
            get
            {
                // Empty when no person is known, which is always the case on the personal-trainer
                // path unless Person was set.
                if (_person != null)
                    return _person.Gender;
                return "";
            }
        }

        /// <summary>
        /// Nothing here sets this value, and unlike Parcels a change does not rerun the discount
        /// calculation.
        /// </summary>
        public int? AdvancePaymentDays
        {
            get; set;
        }

        public int? SchemeAgeDays
        {
            get
            {
                // The value comes from the displayed initial-date text, so it depends on that box
                // holding a date DataConvert can parse.
                return DataConvert.ToInt32((DateTime.Now - DataConvert.ToDateTime(htbInitialDate.Text)).TotalDays, 0);
            }
        }

        public int Parcels
        {
            get { return _parcels; }
            set
            {
                _parcels = value;
                // The number of parcels feeds DiscountUtil, so each assignment recomputes the row
                // and plan discounts.
                RefreshDiscount();
            }
        }

        public Person Person
        {
            get
            {
                return _person;
            }

            // Assigning a person refreshes nothing. To count family members automatically on the
            // trainer path, set it before LoadFields runs.
            set
            {
                _person = value;
            }
        }
        #endregion
    }
}
