/*
 * Flat carrier for a product joined with an activity and a person. The activity id and person code
 * are nullable, so either may be missing.
 */
namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class ProductPersonModel
    {
        public string ProductDescription { get; set; }
        public string ActivityName { get; set; }
        public long? ActivityId { get; set; }
        public long Id { get; set; }
        public int ProductType { get; set; }
        public string PersonName { get; set; }
        public long? PersonCode { get; set; }
    }
}
