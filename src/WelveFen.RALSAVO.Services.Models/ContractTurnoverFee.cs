/*
 * One turnover fee line on a contract: a details text and an amount.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class ContractTurnoverFee
    {
        public string ContractNumber { get; set; }
        public string Details { get; set; }
        public decimal Amount { get; set; }
    }
}
