/*
 * A panel of payment fields for settling a deal: a read-only total, payment method, status, paid
 * amount, discount and comments. The total set into htbValue is cached on each text change. When
 * either the paid amount or the discount is validated, the other is recomputed as the total minus
 * the entered one, and both boxes are rewritten formatted. Construction fills the status list and
 * picks a default status, and each new payment-method selection picks it again.
 */
namespace Caldazo.Academy.Lib.Sections.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using Caldazo.Academy.Lib.Util;
    using TalnoZa.KurupiText;
    using Caldazo.Academy.Lib.DataObjects;

    public partial class AchieveDealUserControl : UserControl
    {
        /// <summary>
        /// Only stored and returned by NextControl here.
        /// </summary>
        private AchieveDealUserControl _nextUserControl;
        private Deal _objDeal;
        private decimal _discount;
        private decimal _valuePaid;
        /// <summary>
        /// Cached total parsed from htbValue; both validating handlers subtract from it, so it must
        /// be current before either runs.
        /// </summary>
        private decimal _value;

        public Deal Deal
        {
            get { return _objDeal; }
            set { _objDeal = value; }
        }

        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        public AchieveDealUserControl NextControl
        {
            get { return _nextUserControl; }
            set { _nextUserControl = value; }
        }

        public KurupiTextBox HtbComments
        {
            get { return htbComments; }
        }

        public KurupiTextBox HtbValue
        {
            get { return htbValue; }
        }

        public KurupiTextBox KtbStatus
        {
            get { return ktbStatus; }
        }

        public KurupiTextBox HtbValuePaid
        {
            get { return htbValuePaid; }
        }

        public KurupiTextBox HtbDiscount
        {
            get { return htbDiscount; }
        }

        public KurupiTextBox HtbPaymentMethod
        {
            get { return htbPaymentMethod; }
        }

        /// <summary>
        /// Write-only switch, true by default, read at paint time to decide whether the header also
        /// draws its top divider.
        /// </summary>
        private bool _showDivision = true;
        public bool ShowDivision
        {
            set { _showDivision = value; }
        }

        public AchieveDealUserControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it fills and selects items in ktbStatus.
            LoadStatus();
        }

        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            // Etched line along the header's bottom edge, separating the title from the fields.
            ControlPaint.DrawBorder3D(e.Graphics,
                new Rectangle(0, 0, pnlHeader.Width, pnlHeader.Height),
                Border3DStyle.Etched,
                Border3DSide.Bottom);

            if (_showDivision)
            {
                // Drawn on the header's graphics, so only the part of this top edge inside the
                // header shows.
                ControlPaint.DrawBorder3D(e.Graphics,
                    new Rectangle(0, 0, pnlContent.Width, pnlContent.Height),
                    Border3DStyle.Etched,
                    Border3DSide.Top);
            }
        }

        private void HtbValuePaidTextChanged(object sender, EventArgs e)
        {
            if(htbValuePaid.Text!= "")
                htbDiscount.Text = DataConvert.ToString(DataConvert.ToDecimal(drawCharacter(htbValue.Text)) - DataConvert.ToDecimal(drawCharacter(htbValuePaid.Text)));
        }

        private void HtbDiscountTextChanged(object sender, EventArgs e)
        {
            if(htbDiscount.Text!= "")
                htbValuePaid.Text = DataConvert.ToString(DataConvert.ToDecimal(drawCharacter(htbValue.Text)) - DataConvert.ToDecimal(drawCharacter(htbDiscount.Text)));
        }

        private string drawCharacter(string value)
        {
            // Strips every 'R' and '$' so a currency prefix does not reach the decimal conversion,
            // e.g. "R$ 10,00" becomes " 10,00".
            string cleaned = value.Replace("R", "").Replace("$", "");
            return cleaned;
        }

        private void OnValuePaidValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // If conversion throws, the field is refocused and neither box is rewritten; the
                // validation is not cancelled.
                _valuePaid =  DataConvert.ToDecimal(htbValuePaid.Text);
                // Example: total 100 and paid 85 give a discount of 15.
                _discount = _value - _valuePaid;
            }
            catch (Exception)
            {
                htbValuePaid.Focus();
                return;
            }

            UpdateDiscountField();
        }

        private void OnDiscountValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                _discount = DataConvert.ToDecimal(htbDiscount.Text);
                // Example: total 100 and discount 15.5 give a paid amount of 84.5.
                _valuePaid = _value - _discount;
            }
            catch (Exception)
            {
                htbDiscount.Focus();
                return;
            }

            UpdateDiscountField();
        }

        private void UpdateDiscountField()
        {
            // The discount is rounded to two places before "n" formatting applies the current
            // culture's separators; rewriting it also refreshes the paid box.
            htbDiscount.Text = string.Format("{0:n}", Decimal.Round(_discount, 2));
            UpdateValuePaidField();
        }

        private void UpdateValuePaidField()
        {
            // The paid amount is not rounded first; "n" formatting uses the culture's default
            // number of decimals.
            htbValuePaid.Text = string.Format("{0:n}", _valuePaid);
        }

        private void OnValueTextChanged(object sender, EventArgs e)
        {
            _value = DataConvert.ToDecimal(htbValue.Text);
        }

        private void LoadStatus()
        {
            // Every pay status except NotPaid becomes a selectable item carrying its integer
            // value.
            foreach (int value in Constants.PayStatusConst2.Values)
            {
                if (value != Constants.PayStatus.NotPaid)
                {
                    ktbStatus.Items.Add(new KurupiTextItem(Constants.PayStatusConst2.GetNameByValue(value), value));
                }
            }

            UpdateStatus();
        }

        private void htbPaymentMethod_SelectionChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            // Methods that PaymentUtil reports as documented default to PaidSchedule; any other
            // selection, including none, defaults to Paid.
            if (PaymentUtil.IsPaymentMethodDocumented(DataConvert.ToInt32(htbPaymentMethod.SelectedValue)))
            {
                ktbStatus.SelectItemByText(Constants.PayStatusConst2.GetNameByValue(Constants.PayStatus.PaidSchedule));
            }
            else
            {
                ktbStatus.SelectItemByText(Constants.PayStatusConst2.GetNameByValue(Constants.PayStatus.Paid));
            }
        }
    }
}
