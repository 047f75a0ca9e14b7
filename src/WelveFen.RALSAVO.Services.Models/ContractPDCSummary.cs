namespace WelveFen.RALSAVO.Services.Models
{
    /// <summary>
    /// Holds a count of checks for one contract within one check status group.
    /// </summary>
    public class ContractPDCSummary
    {
        public string ContractNumber { get; set; }
        public string CheckStatusGroup { get; set; }
        public int CheckCount { get; set; }
    }
}
