/*
 * Declares cardiorespiratory stress-test input items, nine showing one value of a StressTestModel
 * and one, FcEffortItem, reading a DataCollectModel. Unlike the postural items, emptiness is
 * judged from the whole model's ModelState, so all StressTestModel items built on the same model
 * are empty or filled together. Filled text is the chosen property passed through
 * Convert.ToString. Titles and empty prompts are fixed Portuguese strings that carry the unit.
 * FcEffortItem alone is flagged as a multi-item with a maximum of six entries.
 */
using System;
using Caldazo.Academy.Lib.Models;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using System.Windows.Forms;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.TestingEfforts
{
    [ItemCategory("Cardiorrespiratório", 7)]
    public class SeatHeightItem : EnumItemBase<StressTestModel>
    {
        public SeatHeightItem(StressTestModel model)
            : base(model)
        {
            // Checks the StressTestModel itself rather than a sub-part, and requires a non-null
            // model.
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public SeatHeightItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            // Convert.ToString follows the current culture, so if SeatHeight is fractional it may
            // print with a comma under a Portuguese culture.
            return Convert.ToString(model.SeatHeight);
        }

        protected override string FilledTitleText
        {
            get { return "Altura do Banco (cm)"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Altura do Banco (cm)"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class SpeedStepsItem : EnumItemBase<StressTestModel>
    {
        public SpeedStepsItem(StressTestModel model)
            : base(model)
        {
            // Shares its emptiness test with every other StressTestModel item, since all of them
            // read the same model-level ModelState.
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public SpeedStepsItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            return Convert.ToString(model.SpeedSteps);
        }

        protected override string FilledTitleText
        {
            get { return "Velocidade (passos/min)"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Velocidade (passos/min)"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class PotencyItem : EnumItemBase<StressTestModel>
    {
        public PotencyItem(StressTestModel model)
            : base(model)
        {
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public PotencyItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            // No unit is appended to the value; the watts unit appears only in the title "Carga
            // (W)".
            return Convert.ToString(model.Potency);
        }

        protected override string FilledTitleText
        {
            get { return "Carga (W)"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Carga (W)"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class PhaseItem : EnumItemBase<StressTestModel>
    {
        public PhaseItem(StressTestModel model)
            : base(model)
        {
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public PhaseItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            // Whatever Phase holds goes through Convert.ToString: for an enum this yields the
            // member name, for a number its digits.
            return Convert.ToString(model.Phase);
        }

        protected override string FilledTitleText
        {
            get { return "Estágio"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Estágio"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class DistanceItem : EnumItemBase<StressTestModel>
    {
        public DistanceItem(StressTestModel model)
            : base(model)
        {
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public DistanceItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            // The value is shown in metres only because the title says so; no conversion happens
            // here.
            return Convert.ToString(model.Distance);
        }

        protected override string FilledTitleText
        {
            get { return "Distância (m)"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Distância (m)"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class PerceivedExertionEndItem : EnumItemBase<StressTestModel>
    {
        public PerceivedExertionEndItem(StressTestModel model)
            : base(model)
        {
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public PerceivedExertionEndItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            // The raw PerceivedExertionEnd value is shown; no range check is done in this item.
            return Convert.ToString(model.PerceivedExertionEnd);
        }

        protected override string FilledTitleText
        {
            get { return "Percepção de Esforço Final (PSEfinal)"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Percepção de Esforço Final (PSEfinal)"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class ProtocolOptionItem : EnumItemBase<StressTestModel>
    {
        public ProtocolOptionItem(StressTestModel model)
            : base(model)
        {
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public ProtocolOptionItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            // As with Phase, an enum-typed ProtocolOption would display its member name rather
            // than a localized label.
            return Convert.ToString(model.ProtocolOption);
        }

        protected override string FilledTitleText
        {
            get { return "Opção de Protocolo"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Opção de Protocolo"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class PaFinalItem : EnumItemBase<StressTestModel>
    {
        public PaFinalItem(StressTestModel model)
            : base(model)
        {
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public PaFinalItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            return Convert.ToString(model.PaFinal);
        }

        protected override string FilledTitleText
        {
            // The title asks for systolic/diastolic as "S/D", but the text is whatever single
            // value PaFinal converts to; no splitting happens here.
            get { return "PA Final (mmHg) S/D"; }
        }

        protected override string EmptyText
        {
            get { return "Nova PA Final (mmHg) S/D"; }
        }
    }

    /// <summary>
    /// This is the only item here over DataCollectModel, so its emptiness is independent of the
    /// StressTestModel items.
    /// </summary>
    [ItemCategory("Cardiorrespiratório", 7)]
    public class FcEffortItem : EnumItemBase<DataCollectModel>
    {
        public FcEffortItem(DataCollectModel model)
            : base(model)
        {
            base.IsEmpty = (model.ModelState == ModelStates.New);
            // Marks this item as repeatable, with a maximum of six entries; the limit is only
            // stored here and not checked in this class.
            base.IsMultiItem = true;
            base.MultiItemMaxItems = 6;
        }
        public FcEffortItem() : this(new DataCollectModel()) { }
        protected override string OnMakeFilledText(DataCollectModel model)
        {
            return Convert.ToString(model.FcEffort);
        }

        protected override string FilledTitleText
        {
            get { return "Fc Esforço (bpm)"; }
        }

        protected override string EmptyText
        {
            get { return "Novo Fc Esforço (bpm)"; }
        }
    }

    [ItemCategory("Cardiorrespiratório", 7)]
    public class InclinationItem : EnumItemBase<StressTestModel>
    {
        public InclinationItem(StressTestModel model)
            : base(model)
        {
            // Like the other StressTestModel items, this is empty while the whole model is New,
            // regardless of whether Inclination has a value.
            base.IsEmpty = (model.ModelState == ModelStates.New);
        }
        public InclinationItem() : this(new StressTestModel()) { }
        protected override string OnMakeFilledText(StressTestModel model)
        {
            // Inclination is converted with Convert.ToString, and the percent unit comes only from
            // the title.
            return Convert.ToString(model.Inclination);
        }
        protected override string FilledTitleText
        {
            get { return "Inclinação (%)"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Inclinação (%)"; }
        }
    }
}
