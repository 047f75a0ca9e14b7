/*
 * Carries the terms of one sales contract: owner, co-owner, representative and seller names,
 * prices, the DP schedule and the loan schedule. Nearly every amount, term, date and flag is
 * nullable. A value the source did not provide therefore stays null instead of defaulting to zero,
 * false or DateTime.MinValue. InterestRate is kept as a string, not a number.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;
    
    public class ContractInfo
    {
        public string CustomerNumber { get; set; }
        public string FullName { get; set; }
        public string ContractNumber { get; set; }
        public string CoOwnerName { get; set; }
        public string AuthorizedRep { get; set; }
        public string SellersName { get; set; }
        public decimal? TSP { get; set; }
        public decimal? TCP { get; set; }
        public string ContractType { get; set; }
        public string InterestRate { get; set; }
        public decimal? ReservationFee { get; set; }
        public decimal? DP { get; set; }
        public bool? IsBalloonPayment { get; set; }
        public int? DPTerm { get; set; }
        public decimal? DPAmort { get; set; }
        public DateTime? DPDueDate { get; set; }
        public DateTime? DPStartDate { get; set; }
        public DateTime? DPEndDate { get; set; }
        public decimal? LoanableAmount { get; set; }
        /// <summary>
        /// The loan fields mirror the DP group, each with its own term, amort, and due, start and
        /// end dates.
        /// </summary>
        public int? LoanBalanceTerm { get; set; }
        public bool? IsFlexi { get; set; }
        public decimal? LoanAmort { get; set; }
        public DateTime? LoanDueDate { get; set; }
        public DateTime? LoanStartDate { get; set; }
        public DateTime? LoanEndDate { get; set; }
        
    }
}
