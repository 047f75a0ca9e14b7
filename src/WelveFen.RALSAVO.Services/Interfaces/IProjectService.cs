/*
 * Lists projects that have available units, either all of them or only those in a given location.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IProjectService
    {
        Task<IEnumerable<Project>> GetWithAvailableUnitsAsync();
        Task<IEnumerable<Project>> GetWithAvailableUnitsByLocationAsync(string location);
    }
}
