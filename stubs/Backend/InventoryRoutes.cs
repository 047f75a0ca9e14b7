// Stand-in for the RALSAVO inventory API: locations, projects, phases/buildings, blocks/floors/
// clusters and units, with the "with available units" filters. These answer bare JSON (no envelope).
// A level given as "*" (an empty path segment from the app) matches any.
namespace RalsavoBackend
{
    public static class InventoryRoutes
    {
        public static void MapInventory(this WebApplication app, Store store)
        {
            var data = store.Data;
            IEnumerable<UnitData> Available() => data.Units.Where(u => u.IsAvailable);

            app.MapGet("/api/location", () => Api.Bare(data.Locations.Select(LocationRow)));
            app.MapGet("/api/location/withavailableunits", () => Api.Bare(data.Locations
                .Where(l => Available().Any(u => LocationOf(data, u.Project) == l))
                .Select(LocationRow)));

            app.MapGet("/api/project", () => Api.Bare(data.Projects.Select(p => ProjectRow(data, p))));
            app.MapGet("/api/project/withavailableunits", () => Api.Bare(data.Projects
                .Where(p => Available().Any(u => Api.Same(u.Project, p.Code)))
                .Select(p => ProjectRow(data, p))));
            app.MapGet("/api/project/bylocation/{location}", (string location) => Api.Bare(data.Projects
                .Where(p => InLocation(data, p, location))
                .Select(p => ProjectRow(data, p))));
            app.MapGet("/api/project/bylocation/{location}/withavailableunits", (string location) => Api.Bare(data.Projects
                .Where(p => InLocation(data, p, location) && Available().Any(u => Api.Same(u.Project, p.Code)))
                .Select(p => ProjectRow(data, p))));

            app.MapGet("/api/phasebuilding/byproject/{project}", (string project) => Api.Bare(data.Phases
                .Where(p => Api.Same(p.Project, project))
                .Select(p => new { code = p.Code, longName = p.LongName, shortName = p.ShortName })));
            app.MapGet("/api/phasebuilding/byproject/{project}/withavailableunits", (string project) => Api.Bare(data.Phases
                .Where(p => Api.Same(p.Project, project) && Available().Any(u => Api.Same(u.Project, project) && Api.Same(u.Phase, p.Code)))
                .Select(p => new { code = p.Code, longName = p.LongName, shortName = p.ShortName })));

            app.MapGet("/api/blockfloorcluster/byphasebuilding/{project}/{phase}", (string project, string phase) => Api.Bare(data.Blocks
                .Where(b => Api.Same(b.Project, project) && Api.Same(b.Phase, phase))
                .Select(b => new { code = b.Code, longName = b.LongName, shortName = b.ShortName })));
            app.MapGet("/api/blockfloorcluster/byphasebuilding/{project}/{phase}/withavailableunits", (string project, string phase) => Api.Bare(data.Blocks
                .Where(b => Api.Same(b.Project, project) && Api.Same(b.Phase, phase)
                    && Available().Any(u => Api.Same(u.Project, project) && Api.Same(u.Phase, phase) && Api.Same(u.Block, b.Code)))
                .Select(b => new { code = b.Code, longName = b.LongName, shortName = b.ShortName })));

            app.MapGet("/api/InventoryUnit/search/available", (HttpRequest request) =>
            {
                var key = Api.Query(request, "searchKey");
                var offset = Math.Max(0, Api.QueryInt(request, "offset", 0));
                var length = Api.QueryInt(request, "pageLength", 10);
                var found = Available().Where(u => key.Length == 0 || Api.Has(u.LotUnitName, key) || Api.Has(u.InventoryUnitNumber, key)
                    || Api.Has(u.ReferenceObject, key) || Api.Has(data.Projects.FirstOrDefault(p => Api.Same(p.Code, u.Project))?.LongName, key));
                return Api.Bare(found.Skip(offset).Take(length > 0 ? length : 10).Select(u => UnitRow(data, u, true)));
            });
            app.MapGet("/api/InventoryUnit/{project}/{phase}/{block}/available", (string project, string phase, string block) =>
                Api.Bare(Available().Where(u => Level(u.Project, project) && Level(u.Phase, phase) && Level(u.Block, block)).Select(u => UnitRow(data, u, true))));
            app.MapGet("/api/InventoryUnit/{project}/{phase}/available", (string project, string phase) =>
                Api.Bare(Available().Where(u => Level(u.Project, project) && Level(u.Phase, phase)).Select(u => UnitRow(data, u, true))));
            app.MapGet("/api/InventoryUnit/{project}/{phase}/{block}", (string project, string phase, string block) =>
                Api.Bare(data.Units.Where(u => Level(u.Project, project) && Level(u.Phase, phase) && Level(u.Block, block)).Select(u => UnitRow(data, u, true))));
            app.MapGet("/api/InventoryUnit/{project}/{phase}", (string project, string phase) =>
                Api.Bare(data.Units.Where(u => Level(u.Project, project) && Level(u.Phase, phase)).Select(u => UnitRow(data, u, true))));
            app.MapGet("/api/InventoryUnit/{referenceObject}", (string referenceObject) =>
            {
                var unit = data.Units.FirstOrDefault(u => Api.Same(u.ReferenceObject, referenceObject));
                return unit == null
                    ? Api.Bare(new { message = $"Unit {referenceObject} not found." }, StatusCodes.Status404NotFound)
                    : Api.Bare(UnitRow(data, unit, true));
            });
        }

        private static bool Level(string value, string wanted) => wanted == "*" || Api.Same(value, wanted);

        private static object LocationRow(CodeName l) => new { code = l.Code, name = l.Name };

        private static CodeName LocationOf(BackendData data, string projectCode) =>
            data.Locations.FirstOrDefault(l => Api.Same(l.Code, data.Projects.FirstOrDefault(p => Api.Same(p.Code, projectCode))?.Location));

        /// <summary>The app passes the location's name (and sometimes its code).</summary>
        private static bool InLocation(BackendData data, ProjectData p, string location)
        {
            var l = data.Locations.FirstOrDefault(x => Api.Same(x.Code, p.Location));
            return Api.Same(p.Location, location) || (l != null && Api.Same(l.Name, location));
        }

        /// <summary>Project.Location carries the location's name (the app shows it and searches by it).</summary>
        private static object ProjectRow(BackendData data, ProjectData p) => new
        {
            code = p.Code,
            longName = p.LongName,
            shortName = p.ShortName,
            location = data.Locations.FirstOrDefault(l => Api.Same(l.Code, p.Location))?.Name ?? p.Location
        };

        private static object UnitRow(BackendData data, UnitData u, bool withAdjoining)
        {
            var project = data.Projects.FirstOrDefault(p => Api.Same(p.Code, u.Project));
            var phase = data.Phases.FirstOrDefault(p => Api.Same(p.Project, u.Project) && Api.Same(p.Code, u.Phase));
            var block = data.Blocks.FirstOrDefault(b => Api.Same(b.Project, u.Project) && Api.Same(b.Phase, u.Phase) && Api.Same(b.Code, u.Block));
            return new
            {
                referenceObject = u.ReferenceObject,
                lotUnitName = u.LotUnitName,
                inventoryUnitNumber = u.InventoryUnitNumber,
                pricing = new { totalContractPrice = u.TotalContractPrice, reservationFee = u.ReservationFee, promoCode = u.PromoCode },
                grossArea = u.GrossArea,
                inclusions = u.Inclusions,
                allocation = u.Allocation,
                project = project == null ? null : ProjectRow(data, project),
                phaseBuilding = phase == null ? null : new { code = phase.Code, longName = phase.LongName, shortName = phase.ShortName },
                blockFloorCluster = block == null ? null : new { code = block.Code, longName = block.LongName, shortName = block.ShortName },
                productType = u.ProductType,
                productSubType = u.ProductSubType,
                houseModel = u.HouseModel,
                adjoiningUnits = withAdjoining
                    ? u.AdjoiningUnits.Select(r => data.Units.FirstOrDefault(x => Api.Same(x.ReferenceObject, r))).Where(x => x != null).Select(x => UnitRow(data, x, false)).ToList()
                    : new List<object>()
            };
        }
    }
}
