/*
 * Maps SEND_SMS-style mail rows of SEND_MAIL, each describing one outgoing email with its
 * addresses, content and delivery tracking columns; SendTrialMail inserts rows of this type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [TableAttribute("SEND_MAIL")]
    public class SendMail
    {
        [KeyAttribute]
        [ColumnAttribute("ID")]
        public Int64 Id {get;set;}

        [ColumnAttribute("MAIL_TO")]
        public String MailTo {get;set;}

        [ColumnAttribute("MAIL_FROM")]
        public String MailFrom {get;set;}

        [ColumnAttribute("SUBJECT")]
        public String Subject {get;set;}

        [ColumnAttribute("HOST_NAME")]
        public String HostName {get;set;}

        [ColumnAttribute("MAIL_CC")]
        public String MailCC {get;set;}

        /// <summary>
        /// SendTrialMail sets only MailFrom, MailTo, MailType, Subject and Content. On that path
        /// this column and the other nullable ones are inserted as null.
        /// </summary>
        [ColumnAttribute("TRIES")]
        public Int16? Tries {get;set;}

        /// <summary>
        /// SendTrialMail fills this with an EnumMailType value cast to short to fit the Int16
        /// column.
        /// </summary>
        [ColumnAttribute("MAIL_TYPE")]
        public Int16? MailType {get;set;}

        /// <summary>
        /// SendTrialMail stores an HTML fragment here, built with String.Format.
        /// </summary>
        [ColumnAttribute("CONTENT")]
        public String Content {get;set;}

        [ColumnAttribute("PERSON_ID")]
        public Int64? PersonId {get;set;}

        [ColumnAttribute("MAIL_STATUS")]
        public Int16? MailStatus {get;set;}

        [ColumnAttribute("CREATE_DATE")]
        public DateTime? CreateDate {get;set;}

        [ColumnAttribute("SEND_DATE")]
        public DateTime? SendDate {get;set;}

        [ColumnAttribute("ERROR_MESSAGE")]
        public String ErrorMessage {get;set;}

        [ColumnAttribute("ACADEMY_CONTACT_ID")]
        public Int64? AcademyContactId {get;set;}

        [ColumnAttribute("PRIORITY")]
        public Int32? Priority { get; set; }

    }
}
