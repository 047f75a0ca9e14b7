using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IInventoryUnitService
    {
        string SelectedUnit { get; set; }
        Task<IEnumerable<InventoryUnit>> GetAvailableUnits(string projectCode, string phaseBuildingCode, string blockFloorClusterCode);
        Task<IEnumerable<InventoryUnit>> GetAvailableUnitsByPhaseBuilding(string projectCode, string phaseBuildingCode);
        Task<IEnumerable<InventoryUnit>> GetAvailableUnitsWithSearchKey(string searchKey, int offset, int pageLength);
        Task<InventoryUnit> GetUnitInfo(string referenceObject);
        Task<IEnumerable<InventoryUnit>> GetUnitsByPhaseBuilding(string projectCode, string phaseBuildingCode);
        Task<IEnumerable<InventoryUnit>> GetUnits(string projectCode, string phaseBuildingCode, string blockFloorClusterCode);
    }
}
