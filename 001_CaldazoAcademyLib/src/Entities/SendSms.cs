/*
 * Maps SEND_SMS rows. PersonId, CreateDate and SmsStatus are non-nullable, so an instance that
 * leaves them unset writes 0, DateTime.MinValue and 0 rather than null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    [TableAttribute("SEND_SMS")]
    public class SendSms
    {
        [KeyAttribute]
        [ColumnAttribute("ID")]
        public Int64 Id {get;set;}

        [ColumnAttribute("CONTENT")]
        public String Content {get;set;}

        [ColumnAttribute("CELLPHONE")]
        public String Cellphone {get;set;}

        [ColumnAttribute("PERSON_ID")]
        public Int64 PersonId {get;set;}

        [ColumnAttribute("CREATE_DATE")]
        public DateTime CreateDate {get;set;}

        [ColumnAttribute("SMS_STATUS")]
        public Int32 SmsStatus {get;set;}

    }
}
