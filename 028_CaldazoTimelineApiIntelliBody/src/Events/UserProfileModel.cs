/*
 * Carries a user's name as an event type built on EventBase, storing it in a private field without
 * checks.
 */
using Caldazo.Timeline.Api;
using Caldazo.Timeline.Api.IntelliBody;

namespace Caldazo.Timeline.Api.IntelliBody.Events
{
    public class UserProfileModel : EventBase
    {
        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}
