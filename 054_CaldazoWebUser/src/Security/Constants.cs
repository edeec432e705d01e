/*
 * Holds the key that WebUserData passes to RijnDaelEncryption for its user strings.
 */
namespace Caldazo.Web.User.Security
{
    class Constants
    {
        public static string PUBLIC_KEY = "YOUR-16-CHAR-KEY";
    }
}
