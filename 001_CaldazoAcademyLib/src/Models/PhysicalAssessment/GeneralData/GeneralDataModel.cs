/*
 * Collects the general data of an assessment: the teacher, dates, blood pressure, activity
 * frequency and status, objectives, and the person's age, gender, occupation and name.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
  [Serializable]
  public class GeneralDataModel : ModelBase
  {
    /// <summary>
    /// Only the dates and the blood pressure are created here, so Teacher, ActivitiesFrequency,
    /// ActivitiesStatus and Objectives stay null until assigned.
    /// </summary>
    public GeneralDataModel()
    {
      AssessmentDates = new AssessmentDatesModel();
      BloodPressure = new IcBloodPressureModel();
    }
    public TeacherModel Teacher { get; set; }
    public AssessmentDatesModel AssessmentDates { get; set; }
    public IcBloodPressureModel BloodPressure { get; set; }
    public ActivitiesFrequencyModel ActivitiesFrequency { get; set; }
    public ActivitiesStatusModel ActivitiesStatus { get; set; }
    /// <summary>
    /// An array rather than a single string, so one assessment can hold several objectives.
    /// </summary>
    public ObjectiveModel[] Objectives { get; set; }
    public int Years { get; set; }
    public string Gender { get; set; }
    public string PersonOccupation { get; set; }
    public string Name { get; set; }
  }
}
