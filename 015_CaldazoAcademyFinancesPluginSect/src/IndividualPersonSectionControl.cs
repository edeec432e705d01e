using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using TalnoZa.Patterns;
using TalnoZa.ListView;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    /// <summary>
    ///   Implementação de Seção Pessoas
    /// </summary>
    [PermissionRequired("Secretaria\\Pessoas\\Visualizar Seção")]
    public partial class IndividualPersonSectionControl : TableSectionControl
    {
        /// <summary>
        ///   Campo de Filtro da Seção
        /// </summary>
        private readonly GenericFilterControl _filter = new GenericFilterControl();

        /// <summary>
        ///   Campo de Dado da Seção
        /// </summary>
        private readonly IndividualPersonDataInputControl _editControl = new IndividualPersonDataInputControl();

        /// <summary>
        ///   Guia da Seção que mostra o histórico
        /// </summary>
        private readonly PaymentSubTableControl _historySubTableControl = new PaymentSubTableControl();

        /// <summary>
        ///   Construtor da Seção
        /// </summary>
        public IndividualPersonSectionControl()
        {
            // Must run first: ConfigGridHeaders uses imageListIcon, and later lines use mhcHistory
            // and lblComments, which exist only after this call.
            InitializeComponent();

            // The insert input is its own instance, separate from _editControl, so inserting and
            // editing never share one control.
            AddInput("", new IndividualPersonDataInputControl { SectionOwner = this });

            _editControl.SectionOwner = this;
            DeactivateTabExControl();
            TabSelected = 0;
            FilterControl = _filter;
            ConfigGridHeaders();
            mhcHistory.InnerControl = _historySubTableControl;
            _historySubTableControl.SectionOwner = this;
            // Only _editControl is put in the Edit role; the insert input keeps its default role.
            _editControl.InputRole = InputControl.InputRoles.Edit;

            AdjustEditBounds(_editControl);

            // Runs last because loading the table reads _filter and the columns set up above.
            RefreshTable();
        }

        /// <summary>
        ///   Método evento que ocorre durante a carga da tabela
        /// </summary>
        /// <param name="offset"> Índice do Primeiro Registro </param>
        /// <param name="length"> Número de Linhas carregadas a partir do Índice </param>
        /// <param name="hasFilter"> Campo booleano que informa se a árvore de dados é filtrada </param>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // When hasFilter is false an empty string is passed, so leftover text in the filter
            // box never narrows the rows.
            FillTable(
                Person.SelectToGridView(offset, length, hasFilter ? _filter.FilterText : string.Empty),
                false);
            return -1;
        }

        /// <summary>
        ///   Recupera número de páginas na tabela
        /// </summary>
        /// <param name="rowsPerPage"> Número de linhas por página </param>
        /// <param name="hasFilter"> Campo booleano que informa se a árvore de dados é filtrada </param>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Uses the same filter rule as OnTableUpdateRequest, so the page count matches the
            // rows that are loaded.
            var getPagesCountThread =
                new WaitThread<int, GetPagesCountHandler>(this, new GetPagesCountHandler(Person.GetPagesCount));

            return getPagesCountThread.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty);
        }

        /// <summary>
        ///   Método de atualização de registro
        /// </summary>
        /// <param name="oldDataRow"> Linha de Antigo Registro atualizado </param>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Replaces the grid row with a fresh one from Person.SelectRow, then points the edit
            // control at it so it stops editing the replaced row.
            DataRow newDataRow = Person.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
            _editControl.InputDataRow = newDataRow;
        }

        /// <summary>
        ///   Método evento indica troca das seleção da linha na grade
        /// </summary>
        /// <param name="dataRow"> Dados da nova linha selecionada </param>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            LoadLabel(dataRow);
            UpdateInputControls(dataRow);
        }

        /// <summary>
        ///   Método de remoção de registro
        /// </summary>
        /// <param name="dataRow"> Linha do registro a ser removido </param>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Goes through PermissionManager.Evaluate as an expression, and RemovePerson carries
            // the Remover permission.
            Expression<Action> removePersonExpression = () => RemovePerson(dataRow);
            _wasPersonRemoved = false;

            SingletonPattern<PermissionManager>.Instance.Evaluate(
                removePersonExpression);

            // An Action expression cannot return a value, so the outcome comes back through the
            // field that RemovePerson sets.
            return _wasPersonRemoved;
        }

        /// <summary>
        ///   Configuração do Cabeçalho da Grade
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("CODE", "Código", 100);
            AddColumnField("NAME", "Nome", 300);
            AddColumnField("COMMENTS", "Cadastros", 380);
            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// Test sobre interdependências a serem rompidas em outras seções ao se removar
        /// pessoas.
        /// </summary>
        /// <param name="dataRow">DataRow da pessoa a ser removida</param>
        [PermissionRequired("Secretaria\\Pessoas\\Remover")]
        public void RemovePerson(DataRow dataRow)
        {
            var person = new Person(Convert.ToInt64(dataRow["ID"]));
            // The person with Id 2 is refused before any confirmation is shown.
            if (person.Id == 2)
            {
                MessageBox.Show("Não é possível a pessoa Caldazo!");
                return;
            }

            if (MessageBox.Show(this, string.Format("Você deseja remover o registro de '{0}' ?", dataRow["NAME"]),
                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // Any exception from Delete opens the merge dialog, and that dialog's
                    // WasPersonRemoved becomes the result.
                    person.Delete();

                    _wasPersonRemoved = true;
                }
                catch
                {
                    using (var dlgComplete = new Dialogs.DlgPersonUnion(person.Id))
                    {
                        dlgComplete.ShowDialog();
                        _wasPersonRemoved = dlgComplete.WasPersonRemoved;
                    }
                }
            }
            else
            {
                _wasPersonRemoved = false;
            }
        }

        /// <summary>
        /// Atualiza inclusão de estágio de experiência ou troca de função
        /// </summary>
        /// <param name="dataRow"> DataRow da linha selecionada da tabela de pessoas </param>
        public void UpdateInputControls(DataRow dataRow)
        {
            // Set before the null check, so the history always follows the current selection,
            // including when nothing is selected.
            _historySubTableControl.Row = dataRow;
            if (dataRow != null)
            {
                // EditControl is assigned before its InputDataRow is set.
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcHistory.Caption = string.Format("Pagamentos de {0}", dataRow["NAME"]);
            }
            else
            {
                EditControl = null;
                mhcHistory.Caption = string.Format("Pagamentos de Pessoa");
            }
        }


        /// <summary>
        /// Método de inserção de novo registro
        /// </summary>
        /// <param name="newRow">Linha com dados do novo registro a ser adicionado</param>
        protected override void OnAddNewRowRequest(DataRow newRow)
        {
            // LoadLabel and InsertRow use the row from Person.SelectRow, not newRow.
            DataRow newDataRow = Person.SelectRow(newRow);

            LoadLabel(newDataRow);

            InsertRow(newDataRow);
        }

        /// <summary>
        /// Monta a legenda da seção
        /// </summary>
        /// <param name="dataRow">Linha da pessoa a ser mostrada no título da seção</param>
        private void LoadLabel(DataRow dataRow)
        {
            if (dataRow == null)
            {
                return;
            }

            
            // Without comments the label is cleared, so the previous person's reminder does not
            // remain.
            lblComments.Text = dataRow["COMMENTS"].ToString().Length > 0 ? "Lembrete: " : string.Empty;

            // i is 1-based. At every multiple of 100, a line break takes that character's place
            // instead of being added beside it. For 250 characters: 1–99, break, 101–199, break,
            // 201–250.
            for (var i = 1; i <= dataRow["COMMENTS"].ToString().Length; i++)
            {
                lblComments.Text +=
                    (i % 100 == 0) ? Environment.NewLine : dataRow["COMMENTS"].ToString().Substring(i - 1, 1);
            }
        }

        private delegate int GetPagesCountHandler(int rowsPerPage, string find);

        void dlvTable_ItemFill(object sender, DataListViewArgs e)
        {
            var type = string.Empty;
            // A person can hold several roles, and each one found adds its word. With none, the
            // text is empty.
            if (e.Row["pupil_id"] != DBNull.Value)
            {
                type += "Aluno ";
            }

            if (e.Row["employee_id"] != DBNull.Value)
            {
                type += "Funcionário ";
            }

            if (e.Row["visitor_id"] != DBNull.Value)
            {
                type += "Visitante ";
            }

            if (e.Row["personal_trainer_id"] != DBNull.Value)
            {
                type += "Personal Trainer";
            }

            e.Item.SubItems[3].Text = type;
        }

        public event EventHandler OnHistorySubTableRefreshTable;

        private bool _wasPersonRemoved;
    }
}
