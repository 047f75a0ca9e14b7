/*
 * Answers block/floor cluster queries from a fixed table that the constructor builds once per
 * instance. Each row links one location, project, phase/building and block/floor. Each row carries
 * plain code strings at the top level next to the full nested objects. GetAsync matches on those
 * top-level codes and returns the nested BlockFloor objects, sorted by long name. It answers after
 * a short awaited delay, so callers resume asynchronously.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    /// <summary>
    /// After the constructor, no member of this class changes _list; GetAsync only reads it.
    /// </summary>
    public class MockBlockFloorService : IBlockFloorClusterService
    {
        /// <summary>
        /// Holds one row per block/floor. Every row builds its own Location, Project and
        /// PhaseBuilding instances, so rows that share a code (project 102 appears three times)
        /// hold equal values in distinct objects. Comparing those objects by reference would treat
        /// them as different.
        /// </summary>
        private readonly List<Filter> _list;
        public MockBlockFloorService()
        {
            // There are six rows in all. Projects 101, 103 and 104 each have one phase, and
            // project 102 has three phases (202, 203, 204). Every phase has exactly one block, so
            // a GetAsync call returns at most one cluster unless rows sharing a project and phase
            // pair are added.
            _list = new List<Filter>()
            {
                new Filter()
                {
                    // GetAsync compares the top-level code strings and returns the nested objects.
                    // When editing a row, keep ProjectCode equal to Project.Code,
                    // PhaseBuildingCode equal to PhaseBuilding.Code and BlockFloorCode equal to
                    // BlockFloor.Code, or a query will return a cluster under the wrong codes.
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "101",
                    Project = new Project()
                    {
                        Code = "101",
                        LongName = "The Grove",
                        ShortName = "The Grove"
                    },
                    PhaseBuildingCode = "201",
                    PhaseBuilding = new PhaseBuilding()
                    {
                        Code = "201",
                        LongName = "Phase 1",
                        ShortName = "Phase 1"
                    },
                    BlockFloorCode = "301",
                    BlockFloor = new BlockFloorCluster()
                    {
                        Code = "301",
                        LongName = "Block 2",
                        ShortName = "Block 2"
                    }
                },
                new Filter()
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "102",
                    Project = new Project()
                    {
                        Code = "102",
                        LongName = "Mission Hills",
                        ShortName = "Mission Hills"
                    },
                    PhaseBuildingCode = "202",
                    PhaseBuilding = new PhaseBuilding()
                    {
                        Code = "202",
                        LongName = "Sta.Catalina 1",
                        ShortName = "Sta. Catalina 1"
                    },
                    BlockFloorCode = "302",
                    BlockFloor = new BlockFloorCluster()
                    {
                        Code = "302",
                        LongName = "B2",
                        ShortName = "B2"
                    }
                },
                new Filter()
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "102",
                    Project = new Project()
                    {
                        Code = "102",
                        LongName = "Mission Hills",
                        ShortName = "Mission Hills"
                    },
                    PhaseBuildingCode = "203",
                    PhaseBuilding = new PhaseBuilding()
                    {
                        Code = "203",
                        LongName = "Sta.Catalina 2",
                        ShortName = "Sta. Catalina 2"
                    },
                    BlockFloorCode = "303",
                    BlockFloor = new BlockFloorCluster()
                    {
                        Code = "303",
                        LongName = "B3",
                        ShortName = "B3"
                    }
                },
                new Filter()
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "102",
                    Project = new Project()
                    {
                        Code = "102",
                        LongName = "Mission Hills",
                        ShortName = "Mission Hills"
                    },
                    PhaseBuildingCode = "204",
                    PhaseBuilding = new PhaseBuilding()
                    {
                        Code = "204",
                        LongName = "Sta.Catalina 3",
                        ShortName = "Sta. Catalina 3"
                    },
                    BlockFloorCode = "304",
                    BlockFloor = new BlockFloorCluster()
                    {
                        Code = "304",
                        LongName = "B4",
                        ShortName = "B4"
                    }
                },
                new Filter()
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "103",
                    Project = new Project()
                    {
                        Code = "103",
                        LongName = "Forest Farm",
                        ShortName = "Forest Farm"
                    },
                    PhaseBuildingCode = "205",
                    PhaseBuilding = new PhaseBuilding()
                    {
                        Code = "205",
                        LongName = "Phase 1",
                        ShortName = "Phase 1"
                    },
                    BlockFloorCode = "305",
                    BlockFloor = new BlockFloorCluster()
                    {
                        Code = "305",
                        LongName = "B2",
                        ShortName = "B2"
                    }
                },
                new Filter()
                {
                    LocationCode = "2",
                    Location = new Location
                    {
                        Code = "2",
                        Name = "Antipolo"
                    },
                    ProjectCode = "104",
                    Project = new Project()
                    {
                        Code = "104",
                        LongName = "Anila Park Residences",
                        ShortName = "Anila Park"
                    },
                    PhaseBuildingCode = "206",
                    PhaseBuilding = new PhaseBuilding()
                    {
                        Code = "206",
                        LongName = "Phase 1A",
                        ShortName = "Phase 1A"
                    },
                    BlockFloorCode = "306",
                    BlockFloor = new BlockFloorCluster()
                    {
                        Code = "306",
                        LongName = "Block 2",
                        ShortName = "Block 2"
                    }
                }
            };
        }



        /// <summary>
        /// Looks up clusters for one project and phase/building pair; the location code plays no
        /// part in the match.
        /// </summary>
        public async Task<IEnumerable<BlockFloorCluster>> GetAsync(string projectCode, string phaseBuildingCode)
        {
            // Task.Delay(10) does not finish synchronously, so the returned task completes only
            // after about ten milliseconds and callers never receive an already-finished task.
            await Task.Delay(10);
            // Both codes are compared with ordinal, case-sensitive string equality.
            // GetAsync("102", "203") keeps only the third row and yields [B3], while ("102",
            // "205") or a null argument yields an empty sequence rather than null. The query is
            // deferred, so it runs over _list each time the result is enumerated, and OrderBy
            // sorts LongName with the current culture's string comparison.
            return _list.Where(x => x.ProjectCode == projectCode && x.PhaseBuildingCode == phaseBuildingCode).Select(p => p.BlockFloor).OrderBy(p => p.LongName);
        }

        public Task<IEnumerable<BlockFloorCluster>> GetWithAvailableUnitsAsync(string projectCode, string phaseBuildingCode)
        {
            throw new System.NotImplementedException();
        }
    }
}
