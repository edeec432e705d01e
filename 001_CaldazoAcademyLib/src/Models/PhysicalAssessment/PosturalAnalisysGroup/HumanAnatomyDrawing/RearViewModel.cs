/*
 * One finding from the rear view, pairing a RearView value with its assessment category.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing
{
  [Serializable]
  public class RearViewModel : ModelBase
  {
    /// <summary>
    /// Starts the category at WithoutDeviation, matching the front and side view models.
    /// </summary>
    public RearViewModel()
    {
      PosturalAssessment = PosturalAssessmentCategory.WithoutDeviation;
    }
    public PosturalAssessmentCategory PosturalAssessment { get; set; }
    public RearView RearView { get; set; }
  }
}
