/*
 * Holds how often a person is active: a weekly value, a daily value and the time spent per
 * session.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
  [Serializable]
  public class ActivitiesFrequencyModel : ModelBase
  {
    public Weekly Weekly { get; set; }
    public Daily Daily { get; set; }
    public TimePerSession TimePerSession { get; set; }
  }
}
