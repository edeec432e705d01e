/*
 * Shows the turnstile records in a filterable grid section, with an edit panel, start and stop
 * buttons, a status column, and a button for the turnstile provider's own configuration dialog.
 * Start and stop go through AllDevicesManager and then refresh the row. The status text and the
 * button states are read from TurnstileManager's provider for the row's ID. UpdateButtons runs on
 * a selection index change, on a mouse click in the grid and on a row selection change. Removal
 * asks for confirmation, stops a running provider after a second prompt, and deletes the record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Filters;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.EquipmentIntegrationPlugin.Properties;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections
{
    /// <summary>
    /// Seção das catracas ?
    /// </summary>
    public class TurnstileSectionControl : Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        #region Private Fields
        private readonly ToolStripButton _tsbStart;
        private readonly ToolStripButton _tsbStop;
        private IContainer components;
        private readonly TurnstileFilterControl _filter = new TurnstileFilterControl();

        /// <summary>
        /// One edit panel is reused for every selected row. It is rebound in OnRowSelectionChanged
        /// and refilled in OnRowUpdateRequest.
        /// </summary>
        private readonly TurnstileInputControl _editControl = new TurnstileInputControl();

        private ImageList imageListIcon;
        #endregion
        #region Construtores
        /// <summary>
        /// Construtor padrão para seção ?
        /// </summary>
        public TurnstileSectionControl()
        {
            // Construtor gerado pelo form
            InitializeComponent();

            // The input tab gets its own new instance, separate from _editControl, so the tab and
            // the edit panel never share a control.
            AddInput("Catracas", new TurnstileInputControl());
            TabSelected = 0; // Primeira aba

            // Pré configura o filtro
            FilterControl = _filter;

            // Configura cabeçalhos da grade
            ConfigGridHeaders();

            // Configura o controle de detalhe
            _editControl.InputRole = Academy.Lib.Sections.Inputs.InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            _tsbStart = new ToolStripButton("Iniciar catraca");
            // These buttons keep their default enabled state until UpdateButtons finds a provider
            // for the selected row.
            _tsbStop = new ToolStripButton("Parar catraca");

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
                var turnstile = new Lib.DataObjects.Turnstile(Convert.ToInt64(row["ID"]));
                // PROVIDER_CLASS holds an assembly file path relative to the application base
                // directory and a full type name, separated by ';'. That type is created with its
                // parameterless constructor and cast to ITurnstileProvider.
                var turnstileProvider = (ITurnstileProvider)Activator.CreateInstance(AssemblyUtil.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + classType.Split(';')[0]).GetType(classType.Split(';')[1]));
               
                turnstileProvider.ProviderData = turnstile.ProviderData;
                // Besides the stored provider data, the provider also receives the turnstile's
                // record ID.
                turnstileProvider.ProviderId = turnstile.Id;
                // The edited data is copied back and saved only when the provider's dialog returns
                // OK.
                if (turnstileProvider.ShowConfigData() == DialogResult.OK)
                {
                    turnstile.ProviderData = turnstileProvider.ProviderData;
                    turnstile.Update();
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

            // The turnstile is started through AllDevicesManager by its record ID, and then the
            // selected row is refreshed in the grid.
            AllDevicesManager.Instance.TurnstileStart(Convert.ToInt64(row["ID"]));
            RefreshRow(row);
        }

        private void OnTsbStopClick(object sender, EventArgs e)
        {
            var row = SelectedRow();
            if (row == null)
            {
                return;
            }

            // Stopping mirrors starting: AllDevicesManager acts by the record ID, and then the row
            // is refreshed.
            AllDevicesManager.Instance.TurnstileStop(Convert.ToInt64(row["ID"]));
            RefreshRow(row);
        }
        
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            var row = SelectedRow();
            // When no row is selected, or TurnstileManager has no provider for the row, both
            // buttons keep whatever state they already had.
            if (row == null)
            {
                return;
            }
            var turnstile = TurnstileManager.Instance.GetProvider(Convert.ToInt64(row["ID"]));
            if (turnstile != null)
            {
                // A stopped provider offers only start, and a running one offers only stop.
                _tsbStart.Enabled = turnstile.Stopped;
                _tsbStop.Enabled = !turnstile.Stopped;
            }
        }

        /// <summary>
        /// Preenche o conteúdo do item a ser exibido na lista com base no registro
        /// passado ?
        /// </summary>
        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            var turnstile = TurnstileManager.Instance.GetProvider(Convert.ToInt64(row["ID"]));
            var address = row["address"].ToString();
            // The status text in SubItems[3] has three cases. A non-local address gives
            // "Controlada por outro computador". A local address with no provider, or with a
            // stopped provider, gives "Desconectada". A local address with a running provider
            // gives "Conectada".
            if (SingletonPattern<AllThingsManager>.Instance.IsLocalIp(address))
            {
                if ((turnstile != null))
                {
                    if (turnstile.Stopped)
                    {
                        item.SubItems[3].Text = "Desconectada";
                    }
                    else
                    {
                        item.SubItems[3].Text = "Conectada";
                    }
                }
                else
                {
                    item.SubItems[3].Text = "Desconectada";
                }
            }
            else
            {
                item.SubItems[3].Text = "Controlada por outro computador";
            }

            return;
        }

        /// <summary>
        /// Configura os cabeçalhos da grade ?
        /// </summary>
        private void ConfigGridHeaders()
        {
            AddColumnField("PROVIDER_NAME", "Nome", 300);
            AddColumnField("MODEL_NAME", "Modelo", 309);
            // This status column is bound to MODEL_NAME, and OnItemFill replaces its text for each
            // item.
            AddColumnField("MODEL_NAME", "Status", 200);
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
            if (disposing && (components != null))
            {
                // components owns imageListIcon, so disposing it also releases the image list.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Override Methods

        /// <summary>
        /// Obtém acesso ao cadastro das catracas para preenchimento da tabela ?
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // offset and length are not used, and the whole SelectToGridView result is loaded each
            // time. The filter text is applied only when hasFilter is true.
            FillTable(Lib.DataObjects.Turnstile.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            return -1;
        }

        /// <summary>
        /// Responde requisições de atualização de dados de uma linha ?
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Obtém a linha atual
            DataRow row = Lib.DataObjects.Turnstile.SelectRow(oldDataRow);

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
            // The buttons are updated after the edit panel is set. When dataRow is null,
            // UpdateButtons returns without changing them.
            UpdateButtons();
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

            // Obtém o identificador da catraca
            long id = Convert.ToInt64(dataRow["ID"]);

            // Confirma a exclusão
            if (MessageBox.Show(this, string.Format("Você deseja remover a catraca '{0}' ?", id), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return false;
            }

            // The running check and the stop before deletion both use TurnstileManager, while the
            // start and stop buttons use AllDevicesManager. Declining the second prompt leaves the
            // provider and the record untouched.
            if (TurnstileManager.Instance.ProviderExists(id))
            {
                // Este provedor se encontra em execução, para parar ?
                if (MessageBox.Show(this, "Esta catraca se encontra em execução, parar e remover mesmo assim?",
                                    "Atenção",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return false;
                }

                // Encerra o funcionamento do provedor da catraca
                TurnstileManager.Instance.RemoveProvider(id);
            }

            // A fresh Turnstile object is built from the row's ID to delete the record, and
            // returning true reports the removal.
            new Lib.DataObjects.Turnstile(Convert.ToInt64(dataRow["ID"])).Delete();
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
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover suas catracas.";
            this.hdHeader.Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.turnstile_48;
            this.hdHeader.Title = "Catracas";
            // 
            // dlvTable
            // 
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.dlvTable.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dlvTable_MouseClick);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TurnstileSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.turnstile_32;
            this.Name = "TurnstileSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void dlvTable_MouseClick(object sender, MouseEventArgs e)
        {
            // A click in the grid reads the provider state again even when the selected index has
            // not changed, so no SelectedIndexChanged event would fire.
            UpdateButtons();
        
        }


    }
}
