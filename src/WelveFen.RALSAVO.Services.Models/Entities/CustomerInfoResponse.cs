namespace WelveFen.RALSAVO.Services.Models.Entities
{
    /// <summary>
    /// One row of the admin's customer list.
    /// </summary>
    public class CustomerInfoResponse
    {
        public string CustomerNumber { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string Gender { get; set; }
        public string Username { get; set; }
    }
}
