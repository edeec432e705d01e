using Caldazo.Academy.Lib.AccessProfilePermissions;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Data
{
    public partial class DatabaseUpdates
    {
        /// <summary>
        /// Registers the steps of a database below version 1640: the base schema from the embedded
        /// pack SQL_PACK_001 (steps 1 to 571), then the first rows the start needs (steps 1601 on).
        /// Steps 1636 and later, registered by UpdateVersion, build on what these leave.
        /// </summary>
        private void OldDatabaseUpdates()
        {
            AddSqlFromRes(1, 571, GetType().Assembly, "Caldazo.Academy.Lib.res.Sql.SQL_PACK_001.sql");

            // The rows get fixed ids, and each generator is moved past them, so a step that runs
            // again after a failure keeps the same ids.
            UpdateQuery(1601, "INSERT INTO ACADEMY_INFO (ID, NAME) VALUES (?, ?)", 1L, string.Empty);
            UpdateQuery(1602, "SET GENERATOR ACADEMY_INFO_ID_GEN TO 1");
            UpdateQuery(1603, "INSERT INTO OFFICE (ID, DESCRIPTION) VALUES (?, ?)", 1L, "Professor");
            UpdateQuery(1604, "SET GENERATOR OFFICE_ID_GEN TO 1");

            // Profile 1 is the administrator that PermissionManager looks for by name; profiles 2
            // to 11 are the ones it fills from the res.Profiles files.
            var profiles = new[]
                {
                    "Administrador Geral",
                    "Gerente (Intellibody)",
                    "Sub-Gerente (Intellibody)",
                    "Secretário (Intellibody)",
                    "Gerente Musculação (Intellibody)",
                    "Professor Musculação (Intellibody)",
                    "Professor (Intellibody)",
                    "Sub-Gerente Musculação (Intellibody)",
                    "Gerente Técnico (Intellibody)",
                    "Gerente Avaliação (Intellibody)",
                    "Professor Avaliação (Intellibody)"
                };
            for (var i = 0; i < profiles.Length; i++)
            {
                UpdateQuery(1605 + i, "INSERT INTO ACCESS_PROFILE (ID, DESCRIPTION) VALUES (?, ?)", (long)(i + 1), profiles[i]);
            }
            // The gym's own profiles start above 100, the ids the profile editor lets it change.
            UpdateQuery(1616, "SET GENERATOR ACCESS_PROFILE_ID_GEN TO 100");

            // The default user caldazo / 123: an active employee with local access and the
            // administrator profile. The password is written plain and encrypted by step 1622.
            UpdateQuery(1617, "INSERT INTO PERSON (CODE, NAME, MAIL) VALUES (?, ?, ?)", 20000L, "Caldazo", "caldazo");
            UpdateQuery(1618, "INSERT INTO EMPLOYEE (PERSON_ID, OFFICE_ID, STATUS) SELECT P.ID, CAST(? AS BIGINT), CAST(? AS INTEGER) FROM PERSON P WHERE P.MAIL = ?", 1L, 1, "caldazo");
            UpdateQuery(1619, "INSERT INTO USER_PASSPORT (PERSON_ID, USER_NAME, PWD, ENCRYPTED, ACCESS_MODE) SELECT P.ID, CAST(? AS VARCHAR(250)), CAST(? AS VARCHAR(250)), CAST(? AS SMALLINT), CAST(? AS INTEGER) FROM PERSON P WHERE P.MAIL = ?", "caldazo", "123", 0, 1, "caldazo");
            UpdateQuery(1620, "INSERT INTO REL_EMPLOYEE_ACCESS_PROFILE (EMPLOYEE_ID, ACCESS_PROFILE_ID) SELECT E.ID, CAST(? AS BIGINT) FROM EMPLOYEE E INNER JOIN PERSON P ON (P.ID = E.PERSON_ID) WHERE P.MAIL = ?", 1L, "caldazo");

            AddMethod(1621, InsertDefaultTimelineAcademySync);
            AddMethod(1622, EncryptAllPasswords);
            AddMethod(1623, delegate { PermissionManager.Instance.UpdateAllUseCases(); });
        }

        /// <summary>
        /// Asks the timeline sync to send every person again, as step 1640 does for the fiches;
        /// registered around the script pack 041 (steps 1763 and 1775).
        /// </summary>
        private void UpdateSql0001()
        {
            DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_PERSON_SYNC SET HAS_FICHE_CHANGED = 1, HAS_PROFILE_CHANGED = 1");
        }
    }
}
