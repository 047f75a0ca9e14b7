/*
 * Lists every document attached to a contract, looked up by its contract number.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IDocumentComplianceService
    {
        Task<IEnumerable<ContractDocuments>> GetAllDocuments(string contractNumber);
    }
}
