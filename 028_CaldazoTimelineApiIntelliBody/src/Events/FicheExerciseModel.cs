/*
 * Holds one exercise entry as a settable data event deriving from EventBase; FicheTrainModel
 * collects these in its Exercises array.
 */
using System;

namespace Caldazo.Timeline.Api.IntelliBody.Events
{
    public class FicheExerciseModel : EventBase
    {
        public string Name { get; set; }

        public string Exercise { get; set; }
        public string Weight { get; set; }
        public string Execution { get; set; }
        public string EquipmentName { get; set; }
        public string Observation { get; set; }
        /// <summary>
        /// Nullable fields may be left unset, while Order, SubOrder and State default to zero.
        /// </summary>
        public DateTime? MeasurementDate { get; set; }
        /// <summary>
        /// Holds a tick count; null means no value.
        /// </summary>
        public long? RestIntervalTicks { get; set; }
        public bool FixRequest { get; set; }
        public int? WeightPerception { get; set; }
        public int Order { get; set; }
        public int SubOrder { get; set; }
        public int State { get; set; }
    }
}
