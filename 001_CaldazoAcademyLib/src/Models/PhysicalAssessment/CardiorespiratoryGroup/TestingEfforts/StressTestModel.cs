/*
 * Holds the settings and results of one stress test, along with the list of samples taken during
 * it.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts
{
    [System.Serializable]
    public class StressTestModel : Caldazo.Interaction.Lib.Interaction.Models.ModelBase
    {
        public StressTestModel()
        {
            // Starts as an empty array rather than null, so a loop over the samples is safe.
            // Adding a sample means replacing the whole array.
            this.DataCollect = new DataCollectModel[0];
        }

        public decimal Distance { get; set; }
        public DataCollectModel[] DataCollect { get; set; }
        public decimal Inclination { get; set; }
        public decimal PaFinal { get; set; }
        public decimal PerceivedExertionEnd { get; set; }
        public decimal Phase { get; set; }
        public decimal Potency { get; set; }
        public decimal ProtocolOption { get; set; }
        public decimal SeatHeight { get; set; }
        public decimal Speed { get; set; }
        public decimal SpeedSteps { get; set; }
        /// <summary>
        /// Duration stored as text. Any parsing into minutes and seconds is left to the caller.
        /// </summary>
        public string TimeMinSec { get; set; }
    }
}
