
/*
 * Plain data holder pairing a local sync exercise id with a success flag.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
    public class ExerciseDataChangedModel
    {
        public int LocalSyncExerciseId { get; set; }
        public bool Success { get; set; }
    }
}
