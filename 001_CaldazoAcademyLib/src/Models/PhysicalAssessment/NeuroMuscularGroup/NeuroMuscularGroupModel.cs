/*
 * Neuromuscular part of the assessment, which for now holds only the flexibility measurements.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.NeuroMuscularGroup
{
  [Serializable]
  public class NeuroMuscularGroupModel : ModelBase
  {
    public NeuroMuscularGroupModel()
    {
      // The fully qualified name here and the shorter NeuroMuscular.FlexibilitiesModel below name
      // the same type, as this namespace is the parent of NeuroMuscular.
      Flexibilities = new Caldazo.Academy.Lib.Models.PhysicalAssessment.NeuroMuscularGroup.NeuroMuscular.FlexibilitiesModel();
    }
    public NeuroMuscular.FlexibilitiesModel Flexibilities { get; set; }
  }
}
