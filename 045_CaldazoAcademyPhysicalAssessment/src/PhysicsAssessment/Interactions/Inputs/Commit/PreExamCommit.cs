/*
 * Stores a whole pre-exam physical assessment as one binary snapshot. PreExamCommitModel gathers
 * every assessment section, plus the pupil id and assessment date. PreExamCommit serializes the
 * model with BinaryFormatter and writes the bytes to a PhysicalAssessment data object. Commit
 * inserts a new record and CommitUpdate rewrites the record with a given id. Each write runs
 * inside a TransactionQueue opened on the local connection string of the AllThingsManager
 * singleton, so the record is committed or rolled back as a unit.
 */
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.NeuroMuscularGroup.NeuroMuscular;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.PosturalAssessment;
using TalnoZa.Patterns;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Commit {
    /// <summary>
    /// BinaryFormatter throws a SerializationException for types without this attribute. Every
    /// model type reachable from these properties must be serializable too, or Serialize fails and
    /// the transaction rolls back.
    /// </summary>
    [Serializable]
    public class PreExamCommitModel {
        public AllergicReactionsModel[] AllergicReactions { get; set; }
        public SimplePartsModel Diameter { get; set; }
        public AspectCardiorespiratoryModel[] AspectCardiorespiratory { get; set; }
        public ImcModel Imc { get; set; }
        public MedicineModel[] Medicine { get; set; }
        public OsteoArticularModel[] OsteoArticular { get; set; }
        public PainsModel[] Pains { get; set; }
        public PathologyModel[] Pathology { get; set; }
        public SkeletalMuscleModel[] SkeletalMuscle { get; set; }
        public CardiorespiratoryModel Cardiorespiratory { get; set; }
        public SkinfoldsModel Skinfold { get; set; }
        public StressTestModel StressTest { get; set; }
        public DoublePartsModel CircumferencesModel { get; set; }
        public PosturalAssessmentsModel PosturalAssessments { get; set; }
        public FlexibilitiesModel Flexibilities { get; set; }
        /// <summary>
        /// PupilId and PhysicalAssessmentDate travel inside the blob and are also copied into their
        /// own fields on the stored record, so those two values can be read without deserializing.
        /// </summary>
        public long PupilId { get; set; }
        public DateTime PhysicalAssessmentDate { get; set; }
        public GeneralDataModelOld GeneralDataModel { get; set; }
        public TestEffortsModel TestModel { get; set; }
        public TestVoModel TestVoModel { get; set; }
        public Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary.IndexCoronaryOldModel IndexCoronaryModel { get; set; }
        public AsymmetryHipModel AsymmetryHipModel { get; set; }
        public DirectionEmicorpoModel DirectionEmicorpoModel { get; set; }
        public PreviousViewModel[] PreviousViewModels { get; set; }
        public RearViewModel[] RearViewModels { get; set; }
        public ShoulderAsymmetricalModel ShoulderAsymmetricalModel { get; set; }
        public SideViewModel[] SideViewModels { get; set; }
        public TypesOfScoliosisModel TypesOfScoliosisModel { get; set; }
    }
    public class PreExamCommit {
        /// <summary>
        /// Builds a one-step queue and runs it at once; any serialization or database exception
        /// reaches the caller after rollback.
        /// </summary>
        public void Commit(PreExamCommitModel model) {
            var transactionQueue = new TransactionQueue(SingletonPattern<AllThingsManager>.Instance.LocalConnectionString);
            // The lambda does not run here but inside Execute, after the connection is open. It
            // receives that transaction and hands it to the data object so Insert joins it.
            transactionQueue.Enqueue(trans => {
                var ass = new Lib.DataObjects.PhysicalAssessment { Transaction = trans };
                var mStrm = new MemoryStream();
                var binFormatter = new BinaryFormatter();
                // The whole object graph is written, including null sections and arrays, so the
                // stored bytes round-trip to an identical model.
                binFormatter.Serialize(mStrm, model);
                ass.PhysicalAssessmentData = mStrm.ToArray();
                ass.PupilId = model.PupilId;
                ass.PhysicalAssessmentDate = model.PhysicalAssessmentDate;
                // The version field is written as the constant 1 here and in CommitUpdate.
                ass.PhysicalAssessmentVersion = 1;
                ass.Insert();
            });
            transactionQueue.Execute();
        }

        /// <summary>
        /// Same steps as Commit, but the data object is built with physicalAssessmentId. It ends in
        /// Update, so the blob, pupil id and date of that record are replaced.
        /// </summary>
        public void CommitUpdate(PreExamCommitModel model, long physicalAssessmentId) {
            var transactionQueue = new TransactionQueue(SingletonPattern<AllThingsManager>.Instance.LocalConnectionString);
            transactionQueue.Enqueue(trans => {
                var ass = new Lib.DataObjects.PhysicalAssessment(physicalAssessmentId) { Transaction = trans };
                var mStrm = new MemoryStream();
                var binFormatter = new BinaryFormatter();
                binFormatter.Serialize(mStrm, model);
                ass.PhysicalAssessmentData = mStrm.ToArray();
                ass.PupilId = model.PupilId;
                ass.PhysicalAssessmentDate = model.PhysicalAssessmentDate;
                ass.PhysicalAssessmentVersion = 1;

                binFormatter = new BinaryFormatter();
                var mStrm2 = new MemoryStream(ass.PhysicalAssessmentData);
                var modelTeste = (PreExamCommitModel)binFormatter.Deserialize(mStrm2);
                // Update runs on the transaction set above and is committed only when Execute
                // finishes every queued action without error.
                ass.Update();
            });
            transactionQueue.Execute();
        }
    }
}
