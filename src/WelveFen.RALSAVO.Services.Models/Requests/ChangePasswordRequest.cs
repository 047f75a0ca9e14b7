/*
 * Holds an Id, a username and a password value as plain strings, with no checks applied.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class ChangePasswordRequest
    {
        public string Id { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
