/*
 * Shows one editable row per unpaid deal from a list of data rows and saves the edited payment
 * details when the user confirms. Setting RowsList builds the row controls, links each to the next
 * for Enter-key navigation and sizes the dialog. On confirm, every row is validated, then each
 * deal is updated and the active cashier's balance moves when a deal leaves the not-paid state. A
 * keyboard watcher turns Enter into field-to-field navigation, and the first paint puts the cursor
 * in the first row's value box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using KeyboardHook;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class DlgAchieveDeal : InputControl
    {
        /// <summary>
        /// The reference is readonly, so callers of ParcelsData share this one dictionary and can
        /// change its contents but not replace it.
        /// </summary>
        private readonly Dictionary<string, DealInfo> _objParcelsData = new Dictionary<string, DealInfo>();
    
        private List<DataRow>  _rowsList;
        /// <summary>
        /// Set once the first row's value box has been focused, so later paints leave focus alone.
        /// </summary>
        private bool _controlLoaded;

        private IContainer components;
        private Panel pnlContent;
        private KeyboardWatcher keyboardWatcher;

        public DlgAchieveDeal()
        {
            InitializeComponent();
        }

        public Dictionary<string, DealInfo> ParcelsData
        {
            get { return _objParcelsData; }
        }

        public List<DataRow> RowsList
        {
            get { return _rowsList; }
            set
            {
                _rowsList = value;

                // Walks backwards so that removing a paid row at i - 1 does not shift the rows
                // still to be visited. Each unpaid row is added to the panel, so panel index k
                // holds list row Count - 1 - k.
                for (int i = _rowsList.Count; i > 0; i--)
                {
                    if (Convert.ToInt32( _rowsList[i - 1]["PAID"]) == 1)
                    {
                        _rowsList.Remove(_rowsList[i -1]);
                        continue;
                    }
                    
                    var obj = new Deal(Convert.ToInt64(_rowsList[i-1]["ID"]));
                    var achieveDealUserControl = new AchieveDealUserControl
                                                     {
                                                         Deal = obj,
                                                         Description = obj.Description,
                                                         TabIndex = i
                                                     };

                    // Both the expected and the paid amount start as the deal's stored amount,
                    // formatted as currency.
                    achieveDealUserControl.HtbValue.Text = String.Format("{0:C}", obj.Amount);
                    achieveDealUserControl.HtbPaymentMethod.SelectItemByText(new PaymentMethod(Convert.ToInt64(obj.PaymentMethodId)).Name);
                    achieveDealUserControl.HtbValuePaid.Text = String.Format("{0:C}", obj.Amount);
                    achieveDealUserControl.Dock = DockStyle.Top;

                    // i == 1 is the first row of the list, which is the last control added.
                    if (i == 1)
                    {
                        achieveDealUserControl.ShowDivision = false;
                    }

                    pnlContent.Controls.Add(achieveDealUserControl);
                }

                // Because panel order is the reverse of list order, Controls[i - 1] is the next
                // row in the list; Controls[0] holds the last row and gets null, so Enter from its
                // comments goes to Confirm.
                for (int i = 0; i < _rowsList.Count; i++)
                {
                    ((AchieveDealUserControl)pnlContent.Controls[i]).NextControl = (i - 1 >= 0 ? (AchieveDealUserControl)pnlContent.Controls[i - 1] : null);
                }

                // Zero rows gives 63, one row gives 203, and two or more are capped at 340, where
                // the auto-scrolling panel takes over.
                Height = _rowsList.Count < 2 ? 63 + (140 * _rowsList.Count) : 340;
            }
        }

        /// <summary>
        /// Stops at the first bad field, shows its message and focuses that field, so only one
        /// error is reported per confirm.
        /// </summary>
        private bool ValidateFields()
        {
            foreach (AchieveDealUserControl courseUC in pnlContent.Controls)
            {
                if (courseUC.HtbValue.Text == String.Empty)
                {
                    ShowMessage(MessageTypes.Error, String.Format("Preencha o Valor de '{0}'", courseUC.Description));
                    courseUC.HtbValue.Focus();
                    return false;
                }

                if (courseUC.HtbPaymentMethod.Text == String.Empty)
                {
                    ShowMessage(MessageTypes.Error, String.Format("Preencha o Método de Pagamento de '{0}'", courseUC.Description));
                    courseUC.HtbPaymentMethod.Focus();
                    return false;
                }
 
                try
                {
                    // The currency prefix is stripped before parsing; the parse only tests the
                    // text, and its result is discarded.
                    Convert.ToDouble(courseUC.HtbValue.Text.Replace("R$ ", ""));
                }
                catch
                {
                    ShowMessage(MessageTypes.Error, String.Format("O Valor de '{0}' é inválido", courseUC.Description));
                    courseUC.HtbPaymentMethod.Clear();
                    courseUC.HtbPaymentMethod.Focus();
                    return false;
                }

                try
                {
                    Convert.ToDecimal(courseUC.HtbValuePaid.Text.Replace("R$ ", ""));
                }
                catch
                {
                    ShowMessage(MessageTypes.Error, String.Format("O Valor Pago de '{0}' é inválido", courseUC.Description));
                    courseUC.HtbValuePaid.Focus();
                    return false;
                }
            }
            return true;
        }

        private void DisposeControls()
        {
            foreach (AchieveDealUserControl courseUC in pnlContent.Controls)
            {
                courseUC.Dispose();
            }
        }

        protected override void OnConfirmClicked()
        {
            // Nothing is saved unless every row passes, so a bad row cannot leave a partial
            // update.
            if (!ValidateFields()) return;

            var assets = PaymentMethod.SelectAll().Where(item => item.PaymentType == Constants.PaymentType.MoneyAccount).ToList();
            var dirtyDeals = pnlContent.Controls.Cast<AchieveDealUserControl>().ToList().Select(item => item.Deal).ToList();

            var totalValue = dirtyDeals.Sum(item => item.Amount);
            var currentCashier = new Cashier(new ActiveCashier(Convert.ToInt64(SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId)).CashierId);
          
            // Runs from the highest panel index down, which is list order, first row first.
            for (int i = pnlContent.Controls.Count-1; i >= 0; i--)
            {
                AchieveDealUserControl dealUc = (AchieveDealUserControl)pnlContent.Controls[i];

               
                // The status before editing decides below whether the cashier balance must change.
                var statusAntigo = dealUc.Deal.Paid;

                dealUc.Deal.Paid = DataConvert.ToInt32(dealUc.KtbStatus.SelectedValue, 0);
                dealUc.Deal.Comments = dealUc.HtbComments.Text;
                dealUc.Deal.Amount = Convert.ToDecimal(dealUc.HtbValuePaid.Text.Replace("R$ ", ""));
                dealUc.Deal.PaymentMethodId = DataConvert.ToInt64(dealUc.HtbPaymentMethod.SelectedValue, 0);
                dealUc.Deal.PayDate = DateTime.Now;
                dealUc.Deal.ActiveCashierPaidId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
                dealUc.Deal.Discount =  DataConvert.ToDecimal(dealUc.HtbDiscount.Text, 0, int.MaxValue);
                // Each deal is saved before the cashier is touched, so a failure here leaves that
                // deal's cash movement unrecorded.
                dealUc.Deal.Update();

                // Only a move from not paid to another status counts; re-saving an already paid
                // deal does not change the cashier again. Example: amount 50 with OperationType 2
                // subtracts 50; OperationType 1 adds it.
                if (statusAntigo == Constants.PayStatus.NotPaid && dealUc.Deal.Paid != Constants.PayStatus.NotPaid)
                {
                    currentCashier.Amount = currentCashier.Amount + ((dealUc.Deal.OperationType == 1 ?  1 : -1) * dealUc.Deal.Amount );
                    currentCashier.Update();
                }
            }

            HideMessage();
            DisposeControls();
        }

        private void keyboardWatcher_OnKeyEvent(object sender, KeyboardWatcherArgs e)
        {
            // Only Enter key-down is handled, and Enter on the Confirm button keeps its normal
            // click.
            if (e.KeyPressed != Keys.Return || e.KeyEvent != KeyboardWatcherArgs.KeyEvents.KeyDown || btConfirm.Focused)
            {
                return;
            }

            foreach (AchieveDealUserControl item in pnlContent.Controls)
            {
                if (item.HtbPaymentMethod.Focused)
                {
                    SelectNextControl(item.HtbPaymentMethod, true, true, true, true);
                }
                else if (item.HtbValue.Focused)
                {
                    SelectNextControl(item.HtbValue, true, true, true, true);
                }
                else if (item.HtbComments.Focused)
                {
                    if (item.NextControl != null)
                    {
                        item.NextControl.Focus();
                    }
                    else
                    {
                        btConfirm.Focus();
                    }
                }

                // Set on every pass of the loop, so Enter is suppressed whenever the panel holds
                // at least one row.
                e.SupressKey = true;
            }

        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (_controlLoaded)
            {
                return;
            }

            // Picks the control at the last panel index, which is the first list row. With no rows
            // nothing matches, the flag stays false and the check repeats on each paint.
            foreach (AchieveDealUserControl item in pnlContent.Controls.Cast<AchieveDealUserControl>().Where(achieveDealUserControl => pnlContent.Controls.IndexOf(achieveDealUserControl) == pnlContent.Controls.Count - 1))
            {
                item.HtbValue.Select();
                _controlLoaded = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the keyboard watcher and so unhooks it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlContent = new Panel();
            this.keyboardWatcher = new KeyboardWatcher(this.components);
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.pnlContent);
            this.pnlUserArea.Size = new Size(633, 340);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlContent, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new Point(0, 283);
            this.pnlButtons.Size = new Size(633, 57);
            // 
            // btCancel
            // 
            this.btCancel.Location = new Point(372, 3);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new Point(266, 3);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new Point(0, 312);
            this.msgCtrl.Size = new Size(633, 28);
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(633, 283);
            this.pnlContent.TabIndex = 6;
            // 
            // keyboardWatcher
            // 
            this.keyboardWatcher.OnKeyEvent += new KeyboardWatcherHandler(this.keyboardWatcher_OnKeyEvent);
            // 
            // DlgAchieveDeal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "AchieveDealInputControl";
            this.ShowCancel = true;
            this.Size = new Size(633, 340);
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
