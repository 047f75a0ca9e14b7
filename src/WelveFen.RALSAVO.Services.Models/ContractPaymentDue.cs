/*
 * Describes one payment due on a contract: its due date, amount and total amount. Delinquency,
 * LPC, LPC rate and insurance are nullable and stay null when unset. Nothing here derives
 * TotalAmount from the other values.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class ContractPaymentDue
    {
        public string ContractNumber { get; set; }
        public DateTime DueDate { get; set; }
        public decimal Amount { get; set; }
        public decimal TotalAmount { get; set; }
        public int? Delinquent { get; set; }
        public decimal? LPC { get; set; }
        public decimal? LPCPctRate { get; set; }
        public decimal? Insurance { get; set; }
        public DateTime DateUploaded { get; set; }
    }
}
