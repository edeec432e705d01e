/*
 * Defines flat result models for person queries: PersonModel carries a person's contact, document
 * and account fields, and the two subclasses add the pupil id plus either day and month values or
 * the last physical assessment date.
 */
using System;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class PersonModel
    {
        public string Name { get; set; }
        public string Mail { get; set; }
        public string City { get; set; }
        public string MaritalStatus { get; set; }
        public DateTime? Birthdate { get; set; }
        public long PersonId { get; set; }
        public DateTime? TicketDate { get; set; }
        public DateTime? Pay { get; set; }
        public string Cellphone { get; set; }
        public string Cpf { get; set; }
        public decimal? MoneyAccount { get; set; }
        public long? Code { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Comments { get; set; }
    }

    public class PupilPersonModel : PersonModel
    {
        public long PupilId { get; set; }
        /// <summary>
        /// Day and Month are plain integers rather than a date, so no year is held.
        /// </summary>
        public int Day { get; set; }
        public int Month { get; set; }
    }


    public class PupilPhysicalAssessmentModel : PersonModel
    {
        public long PupilId { get; set; }
        public DateTime? LastPhysicalAssessmentDate { get; set; }
    }
}
