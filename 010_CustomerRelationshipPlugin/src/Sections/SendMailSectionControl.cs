/*
 * Lists queued outgoing emails in a paged, filterable grid and lets the user compose new mail,
 * view one message, delete one, or purge all unsent ones. The constructor wires up the filter
 * control, grid columns and toolbar items, then loads the first page. Each page load goes through
 * OnTableUpdateRequest, which reads the filter, asks SendMail for one page and for the page count,
 * and fills the grid. OnItemFill then replaces the numeric status and type codes with their enum
 * descriptions. Single-row removal runs through the permission manager and reports success back
 * through the _wasRemoved field.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CustomerRelationshipPlugin.Sections.Dialog;
using CustomerRelationshipPlugin.Sections.Filters;
using CustomerRelationshipPlugin.SendMailWizard;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

#endregion

namespace CustomerRelationshipPlugin.Sections
{
    [PermissionRequired(@"Relacionamento com Clientes\Enviar Emails\Visualizar Seção")]
    public partial class SendMailSectionControl : TableSectionControl
    {
        #region fields

        /// <summary>
        /// Remove sets this when a delete succeeds. OnRowRemoved clears it first and then returns
        /// it, because Remove itself returns nothing.
        /// </summary>
        private bool _wasRemoved;
        /// <summary>
        /// One filter instance is both shown as FilterControl and read in OnTableUpdateRequest, so
        /// the query uses the values that are on screen.
        /// </summary>
        private readonly SendMailFilterControl _filter = new SendMailFilterControl();

        #endregion

        #region Initialize

        public SendMailSectionControl()
        {
            InitializeComponent();

            RowsPerPage = 100;

            // In the designer only the layout and page size are set. The filter, columns, toolbar
            // items and data load are skipped.
            if ((LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode))
                return;

            FilterControl = _filter;

            ConfigGridHeaders();

            var tsmMailContact = new ToolStripMenuItem("Escrever Novo Email");
            tsmMailContact.Click += tsmMailContact_Click;
            // Positions 0 to 3 put the two actions at the front of the toolbar, each followed by a
            // separator.
            InsertToolItem(0, tsmMailContact);

            InsertToolItem(1, new ToolStripSeparator());

            var tsmRemoveAll = new ToolStripMenuItem("Remover não enviados");
            tsmRemoveAll.Click += tsmRemoveAll_Click;
            InsertToolItem(2, tsmRemoveAll);

            InsertToolItem(3, new ToolStripSeparator());

            RefreshTable();
        }

        #endregion

        /// <summary>
        /// Remove os emails que ainda não foram enviados.
        /// </summary>
        private void tsmRemoveAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tem certeza que deseja remover todos os emails não enviados ?", "Atenção", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            WaitThreadEx.Action(() =>
            {
                var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
                var context = intelliContext.Context;

                // Status 0 is what this purge treats as not yet sent. Records with any other
                // status are kept.
                var itens = context.SendMails.Where(item => item.MailStatus == 0);
                context.SendMails.RemoveRange(itens);
                context.SaveChanges();
                intelliContext.Free();
            });
            // Reloads after the background work so the grid shows the deletions.
            RefreshTable();
        }

        private void OnStatusComboSelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Envio de email: Abre a tela de configuração do envio de email
        /// </summary>
        private void tsmMailContact_Click(object sender, EventArgs e)
        {
            var config = new SendMailConfigData();
            config.ShowWizard();
            // Reloads after the wizard closes so any mail it queued appears in the grid.
            RefreshTable();
        }

        /// <summary>
        /// Callback after user request a change in datagrid content (filter/page number)
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            DataSet dsNotes = null;
            // Without an active filter the query gets an empty search text and -1 for both status
            // and type. For example, hasFilter false gives ("", -1, -1), while a filter with
            // status 2 passes 2.
            var strFind = hasFilter ? _filter.FilterText : string.Empty;
            var status = hasFilter ? _filter.FilterMailStatus : -1;
            var mailType = hasFilter ? _filter.FilterMailType : -1;

            // The page query and the page count run inside one wait call. dsNotes is set inside
            // the lambda and read after the call returns.
            var result = WaitThreadEx.Func(() =>
            {
                dsNotes = SendMail.SelectToGridView(offset, length, strFind, status, mailType);
                return SendMail.GetPagesCount(length, strFind, status, mailType);
            });

            FillTable(dsNotes, false);

            return result;
        }

        /// <summary>
        /// Callback after a row update is requested
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var newDataRow = SendMail.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
        }

        /// <summary>
        /// Callback after any grid row is selected
        /// </summary>
        /// <param name="dataRow">selected row, can be null in multiselect mode</param>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // With several rows selected there is no single row to edit, so the edit control is
            // cleared. A single selection leaves it unchanged.
            if (dataRow == null)
                EditControl = null;
        }

        /// <summary>
        /// Callback After user chooses an item to remove
        /// </summary>
        /// <param name="dataRow">object data to remove</param>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            _wasRemoved = false;
            // Remove has its own permission attribute, so it is called through the permission
            // manager. If it does not run, or the user answers No, _wasRemoved stays false and
            // false is returned.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => Remove(dataRow));
            return _wasRemoved;
        }

        #region AcademyTemplate

        private void ConfigGridHeaders()
        {
            // The column order set here fixes the subitem positions that OnItemFill overwrites by
            // index, so reordering columns means updating those indices.
            AddColumnField("create_date", "Criação", 120);
            AddColumnField("send_date", "Envio", 120);
            AddColumnField("mail_to", "Email", 150);
            AddColumnField("NAME", "Nome", 200);
            AddColumnField("CODE", "Código", 200);
            AddColumnField("subject", "Assunto", 200);
            AddColumnField("mail_status", "Status", 100);
            AddColumnField("priority", "Prioridade", 50);
            AddColumnField("tries", "Tentativas", 50);
            AddColumnField("mail_type", "Tipo", 120);
            SetImageIcon(imageListIcon);
        }

        [PermissionRequired(@"Relacionamento com Clientes\Enviar Emails\Remover")]
        public void Remove(DataRow dataRow)
        {
            if (dataRow != null &&
                MessageBox.Show(this, $"Você deseja remover o email para {dataRow["mail_to"]} ?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The row's ID builds the SendMail object to delete. Any exception from Delete is
                // shown as a dependency error and leaves _wasRemoved false.
                var note = new SendMail(Convert.ToInt64(dataRow["ID"]));
                try
                {
                    note.Delete();
                    _wasRemoved = true;
                }
                catch (Exception)
                {
                    MessageBox.Show($"Não é possível remover o email para '{dataRow["mail_to"]}'.", "Erro de Dependência", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            base.OnItemFill(item, row);
            // Raw codes are replaced by enum descriptions, with 0 passed to DataConvert as the
            // fallback before the cast.
            item.SubItems[7].Text = ((EnumMailStatus)DataConvert.ToInt16(row["mail_status"], 0)).GetDescription();
            item.SubItems[10].Text = ((EnumTypeOfEmail)DataConvert.ToInt16(row["mail_type"], 0)).GetDescription();
        }

        #endregion

        /// <summary>
        /// Mostra os detalhes do email selecionado.
        /// </summary>
        private void dlvTable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var selectedRow = SelectedRow();

            if (selectedRow != null)
            {
                using (var mailDetails = new MailDetailsDlg())
                {
                    // The message is loaded by the row's id, with 0 as the fallback, and its
                    // fields are copied into the dialog. The using block disposes the dialog after
                    // it closes.
                    var sendMail = new SendMail(DataConvert.ToInt64(selectedRow["id"], 0));

                    mailDetails.Subject = sendMail.Subject;
                    mailDetails.Content = sendMail.Content;
                    mailDetails.MailTo = sendMail.MailTo;
                    mailDetails.MailFrom = sendMail.MailFrom;
                    mailDetails.ErrorMessage = sendMail.ErrorMessage;

                    mailDetails.ShowDialog();
                }
            }
        }
    }
}
