using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using TalnoZa.Patterns;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using System.ComponentModel;
using Caldazo.Academy.FinancesPlugin.Properties;

namespace Caldazo.Academy.FinancesPlugin.Sections {
    /// <summary>
    /// Classe que representa o controle de seção de cargos
    /// </summary>
    [PermissionRequired("Secretaria\\Cargos\\Visualizar Seção")]
    public class OfficeSectionControl : TableSectionControl
    {
        /// <summary>
        /// ID do cargo 'Professor'
        /// </summary>
        private const long TeacherOfficeId = 1;

        // Controle de filtro
        private readonly OfficeFilterControl _filter = new OfficeFilterControl();
        private IContainer components;
        private ImageList imageListIcon;

        // Controle de entrada dos cargos para edição
        private readonly OfficeInputControl _editControl = new OfficeInputControl();

        /// <summary>
        /// Flag que indica se foi realizada remoção de algum cargo
        /// </summary>
        private bool _wasOfficeRemoved;

        /// <summary>
        /// Construtor do controle de seção
        /// </summary>
        public OfficeSectionControl()
        {
            // Must run first, because ConfigGridHeaders passes imageListIcon, which is created
            // here.
            InitializeComponent();

            // Include the input control
            AddInput("Cargos", new OfficeInputControl());
            // Selects the "Cargos" input added just above, which is the only tab.
            TabSelected = 0;

            // Define o controle de filtro
            FilterControl = _filter;

            // Configura o grid
            ConfigGridHeaders();

            // Configura o controle de edição
            this._editControl.InputRole = InputControl.InputRoles.Edit;
            // A single edit control is reused for every selected row, and its role is always
            // update.
            AdjustEditBounds(this._editControl);

            // Preenche o grid
            RefreshTable();
        }

        /// <summary>
        /// Preenche o grid de acordo com o número da página exibida
        /// </summary>
        /// <param name="offset">Offset de resultados de busca</param>
        /// <param name="length">Tamanho de resultados exibidos por página</param>
        /// <param name="hasFilter">Diz se tem filtro ou não</param>
        /// <returns>0 para manter na mesma página, -1 ignora sinal</returns>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Preenche a tabela com os dados do banco de dados
            FillTable(Office.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty));
            // Office.SelectToGridView receives only the filter text, or an empty string when no
            // filter is active. -1 tells the caller to ignore the page signal.
            return -1;
        }

        private delegate int GetPagesCountHandler(int rowsPerPage , string find, string strProductType );

        /// <summary>
        /// Retorna o número de páginas de acordo com o registro por página passado por parâmetro
        /// </summary>
        /// <param name="rowsPerPage"> Número de regitros por página </param>
        /// <param name="hasFilter"> Informa se há filtro ativo </param>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Chama a contagem de páginas
            var waitForCount = new WaitThread<int, GetPagesCountHandler>(this,
                                                                      Office.GetPagesCount);
            // Uses the same filter rule as the table fill so page count and contents agree. The
            // third argument is always the fixed string "1".
            return waitForCount.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty,
                                        "1");
        }

        /// <summary>
        /// Faz a atualização de uma linha do grid
        /// </summary>
        /// <param name="oldDataRow"> Linha a ser atualizada </param>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Reloads the row from the database and swaps it into the grid. The edit control then
            // receives the new row, not the old one.
            DataRow newDataRow = Office.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
            this._editControl.InputDataRow = newDataRow;
        }

        /// <summary>
        /// Trata o evento de troca de linha selecionada no grid
        /// </summary>
        /// <param name="dataRow"> DataRow que pertence a linha selecionada no grid </param>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // Verifica se não é um dataRow nulo
            if ((dataRow != null) && (Convert.ToInt64(dataRow["ID"]) != TeacherOfficeId))
            {
                // Only a non-null row that is not the teacher position (ID 1) gets the edit
                // control. Otherwise EditControl is null, so the teacher position cannot be edited
                // from the grid.
                this.EditControl = this._editControl;
                this.EditControl.InputDataRow = dataRow;
                this.EditControl = this._editControl;
                this.EditControl.InputDataRow = dataRow;
            }
            else
                this.EditControl = null;
        }

        /// <summary>
        /// Trata o evento de requisição de remoção de linha
        /// </summary>
        /// <param name="dataRow"> DataRow que pertence a linha de ser removida </param>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Verifica a permissão...
            _wasOfficeRemoved = false;
            SingletonPattern<PermissionManager>.
                Instance.Evaluate(() => RemoveOffice(dataRow));
            // RemoveOffice sets this flag inside Evaluate. The method returns whether a delete
            // happened.
            return _wasOfficeRemoved;
        }

        /// <summary>
        /// Configura aspecto do grid
        /// </summary>
        private void ConfigGridHeaders()
        {
            // Define a coluna de descrição
            AddColumnField("DESCRIPTION", "Descrição", 609);

            // Seta icone do cabeçalho de sessão
            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// Remove o cargo presente na linha para o qual o dataRow aponta
        /// </summary>
        /// <param name="dataRow"> DataRow </param>
        [PermissionRequired("Secretaria\\Cargos\\Remover")]
        public void RemoveOffice(DataRow dataRow)
        {
            // The teacher ID is checked again here, so removal never deletes it even if this
            // method is reached for that row. Any answer other than Yes, a null row, or the
            // teacher row sets the flag to false.
            if ((dataRow != null) && (Convert.ToInt64(dataRow["ID"]) != TeacherOfficeId) && (
                MessageBox.Show(this, String.Format(
									"Você deseja remover o cargo '{0}' ?", dataRow["DESCRIPTION"]),
										"Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
										== DialogResult.Yes))
            {
                // Deleta o registro
                var selectedOffice = new Office(Convert.ToInt64(dataRow["ID"]));
                selectedOffice.Delete();
                // Set only after Delete returns.
                _wasOfficeRemoved = true;
            }
            else _wasOfficeRemoved = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OfficeSectionControl));
            this.imageListIcon = new ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os cargos de funcioná" +
    "rios existentes em sua academia.";
            this.hdHeader.Image = Resources.office_48;
            this.hdHeader.Title = "Cargos";
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // OfficeSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = Resources.office_32;
            this.Name = "OfficeSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
