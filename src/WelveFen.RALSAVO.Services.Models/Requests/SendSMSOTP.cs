/*
 * Carries a username and an override value, both as free-form strings.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class SendSMSOTP
    {
        public string Username { get; set; }

        public string OverrideSMS { get; set; }
    }
}
