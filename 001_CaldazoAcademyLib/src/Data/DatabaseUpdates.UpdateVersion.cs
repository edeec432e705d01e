/*
 * Builds the list of numbered database upgrade steps from 1636 to 1813 and, on non-cloud installs,
 * applies them. Each UpdateQuery, AddMethod or AddSqlFromRes call pairs a version number with a
 * SQL statement, a delegate or a range of an embedded script. The numbers rise by one with no
 * gaps, so any new step takes the next free number after the last one. Every step is listed before
 * UpdateDatabase runs, which happens between StartUpdate and EndUpdate on the shared updater
 * instance. The table-change trigger handling runs only after the schema steps and the app version
 * have been written.
 */
using System;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.Data
{
    public partial class DatabaseUpdates
    {
        /// <summary>
        /// Must run before any listed step is applied, because the branch at the top picks which
        /// older steps are added and the apply block at the end runs whatever has been listed by
        /// then.
        /// </summary>
        public void UpdateVersion()
        {
            // With a stored version of 1639 the older step set is listed first. With 1640 or
            // higher the older steps are skipped and the counter is reset to 1635, one below 1636,
            // the first number listed here.
            if (Bridevan.Biblioteca.DatabaseLib.Updater.DatabaseUpdater.Instance.GetVersionField() < 1640)
            {
                OldDatabaseUpdates();
            }
            else
            {
                Bridevan.Biblioteca.DatabaseLib.Updater.DatabaseUpdater.Instance.ResetCount(1635);
            }

            // Step that runs no SQL and only raises the permission use-case flag on the shared
            // manager. The same delegate is listed again at 1644, 1652, 1672, 1673 and later
            // numbers.
            AddMethod(1636, 
                delegate
                {
                    AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; 
                });

            // Each UpdateQuery carries one statement, so a schema change and the data fix for it
            // take two consecutive numbers, as in 1638 and 1639.
            UpdateQuery(1637, "ALTER TABLE SEND_MAIL ADD ACADEMY_CONTACT_ID BIGINT DEFAULT 0");
            // The column is NOT NULL with default 0, and the next step sets every existing row to
            // 1. Rows already present end with 1, and rows inserted later get 0.
            UpdateQuery(1638, "ALTER TABLE REL_EXERCISE_TRAINING ADD STATE SMALLINT DEFAULT 0 NOT NULL;");
            UpdateQuery(1639, "UPDATE REL_EXERCISE_TRAINING SET STATE = 1;");
            UpdateQuery(1640, "UPDATE TIMELINE_PERSON_SYNC SET HAS_FICHE_CHANGED = 1;");
            UpdateQuery(1641, "ALTER TABLE CONTACT_TRIAL ADD EMPLOYEE_ID BIGINT;");
            UpdateQuery(1642, "ALTER TABLE ACADEMY_INFO ADD GENERAL_CONTRACT BLOB SUB_TYPE 1 SEGMENT SIZE 128;");
            // Gives frequency_type 2 to products with an activity_id above zero, but leaves
            // products whose type is already 11 unchanged. The same statement is listed again at
            // 1646.
            UpdateQuery(1643, "update  product set frequency_type = 2 where activity_id >0 and frequency_type <> 11");
            AddMethod(1644,
                delegate
                {
                    AllThingsManager.Instance.NeedUpdatePermissionUseCases = true;
                });

            // Runs the column add from 1642 straight through the data layer. Any exception is
            // discarded, such as the one raised when the column already exists, so this step does
            // not throw.
            AddMethod(1645, 
                delegate
                {
                    try
                    {
                        Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("ALTER TABLE ACADEMY_INFO ADD GENERAL_CONTRACT BLOB SUB_TYPE 1 SEGMENT SIZE 128;");
                    }
                    catch (Exception)
                    {
                    }
                }); 

            UpdateQuery(1646, "update  product set frequency_type = 2 where activity_id >0 and frequency_type <> 11");
            // Adds the column with default 10, and 1648 then sets every existing row to 10.
            UpdateQuery(1647, "ALTER TABLE SEND_MAIL ADD PRIORITY SMALLINT DEFAULT '10';");
            UpdateQuery(1648, "UPDATE SEND_MAIL SET  PRIORITY =10;");
            UpdateQuery(1649, "UPDATE SYSTEM_KEY_SETTINGS SET KEY_VALUE = '0' WHERE KEY_NAME = 'LastPaymentRasonVerified';");
            UpdateQuery(1650, "DELETE FROM SCHEDULE_ACTION;");

            UpdateQuery(1651, "ALTER TABLE FILESTORE ADD FILESTORE_MODE SMALLINT DEFAULT '0';");
            AddMethod(1652,
                delegate
                {
                    AllThingsManager.Instance.NeedUpdatePermissionUseCases = true;
                });
            // The column added here is renamed to ERROR_MESSAGE at 1663.
            UpdateQuery(1653, "ALTER TABLE SEND_SMS ADD SEND_SMS_FLD BLOB SUB_TYPE 1;");
            UpdateQuery(1654, " ALTER TABLE RECEIPT ADD DESCRIPTION_MODEL BLOB ;");

            // Two indexes on ENROLLED_HISTORY. The second covers PUPIL_ID together with activity,
            // teacher and class.
            UpdateQuery(1655, "CREATE INDEX IDX_ENROLLED_HISTORY ON ENROLLED_HISTORY(PUPIL_ID);");
            UpdateQuery(1656, "CREATE INDEX IDX_ENROLLED_HISTORY1 ON ENROLLED_HISTORY(PUPIL_ID,ACTIVITY_ID,TEACHER_EMPLOYEE_ID,PUPIL_CLASS_ID);");

            // STATUS is added without a default, and 1658 sets every existing product to 1.
            UpdateQuery(1657,"ALTER TABLE PRODUCT ADD STATUS SMALLINT;");
            UpdateQuery(1658, "UPDATE PRODUCT SET STATUS=1;");
            UpdateQuery(1659, "ALTER TABLE TURNSTILE ADD MANAGER_MODE SMALLINT;");
            UpdateQuery(1660, "ALTER TABLE KEYBOARD ADD MANAGER_MODE SMALLINT;");
            UpdateQuery(1661, "ALTER TABLE FINGERPRINT_READER ADD MANAGER_MODE SMALLINT;");
            UpdateQuery(1662, "ALTER TABLE PRINTER ADD MANAGER_MODE SMALLINT;");
            UpdateQuery(1663,
                        " ALTER TABLE SEND_SMS\r\n                                    ALTER COLUMN SEND_SMS_FLD\r\n                                    TO ERROR_MESSAGE;");
            
            // Steps 1664 to 1669 build a table in dependency order: table, primary key, generator,
            // a trigger that fills ID from the generator when it is null, then two foreign keys
            // that cascade on delete and update. The generator must exist before the trigger that
            // calls GEN_ID on it.
            UpdateQuery(1664,
                        " CREATE TABLE REL_DENIED_PROFILE_USE_CASE (\r\n            ID BIGINT NOT NULL,\r\n            ACCESS_PROFILE_ID BIGINT,\r\n            USE_CASE_ID BIGINT);");

            UpdateQuery(1665, " ALTER TABLE REL_DENIED_PROFILE_USE_CASE ADD PRIMARY KEY (ID);");

            UpdateQuery(1666, " CREATE GENERATOR RDU_ID_GEN;");

            UpdateQuery(1667, " CREATE TRIGGER BI_RDU_ID FOR REL_DENIED_PROFILE_USE_CASE\r\n            ACTIVE BEFORE INSERT\r\n            POSITION 0\r\n            AS\r\n            BEGIN\r\n              IF (NEW.ID IS NULL) THEN\r\n                  NEW.ID = GEN_ID(RDU_ID_GEN, 1);\r\n            END;");

            UpdateQuery(1668, " ALTER TABLE REL_DENIED_PROFILE_USE_CASE ADD CONSTRAINT FK_DENIED_PROFILE FOREIGN KEY (ACCESS_PROFILE_ID) REFERENCES ACCESS_PROFILE(ID) ON DELETE CASCADE ON UPDATE CASCADE;");

            UpdateQuery(1669, " ALTER TABLE REL_DENIED_PROFILE_USE_CASE ADD CONSTRAINT FK_DUSE_CASE FOREIGN KEY (USE_CASE_ID) REFERENCES USE_CASE(ID) ON DELETE CASCADE ON UPDATE CASCADE;");

            UpdateQuery(1670, " ALTER TABLE PAYMENT_METHOD ADD  DEADLINE SMALLINT;");
            UpdateQuery(1671, " UPDATE  PAYMENT_METHOD SET  DEADLINE = 0 ;");
            AddMethod(1672,
                delegate
                {
                    AllThingsManager.Instance.NeedUpdatePermissionUseCases = true;
                });
            AddMethod(1673,
                delegate
                {
                    AllThingsManager.Instance.NeedUpdatePermissionUseCases = true;
                });
            // Drops the PERSONAL_TRAINER foreign key and discards any error, such as a missing
            // constraint. Steps 1675 and 1676 then delete trainers whose person row is gone, and
            // 1677 adds the key back.
            AddMethod(1674,
                delegate
                {
                    try
                    {
                        Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("ALTER TABLE PERSONAL_TRAINER DROP CONSTRAINT FK_PERSONAL_TRAINER;");
                    }
                    catch (Exception)
                    {
                    }
                });

            // Deletes scheme links of orphaned trainers before deleting the trainers themselves at
            // 1676. Removing the orphans first lets the foreign key at 1677 be added over rows
            // that all point at an existing person.
            UpdateQuery(1675, "delete from REL_PERSONAL_TRAINER_SCHEME WHERE PERSONAL_TRAINER_ID IN \r\n                            (SELECT PT.ID from PERSONAL_TRAINER pt where pt.person_id not in (select p.id from person p))");
            UpdateQuery(1676, "delete from PERSONAL_TRAINER pt where pt.person_id not in (select p.id from person p)");
            UpdateQuery(1677, "ALTER TABLE PERSONAL_TRAINER ADD CONSTRAINT FK_PERSONAL_TRAINER FOREIGN KEY (PERSON_ID) REFERENCES PERSON(ID) ON UPDATE CASCADE;");
            UpdateQuery(1678, "ALTER TABLE REL_ACTIVITY_EXAMINATION ADD DAYS_TO_BLOCK SMALLINT;");
            // Existing rows get 9999 in the new DAYS_TO_BLOCK column.
            UpdateQuery(1679, "UPDATE REL_ACTIVITY_EXAMINATION SET DAYS_TO_BLOCK = 9999;");
            //Índices
            UpdateQuery(1680, "CREATE INDEX IDX_PSYNC_PERSON_ID ON TIMELINE_PERSON_SYNC(PERSON_ID);");
            UpdateQuery(1681, "CREATE INDEX IDX_PUPIL_STATUS ON PUPIL(STATUS);");
            UpdateQuery(1682, "ALTER TABLE PERSONAL_TRAINER ADD CREF VARCHAR(20);");
            UpdateQuery(1683, "ALTER TABLE TIMELINE_PERSON_SYNC ADD FICHE_CHANGED_DATE TIMESTAMP;");
            UpdateQuery(1684, "ALTER TABLE TIMELINE_PERSON_SYNC ADD PROFILE_CHANGED_DATE TIMESTAMP;");

            AddMethod(1685, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            // Lists every statement of an embedded SQL script, read from this object's assembly by
            // manifest name, under the range 1686 to 1691 inclusive. That range covers six
            // numbers, so the next free one is 1692.
            AddSqlFromRes(1686, 1691, GetType().Assembly, "Caldazo.Academy.Lib.res.Sql.SQL_PACK_038.sql");

            UpdateQuery(1692, "ALTER TABLE PAYMENT_METHOD ADD REPEATING SMALLINT;");
            // Steps 1693 to 1697 follow the same table, key, generator, trigger and foreign key
            // order as 1664 to 1669. Here the foreign key to PERSON does not cascade.
            UpdateQuery(1693, " CREATE TABLE PERSON_CREDIT_CARD (\r\n            ID BIGINT NOT NULL,\r\n            PERSON_ID BIGINT NOT NULL,\r\n            CREDIT_CARD_BRAND BIGINT DEFAULT 0 NOT NULL,\r\n            CARD_NUMBER BLOB SUB_TYPE 1 SEGMENT SIZE 256,\r\n            SECURITY_CODE BLOB SUB_TYPE 1 SEGMENT SIZE 256,\r\n            PRIORITY SMALLINT,\r\n            EXPIRATION_MONTH SMALLINT,\r\n            EXPIRATION_YEAR SMALLINT);");
            UpdateQuery(1694, " ALTER TABLE PERSON_CREDIT_CARD ADD PRIMARY KEY (ID);");
            UpdateQuery(1695, " CREATE GENERATOR PERSON_CREDIT_CARD_ID_GEN");
            UpdateQuery(1696, " CREATE TRIGGER BI_PERSON_CREDIT_CARD_ID FOR PERSON_CREDIT_CARD\r\n            ACTIVE BEFORE INSERT\r\n            POSITION 0\r\n            AS\r\n            BEGIN\r\n              IF (NEW.ID IS NULL) THEN\r\n                  NEW.ID = GEN_ID(PERSON_CREDIT_CARD_ID_GEN, 1);\r\n            END;");
            UpdateQuery(1697, " ALTER TABLE PERSON_CREDIT_CARD ADD CONSTRAINT FK_PERSON_CREDIT_CARD_PERSON FOREIGN KEY (PERSON_ID) REFERENCES PERSON(ID);");
            // Links a deal to a stored card. Its foreign key at 1702 needs PERSON_CREDIT_CARD from
            // 1693 to exist first.
            UpdateQuery(1698, " CREATE TABLE REL_CREDIT_CARD_DEAL (\r\n            ID BIGINT NOT NULL,\r\n            DEAL_ID BIGINT NOT NULL,\r\n            PERSON_CREDIT_CARD_ID BIGINT NOT NULL);");
            UpdateQuery(1699, " ALTER TABLE REL_CREDIT_CARD_DEAL ADD PRIMARY KEY (ID);");
            UpdateQuery(1700, " CREATE GENERATOR REL_CREDIT_CARD_DEAL_ID_GEN");
            UpdateQuery(1701, " CREATE TRIGGER BI_REL_CREDIT_CARD_DEAL_ID FOR REL_CREDIT_CARD_DEAL\r\n            ACTIVE BEFORE INSERT\r\n            POSITION 0\r\n            AS\r\n            BEGIN\r\n              IF (NEW.ID IS NULL) THEN\r\n                  NEW.ID = GEN_ID(REL_CREDIT_CARD_DEAL_ID_GEN, 1);\r\n            END;");
            UpdateQuery(1702, " ALTER TABLE REL_CREDIT_CARD_DEAL ADD CONSTRAINT FK_REL_CREDIT_CARD_DEAL_CD FOREIGN KEY (PERSON_CREDIT_CARD_ID) REFERENCES PERSON_CREDIT_CARD(ID);");
            UpdateQuery(1703, " ALTER TABLE REL_CREDIT_CARD_DEAL ADD CONSTRAINT FK_REL_CREDIT_CARD_DEAL_DEAL FOREIGN KEY (DEAL_ID) REFERENCES DEAL(ID);");
            // string.Format has no arguments and no placeholders here, so the statement is passed
            // on as written.
            UpdateQuery(1704, string.Format(" ALTER TABLE REL_CREDIT_CARD_DEAL ADD CONFIRM_DATE TIMESTAMP   "));
            UpdateQuery(1705, " ALTER TABLE REL_CREDIT_CARD_DEAL ADD confirmed_by_person_id BIGINT NOT NULL;");
            AddMethod(1706, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            UpdateQuery(1707, " ALTER TABLE TURNSTILE ADD ACTION VARCHAR(20);");

            AddSqlFromRes(1708, 1713, GetType().Assembly, "Caldazo.Academy.Lib.res.Sql.SQL_PACK_039.sql");

            AddMethod(1714, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            // The method group is passed directly instead of a delegate body, and the same method
            // is listed under both 1715 and 1716.
            AddMethod(1715, DistrictUtil.JoinDuplications);
            AddMethod(1716, DistrictUtil.JoinDuplications);
            AddMethod(1717, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            UpdateQuery(1718, "ALTER TABLE EMPLOYEE ADD HAS_TIMELINE_TEACHER_ROLE SMALLINT DEFAULT 0");
            UpdateQuery(1719, "ALTER TABLE SEND_MAIL ADD MAIL_TYPE SMALLINT DEFAULT 0");

            AddMethod(1720, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });

            UpdateQuery(1721, "ALTER TABLE TIMELINE_PERSON_SYNC ADD HAS_START_TRAINING SMALLINT DEFAULT 0 NOT NULL");
            UpdateQuery(1722, "ALTER TABLE TIMELINE_PERSON_SYNC ADD HAS_END_TRAINING SMALLINT DEFAULT 0 NOT NULL");

            // A range with equal ends lists the resource under a single number, 1723.
            AddSqlFromRes(1723, 1723, GetType().Assembly, "Caldazo.Academy.Lib.res.Sql.VW_PUPIL_PERSON.sql");
            UpdateQuery(1724, "ALTER TABLE TIMELINE_PERSON_SYNC ADD START_TRAINING_TIME TIMESTAMP");
            // Indexes PUPIL_ID in the history table, which the trigger at 1726 filters on in each
            // of its subqueries.
            UpdateQuery(1725, "CREATE INDEX IDX_PUPIL_STATUS_HISTORY ON PUPIL_STATUS_HISTORY(PUPIL_ID);");
            // Logs every new PUPIL row. On update, it logs only when STATUS or SUB_STATUS differs
            // from the pupil's newest history row, meaning the highest ID, or when that row's
            // SUB_STATUS is null. For example, with a newest row of (2, 1), an update to (2, 1)
            // logs nothing and an update to (3, 1) logs a row. A pupil with no history gives null
            // subqueries, so only the third test is true and a row is logged.
            UpdateQuery(1726, "CREATE TRIGGER LOG_PUPIL_STATUS FOR PUPIL\r\n            AFTER INSERT OR UPDATE \r\n            AS BEGIN \r\n              IF (INSERTING) THEN\r\n                INSERT INTO PUPIL_STATUS_HISTORY (PUPIL_ID, STATUS, SUB_STATUS, STATUS_DATE) VALUES (NEW.ID, NEW.STATUS, NEW.SUB_STATUS, 'NOW');\r\n              ELSE IF((NEW.STATUS <> (Select FIRST 1 STATUS from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc)) OR (NEW.SUB_STATUS <> (Select FIRST 1 SUB_STATUS from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc)) OR ((Select FIRST 1 SUB_STATUS from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc) is null))\r\n             THEN\r\n                INSERT INTO PUPIL_STATUS_HISTORY (PUPIL_ID, STATUS, SUB_STATUS, STATUS_DATE) VALUES (NEW.ID, NEW.STATUS, NEW.SUB_STATUS, 'NOW');\r\n            END;");
            AddMethod(1727, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            AddMethod(1728, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            UpdateQuery(1729, "ALTER TABLE HISTORY_PRODUCT ADD MONTH_PERIOD DECIMAL(12, 2);");

            UpdateQuery(1730, "ALTER TABLE DEAL ALTER OBS TYPE VARCHAR(1000);");
            UpdateQuery(1731, "ALTER TABLE DEAL ALTER COMMENTS TYPE VARCHAR(1000);");
            UpdateQuery(1732, "ALTER TABLE RECEIPT ALTER COMMENTS TYPE VARCHAR(1000);");
            UpdateQuery(1733, "ALTER TABLE PERSON_CREDIT_CARD ADD PERSON_NAME VARCHAR(200);");

            AddSqlFromRes(1734, 1757, GetType().Assembly, "Caldazo.Academy.Lib.res.Sql.SQL_PACK_040.sql");
            AddMethod(1758, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });

            UpdateQuery(1759, "ALTER TABLE PUPIL_STATUS_HISTORY ADD PREVIOUS_STATUS SMALLINT");
            UpdateQuery(1760, "ALTER TABLE PUPIL_STATUS_HISTORY ADD PREVIOUS_SUB_STATUS SMALLINT");
            // Replaces the trigger body from 1726 and needs the PREVIOUS_ columns added at 1759
            // and 1760. Inserts log NULL previous values. Updates copy the newest history row's
            // status pair, cast to SMALLINT, as the previous values before the new row is added.
            UpdateQuery(1761, 
                        "ALTER TRIGGER LOG_PUPIL_STATUS\r\n            AFTER INSERT OR UPDATE \r\n            AS BEGIN \r\n              IF (INSERTING) THEN\r\n                INSERT INTO PUPIL_STATUS_HISTORY (PUPIL_ID, STATUS, SUB_STATUS, PREVIOUS_STATUS, PREVIOUS_SUB_STATUS, STATUS_DATE) VALUES (NEW.ID, NEW.STATUS, NEW.SUB_STATUS, NULL, NULL, 'NOW');\r\n              ELSE IF((NEW.STATUS <> (Select FIRST 1 STATUS from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc)) OR (NEW.SUB_STATUS <> (Select FIRST 1 SUB_STATUS from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc)) OR ((Select FIRST 1 SUB_STATUS from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc) is null))\r\n             THEN\r\n                INSERT INTO PUPIL_STATUS_HISTORY (PUPIL_ID, STATUS, SUB_STATUS, PREVIOUS_STATUS, PREVIOUS_SUB_STATUS, STATUS_DATE) VALUES (NEW.ID, NEW.STATUS, NEW.SUB_STATUS, (Select FIRST 1 CAST(STATUS as SMALLINT) from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc), (Select FIRST 1 CAST(SUB_STATUS as SMALLINT) from PUPIL_STATUS_HISTORY WHERE PUPIL_ID = NEW.ID order by ID desc), 'NOW');\r\n            END;");
            UpdateQuery(1762, "ALTER TABLE CONTACT_TRIAL ADD STATUS SMALLINT");
            // The same class method is listed at 1763 and again at 1775, around the script range
            // 1764 to 1774.
            AddMethod(1763, UpdateSql0001);

            AddSqlFromRes(1764, 1774, GetType().Assembly, "Caldazo.Academy.Lib.res.Sql.SQL_PACK_041.sql");
            AddMethod(1775, UpdateSql0001);
            AddMethod(1776, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            // Steps 1777 to 1779 list a one-number script, then add a class-type column and a
            // pass-card column.
            AddSqlFromRes(1777, 1777, GetType().Assembly, "Caldazo.Academy.Lib.res.Sql.SQL_PACK_042.sql");
            UpdateQuery(1778, "ALTER TABLE PUPIL_CLASS ADD TYPE_OF_CLASS SMALLINT");
            UpdateQuery(1779, "ALTER TABLE PERSON ADD PASS_CARD VARCHAR(200);");
            AddMethod(1780, delegate { AllThingsManager.Instance.NeedUpdatePermissionUseCases = true; });
            // Steps 1781 to 1784 create AUTOMATIC_MAIL with the usual key, generator and ID
            // trigger. STATUS is NOT NULL with default 0.
            UpdateQuery(1781,
                        "CREATE TABLE AUTOMATIC_MAIL (\r\n            ID BIGINT NOT NULL,\r\n            TYPE_OF_EMAIL SMALLINT,\r\n            CONTENT BLOB SUB_TYPE 1,\r\n            SUBJECT VARCHAR(250),\r\n            STATUS SMALLINT DEFAULT '0' NOT NULL,\r\n            STRING_CONFIG BLOB SUB_TYPE 1,\r\n            SEND_TYPE SMALLINT,\r\n            SEND_TYPE_TEXT VARCHAR(250));");
            UpdateQuery(1782, "ALTER TABLE AUTOMATIC_MAIL ADD PRIMARY KEY (ID);");
            UpdateQuery(1783, "CREATE GENERATOR AUTOMATIC_MAIL_ID_GEN");
            UpdateQuery(1784, "CREATE TRIGGER BI_AUTOMATIC_MAIL_ID FOR AUTOMATIC_MAIL\r\n            ACTIVE BEFORE INSERT\r\n            POSITION 0\r\n            AS\r\n            BEGIN\r\n              IF (NEW.ID IS NULL) THEN\r\n                  NEW.ID = GEN_ID(AUTOMATIC_MAIL_ID_GEN, 1);\r\n            END;");
            // Lists pupils whose person has a cellphone that is neither null nor empty, because
            // NULLIF turns an empty string into null. Each row shows the name followed by the code
            // in parentheses, for example name N and code 7 give "N  (7) ". The mail view at 1792
            // is built the same way.
            UpdateQuery(1785, "CREATE VIEW VW_VALID_PUPIL_CELLPHONE(xname, ID)   AS \r\n            Select (p.name || '  (' || p.code || ') ') as xname ,p.id from pupil pup inner join person p on p.id=pup.person_id \r\n            where NULLIF(p.Cellphone, '') IS NOT NULL ; ");
            // Turns fiche.comment into a text blob in four steps: add a new column, copy the data
            // into it, drop the old column, then rename the new one to COMMENT. The copy must come
            // before the drop or the comments are lost.
            UpdateQuery(1786, " ALTER TABLE FICHE ADD blobcolumn_new BLOB SUB_TYPE 1;");
            UpdateQuery(1787, " UPDATE fiche SET blobcolumn_new = comment;");
            UpdateQuery(1788, " ALTER TABLE fiche DROP comment;");
            UpdateQuery(1789, " ALTER TABLE fiche ALTER COLUMN blobcolumn_new TO COMMENT;");

            UpdateQuery(1790, " ALTER TABLE PRODUCT_HISTORY ADD DEAL_ID BIGINT;");
            UpdateQuery(1791, " ALTER TABLE PRODUCT_HISTORY ADD EXCLUSIVE_DEAL SMALLINT;");
            UpdateQuery(1792, "CREATE VIEW VW_VALID_PUPIL_MAIL(xname, ID)   AS \r\n            Select (p.name || '  (' || p.code || ') ') as xname ,p.id from pupil pup inner join person p on p.id=pup.person_id \r\n            where NULLIF(p.MAIL, '') IS NOT NULL ; ");
            // TABLE_CHANGE holds an operation code, a table name and a row ID. Steps 1805 and 1809
            // to 1811 later add a second ID, a computer name and two timestamps to it.
            UpdateQuery(1793, "CREATE TABLE TABLE_CHANGE (\r\n            ID BIGINT NOT NULL,\r\n            OPERATION SMALLINT NOT NULL,\r\n            TABLE_ID BIGINT NOT NULL,\r\n            TABLE_NAME VARCHAR(250) NOT NULL);");
            UpdateQuery(1794, "ALTER TABLE TABLE_CHANGE ADD PRIMARY KEY (ID);");

            UpdateQuery(1795, "CREATE GENERATOR TABLE_CHANGE_ID_GEN");
            UpdateQuery(1796, "CREATE TRIGGER BI_TABLE_CHANGE_ID FOR TABLE_CHANGE\r\n            ACTIVE BEFORE INSERT\r\n            POSITION 0\r\n            AS\r\n            BEGIN\r\n              IF (NEW.ID IS NULL) THEN\r\n                  NEW.ID = GEN_ID(TABLE_CHANGE_ID_GEN, 1);\r\n            END;");
            UpdateQuery(1797, " ALTER TABLE LOOSE_CLASS ADD STATUS SMALLINT DEFAULT 0;");
            // Log table paired with TABLE_CHANGE, with its own generator and ID trigger at 1800
            // and 1801. An ERROR_ID column is added at 1808.
            UpdateQuery(1798, "CREATE TABLE LOG_TABLE_CHANGE (\r\n            ID BIGINT NOT NULL,\r\n            TABLE_NAME VARCHAR(250) NOT NULL,\r\n            MESSAGE BLOB SUB_TYPE 1,\r\n            OPERATION_RESULT SMALLINT NOT NULL);");
            UpdateQuery(1799, "ALTER TABLE LOG_TABLE_CHANGE ADD PRIMARY KEY (ID);");
            UpdateQuery(1800, "CREATE GENERATOR LOG_TABLE_CHANGE_ID_GEN");
            UpdateQuery(1801, "CREATE TRIGGER BI_LOG_TABLE_CHANGE_ID FOR LOG_TABLE_CHANGE\r\n            ACTIVE BEFORE INSERT\r\n            POSITION 0\r\n            AS\r\n            BEGIN\r\n              IF (NEW.ID IS NULL) THEN\r\n                  NEW.ID = GEN_ID(LOG_TABLE_CHANGE_ID_GEN, 1);\r\n            END;");

            UpdateQuery(1802, "ALTER TABLE DEAL ALTER DESCRIPTION TYPE VARCHAR(2000);");

            // Steps 1803 to 1811 are plain column additions on existing tables. All of them are
            // nullable and have no default.
            UpdateQuery(1803, "ALTER TABLE PRODUCT ADD MAINTENANCE_DAYS SMALLINT;");
            UpdateQuery(1804, "ALTER TABLE REL_PUPIL_CLASS ADD RESERVE_DATE TIMESTAMP;");
            UpdateQuery(1805, "ALTER TABLE TABLE_CHANGE ADD TABLE_ID_2 BIGINT;");
            UpdateQuery(1806, "ALTER TABLE PUPIL_EXTRA_CLASSES ADD OBS VARCHAR(2000);");
            UpdateQuery(1807, "ALTER TABLE PUPIL_EXTRA_CLASSES ADD IS_PAID SMALLINT;");
            UpdateQuery(1808, "ALTER TABLE LOG_TABLE_CHANGE ADD ERROR_ID BIGINT;");
            UpdateQuery(1809, "ALTER TABLE TABLE_CHANGE ADD COMPUTER_NAME VARCHAR(200);");
            UpdateQuery(1810, "ALTER TABLE TABLE_CHANGE ADD REGISTER_DATE TIMESTAMP;");
            UpdateQuery(1811, "ALTER TABLE TABLE_CHANGE ADD LAST_EXEC_DATE TIMESTAMP;");

            // Lists the names of user tables that have a column called ID. It skips views, because
            // their view_blr is set, and system relations, because their flag is non-zero. Names
            // are trimmed because system-table names come back padded.
            UpdateQuery(1812, "CREATE VIEW VW_TABLE_WITH_ID(relationName)   AS \r\n            select trim(f.rdb$relation_name) as relationName\r\n            from rdb$relation_fields f join rdb$relations r on f.rdb$relation_name = r.rdb$relation_name\r\n            and r.rdb$view_blr is null and(r.rdb$system_flag is null or r.rdb$system_flag = 0) group by f.rdb$relation_name , f.rdb$field_name\r\n            HAVING f.rdb$field_name = 'ID' order by f.rdb$relation_name");
            
            // Empties both change tables and sets both generators back to 0, so the next
            // trigger-assigned IDs start at 1. The generator resets run through EXECUTE STATEMENT
            // because PSQL does not accept that statement directly.
            UpdateQuery(1813, 
                            " CREATE PROCEDURE CLEAR_TABLE_CHANGE\r\n                                 AS\r\n                                 BEGIN\r\n            DELETE FROM TABLE_CHANGE;\r\n            DELETE FROM LOG_TABLE_CHANGE;\r\n            EXECUTE STATEMENT 'SET GENERATOR TABLE_CHANGE_ID_GEN TO 0';\r\n            EXECUTE STATEMENT 'SET GENERATOR LOG_TABLE_CHANGE_ID_GEN TO 0';\r\n            SUSPEND;\r\n            END;");

            // On cloud installs no step is applied here. The list above is still built, but
            // UpdateDatabase is never called.
            if (!AllThingsManager.Instance.IsCloud)
            {
                if (Bridevan.Biblioteca.DatabaseLib.Updater.DatabaseUpdater.CanUpdate())
                {
                    try
                    {
                        // StartUpdate comes first and EndUpdate last. If any call in between
                        // throws, EndUpdate is skipped and the exception is rethrown to the
                        // caller.
                        Bridevan.Biblioteca.DatabaseLib.Updater.DatabaseUpdater.Instance.StartUpdate();
                        // The returned version is discarded. The call is made after StartUpdate
                        // and before the listed steps run.
                        Bridevan.Biblioteca.DatabaseLib.Updater.DatabaseUpdater.Instance.GetVersionField();
                        UpdateDatabase();
                        // Stores the running Windows Forms product version only after every listed
                        // step has been applied.
                        Bridevan.Biblioteca.DatabaseLib.Updater.DatabaseUpdater.Instance.SetAppVersion(System.Windows.Forms.Application.ProductVersion);

                        // Processing the change triggers takes precedence. Clearing them happens
                        // only when the processing setting is false and the clearing setting is
                        // true.
                        if (Caldazo.Academy.Lib.RegistryData.AppRegistry.Instance.ProcessTableChangeTriggers)
                        {
                            ProcessTableChangeTriggers();
                        }
                        else if (Caldazo.Academy.Lib.RegistryData.AppRegistry.Instance.ClearTableChangeTriggers)
                        {
                            ClearTableChangeTriggers();
                        }
                        
                        Bridevan.Biblioteca.DatabaseLib.Updater.DatabaseUpdater.Instance.EndUpdate();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
