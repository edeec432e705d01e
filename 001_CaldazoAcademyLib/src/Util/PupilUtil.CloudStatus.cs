/*
 * Recomputes each pupil's status and sub-status from contracts, classes, loose classes, contacts
 * and deals, and reports pupil counts to a cloud web service. UpdatePupilStatus loads per-pupil
 * lookup lists into memory. It then walks pupils in status 0 to 4 and picks a status by a fixed
 * precedence, writing only changes through Pupil.SetStatus. A second context then clears the
 * teacher on pupils whose status-5 classes expire within three days. The Send methods query counts
 * and forward each row through the supplied client, tagged with the customer id and
 * AppRegistry.Instance.DatabaseKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Migration;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.CloudService;
using System.Data;
using System.Data.Entity.Core.Objects;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Database;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Holds no fields; every method opens its own AcademyEntities context or local transaction, so
    /// calls share no state apart from AppRegistry.Instance settings.
    /// </summary>
    public class PupilUtil
    {
        /// <summary>
        /// Runs two passes in separate contexts: first the status recalculation, then the teacher
        /// reset; only the second pass commits through SaveChanges, while the first writes through
        /// SetStatus.
        /// </summary>
        public void UpdatePupilStatus()
        {
            // Earliest recorded date, used at the end of the Off branch to tell old records apart
            // from real prospects; when the query returns null it is DateTime.MinValue, and no
            // InitialDate can then be earlier.
            DateTime minProspectDate;
            // The flag picks which table marks the start of tracked history: HISTORY_SYSTEM when
            // historic clients count as prospects, otherwise PUPIL.
            if (AppRegistry.Instance.UseHistoricAsProspect) //Usar o cliente historico como prospect
            {
                minProspectDate = ExtendedDatabase.LocalTransaction
                                                (
                                                conn =>
                                                {
                                                    object minDate = conn.QueryScalar(@"SELECT MIN(date) FROM HISTORY_SYSTEM");

                                                    if (minDate == null)
                                                        return DateTime.MinValue;
                                                    else
                                                        return DataConvert.ToDateTime(minDate);

                                                });
            }
            else
            {
                minProspectDate = ExtendedDatabase.LocalTransaction
                                            (
                                            conn =>
                                            {
                                                object minDate = conn.QueryScalar(@"SELECT MIN(date) FROM PUPIL");

                                                if (minDate == null)
                                                    return DateTime.MinValue;
                                                else
                                                    return DataConvert.ToDateTime(minDate);

                                            });
            }

            using (AcademyEntities context = new AcademyEntities())
            {
                // Active contracts are loaded here, paid ones and Cost == 0 courtesy ones.
                var relPupilSchemeQuery = context.RelPupilSchemes.Where(rps => rps.Cost >= 0 && rps.DateDisable == null);
                // Pay carries PaymentDay, compared later with today's date to split Adimplente
                // from Inadimplente.
                var relPupilSchemeList = relPupilSchemeQuery.Select(rps => new { rps.PupilId, Pay = rps.PaymentDay, rps.Cost }).ToListWithRetry();

                // Disabled contracts keep their Cost so the Off branch can tell paid ex-contracts
                // (Cost > 0) from the rest.
                var relPupilSchemeDisableQuery = context.RelPupilSchemes.Where(rps => rps.DateDisable != null);
                var relPupilSchemeDisableList = relPupilSchemeDisableQuery.Select(rps => new { rps.PupilId, Pay = rps.DateDisable, rps.Cost }).ToListWithRetry();

                // Counts, per pupil, class rows in status codes 1, 2, 3, 5 or 255; later code
                // checks only whether a pupil appears here, not the count.
                var relPupilClassCountQuery = from pup in context.Pupils
                                              from pc in context.PupilClasses
                                              where pc.PupilId == pup.Id
                                              where pc.Status == 1 || pc.Status == 2 || pc.Status == 3 || pc.Status == 5 || pc.Status == 255
                                              group pc by pup.Id into g
                                              select new
                                              {
                                                  PupilId = g.Key,
                                                  Count = g.Count()
                                              };
                var relPupilClassCountList = relPupilClassCountQuery.ToListWithRetry();


                // Reason == 0 marks loose classes not yet used, as the comment on the branch that
                // reads this list says; the next query takes the complement, Reason != 0.
                var looseClassNotUsedCountQuery = from pup in context.Pupils
                                                  from pec in context.PupilExtraClasses
                                                  where pec.PupilId == pup.Id
                                                  where pec.Reason == 0
                                                  group pec by pup.Id into g
                                                  select new
                                                  {
                                                      PupilId = g.Key,
                                                      Count = g.Count()
                                                  };

                var looseClassNotUsedCountList = looseClassNotUsedCountQuery.ToListWithRetry();


                var looseClassCountQuery = from pup in context.Pupils
                                           from pec in context.PupilExtraClasses
                                           where pec.PupilId == pup.Id
                                           where pec.Reason != 0
                                           group pec by pup.Id into g
                                           select new
                                           {
                                               PupilId = g.Key,
                                               Count = g.Count()
                                           };

                var looseClassUsedCountList = looseClassCountQuery.ToListWithRetry();


                // Contacts are joined on PersonId and grouped by pupil Id, so a pupil counts its
                // person's contacts.
                var personContactCountQuery = from pup in context.Pupils
                                              from pc in context.PersonContacts
                                              where pc.PersonId == pup.PersonId
                                              group pc by pup.Id into g
                                              select new
                                              {
                                                  PupilId = g.Key,
                                                  Count = g.Count()
                                              };

                var personContactCountList = personContactCountQuery.ToListWithRetry();


                // Only membership is checked later and the summed Value is never read, so any deal
                // at all marks the pupil, even one worth zero.
                var personDealSumQuery = from pup in context.Pupils
                                         from deal in context.Deals
                                         where deal.PersonId == pup.PersonId
                                         group deal by pup.Id into g
                                         select new
                                         {
                                             PupilId = g.Key,
                                             Sum = g.Sum(x => x.Value)
                                         };

                var personDealSumList = personDealSumQuery.ToListWithRetry();

                // The cast to long relies on the EmployeeId != null filter; employee Status 0
                // later selects ExEmployee over Employee.
                var employeeQuery = from p in context.Pupils
                                    where p.EmployeeId != null
                                    select new
                                    {
                                        PupilId = p.Id,
                                        PupilEmployeeId = (long)p.EmployeeId,
                                        Status = p.Employee.Status,
                                        p.Employee.CategoryEmployee.CategoryId
                                    };

                var employeeList = employeeQuery.ToListWithRetry();

                // Only pupils in status 0 to 4 are recalculated; pupils in other statuses keep
                // what they have.
                var query1 = from p in context.Pupils
                             where
                                p.Status == 0 ||
                                p.Status == 1 ||
                                p.Status == 2 ||
                                p.Status == 3 ||
                                p.Status == 4
                             select new
                             {
                                 Pup = p,
                                 InitialDate = (DateTime?)p.HistoryPupils.FirstOrDefault(x => x.HistoryPupilId == 1).Date
                             };

                // Materialised before the loop, so the loop works over in-memory lists, apart from
                // the per-pupil query in the contact branch.
                var pupilsList = query1.Distinct().ToListWithRetry();

                pupilsList.ForEach
                (

                    pupil =>
                    {
                        // A pupil with no such history row gets DateTime.MinValue, fails the
                        // one-month test below and ends in the Off branch.
                        DateTime initialDate = pupil.InitialDate != null ? DataConvert.ToDateTime(pupil.InitialDate) : DateTime.MinValue;

                        EnumPupilStatus pupilStatus;
                        EnumPupilSubStatus pupilSubStatus;

                        // If a pupil has several active schemes, whichever the list yields first
                        // decides, since the query sets no order.
                        var relPupilScheme = relPupilSchemeList.FirstOrDefault(x => x.PupilId == pupil.Pup.Id);
                        var employee = employeeList.FirstOrDefault(x => x.PupilId == pupil.Pup.Id);

                        // Precedence is: active scheme, then unused loose class, then used
                        // classes, then contacts, then the age of the first history entry; the
                        // first match wins.
                        if (relPupilScheme != null)
                        {
                            if (relPupilScheme.Cost == 0)//Contrato de cortesia
                            {
                                pupilStatus = EnumPupilStatus.Fellow;
                                pupilSubStatus = EnumPupilSubStatus.Felow;

                                if (employee != null)//Funcionários da escola
                                {
                                    // Employee Status 0 counts as a former employee; any other
                                    // value as a current one.
                                    if (employee.Status == 0)
                                    {
                                        pupilSubStatus = EnumPupilSubStatus.ExEmployee;
                                    }
                                    else
                                    {
                                        pupilSubStatus = EnumPupilSubStatus.Employee;
                                    }
                                }
                            }
                            else //Alunos normal
                            {
                                pupilStatus = EnumPupilStatus.Normal;
                                // A null PaymentDay becomes MinValue and so counts as overdue; a
                                // PaymentDay of yesterday is Inadimplente, today or later is
                                // Adimplente, and the time of day is ignored on both sides.
                                if ((relPupilScheme.Pay ?? DateTime.MinValue).Date >= DateTime.Now.Date)
                                {
                                    pupilSubStatus = EnumPupilSubStatus.Adimplente;
                                }
                                else
                                {
                                    pupilSubStatus = EnumPupilSubStatus.Inadimplente;
                                }
                            }
                        }
                        else if (looseClassNotUsedCountList.Any(x => x.PupilId == pupil.Pup.Id))//Aula avulsa nao usada
                        {
                            pupilStatus = EnumPupilStatus.Normal;
                            pupilSubStatus = EnumPupilSubStatus.LooseClass;
                        }
                        else if (relPupilClassCountList.Any(x => x.PupilId == pupil.Pup.Id))//Aulas foram usadas!
                        {
                            // Pupils with used classes but no active scheme are classed like
                            // courtesy contracts, with the same employee sub-status rule.
                            pupilStatus = EnumPupilStatus.Fellow;
                            pupilSubStatus = EnumPupilSubStatus.Felow;

                            if (employee != null)//Funcionários da escola
                            {
                                if (employee.Status == 0)
                                {
                                    pupilSubStatus = EnumPupilSubStatus.ExEmployee;
                                }
                                else
                                {
                                    pupilSubStatus = EnumPupilSubStatus.Employee;
                                }
                            }
                        }
                        else if (personContactCountList.Any(x => x.PupilId == pupil.Pup.Id)) //Se existir algum contato
                        {
                            // Any deal for the person makes this a returning client (Resgate);
                            // otherwise a new pupil, raised to Experimental if an unused loose
                            // class is found.
                            pupilStatus = EnumPupilStatus.Prospect;

                            if (personDealSumList.Any(x => x.PupilId == pupil.Pup.Id))
                            {
                                pupilSubStatus = EnumPupilSubStatus.Resgate;
                            }
                            else
                            {
                                pupilSubStatus = EnumPupilSubStatus.NewPupil;

                                // Queries the database once per pupil that reaches this branch,
                                // inside the loop; the projected PupilId is a constant and the
                                // check reads only whether any row exists.
                                var relPupilClass = context.PupilExtraClasses.
                                    Where(pec => pec.PupilId == pupil.Pup.Id && pec.Reason == 0).
                                    GroupBy(pec => pec.PupilId).
                                    Select(g => new
                                    {
                                        PupilId = 0,
                                        Count = g.Count()
                                    }).ToListWithRetry(3);

                                if (relPupilClass.Any())
                                {
                                    pupilSubStatus = EnumPupilSubStatus.Experimental;
                                }
                            }
                        }
                        else
                        {
                            // If the first history entry was 20 days ago, one month later is still
                            // ahead of now and the pupil stays a Prospect; if it was 40 days ago,
                            // the pupil goes Off.
                            if (initialDate.AddMonths(1) >= DateTime.Now)//Se atendido antes de um mês
                            {
                                pupilStatus = EnumPupilStatus.Prospect;

                                if (personDealSumList.Any(x => x.PupilId == pupil.Pup.Id))
                                {
                                    pupilSubStatus = EnumPupilSubStatus.Resgate;
                                }
                                else
                                {
                                    pupilSubStatus = EnumPupilSubStatus.NewPupil;
                                }
                            }
                            else
                            {
                                pupilStatus = EnumPupilStatus.Off;
                                pupilSubStatus = EnumPupilSubStatus.ExProspect;

                                // Off sub-statuses are tried in order: a disabled paid contract,
                                // then any disabled contract, then used loose classes, then the
                                // age and deal check.
                                if (relPupilSchemeDisableList.Any(x => x.PupilId == pupil.Pup.Id && x.Cost > 0))
                                {
                                    pupilSubStatus = EnumPupilSubStatus.ExContract;
                                }
                                else if (relPupilSchemeDisableList.Any(x => x.PupilId == pupil.Pup.Id))//Especifica aulas avulsas
                                {
                                    pupilSubStatus = EnumPupilSubStatus.ExFellow;
                                }
                                else if (looseClassUsedCountList.Any(x => x.PupilId == pupil.Pup.Id))
                                {
                                    pupilSubStatus = EnumPupilSubStatus.ExLooseClass;
                                }
                                else
                                {

                                    // A null InitialDate makes the first comparison false, so such
                                    // a pupil becomes ExContract only through a deal.
                                    if (pupil.InitialDate < minProspectDate || personDealSumList.Any(x => x.PupilId == pupil.Pup.Id))//Registros antigos
                                    {
                                        pupilSubStatus = EnumPupilSubStatus.ExContract;//coloca como "cliente" e não como prospect
                                    }
                                    else
                                    {
                                        pupilSubStatus = EnumPupilSubStatus.ExProspect;
                                    }
                                }
                            }
                        }

                        // Only changed pupils are written, so unchanged ones never reach
                        // SetStatus.
                        if (pupil.Pup.Status != (int)pupilStatus || pupil.Pup.SubStatus != (int)pupilSubStatus)
                        {
                            Caldazo.Academy.Lib.DataObjects.Pupil.SetStatus(pupil.Pup.Id, (int)pupilStatus, (int)pupilSubStatus, null);//Usar database classes para update com complete
                        }
                    }
                );

            }

            // The second pass uses a fresh context for pupils with status-5 classes whose
            // ExpirationDate is before three days from now, including classes already expired.
            using (AcademyEntities context = new AcademyEntities())
            {
                DateTime expirationMax = DateTime.Now.AddDays(3);

                var queryPupilClass = from pup in context.Pupils
                                      from pc in context.PupilClasses
                                      where
                                          pc.PupilId == pup.Id &&
                                          pc.ExpirationDate < expirationMax
                                          && pc.Status == 5
                                      select pup;

                var query1 = from p in queryPupilClass
                             select new
                             {
                                 Pupil = p,
                                 InitialDate = (DateTime?)p.HistoryPupils.FirstOrDefault(x => x.HistoryPupilId == 1).Date
                             };

                // Distinct removes repeats that the join yields when a pupil has several matching
                // classes.
                var pupilsList = query1.Distinct().ToListWithRetry();

                pupilsList.ForEach
                (
                    item =>
                    {
                        // Clears the assigned teacher; setting Modified marks the whole entity for
                        // update, so SaveChanges writes the full row, not just this field.
                        item.Pupil.TeacherEmployeeId = 0;
                        context.Pupils.Attach(item.Pupil);
                        context.Entry(item.Pupil).State = System.Data.Entity.EntityState.Modified;
                    }
                );

                // One SaveChanges commits every pupil changed in the loop.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Sends one count for the given status, limited to pupils whose person was registered
        /// after startDate.
        /// </summary>
        public void SendPupilStatusToCloud(ZalteRia.WebServiceSoapClient cloudService, long customerId, int status, DateTime startDate)
        {
            int quantity = 0;
            // Status 0 gets a different figure: the number of distinct pupils with a scheme not
            // yet disabled, with no registry-date filter.
            if (status == 0)
            {
                quantity = ExtendedDatabase.LocalTransaction(
                                                            conn =>
                                                            {
                                                                return DataConvert.ToInt32(conn.QueryScalar
                                                                (
                                                                          @"SELECT COUNT(DISTINCT pupil_id) FROM REL_PUPIL_SCHEME WHERE date_disable IS NULL"
                                                                ));
                                                            });
            }

            using (AcademyEntities context = new AcademyEntities())
            {
                // Filters on one status, so at most one row comes back; with no matching pupils
                // the list is empty and nothing is sent, even for status 0.
                List<PupilSummary> list = context.Query<PupilSummary>(@"SELECT status, 
                                                                                COUNT(pup.STATUS) AS amount
                                                                        FROM PUPIL pup ,PERSON per
                                                                        WHERE pup.PERSON_ID = per.ID AND 
                                                                              pup.STATUS = {0} AND 
                                                                              per.REGISTRY_DATE > {1}
                                                                        GROUP BY STATUS", status, startDate).ToList();

                if (status == 0)
                {
                    // Replaces the per-status count with the active-scheme count computed above.
                    list.ForEach(x => { x.amount = quantity; });
                }

                // Each row is sent stamped with the current time, not with startDate.
                list.ForEach(x => cloudService.SendPupilStatus(customerId, AppRegistry.Instance.DatabaseKey, DateTime.Now, x.status, x.amount));
            }
        }

        /// <summary>
        /// Same query as SendPupilStatusToCloud, but it always sends the raw count, with no special
        /// case for status 0.
        /// </summary>
        public void SendHistoryPupilStatusToCloud(ZalteRia.WebServiceSoapClient cloudService, long customerId, int status, DateTime startDate)
        {
            using (AcademyEntities context = new AcademyEntities())
            {
                List<PupilSummary> list = context.Query<PupilSummary>(@"SELECT status, COUNT(pup.STATUS) AS amount FROM PUPIL pup , PERSON per WHERE pup.PERSON_ID = per.ID AND pup.STATUS = {0}
                                                                                                                                            AND per.REGISTRY_DATE > {1} GROUP BY STATUS", status, startDate).ToList();
                list.ForEach(x => cloudService.SendPupilStatus(customerId, AppRegistry.Instance.DatabaseKey, DateTime.Now, x.status, x.amount));
            }
        }

        /// <summary>
        /// Sends two series, both starting from AppRegistry.Instance.LastSyncCloudPupilsStatus:
        /// rows from GetHistoryPupils, then rounded summary counts.
        /// </summary>
        public void SendExPupilsStatusToCloud(ZalteRia.WebServiceSoapClient cloudService, long customerId)
        {
            Query dbz = new Query();

            // The result is read through the columns dt and qty below, and each row becomes one
            // SendDatabasePupilStatus call.
            DataTable hadb = dbz.GetHistoryPupils(1, AppRegistry.Instance.LastSyncCloudPupilsStatus);

            hadb.Rows.Cast<DataRow>().ToList().ForEach(dr =>
                {
                    DateTime historyDate = DataConvert.ToDateTime(dr["dt"]);
                    short qty = DataConvert.ToInt16(dr["qty"]);

                    cloudService.SendDatabasePupilStatus(customerId, AppRegistry.Instance.DatabaseKey, historyDate, qty);
                });

            using (AcademyEntities context = new AcademyEntities())
            {
                // Keeps summaries whose LastDate lies between the last sync and today's date and
                // whose PaymentSituation is 40 or more.
                var pupilQueryPart1 = context.HistoryPupilSummaries.Where(hps => hps.LastDate >= AppRegistry.Instance.LastSyncCloudPupilsStatus && hps.LastDate <= DateTime.Now.Date && hps.PaymentSituation >= 40);

                // DiffDays counts the days from the pupil's first history entry (HistoryPupilId 1)
                // to LastDate; it is null when that entry is missing.
                var pupilQueryPart2 = pupilQueryPart1.Select(hps => new
                {
                    HistoryPupilDate = EntityFunctions.DiffDays(hps.Pupil.HistoryPupils.FirstOrDefault(x => x.HistoryPupilId == 1).Date, hps.LastDate),
                    hps.Quantity
                });

                // AsEnumerable moves the rest into memory, so the TimeSpan arithmetic and
                // Math.Round run on the client; rows with a null day count are dropped.
                var pupilQueryPart3 = pupilQueryPart2.AsEnumerable().Where(hps => hps.HistoryPupilDate != null).Select(hps => new
                {
                    HistoryPupilDate = DateTime.Now.Date - TimeSpan.FromDays(hps.HistoryPupilDate.Value),
                    Quantity = (short)(Math.Round(hps.Quantity / 10.0) * 10),
                    OriginalQuantity = hps.Quantity
                });

                var stats = pupilQueryPart3.ToListWithRetry(3);

                // Only the rounded Quantity is sent.
                stats.ForEach(item => cloudService.SendDatabasePupilStatus(customerId, AppRegistry.Instance.DatabaseKey, item.HistoryPupilDate, item.Quantity));
            }
        }
    }
}
