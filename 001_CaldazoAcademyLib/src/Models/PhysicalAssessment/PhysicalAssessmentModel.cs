/*
 * Root of a physical assessment: it holds the anamnesis, anthropometry, cardiorespiratory,
 * neuromuscular, general data and postural analysis groups, plus the id of the pupil assessed.
 * Unlike most models here it does not derive from ModelBase.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.NeuroMuscularGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup;
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment
{
  [Serializable]
  public class PhysicalAssessmentModel
  {
    /// <summary>
    /// Builds every group up front, and some group constructors go further: creating
    /// NeuroMuscularGroupModel also creates FlexibilitiesModel and its three FlexibilityModel
    /// entries, and GeneralDataModel creates its dates and blood pressure, so a fresh root already
    /// holds that part of the tree.
    /// </summary>
    public PhysicalAssessmentModel()
    {
      AnamnesisGroup = new AnamnesisGroupModel();
      AnthropometryGroup = new AnthropometryGroupModel();
      CardiorespiratoryGroup = new CardiorespiratoryGroupModel();
      NeuroMuscularGroup = new NeuroMuscularGroupModel();
      GeneralData = new GeneralDataModel();
      PosturalAnalisysGroup = new PosturalAnalisysGroupModel();
    }
    public AnamnesisGroupModel AnamnesisGroup { get; set; }
    public AnthropometryGroupModel AnthropometryGroup { get; set; }
    public CardiorespiratoryGroupModel CardiorespiratoryGroup { get; set; }
    public NeuroMuscularGroupModel NeuroMuscularGroup { get; set; }
    public GeneralDataModel GeneralData { get; set; }
    public PosturalAnalisysGroupModel PosturalAnalisysGroup { get; set; }
    /// <summary>
    /// A long that is zero until assigned, so zero means no pupil has been linked.
    /// </summary>
    public long PupilId { get; set; }
  }
}
