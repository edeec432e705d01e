/*
 * Serializable record of a cardiorespiratory effort test: the chosen test model, one property for
 * each test protocol kind and a free-text description, all settable with no logic of its own.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts
{
  [Serializable]
  public class TestEffortsModel : ModelBase
  {
    public TestEffortsModels TestModels { get; set; }
    public TreadmillTest TreadmillTest { get; set; }
    public FieldTest FieldTest { get; set; }
    public CycleErgometerTest CycleErgometerTest { get; set; }
    public TestBankStep TestBankStep { get; set; }
    public TestWithoutExercise TestWithoutExercise { get; set; }
    public string Description { get; set; }
  }
}
