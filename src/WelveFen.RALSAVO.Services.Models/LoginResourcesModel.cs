/*
 * Holds the values for the login screen's background, logo, loading GIF and OTP logo.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class LoginResourcesModel
    {
        public string LoginBackGroundUrl { get; set; }
        public string LoginLogoUrl { get; set; }
        public string LoadingGIFurl { get; set; }
        public string OtpLogo { get; set; }
    }
}
