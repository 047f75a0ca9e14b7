/*
 * Drives the app through its filtered unit search and its developer start page, checking what each
 * screen shows after each tap. The first test signs in with the one-time code, then walks
 * location, project, phase/building, block/floor and lot/unit in that order, because each selector
 * lists only what the levels above it allow. The second test opens the developer start page and
 * polls until the unit page appears, then reads the signed-in user from the app's Prism container.
 */
using Prism.Ioc;
using Xunit;

namespace WelveFen.RALSAVO.Tests
{
    [Collection("App")]
    public class SearchJobsTests
    {
        [Fact]
        public async Task AvailableUnitIsFoundLevelByLevelFromTheServersLists()
        {
            var phone = await Person.StartAppAsync();
            await phone.SignInWithCodeAsync("juan.buyer", "Buyer#123");
            await phone.SettledAsync("go FilteredSearchPage");

            // Tapping a lower level before its parent is picked returns a prompt instead of
            // opening a list.
            Assert.Contains("Please select project.", await phone.TapAsync("button", "Select phase/building"));

            await phone.TapAsync("button", "Select location");
            Assert.Equal("ItemFilteredSearchPage", phone.PageName());
            await phone.PickAsync("Quezon City");
            await phone.TapAsync("button", "Select project");
            // Only rows of kind item count, and the chosen location leaves exactly one project.
            Assert.Equal(new[] { "Sunrise Residences" }, phone.Screen.Items.Where(i => i.Kind == "item").Select(i => i.Text));
            await phone.PickAsync("Sunrise Residences");
            await phone.TapAsync("button", "Select phase/building");
            await phone.PickAsync("Tower A");
            await phone.TapAsync("button", "Select block/floor");
            await phone.PickAsync("12th Floor");
            await phone.TapAsync("button", "Select lot/unit");
            // Every unit offered must belong to the building picked earlier, so the list is
            // narrowed by the earlier picks.
            Assert.All(phone.Screen.Items.Where(i => i.Kind == "item"), unit => Assert.Contains("Tower A", unit.Text));
            await phone.PickAsync("Unit 1202");

            Assert.Equal("FilteredSearchPage", phone.PageName());
            Assert.Contains(phone.Screen.Items, i => i.Kind == "button" && i.Text == "Tower A Unit 1202");
        }

        [Fact]
        public async Task DeveloperStartSignsInTheFixedUserAndShowsTheUnit()
        {
            var phone = await Person.StartAppAsync();

            await phone.SettledAsync("go DevInitPage");
            // The developer start signs in on its own, so the page may not have changed yet; up to
            // ten "wait 1" steps are allowed before the assertion below fails.
            for (int tries = 0; phone.PageName() != "UnitHoldingUnitInfoPage" && tries < 10; tries++)
                await phone.SettledAsync("wait 1");

            Assert.Equal("UnitHoldingUnitInfoPage", phone.PageName());
            Assert.Equal("Unit Hold: 1 of 4", phone.Screen.Page.Title);
            Assert.Contains(phone.Screen.Items, i => i.Text.Contains("Block 5 Lot 4"));
            // The container is reached by casting the app to Prism's DryIoc application, and the
            // user service must hold the fixed developer account.
            Assert.Equal("dev.user", ((Prism.DryIoc.PrismApplication)phone.App).Container.Resolve<WelveFen.RALSAVO.Services.Interfaces.IUserService>().CurrentUser.UserName);
        }
    }
}
