/*
 * Builds daily and monthly pupil history snapshots, fills in people's districts through a zip-code
 * lookup, disables pupils and queues templated notification e-mails. Each history writer takes a
 * pooled connection and starts a transaction. It then clears the history for the date and mode,
 * inserts a HistoryPupil header and adds child rows keyed to that header's Id. It commits at the
 * end, or rolls back on any exception, and always frees the connection. Each of the five mail
 * senders checks a registry switch, filters candidates by a valid address, and uses the last
 * MailHistory row to decide whether to skip. It then inserts a SendMail with recipients picked by
 * a setting value, and records a new MailHistory row.
 */
using ControlsLib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using ControlsLib.ZipCode;
using Caldazo.Academy.Lib.Entities;
using AcademyInfo = Caldazo.Academy.Lib.DataObjects.AcademyInfo;
using AccessTicket = Caldazo.Academy.Lib.DataObjects.AccessTicket;
using HistoryPupil = Caldazo.Academy.Lib.DataObjects.HistoryPupil;
using HistoryPupilSummary = Caldazo.Academy.Lib.DataObjects.HistoryPupilSummary;
using MailHistory = Caldazo.Academy.Lib.DataObjects.MailHistory;
using Person = Caldazo.Academy.Lib.DataObjects.Person;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;
using PupilStatusHistory = Caldazo.Academy.Lib.DataObjects.PupilStatusHistory;
using RelHistoryPupil = Caldazo.Academy.Lib.DataObjects.RelHistoryPupil;
using RelPupilScheme = Caldazo.Academy.Lib.DataObjects.RelPupilScheme;
using SendMail = Caldazo.Academy.Lib.DataObjects.SendMail;

namespace Caldazo.Academy.Lib.Util {
    public partial class PupilUtil {
        /// <summary>
        /// Writes one daily summary per day for today and the retrospectDays - 1 days before it,
        /// each in its own transaction. With the default of 1, only today is rebuilt.
        /// </summary>
        public static void UpdateHistoryPupilSummary(int retrospectDays = 1)
        {
            //Pega o primeiro dia desde que foi executado o software (inicio da migração)
            if (DateTime.Now > new DateTime(2016, 3, 1) && DateTime.Now < new DateTime(2016, 3, 30) && retrospectDays >= 5)
            {
                // Inside the hard-coded migration window, and only when at least five days are
                // requested, the count is widened to reach back to the earliest recorded status
                // date, clamped so it never goes before the window's start.
                var firstDate = PupilStatusHistory.GetFirstPossibleDate();
                var beginning = new DateTime(2016, 3, 1);
                if (firstDate < beginning)
                    firstDate = beginning;
                // Example: if the clamped first date is 10 days before today, TotalDays is 10 and
                // retrospectDays becomes 11, so today and the 10 earlier days are rebuilt.
                retrospectDays = ((DateTime.Now.Date - firstDate.Date).TotalDays).ToInt32(0) + 1;
            }
            
            for (int i = 0; i < retrospectDays; i++)
            {
                System.Diagnostics.Trace.WriteLine(@"UpdateHistoryPupilSummary()");
                // Takes the last millisecond of each day: i = 0 gives today at 23:59:59.999, i = 1
                // yesterday at the same time. The status snapshot therefore covers every change
                // made during that day.
                var date = DateTime.Now.AddDays(-i).Date.AddDays(1).AddMilliseconds(-1);
                // The status counts are read before the transaction opens, so this query runs
                // outside it.
                var list = Pupil.GetPupilStatusAtMoment(date, true);
                var hPupil = new HistoryPupil
                {
                    PupilHistoryDate = date,
                    HistoryPupilMode = Constants.HistoryPupilMode.Daily
                };

                // Each day takes and frees its own connection, so days commit independently of one
                // another.
                var connection = Bridevan.Biblioteca.DatabaseLib.DataObject.IntelliConnection.GetFreeConnection();
                var trans = connection.Connection.BeginTransaction();
                try
                {
                    // The clear runs inside the same transaction as the inserts, so a rollback
                    // also undoes the clear.
                    HistoryPupil.CleanThisHistory(hPupil.PupilHistoryDate, Constants.HistoryPupilMode.Daily, trans);
                    hPupil.Transaction = trans;
                    // hPupil.Id is read for every summary row below, so the header must be
                    // inserted before them.
                    hPupil.Insert();
                    foreach (var model in list)
                    {
                        // One summary row per row returned by GetPupilStatusAtMoment; SubStatus is
                        // stored in the PaymentSituation column.
                        var hpSummary = new HistoryPupilSummary
                        {
                            Transaction = trans,
                            HistoryPupilId = hPupil.Id,
                            Status = model.Status.ToInt16(),
                            PaymentSituation = model.SubStatus.ToInt16(),
                            Quantity = model.Quantity.ToInt32()
                        };
                        hpSummary.Insert();
                    }
                    trans.Commit();
                }
                catch
                {
                    // A failure rolls back only this day and is swallowed, so the loop goes on
                    // with the next day and the caller never sees an exception.
                    trans.Rollback();
                }
                finally
                {
                    // Returns the pooled connection whether the day committed or rolled back.
                    connection.Free();
                }
            }
        }

        /// <summary>
        /// Refreshes only the enrollment links of the monthly history that already exists at date;
        /// it inserts no header and no product rows. If the lookup yields an Id of 0 or less,
        /// nothing is written and the empty transaction is just committed.
        /// </summary>
        private static void UpdateHistoryPupilProduct(DateTime date)
        {
            // The enrollment list is read before the transaction begins.
            var listPupil = PupilQueries.SelectPupilEnrollStatus(date);
            var connection = Bridevan.Biblioteca.DatabaseLib.DataObject.IntelliConnection.GetFreeConnection();
            var trans = connection.Connection.BeginTransaction();
            try
            {
                var hp = HistoryPupil.SelectThisHistory(date, Constants.HistoryPupilMode.Monthly, trans);
                if (hp.Id > 0)
                {
                    // Old links for this history are removed inside the transaction before the
                    // current list is inserted, so a rollback keeps the old links.
                    RelHistoryPupil.ClearHistory(hp.Id, trans);
                    hp.Transaction = trans;
                    foreach (var model in listPupil)
                    {
                        var hRel = new RelHistoryPupil
                        {
                            HistoryPupilId = hp.Id
                        };
                        hRel.Transaction = trans;
                        hRel.PupilId = model.PupilId;
                        hRel.EnrollStatus = model.Action;
                        hRel.ActionDate = model.ActionDate;
                        hRel.Insert();
                    }
                }

                trans.Commit();
            }
            catch
            {
                trans.Rollback();
            }
            finally
            {
                connection.Free();
            }
        }
        
        /// <summary>
        /// Monthly snapshot run. During the first six days of a month it first refreshes the links
        /// of the previous month's history. It then writes a new monthly header stamped now, with
        /// product totals and enrollment links.
        /// </summary>
        private static void UpdateHistoryPupilProduct()
        {
            System.Diagnostics.Trace.WriteLine(@"UpdateHistoryPupilProduct()");
            if (DateTime.Now.Day <= 6)
            {
                // Example: run on the 4th, the first of the current month minus one second is
                // 23:59:59 on the last day of the previous month, and that is the date handed to
                // the overload.
                var lastDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddSeconds(-1);
                UpdateHistoryPupilProduct(lastDate);
            }

            // Both source queries run before the transaction opens, outside it.
            var dtHistory = Pupil.SelectToHistory();
            var listPupil = PupilQueries.SelectPupilEnrollStatus(DateTime.Now);
            var hPupil = new HistoryPupil
            {
                PupilHistoryDate = DateTime.Now,
                HistoryPupilMode = Constants.HistoryPupilMode.Monthly
            };
            var connection = Bridevan.Biblioteca.DatabaseLib.DataObject.IntelliConnection.GetFreeConnection();
            var trans = connection.Connection.BeginTransaction();
            try
            {
                // Clearing and inserting share one transaction, so a failure leaves the previous
                // monthly data for this moment untouched.
                HistoryPupil.CleanThisHistory(hPupil.PupilHistoryDate, Constants.HistoryPupilMode.Monthly, trans);
                hPupil.Transaction = trans;
                hPupil.Insert();
                // Each row of the first table becomes a HistoryProduct tied to the new header,
                // with each column converted to its numeric type by DataConvert.
                foreach (DataRow r in dtHistory.Tables[0].Rows)
                {
                    var hp = new HistoryProduct
                    {
                        HistoryPupilId = hPupil.Id
                    };
                    hp.Transaction = trans;
                    hp.ProductlId = DataConvert.ToInt64(r["product_id"]);
                    hp.ClassLevelId = DataConvert.ToInt64(r["class_level_id"]);
                    hp.EmployeeId = DataConvert.ToInt64(r["employee_id"]);
                    hp.TotalPupils = DataConvert.ToDecimal(r["total_pupils"]);
                    hp.TotalValue = DataConvert.ToDecimal(r["total_value"]);
                    hp.RoomId = DataConvert.ToInt64(r["room_id"]);
                    hp.MonthPeriod = DataConvert.ToDecimal(r["month_period"]);
                    hp.Insert();
                }
                // Same link rows as the overload writes, here tied to the newly inserted header.
                foreach (var model in listPupil)
                {
                    var hRel = new RelHistoryPupil
                    {
                        HistoryPupilId = hPupil.Id
                    };
                    hRel.Transaction = trans;
                    hRel.PupilId = model.PupilId;
                    hRel.EnrollStatus = model.Action;
                    hRel.ActionDate = model.ActionDate;
                    hRel.Insert();
                }

                trans.Commit();
            }
            catch
            {
                // Undoes the header, product rows and links together; the exception is not
                // rethrown to the caller.
                trans.Rollback();
            }
            finally
            {
                connection.Free();
            }
        }

        /// <summary>
        /// Walks every person from a resume index kept in AppRegistry and looks up their district
        /// by zip code. Only the background server does this walk. The cleanup of unused districts
        /// at the end runs on every call.
        /// </summary>
        public static void FixDistricts(int loopTime)
        {
            if (TalnoZa.Patterns.SingletonPattern<AllThingsManager>.Instance.IsBackgroundServer())
            {
                var pList = Person.SelectAll();
                // The condition is checked on every step, so a cleared _isRunning flag or a lost
                // internet connection ends the walk mid-list. The next call then resumes from the
                // stored index.
                for (var i = AppRegistry.Instance.FixDisctrictCount; i < pList.Count && _isRunning && TalnoZa.Patterns.SingletonPattern<AllThingsManager>.Instance.IsInternetConnected; i++)
                {
                    var pers = pList[i];
                    // A city left empty by StringUtil.GetOnlyCharacters gets a fixed default city
                    // and state, saved before the lookup so the address search has a city to use.
                    if (StringUtil.GetOnlyCharacters(pers.City) == string.Empty)
                    {
                        pers.City = "Curitiba";
                        pers.State = "PR";
                        pers.Update();
                    }
                    // The finder is filled from the person's address, city, state and zip code;
                    // the lookups below set its District and ZipCode.
                    var find = new ZipCodeFinder
                    {
                        Address = pers.Address,
                        City = pers.City,
                        Uf = pers.State,
                        ZipCode = pers.Cep
                    };
                    //Tenta buscar do webservice (Lento)
                    if (find.LoadByZipCode())
                    {
                        Person.UpdateDistrict(pers, find.District);
                    }
                    else if (find.LoadByAddress() && find.LoadByZipCode())
                    {
                        // When the zip lookup fails, an address search is tried and then the zip
                        // lookup again. On success both the district and the zip code found are
                        // saved to the person.
                        Person.UpdateDistrict(pers, find.District);
                        pers.Cep = find.ZipCode;
                        pers.Update();
                    }
                    // The stored index is i rather than i + 1, so a resumed walk handles the last
                    // processed person once more.
                    AppRegistry.Instance.FixDisctrictCount = i;
                    // Thread.Sleep takes milliseconds, so loopTime is the pause between people,
                    // spacing out calls to the lookup service.
                    Thread.Sleep(loopTime);
                }
            }
            // Runs whether or not this machine is the background server.
            Caldazo.Academy.Lib.DataObjects.District.DeleteNotUsed();
        }

        /// <summary>
        /// Cancels each of the pupil's scheme links with Status 10 or below, then marks the pupil
        /// Off. Each cancellation and the final update are separate calls with no shared
        /// transaction.
        /// </summary>
        public static void DisablePupil(long pupilId, long employeeId)
        {
            foreach (var relPupilScheme in RelPupilScheme.GetByPupil(pupilId).Where(x => x.Status <= 10))
            {
                CancelRelPupilScheme(relPupilScheme.Id, employeeId);
            }
            // Only Status and TeacherEmployeeId are set here before Update; a TeacherEmployeeId of
            // 0 detaches the teacher.
            var p = new Pupil(pupilId)
            {
                Status = Constants.PupilStatus.Off,
                TeacherEmployeeId = 0
            };
            p.Update();
        }

        /// <summary>
        /// Queues the welcome mail at most once per pupil. Any earlier NewPupil history row,
        /// whatever its date, makes the pupil be skipped.
        /// </summary>
        public static void SendEmailToNewPupil()
        {
            if (!AppRegistry.Instance.SendNewPupilEmails)
                return;
            var pupils = Pupil.GetNewPupilsWithoutWelcoMail();
            // The filter loads a Person by PersonId only to check the address. The body then loads
            // the person again through the pupil id.
            foreach (var pupil in pupils.Where(pupil => PersonUtil.VerifyEmail(new Person(pupil.PersonId).Mail)))
            {
                var person = Person.GetFromPupilId(pupil.Id);
                var mailHistory = MailHistory.GetLastHistoryFromPupilIdAndType(pupil.Id, (short)Constants.PupilMailType.NewPupil);

                var subject = GetMailSubjectFromPupilPerson(person, AppRegistry.Instance.NewPupilMailSubject);
                var text = GetMailContentForPupilPerson(person, AppRegistry.Instance.MessageToSendToNewPupil,
                    (short)Constants.PupilMailType.NewPupil);
                // An Id of 0 means no NewPupil mail has been logged for this pupil.
                if (mailHistory.Id != 0)
                    continue;
                var mail = new SendMail
                {
                    Content = text,
                    HostName = Dns.GetHostName(),
                    Subject = subject,
                    PersonId = person.Id
                };
                // Setting 0 sends to the pupil, 1 only to the configured other address, and 2 to
                // the pupil with the other address in copy. Any other value assigns no recipient
                // here.
                switch (AppRegistry.Instance.NewPupilMailSetting)
                {
                    case 0:
                        mail.MailTo = person.Mail;
                        break;
                    case 1:
                        mail.MailTo = AppRegistry.Instance.NewPupilOtherAddress;
                        break;
                    case 2:
                        mail.MailTo = person.Mail;
                        mail.MailCc = AppRegistry.Instance.NewPupilOtherAddress;
                        break;
                }
                mail.MailType = (short)Constants.PupilMailType.NewPupil;
                // The mail is queued before the history row. HistoryDate is the queueing time,
                // which later runs compare against.
                mail.Insert();
                var mHistory = new MailHistory
                {
                    PupilId = pupil.Id,
                    HistoryDate = DateTime.Now,
                    MailHistoryType = (short)Constants.PupilMailType.NewPupil
                };
                mHistory.Insert();
            }
        }

        /// <summary>
        /// Sends an expiration notice to each candidate returned for the minimum-fidelity setting,
        /// converted to decimal. A pupil is mailed again only once the configured number of days
        /// has passed since their last notice.
        /// </summary>
        public static void SendEmailExpirationNotice()
        {
            if (!AppRegistry.Instance.SendExpirationNoticeEmails)
                return;
            var pupils = Pupil.GetExpirationNoticeMail(AppRegistry.Instance.NoticeExpirationMailMinFidelity.ToDecimal());
            foreach (var pupil in pupils.Where(pupil => PersonUtil.VerifyEmail(new Person(pupil.PersonId).Mail)))
            {
                var person = Person.GetFromPupilId(pupil.Id);
                var mailHistory = MailHistory.GetLastHistoryFromPupilIdAndType(pupil.Id, (short)Constants.PupilMailType.ExpirationNotice);

                var subject = GetMailSubjectFromPupilPerson(person, AppRegistry.Instance.ExpirationNoticeMailSubject);
                var text = GetMailContentForPupilPerson(person, AppRegistry.Instance.MessageToSendToExpiratioNotice,
                    (short)Constants.PupilMailType.ExpirationNotice);
                // Example: with the setting at 7 and the last notice 3.5 days ago, 3.5 is below 7
                // and the pupil is skipped. At 7 days or more a new mail is queued. A pupil with
                // no history (Id 0) is never skipped.
                if (mailHistory.Id != 0 && (DateTime.Now - mailHistory.HistoryDate).TotalDays < AppRegistry.Instance.MissingDaysExpirationNoticeToSendEmail)
                    continue;
                var mail = new SendMail
                {
                    Content = text,
                    HostName = Dns.GetHostName(),
                    Subject = subject,
                    PersonId = person.Id
                };
                // Same recipient rule as the welcome mail, using the expiration notice settings.
                switch (AppRegistry.Instance.NoticeExpirationMailSetting)
                {
                    case 0:
                        mail.MailTo = person.Mail;
                        break;
                    case 1:
                        mail.MailTo = AppRegistry.Instance.NoticeExpirationMailOtherAddress;
                        break;
                    case 2:
                        mail.MailTo = person.Mail;
                        mail.MailCc = AppRegistry.Instance.NoticeExpirationMailOtherAddress;
                        break;
                }
                mail.MailType = (short)Constants.PupilMailType.ExpirationNotice;
                mail.Insert();
                var mHistory = new MailHistory
                {
                    PupilId = pupil.Id,
                    HistoryDate = DateTime.Now,
                    MailHistoryType = (short)Constants.PupilMailType.ExpirationNotice
                };
                mHistory.Insert();
            }
        }

        /// <summary>
        /// Same cadence as the expiration notice, with the gap taken from
        /// MissingDaysExaminationCloseToMaturity and recipients from the examination settings.
        /// </summary>
        public static void SendEmailExaminationCloseToMaturity()
        {
            if (!AppRegistry.Instance.SendExaminationCloseToMaturityEmails)
                return;
            var pupils = Pupil.GetExaminationCloseToMaturityMail();
            foreach (var pupil in pupils.Where(pupil => PersonUtil.VerifyEmail(new Person(pupil.PersonId).Mail)))
            {
                var person = Person.GetFromPupilId(pupil.Id);
                var mailHistory = MailHistory.GetLastHistoryFromPupilIdAndType(pupil.Id, (short)Constants.PupilMailType.ExaminationCloseToMaturity);

                var subject = GetMailSubjectFromPupilPerson(person, AppRegistry.Instance.ExaminationNoticeMailSubject);
                var text = GetMailContentForPupilPerson(person, AppRegistry.Instance.MessageToSendToExaminationNotice,
                    (short)Constants.PupilMailType.ExaminationCloseToMaturity);
                // Example: with a gap of 5 and a last mail 2 days ago, the pupil is skipped; after
                // 5 days or with no history, the mail is queued.
                if (mailHistory.Id != 0 && (DateTime.Now - mailHistory.HistoryDate).TotalDays < AppRegistry.Instance.MissingDaysExaminationCloseToMaturity)
                    continue;
                var mail = new SendMail
                {
                    Content = text,
                    HostName = Dns.GetHostName(),
                    Subject = subject,
                    PersonId = person.Id
                };
                switch (AppRegistry.Instance.NoticeExaminationMailSetting)
                {
                    case 0:
                        mail.MailTo = person.Mail;
                        break;
                    case 1:
                        mail.MailTo = AppRegistry.Instance.NoticeExaminationMailOtherAddress;
                        break;
                    case 2:
                        mail.MailTo = person.Mail;
                        mail.MailCc = AppRegistry.Instance.NoticeExaminationMailOtherAddress;
                        break;
                }
                mail.MailType = (short)Constants.PupilMailType.ExaminationCloseToMaturity;
                mail.Insert();
                var mHistory = new MailHistory
                {
                    PupilId = pupil.Id,
                    HistoryDate = DateTime.Now,
                    MailHistoryType = (short)Constants.PupilMailType.ExaminationCloseToMaturity
                };
                mHistory.Insert();
            }
        }

        /// <summary>
        /// Mails pupils from GetPupilBirthday whose Status equals the local constant 0, at most
        /// once per calendar year.
        /// </summary>
        public static void SendEmailToPupilBirthdays()
        {
            if (!AppRegistry.Instance.SendPupilBirthdayEmails)
                return;
            const int statusActive = 0;
            // The status filter runs before the address check, so only pupils with Status 0 reach
            // the loop.
            var pupils = Pupil.GetPupilBirthday().Where(p => p.Status == statusActive).ToList();
            foreach (var pupil in pupils.Where(pupil => PersonUtil.VerifyEmail(new Person(pupil.PersonId).Mail)))
            {
                var person = Person.GetFromPupilId(pupil.Id);
                var mailHistory = MailHistory.GetLastHistoryFromPupilIdAndType(pupil.Id, (short)Constants.PupilMailType.Birthday);
                var subject = GetMailSubjectFromPupilPerson(person, AppRegistry.Instance.PupilBirthdayMailSubject);
                var text = GetMailContentForPupilPerson(person, AppRegistry.Instance.MessageToSendToPupilBirthday, (short)Constants.PupilMailType.Birthday);
                // A history row from this year or later skips the pupil; one from an earlier year
                // does not. A mail logged last December therefore does not block this year's.
                if (mailHistory.Id != 0 && mailHistory.HistoryDate.
                    Year >= DateTime.Now.Year)
                    continue;
                var mail = new SendMail
                {
                    Content = text,
                    HostName = Dns.GetHostName(),
                    Subject = subject,
                    PersonId = person.Id
                };
                // Same recipient rule as the other senders, using the birthday settings.
                switch (AppRegistry.Instance.PupilBirhtdayMailSetting)
                {
                    case 0:
                        mail.MailTo = person.Mail;
                        break;
                    case 1:
                        mail.MailTo = AppRegistry.Instance.PupilBirthdayOtherAddress;
                        break;
                    case 2:
                        mail.MailTo = person.Mail;
                        mail.MailCc = AppRegistry.Instance.PupilBirthdayOtherAddress;
                        break;
                }
                mail.MailType = (short)Constants.PupilMailType.Birthday;
                mail.Insert();
                var mHistory = new MailHistory
                {
                    PupilId = pupil.Id,
                    HistoryDate = DateTime.Now,
                    MailHistoryType = (short)Constants.PupilMailType.Birthday
                };
                mHistory.Insert();
            }
        }

        /// <summary>
        /// Mails pupils reported missing for MissingDaysToSendEmail days. The pupil's latest access
        /// ticket decides whether a new absence has started since the last Missing mail.
        /// </summary>
        public static void SendEmailToMissingPupils()
        {
            if (!AppRegistry.Instance.SendAutomaticEmails)
                return;
            var pupils = Pupil.GetMissingSince(AppRegistry.Instance.MissingDaysToSendEmail);
            foreach (var pupil in pupils.Where(pupil => PersonUtil.VerifyEmail(new Person(pupil.PersonId).Mail)))
            {
                var ticket = AccessTicket.GetLastFromPupil(pupil.Id);
                var person = Person.GetFromPupilId(pupil.Id);
                var mailHistory = MailHistory.GetLastHistoryFromPupilIdAndType(pupil.Id, (short)Constants.PupilMailType.Missing);

                var subject = GetMailSubjectFromPupilPerson(person, AppRegistry.Instance.MissingMailSubject);
                var text = GetMailContentForPupilPerson(person, AppRegistry.Instance.MessageToSendToMissingPupils,
                    (short)Constants.PupilMailType.Missing);
                // Mails when there is no Missing history, or when the last one predates the latest
                // ticket, meaning the pupil came back after that mail. Example: mailed on day 10,
                // a ticket on day 15, missing again later: 10 < 15, so a new mail is queued. With
                // no newer ticket the pupil is skipped.
                if (mailHistory.Id == 0 || mailHistory.HistoryDate < ticket.TicketDate)
                {
                    var mail = new SendMail
                    {
                        Content = text,
                        HostName = Dns.GetHostName(),
                        Subject = subject,
                        PersonId = person.Id
                    };
                    // Same recipient rule as the other senders, using the missing-pupil settings.
                    switch (AppRegistry.Instance.MissingPupilMailSetting)
                    {
                        case 0:
                            mail.MailTo = person.Mail;
                            break;
                        case 1:
                            mail.MailTo = AppRegistry.Instance.MissingMailOtherAddress;
                            break;
                        case 2:
                            mail.MailTo = person.Mail;
                            mail.MailCc = AppRegistry.Instance.MissingMailOtherAddress;
                            break;
                    }
                    mail.MailType = (short)Constants.PupilMailType.Missing;
                    mail.Insert();
                    var mHistory = new MailHistory
                    {
                        PupilId = pupil.Id,
                        HistoryDate = DateTime.Now,
                        MailHistoryType = (short)Constants.PupilMailType.Missing
                    };
                    mHistory.Insert();
                }
            }
        }

        /// <summary>
        /// Replaces the name, day-count and academy tokens in a subject template. Here $DIAS$
        /// always takes MissingDaysToSendEmail, whatever the mail type.
        /// </summary>
        private static string GetMailSubjectFromPupilPerson(Person person, string subject)
        {
            var message = subject.Replace("$NOME_DO_ALUNO$", person.Name);
            // Invariant culture keeps the number's text the same on any machine locale.
            message = message.Replace("$DIAS$", AppRegistry.Instance.MissingDaysToSendEmail.ToString(CultureInfo.InvariantCulture));
            // Takes the name from the first AcademyInfo row, so that table must hold at least one
            // row.
            message = message.Replace("$NOME_DA_ACADEMIA$", AcademyInfo.SelectAll()[0].Name);
            return message;
        }

        /// <summary>
        /// Fills the same name and academy tokens in a body template. The value used for $DIAS$
        /// depends on mailType.
        /// </summary>
        private static string GetMailContentForPupilPerson(Person person, string message, int mailType)
        {
            var msg = message.Replace("$NOME_DO_ALUNO$", person.Name);
            msg = msg.Replace("$NOME_DA_ACADEMIA$", AcademyInfo.SelectAll()[0].Name);
            // The inner if belongs to the outer else, giving three cases: ExpirationNotice,
            // ExaminationCloseToMaturity, and every other type, which falls back to
            // MissingDaysToSendEmail.
            if (mailType == (short)Constants.PupilMailType.ExpirationNotice)
            {
                msg = msg.Replace("$DIAS$", AppRegistry.Instance.MissingDaysExpirationNoticeToSendEmail.ToString(CultureInfo.InvariantCulture));
            }
            else
                if (mailType == (short)Constants.PupilMailType.ExaminationCloseToMaturity)
                {
                    msg = msg.Replace("$DIAS$", AppRegistry.Instance.MissingDaysExaminationCloseToMaturity.ToString(CultureInfo.InvariantCulture));
                }
            else
            {
                msg = msg.Replace("$DIAS$", AppRegistry.Instance.MissingDaysToSendEmail.ToString(CultureInfo.InvariantCulture));
            }
            
            return msg;
        }
        
        /// <summary>
        /// Fills the name, RG, CPF and address tokens from the person; unlike the mail helpers it
        /// reads no registry or academy data.
        /// </summary>
        private static string GetContractHtml(Person person, string message)
        {
            var msg = message.Replace("$NOME_DO_ALUNO$", person.Name);
            msg = msg.Replace("$RG$", person.Rg);
            msg = msg.Replace("$CPF$", person.Cpf);
            msg = msg.Replace("$ENDEREÇO_DO_ALUNO$", person.Address);
            return msg;
        }
    }
}
