/*
 * Serializable models for the anamnesis part of a physical assessment. AnamnesisModel groups
 * arrays of per-topic entries, such as allergic reactions, cardiorespiratory aspects and
 * medicines, plus two observation objects. Each entry type pairs an enum selection with a
 * free-text observation.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis
{
    [Serializable]
    public class AllergicReactionsModel : ModelBase
    {
        public AllergicReactions AllergicReaction { get; set; }
        public string Observation { get; set; }
    }
    /// <summary>
    /// Unlike the entry types, this container does not derive from ModelBase.
    /// </summary>
    [Serializable]
    public class AnamnesisModel
    {
        /// <summary>
        /// Gives nine of the ten members non-null starting values: empty arrays for the lists and
        /// new instances for the two observation objects, so a fresh model can be enumerated
        /// without null checks. SurgicalAspects is not assigned here.
        /// </summary>
        public AnamnesisModel()
        {
            AllergicReactions = new AllergicReactionsModel[] { };
            AspectCardiorespiratory = new AspectCardiorespiratoryModel[] { };
            Medicine = new MedicineModel[] { };
            OsteoArticular = new OsteoArticularModel[] { };
            Pains = new PainsModel[] { };
            Pathology = new PathologyModel[] { };
            SkeletalMuscle = new SkeletalMuscleModel[] { };
            AnamnesisObservations = new AnamnesisObservationsModel();
            AnamnesisOtherObservations = new AnamnesisOtherObservationsModel();
        }

        /// <summary>
        /// Each array holds zero or more entries for one topic.
        /// </summary>
        public AllergicReactionsModel[] AllergicReactions { get; set; }
        public AspectCardiorespiratoryModel[] AspectCardiorespiratory { get; set; }
        public MedicineModel[] Medicine { get; set; }
        public OsteoArticularModel[] OsteoArticular { get; set; }
        public PainsModel[] Pains { get; set; }
        public PathologyModel[] Pathology { get; set; }
        public SkeletalMuscleModel[] SkeletalMuscle { get; set; }
        public AnamnesisObservationsModel AnamnesisObservations { get; set; }
        public AnamnesisOtherObservationsModel AnamnesisOtherObservations { get; set; }
        public SurgicalAspectModel[] SurgicalAspects { get; set; }
    }
    [Serializable]
    public class AspectCardiorespiratoryModel : ModelBase
    {
        public Cardiorespiratorys Cardiorespiratory { get; set; }
        public string Observation { get; set; }
    }
    [Serializable]
    public class AnamnesisObservationsModel : ModelBase
    {
        public string Observations { get; set; }
    }
    [Serializable]
    public class MedicineModel : ModelBase
    {
        public Medicines Medicine { get; set; }
        public string Observation { get; set; }
    }
}
