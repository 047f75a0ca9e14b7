/*
 * Returns two fixed locations, Angono (code "1") and Antipolo (code "2"), in a new list each call,
 * wrapped in an already completed task.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockLocationService : ILocationService
    {
        public Task<IEnumerable<Location>> GetAsync()
        {
            List<Location> list = new List<Location>();
            list.Add(new Location()
            {
                Code = "1",
                Name = "Angono"
            });
            list.Add(new Location()
            {
                Code = "2",
                Name = "Antipolo"
            });
            // The cast is required because Task.FromResult would otherwise infer
            // Task<List<Location>>, which does not convert to the declared
            // Task<IEnumerable<Location>>.
            return Task.FromResult((IEnumerable<Location>)list);
        }

        public Task<IEnumerable<Location>> GetWithAvailableUnitsAsync()
        {
            throw new System.NotImplementedException();
        }
    }
}
