using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    /// <summary>
    /// "Situação" panel of Receitas e Despesas: what was received and paid in the month, its
    /// balance and today's balance, counted from the settled movements.
    /// </summary>
    public partial class SituationUserControl : UserControl
    {
        public SituationUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The section whose movements this panel sums; it calls Update after changing them.
        /// </summary>
        public TableSectionControl SectionOwner { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !DesignMode)
            {
                Update();
            }
        }

        /// <summary>
        /// Reads the totals again.
        /// </summary>
        public new void Update()
        {
            double credits = Deal.GetAllCreditsFromMonth();
            double debits = Deal.GetAllDebitsFromMonth();

            lblCreditsValue.Text = string.Format("{0:C}", credits);
            lblDebitsValue.Text = string.Format("{0:C}", debits);
            lblMonthBalanceValue.Text = string.Format("{0:C}", credits - debits);
            lblDailyBalanceValue.Text = string.Format("{0:C}", Deal.GetDailyBalance());

            base.Update();
        }
    }
}
