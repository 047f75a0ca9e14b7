/*
 * Stands in for IProjectService with four hard-coded Filter rows. GetByLocationAsync rebuilds them
 * on each call, keeps those whose LocationCode equals the argument, and returns their Project
 * objects sorted by LongName.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockProjectService : IProjectService
    {
        /// <summary>
        /// For "1" this yields Forest Farm, Mission Hills and The Grove, and for "2" only Anila
        /// Park Residences. Any other code, null included, yields an empty sequence. The query is
        /// deferred until the caller enumerates it.
        /// </summary>
        public async Task<IEnumerable<Project>> GetByLocationAsync(string locationCode)
        {
            await Task.Delay(10);
            return GetProjects()
                .Where(x => x.LocationCode == locationCode)
                .Select(p => p.Project)
                .OrderBy(p => p.LongName);
        }

        #region DUMMY DATA
        private List<Filter> GetProjects()
        {
            // The project codes 101 to 104 are the same ones MockPhaseBuildingService filters on,
            // so a Code taken from this list can be passed there as projectCode.
            var list = new List<Filter>
            {
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "101", Project = new Project { Code = "101", LongName = "The Grove", ShortName = "The Grove"} },
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "102", Project = new Project { Code = "102", LongName = "Mission Hills", ShortName = "Mission Hills" } },
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "103", Project = new Project { Code = "103", LongName = "Forest Farm", ShortName = "Forest Farm" } },
                new Filter { LocationCode = "2", Location = new Location { Code = "2", Name = "Antipolo" }, ProjectCode = "104", Project = new Project { Code = "104", LongName = "Anila Park Residences", ShortName = "Anila Park" } },
            };

            return list;
        }

        #endregion

        public Task<IEnumerable<Project>> GetWithAvailableUnitsAsync()
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<Project>> GetWithAvailableUnitsByLocationAsync(string location)
        {
            throw new NotImplementedException();
        }
    }
}
