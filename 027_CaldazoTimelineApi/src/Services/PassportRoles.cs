/*
 * An enumeration of two role kinds with fixed underlying numbers.
 */
using System.Web;

namespace Caldazo.Timeline.Api.Services
{
    public enum PassportRoles
    {
        /// <summary>
        /// User is zero, so it is the default value of an unset PassportRoles field.
        /// </summary>
        User = 0,
        Group = 1,
    }
}
