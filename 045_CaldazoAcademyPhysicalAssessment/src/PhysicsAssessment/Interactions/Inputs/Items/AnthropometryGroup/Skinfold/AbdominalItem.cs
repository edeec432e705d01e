/*
 * Lists the abdominal skinfold of a SkinfoldsModel under the skinfold category. It can force the
 * item to stay visible when the application registry sets a flag for it.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Items.AnthropometryGroup.Skinfold
{
    [ItemCategory("Dobras Cutâneas", 44)]
    public class AbdominalItem : EnumItemBase<SkinfoldsModel>
    {
        #region Properties

        protected override string FilledTitleText
        {
            get { return "Dobra Cutânea Abdominal (AB)"; }
        }

        protected override string EmptyText
        {
            get { return "Nova Dobra Cutânea Abdominal (AB)"; }
        }
        #endregion

        public AbdominalItem(SkinfoldsModel model):base(model)
        {
            // Zero or negative readings count as empty.
            IsEmpty = model.Abdominal <= 0;
            VerifyVisibleMode();            
        }

        private void VerifyVisibleMode()
        {
            // The flag only ever turns _allwaysVisible on; when the registry setting is false, the
            // value set by the base is left as it was.
            if (SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentAbdominalItemAllwaysVisible)
            {                
                _allwaysVisible = true;
            }
        }

        /// <summary>
        /// VerifyVisibleMode already ran in the chained constructor; repeating it gives the same
        /// result.
        /// </summary>
        public AbdominalItem():this(new SkinfoldsModel()) { VerifyVisibleMode(); }

        protected override string OnMakeFilledText(SkinfoldsModel model)
        {
            return Convert.ToString(model.Abdominal);
        }
    }
}
