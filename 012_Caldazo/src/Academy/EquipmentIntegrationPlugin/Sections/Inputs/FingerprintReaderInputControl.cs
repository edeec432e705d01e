/*
 * Edits one fingerprint reader record. The constructor fills the model, action, status and mode
 * lists. LoadFields shows a stored record in those lists and boxes, and OnConfirmClicked validates
 * the form, then inserts or updates depending on InputRole. A model is stored as a class string:
 * the assembly path relative to the application base directory, a semicolon, then the type name.
 * LoadFields rebuilds that same string to find the stored model. Status and mode are saved as the
 * list's SelectedIndex, so the order of their items matters.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using TalnoZa.ComboBox;
using TalnoZa.Patterns;
using System.Net;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs
{
	public partial class FingerprintReaderInputControl : InputControl
	{
		/// <summary>
		/// Set by LoadFields; in edit mode this object receives the changes and is updated on
		/// confirm.
		/// </summary>
		private Lib.DataObjects.FingerprintReader _fingerprintReader;
		public FingerprintReaderInputControl()
		{
			InitializeComponent();

			// The lists are filled here so that LoadFields can later select stored values from
			// them.
			FillModels();
			FillActions();

			// Added in index order 0 and 1, because the stored STATUS value is used directly as
			// SelectedIndex.
			cmbStatus.Items.Add(new ComboBoxItem("Inativo", 0));
			cmbStatus.Items.Add(new ComboBoxItem("Ativo", 1));

			cmbStatus.SelectedIndex = 0;

			cmbManagerMode.Items.Add(new ComboBoxItem("Normal", 0));
			cmbManagerMode.Items.Add(new ComboBoxItem("Serviço", 1));
			cmbManagerMode.SelectedIndex = 0;
		}

		private void FillActions()
		{
			// Each Id is the stored action string, and an empty string means no action. Turnstile
			// actions are "AccessTurnstile:" plus the turnstile Id, with 0 for the virtual one;
			// for example, turnstile 7 becomes "AccessTurnstile:7".
			cmbAction.Items.Add(new ComboBoxItem($"Nenhuma", string.Empty));
			cmbAction.Items.Add(new ComboBoxItem($"Imprimir Treino", "PrintFiche"));
			cmbAction.Items.Add(new ComboBoxItem($"Registrar Frequência Musculação", "FrequencyRegister"));
			cmbAction.Items.Add(new ComboBoxItem($"Imprimir Treino com Notificação", "PrintFicheAndNotify"));
			cmbAction.Items.Add(new ComboBoxItem($"Liberar Catraca: Virtual", $"AccessTurnstile:0"));

			foreach (Lib.DataObjects.Turnstile turnstile in Lib.DataObjects.Turnstile.SelectAll())
			{
                cmbAction.Items.Add(new ComboBoxItem($"Liberar Catraca: {turnstile.ProviderName}", $"AccessTurnstile:{turnstile.Id}"));
			}

			cmbAction.SelectedIndex = 0;
		}

		protected override void LoadFields()
		{
			base.LoadFields();

			HideMessage();

			// The same Id is loaded twice: the object supplies Action and is kept for the update,
			// and the raw row fills the text fields.
			_fingerprintReader = new Lib.DataObjects.FingerprintReader(Convert.ToInt64(InputDataRow["ID"]));

			DataObjectRow loadedEntry = Lib.DataObjects.FingerprintReader.Select(Convert.ToInt64(InputDataRow["ID"]));

			htbProviderName.Text = loadedEntry["PROVIDER_NAME"].ToString();
			htbAddress.Text = loadedEntry["ADDRESS"].ToString();
			cmbStatus.SelectedIndex = Convert.ToInt16(loadedEntry["STATUS"]);
            cmbManagerMode.SelectedIndex = loadedEntry["MANAGER_MODE"].ToInt16();

			// Builds each model's class string the same way OnConfirmClicked does and selects the
			// one equal to PROVIDER_CLASS; with a null column or no match, the model selection
			// stays unchanged.
			foreach (object comboBoxItem in from item in cmbProviders.Items.Cast<object>()
											select new { item, type = (Type)((ComboBoxItem)item).Id } into a
											select new { a, repr = a.type.Assembly.Location.Replace(AppDomain.CurrentDomain.BaseDirectory, "") + ';' + a.type } into a
											where loadedEntry["PROVIDER_CLASS"] != DBNull.Value
											where a.repr == loadedEntry["PROVIDER_CLASS"].ToString()
											select a.a.item)
			{
				cmbProviders.SelectedItem = comboBoxItem;
			}

            // If no item Id equals the stored Action, the selection made earlier stays.
            foreach (ComboBoxItem action in cmbAction.Items)
			{
				if(_fingerprintReader.Action.Equals(action.Id))
				{
					cmbAction.SelectedItem = action;
				}
			}
		}

		private bool ValidateFields()
		{
			HideMessage();

			if (ErrorOnTextEmpty(htbProviderName, true, true, "É necessário preencher o campo Nome."))
			{
				return false;
			}
			
			// Each check returns on its first failure, so only one message is shown.
			if (ErrorOnCondition(cmbProviders.SelectedItem == null, cmbProviders, true, "É necessário selecionar um modelo de leitor biométrico"))
			{
				return false;
			}

			return true;
		}

		protected override void OnConfirmClicked()
		{
			if (!ValidateFields())
			{
				return;
			}

			Type type = (Type)((ComboBoxItem)cmbProviders.SelectedItem).Id;

			// For example, an assembly at Plugins\X.dll under the base directory with type N.T
			// gives "Plugins\X.dll;N.T".
			string providerClass = type.Assembly.Location.Replace(AppDomain.CurrentDomain.BaseDirectory, "") + ';' + type;

			// The model name is the model list's display text, not the Nome field.
			string providerName = ((ComboBoxItem)cmbProviders.SelectedItem).Text;

			string action = ((ComboBoxItem)cmbAction.SelectedItem).Id.ToString();

			switch (InputRole)
			{
				case InputRoles.Insert:
					// "localhost" in any letter case is saved as this machine's host name.
					new Lib.DataObjects.FingerprintReader
					{
						ProviderName = htbProviderName.Text,
						Address = htbAddress.Text.ToLower() == "localhost" ? Dns.GetHostName() : htbAddress.Text,
						Status = cmbStatus.SelectedIndex,
                        ManagerMode = cmbManagerMode.SelectedIndex,
						ProviderClass = providerClass,
						ModelName = providerName,
                        Action = action
					}.Insert();

					RefreshTable();

					ClearFields();

					HideMessage();

					ShowRegisterSuccessfulMessage(htbProviderName);
					break;
				case InputRoles.Edit:
					// Changing the model clears ProviderData; otherwise the record is reloaded by
					// Id before the fields are overwritten.
					if (_fingerprintReader.ProviderClass != providerClass)
					{
						_fingerprintReader.ProviderClass = providerClass;
						_fingerprintReader.ProviderData = string.Empty;
					}
					else
					{
						_fingerprintReader = new Lib.DataObjects.FingerprintReader(_fingerprintReader.Id);
					}

					_fingerprintReader.ProviderName = htbProviderName.Text;
					_fingerprintReader.Address = htbAddress.Text.ToLower() == "localhost" ? Dns.GetHostName() : htbAddress.Text;
					_fingerprintReader.Status = cmbStatus.SelectedIndex;
                    _fingerprintReader.ManagerMode = cmbManagerMode.SelectedIndex;
					_fingerprintReader.ModelName = providerName;
                    _fingerprintReader.Action = action;

                    _fingerprintReader.Update();

					RefreshRow(InputDataRow);

					HideMessage();

					ShowEditionSuccessfulMessage(htbProviderName);
					break;
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			// Only the name box is cleared; the lists keep their selections.
			ClearFields();
			HideMessage();
		}

		private void FillModels()
		{
			// Skipped in the designer, so the provider loader isn't used there. Each key becomes
			// an item Id, which the rest of the code casts to Type.
			if (!DesignMode)
			{
				foreach (ComboBoxItem item in
						 SingletonPattern<ProviderLoader>.Instance.FingerprintReaderProviders.Keys
														 .Cast<object>()
														 .Select(key =>
																	 new
																	 {
																		 key,
																		 attribute = (FingerprintPluginAttribute)SingletonPattern<ProviderLoader>.Instance.FingerprintReaderProviders[key]
																	 })
														 .Select(a => new ComboBoxItem(a.attribute.ProviderName, a.key)))
				{
					cmbProviders.Items.Add(item);
				}
			}
		}

		private void ClearFields()
		{
			htbProviderName.Clear();
		}
	}
}
