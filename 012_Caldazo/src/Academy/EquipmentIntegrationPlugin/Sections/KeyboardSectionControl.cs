/*
 * Lists the keyboard providers of one KeyboardType in a table section and lets the user manage
 * them. At runtime the constructor builds the filter, the insert and edit input controls, the grid
 * columns and the toolbar, then loads the table through OnTableUpdateRequest, which reads
 * Keyboard.SelectToGridView. The selected row drives the edit control and decides which of the
 * start or stop buttons is enabled, based on KeyboardManager's registered providers. The
 * configuration button loads the row's provider class and stores its edited ProviderData. Removal
 * stops a running provider before deleting the record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard;
using Caldazo.Academy.EquipmentIntegrationPlugin.Properties;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Filters;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections
{
	public partial class KeyboardSectionControl : TableSectionControl
	{
		private readonly KeyboardFilterControl _filter = new KeyboardFilterControl();
		private readonly KeyboardInputControl _editControl;
		private readonly ToolStripButton _tsbStart;
		private readonly ToolStripButton _tsbStop;
		private KeyboardInputControl _insertControl;
		private short _keyboardType;
		public KeyboardSectionControl()
		{
			InitializeComponent();
			// Only at runtime: in the designer the input controls and toolbar buttons stay null.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				_editControl = new KeyboardInputControl();
				_insertControl = new KeyboardInputControl();
				AddInput("Teclados Numéricos", _insertControl);
				// Must come after both input controls are created, because the KeyboardType setter
				// writes to them.
				KeyboardType = 0;
				TabSelected = 0;
				FilterControl = _filter;
				ConfigGridHeaders();
				_editControl.InputRole = InputControl.InputRoles.Edit;
				AdjustEditBounds(_editControl);
				_tsbStart = new ToolStripButton("Iniciar leitor");
				_tsbStop = new ToolStripButton("Parar leitor");
				// Both buttons start disabled; OnSelectedIndexChanged enables one of them once a
				// row is selected.
				_tsbStart.Enabled = _tsbStop.Enabled = false;
				_tsbStart.Click += OnTsbStartClick;
				_tsbStop.Click += OnTsbStopClick;
				InsertMenuButton(_tsbStart);
				InsertMenuButton(_tsbStop);
				var tsConfig = new ToolStripButton("Parâmetros de Configuração");
				tsConfig.Click += OnTsConfigClick;
				InsertToolItem(0, tsConfig);				
				RefreshTable();
			}
		}
		private void OnTsConfigClick(object sender, EventArgs e)
		{
			DataRow row = SelectedRow();
			if (row != null)
			{
				string ClassName = row["PROVIDER_CLASS"].ToString();				
				var dataObject = new Lib.DataObjects.Keyboard(Convert.ToInt64(row["ID"]));
				// PROVIDER_CLASS holds an assembly file and a type name separated by ';'. For
				// example, "P.dll;P.Kbd" loads BaseDirectory + "P.dll" and creates P.Kbd. That
				// type needs a public parameterless constructor and must implement
				// IKeyboardProvider, or the cast throws.
				var provider = (IKeyboardProvider) Activator.CreateInstance(AssemblyUtil.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + ClassName.Split(';')[0]).GetType(ClassName.Split(';')[1]));
				provider.ProviderData = dataObject.ProviderData;
				// Only an OK result copies the edited ProviderData back and persists it; any other
				// result leaves the stored record unchanged.
				if (provider.ShowConfigData() == DialogResult.OK)
				{
					dataObject.ProviderData = provider.ProviderData;
					dataObject.Update(); 
				}
			}			
		}

		private void OnTsbStartClick(object sender, EventArgs e)
		{
			DataRow row = SelectedRow();
			if (row == null)
				return;

			// With no selected row nothing happens; otherwise only the start button changes here.
			_tsbStart.Enabled = false;
		}

		private void OnTsbStopClick(object sender, EventArgs e)
		{
			DataRow row = SelectedRow();
			if (row == null)
				return;
			// Unregisters the provider for this row ID; the start button stays disabled until the
			// selection changes again.
			KeyboardManager.Instance.RemoveProvider(Convert.ToInt64(row["ID"]));
			_tsbStop.Enabled = false;
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			DataRow row = SelectedRow();
			// Both buttons are cleared first, so an empty selection leaves neither enabled.
			// Otherwise exactly one is enabled: stop when a provider is registered for the row,
			// start when none is.
			_tsbStop.Enabled = _tsbStart.Enabled = false;
			if (row == null)
				return;
			_tsbStop.Enabled = KeyboardManager.Instance.ProviderExists(Convert.ToInt64(row["id"]));
			_tsbStart.Enabled = !_tsbStop.Enabled;
		}

		protected override void OnItemFill(ListViewItem item, DataRow row)
		{
        }

		private void ConfigGridHeaders()
		{
			AddColumnField("PROVIDER_NAME", "Nome", 300);
			AddColumnField("MODEL_NAME", "Modelo", 309);
			SetImageIcon(imageListIcon);
		}

        /// <summary>
        /// Offset and length are ignored, so the whole filtered list for the current KeyboardType
        /// is loaded at once.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(Lib.DataObjects.Keyboard.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty, KeyboardType), false);
            return -1;
        }

		/// <summary>
		/// The setter also pushes the value to both input controls, so records inserted or edited
		/// here carry the same type that the listing query uses.
		/// </summary>
		public short KeyboardType
		{
			get { return _keyboardType; }
			set 
			{ 
				_keyboardType = value; 
				_editControl.KeyboardType = value;
				_insertControl.KeyboardType = value;
			}
		}

		public override void OnRowUpdateRequest(DataRow oldDataRow)
		{
			// Re-reads the row from storage, swaps it into the grid and rebinds the edit control
			// to the fresh copy.
			DataRow dataRow = Lib.DataObjects.Keyboard.SelectRow(oldDataRow);
			UpdateRow(oldDataRow, dataRow);
			_editControl.InputDataRow = dataRow;
		}

		protected override void OnRowSelectionChanged(DataRow dataRow)
		{
			if (dataRow != null)
			{
					EditControl = _editControl;
					EditControl.InputDataRow = dataRow;
					
			}
			else
			{
				EditControl = null;
			}
		}

		/// <summary>
		/// Returns true only after the record is deleted. Declining either prompt returns false and
		/// keeps the record. A registered provider is unregistered before deletion, and only if the
		/// second prompt is confirmed.
		/// </summary>
		protected override bool OnRowRemoved(DataRow dataRow)
		{
			if (dataRow != null)
			{
				var id = Convert.ToInt64(dataRow["ID"]);
				if (MessageBox.Show(this, string.Format("Você deseja remover o leitor biométrico '{0}' ?", id), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					if (KeyboardManager.Instance.ProviderExists(id))
					{
						if (MessageBox.Show(this, "Este leitor se encontra em execução, parar e remover mesmo assim?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							KeyboardManager.Instance.RemoveProvider(id);
						else
							return false;
					}
					var dataObject = new Lib.DataObjects.Keyboard(Convert.ToInt64(dataRow["ID"]));
					dataObject.Delete();					
					return true;
				}
			}
			return false;
		}

	}
}
