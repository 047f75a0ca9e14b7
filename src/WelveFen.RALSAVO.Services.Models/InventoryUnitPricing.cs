/*
 * Holds a unit's total contract price and reservation fee, plus a promo code string.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class InventoryUnitPricing
    {
        public decimal TotalContractPrice { get; set; }
        public decimal ReservationFee { get; set; }
        public string PromoCode { get; set; }
    }
}
