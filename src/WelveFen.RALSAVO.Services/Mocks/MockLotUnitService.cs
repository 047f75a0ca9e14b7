/*
 * Supplies lot units from an in-memory table of six rows built once per instance in the
 * constructor. Each row flattens one path of the location, project, phase or building, block or
 * floor, and lot or unit hierarchy, holding every level both as a code string and as a nested
 * object with the same code. GetLotUnitAsync reads that table without changing it, selecting rows
 * by block or floor code, so repeated calls with the same code return the same units. Location
 * codes and names match those served by MockLocationService.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockLotUnitService : ILotUnitService
    {
        /// <summary>
        /// Rows are matched only on their BlockFloorCode string and only LotUnit is ever returned,
        /// so the other codes and nested objects are carried in each row but never read by this
        /// class.
        /// </summary>
        private readonly List<Filter> _list;

        /// <summary>
        /// Populates _list once; GetLotUnitAsync relies on it being non-null, which this assignment
        /// to a readonly field holds for the instance's whole lifetime.
        /// </summary>
        public MockLotUnitService()
        {
            // Block or floor codes 301 to 306 each occur in exactly one row, so a lookup by any of
            // them yields one lot unit. Lot unit code 405 occurs under both block 305 (L33A,
            // Angono) and block 306 (Lot 3, Antipolo); lookups never use lot unit codes, so the
            // two rows stay apart.
            _list = new List<Filter>()
            {
                new Filter
                {
                    // Each code string repeats the Code of the nested object beside it, for
                    // example LocationCode "1" with Location.Code "1". Filtering reads only the
                    // string, so changing one without the other makes what is matched disagree
                    // with what the object holds.
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "101",
                    Project = new Project
                    {
                        Code = "101",
                        LongName = "The Grove",
                        ShortName = "The Grove"
                    },
                    PhaseBuildingCode = "201",
                    PhaseBuilding = new PhaseBuilding
                    {
                        Code = "201",
                        LongName = "Phase 1",
                        ShortName = "Phase 1"
                    },
                    BlockFloorCode = "301",
                    BlockFloor = new BlockFloorCluster
                    {
                        Code = "301",
                        LongName = "Block 2",
                        ShortName = "Block 2"
                    },
                    LotUnitCode = "401",
                    LotUnit = new LotUnit
                    {
                        Code = "401",
                        Name = "Lot 4",
                        ReferenceObject = "2020INVUNT0000000001",
                    },
                },
                new Filter
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "102",
                    Project = new Project
                    {
                        Code = "102",
                        LongName = "Mission Hills",
                        ShortName = "Mission Hills"
                    },
                    PhaseBuildingCode = "202",
                    PhaseBuilding = new PhaseBuilding
                    {
                        Code = "202",
                        LongName = "Sta.Catalina 1",
                        ShortName = "Sta. Catalina 1"
                    },
                    BlockFloorCode = "302",
                    BlockFloor = new BlockFloorCluster
                    {
                        Code = "302",
                        LongName = "B2",
                        ShortName = "B2"
                    },
                    LotUnitCode = "402",
                    LotUnit = new LotUnit
                    {
                        Code = "402",
                        Name = "L30A",
                        ReferenceObject = "2020INVUNT0000000002",
                    },
                },
                new Filter
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "102",
                    Project = new Project
                    {
                        Code = "102",
                        LongName = "Mission Hills",
                        ShortName = "Mission Hills"
                    },
                    PhaseBuildingCode = "203",
                    PhaseBuilding = new PhaseBuilding
                    {
                        Code = "203",
                        LongName = "Sta.Catalina 2",
                        ShortName = "Sta. Catalina 2"
                    },
                    BlockFloorCode = "303",
                    BlockFloor = new BlockFloorCluster
                    {
                        Code = "303",
                        LongName = "B3",
                        ShortName = "B3"
                    },
                    LotUnitCode = "403",
                    LotUnit = new LotUnit
                    {
                        Code = "403",
                        Name = "L31A",
                        ReferenceObject = "2020INVUNT0000000003",
                    },
                },
                new Filter
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "102",
                    Project = new Project
                    {
                        Code = "102",
                        LongName = "Mission Hills",
                        ShortName = "Mission Hills"
                    },
                    PhaseBuildingCode = "204",
                    PhaseBuilding = new PhaseBuilding
                    {
                        Code = "204",
                        LongName = "Sta.Catalina 3",
                        ShortName = "Sta. Catalina 3"
                    },
                    BlockFloorCode = "304",
                    BlockFloor = new BlockFloorCluster
                    {
                        Code = "304",
                        LongName = "B4",
                        ShortName = "B4"
                    },
                    LotUnitCode = "404",
                    LotUnit = new LotUnit
                    {
                        Code = "404",
                        Name = "L32A",
                        ReferenceObject = "2020INVUNT0000000004",
                    },
                },
                new Filter
                {
                    LocationCode = "1",
                    Location = new Location
                    {
                        Code = "1",
                        Name = "Angono"
                    },
                    ProjectCode = "103",
                    Project = new Project
                    {
                        Code = "103",
                        LongName = "Forest Farm",
                        ShortName = "Forest Farm"
                    },
                    PhaseBuildingCode = "205",
                    PhaseBuilding = new PhaseBuilding
                    {
                        Code = "205",
                        LongName = "Phase 1",
                        ShortName = "Phase 1"
                    },
                    BlockFloorCode = "305",
                    BlockFloor = new BlockFloorCluster
                    {
                        Code = "305",
                        LongName = "B2",
                        ShortName = "B2"
                    },
                    LotUnitCode = "405",
                    LotUnit = new LotUnit
                    {
                        Code = "405",
                        Name = "L33A",
                        ReferenceObject = "2020INVUNT0000000005",
                    },
                },
                new Filter
                {
                    LocationCode = "2",
                    Location = new Location
                    {
                        Code = "2",
                        Name = "Antipolo"
                    },
                    ProjectCode = "104",
                    Project = new Project
                    {
                        Code = "104",
                        LongName = "Anila Park Residences",
                        ShortName = "Anila Park"
                    },
                    PhaseBuildingCode = "206",
                    PhaseBuilding = new PhaseBuilding
                    {
                        Code = "206",
                        LongName = "Phase 1A",
                        ShortName = "Phase 1A"
                    },
                    BlockFloorCode = "306",
                    BlockFloor = new BlockFloorCluster
                    {
                        Code = "306",
                        LongName = "Block 2",
                        ShortName = "Block 2"
                    },
                    LotUnitCode = "405",
                    LotUnit = new LotUnit
                    {
                        Code = "405",
                        Name = "Lot 3",
                        ReferenceObject = "2020INVUNT0000000006",
                    },
                },
            };
        }

        /// <summary>
        /// Returns the lot units of every row whose BlockFloorCode equals the argument under
        /// ordinal string equality, sorted by Name. For "302" only the Mission Hills row matches
        /// and the result is the single unit L30A; an unknown code, an empty string or null match
        /// no row and give an empty sequence rather than an error.
        /// </summary>
        public async Task<IEnumerable<LotUnit>> GetLotUnitAsync(string blockFloorCode)
        {
            // Awaiting the delay makes the method hand back an incomplete task and resume about 10
            // ms later, so callers' continuations run after the delay rather than inline.
            await Task.Delay(10);
            // The query is deferred: Where, Select and OrderBy run only when the caller enumerates
            // the result, and again on each enumeration. OrderBy uses the default culture-aware
            // string comparer, so "L30A" sorts before "L31A", and rows with equal names keep their
            // table order because OrderBy is stable.
            return _list.Where(x => x.BlockFloorCode == blockFloorCode).Select(p => p.LotUnit)
                .OrderBy(p => p.Name);
        }
    }
}
