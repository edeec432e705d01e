/*
 * Holds a cellphone number together with its person ID and creation date.
 */
using System;

namespace Caldazo.Academy.Lib.Util
{
    public class SmsData
    {
        public string Cellphone { get; set; }
        public long PersonId { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
