/*
 * Contract for a back end that manages the lifecycle of WebUserData records and authenticates
 * users by name and password.
 */
namespace Caldazo.Web.User
{
    public interface IWebUserProvider
    {
        WebUserData Create(WebUserData userData);

        WebUserData Activate(WebUserData userData);

        void Update(WebUserData userData);

        void Remove(WebUserData userData);

        WebUserData Login(string name, string password, string extraInfo);
    }
}
