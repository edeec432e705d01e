/*
 * Shows access tickets in a paged grid, the day's access counts by gender, and a detail panel for
 * the selected person. The constructor builds the three detail controls, adds the grid columns,
 * selects the first filter option, loads the counts and then the first page. Every reload goes
 * through RefreshTable: OnTableUpdateRequest fills the grid and returns -1, so UpdatePagesControl
 * asks GetPagesCount for the page total. Ticket updates from the device manager arrive through
 * OnTicketUpdated, are moved onto the UI thread and put at the top of the grid, and selecting a
 * grid row fills the header and detail panel through UpdateTicket.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.AccessControlPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using static Caldazo.Academy.Lib.Sections.TableForm;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using TalnoZa.Extensions;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.AccessControlPlugin.Sections
{
    public partial class TicketAccessSectionControl : SectionControl
    {
        #region Propriedades


        /// <summary>
        /// Filtro a ser exibido
        /// </summary>
        public string FilterText => htbSearch.Text.Trim();

        /// <summary>
        /// Obtem o tipo do filtro
        /// </summary>
        public Constants.FilterType FilterType
        {
            get
            {
                try
                {
                    // The indexes follow the combo items "Qualquer campo", "Código", "Nome": 0
                    // gives All, 1 gives Code and 2 gives Name.
                    switch (dpFilterType.SelectedIndex)
                    {
                        case 0:
                            return Constants.FilterType.All;
                        case 2:
                            return Constants.FilterType.Name;
                        case 1:
                            return Constants.FilterType.Code;
                    }
                }
                catch (Exception)
                {
                }

                // Reached for any other index, such as -1 when nothing is selected, and after a
                // swallowed exception, so the filter falls back to All.
                return Constants.FilterType.All;
            }
        }

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public TicketAccessSectionControl()
        {
            InitializeComponent();

            // In the designer, stop before the detail controls are built and before any database
            // query runs.
            if (IsDesignMode)
                return;

            _pupilControl = new PupilControl();
            _personalControl = new PersonalTrainerControl();
            _personControl = new PersonControl();

            // The columns are added before the first fill at the RefreshTable call below.
            ConfigGridHeaders();
            
            _pupilControl.PageStartColor = Color.White;
            _personControl.PageStartColor = Color.White;
            
            // Index 0 makes FilterType return All for the first query.
            dpFilterType.SelectedIndex = 0;

            RefreshTotalPupilTurnstile();
            
            RefreshTable();
            
            leftPanel.ControlBorderEx(Border3DSide.Left, Border3DStyle.Etched);
        }

        #endregion

        #region Propriedades
        /// <summary>
        /// Obtem se o componente está em modo design
        /// </summary>
        protected bool IsDesignMode => DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        #endregion

        #region Métodos

        /// <summary>
        /// Faz o refresh da tabela
        /// </summary>
        private void RefreshTable()
        {
            // The offset counts rows from the start: page 2 (zero-based) with 100 rows per page
            // gives offset 200 and length 100.
            var pages = OnTableUpdateRequest(RowsPerPage * _currentPage, RowsPerPage, true);
            UpdatePagesControl(pages);
        }

        /// <summary>
        /// Atualiza o controle de paginação
        /// </summary>
        /// <param name="iPagesCount"></param>
        private void UpdatePagesControl(int iPagesCount)
        {  
            // A negative count means the caller did not know the total, so it is queried with the
            // current filter; a zero result is raised to 1 so the pager always has at least one
            // page.
            if (iPagesCount < 0) iPagesCount = GetPagesCount(RowsPerPage, true);
            if (iPagesCount <= 0) iPagesCount = 1;

            if (iPagesCount != lnkPageControl.PagesCount)
            {
                lnkPageControl.PagesCount = iPagesCount;
                // Keeps the current page inside the new range: with 15 pages, page 14 current and
                // a new count of 3, the pager moves to page 2.
                if (_currentPage >= lnkPageControl.PagesCount)
                {
                    lnkPageControl.CurrentPage = lnkPageControl.PagesCount - 1;
                }
            }
        }

        #endregion

        /// <summary>
        /// Fixed page size used both for the query offset and for the page count.
        /// </summary>
        public int RowsPerPage => 100;

        private PupilControl _pupilControl;
        private PersonalTrainerControl _personalControl;
        private PersonControl _personControl;
        public FilterControl FilterControl { get; set; }

        /// <summary>
        /// Zero-based page index taken from the pager and kept at 0 or above.
        /// </summary>
        private int _currentPage;

        #region Ticket
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
             
            // Subscribed only at run time, when the device manager is available.
            if (!IsDesignMode)
                Devices.Instance.Manager.OnTicketUpdated += OnTicketUpdated;
        }
        

        /// <summary>
        /// May be raised off the UI thread; without a handle BeginInvoke cannot be used, so the
        /// update is dropped.
        /// </summary>
        private void OnTicketUpdated(long lngAccessTicketId)
        {
            //Garantir que o controle está com handle criado
            if (!IsHandleCreated)
                return;

            BeginInvoke(new Action(() =>
            {
                // Looks only at the rows of the loaded page, matching the "id" column of each
                // item's DataRow; the cast expects that column to hold a long.
                var findItem = dlvTable.Items.Cast<ListViewItem>().Select(item => item.Tag).Cast<DataRow>().FirstOrDefault(item => (long) item["id"] == lngAccessTicketId);
                if (findItem == null)
                {
                    // Ticket not on screen: it is read from the database and, if it exists, put at
                    // the top and the day counts are reloaded.
                    var newRow = AccessTicket.SelectRow(lngAccessTicketId);
                    var udtRequestTicket = new TableSectionArgs { Row = newRow };

                    if (udtRequestTicket.Row != null)
                    {
                        // A second BeginInvoke queues the insert to run after the current delegate
                        // ends.
                        BeginInvoke(new EventHandler<TableSectionArgs>(InsertRowRequest), this, udtRequestTicket);
                        RefreshTotalPupilTurnstile();
                    }
                }
                else
                {
                    // Ticket already on screen: the fresh row is read and handed to
                    // UpdateRowRequested together with the row found.
                    var newRow = AccessTicket.SelectRow(lngAccessTicketId);
                    var udtRequestTicket = new TableSectionArgs { NewRow = newRow, Row = findItem };

                    if (udtRequestTicket.Row != null)
                    {
                        BeginInvoke(new EventHandler<TableSectionArgs>(UpdateRowRequested), this, udtRequestTicket);
                    }
                }
            }));
        }

        private void UpdateRowRequested(object sender, TableSectionArgs e)
        {
            // Puts the freshly read row at index 0, the same place InsertRowRequest uses.
            dlvTable.InsertRow(e.NewRow, 0);
        }

        private void InsertRowRequest(object sender, TableSectionArgs e)
        {
            dlvTable.InsertRow(e.Row, 0);
        }

        #endregion

        protected void OnItemFill(ListViewItem item, DataRow row)
        {
            // A null situation is shown as WaitAboutToPass; TRANSPASSED defaults to 0 before being
            // turned into its enum description.
            item.SubItems["TICKET_SITUATION"].Text = Constants.TurnstileAccessTypeConst.GetNameByValue(Convert.ToInt32(row["TICKET_SITUATION"] == DBNull.Value ? (int) TurnstileSituation.WaitAboutToPass : row["TICKET_SITUATION"]));
            item.SubItems["TRANSPASSED"].Text = ((EnumTurnstileTranspassed) row["TRANSPASSED"].ToInt16(0)).GetDescription();
        }

        private void RefreshTotalPupilTurnstile()
        {
            //Verifica a necessidade de executar um invoke
            if (InvokeRequired)
            {
                // Invoke runs this method again synchronously on the UI thread before the labels
                // are touched.
                Invoke(new MethodInvoker(RefreshTotalPupilTurnstile));
                return;
            }
            
            var rows = AccessTicket.GetTotalPupilsInDay(DateTime.Now).Tables[0].Rows;

            lblTotal.Text = $"Acessos hoje: {rows.Count}";
            // The gender test ignores case, and other values are counted only in the total: M, m,
            // F, empty and X give total 5, men 2, women 1.
            lblMen.Text = $"Homens: {rows.Cast<DataRow>().Count(item => item["gender"].ToString("").ToUpper() == "M")}";
            lblWoman.Text = $"Mulheres: {rows.Cast<DataRow>().Count(item => item["gender"].ToString("").ToUpper() == "F")}";
        }

        #region Overwrider methods


        private void ConfigGridHeaders()
        {
            // Each column takes a data field, a header text and a width in pixels.
            dlvTable.AddColumnField("TICKET_DATE", "Data", 120);
            dlvTable.AddColumnField("PERSON_CODE", "Código",50);
            dlvTable.AddColumnField("PUPIL_NAME", "Aluno",300);
            
        }
         
        protected int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // The hasFilter argument is not used; the current FilterType and FilterText always
            // apply.
            var table = AccessTicket.SelectToGridView(offset, length, FilterType, FilterText);

            FillTable(table);
            // -1 tells UpdatePagesControl to compute the page count itself.
            return -1;
        }

        private void FillTable(DataSet dataSet)
        {
            dlvTable.DataSource = dataSet;
            
            //Selecionar primeira linha
            if (dlvTable.SelectFirstRowOnFill && dlvTable.Items.Count > 0)
                dlvTable.Items[0].Selected = true;
        } 

        protected void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Reloads the ticket from the database and passes both the old and the new row on to
            // UpdateRow.
            var newDataRow = AccessTicket.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
        }

        private void UpdateRow(DataRow oldDataRow, DataRow objNewDataRow)
        {
        }

        #endregion
 
        #region Options Methods

        protected int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // The filter is read into locals here so the lambda below uses those captured values
            // and does not touch the controls itself.
            var finalFilterType = FilterType;
            var finalFilterText = FilterText;
            return WaitThreadEx.Func(() => AccessTicket.GetPagesCount(rowsPerPage, finalFilterType, finalFilterText));
        }


        #endregion

        private void hdHeader_Load(object sender, EventArgs e)
        {

        }

        private void dlvTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the moment during a selection change when no item is selected; focus is then
            // put back on the grid.
            if (dlvTable.SelectedItems.Count > 0)
            {
                UpdateTicket(dlvTable.SelectedItems[0].Tag as DataRow);
                ActiveControl = dlvTable;
            }
        }

        private void UpdateTicket(DataRow dataRow)
        {
            var row = dataRow;
            var isBirthday = PersonAccessUtil.IsBirthday(row["birth_date"].ToDateTime());
            // The end color comes from the access_error code (0 when missing) and the birthday
            // flag.
            var pageEnd = PersonAccessUtil.GetLightColor(row["access_error"].ToInt16(0), isBirthday);
            
            hdHeader.PersonType = row["person_type"].ToInt16(0);
            // The code is padded to five digits, so code 42 shows as "00042" followed by the name.
            hdHeader.Title = $"{row["person_code"].ToInt64(0):D5} {row["pupil_name"].ToString("")}";

            PersonControl controlDetails = null;

            // Employee and Family share one detail control; an unknown type leaves the image
            // unchanged and controlDetails null.
            switch ((EnumPersonType) hdHeader.PersonType)
            {
                case EnumPersonType.Pupil:
                    hdHeader.Image = Resources.pupil_48;
                    controlDetails = _pupilControl;
                    break;
                case EnumPersonType.Employee:
                    hdHeader.Image = Resources.employee_48;
                    controlDetails = _personControl;
                    break;
                case EnumPersonType.Family:
                    hdHeader.Image = Resources.family_48;
                    controlDetails = _personControl;
                    break;
                case EnumPersonType.PersonaTrainer:
                    hdHeader.Image = Resources.coach_48;
                    controlDetails = _personalControl;
                    break;
            }

            if (controlDetails != null)
            {
                controlDetails.InputDataRow = row;
                controlDetails.IsBirthday = isBirthday;
                
                // The color is set on the detail control only when it differs from the panel's
                // current end color.
                if (personPanel != null && personPanel.PageEndColor != pageEnd) 
                    controlDetails.PageEndColor = pageEnd;
            }

            CaldazoUtils.SetInnerControl(personPanel, controlDetails);
        }
        #region Filtro

        private void btSearch_Click(object sender, EventArgs e)
        {
            // Reloads the current page with the new filter; the page index is kept.
            RefreshTable();
        }

        #endregion

        private void lnkPageControl_CurrentPageChanged(object sender, EventArgs e)
        {
            // The pager's page is stored, kept at 0 or above, and then loaded.
            _currentPage = lnkPageControl.CurrentPage;

            if (_currentPage < 0)
                _currentPage = 0;

            RefreshTable();
        }
    }
}
