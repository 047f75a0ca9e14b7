/*
 * Holds a contact entry as a type label, a detail string and a link.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class Contact
    {
        public string Type { get; set; }
        public string Detail { get; set; }
        public string Link { get; set; }
    }
}
