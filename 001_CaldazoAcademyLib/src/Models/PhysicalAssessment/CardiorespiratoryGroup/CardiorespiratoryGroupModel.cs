/*
 * Groups the cardiorespiratory section: resting data and testing efforts, both created on
 * construction. The group itself does not derive from ModelBase.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup
{
    [System.Serializable]
    public class CardiorespiratoryGroupModel
    {
        public CardiorespiratoryGroupModel()
        {
            // Both parts exist on a new instance, so callers can fill them in directly. This
            // constructor does not set their ModelState, unlike AnthropometryGroupModel.
            this.Cardiorespiratory = new Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory.CardiorespiratoryModel();
            this.TestingEfforts = new Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts.TestingEffortsModel();
        }

        public Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.Cardiorespiratory.CardiorespiratoryModel Cardiorespiratory { get; set; }
        public Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts.TestingEffortsModel TestingEfforts { get; set; }
    }
}
