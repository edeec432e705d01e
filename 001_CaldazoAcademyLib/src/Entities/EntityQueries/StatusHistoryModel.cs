/*
 * Flat row describing one status change of a pupil. It carries the pupil's id, name, code and
 * contacts. Alongside them sit the current, new and previous status and sub-status, each as an
 * integer code with a text description. Only ChangeStatusDate is nullable, and PupilCode is held
 * as text.
 */
using System;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class StatusHistoryModel
    {
        public long Id { get; set; }

        public long PupilId { get; set; }

        public string PupilName { get; set; }

        public string PupilCode { get; set; }

        public string CurrentStatusDescription { get; set; }

        public int CurrentStatus { get; set; }

        public string CurrentSubStatusDescription { get; set; }

        public int CurrentSubStatus { get; set; }

        /// <summary>
        /// Null when no change date is known; every status and sub-status code is a required int.
        /// </summary>
        public DateTime? ChangeStatusDate { get; set; }

        public string StatusDescription { get; set; }

        public int Status { get; set; }

        public string PreviousStatusDescription { get; set; }

        public int PreviousStatus { get; set; }

        public string SubStatusDescription { get; set; }

        public int SubStatus { get; set; }

        public string PreviousSubStatusDescription { get; set; }

        public int PreviousSubStatus { get; set; }

        public string Cellphone { get; set; }

        public string Phone { get; set; }

        public string Mail { get; set; }
    }
}
