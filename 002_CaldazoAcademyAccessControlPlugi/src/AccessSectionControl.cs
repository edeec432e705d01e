/*
 * Shows turnstile access tickets in a paged, filtered grid, keeps today's access totals by gender
 * in the header labels, and lets the operator manually release a turnstile for a selected ticket
 * or for a visitor. Grid data comes from AccessTicket queries through the base TableSectionControl
 * overrides. Live changes arrive from the Devices manager's ticket event, which is marshalled to
 * the UI thread before rows are inserted or updated. Selecting a row picks a read-only view
 * control according to whether its person is a pupil, employee or visitor. Database work in the
 * constructor is skipped in design mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.AccessControlPlugin.Sections.Inputs;
using Caldazo.Academy.AccessControlPlugin.Sections.Filters;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.EnumsUtil;
using Bridevan.Biblioteca.DatabaseLib.Util;
using DlgSelectProvider = Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Dialogs.DlgSelectTurnstileProvider;
using System.ComponentModel;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.Patterns;

namespace Caldazo.Academy.AccessControlPlugin.Sections
{
    public partial class AccessSectionControl : Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        /// <summary>
        /// Provides the filter type and text for both the page query and the page count.
        /// </summary>
        private AccessFilterControl _filter = new AccessFilterControl();
        /// <summary>
        /// One view control per person kind; OnRowSelectionChanged swaps between them.
        /// </summary>
        private PupilAccessInputControl _viewPupilControl = new PupilAccessInputControl();
        private EmployeeAccessInputControl _viewEmployeeControl = new EmployeeAccessInputControl();
        private VisitorAccessInputControl _viewVisitorControl = new VisitorAccessInputControl();

        public AccessSectionControl()
        {
            InitializeComponent();
            // Skipped in the designer, so the table query and the totals query are not run on the
            // design surface.
            if (!IsDesignMode)
            {
                this.FilterControl = _filter;
                ConfigGridHeaders();
                // Role None and the hidden remove button make this section view-only for existing
                // tickets.
                _viewPupilControl.InputRole = Caldazo.Academy.Lib.Sections.Inputs.InputControl.InputRoles.None;
                AdjustEditBounds(_viewPupilControl);
                tlbtRemove.Visible = false;
                RefreshTable();
                RefreshTotalPupilTurnstile();
                mhcEdit.Expanded = true;

            }
        }

        protected bool IsDesignMode
        {
            // DesignMode is still false while a constructor runs, so the LicenseManager check is
            // what detects design time there.
            get { return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Ticket changes reported by the device manager drive the live inserts and updates in
            // OnTicketUpdated.
            SingletonPattern<Devices>.Instance.Manager.OnTicketUpdated += OnTicketUpdated;
        }

        private void OnTicketUpdated(long lngAccessTicketId)
        {
            // A window handle must exist before BeginInvoke can post to the control.
            if (!IsDesignMode && IsHandleCreated) // Evita o processamento em tempo de design
            {
                // The event may be raised off the UI thread, so the lookup and the grid changes
                // are posted to the UI thread.
                this.BeginInvoke(new Action(() =>
                {
                    // Matches the ticket id against the DataRow stored in each item's Tag; null
                    // means the ticket is not in the grid yet.
                    DataRow row = dlvTable.Items.Cast<ListViewItem>()
                        .Select(item => item.Tag as DataRow)
                        .FirstOrDefault(item => (long)item["id"] == lngAccessTicketId);

                    if (row == null)
                    {
                        // For an unknown ticket, fetch it and, if the database returns it, insert
                        // it as a new row and recount today's totals.
                        TableSectionArgs args = new TableSectionArgs
                        {
                            Row = Caldazo.Academy.Lib.DataObjects.AccessTicket.SelectRow(lngAccessTicketId)
                        };

                        if (args.Row != null)
                        {
                            this.BeginInvoke(
                                new EventHandler<TableSectionArgs>(this.InsertRowRequest),
                                this,
                                args);
                            // Runs right after the insert is queued, not after it completes; the
                            // totals come from the database, not from the grid.
                            RefreshTotalPupilTurnstile();
                        }
                    }
                    else
                    {
                        // For a known ticket, pairs the grid row with a freshly read one so the
                        // base can replace it in place.
                        TableSectionArgs args = new TableSectionArgs
                        {
                            NewRow = Caldazo.Academy.Lib.DataObjects.AccessTicket.SelectRow(lngAccessTicketId),
                            Row = row
                        };

                        if (args.Row != null)
                        {
                            this.BeginInvoke(
                                new EventHandler<TableSectionArgs>(this.UpdateRowRequested),
                                this,
                                args);
                        }
                    }
                }));
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {

        }


        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            // A null TICKET_SITUATION is looked up as value 4; otherwise the stored integer is
            // turned into a display name.
            item.SubItems["TICKET_SITUATION"].Text = Constants.TurnstileAccessTypeConst.GetNameByValue(Convert.ToInt32(row["TICKET_SITUATION"] == DBNull.Value ? 4 : row["TICKET_SITUATION"]));
            // A null TRANSPASSED counts as 0 before being cast to EnumTurnstileTranspassed for its
            // description text.
            item.SubItems["TRANSPASSED"].Text = ((EnumTurnstileTranspassed)Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(row["TRANSPASSED"], (Int16)0)).GetDescription();
        }

        private void RefreshTotalPupilTurnstile()

        {
            // Callable from any thread; off the UI thread it re-enters itself synchronously
            // through Invoke before touching the labels.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.RefreshTotalPupilTurnstile));
            }
            else
            {
                DataSet results 
                    = Caldazo.Academy.Lib.DataObjects.AccessTicket.GetTotalPupilsInDay(DateTime.Now);

                int mintTotal = 0;
                int mintMen = 0;
                int mintWoman = 0;

                // The total sums TOTAL_PUPIL over every row, while the men and women labels take
                // the count of the M or F row, the last one if several share a gender. For
                // example, rows M=12, F=9 and another gender=2 show 23, 12 and 9.
                for (int i = 0; i < results.Tables[0].Rows.Count; i++)
                {
                    mintTotal += Convert.ToInt32(results.Tables[0].Rows[i]["TOTAL_PUPIL"]);

                    if (Convert.ToString(results.Tables[0].Rows[i]["GENDER"]) == "M")
                    {
                        mintMen = Convert.ToInt32(results.Tables[0].Rows[i]["TOTAL_PUPIL"]);
                    }

                    if (Convert.ToString(results.Tables[0].Rows[i]["GENDER"]) == "F")
                    {
                        mintWoman = Convert.ToInt32(results.Tables[0].Rows[i]["TOTAL_PUPIL"]);
                    }
                }

                this.lblTotal.Text = "Total de acessos: " + mintTotal.ToString();
                this.lblMen.Text = "Homens: " + mintMen.ToString();
                this.lblWoman.Text = "Mulheres: " + mintWoman.ToString();
            }
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("TICKET_DATE", "Data", 150);
            AddColumnField("PERSON_CODE", "Código", 100);
            AddColumnField("PUPIL_NAME", "Aluno", 300);
            AddColumnField("TICKET_SITUATION", "Situação", 150);
            AddColumnField("TURNSTILE_PROVIDER_NAME", "Catraca", 150);
            AddColumnField("TRANSPASSED", "Passou pela catraca", 150);
            SetImageIcon(imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Passes the page window and filter type through; without a filter the text sent is
            // empty.
            FillTable(
                AccessTicket.SelectToGridView(offset, length, _filter.FilterType,
                    (hasFilter ? _filter.FilterText : String.Empty)), false);
            return -1;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Re-reads the ticket from the database and swaps it into the grid row.
            DataRow _newDataRow = AccessTicket.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, _newDataRow);
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                Int64 intPersonId = DataConvert.ToInt64(dataRow["person_id"], 0);
                // Checks pupil, then employee, then visitor; the first with a positive Id decides
                // the view. A null person_id becomes 0, and when nothing matches no view is shown.
                if (Pupil.GetByPersonId(intPersonId).Id > 0)
                {
                    EditControl = _viewPupilControl;
                }
                else if (Employee.GetByPersonId(intPersonId).Id > 0)
                {
                    EditControl = _viewEmployeeControl;
                }
                else if (Visitor.GetByPersonId(intPersonId).Id > 0)
                {
                    EditControl = _viewVisitorControl;
                }
                else
                {
                    EditControl = null;
                }

                if (EditControl != null)
                    EditControl.InputDataRow = dataRow;
            }
            else
                EditControl = null;
        }

        #region Clique do link para conceder acesso livre
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing happens without a selected row.
            DataRow drow = SelectedRow();
            if (drow != null)
            {
                AccessTicket oAccessTicket = new AccessTicket(Convert.ToInt64(drow["id"]));
                try
                {
                    // The turnstile is unlocked and the ticket marked AccessGranted only when
                    // NeedAccessRason returns true; a false result does nothing and shows no
                    // message.
                    if (PersonAccessUtil.NeedAccessRason(oAccessTicket.TurnstileId, oAccessTicket.Id))
                    {

                        // Unlocks first, then saves the granted situation and reloads the grid row
                        // from the database. An exception at any step is shown as an error, and
                        // steps after it are not run.
                        SingletonPattern<Devices>.Instance.Manager.UnlockTurnstile(oAccessTicket.TurnstileId);
                        oAccessTicket.TicketSituation = Constants.TurnstileAccess.AccessGranted;
                        oAccessTicket.Update();
                        RefreshRow(drow);
                        MessageBox.Show("Acesso liberado", "Controle de Acesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erro ao liberar o acesso: " + ex.Message, "Controle de Acesso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Filter values are read before the delegate is created, so the lambda uses these
            // snapshots instead of reading the filter control.
            Constants.FilterType udtFilterType = _filter.FilterType;
            String strFilterText = _filter.FilterText;
            return WaitThreadEx.Func<int>(() =>
                AccessTicket.GetPagesCount(
                    rowsPerPage,
                    udtFilterType,
                    (hasFilter ? strFilterText : String.Empty)));
        }

        private void linkLabelFreeAccessVisitor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With exactly one turnstile it is used directly, with several the operator picks one
            // in a dialog, and with none nothing happens. No ticket is involved: 0 is passed as
            // the ticket id and nothing is saved.
            if (SingletonPattern<Devices>.Instance.Manager.GetTurnstiles().Count() == 1)
            {
                if (PersonAccessUtil.NeedAccessRason(SingletonPattern<Devices>.Instance.Manager.GetTurnstiles().Keys.First(), 0))
                {
                    SingletonPattern<Devices>.Instance.Manager.UnlockTurnstile(SingletonPattern<Devices>.Instance.Manager.GetTurnstiles().Keys.First());
                    MessageBox.Show("Acesso liberado", "Controle de Acesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (SingletonPattern<Devices>.Instance.Manager.GetTurnstiles().Count() > 1)
            {
                using (DlgSelectProvider dlg = new DlgSelectProvider())
                {
                    // Offers the keys of GetTurnstiles as the turnstile choices.
                    dlg.ProvidersList = SingletonPattern<Devices>.Instance.Manager.GetTurnstiles().Keys.Cast<long>().ToList();

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Cancelling the dialog or a false NeedAccessRason leaves the turnstile
                        // without an unlock.
                        if (PersonAccessUtil.NeedAccessRason(dlg.SelectedProviderId, 0))
                        {
                            SingletonPattern<Devices>.Instance.Manager.UnlockTurnstile(dlg.SelectedProviderId);
                            MessageBox.Show("Acesso liberado", "Controle de Acesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            
            }
        }

        /// <summary>
        /// Designer-wired handler with no body.
        /// </summary>
        private void AccessSectionControl_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void hdHeader_Load(object sender, EventArgs e)
        {
        }

    }
}
