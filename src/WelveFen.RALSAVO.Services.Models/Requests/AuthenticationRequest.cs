/*
 * Holds a username and password as plain settable data, without any validation.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class AuthenticationRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
