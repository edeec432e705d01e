/*
 * Groups the stress test, effort test and VO test records of the cardiorespiratory assessment into
 * one serializable container.
 */
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts
{
  [Serializable]
  public class TestingEffortsModel
  {
    /// <summary>
    /// Each sub-model is created here so callers can set nested properties at once without null
    /// checks, until a property is set back to null.
    /// </summary>
    public TestingEffortsModel()
    {
      StressTest = new StressTestModel();
      TestEfforts = new TestEffortsModel();
      TestVo = new TestVoModel();
    }

    public StressTestModel StressTest { get; set; }
    public TestEffortsModel TestEfforts { get; set; }
    public TestVoModel TestVo { get; set; }
  }
}
