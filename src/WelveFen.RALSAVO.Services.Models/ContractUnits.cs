/*
 * Describes the unit tied to one contract. This covers its project, phase or building, block or
 * floor, lot or unit number and area, product use and type, location, and administrator contacts.
 * LotUnitArea and DateUploaded are non-nullable, so when unset they read as zero and
 * DateTime.MinValue.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using System;

    public class ContractUnits
    {
        public string ContractNumber { get; set; }
        public string Project { get; set; }
        public string PhaseBuilding { get; set; }
        public string BlockFloor { get; set; }
        public string LotUnitNumber { get; set; }
        public decimal LotUnitArea { get; set; }
        public string LinkedLCA { get; set; }
        public string ProductUse { get; set; }
        public string ProductType { get; set; }
        public string Location { get; set; }
        public string Administrator { get; set; }
        public string AdminAddress { get; set; }
        public string AdminContacts { get; set; }
        public DateTime DateUploaded { get; set; }
    }
}
