/*
 * Checks credentials against UserPassport records, either by user name plus password or by
 * password alone.
 */
using System;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Security
{
    public class DefaultLoginProvider : ILoginProvider
    {
        public bool IsValidLogin(string strUserName, string strUserPassword)
        {
            var u = UserPassport.SelectByUserName(strUserName);
            var passport = UserPassport.SelectByPersonId(u.PersonId);
            try
            {
                // User names match case-insensitively, passwords only exactly; an exception here,
                // such as from a null passport, returns false.
                if (strUserName.ToLower() != passport.UserName.ToLower() || strUserPassword != passport.Password)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool IsValidLogin(string password)
        {
            DataObjectRow u = UserPassport.SelectByPassword(password);
            // Valid when the row returned for the password has an id that converts to a number
            // above zero.
            return DataConvert.ToInt64(u["id"], 0L) > 0L;
        }
    }
}
