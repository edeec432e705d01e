/*
 * An editor control for picking a loyalty award, entering a quantity and showing the resulting
 * credit total in a read-only box. The constructor builds the designer controls, calls the empty
 * InitialLoad, then sets up a binder that copies model fields into the boxes on load, back into
 * the model on save, and validates the award and quantity. Choosing an award stores its Amount in
 * _amount. Both that event and each quantity text change recompute the credits box as amount times
 * quantity.
 */
using System;
using System.Windows.Forms;
using TalnoZa.KurupiText.Data.TextBox;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.FinancesPlugin.Models;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Interactions.Inputs.Editors
{
    public partial class LoyaltyOperationEditor : Caldazo.Academy.Lib.Interactions.Shared.GeneralEditor
    {
        /// <summary>
        /// Per-unit amount of the last selected award, read by UpdateCredits. It starts at zero and
        /// OnCleanup leaves it unchanged.
        /// </summary>
        private decimal _amount;

        public LoyaltyOperationEditor()
        {
            this.InitializeComponent();
            this.InitialLoad();
            // The binder needs the boxes that InitializeComponent creates, so it must run after
            // it.
            InitializeBinder();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Método que inicia state de uma aba com binded editor, onde é feita a bintagem de todos os campos usados.")]
        private void InitializeBinder()
        {
            var binder = CreateBinder<LoyaltyOperationModel>();

            binder.Bind(ktbLoyaltyAward).OnLoad((box, model) =>
                                                           {
                                                               var entity = new LoyaltyAward(model.LoyaltyAwardId);
                                                               // The stored id is looked up so the award can be
                                                               // selected by its description text rather than by
                                                               // id.
                                                               box.SelectItemByText(entity.Description);
                                                           }).OnSave((box, model) =>
                                                                         {
                                                                             // A missing or non-numeric selected value is saved
                                                                             // as 0.
                                                                             model.LoyaltyAwardId = DataConvert.ToInt64(ktbLoyaltyAward.SelectedValue, 0L);
                                                                             model.Description = this.ktbLoyaltyAward.Text;
                                                                         }).Validate(box => box.SelectedItem != null, "Selecione um Prêmio");
            
            binder.Bind(this.ktbQuantity).OnLoad((box, model) =>
                                                    {
                                                        box.Text = model.Quantity.ToString(CultureInfo.InvariantCulture);
                                                    }).OnSave((box, model) =>
                                                                  {
                                                                      // The first validator rejects empty text. The second
                                                                      // rejects text that converts to 0 or less, such as
                                                                      // "abc" or "0", because the fallback is 0.
                                                                      model.Quantity = DataConvert.ToInt16(this.ktbQuantity.Text, (short)0);
                                                                  }).Validate(box => (this.ktbQuantity.Text != string.Empty), "Preencha a quantidade")
                                                                    .Validate(box => (DataConvert.ToInt16(this.ktbQuantity.Text, (short)0) > 0), "Quantidade inválida");
            

            binder.Bind(KtbCredits).OnLoad((box, model) =>
                                                {
                                                    // Setting the quantity text in its own OnLoad raises
                                                    // TextChanged, which also rewrites this box from
                                                    // _amount.
                                                    box.Text = model.Credits.ToString(CultureInfo.InvariantCulture);
                                                }).OnSave((box, model) =>
                                                              {
                                                                  // Credits are read back as a decimal and rounded to
                                                                  // Int16, with 0 as the fallback for text that does not
                                                                  // parse or a total that exceeds the Int16 range.
                                                                  decimal credits;
                                                                  model.Credits = decimal.TryParse(this.KtbCredits.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out credits)
                                                                                  && credits >= short.MinValue && credits <= short.MaxValue
                                                                                      ? (short)Math.Round(credits)
                                                                                      : (short)0;
                                                              });
           
        }

        
        protected override void OnCleanup()
        {
            this.ktbQuantity.Clear();
            this.ktbLoyaltyAward.Clear();
            this.KtbCredits.Clear();
        }

        protected void InitialLoad()
        {
       
        }

        private void ktbLoyaltyAward_SelectionChanged(object sender, EventArgs e)
        {
            // With no selection the id falls back to 0, and the award built from it supplies the
            // amount.
            var id = DataConvert.ToInt64(ktbLoyaltyAward.SelectedValue, 0L);
            var award = new LoyaltyAward(id);
            _amount = award.Amount;
            UpdateCredits();
        }

        private void UpdateCredits()
        {
            // For example, an amount of 12.5 and a quantity of "3" show "37.5", which OnSave
            // rounds to 38. A non-numeric quantity shows 0.
            KtbCredits.Text = (_amount * DataConvert.ToInt32(ktbQuantity.Text, 0)).ToString(CultureInfo.InvariantCulture);
        }

        private void ktbQuantity_TextChanged(object sender, EventArgs e)
        {
            UpdateCredits();
        }
    }

}
