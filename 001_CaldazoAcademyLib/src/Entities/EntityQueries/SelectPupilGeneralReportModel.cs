/*
 * Two flat row types for pupil queries. The first is a general report row with contact, status and
 * demographic fields. The second is an enroll-status row that pairs a pupil id with a short action
 * code and its date.
 */
using System;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class SelectToPupilGeneralReportModel
    {
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public string Mail { get; set; }
        public string Cellphone { get; set; }
        public string Phone { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// SubStatus, Code and Birthdate are nullable, so report rows may lack them, while Status
        /// and Date are always set.
        /// </summary>
        public int? SubStatus { get; set; }
        public long? Code { get; set; }
        public long PupilId { get; set; }
        public string District { get; set; }
        public string Gender { get; set; }
        public DateTime? Birthdate { get; set; }
    }
    /// <summary>
    /// Internal, so only this assembly can build or read these rows.
    /// </summary>
    internal class SelectPupilEnrollStatusModel
    {
        public DateTime ActionDate { get; set; }
        public short Action { get; set; }
        public long PupilId { get; set; }
    }
}
