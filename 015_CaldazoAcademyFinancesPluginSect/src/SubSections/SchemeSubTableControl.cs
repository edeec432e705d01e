/*
 * Shows a pupil's schemes as a colour-coded list, with toolbar actions to insert, edit, cancel or
 * reactivate, remove, pay, lock, view details and print a contract. The owning pupil section
 * passes in the selected pupil row through OnRefreshTableRequest, which stores PupilId and starts
 * an asynchronous load. AsyncLoadData queries RelPupilScheme.SelectToGridView, and UpdateGui fills
 * the list, where OnItemFill rewrites the status, notes, discount and fidelity cells of each row.
 * Most actions pass a lambda to PermissionManager.Evaluate that calls a method marked
 * PermissionRequired. Afterwards they refresh the owner's subsections, or only this table when
 * there is no owner.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlsLib.Date;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Constants=Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.FinancesPlugin.Sections.SubSections
{
    /// <summary>
    /// Sub-table bound to one pupil. PupilId holds that pupil's id, or -1 when the owner has no row
    /// selected.
    /// </summary>
    public class SchemeSubTableControl : SubTableControl
    {

        #region Properties

        /// <summary>
        /// Result channel between OnRemoveRecord and RemovePupilScheme, holding the rows that were
        /// actually removed.
        /// </summary>
        private DataRow[] _removedRows;
        /// <summary>
        /// Hides the base property so that assigning an owner also subscribes to its scheme-refresh
        /// event. The owner must therefore be a PupilSectionControl, or the cast throws.
        /// </summary>
        public TableSectionControl SectionOwner
        {
            get { return base.SectionOwner;}
            set
            {
                base.SectionOwner = value;
                ((PupilSectionControl) SectionOwner).OnSchemeSubTableRefreshTable += OnSchemeSubTableRefreshTable;
            }
        }

        private ToolStripButton tsbCancelScheme;
        private ToolStripButton tsbTuitionLock;
        private ToolStripButton tsbTuitionPayment;
        private ToolStripButton tsbUpdateScheme;
        private ToolStripButton tsbHistory;
        private ToolStripComboBox _cmbFilter;
        private ToolStripButton tsbContract;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor

        public SchemeSubTableControl()
        {
            InitializeComponent();

            // Columns are matched by position in OnItemFill: 1 fidelity, 4 discounts, 6 status and
            // 7 notes. That method overwrites all four cells, so the bound fields of columns 4 and
            // 7 only set the column layout.
            AddColumn("DESCRIPTION", "Descrição", null, 189);
            AddColumn("MONTH_PERIOD", "Fidelidade", "{0:n0} mes(es)", 80);
            AddColumn("INITIAL_DATE", "Início", "{0:dd/MM/yyyy}", 70);
            AddColumn("PAY", "Vencimento", "{0:dd/MM/yyyy}", 70);
            AddColumn("PAY", "Descontos", "{0}", 100);
            AddColumn("COST", "Valor", "{0:C}", 80);
            AddColumn("STATUS", "Status", "{0}", 70);
            AddColumn("LOCKED", "Observações", "{0}", 200);

            // Every button that needs a selected row starts disabled; UpdateMenuStatus enables
            // them once a row is selected.
            tsbTuitionPayment = new ToolStripButton("Pagamento", null);
            tsbTuitionPayment.Enabled = false;

            tsbTuitionLock = new ToolStripButton("Trancamento", null);
            tsbTuitionLock.Enabled = false;

            tsbHistory = new ToolStripButton("Detalhes", Resources.dealdetails_16);
            tsbHistory.Enabled = false;

            tsbCancelScheme = new ToolStripButton("Cancelar Plano", null);
            tsbCancelScheme.Enabled = false;

            tsbUpdateScheme = new ToolStripButton("Alterar", null);
            tsbUpdateScheme.Enabled = false;

            tsbTuitionLock.Click += OnTuitionLockClick;
            tsbTuitionPayment.Click += OnTuitionPaymentClick;
            tsbHistory.Click += OnHistoryClick;
            tsbCancelScheme.Click += OnCancelSchemeClick;
            tsbUpdateScheme.Click += OnUpdateSchemeClick;

            // The contract button stays enabled without a selection. ShowContract then falls back
            // to default dates.
            tsbContract = new ToolStripButton("Contrato", null);
            tsbContract.Enabled = true;
            tsbContract.Click += OnContractSchemeClick;

            // Removes four inherited toolbar items, from the highest index down, so each removal
            // leaves the lower indices unshifted. Removing index 3 first would move the other
            // items down and remove the wrong ones.
            tsSubTable.Items.RemoveAt(6);
            tsSubTable.Items.RemoveAt(5);
            tsSubTable.Items.RemoveAt(4);
            tsSubTable.Items.RemoveAt(3);

            // The combo's first two entries use the negative tags -1000 (all) and -1001 (all
            // except removed). These tags are kept apart from the status values added after them.
            var item = new ToolStripMenuItem("Todos");
            item.Tag = -1000;

            _cmbFilter = new ToolStripComboBox();
            _cmbFilter.Width = 250;

            _cmbFilter.Items.Add(item);

            item = new ToolStripMenuItem("Todos excetos os removidos");
            item.Tag = -1001;

            _cmbFilter.Items.Add(item);

            // One entry per scheme status, tagged with the status value itself. GetParamsToFill
            // later reads this tag.
            foreach (object i in Constants.RelPupilSchemeStatusConst.Values)
            {
                item = new ToolStripMenuItem(Constants.RelPupilSchemeStatusConst.GetNameByValue(i));
                item.Tag = i;
                _cmbFilter.Items.Add(item);
            }
            _cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbFilter.SelectedIndexChanged += OnFilterSelectedIndexChanged;
            // The handler is attached first, so selecting the default "all except removed" entry
            // already raises OnFilterSelectedIndexChanged and requests a reload.
            _cmbFilter.SelectedIndex = 1;
            InsertToolItem(0, _cmbFilter);
            InsertToolItem(1, new ToolStripSeparator());
            // Indices account for items inserted before them and the inherited ones left at
            // position 2. The filter ends up first, followed by edit, payment, lock, cancel,
            // details and contract groups.
            InsertToolItem(3, tsbUpdateScheme);
            InsertToolItem(4, new ToolStripSeparator());
            InsertToolItem(5, tsbTuitionPayment);
            InsertToolItem(6, tsbTuitionLock);
            InsertToolItem(7, tsbCancelScheme);
            InsertToolItem(8, new ToolStripSeparator());
            InsertToolItem(9, tsbHistory);
            InsertToolItem(10, new ToolStripSeparator());
            InsertToolItem(11, tsbContract);
            InsertToolItem(12, new ToolStripSeparator());

            // Runs with no selection yet, so it leaves the selection-dependent buttons disabled.
            UpdateMenuStatus();
            _cmbFilter.Size = new Size(180, _cmbFilter.Size.Height);
        }

        private void OnFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Opens the modal details dialog for one pupil-scheme link and disposes it on close.
        /// Details, cancel/reactivate and item activation all use it.
        /// </summary>
        private void ShowSchemeDetails(long lngRelPupilSchemeId)
        {
            using(DlgSchemeDetails objSchemeDetails = new DlgSchemeDetails())
            {
                objSchemeDetails.RelPupilSchemeId = lngRelPupilSchemeId;
                objSchemeDetails.ShowDialog();
            }
            
        }

        #endregion

        #region SubTableControl Members

        /// <summary>
        /// Runs when the asynchronous load finishes. A state that is not an AsyncFillTableObject is
        /// ignored, leaving the list and buttons as they were.
        /// </summary>
        protected override void UpdateGui(object state)
        {
            AsyncFillTableObject obj = state as AsyncFillTableObject;

            if (obj != null)
            {
                FillTable((DataSet)obj.Data);
                UpdateMenuStatus();
            }

        }

        /// <summary>
        /// Loads the grid rows from the text filter, the pupil id in the owner's row ("id", read as
        /// 0 when it does not convert), and the first element of the async data read as a 32-bit
        /// number.
        /// </summary>
        protected override object AsyncLoadData(AsyncFillTableObject asyncObject)
        {
            return
                RelPupilScheme.SelectToGridView(asyncObject.Filter,
                                                DataConvert.ToInt64(asyncObject.Row["id"], 0L), DataConvert.ToInt32(((object[])asyncObject.Data)[0], 0));
        }

        /// <summary>
        /// Passes the selected filter entry's Tag, such as -1001 or a status value, as the load
        /// parameter, read as 64-bit with 0 as fallback.
        /// </summary>
        protected override object[] GetParamsToFill()
        {
            return new object[] {DataConvert.ToInt64(((ToolStripMenuItem)_cmbFilter.SelectedItem).Tag, 0L)};
        }

        /// <summary>
        /// Called when the owner's selection changes. With a row it records the pupil id and starts
        /// the async reload; with none it sets PupilId to -1 and leaves the list untouched.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                PupilId = Convert.ToInt64(row["ID"]);
                OnAsyncRefreshTableRequest(filter, row);
            }
            else
            {
                PupilId = -1;
            }
        }

        /// <summary>
        /// Runs InsertPupilScheme under the permission manager, giving it the registry's normal
        /// session time as its time span.
        /// </summary>
        protected override void OnInsertRecord()
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                () => InsertPupilScheme(), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionNormal));
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Inserir")]
        public void InsertPupilScheme()
        {
            using(DlgPupilSchemeBuilder objSchemeBuilder = new DlgPupilSchemeBuilder(-1L))
            {
                // Row is the owner's pupil row, so the new scheme is tied to that pupil. The
                // owner's subsections are refreshed whatever the dialog returns.
                objSchemeBuilder.PupilId = Convert.ToInt64(Row["ID"]);
                objSchemeBuilder.ShowDialog(this);
                SectionOwner.RefreshSubSections();
            }
               
        }

        protected override void OnChangeRecord(DataRow row)
        {
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {

            // Evaluate takes an action with no result, so the removed rows come back through
            // _removedRows, which stays empty when RemovePupilScheme does not run.
            _removedRows = new DataRow[0];
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemovePupilScheme(rows));
            return _removedRows;
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Remover")]
        public void RemovePupilScheme(DataRow[] rows)
        {
            // One confirmation covers every selected row. Declining leaves _removedRows empty, so
            // the base class removes nothing from the list.
            if (
                MessageBox.Show(this, "Tem certeza que deseja remover o plano do aluno ?",
                                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                var removedRows = new List<DataRow>();
                foreach (DataRow row in rows)
                {
                    var id = Convert.ToInt64(row["ID"]);
                    // For each row the scheme is first cancelled on behalf of the employee linked
                    // to the last authenticated person, then marked Removed and saved. A history
                    // entry is then written with PupilStatus Off.
                    PupilUtil.CancelRelPupilScheme(id, Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id);
                    var rpSchema = new RelPupilScheme(id);
                    rpSchema.Status = RelPupilSchemeStatus.Removed;
                    rpSchema.Update();

                    new SchemeStatus
                        {
                            Description = "Cancelamento de plano",
                            StatusDate = DateTime.Now,
                            SchemeId = rpSchema.SchemeId,
                            PupilStatus = Constants.PupilStatus.Off
                        }.Insert();

                    // Only rows that reach this point count as removed. An exception part-way
                    // through skips the assignment below, and the earlier empty array is returned.
                    removedRows.Add(row);
                }
                _removedRows = removedRows.ToArray();

                if (SectionOwner != null)
                    SectionOwner.RefreshSubSections();
                else
                    RefreshTable();
            }
            else
            {
                _removedRows = new DataRow[0];
            }
        }


        /// <summary>
        /// Runs for each list item after the base fill and rewrites cells 1, 4, 6 and 7 from the
        /// row. Column 7 is cleared first, so notes from an earlier fill never carry over.
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            item.SubItems[7].Text = string.Empty;
            // A missing PAY date becomes DateTime.MinValue, which gives a large negative
            // difference and so shows as overdue for working schemes. DataRow lookups ignore case,
            // so "pay" and "PAY" name the same column.
            var payDate = Convert.ToDateTime((row["pay"] == DBNull.Value) ? DateTime.MinValue : row["PAY"]);

            // TimeSpan.Days drops the fraction toward zero. A due date 4.9 days ahead gives 4, so
            // "Vcto Próximo" (yellow); one 12 hours past gives 0, so still yellow. "Vencido" (red)
            // starts only a full day after the due date.
            var dateDiff = payDate.Subtract(DateTime.Now);

            var status = Convert.ToInt32(row["status"]);

            switch (status)
            {
                case RelPupilSchemeStatus.Working:

                    if (dateDiff.Days >= 5)
                    {
                        item.BackColor = Color.FromArgb(215, 255, 215);
                        item.SubItems[6].Text = @"OK";
                    }

                    else if (dateDiff.Days < 5 && dateDiff.Days >= 0)
                    {
                        item.BackColor = Color.FromArgb(255, 255, 200);
                        item.SubItems[6].Text = @"Vcto Próximo";
                    }

                    else if (dateDiff.Days < 0)
                    {
                        item.BackColor = Color.FromArgb(255, 215, 215);
                        item.SubItems[6].Text = @"Vencido";
                    }

                    break;

                // Locked schemes show in red with "Trancado". Statuses outside the four cases keep
                // the text and colour from the base fill.
                case RelPupilSchemeStatus.Locked:

                    if (Convert.ToInt32(row["STATUS"]) == RelPupilSchemeStatus.Locked)
                    {
                        item.SubItems[6].Text = @"Trancado";
                        item.BackColor = Color.FromArgb(255, 215, 215);
                    }
                    break;

                case RelPupilSchemeStatus.Canceled:
                    item.SubItems[6].Text = @"Cancelado";
                    item.BackColor = Color.FromArgb(200, 200, 200);
                    // Cancelled and removed schemes both note the CANCEL_DATE in column 7. A lock
                    // note further down replaces it.
                    item.SubItems[7].Text = string.Format("Cancelado em {0}", DataConvert.ToDateTime(row["CANCEL_DATE"]).ToString("dd/MM/yyyy"));
                    break;

                case RelPupilSchemeStatus.Removed:
                    item.SubItems[6].Text = @"Removido";
                    item.BackColor = Color.FromArgb(230, 200, 200);
                    item.SubItems[7].Text = string.Format("Cancelado em {0}", DataConvert.ToDateTime(row["CANCEL_DATE"]).ToString("dd/MM/yyyy"));
                    break;
            }


            var lockDate = DateTime.MinValue;
            var releaseDate = DateTime.MinValue;

            if (row["LOCK_DATE"] != DBNull.Value)
            {
                lockDate = Convert.ToDateTime(row["LOCK_DATE"]);
            }

            if (row["RELEASE_DATE"] != DBNull.Value)
            {
                releaseDate = Convert.ToDateTime(row["RELEASE_DATE"]);
            }

            // A lock note replaces any cancel note in column 7. It reads as active while now lies
            // strictly between LOCK_DATE and RELEASE_DATE, or after LOCK_DATE when there is no
            // RELEASE_DATE (MinValue); past and future locks use the scheduled wording.
            if (lockDate != DateTime.MinValue)
            {
                if (lockDate < DateTime.Now && (releaseDate == DateTime.MinValue || DateTime.Now < releaseDate))
                {
                    item.SubItems[7].Text = releaseDate == DateTime.MinValue
                        ? string.Format("Trancado desde {0}", lockDate.ToString("dd/MM/yyyy"))
                        : string.Format("Trancado de {0} até {1}", lockDate.ToString("dd/MM/yyyy"), releaseDate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    item.SubItems[7].Text = string.Format("Agendado para trancar de {0} até {1}", lockDate.ToString("dd/MM/yyyy"), releaseDate.ToString("dd/MM/yyyy"));
                }
            }

            
            
            // A null discount counts as 0. For example, system 10 and extra 5 display as
            // "10%+5%=15%"; a sum of 0 or less leaves the cell empty.
            var descontoSistema = Convert.ToDecimal((row["system_discount"] == DBNull.Value) ? 0 : row["system_discount"]);
            var descontoExtra = Convert.ToDecimal((row["extra_discount"] == DBNull.Value) ? 0 : row["extra_discount"]);
            if (descontoExtra + descontoSistema > 0)
            {
                item.SubItems[4].Text = string.Format("{0}%+{1}%={2}%", descontoSistema, descontoExtra, descontoSistema + descontoExtra);
            }
            else
            {
                item.SubItems[4].Text = string.Empty;
            }

            // MONTH_PERIOD is converted to a decimal, passed to SchemeUtil.GetSchemeFidelity, and
            // that fidelity's Description replaces the numeric month text.
            item.SubItems[1].Text = SchemeUtil.GetSchemeFidelity(DataConvert.ToDecimal(row["MONTH_PERIOD"],(decimal)0,Int32.MaxValue)).Description;

        }

        /// <summary>
        /// Does nothing without a selection, otherwise opens the details dialog for the selected
        /// scheme.
        /// </summary>
        private void OnHistoryClick(object sender, EventArgs e)
        {
            var selectedRow = GetSelectedRow();

            if (selectedRow == null)
                return;
            
            ShowSchemeDetails(Convert.ToInt64(GetSelectedRow()["ID"]));
        }

        private void OnCancelSchemeClick(object sender, EventArgs e)
        {
            var selectedRow = GetSelectedRow();

            if (selectedRow == null)
            {
                return;
            }
            
            // The selection is checked here so that no permission prompt appears when nothing is
            // selected. ChangeSchemeStatus checks it again on its own.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => ChangeSchemeStatus());
        }

        /// <summary>
        /// Toggles the selected scheme. A scheme that is not cancelled is cancelled, and one that
        /// is cancelled is restored and then reopened in the builder for editing.
        /// </summary>
        [PermissionRequired("Secretaria\\Alunos\\Planos\\Alterar")]
        public void ChangeSchemeStatus()
        {
            var selectedRow = GetSelectedRow();

            if (selectedRow == null)
            {
                return;
            }
            var relp = new RelPupilScheme(Convert.ToInt64(selectedRow["ID"]));
            if (relp.Status != RelPupilSchemeStatus.Canceled)
            {
               if (MessageBox.Show(this, "Deseja cancelar o plano selecionado do aluno?","Atenção",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                  {
                      //Verificar se possui o dinheiro do plano para ser estornado.
                      if (relp.Pay > DateTime.Now.AddDays(1))
                      {
                          VerifyMoneyReturn(relp);
                      }

                     PupilUtil.CancelRelPupilScheme(Convert.ToInt64(selectedRow["ID"]), Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id);
                  }
            }
            else if(relp.Status == RelPupilSchemeStatus.Canceled)
            {
               if (MessageBox.Show(this, "Tem certeza que deseja reativar o plano selecionado ?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                  {
                      SchemeUtil.RestorePupilScheme(Convert.ToInt64(selectedRow["ID"]), Employee.GetByPersonId(SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId).Id);
                      UpdateRelPupilScheme(Convert.ToInt64(selectedRow["ID"]));
                  }
            }

            // The details dialog and the refresh run even when the user answers No.
            ShowSchemeDetails(relp.Id);
            
            if (SectionOwner != null)
                SectionOwner.RefreshSubSections();
            else
            RefreshTable();
        }

        /// <summary>
        /// Works out how many months of prepaid time are left and passes the figures to
        /// DlgReturnMoney, which calls AutomaticAdjust without showing the dialog.
        /// </summary>
        private void VerifyMoneyReturn(RelPupilScheme relPupilScheme)
        {
            var pupil = Person.GetFromPupilId(relPupilScheme.PupilId);
            var scheme = new Scheme(relPupilScheme.SchemeId);

            var qtdMensalidades = new decimal(0);
            
            //calcula os meses maiores que o atual
            var dt = relPupilScheme.Pay;

            // Steps back one month at a time from the paid-up date while it stays on or after
            // today. Example: today 10 Jan, Pay 25 Mar. The loop counts 25 Feb and 25 Jan, giving
            // 2, and stops because 25 Dec falls before today.
            while (dt.AddMonths(-1) >= DateTime.Now.Date)
            {
                dt = dt.AddMonths(-1);
                qtdMensalidades++;
            }
            // Adds what is left of the part month: 15 days (25 Jan minus 10 Jan) divided by
            // DateTimeUtil.GetMonthDays for today. With a 31-day month that makes about 2.48
            // months.
            if (dt > DateTime.Now.Date)
            {
                qtdMensalidades += Convert.ToDecimal((dt - DateTime.Now.Date).TotalDays/DateTimeUtil.GetMonthDays(DateTime.Now.Date));    
            }

            // Cost depends on the scheme and the pupil's gender. The amount paid is the sum of
            // LastPayedValue over the scheme's items.
            var schemeCost = SchemeUtil.GetSchemeCost(scheme.Id, pupil.Gender);

            var schemePaied = new List<SchemeItem>(SchemeItem.GetFromScheme(scheme.Id)).Sum(item => item.LastPayedValue);

            var dlg = new DlgReturnMoney {PersonId = new Pupil(relPupilScheme.PupilId).PersonId, PayDate = relPupilScheme.Pay, Proportion = qtdMensalidades, SchemeCost = schemeCost, SchemePaied = schemePaied};
            dlg.AutomaticAdjust();
        }

        private void OnUpdateSchemeClick(object sender, EventArgs e)
        {
            var selectedRow = GetSelectedRow();

            // Unlike the other buttons, this one warns the user when nothing is selected instead
            // of returning silently.
            if (selectedRow == null)
            {
                MessageBox.Show("É necessário selecionar um plano.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The id is read before Evaluate, so the lambda uses the row that was selected when
            // the button was clicked.
            var id = Convert.ToInt64(selectedRow["ID"]);
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => UpdateRelPupilScheme(id));
        }

        private void OnContractSchemeClick(object sender, EventArgs e)
        {
            var row = GetSelectedRow();
            // Without a selection an empty RelPupilScheme is passed. Its Id is not positive, so
            // ShowContract keeps default dates.
            RelPupilScheme objRelPupilScheme = new RelPupilScheme();
            if (row != null)
            {
                 objRelPupilScheme = new RelPupilScheme(DataConvert.ToInt64(row["ID"], 0L));    
            }
           
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => ShowContract(objRelPupilScheme));
       }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Alterar")]
        void UpdateRelPupilScheme(long id)
        {
            // Reopens the builder for an existing link, by id, for the owner's current pupil.
            // Reactivation in ChangeSchemeStatus also uses it.
            using (var dlgSchemeBuilder = new DlgPupilSchemeBuilder(id))
            {
                dlgSchemeBuilder.PupilId = Convert.ToInt64(Row["ID"]);
                dlgSchemeBuilder.ShowDialog(this);

                if (SectionOwner != null)
                    SectionOwner.RefreshSubSections();
                else
                    RefreshTable();
            }
        }

        [PermissionRequired("Secretaria\\Alunos\\Planos\\Contrato Principal")]
        public void ShowContract(RelPupilScheme rpS)
        {          
            // Both dates stay at default(DateTime) unless a saved scheme (Id > 0) is passed in.
            // The contract is always built for the owner's pupil id, not the scheme id.
            var initialDate = new DateTime();
            var payDate = new DateTime();

            long id = DataConvert.ToInt64(Row["ID"], 0L);

            if (rpS.Id > 0)
            {
                initialDate = rpS.InitialDate;
                payDate = rpS.Pay;
            }

            using (DlgShowContract dlg = new DlgShowContract(initialDate, payDate, id))
            {
                dlg.ShowDialog(this);
                RefreshTable();
            }
        }

        /// <summary>
        /// Releases the selected scheme from its lock as of today, passing 0L as the last argument,
        /// then shows its details and reloads.
        /// </summary>
        private void OnTuitionReleaseClick(object sender, EventArgs e)
        {
            var selectedRow = GetSelectedRow();

            if (selectedRow == null)
                return;

            var id = Convert.ToInt64(selectedRow["ID"]);

            PupilUtil.ReleaseRelPupilScheme(id, DateTime.Now.Date, 0L);

            ShowSchemeDetails(id);
            RefreshTable();

        }

        [PermissionRequired("Secretaria\\Alunos\\Pagamentos\\Receber")]
        public void DoPayment(DataRow dataRow)
        {
            // Payment needs an open cashier for the last authenticated person. Without one the
            // user is warned and no refresh happens.
            if (!SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.HasValue)
            {
                MessageBox.Show("Não existe caixa aberto para realizar o pagamento do aluno. Certifique-se de ter um aberto antes de realizar a operação","Atenção",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }

            // Opens the payment dialog only when the pupil has, or has just been given, a usable
            // scheme. With a selected row it preloads that row's SCHEME_ID.
            if (VeryfyIfExistsPlans(PupilId))
            {
                if (dataRow != null)
                {
                    new DlgPupilPayment {PupilId = PupilId, LoadSchemeId = Convert.ToInt64(dataRow["SCHEME_ID"])}.ShowDialog();
                }
                else
                {
                    new DlgPupilPayment {PupilId = PupilId}.ShowDialog();
                }
            }

            // Refreshes even when no payment dialog was opened, so a plan restored or built in
            // VeryfyIfExistsPlans appears.
            if (SectionOwner != null)
                SectionOwner.RefreshSubSections();
            else
                RefreshTable();
        }

        /// <summary>
        /// Returns true when the pupil has a scheme with a status numerically below Locked.
        /// Otherwise it offers to reactivate the first existing scheme, or to build a new one when
        /// none exists.
        /// </summary>
        private bool VeryfyIfExistsPlans(long lngPupilId)
        {
            var pRel = RelPupilScheme.GetByPupil(lngPupilId);
            if (pRel.Where(x => x.Status < RelPupilSchemeStatus.Locked).Count() > 0)
            {
                return true;
            }
            if (pRel.Count() > 0)
            {
                if (MessageBox.Show(this, "O aluno encontra-se sem planos ativos. Deseja reativar o plano ?", "Atenção",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Reactivates the first scheme in the list with employee id 0L and opens it
                    // for editing. It returns true whatever the builder's result.
                    SchemeUtil.RestorePupilScheme(pRel[0].Id, 0L);
                    using (var dlgSchemeBuilder = new DlgPupilSchemeBuilder(pRel[0].Id))
                    {
                        dlgSchemeBuilder.PupilId = lngPupilId;
                        dlgSchemeBuilder.ShowDialog(this);
                    }
                    return true;
                }
                return false;
            }
            if (MessageBox.Show(this, "O aluno encontra-se sem nenhum plano. Deseja montar um plano ?", "Atenção",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // A new plan counts only if the builder closes with OK. Cancelling it returns
                // false, so no payment dialog opens.
                using (var dlgSchemeBuilder = new DlgPupilSchemeBuilder(-1L))
                {
                    dlgSchemeBuilder.PupilId = lngPupilId;
                    if (dlgSchemeBuilder.ShowDialog(this) == DialogResult.OK)
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// No selection check here. DoPayment then opens the payment dialog without a preselected
        /// scheme, under the critical session time span.
        /// </summary>
        private void OnTuitionPaymentClick(object sender, EventArgs e)
        {
            var selectedRow = GetSelectedRow();

            SingletonPattern<PermissionManager>.Instance.Evaluate(
                () => DoPayment(selectedRow), TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimeSessionCritical),
                true);

        }

        private void OnTuitionLockClick(object sender, EventArgs e)
        {
            var selectedRow = GetSelectedRow();

            if (selectedRow == null)
                return;

            Locking();
        }

        /// <summary>
        /// Opens the lock-date dialog for the selected scheme and reloads the list afterwards,
        /// whatever the dialog returns.
        /// </summary>
        public void Locking()
        {
            var selectedRow = GetSelectedRow();

            if (selectedRow == null)
                return;

            using (var dlg = new DlgDateLocking(Convert.ToInt64(selectedRow["ID"])))
            {
                dlg.ShowDialog();
                RefreshTable();
            }

        }

        /// <summary>
        /// Handler for the owner's scheme-refresh event, subscribed in the SectionOwner setter.
        /// </summary>
        private void OnSchemeSubTableRefreshTable(object sender, EventArgs e)
        {
            RefreshTable();
        }

        private void OnLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Activating an item, such as by double-click or Enter, opens the same details dialog as
        /// the details button.
        /// </summary>
        protected override void OnItemActivate(object sender, EventArgs e)
        {
            if (GetSelectedRow() == null)
                return;

            ShowSchemeDetails(Convert.ToInt64(GetSelectedRow()["ID"]));
        }

        private void dlvTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMenuStatus();
        }

        /// <summary>
        /// Enables the five row actions only when a row is selected. The cancel button's caption
        /// follows the row's status, so it reads "Reativar Plano" for cancelled schemes.
        /// </summary>
        private void UpdateMenuStatus()
        {
            var row = GetSelectedRow();

            if (row != null)
            {
                tsbTuitionLock.Enabled = true;
                tsbTuitionPayment.Enabled = true;
                tsbHistory.Enabled = true;
                tsbCancelScheme.Enabled = true;
                tsbUpdateScheme.Enabled = true;

                var status = Convert.ToInt32(row["status"]);

                if (status == RelPupilSchemeStatus.Canceled)
                {
                    tsbCancelScheme.Text = @"Reativar Plano";
                }
                else
                {
                    tsbCancelScheme.Text = @"Cancelar Plano";
                }

                tsbTuitionLock.Text = @"Trancamentos";
            }
            else
            {
                tsbTuitionLock.Enabled = false;
                tsbTuitionPayment.Enabled = false;
                tsbHistory.Enabled = false;
                tsbCancelScheme.Enabled = false;
                tsbUpdateScheme.Enabled = false;
            }
        }

        /// <summary>
        /// Set from the owner's row in OnRefreshTableRequest, and -1 when none is selected.
        /// DoPayment and VeryfyIfExistsPlans read it.
        /// </summary>
        public long PupilId { get; set; }
        #endregion

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // dlvTable
            // 
            dlvTable.Size = new Size(602, 96);
            dlvTable.SelectedIndexChanged += new EventHandler(dlvTable_SelectedIndexChanged);
            // 
            // SchemeSubTableControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            IsChangeVisible = false;
            Name = "SchemeSubTableControl";
            Size = new Size(602, 126);
            Load += OnLoad;
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
