using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IFinancingSchemeService
    {
        Task<IEnumerable<ContractType>> GetContractTypes(string referenceObject, string financingSchemeTypeCode);
        Task<IEnumerable<FinancingSchemeType>> GetSchemeTypesByReferenceObject(string referenceObject);
        Task<InventoryUnitPricing> GetUnitPricing(string referenceObject, string contractTypeCode);
    }
}
