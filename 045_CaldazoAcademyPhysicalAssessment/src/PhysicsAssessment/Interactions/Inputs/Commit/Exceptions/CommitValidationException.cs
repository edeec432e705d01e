/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Commit.Exceptions {
    public class CommitValidationException  {
        public CommitValidationException() {            
        }
    }
}
