/*
 * Contract that MembershipManager forwards to: it maps a principal to user data and starts or ends
 * sessions.
 */
using System;
using System.Security.Principal;

namespace Caldazo.Web.User.Membership
{
    public interface IMembershipProvider {
        WebUserData GetWebUserData(IPrincipal principal);

        void SignIn(WebUserData webUserData, TimeSpan sessionTimeout);

        void SignOut(WebUserData webUserData);
    }
}
