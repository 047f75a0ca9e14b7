/*
 * Totals owed on one contract. All four totals are non-nullable decimals, so any total left unset
 * reads as zero.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class ContractOutstandingBalanceSummary
    {
        public string ContractNumber { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal TotalUnpaid { get; set; }
        public decimal TotalLPC { get; set; }
        public decimal TotalInsurance { get; set; }
    }
}
