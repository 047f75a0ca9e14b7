/*
 * Exercises the side screens reached from the menu and from a picked property. Each test signs in,
 * or starts at login, opens a screen, checks its web address, labels or tabs, and often steps back
 * to confirm where navigation returns. SignedInAsync gets to MenuPage, and WithPropertyAsync
 * builds on it by picking a property, which the detail, payment and older screens then show. Web
 * and Tabs search the rendered screen for the single web view and for the tabbed page above the
 * visible one. The fixture supplies the server base address that every expected URL is built from.
 */
using Phone;
using Prism.DryIoc;
using Prism.Ioc;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Settings;
using WelveFen.RALSAVO.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace WelveFen.RALSAVO.Tests
{
    /// <summary>
    /// Jobs 19-22 (chat, contact us, appointment, settings), the older screens (24-26) and the
    /// tabbed MainPage (31).
    /// </summary>
    [Collection("App")]
    public class SidePagesTests
    {
        /// <summary>
        /// Shared across the collection; its BaseUrl is the prefix of every web-view address
        /// checked here.
        /// </summary>
        readonly AppFixture _fixture;

        public SidePagesTests(AppFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>Signs juan in through the one-time code to MenuPage.</summary>
        static async Task<PhoneSession> SignedInAsync()
        {
            var phone = await Person.StartAppAsync();
            await phone.SignInWithCodeAsync("juan.buyer", "Buyer#123");
            // Guards every caller: if sign-in lands anywhere else, the test fails here instead of
            // at a confusing later step.
            Assert.Equal("MenuPage", phone.PageName());
            return phone;
        }

        /// <summary>Signs in and picks the property the detail pages read.</summary>
        static async Task<PhoneSession> WithPropertyAsync()
        {
            var phone = await SignedInAsync();
            // Picking through My Properties sets the property that the later screens show, which
            // jumping straight to a page would not.
            await phone.TapAsync("tap", "My Properties");
            await phone.PickAsync("Sunrise Residences");
            Assert.Equal("PropertyDetailsPage", phone.PageName());
            return phone;
        }

        /// <summary>
        /// Assert.Single both returns the web item and fails when the screen has none or more than
        /// one; its Text holds the loaded address.
        /// </summary>
        static ScreenItem Web(PhoneSession phone) => Assert.Single(phone.Screen.Items, i => i.Kind == "web");

        /// <summary>
        /// The tabbed page is expected two parents above the visible page; IsAssignableFrom fails
        /// the test for any other shape and returns it cast.
        /// </summary>
        static TabbedPage Tabs(PhoneSession phone) => Assert.IsAssignableFrom<TabbedPage>(phone.Screen.Page.Parent.Parent);

        [Fact]
        public async Task ChatWithUsShowsTheServersChatPageAndBackReturns()
        {
            var phone = await SignedInAsync();

            string shown = await phone.TapAsync("tap", "Chat with us");

            Assert.Equal("ChatWithUsPage", phone.PageName());
            // The address is built from the fixture's base URL, so the page loads the server's
            // chat page.
            Assert.Equal(_fixture.BaseUrl + "chat", Web(phone).Text);
            Assert.Contains("a RALSAVO customer care agent will answer here", shown);
            await phone.SettledAsync("back");
            Assert.Equal("MenuPage", phone.PageName());
        }

        [Fact]
        public async Task ContactUsOpensFromLoginAndFromTheServicesTileWithTheSettingsKeyAndEnvironment()
        {
            var phone = await Person.StartAppAsync();
            // Both entry points must load this same address, with the settings key in the path and
            // the environment as a query parameter.
            string address = _fixture.BaseUrl + "contactus/RALSAVO?Env=DEV";

            string shown = await phone.TapAsync("button", "Contact Us");
            Assert.Equal("ContactUsPage", phone.PageName());
            Assert.Equal(address, Web(phone).Text);
            Assert.Contains("Hotline: (02) 8555-0100", shown);
            await phone.SettledAsync("back");
            Assert.Equal("LoginPage", phone.PageName());

            // The session continues after returning to login, so the second check reaches the page
            // from the Services tile as a signed-in buyer.
            await phone.SignInWithCodeAsync("juan.buyer", "Buyer#123");
            await phone.TapAsync("tap", "Services");
            Assert.Equal("ContactUsPage", phone.PageName());
            Assert.Equal(address, Web(phone).Text);
        }

        [Fact]
        public async Task BookAnAppointmentShowsItsNoticeAndBackReturns()
        {
            var phone = await SignedInAsync();

            await phone.TapAsync("tap", "Book an Appointment");

            Assert.Equal("BookAnAppointmentPage", phone.PageName());
            Assert.Equal("Book an appointment", phone.Screen.Page.Title);
            // Find locates the label; the position it returns is not needed here.
            phone.Find("label", "This feature will be available on next release");
            await phone.SettledAsync("back");
            Assert.Equal("MenuPage", phone.PageName());
        }

        [Fact]
        public async Task SettingsLeadsToChangePasswordAndBackReturns()
        {
            var phone = await SignedInAsync();

            await phone.TapAsync("tap", "Settings");
            Assert.Equal("SettingsPage", phone.PageName());
            await phone.TapAsync("button", "Change Password");
            Assert.Equal("ChangePasswordPage", phone.PageName());

            await phone.SettledAsync("back");
            Assert.Equal("SettingsPage", phone.PageName());
            await phone.SettledAsync("back");
            Assert.Equal("MenuPage", phone.PageName());
        }

        [Fact]
        public async Task UnitMenuOpensThePropertyTabsAndTheStatusPagesShowTheirContent()
        {
            var phone = await WithPropertyAsync();
            // Goes straight to the unit menu while the property picked earlier stays selected.
            await phone.SettledAsync("go UnitMenuPage");
            Assert.Equal("UnitMenuPage", phone.PageName());

            await phone.TapAsync("button", "home_account_status.jpg");
            var tabs = Tabs(phone);
            Assert.Equal("PropertyMenuPage", tabs.GetType().Name);
            // Tab order is fixed by the view model behind each tab; Screen.InnerPage unwraps each
            // child before its BindingContext is read.
            Assert.Equal(
                new[] { typeof(PropertyDetailsPageViewModel), typeof(RequiredDocumentsPageViewModel), typeof(ConstructionStatusPageViewModel), typeof(TurnoverStatusPageViewModel) },
                tabs.Children.Select(tab => Screen.InnerPage(tab).BindingContext.GetType()));
            phone.Find("label", "Sunrise Residences");
            await phone.TapAsync("tab", "Construction Status");
            Assert.Equal("ConstructionStatusPage", phone.PageName());
            phone.Find("label", "Ongoing Construction");
            await phone.TapAsync("tab", "Required Documents");
            phone.Find("label", "SUBMITTED DOCUMENTS");
            await phone.TapAsync("tab", "Turnover Status");
            phone.Find("label", "YOUR PROPERTY IS NOT YET QUALIFIED FOR");
            // Back from any tab leaves the whole tabbed page, not just the tab, and returns to the
            // unit menu.
            await phone.SettledAsync("back");
            Assert.Equal("UnitMenuPage", phone.PageName());

            await phone.SettledAsync("go AccountStatusPage");
            Assert.Equal("AccountStatusPage", phone.PageName());
            phone.Find("label", "FULLY PAID");
        }

        [Fact]
        public async Task PaymentMenuLeadsToThePaymentSummaryAndHowPaymentsWereApplied()
        {
            var phone = await WithPropertyAsync();
            await phone.SettledAsync("go PaymentMenuPage");
            Assert.Equal("PaymentMenuPage", phone.PageName());

            await phone.TapAsync("tap", "Your Payments Summary");
            Assert.Equal("PaymentSummaryPage", phone.PageName());
            // The view model is read directly so the contract number and the detail list can be
            // checked without relying on how the rows display them.
            var summary = (PaymentSummaryPageViewModel)phone.Screen.Page.BindingContext;
            Assert.Equal("20210000-0101-0000-10001", summary.Property.ContractNumber);
            Assert.NotEmpty(summary.PaymentDetails);
            Assert.DoesNotContain(phone.Screen.Items, i => i.Text == "₱ 0.00");
            await phone.SettledAsync("back");

            await phone.TapAsync("tap", "How your Payments were Applied");
            Assert.Equal("PaymentHowsYourPaymentsPage", phone.PageName());
            // Fifteen rows are expected for this property, each joining its fields with " | ".
            Assert.Equal(15, phone.Screen.Items.Count(i => i.Kind == "item"));
            phone.Find("item", "Reservation | 20,000 | 4,779.00");
        }

        [Fact]
        public async Task OnlineRequestsLeadsToTheRemittanceAdviceForm()
        {
            var phone = await SignedInAsync();
            await phone.SettledAsync("go OnlineRequestsPage");
            Assert.Equal("OnlineRequestsPage", phone.PageName());
            phone.Find("label", "Inquire With Us");

            await phone.TapAsync("tap", "Remittance Advice");

            Assert.Equal("RemittanceAdvicePage", phone.PageName());
            phone.Find("picker", "Remittance to Contoso savings account");
            phone.Find("button", "Submit");
        }

        [Fact]
        public async Task MainPageOpensWithTwoBuyerPropertyTabsThatListTheBuyersProperties()
        {
            var phone = await SignedInAsync();

            await phone.SettledAsync("go MainPage");

            var tabs = Tabs(phone);
            Assert.Equal("MainPage", tabs.GetType().Name);
            // Both tabs share one view model type but differ by title, and the titles are checked
            // in order.
            Assert.Equal(new[] { "Home", "Account Status" }, tabs.Children.Select(t => t.Title));
            Assert.All(tabs.Children, tab => Assert.IsType<BuyerPropertyPageViewModel>(Screen.InnerPage(tab).BindingContext));
            await phone.TapAsync("tab", "Account Status");
            // The Account Status tab lists four properties, and picking one opens its details
            // page.
            Assert.Equal(4, phone.Screen.Items.Count(i => i.Kind == "item"));
            await phone.PickAsync("Verde Heights");
            Assert.Equal("PropertyDetailsPage", phone.PageName());
        }

        [Fact]
        public async Task OlderScreensShowTheUnitOfThePropertyPickedInMyProperties()
        {
            var phone = await WithPropertyAsync();

            await phone.SettledAsync("go RequiredDocumentsPage");
            // The first label of the older screen must name the unit of the property picked in My
            // Properties.
            Assert.Equal("Tower A Unit 1205", phone.Screen.Items.First(i => i.Kind == "label").Text);
        }
    }
}
