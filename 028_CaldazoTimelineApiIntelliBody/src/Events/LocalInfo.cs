
/*
 * Plain data holder for one string Id; nothing sets or checks it here.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
    public class LocalInfo
    {
        public string Id { get; set; }
    }
}
