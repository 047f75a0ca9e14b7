/*
 * Drives the app through a scripted phone session as a signed-in buyer, moving from the menu into
 * the property list, then to one property's hub and each page it opens, and checks the text,
 * colours and totals every screen shows. MenuAsync and PropertiesAsync start a fresh app and land
 * on a known page. OpenAsync climbs back to the property list from any depth before picking a
 * property, so one session can compare two contracts in a row. Rows, After and Amount read the
 * flattened screen items, while Descendants, Rgb and BoxColor walk the live Xamarin.Forms element
 * tree for colours.
 */
using System.Globalization;
using Phone;
using WelveFen.RALSAVO.CustomControl;
using Xamarin.Forms;
using Xunit;

namespace WelveFen.RALSAVO.Tests
{
    /// <summary>
    /// Jobs 9-18: the home menu, the buyer's properties, the property hub and the seven pages it
    /// opens, each showing the selected contract's rows from the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class PropertyJobsTests
    {
        /// <summary>
        /// Property names in the order the buyer's list shows them; tests use them to pick a row
        /// and to check that the chosen page names its property.
        /// </summary>
        const string Sunrise = "Sunrise Residences", Verde = "Verde Heights", Bayview = "Bayview Lofts", Maple = "Maple Grove Townhomes";

        /// <summary>
        /// Shared through the "App" collection; tests read its BaseUrl to check the links that
        /// downloads and the portal button open.
        /// </summary>
        readonly AppFixture _fixture;

        public PropertyJobsTests(AppFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Every session starts a new app and signs in with the code flow, so no test depends on
        /// another's navigation; the assert stops a test early if sign-in lands anywhere but the
        /// menu.
        /// </summary>
        static async Task<PhoneSession> MenuAsync(string username = "juan.buyer", string password = "Buyer#123")
        {
            var phone = await Person.StartAppAsync();
            await phone.SignInWithCodeAsync(username, password);
            Assert.Equal("MenuPage", phone.PageName());
            return phone;
        }

        /// <summary>
        /// Returns a session sitting on the property list, the starting point OpenAsync expects to
        /// reach by going back.
        /// </summary>
        static async Task<PhoneSession> PropertiesAsync()
        {
            var phone = await MenuAsync();
            await phone.TapAsync("tap", "My Properties");
            Assert.Equal("BuyerPropertyPage", phone.PageName());
            return phone;
        }

        /// <summary>From anywhere above the property list: back to it, pick the property and tap the hub's tile.</summary>
        static async Task<string> OpenAsync(PhoneSession phone, string property, string tile, string page)
        {
            // Presses back until the list is on screen, so this works from the hub or from any
            // page the hub opened; when the list is already showing it presses nothing.
            while (phone.PageName() != "BuyerPropertyPage")
                await phone.SettledAsync("back");
            await phone.PickAsync(property);
            Assert.Equal("PropertyDetailsPage", phone.PageName());
            // Keeps the tap's report, which includes any alert or opened link, so callers can
            // inspect it.
            string shown = await phone.TapAsync("tap", tile);
            Assert.Equal(page, phone.PageName());
            // The opened page must name the property, which shows the pick carried through the hub
            // to this page.
            Assert.Contains(phone.Screen.Items, i => i.Text == property);
            return shown;
        }

        /// <summary>
        /// Only rows of kind "item" count, each split on " | " into cells; for example "Proof of
        /// Income | 03/10/2021 | 03/10/2022" gives three cells.
        /// </summary>
        static List<string[]> Rows(PhoneSession phone) => phone.Screen.Items.Where(i => i.Kind == "item").Select(i => i.Text.Split(" | ")).ToList();

        /// <summary>
        /// Screens lay out captions and values as consecutive items, so the value is the item just
        /// after the caption.
        /// </summary>
        static string After(PhoneSession phone, string caption)
        {
            var items = phone.Screen.Items.ToList();
            // If the caption is absent, FindIndex gives -1 and this returns the first item's text;
            // if the caption is the last item, the index runs past the list and throws.
            return items[items.FindIndex(i => i.Text == caption) + 1].Text;
        }

        /// <summary>
        /// Strips the peso sign and surrounding spaces, then parses with thousands separators in
        /// the invariant culture, so "₱ 4,250,000.00" becomes 4250000.00; a bare "₱" leaves an
        /// empty string that fails to parse.
        /// </summary>
        static decimal Amount(string text) => decimal.Parse(text.Replace("₱", "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);

        /// <summary>
        /// Depth-first and pre-order: each logical child comes before its own descendants, and the
        /// starting element itself is not included.
        /// </summary>
        static IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));

        /// <summary>
        /// Color channels run from 0 to 1, so each is scaled to 0–255 and rounded; a channel of 1.0
        /// gives 255, giving triples comparable with the literals in the tests.
        /// </summary>
        static string Rgb(Color color) => $"{(int)Math.Round(color.R * 255)},{(int)Math.Round(color.G * 255)},{(int)Math.Round(color.B * 255)}";

        /// <summary>
        /// Single requires exactly one coloured box with this caption on the page and throws on
        /// none or several.
        /// </summary>
        static string BoxColor(PhoneSession phone, string caption) =>
            Rgb(Descendants(phone.Screen.Page).OfType<ColoredBoxNameValueControl>().Single(c => c.Text == caption).BoxColor);

        [Fact]
        public async Task MenuShowsTheBuyersBannersAndItsTilesLeadToTheirPages()
        {
            var phone = await MenuAsync();

            // Menu banners appear as item rows whose text carries the image path, so the buyer's
            // set is checked by which paths appear.
            var banners = phone.Screen.Items.Where(i => i.Kind == "item").Select(i => i.Text).ToList();
            Assert.Equal(3, banners.Count);
            Assert.Contains(banners, b => b.Contains("Banners/turnover-ready.jpg"));
            Assert.DoesNotContain(banners, b => b.Contains("Banners/welcome.jpg"));
            // After each tile, back must return to the menu, so every tap in the loop starts from
            // the same page.
            foreach (var (tile, page) in new[] { ("My Properties", "BuyerPropertyPage"), ("Chat with us", "ChatWithUsPage"), ("Book an Appointment", "BookAnAppointmentPage"), ("Services", "ContactUsPage"), ("Settings", "SettingsPage") })
            {
                await phone.TapAsync("tap", tile);
                Assert.Equal(page, phone.PageName());
                await phone.SettledAsync("back");
                Assert.Equal("MenuPage", phone.PageName());
            }
            // The log-out image is tapped by its file name and must lead to the login page.
            await phone.TapAsync("tap", "log-out-main-menu.png");
            Assert.Equal("LoginPage", phone.PageName());
        }

        [Fact]
        public async Task MyPropertiesListsTheBuyersPropertiesInTheirStatusColoursAndThePickedOneIsUsedAfter()
        {
            var phone = await PropertiesAsync();

            var rows = Rows(phone);
            Assert.Equal(new[] { Sunrise, Verde, Bayview, Maple }, rows.Select(r => r[0]));
            // The third cell of each row is the property's code, in the same order as the names.
            Assert.Equal(new[] { "01-0000-10001", "02-0000-10002", "03-0000-10003", "04-0000-10004" }, rows.Select(r => r[2]));
            // Maps each status label to the RGB triple its badge background must have.
            var expected = new Dictionary<string, string> { ["On-going Payments"] = "52,153,219", ["Fully Paid"] = "28,188,156", ["Account Closed"] = "233,76,61", ["In Need of Immediate Attention"] = "236,185,44" };
            foreach (var item in phone.Screen.Items.Where(i => i.Kind == "item"))
            {
                // Inside each row's own view, exactly one Frame must hold a label whose text is a
                // known status; the ?? "" lets frames with a null label text be skipped instead of
                // throwing.
                var badge = Descendants(item.ItemView).OfType<Frame>().Single(f => f.Content is Label label && expected.ContainsKey(label.Text ?? ""));
                Assert.Equal(expected[((Label)badge.Content).Text], Rgb(badge.BackgroundColor));
            }

            // Picking the last property and reading its contract number two pages on shows that
            // the picked row, not the first one, drives the pages after it.
            await phone.PickAsync(Maple);
            Assert.Equal("PropertyDetailsPage", phone.PageName());
            Assert.Contains(phone.Screen.Items, i => i.Text == "04-0000-10004");
            await phone.TapAsync("tap", "Contract and Financing Details");
            Assert.Equal("20220000-0404-0000-10004", After(phone, "Contract Number"));
        }

        [Fact]
        public async Task PropertyHubShowsTheUnitAndItsSevenTilesOpenTheirPages()
        {
            var phone = await PropertiesAsync();
            await phone.PickAsync(Sunrise);

            // The hub lists caption/value pairs for the picked unit, read with After.
            Assert.Equal("Quezon City", After(phone, "Location"));
            Assert.Equal("36.5", After(phone, "Lot/Unit Area"));
            Assert.Equal("Condominium", After(phone, "Product Type"));
            Assert.Equal("On-going Payments", After(phone, "Account Status"));
            Assert.Equal("Ongoing Construction", After(phone, "Construction Status"));
            // Each of the seven tiles must open its page and come back to the hub.
            foreach (var (tile, page) in new[] { ("Contract and Financing Details", "ContractDetailsPage"), ("Document Compliance", "DocumentCompliancePage"), ("Turnover Status", "TurnoverFeePage"), ("Construction Status", "ConstructionStatusPage"), ("Payment Summary", "PaymentSummaryPage"), ("Amount to Update", "OutstandingBalancePage"), ("Post Dated Checks", "PdcPage") })
            {
                await phone.TapAsync("tap", tile);
                Assert.Equal(page, phone.PageName());
                await phone.SettledAsync("back");
                Assert.Equal("PropertyDetailsPage", phone.PageName());
            }
        }

        [Fact]
        public async Task ContractDetailsShowTheSelectedContract()
        {
            var phone = await PropertiesAsync();

            // Two contracts are opened one after another in one session, so a page still showing
            // the first contract's values would fail the second set of asserts.
            await OpenAsync(phone, Sunrise, "Contract and Financing Details", "ContractDetailsPage");
            Assert.Equal("20210000-0101-0000-10001", After(phone, "Contract Number"));
            Assert.Equal("Juan Dela Cruz", After(phone, "Full Name"));
            Assert.Equal("₱ 4,250,000.00", After(phone, "Total Selling Price"));
            Assert.Equal("Every 5th of the month, starting April 05, 2023 until March 05, 2033", After(phone, "Monthly Amortization Due Date"));

            await OpenAsync(phone, Maple, "Contract and Financing Details", "ContractDetailsPage");
            Assert.Equal("20220000-0404-0000-10004", After(phone, "Contract Number"));
            Assert.Equal("₱ 3,400,000.00", After(phone, "Total Selling Price"));
            Assert.Equal("₱ 47,412.65", After(phone, "Monthly Amortization"));
        }

        [Fact]
        public async Task DocumentComplianceSplitsSubmittedAndLackingDocumentsInTheStatusColour()
        {
            var phone = await PropertiesAsync();

            await OpenAsync(phone, Sunrise, "Document Compliance", "DocumentCompliancePage");
            // Rows come in the page's order, with submitted documents first and then the lacking
            // ones.
            Assert.Equal(new[] { "Proof of Income", "Reservation Agreement", "Valid Government ID", "Marriage Contract", "Post-dated Checks for Year 6" }, Rows(phone).Select(r => r[0]));
            Assert.Equal(new[] { "03/10/2021", "03/10/2022" }, Rows(phone)[0].Skip(1));
            // The fourth row has a single cell: a name with no dates after it.
            Assert.Single(Rows(phone)[3]);
            // The status box colour must match the document status: one triple while documents are
            // lacking, another once the status is Complete.
            Assert.Equal("233,76,61", BoxColor(phone, "Document Status"));

            await OpenAsync(phone, Verde, "Document Compliance", "DocumentCompliancePage");
            Assert.Equal(new[] { "Deed of Absolute Sale", "Bank Loan Approval", "Reservation Agreement", "Valid Government ID" }, Rows(phone).Select(r => r[0]));
            Assert.Equal("Complete", After(phone, "Document Status"));
            Assert.Equal("28,188,156", BoxColor(phone, "Document Status"));
        }

        [Fact]
        public async Task TurnoverShowsTheStatusAndFeesThatAddUpToTheTotal()
        {
            var phone = await PropertiesAsync();

            foreach (var (property, status, fees) in new[] { (Sunrise, "On-going Preparations for Turnover", 3), (Maple, "Your Property is Ready for Turnover", 4) })
            {
                await OpenAsync(phone, property, "Turnover Status", "TurnoverFeePage");
                Assert.Equal(status, After(phone, "Turnover Status"));
                var items = phone.Screen.Items.ToList();
                // The breakdown is the run of "label" items after its caption, up to the first
                // item of another kind.
                var breakdown = items.Skip(items.FindIndex(i => i.Text == "Breakdown of Turnover Fee") + 1).TakeWhile(i => i.Kind == "label").ToList();
                // Labels alternate fee name and amount, so three fees give six labels.
                Assert.Equal(fees * 2, breakdown.Count);
                // Amounts sit at odd positions; with six labels, positions 1, 3 and 5 are summed
                // and must equal Total.
                Assert.Equal(breakdown.Where((_, k) => k % 2 == 1).Sum(i => Amount(i.Text)), Amount(After(phone, "Total")));
            }
        }

        [Fact]
        public async Task ConstructionStatusShowsTheStatusInItsColour()
        {
            var phone = await PropertiesAsync();

            await OpenAsync(phone, Sunrise, "Construction Status", "ConstructionStatusPage");
            Assert.Equal("Ongoing Construction", After(phone, "Overall Status"));
            // Ongoing and completed construction must colour the status box differently, each with
            // its own triple.
            Assert.Equal("236,185,44", BoxColor(phone, "Overall Status"));

            await OpenAsync(phone, Maple, "Construction Status", "ConstructionStatusPage");
            Assert.Equal("Completed", After(phone, "Overall Status"));
            Assert.Equal("28,188,156", BoxColor(phone, "Overall Status"));
        }

        [Fact]
        public async Task PaymentSummaryTotalsTheSuccessfulPaymentsAndOpensTheStatementAndThePortal()
        {
            var phone = await PropertiesAsync();

            foreach (var (property, count) in new[] { (Sunrise, 5), (Maple, 2) })
            {
                await OpenAsync(phone, property, "Payment Summary", "PaymentSummaryPage");
                var rows = Rows(phone);
                Assert.Equal(count, rows.Count);
                // At least one row is not Successful, so a Total that summed every row would fail
                // the next assert.
                Assert.Contains(rows, r => r.Last() != "Successful");
                // The amount is the one cell that starts with the peso sign, wherever it sits in
                // the row.
                Assert.Equal(rows.Where(r => r.Last() == "Successful").Sum(r => Amount(r.Single(c => c.StartsWith("₱")))), Amount(After(phone, "Total Payments")));
            }

            // The loop ends on the last property, so Download and the portal act on that contract;
            // the tap report carries both the opened link and the fetched content.
            string download = await phone.TapAsync("button", "Download");
            Assert.Contains("opened: " + _fixture.BaseUrl + "downloads/paymentsummary/20220000-0404-0000-10004", download);
            Assert.Contains("20220000-0404-0000-10004,Online Banking,OR-260801,47412.65", download);
            string portal = await phone.TapAsync("button", "Open RALSAVO Web");
            Assert.Contains("opened: " + _fixture.BaseUrl + "portal", portal);
            Assert.Contains("RALSAVO web portal", portal);
        }

        [Fact]
        public async Task OutstandingBalanceTotalsTheDuesAndOpensTheStatement()
        {
            var phone = await PropertiesAsync();

            foreach (var (property, count) in new[] { (Sunrise, 3), (Maple, 4) })
            {
                await OpenAsync(phone, property, "Amount to Update", "OutstandingBalancePage");
                // Drops each row's first cell and parses the remaining four as amounts, treating a
                // bare "₱" as zero; columns 0–3 line up with the four totals below.
                var rows = Rows(phone).Select(r => r.Skip(1).Select(c => c == "₱" ? 0m : Amount(c)).ToArray()).ToList();
                Assert.Equal(count, rows.Count);
                Assert.Equal(rows.Sum(r => r[0]), Amount(After(phone, "Total Unpaid")));
                Assert.Equal(rows.Sum(r => r[1]), Amount(After(phone, "Total LPC")));
                Assert.Equal(rows.Sum(r => r[2]), Amount(After(phone, "Total Insurance")));
                Assert.Equal(rows.Sum(r => r[3]), Amount(After(phone, "Total Amount")));
            }

            // Like the payment summary, the download uses the last property the loop opened.
            string download = await phone.TapAsync("button", "Download");
            Assert.Contains("opened: " + _fixture.BaseUrl + "downloads/PaymentOutstandingBalance/20220000-0404-0000-10004", download);
            Assert.Contains("20220000-0404-0000-10004,2026-09-20,47412.65", download);
        }

        [Fact]
        public async Task PostDatedChecksShowOnlyTheChecksOfThePickedStatusGroup()
        {
            var phone = await PropertiesAsync();
            // Each status group on the page is mapped to the check statuses it may contain.
            var groups = new Dictionary<string, string[]> { ["On Hand"] = new[] { "Undeposited", "For Deposit" }, ["Cleared"] = new[] { "Cleared" }, ["Returned"] = new[] { "Bounced - DAIF", "Bounced - Closed Account" }, ["Replaced"] = new[] { "Replaced", "Pulled Out" } };

            foreach (var (property, counts) in new[] { (Sunrise, new[] { 3, 2, 1, 1 }), (Maple, new[] { 1, 0, 2, 0 }) })
            {
                await OpenAsync(phone, property, "Post Dated Checks", "PdcPage");
                // The first four items are the group summaries, each written "group | count" and
                // compared in the order the groups are declared.
                Assert.Equal(groups.Keys.Zip(counts, (g, n) => g + " | " + n), phone.Screen.Items.Where(i => i.Kind == "item").Take(4).Select(i => i.Text));
                foreach (var (group, count) in groups.Keys.Zip(counts))
                {
                    // Selects the group's item by its number through a raw "pick" command,
                    // matching on the text before any " (".
                    await phone.SettledAsync("pick " + phone.Screen.Items.Single(i => i.Kind == "item" && i.Text.Split(" (")[0] == group).Number);
                    // Rows with more than two cells are checks; the "group | count" summaries have
                    // only two cells.
                    var checks = Rows(phone).Where(r => r.Length > 2).ToList();
                    Assert.Equal(count, checks.Count);
                    // Every check's last cell is its status, and that status must belong to the
                    // picked group.
                    Assert.All(checks, r => Assert.Contains(r.Last(), groups[group]));
                }
            }

            // Runs after the loop, so the statement is for the last property opened.
            string download = await phone.TapAsync("button", "Download");
            Assert.Contains("opened: " + _fixture.BaseUrl + "downloads/PaymentPDC/20220000-0404-0000-10004", download);
            // The download lists each bounced check under the Returned group.
            Assert.Contains("Bounced - DAIF,Returned", download);
        }

        [Fact]
        public async Task PropertyPagesSayWhyTheyAreEmptyWhenTheServerCannotBeReached()
        {
            var phone = await PropertiesAsync();
            // The hub is loaded while the server still answers, so only the pages opened after the
            // cut-off fail to load.
            await phone.PickAsync(Sunrise);
            AppFixture.CutOffTheServer();

            foreach (var (tile, title) in new[] { ("Amount to Update", "Amount to Update"), ("Turnover Status", "Contract and Turnover Fee") })
            {
                // Each page raises an alert titled with its own page title, which can differ from
                // the tile's caption.
                Assert.Contains($"alert: {title} / ", await phone.TapAsync("tap", tile));
                await phone.SettledAsync("back");
            }
            // Two backs go from the hub to the property list and then to the menu, so the list
            // itself is reloaded with the server unreachable.
            await phone.SettledAsync("back");
            await phone.SettledAsync("back");
            Assert.Contains("alert: My Properties / ", await phone.TapAsync("tap", "My Properties"));
        }

        [Fact]
        public async Task AClosedAccountShowsTheContactPanelInsteadOfItsRowsAndHasNoTurnoverTile()
        {
            var phone = await PropertiesAsync();

            await phone.PickAsync(Bayview);
            // A closed account's hub has no Turnover Status tile to tap.
            Assert.DoesNotContain(phone.Screen.Items, i => i.Kind == "tap" && i.Text == "Turnover Status");
            foreach (var (tile, page) in new[] { ("Document Compliance", "DocumentCompliancePage"), ("Payment Summary", "PaymentSummaryPage"), ("Amount to Update", "OutstandingBalancePage"), ("Post Dated Checks", "PdcPage") })
            {
                await OpenAsync(phone, Bayview, tile, page);
                Assert.Equal("Account Closed", After(phone, "Account Status"));
                Assert.Contains(phone.Screen.Items, i => i.Text == "servicedesk@company.example");
                // The contact panel replaces both the rows and the Download button on every page
                // the closed account can open.
                Assert.DoesNotContain(phone.Screen.Items, i => i.Kind == "item" || i.Text == "Download");
            }
        }
    }
}
