/*
 * Handles the lock periods, statuses, loyalty credits and cancellation of pupils' plan links,
 * working through RelPupilScheme, PupilLockHistory, SchemeStatus and CommissionManager. The two
 * lock-release methods follow the same steps. They load the link, set the pupil's status to Normal
 * and count the whole months and leftover days still locked. They move the Pay due date back by
 * that amount and insert a SchemeStatus row. They clear LockDate and ReleaseDate, sync
 * commissions, and make any later lock-history period the current lock. The status methods derive
 * a pupil's status and sub-status from database counts, and the batch methods loop over rows
 * calling the per-pupil ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities;
using System.Linq;
using System.Windows.Forms;
using TalnoZa.Patterns;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.EnumsUtil;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Text;
using Product = Caldazo.Academy.Lib.DataObjects.Product;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;
using RelPupilClass = Caldazo.Academy.Lib.DataObjects.RelPupilClass;
using RelPupilScheme = Caldazo.Academy.Lib.DataObjects.RelPupilScheme;
using SchemeItem = Caldazo.Academy.Lib.DataObjects.SchemeItem;
using SchemeStatus = Caldazo.Academy.Lib.DataObjects.SchemeStatus;

namespace Caldazo.Academy.Lib.Util
{
    public partial class PupilUtil
    {
        /// <summary>
        /// Only clears the class-level _isRunning flag; nothing else is reset.
        /// </summary>
        public static void Terminate()
        {
            _isRunning = false;
        }


        /// <summary>
        /// Liberação dos alunos com data expirada
        /// </summary>
        public static void ReleaseAllPupilsExpired()
        {
            // Each expired link is released with its own stored ReleaseDate, so the clamp in
            // ReleaseRelPupilScheme leaves the date unchanged.
            foreach (RelPupilScheme pupscm in RelPupilScheme.SelectAllPupilsExpired())
                PupilUtil.ReleaseRelPupilScheme(pupscm.Id, pupscm.ReleaseDate);
        }

        /// <summary>
        /// Trava todos os planos
        /// </summary>
        public static void LockAllPupilsSchedule()
        {
            //tratamento para se caso o plano vence amanhã e ainda não esta trancado
            //o sistema tranque 1 dia antes do vencimento
            SchemeUtil.FixLockStatus();

            // Runs after FixLockStatus, so this pass sees the status corrections that call has
            // already written.
            RelPupilScheme.LockAllPupilsSchedul(DateTime.Now);
        }

        /// <summary>
        /// Cancela os locks do pupil enviado como parametro.
        /// </summary>
        /// <param name="pupilId"></param>
        public static void ReleasePupil(long pupilId)
        {
            // Every link of the pupil is passed, locked or not. For links whose LockDate is
            // DateTime.MinValue, ReleaseRelPupilScheme sets the pupil to Normal and then returns
            // without writing anything else.
            foreach (RelPupilScheme pupScheme in RelPupilScheme.GetByPupil(pupilId))
                PupilUtil.ReleaseRelPupilScheme(pupScheme.Id, pupScheme.ReleaseDate);
        }

        /// <summary>
        /// Cancela um trancamento de acordo com a data dele. Ele pode cancelar partes de lock ou o lock completo.
        /// Esse método também reajusta a data de vencimento do aluno 
        /// </summary>
        /// <param name="relPupilSchemeId"></param>
        /// <param name="initialDate"></param>
        /// <param name="finalDate"></param>
        public static void RemoveLockPeriod(long relPupilSchemeId, DateTime initialDate, DateTime finalDate, long employeeId = 0)
        {
            // Any exception is caught below and reported only by a message box, so callers return
            // normally. Writes made before the failing step stay in the database.
            try
            {
                RelPupilScheme relPupScheme = new RelPupilScheme(relPupilSchemeId, null);
                // The pupil is set to Normal before anything else is read or checked.
                Pupil.SetStatus(relPupScheme.PupilId, (int)Constants.PupilStatus.Normal);

                int monthsLkd = 0;
                int daysLkd = 0;
                DateTime curLockDate = initialDate;
                // Counts whole months from initialDate that still fit before finalDate. For 10 Jan
                // to 25 Mar: 10 Feb and 10 Mar fit and 10 Apr does not, so monthsLkd = 2 and
                // curLockDate = 10 Mar. AddMonths clamps to the month's end, so 31 Jan steps to 28
                // or 29 Feb and continues from that day.
                while ((curLockDate.AddMonths(1) <= finalDate))
                {
                    curLockDate = curLockDate.AddMonths(1);
                    monthsLkd++;
                }

                // Leftover days after the last whole month; in the example, 25 Mar − 10 Mar = 15.
                // Convert.ToInt32 rounds TotalDays when the times of day differ.
                if (curLockDate < finalDate) daysLkd = Convert.ToInt32((finalDate - curLockDate).TotalDays);

                // se está trancando hoje, e a data de liberação do trancamento é maior que hoje,
                // indica que o aluno deve ser liberado antes da data de trancamento
                DateTime now = DateTime.Now;
                // Only when today falls inside the removed period is the link set to Normal here;
                // otherwise it keeps the Status it was loaded with.
                if ((now.Date >= initialDate) && (now.Date <= finalDate))
                    relPupScheme.Status = (int)Constants.PupilStatus.Normal;

                // Moves the due date back by the locked time. Pay 20 Jun with 2 months and 15 days
                // gives 20 Apr, then 5 Apr.
                relPupScheme.Pay = relPupScheme.Pay.AddMonths(monthsLkd * -1).AddDays(daysLkd * -1);

                string ADIANTANDO = string.Empty;

                // Both counts are never negative, so the sum is zero only when nothing was locked,
                // and then no prefix is written.
                if ((daysLkd + monthsLkd) != 0)
                {
                    string adiantam = "";

                    // Builds the Portuguese amount text, for example "2 meses e 15 dias", "1 mês"
                    // or "1 dia". " e " is appended only when days follow.
                    if (monthsLkd == 1)
                        adiantam = "1 mês" + ((daysLkd > 0) ? " e " : "");
                    else if (monthsLkd > 1)
                        adiantam = adiantam + monthsLkd.ToString() + " meses" + ((daysLkd > 0) ? " e " : "");

                    if (daysLkd == 1)
                        adiantam = adiantam + "1 dia";
                    else if (daysLkd > 1)
                        adiantam = adiantam + daysLkd.ToString() + " dias";

                    // The prefix ends in ". " because it is placed directly in front of the status
                    // description.
                    ADIANTANDO = string.Format("{0} vencimento em {1}. ", "Adiantando", adiantam);
                }

                //inserindo registro de cancelamento
                new SchemeStatus()
                {
                    // The cancellation row carries employeeId, which defaults to 0 when the caller
                    // gives none.
                    Description = string.Format("{0}Cancelamento de trancamento.", ADIANTANDO),
                    StatusDate = DateTime.Now,
                    SchemeId = relPupScheme.SchemeId,
                    PupilStatus = Constants.PupilStatus.Normal,
                    EmployeeId = employeeId
                }.Insert();

                // DateTime.MinValue in both dates marks the link as not locked;
                // ReleaseRelPupilScheme tests LockDate against it.
                relPupScheme.LockDate = relPupScheme.ReleaseDate = DateTime.MinValue;
                relPupScheme.Update();

                // Como pode ocorrer de certas aulas não descontar comissões por o aluno estar com o plano trancado.
                // depois de efetuado o lock e o unlock, chamamos o método que cancela aulas que não deveriam ter sido
                // descontadas.
                CommissionManager.RelSchemePupilUnlock(relPupScheme.SchemeId, relPupScheme.PupilId, initialDate);

                // Among the history rows returned for finalDate, the first one that starts after
                // finalDate becomes the link's next lock.
                List<PupilLockHistory> plhList = PupilLockHistory.SelectByEndDate(finalDate, relPupScheme.Id);
                PupilLockHistory plhNext = plhList.FirstOrDefault(item => item.InitialDate > finalDate);

                if (plhNext != null)
                {
                    relPupScheme.LockDate = plhNext.InitialDate;
                    relPupScheme.ReleaseDate = plhNext.FinalDate;
                    // Locked only when today lies in [LockDate, ReleaseDate). For a next lock of
                    // 1–15 Jul, 10 Jul gives LockSchedule and 20 Jun gives Normal, with the dates
                    // kept for a later lock pass.
                    relPupScheme.Locked = (relPupScheme.LockDate <= DateTime.Today && relPupScheme.ReleaseDate > DateTime.Today);
                    relPupScheme.Status = ((relPupScheme.Locked) ? (int)Constants.PupilStatus.LockSchedule : (int)Constants.PupilStatus.Normal);
                    relPupScheme.Update();

                    // The commission lock is applied again for the period that now becomes
                    // current.
                    CommissionManager.RelSchemePupilLock(relPupScheme.SchemeId, plhNext.InitialDate, plhNext.FinalDate);
                }
            }
            catch (Exception)
            {
                // Error text shown to the user; the exception itself is not passed on.
                MessageBox.Show("Ocorreu na liberação do trancamento do aluno. Faça novamente o procedimento e informe da ocorrencia do erro a Caldazo.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Libera o lock correspondente ao registro enviado no parametro
        /// </summary>
        /// <param name="relPupilSchemeId"></param>
        /// <param name="releaseDate"></param>
        /// <param name="employeeId"></param>
        public static void ReleaseRelPupilScheme(long relPupilSchemeId, DateTime releaseDate, long employeeId = 0)
        {
            // Uses the same catch-and-message handling as RemoveLockPeriod.
            try
            {
                RelPupilScheme relPupScheme = new RelPupilScheme(relPupilSchemeId, null);
                Pupil.SetStatus(relPupScheme.PupilId, (int)Constants.PupilStatus.Normal);
                // A link that was never locked stops here, after the pupil status reset; no
                // history, status row or due-date change is made.
                if (relPupScheme.LockDate == DateTime.MinValue)
                    return;

                // A release later than the stored one is clamped. A request for 30 Jul against a
                // stored 20 Jul uses 20 Jul; earlier dates pass unchanged.
                if (releaseDate > relPupScheme.ReleaseDate)
                    releaseDate = relPupScheme.ReleaseDate;

                int monthsLkd = 0;
                int daysLkd = 0;
                // Counting starts at today or at LockDate, whichever is later, and runs to the
                // stored ReleaseDate rather than the releaseDate argument. For a lock of 1 Jun–1
                // Aug released on 15 Jun, that is 1 month (to 15 Jul) plus 17 days.
                DateTime curLockDate = DateTime.Now.Date;
                if (curLockDate < relPupScheme.LockDate)
                    curLockDate = relPupScheme.LockDate;

                while ((curLockDate.AddMonths(1) <= relPupScheme.ReleaseDate))
                {
                    curLockDate = curLockDate.AddMonths(1);
                    monthsLkd++;
                }

                if (curLockDate < relPupScheme.ReleaseDate) daysLkd = Convert.ToInt32((relPupScheme.ReleaseDate - curLockDate).TotalDays);

                // Unlike RemoveLockPeriod, the link is always set to Normal here.
                relPupScheme.Status = (int)Constants.PupilStatus.Normal;
                relPupScheme.Pay = relPupScheme.Pay.AddMonths(monthsLkd * -1).AddDays(daysLkd * -1);

                string ADIANTANDO = string.Empty;

                if ((daysLkd + monthsLkd) != 0)
                {
                    string adiantam = "";

                    if (monthsLkd == 1)
                        adiantam = "1 mês" + ((daysLkd > 0) ? " e " : "");
                    else if (monthsLkd > 1)
                        adiantam = adiantam + monthsLkd.ToString() + " meses" + ((daysLkd > 0) ? " e " : "");

                    if (daysLkd == 1)
                        adiantam = adiantam + "1 dia";
                    else if (daysLkd > 1)
                        adiantam = adiantam + daysLkd.ToString() + " dias";

                    ADIANTANDO = string.Format("{0} vencimento em {1}. ", "Adiantando", adiantam);
                }

                //inserindo registro de cancelamento
                new SchemeStatus()
                {
                    // Format indexes are swapped so the "Adiantando …" prefix ({1}) comes before
                    // the dd/MM/yyyy release date ({0}).
                    Description = string.Format("{1}Liberação de trancamento em : {0}.", releaseDate.ToString("dd/MM/yyyy"), ADIANTANDO),
                    StatusDate = DateTime.Now,
                    SchemeId = relPupScheme.SchemeId,
                    PupilStatus = Constants.PupilStatus.Normal,
                    EmployeeId = employeeId
                }.Insert();

                // The stored dates are cleared only after the month and day count above, which
                // needs ReleaseDate.
                relPupScheme.LockDate = relPupScheme.ReleaseDate = DateTime.MinValue;
                relPupScheme.Update();
                // The first returned history row that starts on or before releaseDate is cut to
                // end at releaseDate.
                List<PupilLockHistory> plhList = PupilLockHistory.SelectByEndDate(releaseDate, relPupScheme.Id);
                PupilLockHistory plh = plhList.FirstOrDefault(item => item.InitialDate <= releaseDate);
                if (plh != null)
                {
                    plh.FinalDate = releaseDate;

                    // A row cut down to zero length is removed. For example, a lock of 1 Jun–1 Aug
                    // released on 1 Jun is deleted instead of kept.
                    if (plh.InitialDate == plh.FinalDate)
                        plh.Delete();
                    else
                        plh.Update();

                    // Commissions are unlocked only when a history row was found and adjusted.
                    CommissionManager.RelSchemePupilUnlock(relPupScheme.SchemeId, relPupScheme.PupilId, releaseDate);
                }

                // History is queried again after the row was updated or deleted, so the next-lock
                // lookup sees the changed data.
                List<PupilLockHistory> plhListB = PupilLockHistory.SelectByEndDate(releaseDate, relPupScheme.Id);
                PupilLockHistory plhB = plhListB.FirstOrDefault(item => item.InitialDate > releaseDate);

                if (plhB != null)
                {
                    relPupScheme.LockDate = plhB.InitialDate;
                    relPupScheme.ReleaseDate = plhB.FinalDate;
                    // Same rule as in RemoveLockPeriod: locked only when today is within the next
                    // period's [start, end).
                    relPupScheme.Locked = (relPupScheme.LockDate <= DateTime.Today && relPupScheme.ReleaseDate > DateTime.Today);
                    relPupScheme.Status = ((relPupScheme.Locked) ? (int)Constants.PupilStatus.LockSchedule : (int)Constants.PupilStatus.Normal);
                    relPupScheme.Update();

                    // Re-locks commissions for the history period that was made current.
                    CommissionManager.RelSchemePupilLock(relPupScheme.SchemeId, plhB.InitialDate, plhB.FinalDate);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Ocorreu na liberação do trancamento do aluno. Faça novamente o procedimento e informe da ocorrencia do erro a Caldazo.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Método para popular o combo que seleciona os status dos alunos utilizado tanto na tela de aluno como
        /// nos relatórios do mesmo
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, object> MakePupilStatusItems()
        {
            // Each entry maps a display label to an int pair of status and sub-status; the first
            // entry uses −1 for both.
            Dictionary<string, object> listItems = new Dictionary<string, object>();
            listItems.Add("Todos", new int[] { -1, -1 });

            foreach (TalnoZa.ConstantsList.NameValue nvPupilStatus in Constants.GetPupilStatus())
            {
                // A status value that cannot be converted becomes 0.
                int pupilStatus = DataConvert.ToInt32(nvPupilStatus.Value,0);
                // Dictionary.Add throws on a repeated key, so every label built here must be
                // distinct.
                listItems.Add(nvPupilStatus.Name + " (todos)", new int[] { pupilStatus, -1 });
                
                foreach (int option in Enum.GetValues(typeof(EnumPupilSubStatus)))
                {
                    // A sub-status belongs to the status in its tens place. For 23, (int)(23 / 10)
                    // = 2, so it is listed under status 2. The value 0 is skipped.
                    if (DataConvert.ToDecimal(option, 0, Int32.MaxValue) != 0
                        && ((int)(DataConvert.ToDecimal(option, 0, Int32.MaxValue) / 10)) == pupilStatus)
                    {
                        listItems.Add(nvPupilStatus.Name + " (" + ((EnumPupilSubStatus)option).GetDescription() + ")", new int[] { pupilStatus, option });    
                    }
                }
            }

            return listItems;
        }

        /// <summary>
        /// Método que considera os statusus do aluno para calcular o status do aluno para o body builder
        /// </summary>
        /// <param name="pupilId"></param>
        public static void UpdateBodyBuilderPupilStatus(long pupilId)
        {            
            // The context is disposed when the block ends, after SetStatus has been called.
            using (IntelliContext context = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities academyEntitie = context.Context;
                // The window is one month back from the current moment, time included. A frequency
                // in that window wins; otherwise a fiche started in it gives the same result;
                // otherwise the pupil becomes Ex/Semfrequencia.
                DateTime lastMonthDate = DateTime.Now.AddMonths(-1);
                if (academyEntitie.Frequencies.Any(f => f.FrequencyDate >= lastMonthDate && f.PupilId == pupilId))
                    Pupil.SetStatus(pupilId, (int)Constants.PupilStatus.Normal, (int)Constants.PupilStatus.Frequencia);
                else if (academyEntitie.Fiches.Any(f => f.InitialDate >= lastMonthDate && f.PupilId == pupilId))
                    Pupil.SetStatus(pupilId, (int)Constants.PupilStatus.Normal, (int)Constants.PupilStatus.Frequencia);
                else
                    Pupil.SetStatus(pupilId, (int)Constants.PupilStatus.Ex, (int)Constants.PupilStatus.Semfrequencia);
            }
        }

        public static void UpdatePupilStatus(long pupilId)
        {
            // Order matters: the status is recomputed first, then credits are cancelled for this
            // pupil. Then the pupil is read again so the fingerprint check sees the new status.
            UpdateStatus(pupilId);
            CancelLoyaltyCredits(pupilId);
            if (new Pupil(pupilId).Status < (int)Constants.PupilStatus.LockSchedule)
                PersonUtil.ReloadFingerPrints(new Pupil(pupilId).PersonId);            
        }

        /// <summary>
        /// Recomputes the status and sub-status of one pupil whose status is 0 to 4, in this
        /// order: a plan in force (courtesy when its items cost nothing, otherwise paid up or late by
        /// the due date), an unused loose class, classes attended, contacts, then the age of the
        /// record and what the pupil had before. Other statuses are left as they are.
        /// </summary>
        private static void UpdateStatus(long pupilId)
        {
            var pupil = new Pupil(pupilId);
            if (pupil.Id <= 0 || pupil.Status < 0 || pupil.Status > 4)
                return;

            EnumPupilStatus status;
            EnumPupilSubStatus subStatus;
            // Computed once because both the Prospect and Off branches use it.
            bool hasDeals = Count("SELECT COUNT(*) FROM DEAL WHERE PERSON_ID = ?", pupil.PersonId) > 0;

            // A link with a status below Canceled counts as a plan in force.
            if (Count("SELECT COUNT(*) FROM REL_PUPIL_SCHEME WHERE PUPIL_ID = ? AND STATUS < ?", pupilId, Constants.RelPupilSchemeStatus.Canceled) > 0)
            {
                // FIRST 1 with ORDER BY RPS.ID takes the in-force link with the lowest ID.
                // COALESCE makes COST 0 when its scheme has no items.
                var planRow = DataObjectRow.SelectSingle(
                    @"SELECT FIRST 1 RPS.PAY, (SELECT COALESCE(SUM(SI.COST), 0) FROM SCHEME_ITEM SI WHERE SI.SCHEME_ID = RPS.SCHEME_ID) AS COST
                      FROM REL_PUPIL_SCHEME RPS WHERE RPS.PUPIL_ID = ? AND RPS.STATUS < ? ORDER BY RPS.ID", pupilId, Constants.RelPupilSchemeStatus.Canceled);
                if (DataConvert.ToDecimal(planRow["COST"], 0) == 0)
                {
                    status = EnumPupilStatus.Fellow;
                    subStatus = EnumPupilSubStatus.Felow;
                }
                else
                {
                    status = EnumPupilStatus.Normal;
                    // A due date of today still counts as paid up. A null PAY becomes
                    // DateTime.MinValue and so is late.
                    subStatus = DataConvert.ToDateTime(planRow["PAY"], DateTime.MinValue).Date >= DateTime.Now.Date
                                    ? EnumPupilSubStatus.Adimplente
                                    : EnumPupilSubStatus.Inadimplente;
                }
            }
            else if (Count("SELECT COUNT(*) FROM PUPIL_EXTRA_CLASS WHERE PUPIL_ID = ? AND REASON = 0", pupilId) > 0)
            {
                status = EnumPupilStatus.Normal;
                subStatus = EnumPupilSubStatus.LooseClass;
            }
            else if (Count("SELECT COUNT(*) FROM REL_PUPIL_CLASS WHERE PUPIL_ID = ?", pupilId) > 0)
            {
                status = EnumPupilStatus.Fellow;
                subStatus = EnumPupilSubStatus.Felow;
            }
            else if (Count("SELECT COUNT(*) FROM PERSON_CONTACT WHERE PERSON_ID = ?", pupil.PersonId) > 0 ||
                     pupil.RegistrationDate.AddMonths(1) >= DateTime.Now)
            {
                status = EnumPupilStatus.Prospect;
                subStatus = hasDeals ? EnumPupilSubStatus.Resgate : EnumPupilSubStatus.NewPupil;
            }
            else
            {
                status = EnumPupilStatus.Off;
                // The sub-status follows past history in priority order: any plan with a priced
                // item, then any plan at all, then a loose class with REASON other than 0, and
                // otherwise whether deals exist.
                if (Count("SELECT COUNT(*) FROM REL_PUPIL_SCHEME RPS WHERE RPS.PUPIL_ID = ? AND EXISTS (SELECT 1 FROM SCHEME_ITEM SI WHERE SI.SCHEME_ID = RPS.SCHEME_ID AND SI.COST > 0)", pupilId) > 0)
                    subStatus = EnumPupilSubStatus.ExContract;
                else if (Count("SELECT COUNT(*) FROM REL_PUPIL_SCHEME WHERE PUPIL_ID = ?", pupilId) > 0)
                    subStatus = EnumPupilSubStatus.ExFellow;
                else if (Count("SELECT COUNT(*) FROM PUPIL_EXTRA_CLASS WHERE PUPIL_ID = ? AND REASON <> 0", pupilId) > 0)
                    subStatus = EnumPupilSubStatus.ExLooseClass;
                else
                    subStatus = hasDeals ? EnumPupilSubStatus.ExContract : EnumPupilSubStatus.ExProspect;
            }

            // Writes only when the status or sub-status changed, so unchanged pupils cause no
            // update.
            if (pupil.Status != (int)status || pupil.SubStatus != (int)subStatus)
                Pupil.SetStatus(pupilId, (int)status, (int)subStatus);
        }

        /// <summary>Recomputes the status of every pupil whose status is 0 to 4 (see UpdateStatus).</summary>
        public static void UpdateAllPupilStatus()
        {
            // Calls UpdateStatus directly, so unlike UpdatePupilStatus no credits are cancelled
            // and no fingerprints are reloaded.
            foreach (DataObjectRow row in DataObjectRow.Select("SELECT ID FROM PUPIL WHERE STATUS >= 0 AND STATUS <= 4"))
                UpdateStatus(DataConvert.ToInt64(row["ID"], 0L));
        }

        /// <summary>
        /// Active body-building pupils with a teacher but without that teacher in their enrolment
        /// history of the body-building activity get it there (UpdateEnrollHistoryWithoutClass);
        /// RemoveTeacherInactiviesPupils does the reverse for inactive ones.
        /// </summary>
        public static void FixBodyBuilderPupilsWithoutTeacher()
        {
            long activityId = SingletonPattern<RegistryData.AppRegistry>.Instance.BodyBuilderMainActivityId;
            // With no body-building activity configured, no pupil is checked.
            if (activityId <= 0)
                return;
            // Selects pupils with a status up to Locked and a teacher set, that lack an Enroll
            // history row for this activity naming that same teacher.
            foreach (DataObjectRow row in DataObjectRow.Select(
                @"SELECT P.ID, P.TEACHER_EMP_ID, P.STATUS FROM PUPIL P WHERE P.STATUS <= ? AND P.TEACHER_EMP_ID > 0
                  AND NOT EXISTS (SELECT 1 FROM ENROLLED_HISTORY EH WHERE EH.PUPIL_ID = P.ID AND EH.ACTIVITY_ID = ?
                                  AND EH.TEACHER_EMPLOYEE_ID = P.TEACHER_EMP_ID AND EH.STATUS = ?)",
                Constants.PupilStatus.Locked, activityId, Constants.EnrollStatus.Enroll))
            {
                UpdateEnrollHistoryWithoutClass(DataConvert.ToInt64(row["ID"], 0L), activityId,
                                                DataConvert.ToInt64(row["TEACHER_EMP_ID"], 0L), DataConvert.ToInt32(row["STATUS"], 0));
            }
        }

        /// <summary>
        /// Runs a scalar query and returns its value as a long, with 0 as the fallback.
        /// </summary>
        private static long Count(string sql, params object[] args)
        {
            return DataConvert.ToInt64(DataObjectRow.ExecuteScalar(sql, args), 0L);
        }

        /// <summary>
        /// Devido a data e periodo de cancelamento atípica do requerimento
        /// é que o programa cancela os creditos dos aulnos inativos
        /// </summary>
        public static void CancelLoyaltyCredits(long pupilId = -1)
        {
            // The operations with this description are deleted for the given pupil, or for all
            // pupils when no pupil is given, and inserted again below for the same pupils.
            string sql = " delete from person_credit_operation "
                       + " where description = 'Pontos cancelados após 30 dias de vencimento do pagamento' ";
            // The default of −1, or any value of 0 or less, leaves out the filter, so rows for all
            // pupils are deleted.
            if (pupilId > 0)
                sql += " and person_credit_id in (select pc.id from person_credit pc inner join pupil pup on pup.person_id = pc.person_id where pup.id = ?) ";

            // Passes one argument only when the filter with its placeholder was added, and none
            // otherwise.
            DataObjectRow.ExecuteNonQuery(sql, pupilId > 0 ? new object[] { pupilId } : new object[0]);

            //busca os creditos que foram inativos a mais de 30 dias
            List<PersonCredit> creditList = PersonCredit.SelectAllAllDisablePupils(1, pupilId);
            // Each credit gets a negative operation of its full Amount; a credit of 120 gets −120.
            // The description matches the delete filter exactly, so a later run replaces these
            // rows instead of adding more.
            foreach (PersonCredit credit in creditList)
            {
                PersonCreditOperation creditOp = new PersonCreditOperation()
                                                     {
                                                         PersonCreditId = credit.Id,
                                                         OperationAmount = credit.Amount * -1,
                                                         Description =
                                                             "Pontos cancelados após 30 dias de vencimento do pagamento",
                                                         OperationDate = DateTime.Now
                                                     };
                creditOp.Insert();
            }
        }

        public static void CancelRelPupilScheme(long lngRelPupilSchemeId, long employeeId)
        {
            RelPupilScheme relPupilScheme = new RelPupilScheme(lngRelPupilSchemeId, null);
            // The link is marked cancelled and its cancel date set to today.
            relPupilScheme.Status = (int)Constants.PupilStatus.Cancel;
            relPupilScheme.CancelDate = DateTime.Now.Date;
            // The due date is capped at the cancel date. Pay 30 Sep cancelled on 10 Aug becomes 10
            // Aug; an earlier Pay is kept.
            if (relPupilScheme.Pay > relPupilScheme.CancelDate)
                relPupilScheme.Pay = relPupilScheme.CancelDate;

            List<SchemeItem> schItemLst = SchemeItem.GetFromScheme(relPupilScheme.SchemeId);
            // For each item of the plan, the pupil is disenrolled from every class linked to it.
            // Items whose product uses the category-schedule rule are also disenrolled with class
            // id 0.
            foreach (SchemeItem schItm in schItemLst)
            {
                List<RelPupilClass> relPupClassList = RelPupilClass.SelectBySchemeItem(schItm.Id);

                foreach (RelPupilClass relPupClass in relPupClassList)
                {
                    PupilUtil.DisenrollPupil(relPupilScheme.PupilId, relPupClass.PupilClassId, relPupClass.SchemeItemId);
                }
                Product schmeItemProduct = new Product(schItm.ProductId);
                if (schmeItemProduct.ProductReleaseRule == Constants.ProductReleaseRule.CategorySchedule)
                {
                    PupilUtil.DisenrollPupil(relPupilScheme.PupilId, 0, schItm.Id);
                }
            }
            // No exception is caught here, so a failed disenrolment leaves the link unsaved and no
            // status row inserted.
            relPupilScheme.Update();
            {
                // DateTime.Now is formatted with the current culture; the same text is used as
                // both Title and Description.
                string scheme = string.Format("Cancelamento de plano em {0}",DateTime.Now);
                SchemeStatus schemeStatus = new SchemeStatus()
                {
                    EmployeeId = employeeId,
                    Title = new StringBuilder(scheme).ToString(),
                    Description = scheme,
                    StatusDate = DateTime.Now,
                    SchemeId = relPupilScheme.SchemeId
                    
                };
                schemeStatus.Insert();
            }
        }
        
    }
}
