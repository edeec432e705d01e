using System;
using System.Data;
using System.Drawing;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Montagem do plano de um aluno: the plan builder bound to the pupil's plan
    /// (REL_PUPIL_SCHEME). An id of zero or less builds a new plan for PupilId; otherwise the
    /// saved plan is loaded and changed.
    /// </summary>
    public class DlgPupilSchemeBuilder : DlgSchemeBuilder
    {
        private long _pupilId;

        public DlgPupilSchemeBuilder(long lngRelPupilSchemeId)
            : base(lngRelPupilSchemeId)
        {
        }

        /// <summary>
        /// The pupil whose plan is built; the header and picture show that pupil.
        /// </summary>
        public long PupilId
        {
            get { return _pupilId; }
            set
            {
                _pupilId = value;
                // _person must be set before the header and the picture use it.
                _person = Person.GetFromPupilId(_pupilId);
                Text = "Montagem de Planos - " + _person.Name;
                label1.Text = "Montagem de Planos - " + _person.Name;
                // The picture is fetched through the asynchronous action manager and handed to
                // ShowPersonPicture, so setting the pupil does not wait for it.
                SingletonPattern<AsynchronousActionManager>.Instance.Add(
                    () => PersonPicture.SelectByPerson(_person.Id).Picture,
                    state => ShowPersonPicture(state as Image));
            }
        }

        protected override IRelPersonScheme GetRelPupilScheme()
        {
            return new RelPupilScheme(_lngRelPersonSchemeId);
        }

        /// <summary>
        /// Fills the dialog from the saved plan: its items, discounts, period, family members,
        /// accord, dates and notes.
        /// </summary>
        protected override void LoadFields()
        {
            var relPupilScheme = new RelPupilScheme(_lngRelPersonSchemeId);
            var scheme = new Scheme(relPupilScheme.SchemeId);

            // A saved plan opened without a pupil takes the pupil from the plan. Setting PupilId
            // also fills the header.
            if (_pupilId <= 0)
            {
                PupilId = relPupilScheme.PupilId;
            }

            // The table is cleared first, so loading again does not duplicate the items.
            _dataSet.Tables[0].Rows.Clear();
            foreach (var item in SchemeItem.GetFromScheme(scheme.Id))
            {
                var product = new Product(item.ProductId);
                var row = _dataSet.Tables[0].NewRow();
                row["SCHEME_ITEM_ID"] = item.Id;
                row["ACTIVITY_ID"] = product.ActivityId;
                row["CATEGORY_DESCRIPTION"] = new Category(product.CategoryId).Description;
                row["CATEGORY_ID"] = product.CategoryId;
                row["DESCRIPTION"] = product.Description;
                row["PRODUCT_VALUE"] = item.Cost;
                row["DISCOUNT"] = item.Discount;
                // The net value is cost less the discount percentage: cost 200 with discount 15
                // gives 200 × 0.85 = 170.
                row["LIQUID_VALUE"] = item.Cost * (1 - item.Discount / 100);
                row["PRODUCT_ID"] = item.ProductId;
                // Loaded items carry positive ids and start out not removed.
                row["REMOVED"] = false;
                // COST keeps the saved cost, while PRODUCT_VALUE is the one that may be edited.
                row["COST"] = item.Cost;
                row["LAST_PAYED_VALUE"] = item.LastPayedValue;
                _dataSet.Tables[0].Rows.Add(row);
            }

            htbPeriod.SelectItemByText(SchemeFidelity.GetDescriptionByFidelityTime(scheme.MonthPeriod));
            // A zero family member or accord means none, and the selection is left as it is.
            if (scheme.FamilyMember > 0)
            {
                htbFamilyMember.SelectItemByText(Constants.FamilyMemberConst.GetNameByValue(scheme.FamilyMember));
            }
            if (scheme.AccordId > 0)
            {
                htbAccord.SetSelectedItem(new Accord(scheme.AccordId).Name, scheme.AccordId);
            }
            htbObs.Text = scheme.Obs;

            htbInitialDate.Text = relPupilScheme.InitialDate.ToString("dd/MM/yyyy");
            htbPayDate.Text = relPupilScheme.Pay.ToString("dd/MM/yyyy");
            // The saved due date is the reference PayDateValidating compares against, and it is
            // also the starting maximum.
            _previousPayDate = relPupilScheme.Pay.Date;
            _maxPayDate = relPupilScheme.Pay.Date;
            // The monthly value is cost divided by months: 600 over 6 gives 100. A zero period
            // would divide by zero, so the whole cost is used.
            PreviousTotalMonthlyValue = scheme.MonthPeriod > 0 ? scheme.Cost / scheme.MonthPeriod : scheme.Cost;
            _dcmPreviousExtraDiscount = scheme.ExtraDiscount;

            // The table is filled and the discount fields are written before the totals are
            // recomputed from them.
            RefreshTable();
            htbSystemDiscount.Text = scheme.SystemDiscount.ToString("n3");
            htbExtraDiscount.Text = scheme.ExtraDiscount.ToString("n3");
            UpdateTotalDiscount();
            UpdateTotalValue();
        }

        protected override void InsertRelPersonScheme(long schemeId)
        {
            var relPupilScheme = new RelPupilScheme
            {
                PupilId = _pupilId,
                SchemeId = schemeId,
                InitialDate = DataConvert.ToDateTime(htbInitialDate.Text),
                Pay = DataConvert.ToDateTime(htbPayDate.Text),
                Status = Constants.RelPupilSchemeStatus.Enabled,
                LastTotalDiscount = ConvertToDecimalWithNull(htbTotalDiscount.Text.Replace("%", ""))
            };
            relPupilScheme.Insert();
            // The new id is kept, so a later save updates this record instead of inserting
            // another.
            _lngRelPersonSchemeId = relPupilScheme.Id;
        }

        protected override void UpdateRelPersonScheme(long schemeId, ref string strPreviousData, ref string strUpdatedData)
        {
            var relPupilScheme = new RelPupilScheme(_lngRelPersonSchemeId);

            // The previous text is taken before any field changes; the updated text is taken after
            // Update.
            strPreviousData += string.Format("Data inicial: {0:dd/MM/yyyy}\r\nVencimento: {1:dd/MM/yyyy}\r\n",
                relPupilScheme.InitialDate, relPupilScheme.Pay);

            relPupilScheme.InitialDate = DataConvert.ToDateTime(htbInitialDate.Text);
            relPupilScheme.Pay = DataConvert.ToDateTime(htbPayDate.Text);
            relPupilScheme.LastTotalDiscount = ConvertToDecimalWithNull(htbTotalDiscount.Text.Replace("%", ""));
            relPupilScheme.Update();

            strUpdatedData += string.Format("Data inicial: {0:dd/MM/yyyy}\r\nVencimento: {1:dd/MM/yyyy}\r\n",
                relPupilScheme.InitialDate, relPupilScheme.Pay);
        }

        /// <summary>
        /// Rows added in the dialog (negative ids) become items of the plan, rows flagged removed
        /// are deleted, and the others take the values shown.
        /// </summary>
        protected override void UpdateSchemeItem(long schemeId, ref string strPreviousData, ref string strUpdatedData, decimal lastPaidAdjust = 1M)
        {
            foreach (DataRow row in _dataSet.Tables[0].Rows)
            {
                long schemeItemId = Convert.ToInt64(row["SCHEME_ITEM_ID"]);
                bool removed = Convert.ToBoolean(row["REMOVED"]);

                // An id of zero or less marks a row added in the dialog. If it was also removed,
                // it was never stored and is skipped.
                if (schemeItemId <= 0)
                {
                    if (removed)
                    {
                        continue;
                    }

                    var schemeItem = new SchemeItem
                    {
                        SchemeId = schemeId,
                        ProductId = Convert.ToInt64(row["PRODUCT_ID"]),
                        Cost = ConvertToDecimalWithNull(row["PRODUCT_VALUE"]),
                        Discount = ConvertToDecimalWithNull(row["DISCOUNT"])
                    };
                    schemeItem.Insert();
                    // The new id is written back, so saving again updates the item instead of
                    // inserting it twice.
                    row["SCHEME_ITEM_ID"] = schemeItem.Id;
                    strUpdatedData += string.Format("Item incluído: {0}\r\n", row["DESCRIPTION"]);
                }
                else if (removed)
                {
                    new SchemeItem(schemeItemId).Delete();
                    strUpdatedData += string.Format("Item removido: {0}\r\n", row["DESCRIPTION"]);
                }
                else
                {
                    var schemeItem = new SchemeItem(schemeItemId);
                    schemeItem.Cost = ConvertToDecimalWithNull(row["PRODUCT_VALUE"]);
                    schemeItem.Discount = ConvertToDecimalWithNull(row["DISCOUNT"]);
                    schemeItem.Update();
                }
            }
        }

        /// <summary>
        /// On a saved plan, moving the due date needs the "Manipular Vencimentos" permission;
        /// without it the previous date comes back. A new plan takes the date typed.
        /// </summary>
        protected override void PayDateValidating()
        {
            // No check is needed for a new plan, when the permission is already held, or when the
            // text is not a date.
            if (_lngRelPersonSchemeId <= 0 || _changeMaturityDatePermission || !CaldazoUtils.IsDate(htbPayDate.Text))
            {
                return;
            }

            // An unchanged due date needs no permission.
            if (Convert.ToDateTime(htbPayDate.Text).Date == _previousPayDate.Date)
            {
                return;
            }

            // The permission field is read again after the evaluation. While it is still false,
            // the previous date is put back.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => GetChangeMaturityDatePermission(), TimeSpan.Zero, false, 0, true);

            if (!_changeMaturityDatePermission)
            {
                htbPayDate.Text = _previousPayDate.ToString("dd/MM/yyyy");
            }
        }
    }
}
