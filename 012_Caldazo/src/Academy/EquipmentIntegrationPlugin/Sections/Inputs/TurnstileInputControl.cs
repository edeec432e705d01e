using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.ComboBox;
using TalnoZa.Patterns;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs
{
	/// <summary>
	/// A turnstile's record, as the fingerprint reader's input keeps a reader: model (the turnstile
	/// providers found by ProviderLoader), name, owner station, status, manager mode, the action on
	/// an access. The model is stored as
	/// "assembly path relative to the program folder;type name"; its settings (ProviderData) are
	/// kept while the model stays, and are edited by the section's "Parâmetros de Configuração".
	/// </summary>
	public partial class TurnstileInputControl : InputControl
	{
		/// <summary>
		/// On confirm this record is reloaded, so ProviderData, which the form never shows, is not
		/// overwritten by the copy read in LoadFields.
		/// </summary>
		private Lib.DataObjects.Turnstile _turnstile;

		public TurnstileInputControl()
		{
			InitializeComponent();

			FillModels();

			// The Ids are what is stored in Action, and LoadFields matches on them. Texts can
			// change freely; changing an Id orphans records that already hold it. An empty Id
			// means no action.
			cmbAction.Items.Add(new ComboBoxItem("Nenhuma", string.Empty));
			cmbAction.Items.Add(new ComboBoxItem("Imprimir Treino", "PrintFiche"));
			cmbAction.Items.Add(new ComboBoxItem("Registrar Frequência Musculação", "FrequencyRegister"));
			cmbAction.Items.Add(new ComboBoxItem("Imprimir Treino com Notificação", "PrintFicheAndNotify"));
			cmbAction.SelectedIndex = 0;

			// Status and ManagerMode are saved as SelectedIndex, so the item order must match the
			// stored values 0 and 1.
			cmbStatus.Items.Add(new ComboBoxItem("Inativo", 0));
			cmbStatus.Items.Add(new ComboBoxItem("Ativo", 1));
			cmbStatus.SelectedIndex = 0;

			cmbManagerMode.Items.Add(new ComboBoxItem("Normal", 0));
			cmbManagerMode.Items.Add(new ComboBoxItem("Serviço", 1));
			cmbManagerMode.SelectedIndex = 0;
		}

		/// <summary>
		/// Example: with base folder "C:\App\" and assembly "C:\App\Plugins\X.dll", the result is
		/// "Plugins\X.dll;Ns.T". An assembly outside the base folder keeps its full path.
		/// </summary>
		private static string ProviderClassOf(Type type)
		{
			return type.Assembly.Location.Replace(AppDomain.CurrentDomain.BaseDirectory, "") + ';' + type;
		}

		protected override void LoadFields()
		{
			base.LoadFields();

			HideMessage();

			_turnstile = new Lib.DataObjects.Turnstile(Convert.ToInt64(InputDataRow["ID"]));

			htbProviderName.Text = _turnstile.ProviderName;
			htbAddress.Text = _turnstile.Address;
			// Any stored value other than 1 shows as the first item.
			cmbStatus.SelectedIndex = _turnstile.Status == 1 ? 1 : 0;
			cmbManagerMode.SelectedIndex = _turnstile.ManagerMode == 1 ? 1 : 0;

			foreach (ComboBoxItem item in cmbProviders.Items)
			{
				// Matched on the stored "path;type" string, so an assembly moved to another folder
				// no longer matches.
				if (ProviderClassOf((Type)item.Id) == _turnstile.ProviderClass)
					cmbProviders.SelectedItem = item;
			}

			foreach (ComboBoxItem action in cmbAction.Items)
			{
				// A null Action compares as empty and selects "Nenhuma".
				if ((_turnstile.Action ?? string.Empty).Equals(action.Id))
					cmbAction.SelectedItem = action;
			}
		}

		private bool ValidateFields()
		{
			HideMessage();

			if (ErrorOnTextEmpty(htbProviderName, true, true, "É necessário preencher o campo Nome."))
			{
				return false;
			}

			if (ErrorOnCondition(cmbProviders.SelectedItem == null, cmbProviders, true, "É necessário selecionar um modelo de catraca"))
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

			var selected = (ComboBoxItem)cmbProviders.SelectedItem;
			var providerClass = ProviderClassOf((Type)selected.Id);
			// "localhost" in any case is saved as this machine's host name, so the record names
			// this machine rather than whichever machine reads it.
			var address = htbAddress.Text.ToLower() == "localhost" ? Dns.GetHostName() : htbAddress.Text;

			switch (InputRole)
			{
				case InputRoles.Insert:
					new Lib.DataObjects.Turnstile
					{
						ProviderName = htbProviderName.Text,
						Address = address,
						Status = cmbStatus.SelectedIndex,
						ManagerMode = cmbManagerMode.SelectedIndex,
						ProviderClass = providerClass,
						ModelName = selected.Text,
						Action = ((ComboBoxItem)cmbAction.SelectedItem).Id.ToString()
					}.Insert();

					RefreshTable();
					htbProviderName.Clear();
					HideMessage();
					ShowRegisterSuccessfulMessage(htbProviderName);
					break;
				case InputRoles.Edit:
					_turnstile = new Lib.DataObjects.Turnstile(_turnstile.Id);
					// Settings belong to one provider, so a new model starts with empty
					// ProviderData.
					if (_turnstile.ProviderClass != providerClass)
					{
						_turnstile.ProviderClass = providerClass;
						_turnstile.ProviderData = string.Empty;
					}

					_turnstile.ProviderName = htbProviderName.Text;
					_turnstile.Address = address;
					_turnstile.Status = cmbStatus.SelectedIndex;
					_turnstile.ManagerMode = cmbManagerMode.SelectedIndex;
					_turnstile.ModelName = selected.Text;
					_turnstile.Action = ((ComboBoxItem)cmbAction.SelectedItem).Id.ToString();
					_turnstile.Update();

					RefreshRow(InputDataRow);
					HideMessage();
					ShowEditionSuccessfulMessage(htbProviderName);
					break;
			}
		}

		private void FillModels()
		{
			if (DesignMode)
				return;
			// Sorted by full type name so the list order does not depend on the order providers
			// were loaded.
			foreach (var key in SingletonPattern<ProviderLoader>.Instance.TurnstileProviders.Keys.Cast<Type>().OrderBy(type => type.FullName))
			{
				var attribute = (TurnstileProviderAttribute)SingletonPattern<ProviderLoader>.Instance.TurnstileProviders[key];
				cmbProviders.Items.Add(new ComboBoxItem(attribute.Description, key));
			}
		}
	}
}
