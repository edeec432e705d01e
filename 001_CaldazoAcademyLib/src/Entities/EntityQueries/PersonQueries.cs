/*
 * Reads people, pupils, employees and physical assessments for account reports, birthday lists,
 * assessment lists and the contact lists of the mail and SMS wizards. Most methods get a context
 * from the AllThingsManager singleton with GetIntelliContext, run a LINQ query over its Context,
 * turn the result into a list or sum, and then release the context, either through a using block
 * or by calling Free. The rows are copied into new model objects or plain values before the
 * context is released. MakeContactList works differently: it builds SQL text with ? placeholders
 * and a matching argument list, runs it through DataObjectRow.DataSource and maps each DataRow to
 * a PersonModel.
 */
namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
    using Caldazo.Academy.Lib.EnumsUtil;
    using Caldazo.Academy.Lib.Util;
    using TalnoZa.Patterns;
    using Bridevan.Biblioteca.DatabaseLib.Util;

    #endregion

    public class PersonQueries
    {
        

        /// <summary>
        /// Lists the people whose account balance fits the chosen register type and whose name,
        /// code or mail contains the search text. A typeOfRegister that matches none of the three
        /// EnumAccountType values makes the where clause false for every row, so the result is
        /// empty.
        /// </summary>
        public static IEnumerable<PersonModel> MakeMoneyAccountReport(string search, short typeOfRegister)
        {
            using (var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var db = context.Context;
                // Because && binds tighter than ||, the three balance tests are alternatives:
                // below zero, above zero, or not null and not zero (any non-zero balance). The
                // search test is then ANDed onto whichever alternative applies. Code is compared
                // through ToString, so a search for "12" also matches code 312.
                var personList =
                    from per in db.Persons
                    where
                    (typeOfRegister == Convert.ToInt16(EnumAccountType.OsMenorQueZero)
                        && per.MoneyAccount < 0
                        || typeOfRegister == Convert.ToInt16(EnumAccountType.OsQueTemMoney) &&
                        per.MoneyAccount > 0 ||
                        typeOfRegister == Convert.ToInt16(EnumAccountType.OsQueNaoUsam) && per.MoneyAccount != null &&
                        per.MoneyAccount != 0)
                        && (per.Name.Contains(search) || (per.Code.ToString().Contains(search) || per.Mail.Contains(search)))
                    select new PersonModel
                        {
                            Name = per.Name,
                            Mail = per.Mail,
                            City = per.City,
                            Birthdate = per.Birthdate,
                            PersonId = per.Id,
                            Cellphone = per.Cellphone,
                            MoneyAccount = per.MoneyAccount,
                            MaritalStatus = per.MaritalStatus,
                            Code = per.Code
                        };
                // The query is turned into a list inside the using block, so it runs before the
                // context is disposed.
                return personList.ToListWithRetry();
            }
        }

        /// <summary>
        /// Returns three values in a fixed order: the sum of negative balances, the sum of positive
        /// balances, and their total. OsQueNaoUsam feeds both sums. OsMenorQueZero leaves the
        /// positive query with no rows, and OsQueTemMoney leaves the negative query with no rows.
        /// </summary>
        public static List<decimal?> MakeTotalMoneyAccountReport(string search, short typeOfRegister)
        {
            var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var db = context.Context;
            var personList =
                from per in db.Persons
                where per.MoneyAccount < 0 &&
                (
                    typeOfRegister == Convert.ToInt16(EnumAccountType.OsMenorQueZero)
                    || typeOfRegister == Convert.ToInt16(EnumAccountType.OsQueNaoUsam)
                )
                    && (per.Name.Contains(search) || (per.Code.ToString().Contains(search) || per.Mail.Contains(search)))
                select per;
            // SumWithRetry runs the first query right away, before the second query is built.
            var negativeMoneySum = personList.SumWithRetry(p => p.MoneyAccount);

            var personListPositive =
                from per in db.Persons
                where per.MoneyAccount > 0 &&
                (
                    typeOfRegister == Convert.ToInt16(EnumAccountType.OsQueTemMoney)
                    || typeOfRegister == Convert.ToInt16(EnumAccountType.OsQueNaoUsam)
                )
                    && (per.Name.Contains(search) || (per.Code.ToString().Contains(search) || per.Mail.Contains(search)))
                select per;
            var positiveMoneySum = personListPositive.SumWithRetry(p => p.MoneyAccount);
            var totalList = new List<decimal?>();
            // Each sum is passed through DataConvert.ToDecimal before it is added to the list.
            negativeMoneySum = DataConvert.ToDecimal(negativeMoneySum);
            positiveMoneySum = DataConvert.ToDecimal(positiveMoneySum);

            totalList.Add(negativeMoneySum);
            totalList.Add(positiveMoneySum);
            // Worked example: with OsQueNaoUsam and matching balances of -50, -20 and 30, the list
            // is [-70, 30, -40].
            totalList.Add(DataConvert.ToDecimal(positiveMoneySum) + DataConvert.ToDecimal(negativeMoneySum));
            // The context is freed only after both sums have been read from the database.
            context.Free();
            return totalList;
        }

        /// <summary>
        /// Lists the pupils with the given status, joined to their person rows, with the day and
        /// month of birth split out. If birthDate is given, only pupils born on that day and month,
        /// in any year, are kept.
        /// </summary>
        public static IEnumerable<PupilPersonModel> GetPupilPersonByStatus(EnumPupilStatus status, DateTime? birthDate = null)
        {
            // A null birthDate becomes DateTime.MinValue, which the check further down treats as
            // "no date filter". Passing DateTime.MinValue explicitly has the same effect.
            var dateToCompare = birthDate ?? DateTime.MinValue;
            var model = new List<PupilPersonModel>();
            int statusCon = DataConvert.ToInt16(status);
            
            var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var db = context.Context;
            // People without a birth date are dropped first, because the projection reads
            // Birthdate.Value.
            var query = db.Persons
                .Where(x => x.Birthdate != null)
                .Join(db.Pupils,
                per => per.Id,
                pup => pup.PersonId,
                (per, pup) => new { per, pup });
            query = query.Where(h => h.pup.Status == statusCon);

            var pupilPersonModels = query.Select(a => new PupilPersonModel()
            {
                Day = a.per.Birthdate.Value.Day,
                Month = a.per.Birthdate.Value.Month,
                Name = a.per.Name,
                Mail = a.per.Mail,
                Cellphone = a.per.Cellphone,
                City = a.per.City,
                PersonId = a.per.Id,
                PupilId = a.pup.Id
            });
            if (dateToCompare != DateTime.MinValue)
            {
                int dayParam = dateToCompare.Day;
                int monthParam = dateToCompare.Month;
                // Only Day and Month are compared. For example, a birthDate of 15 March matches
                // pupils born on 15 March of every year. The values are copied into locals first,
                // so the lambda captures plain ints.
                model = pupilPersonModels.Where(a => a.Day == dayParam && a.Month == monthParam).ToList();
            }
            else
            {
                model = pupilPersonModels.ToList();
            }

            // Free runs after the list has been built, in both branches.
            context.Free();
            return model;
        }

        /// <summary>
        /// Pupils with this status who have no physical assessment.
        /// </summary>
        public static IEnumerable<PupilPhysicalAssessmentModel> GetByNeverPhysicalAssessment(EnumPupilStatus status)
        {
            int statusCon = DataConvert.ToInt16(status);
            using (var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var db = context.Context;
                // The NOT EXISTS subquery keeps a pupil only when no assessment row refers to its
                // id. The status filter is applied as well.
                var query = from per in db.Persons
                            join pup in db.Pupils on per.Id equals pup.PersonId
                            where pup.Status == statusCon && !db.PhysicalAssessments.Any(pa => pa.PupilId == pup.Id)
                            select new PupilPhysicalAssessmentModel
                            {
                                Name = per.Name,
                                Mail = per.Mail,
                                Cellphone = per.Cellphone,
                                City = per.City,
                                PersonId = per.Id,
                                PupilId = pup.Id
                            };
                // The list is built before the using block disposes the context.
                return query.ToListWithRetry();
            }
        }

        /// <summary>
        /// Pupils with this status whose last physical assessment falls due (its next date)
        /// between today and daysToExpire days from today.
        /// </summary>
        public static IEnumerable<PupilPhysicalAssessmentModel> GetByPhysicalAssessmentExpired(EnumPupilStatus status, int daysToExpire)
        {
            int statusCon = DataConvert.ToInt16(status);
            var today = DateTime.Now.Date;
            // The upper bound is exclusive and one day past the window, so a NextDate anywhere
            // within the last day still counts. For example, with daysToExpire 7 the window runs
            // from midnight today up to, but not including, midnight eight days later. A
            // daysToExpire of 0 covers only today, and a negative value returns nothing.
            var limit = today.AddDays(daysToExpire + 1);
            using (var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var db = context.Context;
                // lastDate is the latest assessment date of each pupil. A pupil with no
                // assessments gets a null lastDate, which matches no row, so that pupil is left
                // out. The Any test then checks the NextDate of the assessment (or assessments)
                // dated lastDate, so earlier assessments cannot qualify.
                var query = from per in db.Persons
                            join pup in db.Pupils on per.Id equals pup.PersonId
                            let lastDate = db.PhysicalAssessments.Where(pa => pa.PupilId == pup.Id).Max(pa => (DateTime?)pa.PhysicalAssessmentDate)
                            where pup.Status == statusCon &&
                                  db.PhysicalAssessments.Any(pa => pa.PupilId == pup.Id && pa.PhysicalAssessmentDate == lastDate &&
                                                                   pa.NextDate >= today && pa.NextDate < limit)
                            select new PupilPhysicalAssessmentModel
                            {
                                Name = per.Name,
                                Mail = per.Mail,
                                Cellphone = per.Cellphone,
                                City = per.City,
                                PersonId = per.Id,
                                PupilId = pup.Id,
                                LastPhysicalAssessmentDate = lastDate
                            };
                return query.ToListWithRetry();
            }
        }

        /// <summary>
        /// Returns the name of the person with this id, or an empty string if no person row has it.
        /// </summary>
        public static string GetName(long personId)
        {
            var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var db = context.Context;
            var personList =
                from per in db.Persons
                where per.Id == personId
                select per.Name;
            var personListToReturn = personList.ToListWithRetry();
            // Both the found branch and the not-found branch call Free before returning.
            if (personListToReturn.Count > 0)
            {
                context.Free();
                return personListToReturn[0];     
            }
            context.Free();
            return string.Empty;
        }

        public static List<long?> GetAllCodes()
        {
            var context = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var db = context.Context;
            // Selects the code of every person row, including null codes, with no filtering or
            // de-duplication.
            var query = db.Persons.Select(person => person.Code);
            var personCodeList = query.ToListWithRetry();
            context.Free();
            return personCodeList;
        }
            /// <summary>
        /// The people the send-mail and send-SMS wizards write to: pupils that pass every filter
        /// given (a negative or zero id, a negative status and an unchecked date filter leave that
        /// filter out; no caller filters by fidelity time), and the active employees. A person is listed once.
        /// </summary>
        public static IEnumerable<PersonModel> MakeContactList(bool sendToPupil, long pupilStatus, long pupilSubStatus,
            long employeeId, long activityId, long levelId, long roomId, long pupilClassId, decimal fidelityTime,
            long personIdToSend, long accordId, bool pupilPay, bool pupilLastPresence, bool birthDate,
            DateTime payInitialDate, DateTime payFinalDate, DateTime lastPresenceDate,
            DateTime birthInitialDate, DateTime birthFinalDate, bool sendToEmployee)
        {
            // The column list starts and ends with a space, so it can sit between SELECT and FROM.
            // Both branches use it, which gives the UNION the same columns in the same order.
            const string fields = " p.id, p.code, p.name, p.mail, p.city, p.marital_status, p.birth_date, p.cellphone, p.phone, p.address, p.comments, p.cpf ";
            var sql = new System.Text.StringBuilder();
            var args = new List<object>();
            if (sendToPupil)
            {
                // "WHERE 1 = 1" makes the clause valid with no filters, so each optional filter
                // can simply begin with AND.
                sql.Append(" SELECT").Append(fields).Append(" FROM pupil pup INNER JOIN person p ON p.id = pup.person_id WHERE 1 = 1 ");
                if (pupilStatus >= 0)
                {
                    // Each ? is bound by its position in args, so every Append must be followed by
                    // its values in the same order as its placeholders.
                    sql.Append(" AND pup.status = ? ");
                    args.Add(pupilStatus);
                }
                if (pupilSubStatus >= 0)
                {
                    sql.Append(" AND pup.sub_status = ? ");
                    args.Add(pupilSubStatus);
                }
                if (employeeId > 0)
                {
                    // The pupil matches if this employee is its teacher on the pupil row or
                    // teaches one of its classes. The id is added twice, once for each
                    // placeholder.
                    sql.Append(" AND (pup.teacher_emp_id = ? OR EXISTS (SELECT 1 FROM rel_pupil_class rpc INNER JOIN pupil_class pc ON pc.id = rpc.pupil_class_id WHERE rpc.pupil_id = pup.id AND pc.teacher_id = ?)) ");
                    args.Add(employeeId);
                    args.Add(employeeId);
                }
                if (activityId > 0)
                {
                    // The pupil matches if the activity belongs to one of its classes or to one of
                    // its schemes. There are two placeholders, so the id is added twice.
                    sql.Append(" AND (EXISTS (SELECT 1 FROM rel_pupil_class rpc INNER JOIN pupil_class pc ON pc.id = rpc.pupil_class_id WHERE rpc.pupil_id = pup.id AND pc.activity_id = ?)");
                    sql.Append(" OR EXISTS (SELECT 1 FROM rel_pupil_scheme rps INNER JOIN rel_scheme_activity rsa ON rsa.scheme_id = rps.scheme_id WHERE rps.pupil_id = pup.id AND rsa.activity_id = ?)) ");
                    args.Add(activityId);
                    args.Add(activityId);
                }
                if (levelId > 0)
                {
                    sql.Append(" AND EXISTS (SELECT 1 FROM rel_pupil_class rpc INNER JOIN pupil_class pc ON pc.id = rpc.pupil_class_id WHERE rpc.pupil_id = pup.id AND pc.level_id = ?) ");
                    args.Add(levelId);
                }
                if (roomId > 0)
                {
                    sql.Append(" AND EXISTS (SELECT 1 FROM rel_pupil_class rpc INNER JOIN pupil_class pc ON pc.id = rpc.pupil_class_id WHERE rpc.pupil_id = pup.id AND pc.room_id = ?) ");
                    args.Add(roomId);
                }
                if (pupilClassId > 0)
                {
                    sql.Append(" AND EXISTS (SELECT 1 FROM rel_pupil_class rpc WHERE rpc.pupil_id = pup.id AND rpc.pupil_class_id = ?) ");
                    args.Add(pupilClassId);
                }
                if (personIdToSend > 0)
                {
                    sql.Append(" AND p.id = ? ");
                    args.Add(personIdToSend);
                }
                if (accordId > 0)
                {
                    sql.Append(" AND pup.accord_id = ? ");
                    args.Add(accordId);
                }
                if (pupilPay)
                {
                    // The date range is inclusive of the initial day and covers all of the final
                    // day: the final date plus one day is an exclusive bound. For example, from
                    // the 1st to the 10th becomes pay >= midnight on the 1st and pay < midnight on
                    // the 11th.
                    sql.Append(" AND EXISTS (SELECT 1 FROM rel_pupil_scheme rps WHERE rps.pupil_id = pup.id AND rps.pay >= ? AND rps.pay < ?) ");
                    args.Add(payInitialDate.Date);
                    args.Add(payFinalDate.Date.AddDays(1));
                }
                if (pupilLastPresence)
                {
                    // Keeps pupils with no access ticket on or after the given day, meaning pupils
                    // not seen since then.
                    sql.Append(" AND NOT EXISTS (SELECT 1 FROM access_ticket t WHERE t.person_id = p.id AND t.ticket_date >= ?) ");
                    args.Add(lastPresenceDate.Date);
                }
                if (birthDate)
                {
                    // Unlike GetPupilPersonByStatus, this compares the full birth date including
                    // the year, with the same inclusive and exclusive bounds as the pay filter.
                    sql.Append(" AND p.birth_date >= ? AND p.birth_date < ? ");
                    args.Add(birthInitialDate.Date);
                    args.Add(birthFinalDate.Date.AddDays(1));
                }
            }
            if (sendToEmployee)
            {
                // UNION is added only when a pupil SELECT comes first. SQL UNION also removes
                // duplicate rows, so a person found in both branches appears once.
                if (sql.Length > 0)
                    sql.Append(" UNION ");
                // Employees are listed with no filters other than status <> 0.
                sql.Append(" SELECT").Append(fields).Append(" FROM employee e INNER JOIN person p ON p.id = e.person_id WHERE e.status <> 0 ");
            }
            var contacts = new List<PersonModel>();
            // If neither flag is set, the SQL text is empty, and an empty list is returned without
            // querying the database.
            if (sql.Length == 0)
                return contacts;
            foreach (System.Data.DataRow row in Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(sql.ToString(), args.ToArray()).Tables[0].Rows)
            {
                // Code and birth date stay null when the column is DBNull. The text columns go
                // through DataConvert.ToString with an empty string as the default.
                contacts.Add(new PersonModel
                {
                    PersonId = DataConvert.ToInt64(row["ID"], 0),
                    Code = row["CODE"] == DBNull.Value ? (long?)null : DataConvert.ToInt64(row["CODE"], 0),
                    Name = DataConvert.ToString(row["NAME"], string.Empty),
                    Mail = DataConvert.ToString(row["MAIL"], string.Empty),
                    City = DataConvert.ToString(row["CITY"], string.Empty),
                    MaritalStatus = DataConvert.ToString(row["MARITAL_STATUS"], string.Empty),
                    Birthdate = row["BIRTH_DATE"] == DBNull.Value ? (DateTime?)null : DataConvert.ToDateTime(row["BIRTH_DATE"]),
                    Cellphone = DataConvert.ToString(row["CELLPHONE"], string.Empty),
                    Phone = DataConvert.ToString(row["PHONE"], string.Empty),
                    Address = DataConvert.ToString(row["ADDRESS"], string.Empty),
                    Comments = DataConvert.ToString(row["COMMENTS"], string.Empty),
                    Cpf = DataConvert.ToString(row["CPF"], string.Empty)
                });
            }
            return contacts;
        }
    }
}
