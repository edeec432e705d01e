/*
 * Connects the protocol choices of a ProtocolModel to the editor's text boxes. The constructor
 * fills most boxes with enum values and then registers one binding per box. On load, each binding
 * selects the item whose text matches the model value's description. On save, it casts the
 * selected item's Tag back to the enum. The two SelectionChanged handlers keep the dependent boxes
 * in step: the classification choice decides which enum fills the fat-percentage box, and the
 * ideal-weight choice shows or hides the objective box.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Windows.Forms;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData
{
    public partial class ProtocolEditor : Shared.GeneralPhysicalEditor
    {
        public ProtocolEditor()
        {
            this.InitializeComponent();

            // The boxes are filled before the binder is created, so the OnLoad lookups by
            // description have items to match against.
            this.InitialLoad();
            this.InitializeBinder();
        }
        private void InitializeBinder()
        {
            BindHelper<ProtocolModel> binder = base.CreateBinder<ProtocolModel>();

            binder
                .Bind(this.ktbBodyDensity)
                .OnLoad((box, model) =>
                {
                    // SelectItemByText matches on the enum's description, which is the same text
                    // FillWithEnum lists, rather than on the raw enum value.
                    box.SelectItemByText(model.BodyDensity.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    // The Tag holds the enum value itself, so a direct cast is enough to store it
                    // back in the model.
                    model.BodyDensity = (BodyDensity)box.SelectedItem.Tag;
                })
                .Validate(
                    box => box.SelectedItem != null,
                    "Selecione uma equação para densidade corporal!"
                );
            
            binder
                .Bind(this.ktbClassification)
                .OnLoad((box, model) =>
                {
                    box.SelectItemByText(model.Classification.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    model.Classification = (Classification)box.SelectedItem.Tag;
                })
                .Validate(
                    box => box.SelectedItem != null,
                    "Selecione uma classificação!"
                );
            
            binder
                .Bind(this.ktbRace)
                .OnLoad((box, model) =>
                {
                    box.SelectItemByText(model.Race.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    model.Race = (Race)box.SelectedItem.Tag;
                })
                .Validate(
                    box => box.SelectedItem != null,
                    "Selecione uma raça!"
                );
            
            // This box is left out of InitialLoad. Its items come only from
            // KtbClassificationSelectionChanged, so it has nothing to select until a
            // classification has been chosen.
            binder
                .Bind(this.ktbPercentOfFatPerAgeRace)
                .OnLoad((box, model) =>
                {
                    // The model keeps separate adult and youth values, and the stored
                    // classification decides which one to show.
                    if (model.Classification == Classification.Adults)
                        box.SelectItemByText(model.PercentOfFatPerAgeRaceAdults.GetDescription());
                    else
                        box.SelectItemByText(model.PercentOfFatPerAgeRaceYouth.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    // This reads the classification box's current selection, not
                    // model.Classification. That way the cast always matches the enum the box was
                    // last filled with, for example PercentOfFatPerAgeRaceAdults when Adults is
                    // selected.
                    if ((Classification)this.ktbClassification.SelectedItem.Tag == Classification.Adults)
                        model.PercentOfFatPerAgeRaceAdults = (PercentOfFatPerAgeRaceAdults)box.SelectedItem.Tag;
                    else
                        model.PercentOfFatPerAgeRaceYouth = (PercentOfFatPerAgeRaceYouth)box.SelectedItem.Tag;
                })
                .Validate(
                    box => box.SelectedItem != null,
                    "Selecione uma % de Gord. por raça e idade!"
                );
            
            binder
                .Bind(this.ktbIdealWeightBased)
                .OnLoad((box, model) =>
                {
                    box.SelectItemByText(model.IdealWeightBased.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    model.IdealWeightBased = (IdealWeightBased)box.SelectedItem.Tag;
                })
                .Validate(
                    box => box.SelectedItem != null,
                    "Selecione uma base de peso ideal!"
                );
            
            // No Validate is attached here, so saving goes ahead even while this box is hidden or
            // empty.
            binder
                .Bind(this.ktbFatPercenteObjective)
                .OnLoad((box, model) =>
                {
                    box.Text = model.IdealWeightBasedValue.ToString();
                })
                .OnSave((box, model) =>
                {
                    model.IdealWeightBasedValue = box.Text.ToDecimal(0);
                });
        }

        /// <summary>
        /// Only the five enum-backed boxes lose their selection here. The objective box's text is
        /// left as it is.
        /// </summary>
        protected override void OnCleanup()
        {
            this.ktbBodyDensity.ClearSelection();
            this.ktbClassification.ClearSelection();
            this.ktbPercentOfFatPerAgeRace.ClearSelection();
            this.ktbRace.ClearSelection();
            this.ktbIdealWeightBased.ClearSelection();
        }

        protected void InitialLoad()
        {
            this.ktbBodyDensity.FillWithEnum<BodyDensity>();
            this.ktbClassification.FillWithEnum<Classification>();
            this.ktbRace.FillWithEnum<Race>();
            this.ktbIdealWeightBased.FillWithEnum<IdealWeightBased>();
        }

        private void KtbClassificationSelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection raises this event with no item selected, so the null check
            // stops the cast on Tag from failing.
            if (this.ktbClassification.SelectedItem != null)
            {
                // Refilling swaps the whole item list, so any earlier fat-percentage choice from
                // the other enum no longer applies.
                if ((Classification)this.ktbClassification.SelectedItem.Tag == Classification.Adults)
                    this.ktbPercentOfFatPerAgeRace.FillWithEnum<PercentOfFatPerAgeRaceAdults>();
                else
                    this.ktbPercentOfFatPerAgeRace.FillWithEnum<PercentOfFatPerAgeRaceYouth>();
            }
        }

        private void ktbIdealWeightBased_SelectionChanged(object sender, EventArgs e)
        {
            // The objective box is shown only when the selected value converts to 2. Every other
            // selection hides it again.
            if (this.ktbIdealWeightBased.SelectedValue.ToInt32() == 2)
            {
                this.ktbFatPercenteObjective.Visible = true;
            }
            else
            {
                this.ktbFatPercenteObjective.Visible = false;

            }
        }
    }
}
