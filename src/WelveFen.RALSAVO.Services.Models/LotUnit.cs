/*
 * A lot or unit lookup item that adds a reference object, an inventory unit number and a lot
 * number.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class LotUnit : BaseItemModel
    {
        public string ReferenceObject { get; set; }
        public string InventoryUnitNumber { get; set; }
        public string LotNumber { get; set; }
    }
}
