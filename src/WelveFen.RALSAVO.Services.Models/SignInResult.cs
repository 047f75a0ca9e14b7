/*
 * Reports the outcome of a sign-in as a success flag and an error message text.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class SignInResult
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }
}
