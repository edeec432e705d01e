/*
 * Builds a scrollable input panel with one ParcelUserControl per DealInfo in the given list, where
 * the user edits each parcel's value, date and payment method. On confirm, the edits are written
 * back into those DealInfo objects. The constructor loads the controls once. After that,
 * pnlContent.Controls holds them in reverse list order: index 0 is the last parcel and index
 * Count-1 is the first, and the other methods depend on that mapping. A valid date typed into one
 * parcel refills the dates of the parcels after it, one month apart, and any value change raises
 * OnChangeParcelsValues with the new total.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Controls;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Util;
using TalnoZa;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public partial class ProratedDealInputControl : InputControl
    {
        /// <summary>
        /// The list is kept by reference, so UpdateParcelsData writes straight into the caller's
        /// DealInfo objects. LoadParcelsToControl runs after InitializeComponent because it fills
        /// pnlContent, which the designer code creates.
        /// </summary>
        public ProratedDealInputControl(List<DealInfo> parcelsData)
        {
            _parcelsData = parcelsData;

            InitializeComponent();

            // The same flag sets the control's width here and, later, each parcel's UseObs.
            _useObs = PaymentUtil.SamePaymentMethodRequireObs();
            if (_useObs)
            {
                this.Width = 760;
            }
            else
            {
                this.Width = 480;
            }

            LoadParcelsToControl();
        }

        /// <summary>
        /// Raised with an UpdateParcelValueEventArgs although the event is typed EventHandler, so
        /// subscribers cast e to read TotalValue.
        /// </summary>
        public event EventHandler OnChangeParcelsValues;
        
        public bool ViewMode { get; set; }
        #region Event handlers
        
        public List<DealInfo> ParcelsData { get { return _parcelsData; } }

        #endregion

        private void UpdateHeight()
        {
        }

        private bool _controlLoaded;
        private List<DealInfo> _parcelsData = new List<DealInfo>();
        private decimal _amount;
        private long _paymentMethodId;
        private decimal _addition;
        private bool _useObs;

        /// <summary>
        /// Valor
        /// </summary>
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }

        }

        /// <summary>
        /// ID da Forma de Pagamento
        /// </summary>
        public long PaymentMethodId
        {
            get { return _paymentMethodId; }
            set { _paymentMethodId = value; }
        }

        public decimal Addition
        {
            get { return _addition; }
            set { _addition = value; }
        }

        /// <summary>
        /// Walks _parcelsData backwards, so the first parcel is added last. Visible numbers count
        /// down from the number of parcels with HideNumber false. With three visible parcels, the
        /// last gets 3, then 2, then 1. A hidden parcel is shown as -1 and does not use up a
        /// number.
        /// </summary>
        private void LoadParcelsToControl()
        {
            pnlContent.Controls.Clear();

            var parcelHeight = 0;
            int parcelNumber = _parcelsData
                               .Where(item => item.HideNumber == false)
                               .Count();

            for (int i = _parcelsData.Count - 1; i >= 0; i--)
            {
                var parcelUserControl = new ParcelUserControl(_parcelsData[i], parcelNumber) {TabIndex = i};
                parcelHeight = parcelUserControl.Height;
                parcelUserControl.UseObs = _useObs;
                if (_parcelsData[i].HideNumber)
                {
                    parcelUserControl.ParcelNumber = -1;
                }
                else
                {
                    parcelNumber--;
                }

                parcelUserControl.Dock = DockStyle.Top;
                if (i == 0)
                {
                    // Only the first parcel of the list draws without a division.
                    parcelUserControl.ShowDivision = false;
                }
                parcelUserControl.HtbDealDate.TextChanged += new EventHandler(HtbDealDate_TextChanged);
                parcelUserControl.OnChangeParcelValue +=
                    new EventHandler(parcelUserControl_OnChangeParcelValue);
                pnlContent.Controls.Add(parcelUserControl);
            }

            // Index i holds list item Count-1-i, so pointing index i at index i-1 links every
            // parcel to the one after it in list order. The last parcel, at index 0, gets null.
            for (var i = 0; i < ParcelsData.Count; i++)
            {
                ((ParcelUserControl)pnlContent.Controls[i]).NextControl = (i-1) >= 0 ? (ParcelUserControl)pnlContent.Controls[i - 1] : null;
            }
            
            // Under five parcels the height is 63 + Count*parcelHeight + 5; three parcels 40
            // pixels tall give 63+120+5 = 188. From five parcels on, the height stays at 310 and
            // pnlContent scrolls. parcelHeight is the height of the last control created, so an
            // empty list gives 68.
            this.Height = ParcelsData.Count < 5 ? (63 + (_parcelsData.Count*parcelHeight) + 5) : 310;
        }

        /// <summary>
        /// The refill runs only when CaldazoUtils.IsDate accepts the text, so a half-typed date
        /// leaves later parcels alone. The text box's parent is taken as the edited parcel.
        /// </summary>
        void HtbDealDate_TextChanged(object sender, EventArgs e)
        {
            var dealDateControl = sender as KurupiTextBox;
            if (dealDateControl != null)
            {
                var parcelUserControl = dealDateControl.Parent as ParcelUserControl;
                if (CaldazoUtils.IsDate(dealDateControl.Text))
                {
                    RefreshOtherControls(dealDateControl.Text, parcelUserControl);
                }
            }
        }

        void parcelUserControl_OnChangeParcelValue(object sender, EventArgs e)
        {
            // Sums CurrentValue over every parcel control, not just the one that changed, so the
            // reported total always covers the whole panel.
            var totalValue = new decimal(0);
            foreach (ParcelUserControl item in this.pnlContent.Controls)
            {
                totalValue += item.CurrentValue;
            }

            if (OnChangeParcelsValues != null)
            {
                OnChangeParcelsValues(this, new UpdateParcelValueEventArgs()
                {
                    TotalValue = totalValue
                });
            }
        }

        /// <summary>
        /// Does the same date refill as HtbDealDate_TextChanged, for a HyperTextBox sender. It
        /// never sets e.Cancel, so it never blocks focus from leaving.
        /// </summary>
        void OnParcelUserControlDealDateValidating(object sender, CancelEventArgs e)
        {
            var dealDateControl = sender as HyperTextBox;
            if (dealDateControl != null)
            {
                var parcelUserControl = dealDateControl.Parent as ParcelUserControl;
                if (CaldazoUtils.IsDate(dealDateControl.Text))
                {
                    RefreshOtherControls(dealDateControl.Text, parcelUserControl);
                }
            }
        }

        /// <summary>
        /// Walks pnlContent from index Count-1 down to 0, which is list order, and starts rewriting
        /// only after passing firstControl; firstControl keeps its own text. For a date D entered
        /// on the second of four parcels, the third gets D plus 1 month and the fourth gets D plus
        /// 2 months. If firstControl is not found, nothing changes.
        /// </summary>
        private void RefreshOtherControls(string dealDateText, Control firstControl)
        {
            var start = false;
            var parcelNumber = 0;
            for (var i = pnlContent.Controls.Count-1; i >= 0; i--)
            {
                var control = pnlContent.Controls.Cast<ParcelUserControl>().ToList()[i];
                
                if (start)
                {
                    // The input is parsed with the current culture, while the output is always
                    // written as dd/MM/yyyy.
                    var prevDate = Convert.ToDateTime(dealDateText);
                    
                    control.HtbDealDate.Text = prevDate.AddMonths(++parcelNumber).ToString("dd/MM/yyyy");

                }
                if (control == firstControl)
                {
                    start = true;
                }
            }
        }

        /// <summary>
        /// The first parcel sits at the highest index because LoadParcelsToControl adds the list
        /// backwards. This assumes ParcelsData and pnlContent hold the same count.
        /// </summary>
        private int GetFirstControlIndex()
        {
            return (ParcelsData.Count - 1);
        }

        private bool IsFirstControl(int controlOrder)
        {
            return controlOrder == GetFirstControlIndex();
        }

        private int GetControlOrder(ParcelUserControl parcelUserControl)
        {
            int controlOrder = pnlContent.Controls.IndexOf(parcelUserControl);
            return controlOrder;
        }

        #region ValidateFields

        /// <summary>
        /// Checks parcels in Controls order, from last to first, and stops at the first failure: it
        /// shows an error, focuses the field and returns false. For each parcel the checks run in
        /// this order: empty value, empty date, empty payment method (skipped in ViewMode),
        /// unparsable value, then invalid date.
        /// </summary>
        private bool ValidateFields()
        {
            foreach (ParcelUserControl parcelUserControl in pnlContent.Controls)
            {
                // Turns the control index into a 1-based position in list order. With three
                // controls, index 0 is reported as 3ª and index 2 as 1ª. Parcels with hidden
                // numbers are counted too, so this can differ from the displayed ParcelNumber.
                int parcelNumber = pnlContent.Controls.Count - pnlContent.Controls.IndexOf(parcelUserControl);
                if (parcelUserControl.HtbValue.Text == String.Empty)
                {
                    ShowMessage(MessageTypes.Error, String.Format("Preencha o Valor da {0}ª parcela", parcelNumber));
                    parcelUserControl.HtbValue.Focus();
                    
                    return false;
                }
                if (parcelUserControl.HtbDealDate.Text == String.Empty)
                {
                    ShowMessage(MessageTypes.Error, String.Format("Preencha a Data da {0}ª parcela", parcelNumber));
                    parcelUserControl.HtbDealDate.Focus();
                    
                    return false;
                }
                if (!ViewMode &&
                    parcelUserControl.HtbPaymentMethod.Text == String.Empty)
                {
                    ShowMessage(MessageTypes.Error, String.Format("Preencha o Método de Pagamento da {0}ª parcela", parcelNumber));
                    parcelUserControl.HtbPaymentMethod.Focus();
                    
                    return false;
                }
                try
                {
                    // Only the "R$ " prefix is removed before parsing with the current culture. A
                    // value that still fails is cleared, so the user types it again.
                    Convert.ToDouble(parcelUserControl.HtbValue.Text.Replace("R$ ", ""));
                }
                catch
                {
                    ShowMessage(MessageTypes.Error, String.Format("O Valor da {0}ª parcela é inválido", parcelNumber));
                    parcelUserControl.HtbValue.Text = String.Empty;
                    parcelUserControl.HtbValue.Focus();

                    return false;

                }

                if (!CaldazoUtils.IsDate(parcelUserControl.HtbDealDate.Text))
                {
                    ShowMessage(MessageTypes.Error, String.Format("A data da {0}ª parcela é inválida", parcelNumber));
                    parcelUserControl.HtbDealDate.Clear();
                    parcelUserControl.HtbDealDate.Focus();

                    return false;
                }
            }
            return true;
        }

        #endregion

        private void DisposeControls()
        {
            foreach (ParcelUserControl parcelUserControl in pnlContent.Controls)
            {
                parcelUserControl.Dispose();
            }
        }

        /// <summary>
        /// Nothing is written back unless every parcel passes. UpdateParcelsData must run before
        /// DisposeControls, because it reads the parcel controls.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (!ValidateFields()) return;
            
            UpdateParcelsData();
            HideMessage();
            DisposeControls();
        }

        private void UpdateParcelsData()
        {
            foreach (ParcelUserControl parcelUserControl in pnlContent.Controls)
            {
                parcelUserControl.UpdateParcelData();
            }
        }

        /// <summary>
        /// Teclas de atalho neste inputcontrol
        /// </summary>
        private void OnKeyEvent(object sender, KeyboardHook.KeyboardWatcherArgs e)
        {
        }

        /// <summary>
        /// Runs on every paint but acts once. It selects the value box of the control at the
        /// highest index, which is the first parcel, and sets _controlLoaded so later repaints
        /// don't move focus back. With no parcels, the flag stays false and the loop does nothing.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (!_controlLoaded)
            {
                foreach (ParcelUserControl control in pnlContent.Controls)
                {
                    if (pnlContent.Controls.IndexOf(control) == pnlContent.Controls.Count - 1)
                    {
                        control.HtbValue.Select();
                        _controlLoaded = true;

                    }
                }
            }
        }

        public decimal FirstParcel { get; set; }

        private void ProratedDealInputControl_Load(object sender, EventArgs e)
        {
            
        }


    }

    /// <summary>
    /// Carries the sum of every parcel's CurrentValue, computed in
    /// parcelUserControl_OnChangeParcelValue.
    /// </summary>
    public class UpdateParcelValueEventArgs : EventArgs
    {
        public decimal TotalValue;
    }
}
