/*
 * Extends the payment sub-table so that setting its owner section also subscribes it to that
 * owner's history-refresh event, reloading the table whenever a pupil or visitor owner raises it.
 */
using System;

using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    public class FinancesPaymentSubTableControl : PaymentSubTableControl
    {
        public override TableSectionControl SectionOwner
        {
            get
            {
                return base.SectionOwner;
            }
            set
            {
                base.SectionOwner = value;

				// Only pupil and visitor owners are wired up; any other owner type, or null,
				// matches neither check and gets no subscription.
				if (SectionOwner is PupilSectionControl)
				{
					PupilSectionControl PupilSectionOwner = (SectionOwner as PupilSectionControl);
					//refresh if update pupil
					PupilSectionOwner.OnHistorySubTableRefreshTable += delegate(object sender, EventArgs args)
					{
						// Ignores sender and arguments and reloads the whole table.
						RefreshTable();
					};
				}
				else if (SectionOwner is VisitorSectionControl)
				{
					VisitorSectionControl VisitorSectionOwner = (SectionOwner as VisitorSectionControl);
					//refresh if update visitor
					VisitorSectionOwner.OnHistorySubTableRefreshTable += delegate(object sender, EventArgs args)
					{
						RefreshTable();
					};
				}

            }
        }
    }
}
