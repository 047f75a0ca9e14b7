/*
 * Defines a seller as a code and a name. SellerDTO pairs a seller with a position and with flags
 * for affiliation and direct selling.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class Seller
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
    public class SellerDTO
    {
        public Seller Seller { get; set; }
        public SellerPosition SellerPosition { get; set; }
        public bool IsAffiliated { get; set; }
        public bool IsDirectSeller { get; set; }
    }
}
