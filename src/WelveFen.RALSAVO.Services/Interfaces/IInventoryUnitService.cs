/*
 * Lists available units for a project, phase-building and block-floor-cluster, fetches one unit by
 * reference object, and holds a selected unit string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IInventoryUnitService
    {
        string SelectedUnit { get; set; }
        Task<IEnumerable<InventoryUnit>> GetAvailableUnits(string projectCode, string phaseBuildingCode, string blockFloorClusterCode);
        Task<InventoryUnit> GetUnitInfo(string referenceObject);
    }
}
