/*
 * One flexibility measurement, stored as a decimal value with a description; FlexibilitiesModel
 * holds three.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.NeuroMuscularGroup.NeuroMuscular
{
  [Serializable]
  public class FlexibilityModel : ModelBase
  {
    public decimal Flexibility { get; set; }
    public string Description { get; set; }
  }
}
