/*
 * Builds a paper-style input queue for anthropometry data. ConfigItems registers editor and item
 * pairs under group paths, and LoadModel or LoadModels attaches a PhysicalAssessmentModel,
 * creating an empty one when none is passed. After every load and every successful commit,
 * UpdateVisibleItems reshapes the visible Items list according to the current tab name. On the
 * skinfold tab the list is rebuilt from the chosen body-density protocol. On the mass and stature
 * tab the IMC item appears only while the model holds a positive IMC value. BuildModel hands back
 * the loaded model object itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Interaction.Lib.Interaction.Queues;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnthropometryGeneral;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.AnthropometryGeneral;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Skinfold;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Circumference;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Circumference;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Items;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs
{
    /// <summary>
    /// Input queue whose visible items depend on both the selected tab and the values already held
    /// in the loaded PhysicalAssessmentModel.
    /// </summary>
    public class AnthropometryInputControl : Caldazo.Interaction.Lib.Interaction.Queues.PaperInteractionQueue
    {
        /// <summary>
        /// Designer container. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public AnthropometryInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers every editor and item pair. Calls sharing a path string land in the same
        /// group. Within a group, entries are registered in the order written here.
        /// </summary>
        protected override void ConfigItems()
        {
            #region AnthropometryGroup + AnthropometryGroup.Imc
            this.AddItem<MassEditor, MassItem>("AnthropometryGroup.Imc");
            this.AddItem<StatureEditor, StatureItem>("AnthropometryGroup.Imc");
            // ImcItem is registered without an editor type. UpdateVisibleItems adds or removes it
            // later, depending on whether the model has an IMC above zero.
            this.AddItem<ImcItem>("AnthropometryGroup.Imc");

            this.AddItem<HumerusEditor, HumerusItem>("AnthropometryGroup.SimpleParts");
            this.AddItem<FemurEditor, FemurItem>("AnthropometryGroup.SimpleParts");


            this.AddItem<ChestEditor, ChestItem>("AnthropometryGroup.SimpleParts");
            this.AddItem<WaistEditor, WaistItem>("AnthropometryGroup.SimpleParts");
            this.AddItem<AbdomenEditor, AbdomenItem>("AnthropometryGroup.SimpleParts");
            this.AddItem<HipEditor, HipItem>("AnthropometryGroup.SimpleParts");
            this.AddItem<ArmEditor, ArmItem>("AnthropometryGroup.DoubleParts");
            this.AddItem<ContractedArmEditor, ContractedArmItem>("AnthropometryGroup.DoubleParts");
            this.AddItem<ForearmEditor, ForearmItem>("AnthropometryGroup.DoubleParts");
            this.AddItem<ThighEditor, ThighItem>("AnthropometryGroup.DoubleParts");
            this.AddItem<ContractedThighEditor, ContractedThighItem>("AnthropometryGroup.DoubleParts");
            this.AddItem<CalfEditor, CalfItem>("AnthropometryGroup.DoubleParts");

            this.AddItem<ProtocolEditor, ProtocolItem>("AnthropometryGroup.Protocol");
            #endregion

            #region AnthropometryGroup.SkinFold 

            // The nine skinfold types registered here are the same nine that
            // UpdateVisibleSkinFolds strips out before re-adding a protocol-specific subset.
            this.AddItem<SubscapularisEditor, SubscapularisItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<TricepsEditor, TricepsItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<BicepsEditor, BicepsItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<AxillaryEditor, AxillaryItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<SuprailiacEditor, SuprailiacItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<PectoralChestEditor, PectoralChestItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<AbdominalEditor, AbdominalItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<ThighSkinfoldEditor, ThighSkinfoldItem>("AnthropometryGroup.Skinfolds");
            this.AddItem<CalfSkinfoldEditor, CalfSkinfoldItem>("AnthropometryGroup.Skinfolds");

            #endregion

            #region GeneralData

            // Registered with no editor. UpdateVisibleItems calls Load on it whenever the body
            // composition tab is current and the item is in Items.
            this.AddItem<BodyCompositionItem>("");

            #endregion
        }

        /// <summary>
        /// A null argument does not leave the control empty. A fresh PhysicalAssessmentModel is
        /// loaded instead, so the later casts in UpdateVisibleItems and UpdateVisibleSkinFolds find
        /// a model.
        /// </summary>
        public override void LoadModels(object[] models = null)
        {
            if (models != null)
            {
                base.LoadModels(models);
            }
            else
            {
                // This goes through the overridden LoadModel below, so visibility is refreshed for
                // the new empty model as well.
                LoadModel(new PhysicalAssessmentModel());
            }
        }

        public override TModel BuildModel<TModel>()
        {
            // Returns the stored model reference through an as-cast, not a new object. If TModel
            // does not match the loaded model's type, the result is null.
            return _model as TModel;
        }

        public override void LoadModel(object model)
        {
            // The base load must run first, because UpdateVisibleItems reads _model and the item
            // states that the base call sets up.
            base.LoadModel(model);
            this.UpdateVisibleItems();
        }

        public override bool CommitSelectedItem()
        {
            // Visibility is recomputed only after a successful commit. A committed value such as
            // the protocol choice or the IMC can change which items belong on screen. A failed
            // commit leaves the list untouched.
            var result = base.CommitSelectedItem();

            if (result)
                this.UpdateVisibleItems();

            return result;
        }


        /// <summary>
        /// Dispatches on the literal tab caption. Only the three captions compared below change
        /// anything; any other tab leaves Items as it is.
        /// </summary>
        public override void UpdateVisibleItems()
        {
            // The result is null if the loaded model is not a PhysicalAssessmentModel. Only the
            // IMC branch checks for that.
            PhysicalAssessmentModel model = _model as PhysicalAssessmentModel;

            // Searches the visible Items by exact type, so a subclass of BodyCompositionItem would
            // not be found.
            var bodyComposition = this.Items.FirstOrDefault(item => item.GetType() == typeof(BodyCompositionItem));
            if (CurrentTabName == "Composição Corporal") {
                if (bodyComposition != null) {
                    bodyComposition.Load();
                }

            } if (this.CurrentTabName == "Dobras Cutâneas")
            {
                this.UpdateVisibleSkinFolds(model);
                this.Invalidate();
            }
            else if (this.CurrentTabName == "Massa e Estatura")
            {
                // The IMC item is looked up in InputItems, the full registered set, because it may
                // currently be absent from the visible Items.
                if (base.InputItems.Any(item => item.Items.Any(y => y.GetType() == typeof(ImcItem))))
                {

                    // Takes the ImcItem from the first input group that contains one. Indexing
                    // with [0] cannot fail here, because the enclosing Any has already confirmed
                    // that such a group exists.
                    var itemImc = base.InputItems
                                        .Where(item => item.Items.Any(y => y.GetType() == typeof(ImcItem)))
                                        .Select(item => item.Items.First(y => y.GetType() == typeof(ImcItem))).ToArray()[0];

                    // Example: an IMC of 0 on a new model fails this test, so the item is removed
                    // if present. Once a commit leaves a positive IMC, the item is added and
                    // loaded.
                    if (model != null && model.AnthropometryGroup.Imc.Imc > 0)
                    {
                        // Comparison is by reference, so the same item object is never added twice
                        // by this branch.
                        if (this.Items.All(x => x != itemImc))
                        {
                            this.Items.Add(itemImc);
                        }

                        // The item is loaded on every refresh while shown, not only when first
                        // added, so it reflects the latest model values.
                        itemImc.Load();

                        // Passing true also invalidates child controls, so the whole queue
                        // repaints after the list changes.
                        this.Invalidate(true);
                    }
                    else if (this.Items.Any(x => x == itemImc))
                    {
                        this.Items.Remove(itemImc);
                        this.Invalidate(true);
                    }
                }

            }
        }


        /// <summary>
        /// Rebuilds the skinfold portion of Items in two steps: it first removes every skinfold
        /// item, then adds back those required by model.AnthropometryGroup.Protocol.BodyDensity. It
        /// reads the model directly, so it relies on a PhysicalAssessmentModel having been loaded.
        /// </summary>
        private void UpdateVisibleSkinFolds(PhysicalAssessmentModel model)
        {
            // Iterates a ToList snapshot so that removing from Items inside the loop does not
            // disturb the sequence being enumerated. Items of other types stay where they are.
            this.Items.ToList().ForEach(y => {
                if (y.GetType() == typeof(AbdominalItem) || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SubscapularisItem) || y.GetType() == typeof(BicepsItem)
                  || y.GetType() == typeof(PectoralChestItem) || y.GetType() == typeof(AxillaryItem) || y.GetType() == typeof(ThighSkinfoldItem) || y.GetType() == typeof(CalfSkinfoldItem))
                {
                    this.Items.Remove(y);
                    y.Visible = false;
                }
            });

            // A missing gender is written back into the model as "M". The change therefore
            // persists on the object that BuildModel returns.
            if (model.GeneralData.Gender == null)
            {
                model.GeneralData.Gender = "M";
            }

            // Each protocol block below walks every group in InputItems. It appends each matching
            // skinfold item, plus any item flagged AllwaysVisible, in the order InputItems holds
            // them. BodyDensity has a single value, so at most one block runs. A protocol not
            // listed here leaves no skinfold items visible.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.POLLOCK_AND_SCHILD_FOUR_FOLDS)
            {
                // Four-fold Pollock and Schild shows seven skinfolds: triceps, subscapular,
                // pectoral, axillary, suprailiac, abdominal and thigh.
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SubscapularisItem) || y.GetType() == typeof(PectoralChestItem) || y.GetType() == typeof(AxillaryItem)
                             || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(AbdominalItem) || y.GetType() == typeof(ThighSkinfoldItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });
                   
                });
            }

            // Three-fold Pollock and Schild shows triceps, suprailiac, abdominal and thigh.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.POLLOCK_AND_SCHILD_THREE_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(AbdominalItem) || y.GetType() == typeof(ThighSkinfoldItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });
                });
            }

            // Slaughter shows triceps, suprailiac and abdominal.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.SLAUGHTER_THREE_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(AbdominalItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });
                });
            }

            // Example: three-fold Jackson and Pollock re-adds suprailiac, thigh and subscapular,
            // so biceps, calf, triceps, pectoral, axillary and abdominal stay hidden.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.JACKSON_AND_POLLOCK_THREE_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(ThighSkinfoldItem) || y.GetType() == typeof(SubscapularisItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });
                });
            }

            // The seven-fold and ten-fold values share one identical set of seven skinfolds, the
            // same set used by the four-fold Pollock and Schild block.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.JACKSON_AND_POLLOCK_SEVEN_FOLDS ||
                model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.JACKSON_AND_POLLOCK_TEN_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SubscapularisItem) || y.GetType() == typeof(PectoralChestItem) ||
                            y.GetType() == typeof(AxillaryItem) || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(AbdominalItem) ||
                            y.GetType() == typeof(ThighSkinfoldItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });

                });
            }

            // Petroski shows triceps, subscapular, suprailiac and calf.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.PETROSKI_FOUR_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SubscapularisItem) || y.GetType() == typeof(SuprailiacItem) ||
                            y.GetType() == typeof(CalfSkinfoldItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });

                });
            }

            // The fourteen-fold value shows axillary, suprailiac, thigh and calf.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.JACKSON_AND_POLLOCK_FOURTEEN_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(AxillaryItem) || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(ThighSkinfoldItem) ||
                             y.GetType() == typeof(CalfSkinfoldItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });

                });
            }

            // Five-fold Jackson and Pollock shows triceps, subscapular and pectoral.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.JACKSON_AND_POLLOCK_FIVE_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SubscapularisItem) || y.GetType() == typeof(PectoralChestItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });
                });
            }

            // Jackson, Pollock and Ward shows triceps, suprailiac and thigh.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.JACKSON_POLLOCK_AND_WARD_THREE_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(ThighSkinfoldItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });
                });
            }
            // Both Guedes values share one set: every skinfold type except biceps and pectoral.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.GUEDES_TWO_FOLDS ||
                model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.GUEDES_THREE_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(SubscapularisItem) || y.GetType() == typeof(CalfSkinfoldItem) || y.GetType() == typeof(AxillaryItem) || y.GetType() == typeof(SuprailiacItem) ||
                            y.GetType() == typeof(AbdominalItem) || y.GetType() == typeof(ThighSkinfoldItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });

                });
            }
            // Both Durnin and Womersley values share triceps, biceps, suprailiac and subscapular.
            // This is the only protocol block that shows the biceps item.
            if (model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.DURNIN_AND_WOMERSLEY_FOUR_FOLDS ||
                model.AnthropometryGroup.Protocol.BodyDensity == BodyDensity.DURNIN_AND_WOMERSLEY_EIGHT_FOLDS)
            {
                this.InputItems.ForEach(x =>
                {
                    x.Items.ForEach(y =>
                    {
                        if (y.GetType() == typeof(TricepsItem) || y.GetType() == typeof(BicepsItem) || y.GetType() == typeof(SuprailiacItem) || y.GetType() == typeof(SubscapularisItem) || y.AllwaysVisible)
                        {
                            this.Items.Add(y);
                            y.Visible = true;
                        }
                    });

                });
            }
        }

        /// <summary>
        /// Standard designer dispose: owned components are released only on an explicit dispose,
        /// then the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while properties are set. ResumeLayout(false) resumes it without
        /// forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PreExamInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PreExamInputControl";
            this.ResumeLayout(false);
        }
    }
}
