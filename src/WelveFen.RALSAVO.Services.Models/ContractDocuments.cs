/*
 * Lists the documents of one contract. The submission and validity dates are nullable, so either
 * one can be absent.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class ContractDocuments
    {
        public string ContractNumber { get; set; }
        public string Documents { get; set; }
        public DateTime? DateSubmitted { get; set; }
        public DateTime? ValidityDate { get; set; }
    }
}
