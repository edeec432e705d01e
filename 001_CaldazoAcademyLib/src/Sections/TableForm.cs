/*
 * Provides a reusable table screen: a paged list of DataRows with collapsible insert, edit and
 * filter panels, a toolbar with a remove button, and Ctrl-key shortcuts. Data loading is left to
 * subclasses through virtual hooks. RefreshTable works out the page offset and calls
 * OnTableUpdateRequest, and the subclass supplies rows through FillTable, InsertRow or UpdateRow.
 * List selection changes flow to OnRowSelectionChanged or OnMultiRowSelectionChanged. Removal goes
 * through OnRowRemoved, which decides whether the item leaves the list. The page control, filter
 * panel and list handlers share the current page, the last seen filter state and a
 * pending-deselection flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa;
using TalnoZa.ListView;
using TalnoZa.Messages;
using TalnoZa.Navigation.Pages;
using TalnoZa.Shortcuts;
using TalnoZa.ToolTips;
using Caldazo.Academy.Lib.Util;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
  
namespace Caldazo.Academy.Lib.Sections
{
    /// <summary>
    /// Base form for list sections. It owns the list, the three expandable panels and the paging
    /// state, and exposes protected helpers plus virtual On* hooks for subclasses to fill in.
    /// </summary>
    public class TableForm : SectionForm, ITableSection
    {
        /// <summary>
        /// Carries a row and its replacement to InsertRowRequest and UpdateRowRequested.
        /// InsertRowRequest reads only Row.
        /// </summary>
        public class TableSectionArgs : EventArgs
        {
            private DataRow _row;
            private DataRow _newRow;

            public DataRow Row
            {
                get { return _row; }
                set { _row = value; }
            }
            
            public DataRow NewRow
            {
                get { return _newRow; }
                set { _newRow = value; }
            }

            
        }

        /// <summary>
        /// Page size. The offset passed to OnTableUpdateRequest is RowsPerPage times the zero-based
        /// page, so page 2 starts at row 100.
        /// </summary>
        private const int RowsPerPage = 50;
        private List<InputControl> _inputList = new List<InputControl>();
        private readonly InputContainer _inputContainer = new InputContainer();
        private readonly EditContainer _editContainer = new EditContainer();
        private readonly MotionHiddenExclusiveExpansion _motionExpansionEx = new MotionHiddenExclusiveExpansion();
        /// <summary>
        /// Set when the list reports an empty selection and cleared when a new selection arrives.
        /// It decides whether the queued SelectionChangedFinalDecision still fires a null
        /// selection.
        /// </summary>
        private bool _hasSelectionChanged;
        protected MultipleToolTips MobjShortcutTips = new MultipleToolTips();
        /// <summary>
        /// Filter panel expansion as seen by the last RefreshTable, used to detect when the filter
        /// was opened or closed.
        /// </summary>
        private bool _lastFilterState;
        /// <summary>
        /// Zero-based page shown, copied from lnkPageControl in lnkPageControl_CurrentPageChanged
        /// and never below 0.
        /// </summary>
        private int _currentPage;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel plnTableForm;
        protected HeaderControl hdHeader;
        protected TalnoZa.MotionHiddenContainer mhcFilter;
        protected TalnoZa.MotionHiddenContainer mhcInsert;
        protected TalnoZa.MotionHiddenContainer mhcEdit;
        protected System.Windows.Forms.Panel pnlInputsArea;
        protected TalnoZa.ListView.DataListView dlvTable;
        protected System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.ToolStrip tlbToolbar;
        private System.ComponentModel.BackgroundWorker asyncUpdateTable;
        protected System.Windows.Forms.ToolStripButton tlbtRemove;
        protected System.Windows.Forms.Panel panelTop;
        protected TalnoZa.Navigation.Pages.LinkPageControl lnkPageControl;

        /// <summary>
        /// Wires the insert and edit containers into their expandable panels and gives both
        /// containers this form as owner. It registers both panels with the expansion manager and
        /// attaches the tooltips that show the Ctrl shortcuts handled in SolveShortcut.
        /// </summary>
        public TableForm()
        {
            InitializeComponent();
            _inputContainer.OnTabSelectionChanged += OnTabSelectionChanged;
            _editContainer.SectionOwner = _inputContainer.SectionOwner = this;
            mhcInsert.InnerControl = _inputContainer;
            mhcEdit.InnerControl = _editContainer;
            _motionExpansionEx.Add(mhcInsert);
            _motionExpansionEx.Add(mhcEdit);
            mhcInsert.ExpandedChanged += OnExpandedChanged;
            mhcEdit.ExpandedChanged += mhcEdit_ExpandedChanged;

            MobjShortcutTips.Add(mhcInsert, "<CTRL + R>");
            MobjShortcutTips.Add(mhcEdit, "<CTRL + E>");
            MobjShortcutTips.Add(mhcFilter, "<CTRL + F>");
        }

        /// <summary>
        /// Resizes the insert panel to fit the input on the newly selected tab.
        /// </summary>
        private void OnTabSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The resize is queued with BeginInvoke, so TabSelected is read when the queued
                // delegate runs, not during the event. A value of -1 means no tab is selected, and
                // nothing is resized.
                BeginInvoke((EventHandler) delegate
                                               {
                                                   if(_inputContainer.TabSelected != -1)
                                                   {
                                                       InputControl inputControl = _inputContainer.GetInputControlAt(_inputContainer.TabSelected);
                                                       mhcInsert.AdjustBounds(inputControl.Height);
                                                   }
                                               });
            }
            catch (Exception){}
        }

        /// <summary>
        /// Insere um item na barra de ferramentas
        /// </summary>
        /// <param name="item">Item a ser inserido</param>
        protected void InsertToolItem(ToolStripItem item)
        {
            tlbToolbar.Items.Add(item);
        }

        /// <summary>
        /// /Insere um item na barra de ferramentas em um determinado index
        /// </summary>
        /// <param name="index">índcie onde será inserido</param>
        /// <param name="item">Item a ser inserido</param>
        protected void InsertToolItem(int index, ToolStripItem item)
        {
            tlbToolbar.Items.Insert(index, item);
        }

        /// <summary>
        /// Fecha o painel de filtro
        /// </summary>
        public void CloseFilterContainer()
        {
            mhcFilter.Expanded = false;
        }

        /// <summary>
        /// Gerenciador de inputs adicionados
        /// </summary>
        protected MotionHiddenExclusiveExpansion ExpansionEx
        {
            get { return _motionExpansionEx; }
        }

        /// <summary>
        /// Controle de edição que irá aparecer no painel de cadastro/edição
        /// </summary>
        public InputControl EditControl
        {
            get
            {
                return _editContainer.InnerControl;
            }
            // Unhooks the old control before replacing it, so a discarded control no longer
            // forwards link clicks and a reassigned one is not subscribed twice.
            set
            {
                if (_editContainer.InnerControl != null)
                {
                    _editContainer.InnerControl.LinkClicked -= MessageControl_LinkClicked;
                }
                _editContainer.InnerControl = value;
                if (_editContainer.InnerControl != null)
                {
                    _editContainer.InnerControl.LinkClicked += MessageControl_LinkClicked;
                }
            }
        }

        /// <summary>
        /// Forwards link clicks from any input or edit control to the single OnMessageLinkClicked
        /// hook.
        /// </summary>
        private void MessageControl_LinkClicked(object sender, LinkArgs e)
        {
            OnMessageLinkClicked(e.LinkName, e.LinkText);
        }

        /// <summary>
        /// Insere uma linha na tabela (faz a atualização do dataset também)
        /// </summary>
        /// <param name="insertedRow">linha que se deseja inserir</param>
        public void InsertRow(DataObjectRow insertedRow)
        {
            // After inserting, the page size is passed to KeepCount.
            dlvTable.InsertDataObjectRow(insertedRow);
            dlvTable.KeepCount(RowsPerPage);
        }

        /// <summary>
        /// Binds the data set to the list. The designer sets SelectFirstRowOnFill to true, so a
        /// non-empty fill selects row 0, which raises SelectedIndexChanged and so a row selection
        /// notification.
        /// </summary>
        protected void FillTable(DataSet dataSource)
        {
            dlvTable.DataSource = dataSource;

            if (dlvTable.SelectFirstRowOnFill && dlvTable.Items.Count > 0)
                dlvTable.Items[0].Selected = true;
        }

        /// <summary>
        /// Atualiza uma determinada linha com os dados da outra.
        /// </summary>
        /// <param name="objOldDataRow"></param>
        /// <param name="objNewDataRow"></param>
        protected void UpdateRow(DataRow objOldDataRow, DataRow objNewDataRow)
        {
            dlvTable.UpdateRow(objOldDataRow, objNewDataRow);
        }

        /// <summary>
        /// Atualiza a linha associada com o datarow passado como parametro -
        /// Utiliz da oq a da cima, mas coloquei essa aq ainda pra manter a
        /// compatibilidade.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="objNewDataRow"></param>
        protected void UpdateRow(long id, DataRow objNewDataRow)
        {
            dlvTable.UpdateRow(id, objNewDataRow);
        }

        /// <summary>
        /// Insere uma determinada linha
        /// </summary>
        /// <param name="objNewDataRow"></param>
        protected void InsertRow(DataRow objNewDataRow, int index = 0)
        {
            dlvTable.InsertRow(objNewDataRow, index);
        }

        /// <summary>
        /// Método para setar campo display como imagem contida em uma imagelist.
        /// </summary>
        /// <param name="strIconField"></param>
        /// <param name="ilsImages"></param>
        protected void SetImageIconField(string strIconField, ImageList ilsImages)
        {
            dlvTable.IconField = strIconField;
            dlvTable.SmallImageList = ilsImages;
        }

        /// <summary>
        /// Observação: o NOME do campo que o ID exibido pela imagem deve estar
        /// armazenado na propriedade Tag do Data List View.
        /// 
        /// Método para setar campo display como imagem contida em uma imagelist.
        /// </summary>
        /// <param name="ilsImages"></param>
        protected void SetImageIcon(ImageList ilsImages)
        {
            // "NO_FIELD" is the IconField value this mode uses instead of a real column name.
            dlvTable.IconField = "NO_FIELD";
            dlvTable.SmallImageList = ilsImages;
        }

        /// <summary>
        /// Ajustar o tamanho da área de controle mostrada na área inferior
        /// para mostrar a dimensão do parâmetro passado.
        /// </summary>
        /// <param name="control"></param>
        protected void AdjustEditBounds(Control control)
        {
            mhcEdit.AdjustBounds(control);
        }

        /// <summary>
        /// Insere uma coluna na listview de Exibição
        /// </summary>
        /// <param name="strFiled"></param>
        /// <param name="strAlias"></param>
        /// <param name="intWidth"></param>
        protected void AddColumnField(string strFiled, string strAlias, int intWidth)
        {
            dlvTable.AddColumnField(strFiled, strAlias, intWidth);
        }

        protected void AddColumnField(string strFiled, string strAlias, string strFormat, int intWidth)
        {
            dlvTable.AddColumnField(strFiled, strAlias, strFormat, intWidth, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Adicionar uma nova opção para inserção
        /// </summary>
        /// <param name="title">Title</param>
        /// <param name="inputCtrl">Controle de inserção</param>
        protected void AddInput(string title, InputControl inputCtrl)
        {
            // Shortcut-less overload: empty subtitle, no Ctrl modifier and Keys.Back as the key.
            AddInput(title, string.Empty, false, Keys.Back, inputCtrl);
        }

        /// <summary>
        /// Adicionar uma nova opção para inserção
        /// </summary>
        /// <param name="title">Title</param>
        /// <param name="subtitle"></param>
        /// <param name="control"></param>
        /// <param name="key"></param>
        /// <param name="inputCtrl">Controle de inserção</param>
        protected void AddInput(string title, string subtitle, bool control, Keys key, InputControl inputCtrl)
        {
            // Each added input forwards its link clicks. RemoveInput undoes this subscription.
            _inputContainer.AddInput(title, subtitle, control, key, inputCtrl);
            inputCtrl.LinkClicked += MessageControl_LinkClicked;

            // Setting InnerControl to null and back hands the container to mhcInsert again after
            // its inputs have changed.
            mhcInsert.InnerControl = null;
            mhcInsert.InnerControl = _inputContainer;
        }

        /// <summary>
        /// Remover input primeiramente adicionado na seção, free!
        /// </summary>
        /// <param name="inputControl">Controle que será removido</param>
        protected void RemoveInput(InputControl inputControl)
        {
            // Unsubscribes before removal so the removed control stops reaching
            // OnMessageLinkClicked.
            inputControl.LinkClicked -= MessageControl_LinkClicked;
            _inputContainer.RemoveInput(inputControl);
        }

        private void LateFocus()
        {
            dlvTable.Focus();
        }

        /// <summary>
        /// A null dataRow means the selection became empty; see SelectionChangedFinalDecision.
        /// </summary>
        protected virtual void FireRowSelectionChanged(DataRow dataRow)
        {
            OnRowSelectionChanged(dataRow);

            // Força a listview a pegar o foco. Necessário por causa de um método que suspende
            // todos os componentes não-visíveis comportamento da listview.
            BeginInvoke(new MethodInvoker(LateFocus));
        }

        protected virtual void FireMultiRowSelectionChanged(DataRow[] dataRows)
        {
            OnMultiRowSelectionChanged(dataRows);

            // Força a listview a pegar o foco. Necessário por causa de um método que suspende
            // todos os componentes não-visíveis comportamento da listview.
            BeginInvoke(new MethodInvoker(LateFocus));
        }

        /// <summary>
        /// Asks the subclass for the page count, treating 0 or less as 1, and only touches the page
        /// control when the count changed. If _currentPage is past the new last page it is moved
        /// there. For example, with 3 pages and _currentPage 5, CurrentPage becomes 2.
        /// </summary>
        protected void UpdatePagesControl()
        {
            int newCount = GetPagesCount(RowsPerPage, mhcFilter.Expanded);
            if (newCount <= 0) newCount = 1;

            if (newCount != lnkPageControl.PagesCount)
            {
                lnkPageControl.PagesCount = newCount;
                if (_currentPage >= lnkPageControl.PagesCount)
                    lnkPageControl.CurrentPage = lnkPageControl.PagesCount - 1;
            }
        }

        /// <summary>
        /// Reloads the current page, except on the refresh right after the filter panel opens.
        /// </summary>
        public void RefreshTable()
        {
            // When the filter panel was opened or closed since the last refresh, paging restarts
            // at page 0. On opening, the method returns without requesting data, so rows are not
            // reloaded until the next refresh with the filter open.
            if (_lastFilterState != mhcFilter.Expanded)
            {
                _lastFilterState = mhcFilter.Expanded;
                lnkPageControl.CurrentPage = 0;
                if (_lastFilterState) return;
            }

            UpdatePagesControl();
            OnBeforeRefreshTable();
            // With _currentPage 3 and filter closed this requests offset 150, length 50, hasFilter
            // false.
            OnTableUpdateRequest(RowsPerPage * _currentPage, RowsPerPage, mhcFilter.Expanded);
        }

        public void RefreshRow(DataRow objDataRow)
        {
            OnRowUpdateRequest(objDataRow);
        }

        public void AddNewRow(DataRow row)
        {
            OnAddNewRowRequest(row);
        }

        public void AddNewRow(long id)
        {
            OnAddNewRowRequest(id);
        }

        /// <summary>
        /// Default hooks do nothing. GetPagesCount yields one page, and OnRowRemoved returns false,
        /// so tlbtRemove_Click removes nothing unless a subclass overrides it.
        /// </summary>
        protected virtual int GetPagesCount(int rowsPerPage, bool hasFilter) { return 1; }
        protected virtual void OnBeforeRefreshTable() { }
        protected virtual void OnItemFill(ListViewItem item, DataRow row) { }
        protected virtual void OnTableUpdateRequest(int offset, int length, bool hasFilter) { }
        protected virtual void OnRowUpdateRequest(DataRow objOldDataRow) { }
        protected virtual void OnAddNewRowRequest(DataRow row) { }
        protected virtual void OnAddNewRowRequest(long id) { }
        protected virtual void OnRowSelectionChanged(DataRow dataRow) { }
        protected virtual void OnMultiRowSelectionChanged(DataRow[] dataRows) { }
        protected virtual bool OnRowRemoved(DataRow dataRow) { return false; }

        protected virtual void OnMessageLinkClicked(string linkName, string linkText) { }

        /// <summary>
        /// Read-only here; it changes only through the page control's CurrentPageChanged event.
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
        }

        protected int TabSelected
        {
            get { return _inputContainer.TabSelected; }
            set { _inputContainer.TabSelected = value; }
        }

        protected MultipleToolTips ShortcutTips
        {
            get
            {
                return MobjShortcutTips;
            }
        }

        protected FilterControl FilterControl
        {
            get
            {
                // The inner control must be a FilterControl or null. Any other type throws here.
                return (FilterControl)mhcFilter.InnerControl;
            }
            set
            {
                mhcFilter.InnerControl = value;
            }
        }

        /// <summary>
        /// Adapts the list's ItemFill event to the overridable OnItemFill(item, row) hook.
        /// </summary>
        private void OnItemFill(object sender, DataListViewArgs e)
        {
            OnItemFill(e.Item, e.Row);
        }

        /// <summary>
        /// Runs when the filter panel finishes expanding or collapsing. On opening it selects the
        /// filter's contents; then RefreshTable applies the page-0 reset described there.
        /// </summary>
        private void mhcFilter_ExpansionTerminated(object sender, EventArgs e)
        {
            if (mhcFilter.Expanded && FilterControl != null)
            {
                FilterControl.SelectAll();
            }

            RefreshTable();
        }

        private void mhcFilter_ExpandedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Notifies subclasses only when the insert panel opens, not when it closes.
        /// </summary>
        private void OnExpandedChanged(object sender, EventArgs e)
        {
            if (mhcInsert.Expanded)
                OnExpandedDataControls();
        }

        /// <summary>
        /// Same as OnExpandedChanged, for the edit panel.
        /// </summary>
        private void mhcEdit_ExpandedChanged(object sender, EventArgs e)
        {
            if (mhcEdit.Expanded)
                OnExpandedDataControls();
        }

        /// <summary>
        /// Activating a row opens the edit panel. Subclasses may override to change this.
        /// </summary>
        protected virtual void OnItemActivate(object sender, EventArgs e)
        {
            mhcEdit.Expanded = true;
        }

        protected void DeactivateTabExControl()
        {
            _inputContainer.DeactivateTabExControl();
        }

        /// <summary>
        /// Runs from the queue after an empty selection. If no new selection arrived in between,
        /// the flag is still set and a null selection is reported.
        /// </summary>
        private void SelectionChangedFinalDecision(object sender, EventArgs e)
        {
            if (_hasSelectionChanged)
            {
                FireRowSelectionChanged(null);
            }
        }

        /// <summary>
        /// Each item's Tag is cast to DataRow, so every list item must carry its DataRow in Tag.
        /// The remove button is enabled whenever at least one row is selected.
        /// </summary>
        private void dlvTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dlvTable.SelectedItems.Count == 1)
            {
                _hasSelectionChanged = false;
                tlbtRemove.Enabled = true;
                FireRowSelectionChanged((DataRow)dlvTable.SelectedItems[0].Tag);
            }
            else if (dlvTable.SelectedItems.Count > 1)
            {
                _hasSelectionChanged = false;
                tlbtRemove.Enabled = true;
                FireMultiRowSelectionChanged((from item in dlvTable.SelectedItems.Cast<ListViewItem>()
                    select item.Tag).Cast<DataRow>().ToArray());
            }
            else
            {
                // An empty selection is not reported at once. Moving from one row to another can
                // pass through an empty selection first, and the queued check skips the null
                // notification if a row is selected before it runs.
                _hasSelectionChanged = true;
                BeginInvoke(new EventHandler(SelectionChangedFinalDecision), new[] { sender, e });

                tlbtRemove.Enabled = false;
            }
        }
		
        /// <summary>
        /// Muda o texto do botão de remoção
        /// </summary>
        /// <param name="newText"></param>
		protected void ChangeRemoveButtonText(string newText)
		{
            tlbtRemove.Text = newText;
		}

		/// <summary>
		/// Setar o item selecionado baseado no índice e seleciona-lo.
		/// </summary>
		/// <param name="intIndex"></param>
		protected void SetSelectedIndex(int intIndex)
		{
            // Selecting an item raises SelectedIndexChanged and so the selection hooks; an index
            // outside the list throws.
            dlvTable.Items[intIndex].Selected = true;
		}

		/// <summary>
        /// Muda o estado da habilitação do botão de remover
		/// </summary>
		/// <param name="newEnableState"></param>
		protected void ChangeRemoveButtonEnabling(bool newEnableState)
		{
            tlbtRemove.Enabled = newEnableState;
		}

		/// <summary>
		/// Returns the index of the first selected item, or -1 when nothing is selected.
		/// </summary>
		protected int GetSelectedIndex()
		{
            if (this.dlvTable.SelectedItems.Count > 0)
			{
                return dlvTable.SelectedItems[0].Index;
			}
			else
			{
				return -1;
			}

		}
		/// <summary>
		/// Insere uma opção no menu de atalho.
		/// </summary>
		/// <param name="objToolStripButton"></param>
		protected void InsertMenuButton(ToolStripButton objToolStripButton)
		{
            tlbToolbar.Items.Add (objToolStripButton);
		}

		/// <summary>
		/// Insere um separador no menu de opções.
		/// </summary>
		protected void InsertSeparator()
		{
            tlbToolbar.Items.Add(new ToolStripSeparator());			
		}

		
		protected void InsertComboBox(ToolStripComboBox toolStripDropDown)
		{
            tlbToolbar.Items.Add(toolStripDropDown);
		}
		/// <summary>
		/// Returns the first selected row, or the last one when last is true, and null when none is
		/// selected. With three rows selected and last true it reads index 2.
		/// </summary>
		protected DataRow SelectedRow(bool last = false)
		{
            if (dlvTable.SelectedItems.Count > 0)
			{
                int index = last ? dlvTable.SelectedItems.Count - 1 : 0;
                return (DataRow)dlvTable.SelectedItems[index].Tag;
			}

			return null;
		}
		/// <summary>
		/// Only the first selected item is offered to OnRowRemoved, and it is removed from the list
		/// only when the hook returns true.
		/// </summary>
		private void tlbtRemove_Click(object sender, EventArgs e)
		{
            if (dlvTable.SelectedItems.Count > 0)
            {
                ListViewItem item = dlvTable.SelectedItems[0];

                if (OnRowRemoved((DataRow)item.Tag))
                {
                    // After removal the item that moved into the same index is selected, or the
                    // new last item if the removed one was last. Removing index 4 of 5 leaves 4
                    // items, so index 3 is selected.
                    int index = item.Index;
                    item.Remove();
                    if (dlvTable.Items.Count > 0)
                    {
                        if (index < dlvTable.Items.Count)
                            dlvTable.Items[index].Selected = true;
                        else
                            dlvTable.Items[dlvTable.Items.Count - 1].Selected = true;
                    }
                    // The page count is recomputed because removal changes how many rows exist.
                    UpdatePagesControl();
                }
            }
		}
		
		
		/// <summary>
		/// The Delete key acts only while the remove button is enabled, so it follows the same
		/// rules as clicking it.
		/// </summary>
		private void dlvTable_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.KeyCode == Keys.Delete && tlbtRemove.Enabled)
            {
                tlbtRemove_Click(this, EventArgs.Empty);
            }
		}
		
        /// <summary>
        /// Dispara os atalhos para + perto, caso nao tenha disparado vai para o separador,
        /// depois envia para os filhos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public virtual void SolveShortcut (object sender, KeyEventArgs e)
		{     
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.R:
                        mhcInsert.Expanded = !mhcInsert.Expanded;
                        break;

                    case Keys.E:
                        mhcEdit.Expanded = !mhcEdit.Expanded;
                        break;

                    case Keys.F:
                        mhcFilter.Expanded = !mhcFilter.Expanded;
                        break;
                }
            }

            if (e.SuppressKeyPress == false)
            {
                ShortcutSender.Send(sender, e, Controls);
            }

            if (e.SuppressKeyPress == false)
            {
                _editContainer.SolveShortcut(sender, e);
            }
		}

        /// <summary>
        /// Shows this form's tooltips, both containers' shortcuts and the shortcuts inside the
        /// insert container. HideShortcuts reverses each step.
        /// </summary>
        public virtual void ShowShortcuts()
        {
            MobjShortcutTips.ShowAll();
            _inputContainer.ShowShortcuts();
            _editContainer.ShowShortcuts();
            ShortcutSender.Show(_inputContainer);
        }

        public virtual void HideShortcuts()
        {
            MobjShortcutTips.HideAll();
            _inputContainer.HideShortcuts();
            _editContainer.HideShortcuts();
            ShortcutSender.Hide(_inputContainer);
        }

        /// <summary>
        /// Copies the page control's value, clamping negatives to 0, and reloads that page.
        /// </summary>
        private void lnkPageControl_CurrentPageChanged(object sender, EventArgs e)
        {
            _currentPage = lnkPageControl.CurrentPage;
            if (_currentPage < 0)
                _currentPage = 0;
            RefreshTable();
        }

        /// <summary>
        /// O evento de apagar sos linhas do dlt não recalcula a quantidade de páginas com o refreshTable, nessa sessão tem um resumé
        /// por conta do evento de apagar as linhas, pois ele chama dlvTabel.Items.Add e o evento de apagar chama refreshtable diretamente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RefreshTableRequest(object sender, EventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Inserts the event's row at the top of the list (index 0).
        /// </summary>
        public void InsertRowRequest(object sender, TableSectionArgs e)
        {
            InsertRow(e.Row, 0);
        }

        /// <summary>
        /// Replaces e.Row in the list with e.NewRow.
        /// </summary>
        public void UpdateRowRequested(object sender, TableSectionArgs e)
        {
            UpdateRow(e.Row, e.NewRow);
        }

        protected virtual void OnExpandedDataControls()
        {

        }

        public void RefreshSubSections()
        {
        }

        /// <summary>
        /// Clean up any resources being used in method InitializeComponent.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components before the base form's own cleanup.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableForm));
            this.plnTableForm = new System.Windows.Forms.Panel();
            this.mhcFilter = new TalnoZa.MotionHiddenContainer();
            this.dlvTable = new TalnoZa.ListView.DataListView();
            this.mhcInsert = new TalnoZa.MotionHiddenContainer();
            this.mhcEdit = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tlbToolbar = new System.Windows.Forms.ToolStrip();
            this.tlbtRemove = new System.Windows.Forms.ToolStripButton();
            this.lnkPageControl = new TalnoZa.Navigation.Pages.LinkPageControl();
            this.asyncUpdateTable = new System.ComponentModel.BackgroundWorker();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pnlUserArea.SuspendLayout();
            this.pnlInputsArea.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tlbToolbar.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScroll = true;
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 362);
            this.pnlUserArea.Controls.Add(this.dlvTable);
            this.pnlUserArea.Controls.Add(this.panel2);
            this.pnlUserArea.Controls.Add(this.mhcFilter);
            this.pnlUserArea.Controls.Add(this.mhcEdit);
            this.pnlUserArea.Controls.Add(this.mhcInsert);
            this.pnlUserArea.Location = new System.Drawing.Point(0, 74);
            this.pnlUserArea.Size = new System.Drawing.Size(846, 362);
            // 
            // panel1
            // 
            this.plnTableForm.Dock = System.Windows.Forms.DockStyle.Right;
            this.plnTableForm.Location = new System.Drawing.Point(166, 0);
            this.plnTableForm.Name = "panel1";
            this.plnTableForm.Size = new System.Drawing.Size(299, 113);
            this.plnTableForm.TabIndex = 0;
            // 
            // mhcFilter
            // 
            this.mhcFilter.Caption = "Consultar...";
            this.mhcFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcFilter.Expanded = false;
            this.mhcFilter.InnerControl = null;
            this.mhcFilter.Location = new System.Drawing.Point(0, 40);
            this.mhcFilter.Name = "mhcFilter";
            this.mhcFilter.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.mhcFilter.Size = new System.Drawing.Size(846, 21);
            this.mhcFilter.TabIndex = 3;
            this.mhcFilter.ExpandedChanged += new System.EventHandler(this.mhcFilter_ExpandedChanged);
            this.mhcFilter.ExpansionTerminated += new System.EventHandler(this.mhcFilter_ExpansionTerminated);
            // 
            // dlvTable
            // 
            this.dlvTable.DataSource = null;
            this.dlvTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvTable.FullRowSelect = true;
            this.dlvTable.HideSelection = false;
            this.dlvTable.Location = new System.Drawing.Point(0, 87);
            this.dlvTable.MultiSelect = false;
            this.dlvTable.Name = "dlvTable";
            this.dlvTable.SelectFirstRowOnFill = true;
            this.dlvTable.ShowItemToolTips = true;
            this.dlvTable.Size = new System.Drawing.Size(846, 275);
            this.dlvTable.TabIndex = 4;
            this.dlvTable.UseCompatibleStateImageBehavior = false;
            this.dlvTable.View = System.Windows.Forms.View.Details;
            this.dlvTable.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.OnItemFill);
            this.dlvTable.ItemActivate += new System.EventHandler(this.OnItemActivate);
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.dlvTable_SelectedIndexChanged);
            this.dlvTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlvTable_KeyDown);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Caption = "Cadastrar...";
            this.mhcInsert.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcInsert.Expanded = false;
            this.mhcInsert.InnerControl = null;
            this.mhcInsert.Location = new System.Drawing.Point(0, 0);
            this.mhcInsert.Name = "mhcInsert";
            this.mhcInsert.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.mhcInsert.Size = new System.Drawing.Size(846, 20);
            this.mhcInsert.TabIndex = 5;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Caption = "Alterar...";
            this.mhcEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcEdit.Expanded = false;
            this.mhcEdit.InnerControl = null;
            this.mhcEdit.Location = new System.Drawing.Point(0, 20);
            this.mhcEdit.Name = "mhcEdit";
            this.mhcEdit.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.mhcEdit.Size = new System.Drawing.Size(846, 20);
            this.mhcEdit.TabIndex = 6;
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Controls.Add(this.hdHeader);
            this.pnlInputsArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInputsArea.Location = new System.Drawing.Point(0, 0);
            this.pnlInputsArea.Name = "pnlInputsArea";
            this.pnlInputsArea.Size = new System.Drawing.Size(846, 73);
            this.pnlInputsArea.TabIndex = 2;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.Image = null;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Margin = new System.Windows.Forms.Padding(0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(846, 73);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tlbToolbar);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 61);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(846, 26);
            this.panel2.TabIndex = 7;
            // 
            // tlbToolbar
            // 
            this.tlbToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlbtRemove});
            this.tlbToolbar.Location = new System.Drawing.Point(0, 0);
            this.tlbToolbar.Name = "tlbToolbar";
            this.tlbToolbar.Size = new System.Drawing.Size(846, 25);
            this.tlbToolbar.TabIndex = 0;
            // 
            // tlbtRemove
            // 
            this.tlbtRemove.Enabled = false;
            this.tlbtRemove.Image = ((System.Drawing.Image)(resources.GetObject("tlbtRemove.Image")));
            this.tlbtRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlbtRemove.Name = "tlbtRemove";
            this.tlbtRemove.Size = new System.Drawing.Size(74, 22);
            this.tlbtRemove.Text = "&Remover";
            this.tlbtRemove.Click += new System.EventHandler(this.tlbtRemove_Click);
            // 
            // lnkPageControl
            // 
            this.lnkPageControl.CurrentPage = 0;
            this.lnkPageControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lnkPageControl.Location = new System.Drawing.Point(0, 436);
            this.lnkPageControl.Name = "lnkPageControl";
            this.lnkPageControl.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lnkPageControl.PagesCount = 15;
            this.lnkPageControl.Size = new System.Drawing.Size(846, 42);
            this.lnkPageControl.TabIndex = 2;
            this.lnkPageControl.CurrentPageChanged += new System.EventHandler(this.lnkPageControl_CurrentPageChanged);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.pnlInputsArea);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(846, 74);
            this.panelTop.TabIndex = 3;
            // 
            // TableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(846, 478);
            this.Controls.Add(this.lnkPageControl);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TableForm";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.lnkPageControl, 0);
            this.Controls.SetChildIndex(this.pnlUserArea, 0);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlInputsArea.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tlbToolbar.ResumeLayout(false);
            this.tlbToolbar.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
