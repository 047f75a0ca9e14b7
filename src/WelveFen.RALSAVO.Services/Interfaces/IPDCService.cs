/*
 * For a contract number, fetches PDC rows and PDC summaries and returns a download link; it also
 * lists check status names, which take no contract.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IPDCService
    {
        Task<IEnumerable<ContractPDC>> GetContractPDCAsync(string contractNumber);
        Task<IEnumerable<ContractPDCSummary>> GetContractPDCSummaryAsync(string contractNumber);
        Task<IEnumerable<string>> GetCheckStatusesAsync();
        string GetDownloadLink(string contractNumber);
    }
}
