/*
 * Checks that a wrong password leaves the login page showing the server's message, while the right
 * one moves to the one-time-code page.
 */
using Xunit;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.Tests
{
    [Collection("App")]
    public class SignInTests
    {
        [Fact]
        public async Task BuyerWithOneTimeCodeReachesTheCodePageAndAWrongPasswordShowsTheServersMessage()
        {
            var phone = await Person.StartAppAsync();

            string wrong = await phone.SignInAsync("juan.buyer", "nope");
            Assert.Contains("Invalid username or password", wrong);
            Assert.Equal("LoginPage", phone.PageName());

            // The same session is reused, so the failed try must not block a second attempt.
            await phone.SignInAsync("juan.buyer", "Buyer#123");
            Assert.Equal("OTPValidationPage", phone.PageName());
        }
    }
}
