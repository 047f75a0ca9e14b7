/*
 * For a contract number, fetches payment dues and a balance summary asynchronously, and returns a
 * download link directly as a string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IOutstandingBalanceService
    {
        Task<IEnumerable<ContractPaymentDue>> GetOutstandingBalancesAsync(string contractNumber);
        Task<ContractOutstandingBalanceSummary> GetOutstandingBalanceSummaryAsync(string contractNumber);
        string GetDownloadLink(string contractNumber);
    }
}
