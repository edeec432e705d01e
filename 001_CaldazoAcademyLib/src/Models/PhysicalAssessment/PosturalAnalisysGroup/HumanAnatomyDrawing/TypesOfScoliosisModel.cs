/*
 * Wraps one TypesOfScoliosis value so the postural drawing can hold the scoliosis finding as its
 * own model.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing
{
  [Serializable]
  public class TypesOfScoliosisModel : ModelBase
  {
    public TypesOfScoliosis TypesOfScoliosis { get; set; }
  }
}
