/*
 * Describes one check recorded against a contract: its date, number, bank and branch, receipt
 * number, amount and status. CheckStatusGroup is kept apart from CheckStatus. ContractPDCSummary
 * holds counts keyed by the same pair of ContractNumber and CheckStatusGroup.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class ContractPDC
    {
        public string ContractNumber { get; set; }
        public DateTime CheckDate { get; set; }
        public string CheckNumber { get; set; }
        public string BankName { get; set; }
        public string BankBranch { get; set; }
        public string AckReceiptNo { get; set; }
        public decimal Amount { get; set; }
        public string CheckStatus { get; set; }
        public DateTime DateUploaded { get; set; }
        public string CheckStatusGroup { get; set; }
    }
}
