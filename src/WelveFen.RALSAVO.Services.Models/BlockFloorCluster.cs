/*
 * A block, floor or cluster entry with a code plus a long name and a short name.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class BlockFloorCluster
    {
        public string Code { get; set; }
        public string LongName { get; set; }
        public string ShortName { get; set; }
    }
}
