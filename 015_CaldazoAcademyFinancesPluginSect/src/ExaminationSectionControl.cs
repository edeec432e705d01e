using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    /// <summary>
    /// Seção de Exames
    /// </summary>
    [PermissionRequired("Secretaria\\Exames\\Visualizar Seção")]
    [SectionPermissionRequired("Secretaria\\Seção de Exames")]
    public class ExaminationSectionControl : TableSectionControl
    {
        private bool _wasExaminationRemoved;

        /// <summary>
        /// Must match the parameter list of Examination.GetPagesCount so WaitThread can bind that
        /// method to it.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        private IContainer components;
        private ImageList imageListIcon;

        private ExaminationFilterControl _filter = new ExaminationFilterControl();
        /// <summary>
        /// Used only for editing a selected row. The insert tab gets its own
        /// ExaminationInputControl in the constructor.
        /// </summary>
        private ExaminationInputControl _editControl = new ExaminationInputControl();

        public ExaminationSectionControl()
        {
            InitializeComponent();

            // Adiciona o controle de Inputs de exames
            AddInput("Exames", new ExaminationInputControl());

            // Número da aba que o painel de linha de comando está selecionado
            TabSelected = 0;

            // Associa o painel de filtro ao painel de filtro controlado pela seção
            FilterControl = _filter;

            //__________________________________________________________________
            // CONFIGURACÕES DO LISTVIEW_:

            // Configuração para as colunas
            ConfigGridHeaders();
            //__________________________________________________________________
            // CONFIGURACÕES DO INPUT_:

            _editControl.InputRole = InputControl.InputRoles.Edit;

            AdjustEditBounds(_editControl);

            // Atualiza o painel (tabela) com seus respectivos valores
            RefreshTable();
        }

        /// <summary>
        /// Sobrecarga os métodos abstratos para preenchimento da tabela com os dados do DB.
        /// </summary>
        /// <param name="offset">Início do preenchimento.</param>
        /// <param name="length">Número de registros.</param>
        /// <param name="hasFilter">Flag com operação de filtro.</param>
        /// <returns>Número de registros na consulta.</returns>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Offset and length are not passed on. The query takes only the filter text, which is
            // empty when there is no filter.
            FillTable(Examination.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            // Não está sendo usado ordenação
            return -1;
        }

        /// <summary>
        /// Retorna o numero de paginas para retornar os dados em forma de paginação
        /// </summary>
        /// <param name="rowsPerPage"></param>
        /// <param name="hasFilter"></param>
        /// <returns></returns>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            // Cria Thread para acesso ao banco em uma thread separada
            var th = new WaitThread<int, GetPagesCountHandler>(this, Examination.GetPagesCount);

            // Follows the same filter text rule as the fill. The third argument is fixed at "1".
            return th.Execute(rowsPerPage, hasFilter ? _filter.FilterText : string.Empty, "1");
        }
      
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow row = Examination.SelectRow(oldDataRow);
            
            // Atualiza a tabela
            UpdateRow(oldDataRow, row);

            // Atualiza os controles
            _editControl.InputDataRow = row;
        }
 
        /// <summary>
        /// Realiza tarefas quando a linha de comando é selecionada
        /// </summary>
        /// <param name="dataRow">Content the data to be inserted</param>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                // Disabilita o uso dos controles pelo modo de inserção
                EditControl = _editControl;

                // Atualiza os dados nas caixas de edição
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                // Habilita o uso dos controles pelo modo de inserção
                EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // RemoveExamination reports its outcome through _wasExaminationRemoved, which is read
            // once Evaluate returns.
            _wasExaminationRemoved = false;
            PermissionManager.Instance.Evaluate(() => this.RemoveExamination(dataRow));

            return _wasExaminationRemoved;
        }

        private void ConfigGridHeaders()
        {
            // NAME must match a column returned by Examination.SelectToGridView.
            AddColumnField("NAME", "Nome", 609);

            SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// Remove o exame informado
        /// </summary>
        /// <param name="dataRow">Linha com o exame a ser removido</param>
        [PermissionRequired("Secretaria\\Exames\\Remover")]
        public void RemoveExamination(DataRow dataRow)
        {
            // A null row never shows the prompt. Both a null row and a "No" answer report not
            // removed.
            if (dataRow != null &&
                MessageBox.Show(this, string.Format("Você deseja remover o exame '{0}'?", dataRow["NAME"]),
                                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Remove o exame
                var examination = new Examination(Convert.ToInt64(dataRow["ID"]));
                // Any failure in Delete is reported as a dependency error and counts as not
                // removed.
                try
                {
                    examination.Delete();
                    _wasExaminationRemoved = true;
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format("Não é possível remover o Exame '{0}'.", dataRow["NAME"]),
                     "Erro de Dependência", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _wasExaminationRemoved = false;
                }
            }
            else
	        {
                _wasExaminationRemoved = false;
	        }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The icon list is loaded from this control's resource stream, and image 0 gets the key
        /// goal-16.png.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ExaminationSectionControl));
            imageListIcon = new ImageList(components);
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os exames que os alunos de sua academia podem fazer.";
            hdHeader.Image = Properties.Resources.examination_48;
            hdHeader.Title = "Exames";
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "goal-16.png");
            // 
            // ExaminationSectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            this.Image = Properties.Resources.examination_32;
            Name = "ExaminationSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
