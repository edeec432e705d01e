/*
 * Groups the seven coronary-risk factor models into one ModelBase. Each factor keeps its own enum
 * value and its own description.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    [System.Serializable]
    public class IndexCoronaryModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public IndexCoronaryModel()
        {
            // Only the state is set here. All seven factor properties stay null until assigned, so
            // callers must create each sub-model before they read or write through it.
            this.ModelState = Interaction.Lib.Interaction.Models.ModelStates.New;
        }

        public FamilyHistoryModel FamilyHistory { get; set; }
        public WeightModel Weight { get; set; }
        public SmokeModel Smoke { get; set; }
        public ExerciseAndUsualModel ExerciseAndUsual { get; set; }
        public CholesterolModel Cholesterol { get; set; }
        public BloodPressureModel BloodPressure { get; set; }
        public GenderModel Gender { get; set; }
    }
}
