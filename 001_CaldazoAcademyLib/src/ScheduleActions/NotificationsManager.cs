/*
 * Creates pending notifications, each identified by a nature and a key, and skips creation when
 * one with the same nature and key already exists. The two helpers build a description and a key
 * for their own case, a class waiting list or a pupil without enrolment, and pass them through
 * Insert.
 */
using System;
using System.Linq;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

using ControlsLib.DesignPattern;

using Caldazo.Academy.Lib.Singleton;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;

namespace Caldazo.Academy.Lib.ScheduleActions
{
    public class NotificationsManager : SingletonPattern<NotificationsManager>
    {
        /// <summary>
        /// Deduplication looks only at nature and key, not at status or description, so a repeated
        /// call with an existing pair does nothing.
        /// </summary>
        public void Insert(string description, int nature, int status, long employeeId, string key)
        {
            var currentNotification = Notifications.Select(nature, key);
            if (currentNotification.Any())
            {
                return;
            }
            var notificationWaiting = new Notifications { NotificationsDate = DateTime.Now, Description = description, Nature = nature, Status = status, EmployeeId = employeeId, NotificationKey = key};
            notificationWaiting.Insert();
        }

        public void InsertWaitingList(long pupilClassId)
        {
            var dset = PupilQueue.SelectDescriptionsByPupilClassId(pupilClassId);
            // No rows for the class means no notification.
            if (dset.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // The key joins the class id with today's date as yyyyMMdd, so a class gets at most
            // one waiting-list notification per day; for example, class 57 yields "57-" followed
            // by the date.
            string key = pupilClassId + "-" + DateTime.Now.ToString("yyyyMMdd");
            string description = "Turma com lista de espera: ";
            // Only the first row's activity, level, room, teacher and start and end times (as
            // HH:mm) are used; waiting-list notifications carry employee id 0.
            description += Convert.ToString(dset.Tables[0].Rows[0]["ACTIVITY_NAME"]) + " - ";
            description += dset.Tables[0].Rows[0]["LEVEL_NAME"] + " - ";
            description += dset.Tables[0].Rows[0]["ROOM_NAME"] + " - ";
            description += dset.Tables[0].Rows[0]["TEACHER_NAME"] + " - ";
            description += Convert.ToDateTime(dset.Tables[0].Rows[0]["INITIAL_TIMETABLE"]).ToString("HH:mm") + " - ";
            description += Convert.ToDateTime(dset.Tables[0].Rows[0]["FINAL_TIMETABLE"]).ToString("HH:mm");
            Instance.Insert(description, Constants.NotificationsNature.WaitingList, Constants.NotificationsStatus.Waiting, 0, key);
        }

        internal void InsertPupilNotEnrolled(SchemeItem schemeItem)
        {
            var relPupilScheme = RelPupilScheme.GetByScheme(schemeItem.SchemeId);
            var pupil = new Pupil(relPupilScheme.PupilId);
            var person = Person.GetFromPupilId(pupil.Id);
            var product = new Product(schemeItem.ProductId);
            // Keyed by scheme relation id, product id and the relation's start date, so the same
            // missing enrolment is reported once for each relation, product and start date.
            string key = relPupilScheme.Id + "-" + product.Id +"-"+ relPupilScheme.InitialDate.ToString("yyyyMMdd");
            string description = string.Format("Foi detectado que o aluno {0}({1}) está sem matrícula no produto: {2}", person.Name, person.Code, product.Description);
            Instance.Insert(description, Constants.NotificationsNature.PupilWithoutEnrolled, Constants.NotificationsStatus.Waiting, 0, key);
        }
    }
}
