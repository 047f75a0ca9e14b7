/*
 * Stands in for IPhaseBuildingService with an in-memory table of Filter rows, each linking a
 * location, a project and one PhaseBuilding. GetAsync rebuilds that table on each call and keeps
 * the rows whose ProjectCode equals the argument. It then returns their PhaseBuilding objects
 * sorted by LongName.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockPhaseBuildingService : IPhaseBuildingService
    {

        /// <summary>
        /// Matching uses exact, case-sensitive string equality. For example, "102" yields
        /// Sta.Catalina 1, 2 and 3 in that order, while an unknown or null code yields an empty
        /// sequence rather than an error.
        /// </summary>
        public async Task<IEnumerable<PhaseBuilding>> GetAsync(string projectCode)
        {
            // Awaiting the delay means the caller always receives an incomplete task first, and
            // the result arrives about 10 ms later.
            await Task.Delay(10);
            // The query is deferred: filtering and sorting run only when the caller enumerates the
            // result, and they run again on each enumeration of the list built here.
            return GetPhaseBuilding()
                .Where(x => x.ProjectCode == projectCode)
                .Select(p => p.PhaseBuilding)
                .OrderBy(p => p.LongName);
        }

        #region DUMMY DATA
        private List<Filter> GetPhaseBuilding()
        {
            // Each row repeats its Location and Project objects in full, and project 102 has three
            // rows, one per PhaseBuilding. "Phase 1" appears under both 101 and 103 with different
            // codes, so LongName alone does not identify a PhaseBuilding.
            var list = new List<Filter>
            {
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "101", Project = new Project { Code = "101", LongName = "The Grove", ShortName = "The Grove"}, PhaseBuildingCode = "201", PhaseBuilding = new PhaseBuilding { Code = "201", LongName = "Phase 1", ShortName = "Phase 1"} },
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "102", Project = new Project { Code = "102", LongName = "Mission Hills", ShortName = "Mission Hills" }, PhaseBuildingCode = "202", PhaseBuilding = new PhaseBuilding { Code = "202", LongName = "Sta.Catalina 1", ShortName = "Sta. Catalina 1" } },
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "102", Project = new Project { Code = "102", LongName = "Mission Hills", ShortName = "Mission Hills" }, PhaseBuildingCode = "203", PhaseBuilding = new PhaseBuilding { Code = "203", LongName = "Sta.Catalina 2", ShortName = "Sta. Catalina 2" } },
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "102", Project = new Project { Code = "102", LongName = "Mission Hills", ShortName = "Mission Hills" }, PhaseBuildingCode = "204", PhaseBuilding = new PhaseBuilding { Code = "204", LongName = "Sta.Catalina 3", ShortName = "Sta. Catalina 3" } },
                new Filter { LocationCode = "1", Location = new Location { Code = "1", Name = "Angono" }, ProjectCode = "103", Project = new Project { Code = "103", LongName = "Forest Farm", ShortName = "Forest Farm" }, PhaseBuildingCode = "205", PhaseBuilding = new PhaseBuilding { Code = "205", LongName = "Phase 1", ShortName = "Phase 1" } },
                new Filter { LocationCode = "2", Location = new Location { Code = "2", Name = "Antipolo" }, ProjectCode = "104", Project = new Project { Code = "104", LongName = "Anila Park Residences", ShortName = "Anila Park" }, PhaseBuildingCode = "206", PhaseBuilding = new PhaseBuilding { Code = "206", LongName = "Phase 1A", ShortName = "Phase 1A" } },
            };

            return list;
        }
        #endregion

        public Task<IEnumerable<PhaseBuilding>> GetWithAvailableUnitsAsync(string projectCode)
        {
            throw new NotImplementedException();
        }
    }
}
