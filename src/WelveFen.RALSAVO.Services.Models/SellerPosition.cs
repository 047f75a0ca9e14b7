/*
 * Identifies a seller position by its code and name.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class SellerPosition
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
