/*
 * Lists printer providers in a table section with a status column, and lets the user connect,
 * disconnect, configure and remove them. Connect and disconnect go through AllDevicesManager.
 * Button states and removal instead check PrinterManager's registered provider for the selected
 * row ID. The control subscribes to AllDevicesManager's situation-change event and redraws each
 * listed printer row whose ID matches. Button states are recomputed on a selection change, on row
 * selection and on every mouse click in the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Filters;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.PrinterReader;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Properties;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections
{
	public partial class PrinterSectionControl : TableSectionControl
	{
		private readonly PrinterFilterControl _filter = new PrinterFilterControl();
		private readonly PrinterInputControl _editControl = new PrinterInputControl();
		private readonly ToolStripButton _tsbStart;
		private readonly ToolStripButton _tsbStop;

		public PrinterSectionControl()
		{
			InitializeComponent();

			// The insert control is a separate instance from _editControl and is not kept in a
			// field here.
			AddInput("Impressoras", new PrinterInputControl());

			TabSelected = 0;
			FilterControl = _filter;

			ConfigGridHeaders();

			_editControl.InputRole = InputControl.InputRoles.Edit;
			AdjustEditBounds(_editControl);


			// Unlike the keyboard section, these buttons start enabled. UpdateButtons changes them
			// only when the selected row has a registered provider.
			_tsbStart = new ToolStripButton("Conectar");

			_tsbStop = new ToolStripButton("Desconectar");

			_tsbStart.Click += OnTsbStartClick;
			_tsbStop.Click += OnTsbStopClick;

			InsertMenuButton(_tsbStart);
			InsertMenuButton(_tsbStop);

			var tsConfig = new ToolStripButton("Parâmetros de Configuração");
			tsConfig.Click += OnTsConfigClick;
			InsertToolItem(0, tsConfig);

			// Each situation change makes the handler scan every list item once.
			AllDevicesManager.Instance.OnChangeProviderSituation += Instance_OnChangeProviderSituation;

			RefreshTable();
		}

		private void Instance_OnChangeProviderSituation(object sender, ChangeProviderSituationArgs e)
		{
			// Events for other provider types are ignored. Each item's Tag holds its DataRow, and
			// every row whose ID matches the event's ID is redrawn.
			if (e.ProviderType == Constants.ProviderType.Printer)
				foreach (object listViewItem in dlvTable.Items)
				{
					var row = (DataRow)((ListViewItem)listViewItem).Tag;
					if (e.ID == Convert.ToInt64(row["id"]))
						RefreshRow(row);
				}
		}

        private void OnTsConfigClick(object sender, EventArgs e)
        {
            DataRow row = SelectedRow();
            if (row != null)
            {
                string ClassName = row["PROVIDER_CLASS"].ToString();
                var dataObject = new Lib.DataObjects.Printer(Convert.ToInt64(row["ID"]));
                // Uses the same "assembly;type" convention as the keyboard section. The first part
                // is a file under the application base directory, and the second is the type to
                // create, which must implement IPrinterProvider.
                var provider = (IPrinterProvider) Activator.CreateInstance(AssemblyUtil.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + ClassName.Split(';')[0]).GetType(ClassName.Split(';')[1]));
                provider.ProviderData = dataObject.ProviderData;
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

			AllDevicesManager.Instance.PrinterStart(Convert.ToInt64(row["ID"]));
			// Redraws the row so the Status column reflects the situation after the connect
			// request.
			RefreshRow(row);
		}

		private void OnTsbStopClick(object sender, EventArgs e)
		{
			DataRow row = SelectedRow();
			if (row == null)
				return;

			AllDevicesManager.Instance.PrinterStop(Convert.ToInt64(row["ID"]));
			RefreshRow(row);
			
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Reads the live provider for the selected ID. Start is enabled only when it is
		/// Disconnected and stop only when it is Connected, so any other situation disables both.
		/// With no selection or no registered provider, the buttons keep their previous state.
		/// </summary>
		private void UpdateButtons()
		{
			DataRow row = SelectedRow();
			if (row == null)
				return;

			IPrinterProvider provider = PrinterManager.Instance.GetProvider(Convert.ToInt64(row["ID"]));
			if (provider != null)
			{
				_tsbStart.Enabled = provider.Situation == Constants.ProviderSituation.Disconnected;
				_tsbStop.Enabled = provider.Situation == Constants.ProviderSituation.Connected;
			}
		}

		protected override void OnItemFill(ListViewItem item, DataRow row)
		{
			IPrinterProvider provider = PrinterManager.Instance.GetProvider(Convert.ToInt64(row["ID"]));
			var address = row["address"].ToString();

			// Replaces the fourth subitem's text with the readable name that
			// ProviderSituationConst gives the numeric SITUATION value.
			item.SubItems[3].Text = Constants.ProviderSituationConst.GetNameByValue(Convert.ToInt64(row["SITUATION"]));
		}

		private void ConfigGridHeaders()
		{
            AddColumnField("PROVIDER_NAME", "Nome", 300);
            AddColumnField("MODEL_NAME", "Modelo", 309);
			AddColumnField("SITUATION", "Status", 200);
			
			SetImageIcon(imageListIcon);
		}

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // There is no type filter and no paging: offset and length are ignored and the
            // filtered printer list is loaded whole.
            FillTable(Printer.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            return -1;
        }

		public override void OnRowUpdateRequest(DataRow oldDataRow)
		{
			DataRow dataRow = Printer.SelectRow(oldDataRow);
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

			// Runs after the edit control is bound, so the buttons match the newly selected
			// printer.
			UpdateButtons();
		}

		/// <summary>
		/// Returns true only when the record is deleted. If PrinterManager still has a provider for
		/// the ID, a second confirmation is required and the provider is removed first; declining
		/// it aborts the removal.
		/// </summary>
		protected override bool OnRowRemoved(DataRow dataRow)
		{
			if (dataRow != null)
			{
				var id = Convert.ToInt64(dataRow["ID"]);
				if (MessageBox.Show(this, string.Format("Você deseja remover a impressora '{0}' ?", id), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					if (PrinterManager.Instance.ProviderExists(id))
					{
						if (MessageBox.Show(this, "Esta impressora se encontra em execução, parar e remover mesmo assim?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							PrinterManager.Instance.RemoveProvider(id);
						else
							return false;
					}


					var dataObject = new Printer(Convert.ToInt64(dataRow["ID"]));
					dataObject.Delete();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Clicking the row that is already selected raises no selection change, so this re-reads
		/// the provider state on every click.
		/// </summary>
		private void dlvTable_MouseClick(object sender, MouseEventArgs e)
		{
			UpdateButtons();
		}
	}
}
