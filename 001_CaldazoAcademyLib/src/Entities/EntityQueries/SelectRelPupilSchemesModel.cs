/*
 * Pairs a pupil ID with a scheme description.
 */
namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SelectRelPupilSchemesModel
    {
        public long PupilId { get; set; }
        public string Description { get; set; }
    }
}
