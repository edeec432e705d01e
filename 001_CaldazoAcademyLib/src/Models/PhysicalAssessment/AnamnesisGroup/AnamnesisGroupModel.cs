/*
 * Serializable container joining the anamnesis and coronary index models; the constructor creates
 * both, so a newly constructed group has both parts non-null.
 */
using System;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup
{
    [Serializable]
    public class AnamnesisGroupModel
    {
        public AnamnesisGroupModel()
        {
            Anamnesis = new AnamnesisModel();
            IndexCoronary = new IndexCoronaryModel();
        }

        public AnamnesisModel Anamnesis { get; set; }
        public IndexCoronaryModel IndexCoronary { get; set; }
    }
}
