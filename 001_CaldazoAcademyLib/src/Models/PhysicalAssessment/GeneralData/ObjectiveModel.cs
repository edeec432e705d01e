/*
 * Wraps one objective text so GeneralDataModel can hold several in its Objectives array.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
	[Serializable]
    public class ObjectiveModel: ModelBase
	{
        public string Objective { get; set; }
	}
}
