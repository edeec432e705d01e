/*
 * Flat form of the coronary index. It stores the same seven risk factors directly as enum values
 * and gives them one shared Description, where IndexCoronaryModel splits them into separate
 * sub-models. Both shapes exist side by side, so data moving between them needs a field-by-field
 * copy. Each enum has a starting value, and no description is set.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    [System.Serializable]
    public class IndexCoronaryOldModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public IndexCoronaryOldModel()
        {
            // These starting values are the same ones the split factor models set in their own
            // constructors. If a default changes in one place, it has to change in the other as
            // well, or the two shapes will start out different.
            this.FamilyHistory = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.FamilyHistory.Nothing;
            this.Weight = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Weight.First;
            this.Smoke = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Smoke.Nothing;
            this.ExerciseAndUsual = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.ExerciseAndUsual.AbsencOfAnyExercise;
            this.Cholesterol = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Cholesterol.Cholesterol181205;
            this.BloodPressure = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.BloodPressure.Superior120;
            this.Gender = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Gender.Male;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.FamilyHistory FamilyHistory { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Weight Weight { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Smoke Smoke { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.ExerciseAndUsual ExerciseAndUsual { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Cholesterol Cholesterol { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.BloodPressure BloodPressure { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.Gender Gender { get; set; }
        /// <summary>
        /// A single description covers all seven factors. The split models keep a separate
        /// Description for each factor.
        /// </summary>
        public string Description { get; set; }
    }
}
