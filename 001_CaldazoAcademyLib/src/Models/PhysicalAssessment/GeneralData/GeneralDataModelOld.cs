/*
 * Flat form of the general data: one objective text, activity frequency values, an employee id,
 * the next assessment date, body composition values and a timestamp, all in one class.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
  [Serializable]
  public class GeneralDataModelOld : ModelBase
  {
    /// <summary>
    /// A single free-text objective, whereas GeneralDataModel keeps an array of ObjectiveModel.
    /// </summary>
    public string Objective { get; set; }
    public Weekly Weekly { get; set; }
    public Daily Daily { get; set; }
    public TimePerSession TimePerSession { get; set; }
    /// <summary>
    /// Identifies the teacher directly, where GeneralDataModel uses a TeacherModel.
    /// </summary>
    public long EmployeeId { get; set; }
    public DateTime NextAssessmentDate { get; set; }
    public string GeneralData { get; set; }
    public Race Race { get; set; }
    public PercentOfFatPerAgeRaceAdults PercentOfFatPerAgeRaceAdults { get; set; }
    public PercentOfFatPerAgeRaceYouth PercentOfFatPerAgeRaceYouth { get; set; }
    public BodyDensity BodyDensity { get; set; }
    public Classification Classification { get; set; }
    public IdealWeightBased IdealWeightBased { get; set; }
    /// <summary>
    /// Named after its own type; as a value type it is DateTime.MinValue when never set.
    /// </summary>
    public DateTime DateTime { get; set; }
  }
}
