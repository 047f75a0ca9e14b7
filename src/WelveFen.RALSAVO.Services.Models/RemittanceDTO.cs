/*
 * Describes one remittance: its payment mode, remittance company, bank, amount, date paid and an
 * attached file. The amount and the date are nullable, so either can be left unset.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class RemittanceDTO
    {
        public PaymentMode PaymentMode { get; set; }
        public string RemittanceCompany { get; set; }
        public BillsPaymentBank BillsPaymentBank { get; set; }
        public decimal? Amount { get; set; }
        public DateTime? DatePaid { get; set; }
        public FileReference FileReference { get; set; }
    }
}
