/*
 * Serializable record for the VO test: three question answers, a level of practice, a SmokeWhaley
 * value and a model specification, plus a description; it stores answers and computes nothing.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts
{
  [Serializable]
  public class TestVoModel : ModelBase
  {
    public FirstQuestion FirstQuestion { get; set; }

    public SecondQuestion SecondQuestion { get; set; }

    public ThirdQuestion ThirdQuestion { get; set; }

    public LevelOfPractice LevelOfPractice { get; set; }

    public SmokeWhaley SmokeWhaley { get; set; }

    public ModelSpecification ModelSpecification { get; set; }

    public string Description { get; set; }
  }
}
