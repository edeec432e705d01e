/*
 * Builds the "Resultados" card that shows a physical assessment's cardio figures. Load runs the
 * shared calculator on the model, then derives the predicted VO2 max, a classification text and
 * the functional deficit, and caches them in fields. InitializeFilledNode builds the drawing tree:
 * a yellow strip, two bottom lines, and pairs of a small caption with a large value label. Each
 * value label is linked to this item and reads its text from the calculator or the cached fields,
 * so it shows whatever the most recent Load computed. A private helper formats muscle-mass
 * reference text by gender and age band.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.DrawNodes;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData {
    [ItemCategoryAttribute("Resultados", 80)]
    public class CardioResultsItem : EnumItemBase<PhysicalAssessmentModel> {

        /// <summary>
        /// Height shared by OriginalSize, the filled node's size and the yellow strip's size, so
        /// one change keeps all three in step.
        /// </summary>
        private int _heigth = 310;
        /// <summary>
        /// Percentage from FunctionalDeficit, set in Load and shown with two decimals followed by "
        /// %".
        /// </summary>
        private double _functionDefict;
        /// <summary>
        /// Classification text from VerifyCalcVoMax, shown unchanged under "Classificação:"; it
        /// stays null until Load runs.
        /// </summary>
        private string _voMaxResult;
        /// <summary>
        /// Predicted VO2 max from gender, age and classification; Load feeds it into the deficit,
        /// and its own label shows it in ml/Kg min.
        /// </summary>
        private double _vo2MaxProvided;
        /// <summary>
        /// Calculator whose Calc fills Vo2Max, Vo2MaxFixed and Vo2MaxByMass; the value labels read
        /// those properties directly from this instance.
        /// </summary>
        PhysicalAssessmentCalc _physicalAssessmentCalc = new PhysicalAssessmentCalc();

        /// <summary>
        /// Marking the item not empty makes OriginalSize return the filled size rather than
        /// EMPTY_SIZE.
        /// </summary>
        public CardioResultsItem(PhysicalAssessmentModel model) : base(model) {
            IsEmpty = false;
        }

        /// <summary>
        /// Lets the item be created without arguments by wrapping a fresh model.
        /// </summary>
        public CardioResultsItem() : this(new PhysicalAssessmentModel()) { }

        /// <summary>
        /// The order matters: the calculator must run before anything reads Vo2MaxByMass, and the
        /// prediction must exist before the deficit is computed.
        /// </summary>
        public override void Load() {
            // Adults is the fallback when the anthropometry group has no protocol, so the
            // prediction always gets a classification.
            Classification classification = Classification.Adults;
            if (Model.AnthropometryGroup.Protocol != null) {
                classification = Model.AnthropometryGroup.Protocol.Classification;
            }             
            // Fills the calculator's VO2 properties from the model; the next two statements and
            // the linked labels depend on them.
            _physicalAssessmentCalc.Calc(Model);
            _vo2MaxProvided = PhysicalAssessmentCalc.CalcVoMaxProvided(Model.GeneralData.Gender, Model.GeneralData.Years, classification);
            _voMaxResult = PhysicalAssessmentCalc.VerifyCalcVoMax(Model.GeneralData.Gender, Model.GeneralData.Years, Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDouble(_physicalAssessmentCalc.Vo2MaxByMass));            
            // Compares the measured VO2 per mass against the prediction from the line above, so
            // the two must stay in this order.
            _functionDefict = PhysicalAssessmentCalc.FunctionalDeficit(Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDouble(_physicalAssessmentCalc.Vo2MaxByMass), _vo2MaxProvided);
            // The cached fields are set before the base load runs, so anything the base does while
            // loading sees the new values.
            base.Load();
        }

        /// <summary>
        /// Uses the model's own string form; Convert.ToString returns an empty string when the
        /// model is null.
        /// </summary>
        protected override string OnMakeFilledText(PhysicalAssessmentModel model) {
            return Convert.ToString(model);
        }

        protected override string FilledTitleText {
            get {
                return "Dados Pessoais";
            }
        }

        protected override string EmptyText {
            get {
                return "Cadastro de Dados Pessoais";
            }
        }

        /// <summary>
        /// When empty, the size comes from the base EMPTY_SIZE; otherwise it is 100 wide by _heigth
        /// tall, matching the size given to the filled node.
        /// </summary>
        public override System.Drawing.Size OriginalSize {
            get {
                return IsEmpty ? EMPTY_SIZE : new System.Drawing.Size(100, _heigth);
            }
        }

        protected override void InitializeFilledNode() {
            
                // The filled node takes its position from MainLayerNode but a fixed 100 by _heigth
                // size.
                _filledNode.SetMixedHandlers(
                MainLayerNode.PositionHandler,
                new AbsoluteSize(
                    new System.Drawing.Size(100, _heigth)
                )
            );

            // A yellow strip 40 wide and as tall as the card, placed relative to the filled node;
            // the yellow line below is anchored to it.
            var filledBackground = new RectangleNode().Apply(node => {
                node.Color = YELLOW_BACKGROUND_COLOR;  
            }).SetPosition(new RelativePosition(_filledNode))
            .SetSize(new AbsoluteSize(new System.Drawing.Size(40, _heigth)))
            .AppendTo(_filledNode);

            // A silver line from the bottom-left to the bottom-right corner of MainLayerNode.
            new LineNode()
            .SetColor(SILVER_LINE_COLOR)
            .SetPosition1(new AnchoredPosition(MainLayerNode)
                .Anchor(AnchorPoints.Left)
                .Anchor(AnchorPoints.Bottom)
            ).SetPosition2(new AnchoredPosition(MainLayerNode)
                .Anchor(AnchorPoints.Right)
                .Anchor(AnchorPoints.Bottom)
            ).AppendTo(_filledNode);

            // A yellow line along the bottom edge of the strip only, drawn over the silver line's
            // left part.
            new LineNode()
            .SetColor(YELLOW_LINE_COLOR)
            .SetPosition1(new AnchoredPosition(filledBackground)
                .Anchor(AnchorPoints.Left)
                .Anchor(AnchorPoints.Bottom)
            ).SetPosition2(new AnchoredPosition(filledBackground)
                .Anchor(AnchorPoints.Right)
                .Anchor(AnchorPoints.Bottom)
            ).AppendTo(_filledNode);

            //VO2 Max
            var vo2Max = new ShadowLabelNode().Apply(x => {
                // Captions use 9 px Tahoma and left offsets 48 or 348 with top offsets 4, 44, 84
                // and 124, forming two columns of rows 40 apart.
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "VO2 Max:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 48)
                    .Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);
                // Each value label is anchored to its caption's left edge and 1 px from its
                // bottom, so moving a caption moves its value with it.
                x.PositionHandler = new AnchoredPosition(vo2Max)
                    .Anchor(AnchorPoints.Left)
                    .Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => {                
                // The linked lambdas ignore their model argument and read this item's state.
                // Format "n" uses the culture's default decimal count, so 2.5 shows as "2.50
                // l/min" in en-US and "2,50 l/min" in pt-BR.
                node.Text = _physicalAssessmentCalc.Vo2Max.ToString("n") + " l/min";
            }).AppendTo(_filledNode);

            //VO2 fixed by age
            var vo2MaxFixed = new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "VO2 corrigido pela idade:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 348)
                    .Anchor(AnchorPoints.Top, 4);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(vo2MaxFixed)
                    .Anchor(AnchorPoints.Left)
                    .Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => {
                // Two decimals are fixed here, unlike the "n" used for the first value.
                node.Text = _physicalAssessmentCalc.Vo2MaxFixed.ToString("n2") + " l/min";
            }).AppendTo(_filledNode);

            //VO2 max fixed by mass
            var vo2MaxFixedByMass = new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "VO2 Corrigido pelo Peso:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 48)
                    .Anchor(AnchorPoints.Top, 44);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(vo2MaxFixedByMass)
                    .Anchor(AnchorPoints.Left)
                    .Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => {
                // The same per-mass value that Load classifies and uses for the deficit.
                node.Text = _physicalAssessmentCalc.Vo2MaxByMass.ToString("n2") + " ml/Kg min";
            }).AppendTo(_filledNode);


            //VO2 max previsto
            var vo2MaxProvidedNode = new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);
                x.Text = "VO2 máximo previsto:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 348)
                    .Anchor(AnchorPoints.Top, 44);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(vo2MaxProvidedNode)
                    .Anchor(AnchorPoints.Left)
                    .Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => {
                node.Text = _vo2MaxProvided.ToString("n2") + " ml/Kg min";                
            }).AppendTo(_filledNode);

            //decift aerobio funcional
            var defictNode = new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);                
                x.Text = "´Décift Aeróbio Funcional:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 48)
                    .Anchor(AnchorPoints.Top, 84);
            }).AppendTo(_filledNode);

            new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);
                x.PositionHandler = new AnchoredPosition(defictNode)
                    .Anchor(AnchorPoints.Left)
                    .Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => {
                // The deficit is formatted as a plain number with a percent sign; no
                // multiplication is applied here.
                node.Text = _functionDefict.ToString("n2") + " %";
            }).AppendTo(_filledNode);

            //classificacao label
            var percentMuscleNode = new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.GraphicsUnit.Pixel);                
                x.Text = "Classificação:";
                x.PositionHandler = new AnchoredPosition(MainLayerNode)
                    .Anchor(AnchorPoints.Left, 48)
                    .Anchor(AnchorPoints.Top, 124);
            }).AppendTo(_filledNode);

            //classificacao value
            new ShadowLabelNode().Apply(x => {
                x.Font = new System.Drawing.Font("Tahoma", 18, System.Drawing.GraphicsUnit.Pixel);                
                x.PositionHandler = new AnchoredPosition(percentMuscleNode)
                    .Anchor(AnchorPoints.Left)
                    .Anchor(AnchorPoints.Bottom, 1);
            }).Link(this, (node, model) => {
                // Shows the cached classification exactly as VerifyCalcVoMax returned it.
                node.Text = _voMaxResult;
            }).AppendTo(_filledNode);
        }

        /// <summary>
        /// Returns muscle-mass reference text for the model's gender and age band. A null gender is
        /// first replaced with "m" on the model itself, so this call changes the model.
        /// </summary>
        private string GetMuscleMassReference(PhysicalAssessmentModel model) {
            if (model.GeneralData.Gender == null) {
                model.GeneralData.Gender = "m";
            }

            // Case-insensitive "f" selects the women's table; any other gender falls to the men's
            // table.
            if (model.GeneralData.Gender.ToLower() == "f") {
                //MULHERES
                if (model.GeneralData.Years <= 29) {
                    // For a woman of 45, the checks for 29 and 39 fail and the 49 check matches,
                    // so this formats the "40-49" row with 21.4 kg and 29.20%.
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "mulheres", "18-29", "21.8", "34.10");
                }
                else if (model.GeneralData.Years <= 39) {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "mulheres", "30-39", "21.6", "30.60");
                }
                else if (model.GeneralData.Years <= 49) {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "mulheres", "40-49", "21.4", "29.20");
                }
                else if (model.GeneralData.Years <= 59) {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "mulheres", "50-59", "20.9", "29.10");
                }
                else {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "mulheres", "60-69", "18.4", "27.30");
                }

            }
            else {
                //HOMENS
                if (model.GeneralData.Years <= 29) {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "homens", "18-29", "33.7", "42.30");
                }
                else if (model.GeneralData.Years <= 39) {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "homens", "30-39", "34", "39.10");
                }
                else if (model.GeneralData.Years <= 49) {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "homens", "40-49", "33.5", "37.10");
                }
                else if (model.GeneralData.Years <= 59) {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "homens", "50-59", "31.4", "35.10");
                }
                else {
                    return String.Format("*Valores de referência para {0} de {1} anos: Massa Muscular {2} kg   %Massa Muscular {3}%  ", "homens", "60-69", "30.2", "33.80");
                }                
            }
        }
    }
}
