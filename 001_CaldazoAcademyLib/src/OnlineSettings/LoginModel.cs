/*
 * Holds the email and password used to log in to the online service.
 */
using System;

namespace Caldazo.Academy.Lib.OnlineSettings
{
    public class LoginModel
    {
        public String Email { get; set; }

        public String Password { get; set; }
    }
}
