using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IContractDetailsService
    {
        BuyerPropertyModel SelectedProperty { get; set; }
        Task<ContractInfo> GetContractInfos(string contractNumber);
    }
}
