/*
 * One sample taken during an effort test: heart rate, pressure as text, and perceived exertion.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts
{
    [System.Serializable]
    public class DataCollectModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public decimal FcEffort { get; set; }
        public string Pa { get; set; }
        public decimal PerceivedExertion { get; set; }
    }
}
