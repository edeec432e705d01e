/*
 * Names the teacher of an assessment by employee id plus a description; GeneralDataModel refers to
 * it through Teacher.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
  [Serializable]
  public class TeacherModel : ModelBase
  {
    public long EmployeeId { get; set; }
    public string Description { get; set; }
  }
}
