/*
 * Answers inventory-unit queries from a built-in sample set, behind IInventoryUnitService, instead
 * of from a data store. Every query that returns data first calls the private parameterless
 * GetUnits. That method builds sixteen fresh top-level InventoryUnit objects on each call, so
 * nothing carries over between calls, and any change a caller makes to a returned unit is gone on
 * the next query. GetAvailableUnits filters the list by project, phase-building and
 * block-floor-cluster codes, and GetUnitInfo picks one unit by reference. The search and listing
 * methods hand back the whole list. Results come as already-completed tasks, so awaiting them does
 * no real asynchronous work.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Mocks
{
    /// <summary>
    /// The only state kept on an instance is SelectedUnit. The sample data lives in local variables
    /// of GetUnits, so two instances, or two calls on one instance, always see identical but
    /// separate objects.
    /// </summary>
    public class MockInventoryUnitService : IInventoryUnitService
    {
        /// <summary>
        /// Returns the units whose codes match all three filters, where an empty string for a
        /// filter matches every unit at that level. For example, ("102", "", "") keeps only the
        /// three Mission Hills units, the ones ending 0002, 0003 and 0004. ("", "205", "") keeps
        /// the Forest Farm and Anila Park units, because both share phase-building code 205.
        /// ("0000000173", "0000000578", "0000007202") keeps all ten Unit 16xx entries.
        /// </summary>
        public Task<IEnumerable<InventoryUnit>> GetAvailableUnits(string projectCode, string phaseBuildingCode, string blockFloorClusterCode)
        {
            try
            {
                // Each clause compares with == against the literal "" only, so a null argument is
                // not treated as a wildcard. Every sample unit has a non-null code, so a null
                // filter matches nothing and the result is an empty sequence. The codes are
                // compared ordinally and case-sensitively. Leading zeros count, so "173" does not
                // match "0000000173".
                var inventoryUnits = GetUnits()
                    .Where(u => (projectCode == "" || u.Project.Code == projectCode) &&
                                (phaseBuildingCode == "" || u.PhaseBuilding.Code == phaseBuildingCode) &&
                                (blockFloorClusterCode == "" || u.BlockFloorCluster.Code == blockFloorClusterCode))
                    .ToList();

                // ToList above forces the Where to run here, inside the try. Without it the filter
                // would be deferred and would run only when the caller enumerates, after this
                // method has returned. AsEnumerable only changes the static type to match the
                // interface. FromResult wraps the list in a task that is already complete.
                return Task.FromResult(inventoryUnits.AsEnumerable());
            }
            catch(System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A plain auto-property whose value is kept per instance. None of the queries in this
        /// class read it, so setting it does not change what they return.
        /// </summary>
        public string SelectedUnit
        {
            get; set;
        }

        /// <summary>
        /// Builds the sample list and returns all sixteen top-level units, in the order GetUnits
        /// adds them. The result is the same whatever searchKey, offset and pageLength are passed.
        /// </summary>
        public Task<IEnumerable<InventoryUnit>> GetAvailableUnitsWithSearchKey(string searchKey, int offset, int pageLength)
        {
            var units = GetUnits();

            return Task.FromResult(units.AsEnumerable());
        }

        /// <summary>
        /// Looks up one unit by its ReferenceObject and falls back to the first sample unit, so the
        /// returned task's result is never null. For example, "2020INVUNT0000000003" returns the
        /// Mission Hills unit L310A. An unknown or null reference returns Unit 1601, reference
        /// ...8881.
        /// </summary>
        public Task<InventoryUnit> GetUnitInfo(string referenceObject)
        {
            var units = GetUnits();

            // Only the top-level list is searched. The three nested copies that share reference
            // "2014INVUNT0000008881" sit inside Unit 1601's AdjoiningUnits, so a lookup of that
            // reference returns the outer Unit 1601 object, never one of its copies.
            var result = units.Where(u => u.ReferenceObject == referenceObject).FirstOrDefault();

            // Null here means no unit carried the requested reference. That includes a null
            // referenceObject, since every sample unit has a non-null ReferenceObject.
            if (result == null)
            {
                // GetUnits always adds sixteen units, so FirstOrDefault here yields Unit 1601 and
                // never null. This keeps callers from having to handle a missing unit when they
                // use this class.
                result = units.FirstOrDefault();
            }

            return Task.FromResult(result);
        }

        /// <summary>
        /// Returns the full sample list whatever the three codes are. This differs from
        /// GetAvailableUnits: for ("102", "", "") that method yields three units, while this
        /// overload yields all sixteen.
        /// </summary>
        public Task<IEnumerable<InventoryUnit>> GetUnits(string projectCode, string phaseBuildingCode, string blockFloorClusterCode)
        {
            var units = GetUnits();

            return Task.FromResult(units.AsEnumerable());
        }

        /// <summary>
        /// Same result as GetAvailableUnitsWithSearchKey: all sixteen top-level units, in build
        /// order, in a completed task.
        /// </summary>
        public Task<IEnumerable<InventoryUnit>> GetUnitsWithSearchKey(string searchKey, int offset, int pageLength)
        {
            var units = GetUnits();

            return Task.FromResult(units.AsEnumerable());
        }

        /// <summary>
        /// Builds the sample inventory from scratch on every call, making new objects each time.
        /// Order matters here: the first unit added becomes GetUnitInfo's fallback, and add order
        /// is the order every list-returning query yields. The ten Unit 1601–1612 entries share one
        /// project, phase-building and floor. The last six each use short numeric codes.
        /// </summary>
        private List<InventoryUnit> GetUnits()
        {
            // The top-level list that callers search and filter. Units placed only in another
            // unit's AdjoiningUnits are not added here.
            var inventoryUnits = new List<InventoryUnit>();

            // Unit 1601, reference ...8881, is the first unit added to the top-level list.
            // GetUnitInfo therefore returns it for any unmatched reference, and every full-list
            // query yields it first. It is the only sample unit given AdjoiningUnits.
            var adjoiningInventoryUnit20 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008881",
                InventoryUnitNumber = "0000000824",
                LotUnitName = "Unit 1601",
            };
            // Project code "0000000173", phase-building code "0000000578" (below) and
            // block-floor-cluster code "0000007202" recur unchanged on all ten 100 West units.
            // Passing these three codes to GetAvailableUnits therefore returns exactly those ten.
            adjoiningInventoryUnit20.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit20.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit20.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            // ProductType "0004" is set identically on all sixteen top-level units and on the
            // nested copies, so no query here can tell units apart by product type.
            adjoiningInventoryUnit20.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            // ProductSubType is the field that varies among the 100 West units. Most are "02BR";
            // Units 1604, 1606 and 1611 use "01BR".
            adjoiningInventoryUnit20.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            // Every unit built in this method gets the same allocation, code "0000000079".
            adjoiningInventoryUnit20.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            // The list that becomes Unit 1601's AdjoiningUnits. It receives the three copies built
            // next, and unit 20 itself is never added to it.
            var adjoiningInventoryUnits20 = new List<InventoryUnit>();

            // A separate object with the same reference, number, name and codes as unit 20. A
            // caller comparing by ReferenceObject sees these copies as the same unit, while
            // reference equality sees different objects.
            var adjoiningInventoryUnit21 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008881",
                InventoryUnitNumber = "0000000824",
                LotUnitName = "Unit 1601",
            };
            adjoiningInventoryUnit21.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit21.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit21.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit21.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit21.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit21.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            // Each copy is added only to the nested list. That keeps it out of the top-level
            // results, out of GetAvailableUnits filtering and out of GetUnitInfo lookups.
            adjoiningInventoryUnits20.Add(adjoiningInventoryUnit21);

            var adjoiningInventoryUnit22 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008881",
                InventoryUnitNumber = "0000000824",
                LotUnitName = "Unit 1601",
            };
            adjoiningInventoryUnit22.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit22.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit22.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit22.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit22.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit22.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            // Second copy into the nested list. At this point it holds two entries.
            adjoiningInventoryUnits20.Add(adjoiningInventoryUnit22);

            var adjoiningInventoryUnit23 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008881",
                InventoryUnitNumber = "0000000824",
                LotUnitName = "Unit 1601",
            };
            adjoiningInventoryUnit23.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit23.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit23.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit23.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit23.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit23.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            // Third and last copy added, so Unit 1601 ends with three adjoining entries.
            adjoiningInventoryUnits20.Add(adjoiningInventoryUnit23);

            // Attaches the nested list to unit 20 only. The copies themselves get no
            // AdjoiningUnits from this code, so the nesting is one level deep.
            adjoiningInventoryUnit20.AdjoiningUnits = adjoiningInventoryUnits20;

            // Unit 1601 enters the top-level list first. The copies stay reachable only through
            // its AdjoiningUnits.
            inventoryUnits.Add(adjoiningInventoryUnit20);

            // Unit 1603, reference ...8883, number 0000000826. Like every unit after unit 20, it
            // is given no AdjoiningUnits.
            var adjoiningInventoryUnit32 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008883",
                InventoryUnitNumber = "0000000826",
                LotUnitName = "Unit 1603",
            };
            adjoiningInventoryUnit32.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit32.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit32.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit32.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit32.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit32.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit32);

            // Unit 1604, reference ...8884, on the same floor as the units above.
            var adjoiningInventoryUnit35 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008884",
                InventoryUnitNumber = "0000000827",
                LotUnitName = "Unit 1604",
            };
            adjoiningInventoryUnit35.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit35.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit35.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit35.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            // This subtype differs from its neighbours: Unit 1604 is a "01BR" unit, while most of
            // the floor is "02BR".
            adjoiningInventoryUnit35.ProductSubType = new ProductSubType
            {
                Code = "01BR",
                Name = "1BR"
            };
            adjoiningInventoryUnit35.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit35);

            // Unit 1605, reference ...8885, a "02BR" unit with the same location codes as the rest
            // of the floor.
            var adjoiningInventoryUnit38 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008885",
                InventoryUnitNumber = "0000000828",
                LotUnitName = "Unit 1605",
            };
            adjoiningInventoryUnit38.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit38.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit38.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit38.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit38.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit38.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit38);

            // Unit 1606, reference ...8886, the second "01BR" entry on this floor.
            var adjoiningInventoryUnit39 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008886",
                InventoryUnitNumber = "0000000829",
                LotUnitName = "Unit 1606",
            };
            adjoiningInventoryUnit39.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit39.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit39.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit39.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit39.ProductSubType = new ProductSubType
            {
                Code = "01BR",
                Name = "1BR"
            };
            adjoiningInventoryUnit39.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit39);

            // Unit 1608, reference ...8888, number 0000000831. The list has no Unit 1607 and no
            // reference ...8887, so the references are not contiguous.
            var adjoiningInventoryUnit40 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008888",
                InventoryUnitNumber = "0000000831",
                LotUnitName = "Unit 1608",
            };
            adjoiningInventoryUnit40.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit40.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit40.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit40.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit40.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit40.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit40);

            // Unit 1609, reference ...8889, a "02BR" unit on the shared floor codes.
            var adjoiningInventoryUnit41 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008889",
                InventoryUnitNumber = "0000000832",
                LotUnitName = "Unit 1609",
            };
            adjoiningInventoryUnit41.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit41.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit41.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit41.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit41.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit41.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit41);

            // Unit 1610, reference ...8890, a "02BR" unit on the shared floor codes.
            var adjoiningInventoryUnit42 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008890",
                InventoryUnitNumber = "0000000833",
                LotUnitName = "Unit 1610",
            };
            adjoiningInventoryUnit42.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit42.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit42.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit42.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit42.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit42.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit42);

            // Unit 1611, reference ...8891, the third and last "01BR" entry among the 100 West
            // units.
            var adjoiningInventoryUnit43 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008891",
                InventoryUnitNumber = "0000000834",
                LotUnitName = "Unit 1611",
            };
            adjoiningInventoryUnit43.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit43.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit43.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit43.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit43.ProductSubType = new ProductSubType
            {
                Code = "01BR",
                Name = "1BR"
            };
            adjoiningInventoryUnit43.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(adjoiningInventoryUnit43);

            // Unit 1612, reference ...8892, the last of the ten units filed under project
            // "0000000173".
            var adjoiningInventoryUnit44 = new InventoryUnit
            {
                ReferenceObject = "2014INVUNT0000008892",
                InventoryUnitNumber = "0000000835",
                LotUnitName = "Unit 1612",
            };
            adjoiningInventoryUnit44.Project = new Project
            {
                Code = "0000000173",
                ShortName = "100 West",
                LongName = "100 West Makati"
            };

            adjoiningInventoryUnit44.PhaseBuilding = new PhaseBuilding
            {
                Code = "0000000578",
                ShortName = "100 West",
                LongName = "100 West Makati Tower"
            };

            adjoiningInventoryUnit44.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "0000007202",
                ShortName = "16th Floor",
                LongName = "16th Floor Residential"
            };
            adjoiningInventoryUnit44.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            adjoiningInventoryUnit44.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            adjoiningInventoryUnit44.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            // After this add the list holds ten units, all answering to the same three location
            // codes.
            inventoryUnits.Add(adjoiningInventoryUnit44);

            // The remaining six units use a different reference prefix and short three-digit codes
            // for project, phase-building and block. Each of them sits in its own phase-building,
            // except for the code 205 pair at the end.
            var inventoryUnit45 = new InventoryUnit
            {
                ReferenceObject = "2020INVUNT0000000001",
                InventoryUnitNumber = "0000000001",
                LotUnitName = "Lot 4",
            };
            // Project "101" is used only by Lot 4, so filtering on "101" returns a single unit.
            inventoryUnit45.Project = new Project
            {
                Code = "101",
                ShortName = "The Grove",
                LongName = "The Grove"
            };

            inventoryUnit45.PhaseBuilding = new PhaseBuilding
            {
                Code = "201",
                ShortName = "P1",
                LongName = "Phase 1"
            };

            inventoryUnit45.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "301",
                ShortName = "Block 2",
                LongName = "Block 2"
            };
            inventoryUnit45.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            inventoryUnit45.ProductSubType = new ProductSubType
            {
                Code = "02BR",
                Name = "2BR"
            };
            inventoryUnit45.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(inventoryUnit45);

            // The first of three Mission Hills units under project "102". Each has its own
            // phase-building code (202, 203, 204) and block code (302, 303, 304). A filter on
            // "102" with empty phase and block returns all three, while adding phase "203" narrows
            // the result to L310A alone.
            var inventoryUnit46 = new InventoryUnit
            {
                ReferenceObject = "2020INVUNT0000000002",
                InventoryUnitNumber = "0000000002",
                LotUnitName = "L30A",
            };
            inventoryUnit46.Project = new Project
            {
                Code = "102",
                ShortName = "Mission Hills",
                LongName = "Mission Hills"
            };

            // Phase-building code "202" with block "302" identifies L30A uniquely among the sample
            // units.
            inventoryUnit46.PhaseBuilding = new PhaseBuilding
            {
                Code = "202",
                ShortName = "Sta.Catalina 1",
                LongName = "Sta.Catalina 1"
            };

            inventoryUnit46.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "302",
                ShortName = "Block 2",
                LongName = "Block 2"
            };
            inventoryUnit46.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            inventoryUnit46.ProductSubType = new ProductSubType
            {
                Code = "03BR",
                Name = "3BR"
            };
            inventoryUnit46.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(inventoryUnit46);

            // L310A, reference ...0003, second Mission Hills unit, in phase "203" and block "303".
            var inventoryUnit47 = new InventoryUnit
            {
                ReferenceObject = "2020INVUNT0000000003",
                InventoryUnitNumber = "0000000003",
                LotUnitName = "L310A",
            };
            inventoryUnit47.Project = new Project
            {
                Code = "102",
                ShortName = "Mission Hills",
                LongName = "Mission Hills"
            };

            inventoryUnit47.PhaseBuilding = new PhaseBuilding
            {
                Code = "203",
                ShortName = "Sta.Catalina 2",
                LongName = "Sta.Catalina 2"
            };

            inventoryUnit47.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "303",
                ShortName = "Block 3",
                LongName = "Block 3"
            };
            inventoryUnit47.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            inventoryUnit47.ProductSubType = new ProductSubType
            {
                Code = "03BR",
                Name = "3BR"
            };
            inventoryUnit47.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(inventoryUnit47);

            // L320A, reference ...0004, third Mission Hills unit, in phase "204" and block "304".
            var inventoryUnit48 = new InventoryUnit
            {
                ReferenceObject = "2020INVUNT0000000004",
                InventoryUnitNumber = "0000000004",
                LotUnitName = "L320A",
            };
            inventoryUnit48.Project = new Project
            {
                Code = "102",
                ShortName = "Mission Hills",
                LongName = "Mission Hills"
            };

            inventoryUnit48.PhaseBuilding = new PhaseBuilding
            {
                Code = "204",
                ShortName = "Sta.Catalina 3",
                LongName = "Sta.Catalina 3"
            };

            inventoryUnit48.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "304",
                ShortName = "Block 4",
                LongName = "Block 4"
            };
            inventoryUnit48.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            inventoryUnit48.ProductSubType = new ProductSubType
            {
                Code = "03BR",
                Name = "3BR"
            };
            inventoryUnit48.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(inventoryUnit48);

            // L330A, reference ...0005, the only unit under project "103".
            var inventoryUnit49 = new InventoryUnit
            {
                ReferenceObject = "2020INVUNT0000000005",
                InventoryUnitNumber = "0000000005",
                LotUnitName = "L330A",
            };
            inventoryUnit49.Project = new Project
            {
                Code = "103",
                ShortName = "Forest Farm",
                LongName = "Forest Farm"
            };

            // Phase-building code "205" and block code "305" are reused by the Anila Park unit
            // below under a different project.
            inventoryUnit49.PhaseBuilding = new PhaseBuilding
            {
                Code = "205",
                ShortName = "Phase 1",
                LongName = "Phase 1"
            };

            inventoryUnit49.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "305",
                ShortName = "B2",
                LongName = "B2"
            };
            inventoryUnit49.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            inventoryUnit49.ProductSubType = new ProductSubType
            {
                Code = "03BR",
                Name = "3BR"
            };
            inventoryUnit49.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(inventoryUnit49);

            // L340A, reference ...0006, the only unit under project "104".
            var inventoryUnit50 = new InventoryUnit
            {
                ReferenceObject = "2020INVUNT0000000006",
                InventoryUnitNumber = "0000000006",
                LotUnitName = "L340A",
            };
            inventoryUnit50.Project = new Project
            {
                Code = "104",
                ShortName = "Anila Park",
                LongName = "Anila Park Residences"
            };

            // Reuses phase-building code "205" with a different name from the Forest Farm unit's.
            // GetAvailableUnits matches only the Code strings, so ("", "205", "305") returns both
            // L330A and L340A. Narrowing to one of them requires the project code as well, for
            // example ("104", "205", "") yields only L340A.
            inventoryUnit50.PhaseBuilding = new PhaseBuilding
            {
                Code = "205",
                ShortName = "Phase 1A",
                LongName = "Phase 1A"
            };

            inventoryUnit50.BlockFloorCluster = new BlockFloorCluster
            {
                Code = "305",
                ShortName = "B2",
                LongName = "B2"
            };
            inventoryUnit50.ProductType = new ProductType
            {
                Code = "0004",
                Name = "Condominium Unit"
            };
            inventoryUnit50.ProductSubType = new ProductSubType
            {
                Code = "03BR",
                Name = "3BR"
            };
            inventoryUnit50.Allocation = new Allocation
            {
                Code = "0000000079",
                Name = "Demo Inventory"
            };

            inventoryUnits.Add(inventoryUnit50);

            // Returns the list with sixteen top-level units: ten under project "0000000173"
            // followed by six with short codes. Each caller receives its own newly built list.
            return inventoryUnits;
        }

        public Task<IEnumerable<InventoryUnit>> GetUnitsByPhaseBuilding(string projectCode, string phaseBuildingCode)
        {
            throw new System.NotImplementedException();
        }

        public Task<IEnumerable<InventoryUnit>> GetAvailableUnitsByPhaseBuilding(string projectCode, string phaseBuildingCode)
        {
            throw new System.NotImplementedException();
        }
    }
}
