/*
 * Partial PupilUtil static helpers for pupil upkeep: they rebuild or drop promoter links, move
 * pupils between teachers, remove pupils from classes, close old loose classes and fiches, and
 * check whether assessments and examinations are still valid. Most methods load records through
 * the data objects' static Select methods, change fields and write each record back with Update,
 * Insert or Delete. FixPupilStatus instead edits through an Entity Framework context and saves
 * once. Settings come from the shared AppRegistry singleton, and printing goes through the shared
 * PrintManager singleton, whose font each print method sets first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;


using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Util;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Dialogs;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.Sections;


using TalnoZa.Patterns;
using TalnoZa.Asynchronous;

using singleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>;
using singletonAsync = TalnoZa.Patterns.SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>;
using Employee = Caldazo.Academy.Lib.DataObjects.Employee;
using Fiche = Caldazo.Academy.Lib.DataObjects.Fiche;
using HistoryPupilSummary = Caldazo.Academy.Lib.Entities.HistoryPupilSummary;
using LooseClass = Caldazo.Academy.Lib.DataObjects.LooseClass;
using Person = Caldazo.Academy.Lib.DataObjects.Person;
using PhysicalAssessment = Caldazo.Academy.Lib.DataObjects.PhysicalAssessment;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;
using PupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass;
using RelPupilClass = Caldazo.Academy.Lib.DataObjects.RelPupilClass;
using RelPupilEmployee = Caldazo.Academy.Lib.DataObjects.RelPupilEmployee;

namespace Caldazo.Academy.Lib.Util
{
    public partial class PupilUtil
    {
        /// <summary>
        /// Atualiza os colaboradores que trouxeram referência do aluno. Uma colaborador pode remvoer a referência, também pode incluir outra e, por fim, poderá incluir uma nova
        /// </summary>
        /// <param name="pupilId"></param>
        /// <param name="employeeId"></param>
        public static void UpdatePromoters(long pupilId, long employeeId = -1)
        {
            // When automatic promoters are off in AppRegistry, the method returns at once and
            // leaves every existing link untouched.
            if (!singleton.Instance.AutomaticPromoters)
            {
                return;
            }

            Person person = Person.GetFromPupilId(pupilId);
            List<RelPupilEmployee> relPupilEmployeeList = RelPupilEmployee.SelectByPupil(pupilId);

            // The loop runs over a copy because removing items from the list being walked by
            // ForEach would throw; the original list is pruned so that its Count later holds only
            // links to enabled employees.
            new List<RelPupilEmployee>(relPupilEmployeeList).ForEach(delegate(RelPupilEmployee item)
            {
                Employee employee = new Employee(item.EmployeeId);
                if (employee.Status == Constants.Status.Disable)
                {
                    item.Delete();
                    relPupilEmployeeList.Remove(item);
                }
            });

            // The employee who registered the person, if enabled, replaces the employeeId
            // argument, so the caller's value is only a fallback.
            if (person.RegisteredByPersonId > 0)
            {
                Employee employeeRegisteredBy = Employee.GetByPersonId(person.RegisteredByPersonId, null);
                if (employeeRegisteredBy.Status == Constants.Status.Enable)
                {
                    employeeId = employeeRegisteredBy.Id;
                }
            }

            // A new link is inserted only when no enabled link remains. For example, with two
            // links where one employee is disabled, one link survives and nothing is inserted.
            // With the default of -1 and no enabled registrar, nothing is inserted.
            if (relPupilEmployeeList.Count == 0 && employeeId > 0)
            {
                (new RelPupilEmployee()
                {
                    PupilId = pupilId,
                    EmployeeId = employeeId
                }).Insert();
            }
        }

        /// <summary>
        /// Transfere os alunos para outro professorm, isso sempre abrangerá todas as programações do aluno nas turmas
        /// </summary>
        /// <param name="previousEmployeeId"></param>
        /// <param name="newEmployeeId"></param>
        /// <param name="pupilIds"></param>
        public static void TransferPupilsToTeacher(long previousEmployeeId, long newEmployeeId, long[] pupilIds)
        {
            // Only pupils whose current teacher is previousEmployeeId are changed; others in the
            // array are skipped, and an empty array does nothing.
            foreach (long pupilId in pupilIds)
            {
                Pupil pupil = new Pupil(pupilId);
                if (pupil.TeacherEmployeeId == previousEmployeeId)
                {
                    pupil.TeacherEmployeeId = newEmployeeId;
                    pupil.Update();
                }
            }
        }

        /// <summary>
        /// Os alunos serão desenturmados quando as turmas estiverem inativadas
        /// </summary>
        public static void DisenrollPupilsInInactiveClasses()
        {
            // Every enrollment of every class returned by SelectAll(0) is passed to DisenrollPupil
            // with the same fixed third argument.
            List<PupilClass> pupilClassList = PupilClass.SelectAll(0);
            foreach (PupilClass pupilClass in pupilClassList)
            {
                RelPupilClass.SelectByPupilClass(pupilClass.Id).ForEach(delegate(RelPupilClass relPupilClass)
                {
                    DisenrollPupil(relPupilClass.PupilId, relPupilClass.PupilClassId, -1000L);
                });
            }
        }

        /// <summary>
        /// Utilizada na validação de cancelamento ao dar baixa na matrícula do aluno
        /// </summary>
        /// <param name="pupilId"></param>
        /// <returns></returns>
        public static Boolean VerifyPhysicalAssessment(long pupilId)
        {
            // True only while the maturity is strictly after the current time; a maturity equal to
            // now counts as expired.
            DateTime maturity = PhysicalAssessment.GetMaturity(pupilId);

            if (maturity > DateTime.Now)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Utilizada na validação de cancelamento ao dar baixa na matrícula do aluno ou mesmo liberar a atividade
        /// </summary>
        /// <param name="pupilId">Código do aluno que contrata a atividade</param>
        /// <param name="examinationId">Código do exame</param>
        /// <param name="toleranceDays"></param>
        /// <returns></returns>
        public static Boolean VerifyExamination(long pupilId, long examinationId, int toleranceDays = 0)
        {
            DateTime maturity = RelPupilExamination.GetMaturity(pupilId, examinationId);

            // toleranceDays moves the cut-off forward. With tolerance 5, a maturity 3 days ahead
            // returns false. A negative tolerance still accepts an examination that expired that
            // many days ago.
            if (maturity > DateTime.Now.AddDays(toleranceDays))
            {
                return true;
            }
            return false;
        }

        public static void UpdatePupilStatus(Caldazo.Academy.Lib.Sections.TableSectionControl section, DataRow dataRow)
        {
            // The work delegate reloads the pupil status by the row's "id" column, using 0 as the
            // fallback argument, and hands the same row back for the callback.
            Func<DataRow> updatePupilStatus = delegate
            {
                DataRow dr = dataRow;
                UpdatePupilStatus(DataConvert.ToInt64(dr["id"], 0));
                return dr;
            };
            // The callback touches the section only if it still exists and is not disposed, since
            // the control may close before the queued work completes.
            singletonAsync.Instance.Add(updatePupilStatus, delegate(object o)
            {
                if (o != null && section != null && !section.IsDisposed)
                {
                    section.OnRowUpdateRequest(o as DataRow, true);
                }
            });
        }

        public static void FixPupilStatus()
        {
            DateTime dateLimit = new DateTime(2015, 12, 1);

            IntelliContext intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            
            // Joins each history with its summaries on HistoryPupilId, keeps histories dated on or
            // after the cut-off, and keeps only the summaries.
            var hpList = (from hp in intelliContext.Context.HistoryPupils
                          from hps in intelliContext.Context.HistoryPupilSummaries where hp.Id == hps.HistoryPupilId
                          select new { hp, hps }).Where(h => h.hp.HistoryPupilDate >= dateLimit).Select(h => h.hps).ToList();

            hpList.ForEach(delegate(HistoryPupilSummary hps)
            {
                // The decimal division is cast to short, which truncates toward zero; a
                // PaymentSituation of 25 gives 2.5 and then a Status of 2.
                hps.Status = (short)((decimal)hps.PaymentSituation / 10);
                // Attaching and marking each summary Modified makes the single SaveChanges below
                // write all of them in one call.
                intelliContext.Context.HistoryPupilSummaries.Attach(hps);
                intelliContext.Context.Entry(hps).State = System.Data.Entity.EntityState.Modified;
            });

            intelliContext.Context.SaveChanges();
        }

        public static void RemovePromoterFromInactive()
        {
            // For each pupil the query returns, every promoter link is deleted, not only the
            // oldest one.
            List<Pupil> pupilList  = Pupil.SelectInactivePupilsWithPromoterByExpiringMonths(singleton.Instance.PromoterExpiringMonths);

            foreach (Pupil p in pupilList)
            {
                List<RelPupilEmployee> relPupilEmployeeList = RelPupilEmployee.SelectByPupil(p.Id);
                foreach (RelPupilEmployee rp in relPupilEmployeeList)
                {
                    rp.Delete();
                }
            }
        }

        /// <summary>
        /// Expired all loose classes with usedate setted more than the configured days
        /// </summary>
        public static void ExpireLooseClasses()
        {
            // A threshold of zero or less turns expiry off entirely.
            if (singleton.Instance.ExpirationLooseClassThreshold > 0)
            {
                List<LooseClass> looseClassLit = LooseClass.SelectAllActive();

                foreach (LooseClass item in looseClassLit)
                {
                    // The age is measured from CreateDate by calendar day. With a threshold of 30
                    // and creation on day D, the class expires from day D+31 onward, when D+30 is
                    // before today.
                    if (item.CreateDate.Date.AddDays(singleton.Instance.ExpirationLooseClassThreshold) < DateTime.Now.Date)
                    {
                        // Expired classes get the current time as UseDate along with the new
                        // Status, and each one is saved on its own.
                        item.UseDate = DateTime.Now;
                        item.Status = 2;
                        item.Update();
                    }
                }
            }

        }

        /// <summary>
        /// Prints the ticket (ballot box) to be deposited.
        /// </summary>
        /// <param name="pupilId"></param>
        /// <param name="pupilClassId"></param>
        /// <param name="isReserve"></param>
        /// <param name="needSign"></param>
        public static void PrintTicketClass(long pupilId, long pupilClassId, bool isReserve = true, bool needSign = false)
        {
            // The font is set on the shared PrintManager, so it stays in place for any later
            // print.
            SingletonPattern<PrintManager>.Instance.DefaultFont = new Font("Courier New", 8, FontStyle.Bold);
            // The receipt is laid out for the printer's column count, and the document title
            // follows isReserve.
            SingletonPattern<PrintManager>.Instance.Print(PupilTicketClassUtil.MakeReceiptTicketClassToPrint(
                pupilId, pupilClassId,
                SingletonPattern<PrintManager>.Instance.PrinterColumns, isReserve, needSign),
                (isReserve ? "Reserva" : "Comprovante"),
                "");
        }

        /// <summary>
        /// Imprime multiplas aulas programadas
        /// </summary>
        /// <param name="lstRelPupilClasses"></param>
        public static void PrintMultipleProgrammedClasses(List<RelPupilClass> lstRelPupilClasses)
        {
            SingletonPattern<PrintManager>.Instance.DefaultFont = new Font("Courier New", 8, FontStyle.Bold);
            // The same layout call is used as for a single ticket, always with true as the last
            // argument and always titled "Comprovante".
            SingletonPattern<PrintManager>.Instance.Print(PupilTicketClassUtil.MakeReceiptProgrammedTicketClassToPrint(lstRelPupilClasses,
                SingletonPattern<PrintManager>.Instance.PrinterColumns, true),
                "Comprovante",
                "");
        }

        /// <summary>
        /// These data contracts describe JSON shaped as results[].geometry.location with lat and
        /// lng; with no Name given, each DataMember maps to the key spelled like its member.
        /// </summary>
        [DataContract()]
        public class ChampList
        {
            [DataMember()]
            public ChampResults[] results;
        }

        [DataContract()]
        public class ChampResults
        {
            [DataMember()]
            public ChampGeometry geometry { get; set; }
        }

        [DataContract()]
        public class ChampGeometry
        {
            [DataMember()]
            public ChampLocation location { get; set; }
        }

        [DataContract()]
        public class ChampLocation
        {
            [DataMember()]
            public decimal lat { get; set; }

            [DataMember()]
            public decimal lng { get; set; }
        }

        private static bool _isRunning = true;

        /// <summary>
        /// Expired all expired fiches
        /// </summary>
        public static void ExpireFiches()
        {
            // Only fiches in the Current status are checked.
            List<Fiche> ficheList = Fiche.SelectAll(EnumFicheStatus.Current);

            ficheList.ForEach(delegate(Fiche item)
            {
                // A fiche ends when its date has passed or its sessions exceed the maximum; a
                // SessionMax of 0 means no session limit. With SessionMax 10, a count of 10 stays
                // current and 11 ends it.
                if (item.ExpirationDate < DateTime.Now || (item.SessionCount > item.SessionMax && item.SessionMax > 0))
                {
                    item.Status = 0;
                    item.Update();
                }
            });
        }
    }
}
