/*
 * Lists the phases or buildings of one project that still have available units.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IPhaseBuildingService
    {
        Task<IEnumerable<PhaseBuilding>> GetWithAvailableUnitsAsync(string projectCode);
    }
}
