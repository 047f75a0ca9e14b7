using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ILotUnitService
    {
        Task<IEnumerable<LotUnit>> GetLotUnitAsync(string blockFloorCode);
    }
}
