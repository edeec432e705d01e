/*
 * Holds the date of an assessment and of the next one; both are value types, so an unset date is
 * DateTime.MinValue rather than null.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
	[Serializable]
	public class AssessmentDatesModel: ModelBase
	{
            public DateTime AssessmentDate { get; set; }
            public DateTime NextAssessmentDate { get; set; }
	}
}
