/*
 * Stores one blood pressure reading as whole numbers: systolic, diastolic and heart rate, each
 * zero when never set.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
  [Serializable]
  public class IcBloodPressureModel : ModelBase
  {
    public int Systolic { get; set; }
    public int Diastolic { get; set; }
    public int HeartRate { get; set; }
  }
}
