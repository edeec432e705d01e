using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    /// <summary>
    /// Person contact housekeeping run by PupilIdleProcess.
    /// </summary>
    public static class PersonContactUtil
    {
        /// <summary>
        /// Expires the contacts still open after their final date (setting
        /// ExpireUselessOpenedContacts): they are closed, so they leave the open lists.
        /// </summary>
        public static void RemoveOpenedUselessContacts()
        {
            DataObjectRow.ExecuteNonQuery(
                "UPDATE PERSON_CONTACT SET CONTACT_STATUS = ? WHERE CONTACT_STATUS = ? AND FINAL_DATE < ?",
                (int)EnumPersonContactStatus.Closed, (int)EnumPersonContactStatus.Open, DateTime.Today);
        }
    }
}
