using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ITurnoverFeeService
    {
        BuyerPropertyModel SelectedProperty { get; set; }
        Task<IEnumerable<ContractTurnoverFee>> GetTurnoverFeeById(string contractNumber);
    }
}
