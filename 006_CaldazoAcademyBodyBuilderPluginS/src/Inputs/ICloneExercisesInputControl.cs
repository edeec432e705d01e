/*
 * Read-only input contract exposing a single long FicheId to its consumer.
 */
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public interface ICloneExercisesInputControl
    {
        long FicheId { get; }
    }
}
