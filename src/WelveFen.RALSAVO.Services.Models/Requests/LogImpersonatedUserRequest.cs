/*
 * Pairs a username with an impersonated username as plain data only.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class LogImpersonatedUserRequest
    {
        public string Username { get; set; }

        public string ImpersonatedUsername { get; set; }
    }
}
