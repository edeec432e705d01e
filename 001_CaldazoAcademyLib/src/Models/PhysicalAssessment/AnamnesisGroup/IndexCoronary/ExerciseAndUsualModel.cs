/*
 * Serializable coronary-risk factor that holds one ExerciseAndUsual enum value and a description,
 * as one part of IndexCoronaryModel.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary
{
    [System.Serializable]
    public class ExerciseAndUsualModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public ExerciseAndUsualModel()
        {
            // A new instance starts at AbsencOfAnyExercise rather than the enum's default value.
            this.ExerciseAndUsual = Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.ExerciseAndUsual.AbsencOfAnyExercise;
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums.ExerciseAndUsual ExerciseAndUsual { get; set; }
        public string Description { get; set; }
    }
}
