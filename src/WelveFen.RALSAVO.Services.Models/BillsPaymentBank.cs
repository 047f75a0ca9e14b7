/*
 * Identifies a bank for bills payment by its code and name.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class BillsPaymentBank
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
