using Xunit;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.Tests
{
    [Collection("App")]
    public class SignInTests
    {
        [Fact]
        public async Task StartUpShowsLoginPageWithTheServerTheme()
        {
            var phone = await Person.StartAppAsync();

            Assert.Equal("LoginPage", phone.PageName());
            Assert.DoesNotContain("Error Occured", phone.StartText);
            Assert.Contains("Asset/image?filename=RALSAVO/Resources/logo.png", phone.StartText);
            var resources = phone.App.Resources;
            Assert.True(resources.ContainsKey("NavBarBgColor"));
            var gradient = Assert.IsType<LinearGradientBrush>(resources["LGB"]);
            Assert.Equal(2, gradient.GradientStops.Count);
        }

        [Fact]
        public async Task BuyerWithOneTimeCodeReachesTheCodePageAndAWrongPasswordShowsTheServersMessage()
        {
            var phone = await Person.StartAppAsync();

            string wrong = await phone.SignInAsync("juan.buyer", "nope");
            Assert.Contains("Invalid username or password", wrong);
            Assert.Equal("LoginPage", phone.PageName());

            await phone.SignInAsync("juan.buyer", "Buyer#123");
            Assert.Equal("OTPValidationPage", phone.PageName());
        }
    }
}
