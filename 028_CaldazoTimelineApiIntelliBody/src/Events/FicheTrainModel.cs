/*
 * Groups named FicheExerciseModel entries into one event deriving from EventBase.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
    public class FicheTrainModel : EventBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Nickname { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nothing here initializes this array, so it may be null.
        /// </summary>
        public FicheExerciseModel[] Exercises { get; set; }
    }
}
