/*
 * Edits one discount agreement record, and the record's fields drive the controls shown. The
 * constructor fills the drop-downs once. LoadFields then reads the record by the "id" column of
 * InputDataRow, keeps it in _mobjAccord and copies its values into the controls. On confirm,
 * ValidateFields runs first, then InsertAccord or UpdateAccord is called through PermissionManager
 * depending on InputRole. UpdateAccord writes back into the object LoadFields loaded, so an edit
 * must be loaded before it is confirmed. The product panel is shown only while the impact value is
 * 2.
 */
using System;
using System.Windows.Forms;

using TalnoZa.KurupiText.Data.TextBox;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs {
	public partial class AccordInputControl : Caldazo.Academy.Lib.Sections.Inputs.InputControl {
		#region Variables
		/// <summary>
		/// Set by LoadFields and saved again by UpdateAccord; InsertAccord builds its own object
		/// instead.
		/// </summary>
		private Accord _mobjAccord;
		#endregion

		#region Constructor

		public AccordInputControl() {
			InitializeComponent();
			FillTextBoxes();
		}

		/// <summary>
		/// The catch-all items go in first, with tag -1, so that they sit at Items[0], which
		/// LoadFields selects when the record has no product or class.
		/// </summary>
		private void FillTextBoxes() {
			ktbProductClass.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
			ktbProductClass.SelectItemByText("Todas");
			ktbProduct.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
			ktbProduct.SelectItemByText("Todos");

			foreach(object impact in DiscountImpactConst.Values) {
				htbImpact.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(DiscountImpactConst.GetNameByValue(impact), impact));
			}
			foreach(object rule in AccordRuleConst.Values) {
				ktbAccordRule.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(AccordRuleConst.GetNameByValue(rule), rule));
			}
		}

		#endregion

		#region Load Methods

		protected override void LoadFields() {
			base.LoadFields();
			this._mobjAccord = new Caldazo.Academy.Lib.DataObjects.Accord(Convert.ToInt64(InputDataRow["id"]), null);
			htbName.Text = _mobjAccord.Name;
			ktbShortName.Text = _mobjAccord.ShortName;
			// Format "n3" keeps three decimals, e.g. 12.5 shows as "12.500", with separators taken
			// from the current culture.
			htbDiscount.Text = _mobjAccord.Discount.ToString("n3");
			htbImpact.SelectItemByText(DiscountImpactConst.GetNameByValue(_mobjAccord.Impact));
			ktbAccordRule.SelectItemByText(AccordRuleConst.GetNameByValue(_mobjAccord.AccordRule));

			// Only a positive id looks up the stored item; 0 or a negative id falls back to the
			// catch-all item.
			if(_mobjAccord.ProductId > 0) {
				ktbProduct.SetSelectedItem(new Product(_mobjAccord.ProductId, null).Description, _mobjAccord.ProductId);
			}
			else {
				ktbProduct.SelectedItem = ktbProduct.Items[0]; // Todos
			}

			if(_mobjAccord.ProductClassId > 0) {
				ktbProductClass.SetSelectedItem(new ProductClass(_mobjAccord.ProductClassId).Description, _mobjAccord.ProductClassId);
			}
			else {
				ktbProductClass.SelectedItem = ktbProductClass.Items[0]; // Todas
			}

			// Same visibility rule as htbImpact_SelectionChanged, applied here so a loaded record
			// shows the right panel state.
			this.plnProductImpact.Visible = (DataConvert.ToInt32(htbImpact.SelectedValue, 0) == 2);
		}
		#endregion

		#region CP Methods
		/// <summary>
		/// Checks run in order and stop at the first failure, leaving one message and the focus on
		/// that field. For example, "100" passes, "100.5" fails the range check and "abc" is caught
		/// as a format error.
		/// </summary>
		private  bool ValidateFields() {
			HideMessage();

			if(ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome.")) {
				return false;
			}
			if(ErrorOnTextEmpty(htbDiscount, true, true, "É necessário preencher o campo Desconto.")) {
				return false;
			}

			// This checks that the text parses as a number and lies in the 0 to 100 range.
			try {
				Double discount = Convert.ToDouble(htbDiscount.Text);
				if(discount < 0 || discount > 100) {
					ShowMessage(MessageTypes.Error, "Desconto Inválido");
					htbDiscount.Focus();
					return false;
				}
			}
			catch(Exception) {
				ShowMessage(MessageTypes.Error, "Campo Desconto em formato incorreto!");
				htbDiscount.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Any InputRole other than Insert or Edit does nothing. Each target method carries a
		/// PermissionRequiredAttribute path.
		/// </summary>
		protected override void OnConfirmClicked() {
			if(this.ValidateFields()) {
				switch(this.InputRole) {
					case InputRoles.Insert: {
						PermissionManager.Instance.Evaluate(() => InsertAccord());
						break;
					}
					case InputRoles.Edit: {
						PermissionManager.Instance.Evaluate(() => UpdateAccord());
						break;
					}
				}
			}
		}

		#region Insert
		[PermissionRequiredAttribute("Secretaria\\Convênios\\Inserir")]
		public void InsertAccord() {
			Accord mobjAccord		= new Accord();

			mobjAccord.Name			= this.htbName.Text;
			mobjAccord.ShortName	= this.ktbShortName.Text;
			mobjAccord.Discount		= Convert.ToDecimal(this.htbDiscount.Text);
			// With no impact selected, the value falls back to 1. Rule and ids pass 0 as the
			// fallback to DataConvert.
			mobjAccord.Impact		= this.htbImpact.SelectedItem != null ? Convert.ToInt32(this.htbImpact.SelectedItem.Tag) : 1;
			mobjAccord.AccordRule	= DataConvert.ToInt32(this.ktbAccordRule.SelectedValue, 0);
			mobjAccord.ProductClassId = DataConvert.ToInt64(this.ktbProductClass.SelectedValue, 0);
			mobjAccord.ProductId	= DataConvert.ToInt64(this.ktbProduct.SelectedValue, 0);

			mobjAccord.Insert();

			// Only the name is cleared, so the other fields keep their values for the next entry.
			RefreshTable();
			ClearFields();
			HideMessage();
			this.htbName.Focus();
		}
		#endregion

		#region Update
		[PermissionRequiredAttribute("Secretaria\\Convênios\\Alterar")]
		public void UpdateAccord() {
			this._mobjAccord.Name		= this.htbName.Text;
			this._mobjAccord.ShortName	= this.ktbShortName.Text;
			this._mobjAccord.Discount	= Convert.ToDecimal(this.htbDiscount.Text);
			this._mobjAccord.Impact		= this.htbImpact.SelectedItem != null ? Convert.ToInt32(this.htbImpact.SelectedItem.Tag) : 1;
			this._mobjAccord.AccordRule	= DataConvert.ToInt32(this.ktbAccordRule.SelectedValue, 0);
			this._mobjAccord.ProductClassId = DataConvert.ToInt64(this.ktbProductClass.SelectedValue, 0);
			this._mobjAccord.ProductId	= DataConvert.ToInt64(this.ktbProduct.SelectedValue, 0);

			this._mobjAccord.Update();

			// Refreshes just the edited row, not the whole table as the insert does.
			RefreshRow(InputDataRow);
			HideMessage();
			this.htbName.Focus();
		}
		#endregion

		private void ClearFields() {
			this.htbName.Text		= String.Empty;
		}

		/// <summary>
		/// Empty text is skipped here and caught by ValidateFields on confirm. This handler never
		/// sets e.Cancel, and on a parse failure it shows the message without moving focus.
		/// </summary>
		private void htbDiscount_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if(htbDiscount.Text.Length > 0) {
				try {
					Double discount = Convert.ToDouble(htbDiscount.Text);
					if(discount < 0 || discount > 100) {
						ShowMessage(MessageTypes.Error, "Desconto Inválido");
						htbDiscount.Focus();
					}
				}
				catch {
					ShowMessage(MessageTypes.Error, "Desconto Inválido");
				}
			}
		}

		private void htbImpact_SelectionChanged(object sender, EventArgs e)
		{
			this.plnProductImpact.Visible = (DataConvert.ToInt32(htbImpact.SelectedValue, 0) == 2);
		}


		#endregion
	}
}
