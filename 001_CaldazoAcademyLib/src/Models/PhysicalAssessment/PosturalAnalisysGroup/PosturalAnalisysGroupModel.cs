using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup
{
    /// <summary>
    /// Postural analysis of an assessment: the deviation found in each body region.
    /// </summary>
    [Serializable]
    public class PosturalAnalisysGroupModel
    {
        public PosturalAnalisysGroupModel()
        {
            PosturalAssessments = new PosturalAssessmentsModel();
            HumanAnatomyDrawing = new global::Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing.HumanAnatomyDrawingModel();
        }

        public PosturalAssessmentsModel PosturalAssessments { get; set; }

        /// <summary>
        /// The drawn postural analysis (views, hip asymmetry, hemibody direction, observations) that
        /// 045's postural queue binds by the paths "HumanAnatomyDrawing.X".
        /// </summary>
        public global::Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing.HumanAnatomyDrawingModel HumanAnatomyDrawing { get; set; }
    }
}
