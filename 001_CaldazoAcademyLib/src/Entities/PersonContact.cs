/*
 * Maps PERSON_CONTACT rows. Apart from the Int64 key every column is nullable, and related records
 * are referenced only by raw ids or Int16 codes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [TableAttribute("PERSON_CONTACT")]
    public class PersonContact
    {
        [KeyAttribute]
        [ColumnAttribute("ID")]
        public Int64 Id {get;set;}

        /// <summary>
        /// SendTrialMail loads the contact's Person by this id. When it is null, no Person Id can
        /// equal it, so that lookup returns null.
        /// </summary>
        [ColumnAttribute("PERSON_ID")]
        public Int64? PersonId {get;set;}

        [ColumnAttribute("CONTENT")]
        public String Content {get;set;}

        [ColumnAttribute("CONTACT_DATE")]
        public DateTime? ContactDate {get;set;}

        [ColumnAttribute("FINAL_DATE")]
        public DateTime? FinalDate {get;set;}

        [ColumnAttribute("EMPLOYEE_ID")]
        public Int64? EmployeeId {get;set;}

        [ColumnAttribute("CONTACT_NATURE_ID")]
        public Int64? ContactNatureId {get;set;}

        [ColumnAttribute("CONTACT_TYPE")]
        public Int16? ContactType {get;set;}

        [ColumnAttribute("CONTACT_MOTIVATION_ID")]
        public Int64? ContactMotivationId {get;set;}

        [ColumnAttribute("CONTACT_STATUS")]
        public Int16? ContactStatus {get;set;}

        [ColumnAttribute("CONTACT_ORIGIN_ID")]
        public Int64? ContactOriginId {get;set;}

    }
}
