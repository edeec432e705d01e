/*
 * Edits one installment of a deal as a single row holding value, due date, payment method, status
 * and notes. The constructor loads them from a DealInfo, and UpdateParcelData writes them back.
 * Changes to the due date, payment method or status all go through FixFields, which proposes a
 * status from the date and from whether the method is documented. Leaving the value box reformats
 * the amount and raises OnChangeParcelValue so a container can react. A parcel number of zero or
 * less shows "CC." and locks the date, payment method and status.
 */
#pragma warning disable

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public partial class ParcelUserControl : UserControl
    {
        private bool _showDivision = true;
        private DealInfo parcelData;
        private bool _firtParcelAlwaysPaid;

        public ParcelUserControl(DealInfo parcelData,int parcelNumber)
        {
            // Must run first, since every control used below is created here and the designer
            // wires the TextChanged and SelectionChanged handlers.
            InitializeComponent();

            this.ParcelNumber = parcelNumber;
            _firtParcelAlwaysPaid = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.FirtParcelAlwaysPaid;

            this.parcelData = parcelData;

            // Status items are loaded before any field is set. Assigning the date text below can
            // already reach FixFields through TextChanged, and the PayParcelStatus setter selects
            // by name, which needs the items to be present.
            LoadStatus();


            htbDealDate.Parent = this;
            htbPaymentMethod.Parent = this;
            htbValue.Parent = this;
            htbStatus.Parent = this;
            ktbObs.Parent = this;

            // Fills the boxes in the same formats the handlers parse back. For example, 2.5
            // becomes "2.50" with "n", with separators that depend on the current culture.
            htbDealDate.Text = parcelData.DealDate.ToString("dd/MM/yyyy");
            htbValue.Text = parcelData.Value.ToString("n");
            // A method id of 0 or less leaves the payment method unselected, so UpdateParcelData
            // keeps the existing id.
            if (parcelData.PaymentMethodId > 0)
                htbPaymentMethod.SelectItemByText(new PaymentMethod(parcelData.PaymentMethodId).Name);
            
            PayParcelStatus = parcelData.PayParcelStatus;
            ktbObs.Text = parcelData.Obs;

            this.parcelsDataList = this.parcelsDataList;

            _firtParcelAlwaysPaid = false;
            parcelData.Edited = true;
        }

        private void LoadStatus()
        {
            foreach (object status in Constants.PayStatusConst2.Values)
                this.htbStatus.Items.Add(new KurupiTextItem(Constants.PayStatusConst2.GetNameByValue(status), status));
        }

        public event EventHandler OnChangeParcelValue;

        public ParcelUserControl NextControl { get; set; }

        /// <summary>
        /// Throws if the text is not a number. OnValueValidating normally leaves it as an
        /// "n"-formatted number.
        /// </summary>
        public decimal CurrentValue => Convert.ToDecimal(htbValue.Text);

        public List<DealInfo> parcelsDataList { get; set; }

        /// <summary>
        /// Defaults to true. OnPaint reads it to decide whether to draw the top separator line.
        /// </summary>
        public bool ShowDivision { set => _showDivision = value; }
        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (_showDivision)
                ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.Width, this.Height),
                Border3DStyle.Etched, Border3DSide.Top);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Adds the due date shown at load time as an item of the date box.
            this.htbDealDate.Items.Add(new KurupiTextItem(htbDealDate.Text));
        }


        int _parcelNumber;
        public int ParcelNumber
        {
            get
            {
                return _parcelNumber;
            }
            set
            {
                this._parcelNumber = value;

                // For example, 3 shows "3ª" and makes the date and payment method editable. This
                // branch does not re-enable the status box that the other branch disables.
                if (_parcelNumber > 0)
                {
                    this.lblParcelNumber.Text = string.Format("{0}ª", _parcelNumber);
                    htbDealDate.ReadOnly = false;
                    htbPaymentMethod.ReadOnly = false;
                }
                else
                {
                    this.lblParcelNumber.Text = "CC.";
                    htbDealDate.ReadOnly = true;
                    htbPaymentMethod.ReadOnly = true;
                    this.htbStatus.Enabled = false;
                }
            }
        }

        public KurupiTextBox HtbValue
        {
            get { return this.htbValue; }
        }

        public KurupiTextBox HtbPaymentMethod
        {
            get { return this.htbPaymentMethod; }
        }

        public KurupiTextBox HtbDealDate
        {
            get { return this.htbDealDate; }
        }

        public KurupiTextBox HtbStatus
        {
            get { return this.htbStatus; }
        }

        public KurupiTextBox KtbObs
        {
            get { return this.ktbObs; }
        }

        #region Controles cujos dados não são do alua
        [Browsable(false)]
        public int PayParcelStatus
        {
            // An empty status selection reads as Paid rather than throwing. The value comes from
            // the selected item's Tag, which LoadStatus filled with a status constant.
            get
            {
                if (this.htbStatus.SelectedItem == null)
                    return Constants.PayStatus.Paid;

                return Convert.ToInt32(this.htbStatus.SelectedItem.Tag);
            }
            set
            {
                // Selects by the constant's display name. A value with no matching item leaves the
                // selection as the text box handles it.
                this.htbStatus.SelectItemByText(Constants.PayStatusConst2.GetNameByValue(value));
            }
        }
        #endregion

        private void OnValueValidating(object sender, CancelEventArgs e)
        {
            #region Validação de valor
            try
            {
                // Strips a "R$" prefix, parses the rest as a double and rewrites it with the "n"
                // format. For example, "R$1500" becomes "1,500.00" under an en-US culture.
                this.htbValue.Text = String.Format("{0:n}", Convert.ToDouble(this.htbValue.Text.Replace("R$", "")));
            }
            catch (FormatException)
            {
                // Text that cannot be parsed is replaced by zero in the same format instead of
                // blocking focus, so CurrentValue and UpdateParcelData can convert it.
                this.htbValue.Text = String.Format("{0:n}", 0d);
            }
            #endregion

            // The event is raised with null event args after every validation, even when the value
            // did not change.
            if (OnChangeParcelValue != null)
                OnChangeParcelValue(this, null);
        }

        private void OnDealDateTextChanged(object sender, EventArgs e)
        {
            #region Validação de data

            // Partly typed dates in the 00/00/0000 mask are ignored until they form a full date,
            // so FixFields only parses complete dates.
            if (!TalnoZa.CaldazoUtils.IsDate(htbDealDate.Text))
                return;
            #endregion

            FixFields(sender);
        }
        
        internal void UpdateParcelData()
        {
            #region Atualiza o status e dados da parcela na tabela de parcelas.
            // Parses the text boxes back into the DealInfo, in the formats the constructor and the
            // validating handlers produce.
            this.parcelData.DealDate = Convert.ToDateTime(htbDealDate.Text);
            this.parcelData.Value = Convert.ToDecimal(htbValue.Text);
            if (htbPaymentMethod.SelectedItem != null)
                this.parcelData.PaymentMethodId = Convert.ToInt64(htbPaymentMethod.SelectedItem.Tag);
            this.parcelData.PayParcelStatus = Convert.ToInt32(this.htbStatus.SelectedItem.Tag);
            this.parcelData.Obs = this.ktbObs.Text;
            #endregion Atualiza o status e dados da parcela na tabela de parcelas.
        }

        public bool UseObs
        {
            set => this.ktbObs.Visible = value;
        }

        private void htbPaymentMethod_SelectionChanged(object sender, EventArgs e)
        {
            FixFields(sender);
        }

        /// <summary>
        /// Proposes a status from the due date and the payment method. The handlers are detached
        /// while it sets the fields, so its own selections do not re-enter it. They are reattached
        /// when it returns or throws.
        /// </summary>
        private void FixFields(object sender)
        {
            // Passing true detaches the date, payment method and status handlers. The finally
            // block passes false to reattach them after this method's own SelectItemByText calls.
            this.EnableEvents(true);
            try
            {

            // A missing or non-numeric selection becomes 0, which skips the method-based
            // suggestions and goes straight to the date rule below.
            long paymentMethodId = DataConvert.ToInt64(htbPaymentMethod.SelectedValue, 0);

            if (paymentMethodId > 0)
            {
                #region se a primeira parcela é sempre paga
                if (this._firtParcelAlwaysPaid && this._parcelNumber == 1 && !parcelData.Edited)
                {
                    htbStatus.SelectItemByText(Constants.PayStatusConst2.GetNameByValue(Constants.PayStatus.Paid));
                }
                #endregion
                else if (!PaymentUtil.IsPaymentMethodDocumented(paymentMethodId))
                {
                    #region não documentada, sugere situação paga
                    // Undocumented methods cannot stay in PaidSchedule, so that status is turned
                    // into Paid. Any other status is left alone.
                    if (DataConvert.ToInt32(htbStatus.SelectedValue, 0) == Constants.PayStatus.PaidSchedule)//se tá vazio em programada, sugere em paga.
                        htbStatus.SelectItemByText(Constants.PayStatusConst2.GetNameByValue(Constants.PayStatus.Paid));
                    #endregion
                }
                else if (DataConvert.ToInt32(htbStatus.SelectedValue, 0) == Constants.PayStatus.Paid && sender != htbStatus) //programada
                {
                    htbStatus.SelectItemByText(Constants.PayStatusConst2.GetNameByValue(Constants.PayStatus.PaidSchedule));
                }
            }

            // NotPaid is never overridden. Otherwise a due date up to today gives Paid, and a
            // future date gives PaidSchedule for a documented method or Paid for any other. For
            // example, a due date of tomorrow with a documented method gives PaidSchedule. This
            // step is skipped when the status box raised the change, so a manual status choice is
            // kept.
            if (DataConvert.ToInt32(htbStatus.SelectedValue, 0) != Constants.PayStatus.NotPaid && sender != htbStatus)//pode ser paga ou paga programada
                PayParcelStatus = (Convert.ToDateTime(htbDealDate.Text) <= DateTime.Today ? Constants.PayStatus.Paid : PaymentUtil.IsPaymentMethodDocumented(Convert.ToInt64(htbPaymentMethod.SelectedValue)) ? Constants.PayStatus.PaidSchedule : Constants.PayStatus.Paid);

            }
            finally
            {
                this.EnableEvents(false);
            }
        }

        private void EnableEvents(bool b)
        {
            if (b)
            {
                this.htbDealDate.TextChanged -= OnDealDateTextChanged;
                this.htbPaymentMethod.SelectionChanged -= new EventHandler(this.htbPaymentMethod_SelectionChanged);
                this.htbStatus.SelectionChanged -= new EventHandler(this.htbStatus_SelectionChanged);
            }
            else
            {
                this.htbDealDate.TextChanged += OnDealDateTextChanged;
                this.htbPaymentMethod.SelectionChanged += new EventHandler(this.htbPaymentMethod_SelectionChanged);
                this.htbStatus.SelectionChanged += new EventHandler(this.htbStatus_SelectionChanged);
            }
        }

        private void htbStatus_SelectionChanged(object sender, EventArgs e)
        {
            FixFields(sender);
        }

    }
}
