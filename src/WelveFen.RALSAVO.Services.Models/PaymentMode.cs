/*
 * Identifies a payment mode by its code and name.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class PaymentMode
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
