/*
 * Holds one payment line in which every value, including amounts, dates and balances, is a string.
 * Any parsing or formatting of those values happens outside this class.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class PaymentDetails
    {
        public string PaymentForm { get; set; }
        public string ORNumber { get; set; }
        public string ORAmount { get; set; }
        public string ORDate { get; set; }
        public string TransactionDate { get; set; }
        public string PaymentStatus { get; set; }
        public string PaymentType { get; set; }
        public string DueDate { get; set; }
        public string RunningBalance { get; set; }
        public string AmountDue { get; set; }  
    }
}
