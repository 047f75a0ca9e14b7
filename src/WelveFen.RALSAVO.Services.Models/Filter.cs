/*
 * Holds selection criteria along the chain of location, project, phase or building, block or
 * floor, and lot or unit. Each level has both a code string and a model object, and the two are
 * set independently of each other.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class Filter
    {
        public string LocationCode { get; set; }
        public Location Location { get; set; }
        public string ProjectCode { get; set; }
        public Project Project { get; set; }
        public string PhaseBuildingCode { get; set; }
        public PhaseBuilding PhaseBuilding { get; set; }
        public string BlockFloorCode { get; set; }
        public BlockFloorCluster BlockFloor { get; set; }
        public string LotUnitCode { get; set; }
        public LotUnit LotUnit { get; set; }
    }
}
