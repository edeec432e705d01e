/*
 * Shows the fingerprint reader records in a filterable grid section. The section adds an edit
 * panel for the selected row, toolbar buttons to start and stop a reader, and a button that opens
 * the reader provider's own configuration dialog. The table is loaded through OnTableUpdateRequest
 * with the filter text. Selecting a row binds the shared _editControl and sets the start and stop
 * buttons from whether FingerprintReaderManager holds a provider for that row's ID. Removing a row
 * asks for confirmation, stops a running provider after a second confirmation, and then deletes
 * the record.
 */
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Properties;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Filters;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections
{
    /// <summary>
    /// Seção dos leitores ?
    /// </summary>
    public class FingerprintReaderSectionControl : Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        #region Private Fields
        /// <summary>
        /// Start and stop are enabled only while a row is selected, and always as opposites, by
        /// OnSelectedIndexChanged.
        /// </summary>
        private readonly ToolStripButton _tsbStart;
        private readonly ToolStripButton _tsbStop;
        private IContainer components;
        private readonly FingerprintReaderFilterControl _filter = new FingerprintReaderFilterControl();
        /// <summary>
        /// One edit panel is reused for every selected row. It is rebound in OnRowSelectionChanged
        /// and refilled in OnRowUpdateRequest.
        /// </summary>
        private readonly FingerprintReaderInputControl _editControl = new FingerprintReaderInputControl();
        private ImageList imageListIcon;
        #endregion
        #region Construtores
        /// <summary>
        /// Construtor padrão para seção ?
        /// </summary>
        public FingerprintReaderSectionControl()
        {
            // Construtor gerado pelo form
            InitializeComponent();

            // The input tab gets its own new instance, separate from _editControl, so the tab and
            // the edit panel never share a control.
            AddInput("Leitores Biométricos", new FingerprintReaderInputControl());
            TabSelected = 0; // Primeira aba

            // Pré configura o filtro
            FilterControl = _filter;

            // Configura cabeçalhos da grade
            ConfigGridHeaders();

            // Configura o controle de detalhe
            _editControl.InputRole = Academy.Lib.Sections.Inputs.InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            _tsbStart = new ToolStripButton("Iniciar leitor");
            _tsbStop = new ToolStripButton("Parar leitor");
            // Both buttons start disabled because no row is selected yet; OnSelectedIndexChanged
            // later turns one of them on.
            _tsbStart.Enabled = _tsbStop.Enabled = false;

            _tsbStart.Click += OnTsbStartClick;
            _tsbStop.Click += OnTsbStopClick;

            InsertMenuButton(_tsbStart);
            InsertMenuButton(_tsbStop);
            

            var tsbConfig = new ToolStripButton("Parâmetros de Configuração");
            tsbConfig.Click += OnTsConfigClick;
            InsertToolItem(0, tsbConfig);

            // This runs after the filter and the column headers are configured, so the first load
            // already uses them.
            RefreshTable();
        }

        #endregion
        #region Private Methods

        void OnTsConfigClick(object sender, EventArgs e)
        {
            var row = SelectedRow();
            if (row != null)
            {
                var classType = row["PROVIDER_CLASS"].ToString();
                var fr = new FingerprintReader(Convert.ToInt64(row["ID"]));
                // PROVIDER_CLASS holds two parts separated by ';': an assembly file path relative
                // to the application base directory, and the full name of a type inside it. That
                // type is created with its parameterless constructor and cast to
                // IFingerprintReaderProvider.
                var fingerprintReaderProvider = (IFingerprintReaderProvider)Activator.CreateInstance(AssemblyUtil.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + classType.Split(';')[0]).GetType(classType.Split(';')[1]));
                fingerprintReaderProvider.ProviderData = fr.ProviderData;
                fingerprintReaderProvider.HostName = DataConvert.ToString(row["ADDRESS"], "");
                // The edited provider data is copied back and saved only when the provider's
                // dialog returns OK; any other result discards the changes.
                if (fingerprintReaderProvider.ShowConfigData() == DialogResult.OK)
                {
                    fr.ProviderData = fingerprintReaderProvider.ProviderData;
                    fr.Update();
                }
            }
        }

        private void OnTsbStartClick(object sender, EventArgs e)
        {
            
            var row = SelectedRow();
            if (row == null)
            {
                return;
            }

            // When a row is selected, this handler only disables the start button.
            _tsbStart.Enabled = false;
        }

        private void OnTsbStopClick(object sender, EventArgs e)
        {
            var row = SelectedRow();
            if (row == null)
            {
                return;
            }
            // The reader is stopped through the manager by its record ID before the stop button is
            // disabled.
            FingerprintReaderManager.Instance.RemoveProvider(Convert.ToInt64(row["ID"]));
            
            _tsbStop.Enabled = false;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var row = SelectedRow();
            // Both buttons are cleared first, so an empty selection leaves them disabled.
            _tsbStop.Enabled = _tsbStart.Enabled = false;
            if (row == null)
            {
                return;
            }
            // A reader that has a provider in the manager counts as running, so only stop is
            // offered; otherwise only start is. The lower-case "id" still resolves to the ID
            // column because DataRow column lookup falls back to a case-insensitive match.
            _tsbStop.Enabled = FingerprintReaderManager.Instance.ProviderExists(Convert.ToInt64(row["id"]));
            _tsbStart.Enabled = !_tsbStop.Enabled;
        }

        /// <summary>
        /// Preenche o conteúdo do item a ser exibido na lista com base no registro
        /// passado ?
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
        }

        /// <summary>
        /// Configura os cabeçalhos da grade ?
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("PROVIDER_NAME", "Nome", 300);
            AddColumnField("MODEL_NAME", "Modelo", 309);
            // This passes the image list created in InitializeComponent, which adds no images to
            // it there.
            SetImageIcon(imageListIcon);
            
        }
        #endregion

        #region Interface Impl.System.IDisposable
        /// <summary>
        /// Dispose() chama este método no interesse de um objeto para liberar seus recursos. Processar ?
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageListIcon, so disposing it also releases the image list.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Override Methods

        /// <summary>
        /// Obtém acesso ao cadastro dos leitores biométricos para preenchimento da tabela ?
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // offset and length are not used, and the whole SelectToGridView result is loaded each
            // time. The filter text is applied only when hasFilter is true; otherwise an empty
            // filter is passed.
            FillTable(FingerprintReader.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            return -1;
        }

        /// <summary>
        /// Responde requisições de atualização de dados de uma linha ?
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Obtém a linha atual
            DataRow row = FingerprintReader.SelectRow(oldDataRow);

            // Atualiza a linha na grade
            UpdateRow(oldDataRow, row);

            // Preenche o controle de detalhes
            _editControl.InputDataRow = row;
        }

        /// <summary>
        /// Método disparado quando a seleção da grade é alterada ?
        /// </summary>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // Verifica se a linha é válida
            if (dataRow != null)
            {
                // Associa o editor de detalhes
                EditControl = _editControl;

                // Carrega os dados
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                // Nenhum editor
                EditControl = null;
            }
        }

        /// <summary>
        /// Responde requisições de remoção de linhas da grade ?
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Verifica a linha
            if (dataRow == null)
            {
                // Returning false tells the base section that the row was not removed.
                return false;
            }

            // Obtém o identificador do leitor
            var modelName = Convert.ToInt64(dataRow["ID"]);

            // Confirma a exclusão
            if (MessageBox.Show(this, string.Format("Você deseja remover o leitor biométrico '{0}' ?", modelName),
                                "Atenção", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return false;
            }

            // A running provider is stopped through the manager before the record is deleted.
            // Declining this second prompt leaves both the provider and the record untouched.
            if (FingerprintReaderManager.Instance.ProviderExists(modelName))
            {
                // Este provedor se encontra em execução, para parar ?
                if (MessageBox.Show(this, "Este leitor se encontra em execução, parar e remover mesmo assim?",
                                    "Atenção",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return false;
                }

                // Encerra o funcionamento do provedor do leitor
                FingerprintReaderManager.Instance.RemoveProvider(modelName);
            }

            // A fresh FingerprintReader is built from the row's ID to delete the record, and
            // returning true reports the removal.
            new FingerprintReader(Convert.ToInt64(dataRow["ID"])).Delete();
            return true;
        }

        #endregion

        #region Component Designer
        /// <summary>
        /// Método exigido pelo designer
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover seus leitores biomé" +
    "tricos.";
            this.hdHeader.Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.fingerprint_reader_48;
            this.hdHeader.Title = "Leitores Biométricos";
            // 
            // dlvTable
            // 
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FingerprintReaderSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.fingerprint_reader_32;
            this.Name = "FingerprintReaderSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


      
    }
}
