/*
 * Plain data holders for a deal's payment and the person details tied to a ticket sale. Neither
 * class overrides Equals, so instances compare by reference.
 */
using System;

namespace Caldazo.Academy.Lib.Models.Finances
{
    public class DealTicketSaleModel
    {
        public string Cpf { get; set; }
        public DateTime PayDate { get; set; }
        public long PaymentMehodId { get; set; }
        public string PaymentMethodName { get; set; }
        public long? PersonCode { get; set; }
        public String PersonEmail { get; set; }
        public long DealId { get; set; }
        public bool? NeedTicketSale { get; set; }

        /// <summary>
        /// Amount and TicketSaleNumber are nullable, so a missing value stays distinct from zero.
        /// </summary>
        public decimal? Amount { get; set; }

        public string PersonName { get; set; }

        public long? TicketSaleNumber { get; set; }

        public string Description { get; set; }

        public bool Checked { get; set; }
        public long PersonId { get; set; }
        public string PersonAddress { get; set; }
        public string PersonCity { get; set; }
        public string PersonState { get; set; }
        public string PersonCep { get; set; }
    }

    /// <summary>
    /// Adds TicketSaleId to the inherited fields; as a subclass it can be passed wherever a
    /// DealTicketSaleModel is expected.
    /// </summary>
    public class DealTicketSaleSelectedModel : DealTicketSaleModel
    {
        public long TicketSaleId { get; set; }
    }
}
