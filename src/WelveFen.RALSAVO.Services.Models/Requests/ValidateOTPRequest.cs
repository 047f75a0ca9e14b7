/*
 * Pairs a username with an OTP string; no format is enforced on either.
 */
namespace WelveFen.RALSAVO.Services.Models.Requests
{
    public class ValidateOTPRequest
    {
        public string Username { get; set; }

        public string OTP { get; set; }
    }
}
