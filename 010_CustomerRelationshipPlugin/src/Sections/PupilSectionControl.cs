using System;
using System.Data;
using CustomerRelationshipPlugin.Sections.SubSections;
using TalnoZa;

namespace CustomerRelationshipPlugin.Sections
{
    /// <summary>
    /// The front desk's pupil section (015) as the customer relationship module shows it: below the
    /// pupil's plans, payments and exams, the contacts with the pupil (the contact queue,
    /// DlgPersonContact) and the employees responsible for the pupil (promoters). Both panels
    /// follow the selected pupil and refresh when the section raises OnSchemeSubTableRefreshTable.
    /// </summary>
    public class PupilSectionControl : Caldazo.Academy.FinancesPlugin.Sections.PupilSectionControl
    {
        // Created before the base constructor runs, because it already selects rows.
        private readonly PersonContactSubTableControl _personContactSubTableControl = new PersonContactSubTableControl();
        private readonly PromotersSubTableControl _promotersSubTableControl = new PromotersSubTableControl();
        private readonly MotionHiddenContainer mhcPersonContact = new MotionHiddenContainer();
        private readonly MotionHiddenContainer mhcPromoters = new MotionHiddenContainer();

        public PupilSectionControl()
        {
            InitializeComponent();

            mhcPersonContact.InnerControl = _personContactSubTableControl;
            _personContactSubTableControl.SectionOwner = this;

            mhcPromoters.InnerControl = _promotersSubTableControl;
            _promotersSubTableControl.SectionOwner = this;
        }

        public PersonContactSubTableControl PersonContactSubTable
        {
            get { return _personContactSubTableControl; }
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            base.OnRowSelectionChanged(dataRow);

            _personContactSubTableControl.Row =
            _promotersSubTableControl.Row = dataRow;

            mhcPersonContact.Caption = dataRow != null ? String.Format("Contatos com o aluno {0}", dataRow["NAME"]) : "Contatos com o aluno";
            mhcPromoters.Caption = dataRow != null ? String.Format("Promotores do aluno {0}", dataRow["NAME"]) : "Promotores do aluno";
        }

        private void InitializeComponent()
        {
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // mhcPersonContact
            // 
            this.mhcPersonContact.Caption = "Contatos com o aluno";
            this.mhcPersonContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcPersonContact.Expanded = false;
            this.mhcPersonContact.Name = "mhcPersonContact";
            this.mhcPersonContact.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcPersonContact.Size = new System.Drawing.Size(868, 20);
            // 
            // mhcPromoters
            // 
            this.mhcPromoters.Caption = "Promotores do aluno";
            this.mhcPromoters.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcPromoters.Expanded = false;
            this.mhcPromoters.Name = "mhcPromoters";
            this.mhcPromoters.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcPromoters.Size = new System.Drawing.Size(868, 20);
            // 
            // pnlUserArea: the two panels dock after the section's own panels, above the filter.
            // 
            this.pnlUserArea.Controls.Add(this.mhcPromoters);
            this.pnlUserArea.Controls.Add(this.mhcPersonContact);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcPersonContact, this.pnlUserArea.Controls.GetChildIndex(this.mhcFilter) + 1);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcPromoters, this.pnlUserArea.Controls.GetChildIndex(this.mhcFilter) + 1);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
