/*
 * Collects filter choices for the cash-register closing report and packs them into a GenericFilter
 * that the base class pairs with the CashierReport template. The constructor fills the order and
 * preference lists and restores their saved values from the AppRegistry singleton. OnLoad then
 * runs LoadFilters, which reads ActiveCashierId, EmployeeId and the date range, so callers must
 * set these before the form loads. Changing the employee or the dates rebuilds the cashier query
 * and clears its text. ActiveCashierId is shared state: callers set it, cashier selection
 * overwrites it, and GetFilter resets it to 0 when the cashier box is empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Windows.Forms;
using WebChartsLib.Html;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Sections.Reports;
using TalnoZa;
using TalnoZa.ComboBox;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace ElleFen.Finances
{
    public partial class CashierReportDlg : DlgReportRazorBase
    {
        public CashierReportDlg()
        {
            InitializeComponent();

            kurupiActiveCashier.Items.Add(new KurupiTextItem("Todos", -1));
            
            //Ordenação das caixas
            cmbOrderBy.Items.Add(new ComboBoxItem("Data", "D.DEAL_DATE"));
            cmbOrderBy.Items.Add(new ComboBoxItem("Nome", "p.name"));
            cmbOrderBy.Items.Add(new ComboBoxItem("Forma de pagamento", "D.payment_method_id"));
            cmbOrderBy.Items.Add(new ComboBoxItem("Número do recibo", "i.receipt_id"));
            // The saved value must be read before SelectedIndex is set, because setting the index
            // fires cmbOrderBy_SelectedIndexChanged, which writes "D.DEAL_DATE" back to the
            // registry.
            string savedOrderBy = SingletonPattern<AppRegistry>.Instance.ChashierReportOrderBy;
            // Index 0 is the fallback; the loop below moves the selection only when a saved Id
            // string matches an item.
            cmbOrderBy.SelectedIndex = 0;

            int index = 0;
            foreach(ComboBoxItem item in cmbOrderBy.Items)
            {
                if (savedOrderBy == item.Id.ToString())
                {
                    cmbOrderBy.SelectedIndex = index;
                }
                index++;
           }

            ktbPreference.Items.Add(new KurupiTextItem("Normal", 0));
            ktbPreference.Items.Add(new KurupiTextItem("Resumido", 1));

            // Any stored value other than 0 selects "Resumido".
            if (SingletonPattern<AppRegistry>.Instance.ChashierReportPreferences == 0)
            {
                ktbPreference.SelectItemByText("Normal");
            }else
            {
                ktbPreference.SelectItemByText("Resumido");
            }
        }

        private void LoadFilters()
        {
            // 1000 and 1001 are not pay statuses themselves; GetStatus expands them into status
            // sets.
            ktbPayStatus.Items.Add(new KurupiTextItem("Pagos e Pré-datados", 1000));
            ktbPayStatus.Items.Add(new KurupiTextItem("Pendentes", Constants.PayStatus.NotPaid));
            ktbPayStatus.Items.Add(new KurupiTextItem("Cancelados", Constants.PayStatus.Canceled));
            ktbPayStatus.Items.Add(new KurupiTextItem("Todos", 1001));

            ktbPayStatus.SelectItemByText("Pagos e Pré-datados");

            kurupiEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            kurupiEmployee.SelectItemByText("Todos");
            // Adds every employee that has a cashier and preselects the one who owns the preset
            // active cashier.
            foreach (DataObjectRow row in Employee.SelectAllWithCashier())
            {
                kurupiEmployee.Items.Add(new KurupiTextItem(row["name"].ToString(), row["id"]));
                //Selecionar o funcionário do caixa ativo
                if (Convert.ToInt64(row["id"]) == new ActiveCashier(ActiveCashierId).EmployeeId)
                {
                    kurupiEmployee.SelectItemByText(row["name"].ToString());
                }
            }

            //Atualizar as caixas que o usuário teve
            long employeeId = 0;

            // The employee whose cashiers are listed comes from the preset active cashier if there
            // is one, otherwise from the EmployeeId property.
            if(ActiveCashierId > 0)
            {
                ActiveCashier ac = new ActiveCashier(ActiveCashierId);
                employeeId = ac.EmployeeId;
            }else
            {
                employeeId = EmployeeId;
            }

            Person p = Person.GetFromEmployeeId(employeeId);

            // Selecting by the person's name overrides the selection made in the loop above.
            kurupiEmployee.SelectItemByText(p.Name);

            // The placeholders are positional: employee id, start date, end date, in the order
            // added below.
            kurupiActiveCashier.QuerySQL = "SELECT VW.* FROM VW_EMPLOYEE_CASHIER VW WHERE VW.EMPLOYEE_ID=? and initial_date>=? and initial_date <= ?";
            kurupiActiveCashier.QueryParams.Add(employeeId);
            kurupiActiveCashier.QueryParams.Add(dateRangeSelector.StartDate);
            kurupiActiveCashier.QueryParams.Add(dateRangeSelector.EndDate);

            if (ActiveCashierId > 0)
            {
                DataSet ds = ActiveCashier.GetFromVwActiveCashier(ActiveCashierId);

                // Shows DESCRIPTION from the first row of the view result as text, with
                // ActiveCashierId as its value.
                kurupiActiveCashier.SetSelectedItem(Convert.ToString(ds.Tables[0].Rows[0]["DESCRIPTION"]), ActiveCashierId);
            }
            else
            {
                kurupiActiveCashier.SelectItemByText("Todos");
            }
        }

        public long ActiveCashierId { get; set; }

        public long EmployeeId { get; set; }

        protected override object GetFilter()
        {
            // With an empty cashier box the id becomes 0, so the ActiveCashier and Cashier below
            // are built from id 0 and CashierName ends up empty unless the cashier id is positive.
            if (kurupiActiveCashier.Text == "")
            {
                ActiveCashierId = 0;
            }

            ActiveCashier ac = new ActiveCashier(ActiveCashierId);
            Cashier c = new Cashier(ac.CashierId);

            // FinalValue is the opening amount plus the cashier's deal balance, e.g. 100 opening
            // plus a balance of 250 gives 350.
            return new GenericFilter
                       {
                           Values =
                               new Hashtable
                                   {
                                       { "ActiveCashierId", ActiveCashierId },
                                       { "EmployeeName",  kurupiEmployee.Text},
                                       { "EmployeeId", DataConvert.ToInt64(kurupiEmployee.SelectedValue, 0)},
                                       { "CashierName", c.Id >0 ? c.Description: ""},
                                       { "CashierInitial", ac.InitialDate },
                                       { "CashierFinal", ac.FinalDate },
                                       { "InitialValue", ac.InitialAmount },
                                       { "FinalValue", Convert.ToDouble(ac.InitialAmount) + Deal.TotalBalanceByActiveCashier(ac.Id)},
                                       { "StartDate", dateRangeSelector.StartDate},
                                       { "EndDate", dateRangeSelector.EndDate},
                                       { "Status", GetStatus()},
                                       { "Preferences", DataConvert.ToInt32(ktbPreference.SelectedValue, 0) },
                                   }
                       };
        }

        /// <summary>
        /// Maps the status choice to a list of codes. 1000 gives Paid and PaidSchedule, 1001 gives
        /// all four statuses, and any other value is passed through alone. No selection yields { 0
        /// } through the default.
        /// </summary>
        private int[] GetStatus()
        {
            if (DataConvert.ToInt32(ktbPayStatus.SelectedValue, 0) == 1000)
            {
                return new int[] { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };
            }

            if (DataConvert.ToInt32(ktbPayStatus.SelectedValue, 0) == 1001)
            {
                return new int[] { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule, Constants.PayStatus.NotPaid, Constants.PayStatus.Canceled };
            }

            return new int[] { DataConvert.ToInt32(ktbPayStatus.SelectedValue, 0) };
        }

        protected override void OnBeforeGenerateReport()
        {
            new BarChart();
        }

        protected override string GetTemplate()
        {
            return ReportsContainer.CashierReport;
        }

        private void KurupiEmployeeSelectionChanged(object sender, EventArgs e)
        {
            UpdateActiveCashier();
        }

        /// <summary>
        /// The query is rebuilt only when the selected employee maps to a person with Id above 0.
        /// Otherwise the previous query and parameters stay in place, but the text is still
        /// cleared.
        /// </summary>
        private void UpdateActiveCashier()
        {
            if (kurupiEmployee.Items.Count > 0 && kurupiEmployee.SelectedItem != null)
            {
                if (Person.GetFromEmployeeId(Convert.ToInt64(kurupiEmployee.SelectedItem.Tag)).Id > 0)
                {
                    //Atualizar as caixas que o usuário teve
                    kurupiActiveCashier.QuerySQL = "SELECT VW.ID, VW.DESCRIPTION FROM VW_EMPLOYEE_CASHIER VW INNER JOIN ACTIVE_CASHIER AC ON (AC.ID = VW.ID) WHERE VW.EMPLOYEE_ID=? AND AC.INITIAL_DATE >= ? AND AC.INITIAL_DATE <= ?";

                    // Parameters are positional and accumulate on the control, so they are cleared
                    // before the three new values are added.
                    kurupiActiveCashier.QueryParams.Clear();
                    kurupiActiveCashier.QueryParams.Add(Convert.ToInt64(kurupiEmployee.SelectedItem.Tag));
                    kurupiActiveCashier.QueryParams.Add(dateRangeSelector.StartDate);
                    kurupiActiveCashier.QueryParams.Add(dateRangeSelector.EndDate);
                }
            }

            // Clearing the text makes GetFilter reset ActiveCashierId to 0 unless the user picks a
            // cashier again.
            kurupiActiveCashier.Text = "";
        }

        #region Events
        private void OnLoad(object sender, EventArgs e)
        {
            LoadFilters();

            // A form opened for a specific cashier shows its report at once, without waiting for
            // the user.
            if (ActiveCashierId > 0)
            {
                GenerateReport();
            }
        }

        private void KurupiActiveCashierSelectionChanged(object sender, EventArgs e)
        {
            if (kurupiActiveCashier.SelectedValue != null)
            {
                ActiveCashier ac = new ActiveCashier(Convert.ToInt64(kurupiActiveCashier.SelectedValue));
                // The chosen cashier becomes the id that GetFilter uses to look up cashier
                // details.
                ActiveCashierId = Convert.ToInt64(kurupiActiveCashier.SelectedValue);
            }
        }
        #endregion

        private void cmbOrderBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the column expression as a string, which the constructor matches against item
            // Ids on the next open.
            SingletonPattern<AppRegistry>.Instance.ChashierReportOrderBy = ((ComboBoxItem)cmbOrderBy.SelectedItem).Id.ToString();
        }

        /// <summary>
        /// Write-only; it must be set before Load, because LoadFilters reads the selector's dates
        /// for the cashier query.
        /// </summary>
        public DateTime EndDate
        {
            set
            {
                dateRangeSelector.EndDate = value;
            }
        }

        public DateTime StartDate
        {
            set
            {
                dateRangeSelector.StartDate = value;
            }
        }

        /// <summary>
        /// Lets callers lock the employee choice, for example when the form is opened for one
        /// employee.
        /// </summary>
        public bool EmployeeReadOnly
        {
            get
            {
                return kurupiEmployee.ReadOnly;
            }
            set
            {
                kurupiEmployee.ReadOnly = value;
            }
        }

        private void dateRangeSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateActiveCashier();
        }

        private void ktbPreference_SelectionChanged(object sender, EventArgs e)
        {
            // Persists 0 for "Normal" or 1 for "Resumido", read back in the constructor.
            SingletonPattern<AppRegistry>.Instance.ChashierReportPreferences = DataConvert.ToInt16(ktbPreference.SelectedValue, 0);
        }
    }
}
