/*
 * Shows personal-trainer lesson tickets in a paged list and lets staff open, close and add pupils
 * to them. The constructor builds the toolbar, columns and filter, then loads the first page; the
 * base table then calls back through the overrides here to fetch pages, page counts and single
 * rows. Selecting a row enables the close and pupil buttons only when its ticket is still open. A
 * one-second timer recomputes elapsed time and credits for open rows in place. Closing a ticket
 * computes the same figure, saves it and debits that person's credits in one transaction, then
 * prints a receipt.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;
using PersonalTrainerPlugin.Properties;
using PersonalTrainerPlugin.Sections.Dialogs;
using PersonalTrainerPlugin.Sections.Filters;
using PersonalTrainerPlugin.Sections.Inputs;
using PersonalTrainerPlugin.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;
using Form = System.Windows.Forms.Form;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Timer = System.Windows.Forms.Timer;
using ToolStripSeparator = System.Windows.Forms.ToolStripSeparator;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;

namespace PersonalTrainerPlugin.Sections
{
    [PermissionRequired(@"Personal Trainer\Gerenciador de Atendimento\Visualizar Seção")]
    public partial class PersonalManagerSectionControl : Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        public event EventHandler OnSchemeSubTableRefreshTable;
        public event EventHandler OnHistorySubTableRefreshTable;
        private readonly PupilFilterControl _filter = new PupilFilterControl();
        private readonly PersonContactSubTableControl _personContactSubTableControl = new PersonContactSubTableControl();
        private readonly ToolStripButton _btnPersonalTrainerRegister;
        private bool _wasPupilRemoved;
        /// <summary>
        /// Minutes that buy one credit, read once at construction; the live row timer uses this
        /// cached value.
        /// </summary>
        private int _timeOneCredit;
        private ToolStripButton _btnPersonalTrainerClose;
        private ToolStripButton _btnPersonLesson;
        private delegate int GetPagesCountHandler(int rowsPerPage, string strFind, DateTime? startDate = null, DateTime? endDate = null);
        public PersonalManagerSectionControl()
        {
            InitializeComponent();
            // Non-positive registry values fall back to 60 minutes, so the credit division never
            // divides by zero or by a negative.
            _timeOneCredit = SingletonPattern<AppRegistry>.Instance.TimeOnePersonaltrainerCredit;
            _timeOneCredit = _timeOneCredit > 0 ? _timeOneCredit : 60;
            AddInput("", new PersonalTrainerTicketInputControl());
            _btnPersonalTrainerRegister = new ToolStripButton(@"Registrar entrada de Personal Trainer");
            // Buttons and separators are inserted at toolbar positions 0 to 5 so they come before
            // any items already in the toolbar; the indices must stay consecutive to keep this
            // order.
            InsertToolItem(0, _btnPersonalTrainerRegister);
            _btnPersonalTrainerRegister.Click += OnBtnPersonalTrainerRegisterOnClick;
            InsertToolItem(1, new ToolStripSeparator());

            _btnPersonalTrainerClose = new ToolStripButton(@"Fechar a aula do Personal Trainer");
            InsertToolItem(2, _btnPersonalTrainerClose);
            _btnPersonalTrainerClose.Click += OnBtnPersonalTrainerCloseOnClick;
            InsertToolItem(3, new ToolStripSeparator());

            _btnPersonLesson = new ToolStripButton(@"Registrar Aluno em Aula");
            InsertToolItem(4, _btnPersonLesson);
            _btnPersonLesson.Click +=BtnPersonLessonOnClick;
            InsertToolItem(5, new ToolStripSeparator());
            DeactivateTabExControl();
            FilterControl = _filter;
            ConfigGridHeaders();
            // Passing null disables the close and pupil buttons until a row with an open ticket is
            // selected.
            UpdateButtons(null);
            RefreshTable();
        }

        private void BtnPersonLessonOnClick(object sender, EventArgs eventArgs)
        {
            // Acts only when a row is selected; the presences dialog is keyed by that row's
            // trainer id, not by the ticket id.
            var dataRow = SelectedRow();
            if (dataRow == null)
                return;
            using (var dlg = new DlgPersonalTrainerPresences())
            {
                dlg.PersonalTrainerId = DataConvert.ToInt64(dataRow["personal_trainer_id"]); ;
                dlg.ShowDialog();
            }
        }

        private void OnBtnPersonalTrainerCloseOnClick(object sender, EventArgs e)
        {
            var dataRow = SelectedRow();
            if (dataRow == null) 
                return;
            using (var dlg = new DlgLessonClose())
            {
                var ticketId = DataConvert.ToInt64(dataRow["id"]);
                var personalTrainerTicket = new PersonalTrainerTicket(ticketId);
                var person = Person.GetFromPersonalTrainerId(personalTrainerTicket.PersonalTrainerId);
                personalTrainerTicket.EndDate = DateTime.Now;
                // This single timestamp is the end time shown in the dialog, stored on the ticket
                // and written into the debit description.
                var dateNow = DateTime.Now;
                // Read fresh from the registry here rather than from _timeOneCredit, with the same
                // 60-minute fallback.
                var time = SingletonPattern<AppRegistry>.Instance.TimeOnePersonaltrainerCredit;
                time = time > 0 ? time : 60;
                // Whole elapsed blocks plus one, so any started block counts: at 60 minutes per
                // credit, 0 or 59 minutes give 1, 75 minutes give 2 and 120 minutes give 3.
                var credits = (int) ((dateNow - personalTrainerTicket.StartDate).TotalMinutes/time) + 1;
                dlg.PersonName = person.Name;
                dlg.StartDate = personalTrainerTicket.StartDate;
                dlg.EndDate = dateNow;
                dlg.Credits = credits;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Saving happens only after the user confirms; the ticket is reloaded inside
                    // the transaction so the ticket update and the credit debit commit together.
                    var intelliConnection = IntelliConnection.GetFreeConnection();
                    try
                    {
                        var transaction = intelliConnection.Connection.BeginTransaction();
                        personalTrainerTicket = new PersonalTrainerTicket(ticketId, transaction)
                        {
                            EndDate = dateNow
                        };
                        personalTrainerTicket.Credits = credits;
                        personalTrainerTicket.Update();
                        PersonCreditUtil.UseCredits(person.Id,
                                                    $@"Aulas no periodo de {personalTrainerTicket.StartDate:dd/MM/yyy HH:mm} até {dateNow:dd/MM/yyy HH:mm}",
                                                    credits, transaction);                        
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {                        
                        // On any failure the error is shown and the method returns before printing
                        // or refreshing; the connection is still freed by the finally block.
                        MessageBox.Show(this, ex.Message, @"Fechar a aula do Personal Trainer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    finally
                    {
                        intelliConnection.Free();
                    }
                    // The receipt is built from the saved ticket after commit, with its width
                    // taken from the printer's column count; the shared print manager's default
                    // font is switched to Courier New 8 bold for it.
                    var text = PersonalTrainerTicketUtil.MakeReceiptToPrint(ticketId, SingletonPattern<PrintManager>.Instance.PrinterColumns);
                    SingletonPattern<PrintManager>.Instance.DefaultFont = new Font("Courier New", 8, FontStyle.Bold);
                    SingletonPattern<PrintManager>.Instance.Print(text, "Aula de Personal Trainer", "");
                    RefreshTable();
                }
            }
        }

        private void OnBtnPersonalTrainerRegisterOnClick(object sender, EventArgs args)
        {
            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = @"Registrar inicio de aula de Personal Trainer...";
                dlg.Description = @"Os campos em negrito são de preenchimento obrigatório.";
                var personalTrainerTicketInputControl = new PersonalTrainerTicketInputControl()
                {
                    InputRole = InputControl.InputRoles.Insert
                };
                dlg.InnerControl = personalTrainerTicketInputControl;
                // With no accept button, pressing Enter does not close the dialog through a
                // default button.
                dlg.AcceptButton = null;
                dlg.ShowDialog(this);
                // The table reloads whatever the dialog result, so a cancelled dialog still
                // triggers a refresh.
                RefreshTable();
            }
        }

        private void ConfigGridHeaders()
        {
            // The timer code addresses these cells by subitem position (start 3, end 4, Tempo 5,
            // Créditos 6), so any reordering or insertion of columns here must be matched there.
            AddColumnField("CODE", @"Código", 80);
            AddColumnField("NAME", @"Nome", 200);
            AddColumnField("start_date", @"Inicio", @"{0:dd/MM/yyyy HH:mm}", 120);
            AddColumnField("end_date", @"Final", @"{0:dd/MM/yyyy HH:mm}", 120);
            AddColumnField("credits", @"Tempo", 120);
            AddColumnField("credits", @"Créditos", 80);
            SetImageIcon(imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Without a filter an empty string is passed instead of the filter text; the method
            // always returns -1.
            FillTable(PersonalTrainerTicket.SelectToGridView(offset, length, hasFilter ? _filter.FilterText : String.Empty), false);
            return -1;
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            // Only rows whose end date converts to DateTime.MinValue, which this class treats as
            // an open ticket, get live Tempo and Créditos on fill; closed rows keep their stored
            // values.
            if (DataConvert.ToDateTime(row["end_date"]) == DateTime.MinValue)
                UpdateItemTimes(item);
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Re-reads the row through PersonalTrainerTicket.SelectRow and replaces the old row in
            // the table with the result.
            var dataRow = PersonalTrainerTicket.SelectRow(oldDataRow);
            LoadLabel(dataRow);
            UpdateRow(oldDataRow, dataRow);
        }

        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            // New rows are also re-read before insertion, so the grid shows the columns the ticket
            // query returns rather than the raw new row.
            var dataRow = PersonalTrainerTicket.SelectRow(newRow);
            LoadLabel(dataRow);
            InsertRow(dataRow);
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            LoadLabel(dataRow);
            UpdateInputControls(dataRow);
            UpdateButtons(dataRow);
        }

        private void UpdateButtons(DataRow dataRow)
        {
            // Both buttons need an open ticket: no selected row, or any end date other than
            // MinValue, disables them.
            if (dataRow == null || DataConvert.ToDateTime(dataRow["end_date"]) != DateTime.MinValue)
            {
                _btnPersonLesson.Enabled = false;
                _btnPersonalTrainerClose.Enabled = false;
            }
            else
            {
                _btnPersonLesson.Enabled = true;
                _btnPersonalTrainerClose.Enabled = true;

            }
        }

        private void LoadLabel(DataRow dataRow)
        {
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Remove runs only through the permission manager's Evaluate, and the return value is
            // whatever _wasPupilRemoved holds afterwards.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => Remove(dataRow));
            return _wasPupilRemoved;
        }

        public override void SolveShortcut(object sender, KeyEventArgs e)
        {
            base.SolveShortcut(sender, e);
        }

        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Filter handling matches OnTableUpdateRequest; the count query is wrapped in a lambda
            // and run through WaitThreadEx.Func, whose result is returned unchanged.
            var f = new Func<int>(()=>PersonalTrainerTicket.GetPagesCount(rowsPerPage, hasFilter ? _filter.FilterText : ""));
            var result = WaitThreadEx.Func(f);
            return result;
        }

        private void OnPupilFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }


        public void UpdateInputControls(DataRow dataRow)
        {
        }

        public void Remove(DataRow dataRow)
        {
        }

        private void timerProcessManager_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms; rows whose end-date cell (subitem 4) is empty are treated as
            // open and refreshed.
            var list = from ListViewItem x in dlvTable.Items where x.SubItems[4].Text == String.Empty select x;
            foreach (var item in list)
            {
                UpdateItemTimes(item);
            }
        }

        private void UpdateItemTimes(ListViewItem item)
        {
            // The start time is parsed back from the displayed cell text rather than taken from
            // the DataRow.
            var dataConvert = DataConvert.ToDateTime(item.SubItems[3].Text);
            var timeSpan = DateTime.Now - dataConvert;
            // The hh format keeps only the hours component, so days are dropped after 24 hours: 25
            // h 10 min shows as 01:10.
            item.SubItems[5].Text = timeSpan.ToString(@"hh\:mm");
            // Uses the same rounding as closing: start 14:00, now 15:15 and 60 minutes per credit
            // give 75 / 60 = 1, plus one, so 2 credits and a Tempo of 01:15.
            var credits = (int)(timeSpan.TotalMinutes / _timeOneCredit) + 1;
            item.SubItems[6].Text = credits.ToString();
        }
    }
}
