/*
 * A phase or building entry with a code plus a long name and a short name.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class PhaseBuilding
    {
        public string Code { get; set; }
        public string LongName { get; set; }
        public string ShortName { get; set; }
    }
}
