/*
 * Records one payment against a contract, identified by its OR number, with a payment form and
 * status. The OR amount and both dates are nullable, while DateUploaded always holds a value.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class ContractPaymentSummary
    {
        public string ContractNumber { get; set; }
        public string PaymentForm { get; set; }
        public string ORNumber { get; set; }
        public decimal? ORAmount { get; set; }
        public DateTime? ORDate { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string PaymentStatus { get; set; }
        public DateTime DateUploaded { get; set; }
    }
}
