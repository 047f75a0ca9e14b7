/*
 * Declares a standalone class, implementing no interface, whose single method is typed as an
 * asynchronous source of inventory units.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System.Threading.Tasks;
using System.Collections.Generic;
using WelveFen.RALSAVO.Services.Models.Requests;


namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockAvailableUnits
    {
        public Task<IEnumerable<InventoryUnit>> GetAvailableUnits()
        {
            return null;
        }
    }
}
