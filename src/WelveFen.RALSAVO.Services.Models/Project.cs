namespace WelveFen.RALSAVO.Services.Models
{
    /// <summary>
    /// Project with a long and a short name, and the location it stands in.
    /// </summary>
    public class Project
    {
        public string Code { get; set; }
        public string LongName { get; set; }
        public string ShortName { get; set; }
        public string Location { get; set; }
    }
}
