/*
 * Presents an IcBloodPressureModel as an input item. IsEmpty comes from the model's ModelState,
 * and the summary shows pressure and heart rate on one line.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Interaction.Lib.Interaction.Attributes;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.GeneralData
{
    [ItemCategory("Dados Gerais", 0)]
    public class BloodPressureItem : EnumItemBase<IcBloodPressureModel>
    {
        public BloodPressureItem(IcBloodPressureModel model)
            : base(model)
        {
            // Zero ModelState means nothing has been recorded yet, so the item starts empty.
            IsEmpty = (model.ModelState == 0);
        }

        public BloodPressureItem() : this(new IcBloodPressureModel()) { }
        protected override string OnMakeFilledText(IcBloodPressureModel model)
        {
            // For Systolic 120, Diastolic 80 and HeartRate 70 this yields "120x80mmHg", a run of
            // spaces, then "70 batimentos por minuto". A null component renders as empty text
            // inside the interpolation.
            return (
                $"{model.Systolic}x{model.Diastolic}mmHg         {model.HeartRate} batimentos por minuto"
                ??
                "");
        }

        protected override string FilledTitleText
        {
            get { return "Pressão Arterial"; }
        }

        protected override string EmptyText
        {
            get { return "Cadastrar Pressão Arterial e Frequência Cardíaca"; }
        }
    }
}
