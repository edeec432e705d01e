using Caldazo.Timeline.Api.Net;

namespace Caldazo.Timeline.Api.Services.Base
{
    /// <summary>
    /// Timeline Api Services Base
    /// </summary>
    public abstract class TimelineWebServiceBase : WebServiceBase
    {
    }
}
