/*
 * Describes one priced unit, with its names and number, pricing, area and inclusions. It also
 * holds the lookup items it belongs to, from allocation and project down to house model. A unit
 * can list other InventoryUnit objects as adjoining, which forms a nested structure.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System.Collections.Generic;

    public class InventoryUnit
    {
        /// <summary>
        /// The constructor starts AdjoiningUnits as an empty list, so callers can enumerate it
        /// without a null check. A later assignment of null would still replace the list.
        /// </summary>
        public InventoryUnit()
        {
            AdjoiningUnits = new List<InventoryUnit>();
        }

        public string ReferenceObject { get; set; }
        public string LotUnitName { get; set; }
        public string InventoryUnitNumber { get; set; }
        public InventoryUnitPricing Pricing { get; set; }
        public decimal? GrossArea { get; set; }
        public string Inclusions { get; set; }
        public Allocation Allocation { get; set; }
        public Project Project { get; set; }
        public PhaseBuilding PhaseBuilding { get; set; }
        public BlockFloorCluster BlockFloorCluster { get; set; }
        public ProductType ProductType { get; set; }
        public ProductSubType ProductSubType { get; set; }
        public HouseModel HouseModel { get; set; }
        public IEnumerable<InventoryUnit> AdjoiningUnits { get; set; }
    }
}
