using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment
{
    /// <summary>
    /// The deviation of each body region; PhysicalAssessmentCalc scores the regions from their
    /// PosturalAssessment values (1, 3, 4 or 5).
    /// </summary>
    [Serializable]
    public class PosturalAssessmentsModel : ModelBase
    {
        public PosturalAssessmentsModel()
        {
            // Every region starts with its own model so none is null before scoring. A new one
            // means no deviation, so regions left unassessed score as without deviation.
            AbdomenHip = new PosturalDeviationModel();
            ColumnTriangleTalesAsymmetric = new PosturalDeviationModel();
            Feet = new PosturalDeviationModel();
            HeadNeck = new PosturalDeviationModel();
            HeelsPd = new PosturalDeviationModel();
            HipPd = new PosturalDeviationModel();
            KneePd = new PosturalDeviationModel();
            KneePl = new PosturalDeviationModel();
            Kyphosis = new PosturalDeviationModel();
            Lordosis = new PosturalDeviationModel();
            Neck = new PosturalDeviationModel();
            Pectoral = new PosturalDeviationModel();
            ShoulderScapula = new PosturalDeviationModel();
            ShoulderScapulaPl = new PosturalDeviationModel();
            Trunk = new PosturalDeviationModel();
        }

        public PosturalDeviationModel AbdomenHip { get; set; }
        public PosturalDeviationModel ColumnTriangleTalesAsymmetric { get; set; }
        public PosturalDeviationModel Feet { get; set; }
        public PosturalDeviationModel HeadNeck { get; set; }
        public PosturalDeviationModel HeelsPd { get; set; }
        public PosturalDeviationModel HipPd { get; set; }
        public PosturalDeviationModel KneePd { get; set; }
        public PosturalDeviationModel KneePl { get; set; }
        public PosturalDeviationModel Kyphosis { get; set; }
        public PosturalDeviationModel Lordosis { get; set; }
        public PosturalDeviationModel Neck { get; set; }
        public PosturalDeviationModel Pectoral { get; set; }
        public PosturalDeviationModel ShoulderScapula { get; set; }
        public PosturalDeviationModel ShoulderScapulaPl { get; set; }
        public PosturalDeviationModel Trunk { get; set; }
    }

    /// <summary>
    /// The deviation of one region; a new one means no deviation, as in the views of
    /// HumanAnatomyDrawing.
    /// </summary>
    [Serializable]
    public class PosturalDeviationModel : ModelBase
    {
        public PosturalDeviationModel()
        {
            // A region nobody changed is taken as without deviation, both by the scoring in
            // PhysicalAssessmentCalc and in the views.
            PosturalAssessment = PosturalAssessmentCategory.WithoutDeviation;
        }

        public PosturalAssessmentCategory PosturalAssessment { get; set; }
        /// <summary>
        /// Null until set; a region without deviation needs no description.
        /// </summary>
        public string Description { get; set; }
    }
}
