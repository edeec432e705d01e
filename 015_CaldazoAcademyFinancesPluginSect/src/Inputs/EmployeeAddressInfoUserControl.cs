/*
 * Adds e-mail, home phone and cellphone boxes to the inherited person address control for employee
 * records. The constructor that takes an employee info control passes it to the base and
 * subscribes to its employee-selection event. ClearFields resets the inherited fields before the
 * added boxes, and the phone getters strip separators from the displayed text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Dialogs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    public partial class EmployeeAddressInfoUserControl : Caldazo.Academy.Lib.Sections.Controls.PersonAddressInfoUserControl
    {
        public EmployeeAddressInfoUserControl()
        {
            InitializeComponent();
        }

        public EmployeeAddressInfoUserControl(EmployeeInfoUserControl employeeInfoUserControl)
            : base(employeeInfoUserControl)
        {
            InitializeComponent();

            // The subscription keeps this control reachable from the employee info control for as
            // long as that control lives.
            employeeInfoUserControl.ChangeEmployeeSelected += new ChangeEmployeeSelectedDelegate(employeeInfoUserControl_ChangeEmployeeSelected);
        }

        private void employeeInfoUserControl_ChangeEmployeeSelected(Employee employee, Person person)
        {
            
        }

        public void ClearFields()
        {
            // The inherited address fields are reset first, then the three boxes added in this
            // class.
            base.ClearFields();
            htbMail.Clear();
            htbPhone.Clear();
            htbCellphone.Clear();
        }

        public string Mail
        {
            get
            {
                return this.htbMail.Text;
            }
            set
            {
                this.htbMail.Text = value;
            }
        }

        public string Phone
        {
            get
            {
                // Only hyphens and spaces are removed: "9876-5432" becomes "98765432", while other
                // characters such as parentheses remain.
                return this.htbPhone.Text.Replace("-", "").Replace(" ", "");
            }
            set
            {
                this.htbPhone.Text = value;
            }
        }

        public string CellPhone
        {
            get
            {
                return this.htbCellphone.Text.Replace("-", "").Replace(" ", "");
            }
            set
            {
                this.htbCellphone.Text = value;
            }
        }

        protected override void OnDisctricLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ShowDialog blocks until the user closes the dialog, and the using block then
            // disposes it.
            using (DlgFastInputControlContainer dialog = new DlgFastInputControlContainer())
            {
                dialog.Text = "Inserir um novo bairro...";
                dialog.Description = "Os campos em negrito são de preenchimento obrigatório.";

                DistrictInputControl input = new DistrictInputControl();

                dialog.InnerControl = input;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Affects only the e-mail box; the phone fields keep their enabled state.
        /// </summary>
        public bool ChangeMailEnabled
        {
            get
            {
                return this.htbMail.Enabled;
            }
            set
            {
                this.htbMail.Enabled = value;
            }
        }
    }
}
