/*
 * Pairs an ActivitiesStatus value with a text description. The constructor sets the status to
 * None, so every new instance starts from that value explicitly.
 */
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData
{
    [System.Serializable]
    public class ActivitiesStatusModel : ModelBase
    {
        public ActivitiesStatusModel()
        {
            ActivitiesStatus = ActivitiesStatus.None;
        }

        public ActivitiesStatus ActivitiesStatus { get; set; }

        public string Description { get; set; }
    }
}
