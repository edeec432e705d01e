/*
 * One finding from the front view, pairing a PreviousView value with its assessment category.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing
{
  [Serializable]
  public class PreviousViewModel : ModelBase
  {
    /// <summary>
    /// The category starts as WithoutDeviation, so a new entry has that value without relying on
    /// the enum's zero value.
    /// </summary>
    public PreviousViewModel()
    {
      PosturalAssessment = PosturalAssessmentCategory.WithoutDeviation;
    }
    public PosturalAssessmentCategory PosturalAssessment { get; set; }
    public PreviousView PreviousView { get; set; }
  }
}
