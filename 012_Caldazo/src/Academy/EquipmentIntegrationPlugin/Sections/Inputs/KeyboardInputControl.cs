/*
 * An input section that creates and edits keyboard device records. The constructor fills the
 * combos: models from the ProviderLoader singleton, actions with one entry per turnstile, then
 * status and operation mode. LoadFields reads the current row's record and selects the matching
 * combo items. OnConfirmClicked validates, builds the provider class string as "relative assembly
 * path;type name", then inserts or updates according to InputRole. KeyboardType is stored exactly
 * as the caller set it.
 */
using System;
using System.Windows.Forms;
using TalnoZa.ComboBox;
using System.Linq;
using Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using TalnoZa.Patterns;
using System.Reflection;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Net;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Inputs
{
	/// <summary>
	/// Descrição resumida de KeyboardInputControl.
	/// </summary>
	public class KeyboardInputControl : Caldazo.Academy.Lib.Sections.Inputs.InputControl
	{
		/// <summary>
		/// Set only by LoadFields and used only in the Edit branch of OnConfirmClicked.
		/// </summary>
		Lib.DataObjects.Keyboard _keyboard;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Construtor
		/// </summary>
		public KeyboardInputControl()
		{
			//
			// Necessário para o suporte ao Windows Form Designer
			//
			InitializeComponent();

			// 1. Preencher os Modelos disponíveis
			FillModels();
			
			
			


			FillActions();

			// Status
			cmbStatus.Items.Add(new ComboBoxItem("Inativo", 0));
			// Status and mode are saved as SelectedIndex, so item order must match the stored 0/1
			// values. LoadFields sets SelectedIndex straight from STATUS, and a value outside 0–1
			// throws there.
			cmbStatus.Items.Add(new ComboBoxItem("Ativo", 1));
			cmbStatus.SelectedIndex = 0;

			// mode
			cmbManagerMode.Items.Add(new ComboBoxItem("Normal", 0));
			cmbManagerMode.Items.Add(new ComboBoxItem("Serviço", 1));
			cmbManagerMode.SelectedIndex = 0;




		}

		public Int16 KeyboardType { get; set; }

		/// <summary>
		/// Action ids are the strings saved in Keyboard.Action. A turnstile with Id 7 gives
		/// "AccessTurnstile:7", and the virtual entry uses 0. The list is built once in the
		/// constructor, so turnstiles added later appear only in a new control.
		/// </summary>
		private void FillActions()
		{
			cmbAction.Items.Add(new ComboBoxItem("Nenhuma", string.Empty));
			cmbAction.Items.Add(new ComboBoxItem("Imprimir Treino", "PrintFiche"));
			cmbAction.Items.Add(new ComboBoxItem("Registrar Frequência Musculação", "FrequencyRegister"));
			cmbAction.Items.Add(new ComboBoxItem("Imprimir Treino com Notificação", "PrintFicheAndNotify"));
			cmbAction.Items.Add(
				new ComboBoxItem($"Liberar Catraca: Virtual", $"AccessTurnstile:0"));
			
			foreach (Lib.DataObjects.Turnstile turnstile in Lib.DataObjects.Turnstile.SelectAll())
			{
				cmbAction.Items.Add(
					new ComboBoxItem($"Liberar Catraca: {turnstile.ProviderName}", $"AccessTurnstile:{turnstile.Id}"));
			}
			cmbAction.SelectedIndex = 0;
		}


		/// <summary>
		/// Carrega os campos
		/// </summary>
		protected override void LoadFields()
		{
            base.LoadFields();
			HideMessage();
			// The record is loaded twice: as an object for Action and the Edit branch, and as a
			// row for the displayed fields.
			_keyboard = new Lib.DataObjects.Keyboard(Convert.ToInt64(InputDataRow["ID"]));



			var keyboardRow = Lib.DataObjects.Keyboard.Select(Convert.ToInt64(InputDataRow["ID"]));
			
			htbProviderName.Text = keyboardRow["PROVIDER_NAME"].ToString();
			htbAddress.Text = keyboardRow["ADDRESS"].ToString();
			this.cmbStatus.SelectedIndex = Convert.ToInt16(keyboardRow["STATUS"]);
			this.cmbManagerMode.SelectedIndex = DataConvert.ToInt16(keyboardRow["MANAGER_MODE"], 0);


			// Rebuilds each model's class string the same way OnConfirmClicked does and selects
			// the item equal to PROVIDER_CLASS. Example: an assembly at BaseDirectory +
			// "Plugins\X.dll" with type "N.T" gives "Plugins\X.dll;N.T". A null column matches
			// nothing and leaves the previous selection. If several items match, the last one
			// wins.
			foreach(object item in
			        cmbProviders.Items.Cast<object>()
				        .Select(item => new
				        {
					        item,
					        providerAssemblyType = (Type)((ComboBoxItem)item).Id, 
				        })
				        .Select((a => new
				        {
					        a,
					        providerClass = a.providerAssemblyType.Assembly.Location.Replace(AppDomain.CurrentDomain.BaseDirectory,"") 
					        + ";" + (a.providerAssemblyType?.ToString()) 
				        }))
				        .Where((a => keyboardRow["PROVIDER_CLASS"] != DBNull.Value))
				        .Where((a => a.providerClass == keyboardRow["PROVIDER_CLASS"].ToString()))
				        .Select((a => a.a.item)))

			{
				this.cmbProviders.SelectedItem = item;
			}

			// "Nenhuma" has an empty-string id. If no id matches, the selection from before stays
			// unchanged.
			foreach(ComboBoxItem item in cmbAction.Items )
			{
				if (_keyboard.Action.Equals(item.Id))
				{
					this.cmbAction.SelectedItem = item;
				}
			}
			
		}

	

	
		/// <summary>
		/// Valida a entrada dos controles
		/// </summary>
		/// <returns></returns>
		private bool ValidateFields()
		{
			// Primeiro sempre ocultar as mensagens anteriores
			HideMessage();
			
			// Action needs no check, because the constructor always selects index 0.
			if (ErrorOnTextEmpty(htbProviderName, true, true, "É necessário preencher o campo Nome."))
			{
				return false;
			}
			
			if (ErrorOnCondition(cmbProviders.SelectedItem == null, cmbProviders, true, "É necessário selecionar um modelo de leitor biométrico"))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Evento de confirmação
		/// </summary>
		protected override void OnConfirmClicked()
		{
			if (!ValidateFields())
			{
				return;
			}
			var ps = ((ComboBoxItem)cmbProviders.SelectedItem).Id as Type;


			// Replace removes the base directory wherever it occurs, comparing case-sensitively.
			// An assembly outside it keeps its full path. This format must stay equal to the one
			// compared in LoadFields.
			string className = ps.Assembly.Location.Replace(AppDomain.CurrentDomain.BaseDirectory, "") + ";"+ ps;
			
			
			string model = ((ComboBoxItem)cmbProviders.SelectedItem).Text;
			string action = ((ComboBoxItem)cmbAction.SelectedItem).Id.ToString();
			switch (InputRole)
			{
				case InputRoles.Insert:
					// An address typed as "localhost", in any case, is saved as this machine's
					// host name.
					var d = new Lib.DataObjects.Keyboard
					{
						ProviderName = htbProviderName.Text,
						Address = htbAddress.Text.ToLower() == "localhost" ? Dns.GetHostName() : htbAddress.Text,
						Status = cmbStatus.SelectedIndex,
						ManagerMode = cmbManagerMode.SelectedIndex,
                        ProviderClass = className,
                        ModelName = model,
                        Action = action,
						KeyboardType = this.KeyboardType
                    };
					d.Insert();
					RefreshTable();
					// Only the name is cleared. The other controls keep their values for the next
					// insert.
					ClearFields();
					HideMessage();
					ShowRegisterSuccessfulMessage(htbProviderName);
					break;
				case InputRoles.Edit:

					// A different provider class makes the old ProviderData meaningless, so it is
					// emptied. Otherwise the record is reloaded by id, so the stored ProviderData
					// is kept and the fields below overwrite the rest.
					if (_keyboard.ProviderClass != className)
					{
						_keyboard.ProviderClass = className;
						_keyboard.ProviderData = string.Empty;

					}
					else
					{
						_keyboard = new Lib.DataObjects.Keyboard(_keyboard.Id);

					}


					// Aqui que carrecava o objeto recarrega as propriedades deles...
					_keyboard.ProviderName = htbProviderName.Text;
					_keyboard.Address = htbAddress.Text.ToLower() == "localhost" ? Dns.GetHostName() : htbAddress.Text;
					_keyboard.Status = cmbStatus.SelectedIndex;
					_keyboard.ModelName = model;
					_keyboard.ManagerMode = cmbManagerMode.SelectedIndex;
					_keyboard.Action = action;
					_keyboard.KeyboardType = this.KeyboardType;
					_keyboard.Update();
					    
					// Updates the grid row from the saved record, since Edit does not rebuild the
					// table as Insert does.
					RefreshRow(InputDataRow);
					HideMessage();
					ShowEditionSuccessfulMessage(htbProviderName);
					break;
			}
		}
		
		/// <summary>
		/// Evento Click do Botão Cancelar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnCancelClick(object sender, EventArgs e)
		{
			ClearFields();
			HideMessage();
		}

		/// <summary>
		/// Skipped in the designer, where the provider loader is not used. Keys are provider Types,
		/// which LoadFields and OnConfirmClicked cast back. Values are KeyboardProviderAttribute,
		/// whose ProviderName is shown.
		/// </summary>
		private void FillModels()
		{
			if (this.DesignMode)
			{
				return;
			}

			foreach (var item in TalnoZa.Patterns.SingletonPattern<ProviderLoader>.Instance.KeyboardProviders.Keys
				.Cast<object>()
				.Select(key => new {key, attribute = (KeyboardProviderAttribute)TalnoZa.Patterns.SingletonPattern<ProviderLoader>.Instance.KeyboardProviders[key]})
				.Select(a => new ComboBoxItem(a.attribute.ProviderName, a.key)))
			{
				this.cmbProviders.Items.Add(item);
			}

		}

		private void ClearFields()
		{
			htbProviderName.Clear();
		}

		#region Inicialização de componentes
		
		private TalnoZa.HyperTextBox htbProviderName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label Status;
		private System.Windows.Forms.ComboBox cmbStatus;
		private System.Windows.Forms.ComboBox cmbProviders;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbAction;
		private System.Windows.Forms.Label label4;
		private TalnoZa.HyperTextBox htbAddress;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbManagerMode;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.htbProviderName = new TalnoZa.HyperTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbStatus = new System.Windows.Forms.ComboBox();
			this.Status = new System.Windows.Forms.Label();
			this.cmbProviders = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbAction = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.htbAddress = new TalnoZa.HyperTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbManagerMode = new System.Windows.Forms.ComboBox();
			this.pnlUserArea.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.plnMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUserArea
			// 
			this.pnlUserArea.Controls.Add(this.label5);
			this.pnlUserArea.Controls.Add(this.cmbManagerMode);
			this.pnlUserArea.Controls.Add(this.label4);
			this.pnlUserArea.Controls.Add(this.htbAddress);
			this.pnlUserArea.Controls.Add(this.label3);
			this.pnlUserArea.Controls.Add(this.cmbAction);
			this.pnlUserArea.Controls.Add(this.label1);
			this.pnlUserArea.Controls.Add(this.cmbProviders);
			this.pnlUserArea.Controls.Add(this.Status);
			this.pnlUserArea.Controls.Add(this.cmbStatus);
			this.pnlUserArea.Controls.Add(this.label2);
			this.pnlUserArea.Controls.Add(this.htbProviderName);
			this.pnlUserArea.Size = new System.Drawing.Size(625, 95);
			this.pnlUserArea.TabIndex = 0;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Location = new System.Drawing.Point(0, 95);
			this.pnlButtons.Size = new System.Drawing.Size(625, 57);
			// 
			// msgCtrl
			// 
			this.msgCtrl.Location = new System.Drawing.Point(0, 124);
			this.msgCtrl.Size = new System.Drawing.Size(625, 28);
			// 
			// plnMain
			// 
			this.plnMain.Size = new System.Drawing.Size(625, 152);
			// 
			// htbProviderName
			// 
			this.htbProviderName.Blocked = false;
			this.htbProviderName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbProviderName.DontProcessValidating = false;
			this.htbProviderName.DontValidate = false;
			this.htbProviderName.IsDigits = false;
			this.htbProviderName.IsDropDown = false;
			this.htbProviderName.Location = new System.Drawing.Point(191, 26);
			this.htbProviderName.MaxTextLength = 2147483647;
			this.htbProviderName.Name = "htbProviderName";
			this.htbProviderName.SelectedItem = null;
			this.htbProviderName.ShowPopDown = false;
			this.htbProviderName.Size = new System.Drawing.Size(256, 20);
			this.htbProviderName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(188, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 43;
			this.label2.Text = "Nome";
			// 
			// cmbStatus
			// 
			this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStatus.FormattingEnabled = true;
			this.cmbStatus.Location = new System.Drawing.Point(20, 63);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size(165, 21);
			this.cmbStatus.TabIndex = 45;
			// 
			// Status
			// 
			this.Status.AutoSize = true;
			this.Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Status.Location = new System.Drawing.Point(17, 49);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(40, 13);
			this.Status.TabIndex = 46;
			this.Status.Text = "Status:";
			// 
			// cmbProviders
			// 
			this.cmbProviders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProviders.FormattingEnabled = true;
			this.cmbProviders.Location = new System.Drawing.Point(20, 25);
			this.cmbProviders.Name = "cmbProviders";
			this.cmbProviders.Size = new System.Drawing.Size(165, 21);
			this.cmbProviders.TabIndex = 47;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(17, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 13);
			this.label1.TabIndex = 48;
			this.label1.Text = "Modelo";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(294, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 13);
			this.label3.TabIndex = 50;
			this.label3.Text = "Ação";
			// 
			// cmbAction
			// 
			this.cmbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAction.FormattingEnabled = true;
			this.cmbAction.Location = new System.Drawing.Point(294, 63);
			this.cmbAction.Name = "cmbAction";
			this.cmbAction.Size = new System.Drawing.Size(326, 21);
			this.cmbAction.TabIndex = 49;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(450, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(82, 13);
			this.label4.TabIndex = 52;
			this.label4.Text = "Ip ou Hostname";
			// 
			// htbAddress
			// 
			this.htbAddress.Blocked = false;
			this.htbAddress.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbAddress.DontProcessValidating = false;
			this.htbAddress.DontValidate = false;
			this.htbAddress.IsDigits = false;
			this.htbAddress.IsDropDown = false;
			this.htbAddress.Location = new System.Drawing.Point(453, 25);
			this.htbAddress.MaxTextLength = 2147483647;
			this.htbAddress.Name = "htbAddress";
			this.htbAddress.SelectedItem = null;
			this.htbAddress.ShowPopDown = false;
			this.htbAddress.Size = new System.Drawing.Size(167, 20);
			this.htbAddress.TabIndex = 51;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(188, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 13);
			this.label5.TabIndex = 58;
			this.label5.Text = "Modo de operação:";
			// 
			// cmbManagerMode
			// 
			this.cmbManagerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbManagerMode.FormattingEnabled = true;
			this.cmbManagerMode.Location = new System.Drawing.Point(191, 63);
			this.cmbManagerMode.Name = "cmbManagerMode";
			this.cmbManagerMode.Size = new System.Drawing.Size(97, 21);
			this.cmbManagerMode.TabIndex = 57;
			// 
			// KeyboardInputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "KeyboardInputControl";
			this.ShowCancel = true;
			this.Size = new System.Drawing.Size(625, 152);
			this.pnlUserArea.ResumeLayout(false);
			this.pnlUserArea.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.plnMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
