/*
 * Groups three flexibility measurements of the neuromuscular assessment: arm flexion, bank wells
 * and abdominal.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.NeuroMuscularGroup.NeuroMuscular
{
  [Serializable]
  public class FlexibilitiesModel : ModelBase
  {
    /// <summary>
    /// Each measurement is created here, so a new instance never has a null FlexibilityModel unless
    /// a caller sets one.
    /// </summary>
    public FlexibilitiesModel()
    {
      ArmFlexionFlexibility = new FlexibilityModel();
      BankWellsFlexibility = new FlexibilityModel();
      AbdominalFlexibility = new FlexibilityModel();
    }

    public FlexibilityModel ArmFlexionFlexibility { get; set; }
    public FlexibilityModel BankWellsFlexibility { get; set; }
    public FlexibilityModel AbdominalFlexibility { get; set; }
  }
}
