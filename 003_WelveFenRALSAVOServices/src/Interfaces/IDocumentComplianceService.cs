using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IDocumentComplianceService
    {
        BuyerPropertyModel SelectedProperty { get; set; }
        Task<IEnumerable<ContractDocuments>> GetAllDocuments(string contractNumber);
        Task<IEnumerable<ContractDocuments>> GetLackingDocuments(string contractNumber);
        Task<IEnumerable<ContractDocuments>> GetSubmittedDocuments(string contractNumber);
    }
}
