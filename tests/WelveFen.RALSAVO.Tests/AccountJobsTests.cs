using System.Diagnostics;
using System.Text;
using Phone;
using Prism.DryIoc;
using Prism.Ioc;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace WelveFen.RALSAVO.Tests
{
    /// <summary>
    /// Jobs 1-8 and 23: start-up, sign-in, welcome, one-time code, admin acting as a buyer, forgot and
    /// change password, security details and sign-out, through the phone stand-in.
    /// </summary>
    [Collection("App")]
    public class AccountJobsTests
    {
        /// <summary>
        /// One fixture instance is shared by every test class in the "App" collection, and xUnit
        /// runs that collection's tests one at a time, so a test's changes to accounts, settings or
        /// preferences reach the next test unless it undoes them.
        /// </summary>
        readonly AppFixture _fixture;

        public AccountJobsTests(AppFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Reaches the app's Prism container so a test can resolve what the app registered, such as
        /// IUserService to see who is signed in; the cast throws if the session's App is not a
        /// PrismApplication.
        /// </summary>
        static IContainerProvider Container(PhoneSession phone) => ((PrismApplication)phone.App).Container;

        /// <summary>
        /// Puts one screen item on each line, so Assert.Contains can look for an item's rendered
        /// text, such as an entry's label with its value or a checkbox shown as [x].
        /// </summary>
        static string Shown(PhoneSession phone) => string.Join("\n", phone.Screen.Items);

        /// <summary>Types the code into the six one-digit entries, each enabled once the one before it is filled.</summary>
        static async Task<string> SubmitCodeAsync(PhoneSession phone, string code)
        {
            for (int i = 0; i < 6; i++)
            {
                // The entries are counted again on each pass and the i-th one taken, since typing
                // a digit changes which entry is enabled; a code shorter than six characters makes
                // code[i] throw.
                int entry = phone.Screen.Items.Where(item => item.Kind == "entry").ElementAt(i).Number;
                await phone.RunAsync($"type {entry} {code[i]}");
            }
            // Returns the text shown after Submit, so callers can look for an alert in it or go on
            // to check the page reached.
            return await phone.TapAsync("button", "Submit");
        }

        /// <summary>The user's code printed by the SMS stand-in once it differs from the one before.</summary>
        static async Task<string> NewCodeAsync(string username, string before = null)
        {
            // Polls every 100 ms for at most 50 rounds, about five seconds, until a code has been
            // printed and it differs from before; with before null, the first code printed is
            // enough.
            for (int i = 0; i < 50 && (AppFixture.LastCode(username) == null || AppFixture.LastCode(username) == before); i++)
                await Task.Delay(100);
            string code = AppFixture.LastCode(username);
            // Fails with the username in the message, rather than handing back a stale or missing
            // code that would only make a later Submit fail less clearly.
            Assert.True(code != null && code != before, "No new code was printed for " + username);
            return code;
        }

        /// <summary>Puts an account's data back as the data file has it, for the tests that change it.</summary>
        async Task RestoreAsync(string customerNumber, string route, string json)
        {
            // Writes straight to the backend's account API rather than through the app, so a
            // restore works whatever state the phone session was left in.
            using var http = new HttpClient();
            var response = await http.PutAsync($"{_fixture.BaseUrl}api/v1/Account/{customerNumber}/{route}", new StringContent(json, Encoding.UTF8, "application/json"));
            // A restore the backend refuses fails the test instead of leaving the changed data for
            // the next one.
            response.EnsureSuccessStatusCode();
        }

        static async Task SignInAsBuyerThroughAdminAsync(PhoneSession phone, string search)
        {
            // Signing in as admin leads to the buyer list; the search narrows it and the first
            // item left is picked, so search must put the wanted buyer first.
            await phone.SignInAsync("admin.user", "Admin#123", admin: true);
            await phone.RunAsync($"type {phone.Find("search", "Search User")} {search}");
            await phone.RunAsync($"enter {phone.Find("search", "Search User")}");
            await phone.RunAsync($"pick {phone.Screen.Items.First(i => i.Kind == "item").Number}");
            Assert.Equal("MenuPage", phone.PageName());
        }

        /// <summary>
        /// Leaves the session on the forgot-password page with the question chosen and the answer
        /// entry still empty; callers type the answer into it by an empty label.
        /// </summary>
        static async Task ForgotPasswordUpToTheAnswerAsync(PhoneSession phone, string username, string question)
        {
            await phone.TapAsync("button", "Log In");
            await phone.TypeAsync("Username", username);
            await phone.TapAsync("button", "Forgot?");
            Assert.Equal("ForgotPasswordPage", phone.PageName());
            await phone.TapAsync("tap", "[Select]");
            Assert.Equal("DrawerSelectorPage", phone.PageName());
            await phone.PickAsync(question);
            Assert.Equal("ForgotPasswordPage", phone.PageName());
        }

        /// <summary>
        /// The theme reaches the app at start-up; each resource must equal a Color built from the
        /// given hex string (and the gradient must be a LinearGradientBrush), so a colour kept as a
        /// string would fail the comparison.
        /// </summary>
        [Fact]
        public async Task StartUpPutsTheMobileThemeColoursInTheAppResources()
        {
            var phone = await Person.StartAppAsync();

            var resources = phone.App.Resources;
            Assert.Equal(Color.FromHex("#0B3C5D"), resources["NavBarBgColor"]);
            Assert.Equal(Color.FromHex("#FFFFFF"), resources["NavBarTxtColor"]);
            Assert.Equal(Color.FromHex("#E3ECF3"), resources["SecondaryBtnBGColor"]);
            Assert.Equal(Color.FromHex("#F4F6F9"), resources["BaseBgColor"]);
            Assert.Equal(Color.FromHex("#5A6B7B"), resources["BaseLabelTextColor"]);
            Assert.Equal("RALSAVO Service Desk Online", resources["CopyRightMessage"]);
            var gradient = Assert.IsType<LinearGradientBrush>(resources["LGB"]);
            // Both stops must be present, in this order; their colours are compared as one
            // sequence.
            Assert.Equal(new[] { Color.FromHex("#0B3C5D"), Color.FromHex("#328CC1") }, gradient.GradientStops.Select(s => s.Color));
        }

        [Fact]
        public async Task StartUpFailuresShowAnAlertAndLeaveTheLoginPageUsable()
        {
            // No web settings for the key: the theme request fails and no theme is stored.
            await AppFixture.WithSettingAsync("WebSettings:Key", "no-such-key", async () =>
            {
                // Started inside the override so that its start-up request uses the changed key;
                // "the app threw" must be absent, showing that the failure was caught and shown as
                // an alert.
                var phone = await Person.StartAppAsync();
                Assert.Contains("alert: Error Occured / Something went wrong", phone.StartText);
                Assert.DoesNotContain("the app threw", phone.StartText);
            });

            // Started with working settings before the next override, so the check below can show
            // that a session already running also handles the unreachable server.
            var started = await Person.StartAppAsync();
            // FreePort gives a port on which no backend is started here, so requests to this base
            // URL cannot reach a server.
            await AppFixture.WithSettingAsync("MobileVersionAPI:BaseUrl", $"http://127.0.0.1:{AppFixture.FreePort()}/", async () =>
            {
                var offline = await Person.StartAppAsync();
                Assert.Contains("alert: Error Occured / Something went wrong", offline.StartText);
                // The connection failure must end in the alert and must not surface as a thrown
                // HttpRequestException.
                Assert.DoesNotContain("threw HttpRequestException", offline.StartText);

                // The earlier session meets the failure when it moves to LoginPage while the
                // override holds; it gets an alert with a different title and stays on LoginPage.
                Assert.Contains("alert: Service Desk Online / Something went wrong.", await started.SettledAsync("go LoginPage"));
                Assert.Equal("LoginPage", started.PageName());
            });
        }

        [Fact]
        public async Task AnOutOfDateAppShowsTheAlertOpensTheStoreAndEnds()
        {
            // A copy of the data file whose only change is currentVersion going from 1.0.0 to
            // 9.9.9; a second backend serves it on its own port.
            string dataFile = Path.Combine(_fixture.DataDirectory, "old-version-data.json");
            Directory.CreateDirectory(_fixture.DataDirectory);
            string json = File.ReadAllText(Path.Combine(_fixture.Root, "stubs", "Backend", "data.json"));
            File.WriteAllText(dataFile, json.Replace("\"currentVersion\": \"1.0.0\"", "\"currentVersion\": \"9.9.9\""));
            int port = AppFixture.FreePort();
            var backend = _fixture.StartBackend(port, dataFile, out _);
            try
            {
                // The phone runs as a separate process because the test must see it end by itself
                // and must read its exit code; the first Phone.dll found under the bin folder is
                // used, so a build must already exist.
                string phoneDll = Directory.GetFiles(Path.Combine(_fixture.Root, "stubs", "Phone", "bin"), "Phone.dll", SearchOption.AllDirectories).First();
                var info = new ProcessStartInfo("dotnet", $"\"{phoneDll}\"") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
                // This is the environment form of the MobileVersionAPI:BaseUrl setting, with a
                // double underscore for the colon, and it sends the version check to this backend;
                // PHONE_DATA_DIR gives the process its own data folder.
                info.Environment["RALSAVO_MobileVersionAPI__BaseUrl"] = $"http://127.0.0.1:{port}/mobileversion/";
                info.Environment["PHONE_DATA_DIR"] = Path.Combine(_fixture.DataDirectory, "old-version-phone");
                using var app = Process.Start(info);
                var output = new StringBuilder();
                // Output lines arrive on another thread, so the builder is locked while appending;
                // the asserts read it only after the process has ended.
                app.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
                app.BeginOutputReadLine();

                // Standard input stays open: the app must end by itself.
                bool ended = app.WaitForExit(30000);
                // After 30 seconds without an exit the whole process tree is killed, and the
                // assert below then prints whatever output had arrived.
                if (!ended)
                    app.Kill(true);
                // Waiting with no timeout also lets the asynchronous output reading finish, so the
                // alert and the opened link are already in output when the asserts run.
                app.WaitForExit();

                Assert.True(ended, "The phone did not end:\n" + output);
                Assert.Contains("alert: App not Updated / Please download the latest version.", output.ToString());
                Assert.Contains("opened: https://play.google.com/store/apps/details?id=com.beldalix.ralsavo", output.ToString());
                // Only that the exit code is nonzero is checked, not which value it has.
                Assert.NotEqual(0, app.ExitCode);
            }
            finally
            {
                // Kills the backend and any process it started, whether or not the asserts passed.
                backend.Kill(true);
            }
        }

        [Fact]
        public async Task SignInFailuresShowAnAlertAndLeaveTheLoginPageUsable()
        {
            var phone = await Person.StartAppAsync();
            // A buyer with no mobile number: no one-time code can be sent.
            Assert.Contains("alert: Service Desk Online / Something went wrong.", await phone.SignInAsync("tomas.pinpin", "Welcome#1"));
            Assert.Equal("LoginPage", phone.PageName());

            // The identity server's discovery document is pointed at a port with no server started
            // on it, so the admin sign-in must fail with the Login alert and no unhandled
            // exception.
            await AppFixture.WithSettingAsync("Authorization:DiscoveryDocument", $"http://127.0.0.1:{AppFixture.FreePort()}/identity", async () =>
            {
                string shown = await phone.SignInAsync("admin.user", "Admin#123", admin: true);
                Assert.Contains("alert: Login / Internal error occurred", shown);
                Assert.DoesNotContain("the app threw", shown);
                Assert.Equal("LoginPage", phone.PageName());
            });
        }

        [Fact]
        public async Task RememberMeFillsTheUsernameInAtTheNextStart()
        {
            try
            {
                var phone = await Person.StartAppAsync();
                // remember: true ticks Remember Me, which stores the username under the preference
                // key removed in the finally block.
                await phone.SignInAsync("maria.first", "First#123", remember: true);
                Assert.Equal("WelcomePage", phone.PageName());

                // A second StartAppAsync is a new start of the app, and it must read the username
                // from the preferences the first session wrote.
                var restarted = await Person.StartAppAsync();
                await restarted.TapAsync("button", "Log In");

                Assert.Contains("entry: \"Username\" maria.first", Shown(restarted));
                Assert.Contains("checkbox: [x] Remember Me", Shown(restarted));
            }
            finally
            {
                Xamarin.Essentials.Preferences.Remove("usernamekey");
            }
        }

        [Fact]
        public async Task FirstLoginShowsTheWelcomePageThenTheCodePageLeadsToTheMenu()
        {
            var phone = await Person.StartAppAsync();

            string welcome = await phone.SignInAsync("maria.first", "First#123");
            Assert.Equal("WelcomePage", phone.PageName());
            // The welcome page shows a web view of the fixture's BaseUrl plus "welcome".
            Assert.Contains("web: " + _fixture.BaseUrl + "welcome", welcome);
            Assert.Contains("This is your first sign-in", welcome);

            await phone.TapAsync("button", "Next");
            Assert.Equal("OTPValidationPage", phone.PageName());
            // Read just before Resend, so the wait below needs the resent code and not the one
            // printed when the page opened.
            string before = AppFixture.LastCode("maria.first");
            Assert.Contains("A one-time code was sent", await phone.TapAsync("button", "Resend"));

            await SubmitCodeAsync(phone, await NewCodeAsync("maria.first", before));
            Assert.Equal("MenuPage", phone.PageName());
        }

        [Fact]
        public async Task OnlyTheLatestCodeOpensTheMenuAndAWrongOneShowsTheServersMessage()
        {
            var phone = await Person.StartAppAsync();
            // Read before sign-in, so the code this sign-in prints counts as new.
            string before = AppFixture.LastCode("juan.buyer");
            await phone.SignInAsync("juan.buyer", "Buyer#123");
            Assert.Equal("OTPValidationPage", phone.PageName());
            // Only the first box takes a digit at first; each digit enables the next.
            Assert.Equal(1, phone.Screen.Items.Count(i => i.Kind == "entry" && !(i.Text ?? "").Contains("(disabled)")));
            string first = await NewCodeAsync("juan.buyer", before);

            // Changes only the last digit, 9 becoming 0 and any other digit going up by one:
            // 482619 gives 482610 and 482613 gives 482614, so the wrong code never equals the real
            // one.
            string wrong = first.Substring(0, 5) + (first[5] == '9' ? '0' : (char)(first[5] + 1));
            Assert.Contains("alert: OTP Validation / OTP is invalid. Please try again.", await SubmitCodeAsync(phone, wrong));

            await phone.TapAsync("button", "Resend");
            string second = await NewCodeAsync("juan.buyer", first);
            // Resend may print the same code again; only when it prints a different one is the
            // first code expected to be refused.
            if (first != second)
                Assert.Contains("OTP is invalid", await SubmitCodeAsync(phone, first));
            Assert.Equal("OTPValidationPage", phone.PageName());

            await SubmitCodeAsync(phone, second);
            Assert.Equal("MenuPage", phone.PageName());
        }

        [Fact]
        public async Task AdminSearchesPagesAndActsAsTheBuyerPicked()
        {
            var phone = await Person.StartAppAsync();

            await phone.SignInAsync("admin.user", "Admin#123", admin: true);
            Assert.Equal("AdminSelectBuyerPage", phone.PageName());
            // Ten buyers are listed at first, and scrolling to the last of them brings the list to
            // twenty.
            Assert.Equal(10, phone.Screen.Items.Count(i => i.Kind == "item"));
            await phone.RunAsync($"scroll {phone.Screen.Items.Last(i => i.Kind == "item").Number}");
            Assert.Equal(20, phone.Screen.Items.Count(i => i.Kind == "item"));

            await phone.RunAsync($"type {phone.Find("search", "Search User")} dela");
            await phone.RunAsync($"enter {phone.Find("search", "Search User")}");
            // The search leaves exactly one item, shown as the name and the username separated by
            // " | ".
            Assert.Equal(new[] { "Juan Dela Cruz | juan.buyer" }, phone.Screen.Items.Where(i => i.Kind == "item").Select(i => i.Text));

            string menu = await phone.PickAsync("juan.buyer");
            Assert.Equal("MenuPage", phone.PageName());
            Assert.Contains("Banners/turnover-ready.jpg", menu);
            // The app's user service now holds the picked buyer, not the admin who signed in.
            Assert.Equal("juan.buyer", Container(phone).Resolve<IUserService>().CurrentUser.UserName);
            // The list is locked while it is searched; the backend must have logged that the admin
            // acts as the picked buyer.
            lock (AppFixture.BackendLines)
                Assert.Contains(AppFixture.BackendLines, l => l.StartsWith("[admin-log]") && l.EndsWith("admin.user acts as juan.buyer"));

            await phone.TapAsync("tap", "My Properties");
            Assert.Equal("BuyerPropertyPage", phone.PageName());
            // The buyer's property list has four items, one of them carrying the expected property
            // number.
            Assert.Equal(4, phone.Screen.Items.Count(i => i.Kind == "item"));
            Assert.Contains(phone.Screen.Items, i => i.Kind == "item" && i.Text.Contains("01-0000-10001"));
        }

        [Fact]
        public async Task ForgotPasswordKeepsTheNewPasswordAndTheOldOneNoLongerSignsIn()
        {
            try
            {
                var phone = await Person.StartAppAsync();

                await ForgotPasswordUpToTheAnswerAsync(phone, "carmen.planas", "In what city were you born?");
                // The answer entry has no label, hence the empty name.
                await phone.TypeAsync("", "reply25");
                await phone.TapAsync("button", "Submit");
                Assert.Equal("ChangePasswordPage", phone.PageName());

                // The first two entries are the new password and its repeat.
                var entries = phone.Screen.Items.Where(i => i.Kind == "entry").Select(i => i.Number).ToList();
                await phone.RunAsync($"type {entries[0]} Carmen#2");
                await phone.RunAsync($"type {entries[1]} Carmen#2");
                Assert.Contains("Update password successfully", await phone.TapAsync("button", "Save"));
                Assert.Equal("LoginPage", phone.PageName());

                // The old password is refused and the new one gets as far as the code page, so the
                // change reached the backend.
                Assert.Contains("Invalid username or password", await phone.SignInAsync("carmen.planas", "Welcome#1"));
                await phone.SignInAsync("carmen.planas", "Carmen#2");
                Assert.Equal("OTPValidationPage", phone.PageName());
            }
            finally
            {
                // Puts the account's original password back through the backend, by its customer
                // number, whether or not the test passed.
                await RestoreAsync("1000010029", "Password", "{\"Password\":\"Welcome#1\"}");
            }
        }

        [Fact]
        public async Task SecurityDetailsAreSavedAndThenAcceptedByForgotPassword()
        {
            try
            {
                var phone = await Person.StartAppAsync();
                string before = AppFixture.LastCode("ines.santos");
                await phone.SignInAsync("ines.santos", "Welcome#1");
                // Signs in as the buyer directly and submits the new code to reach the menu before
                // opening the security page.
                await SubmitCodeAsync(phone, await NewCodeAsync("ines.santos", before));
                await phone.RunAsync("go SecurityPage");
                Assert.Equal("SecurityPage", phone.PageName());
                // The page shows the signed-in buyer's name in an entry.
                Assert.Contains("entry: Ines Santos", Shown(phone));

                // The entry numbers are read once; the fourth, fifth and sixth entries are the
                // contact number and the two answers, and each question is chosen through [Select]
                // before its answer is typed.
                var entries = phone.Screen.Items.Where(i => i.Kind == "entry").Select(i => i.Number).ToList();
                await phone.RunAsync($"type {entries[3]} 09170000031");
                await phone.TapAsync("tap", "[Select]");
                await phone.PickAsync("favorite food");
                await phone.RunAsync($"type {entries[4]} Sinigang");
                await phone.TapAsync("tap", "[Select]");
                await phone.PickAsync("mother's maiden name");
                await phone.RunAsync($"type {entries[5]} Cruz");
                Assert.Contains("Security details updated successfully", await phone.TapAsync("button", "Save"));
                Assert.Equal("MenuPage", phone.PageName());

                // A fresh session, with nobody signed in, checks that forgot-password now accepts
                // the saved question and answer.
                var forgot = await Person.StartAppAsync();
                await ForgotPasswordUpToTheAnswerAsync(forgot, "ines.santos", "favorite food");
                await forgot.TypeAsync("", "Sinigang");
                await forgot.TapAsync("button", "Submit");
                Assert.Equal("ChangePasswordPage", forgot.PageName());
            }
            finally
            {
                // Restores the email, the number and both questions and answers that the data file
                // holds for this account.
                await RestoreAsync("1000010031", "Security", "{\"EmailAddress\":\"ines_santos@mail.example\",\"ContactNumber\":\"09172003699\"," +
                    "\"SecurityQuestion1\":\"3\",\"Answer1\":\"answer27\",\"SecurityQuestion2\":\"5\",\"Answer2\":\"reply27\"}");
            }
        }

        [Fact]
        public async Task SignOutShowsTheLoginPageAndLeavesNobodysData()
        {
            var phone = await Person.StartAppAsync();
            await SignInAsBuyerThroughAdminAsync(phone, "dela");

            // The first tap item on the menu page is tapped to sign out, and "wait 2" lets the
            // session run on before the checks.
            string signedOut = await phone.RunAsync($"tap {phone.Screen.Items.First(i => i.Kind == "tap").Number}");
            signedOut += await phone.RunAsync("wait 2");
            Assert.DoesNotContain("the app threw", signedOut);
            Assert.Equal("LoginPage", phone.PageName());
            // The user service must no longer hold the buyer.
            Assert.Null(Container(phone).Resolve<IUserService>().CurrentUser);

            // Opening the security page afterwards must show neither the buyer's name nor any
            // email address, which is checked as "@".
            string security = await phone.RunAsync("go SecurityPage");
            Assert.Equal("SecurityPage", phone.PageName());
            Assert.DoesNotContain("Juan", security);
            Assert.DoesNotContain("@", security);
        }

        [Fact]
        public async Task EmptyLoginFieldsShowTheValidationMessagesAndForgotNeedsAKnownUsername()
        {
            var phone = await Person.StartAppAsync();
            // The first Log In opens the login form; the last Log In button on the screen then
            // submits that form while it is empty.
            await phone.TapAsync("button", "Log In");

            string empty = await phone.RunAsync($"tap {phone.Screen.Items.Last(i => i.Kind == "button" && i.Text == "Log In").Number}");
            Assert.Contains("label: Username is required.", empty);
            Assert.Contains("label: Password is required.", empty);
            Assert.Equal("LoginPage", phone.PageName());

            await phone.TypeAsync("Username", "nobody.here");
            // An unknown username is refused with a message naming it, and the session stays on
            // LoginPage.
            Assert.Contains("No account found for username nobody.here", await phone.TapAsync("button", "Forgot?"));
            Assert.Equal("LoginPage", phone.PageName());
        }

        [Fact]
        public async Task ForgotAndChangePasswordRejectAMissingQuestionOrAnswerAWrongAnswerAndABadPair()
        {
            var phone = await Person.StartAppAsync();
            await phone.TapAsync("button", "Log In");
            await phone.TypeAsync("Username", "teresa.magbanua");
            await phone.TapAsync("button", "Forgot?");
            // Each Submit here is refused for the first thing still missing: the question, then
            // the answer, then a correct answer.
            Assert.Contains("Please select security question first", await phone.TapAsync("button", "Submit"));

            await phone.TapAsync("tap", "[Select]");
            // This account offers two security questions to choose from.
            Assert.Equal(2, phone.Screen.Items.Count(i => i.Kind == "item"));
            await phone.PickAsync("first pet");
            Assert.Contains("Please input security answer", await phone.TapAsync("button", "Submit"));
            await phone.TypeAsync("", "reply5");
            Assert.Contains("Incorrect security answer", await phone.TapAsync("button", "Submit"));
            // After the wrong answer is refused, the answer given in upper case is accepted.
            await phone.TypeAsync("", "ANSWER5");
            await phone.TapAsync("button", "Submit");
            Assert.Equal("ChangePasswordPage", phone.PageName());

            var entries = phone.Screen.Items.Where(i => i.Kind == "entry").Select(i => i.Number).ToList();
            // The password pair is refused in order: the new password empty, then the repeat
            // empty, then the two not matching; each refusal keeps the page.
            Assert.Contains("Please enter new password", await phone.TapAsync("button", "Save"));
            await phone.RunAsync($"type {entries[0]} Teresa#2");
            Assert.Contains("Please re-enter your new password", await phone.TapAsync("button", "Save"));
            await phone.RunAsync($"type {entries[1]} Teresa#3");
            Assert.Contains("Password mismatch", await phone.TapAsync("button", "Save"));
            Assert.Equal("ChangePasswordPage", phone.PageName());
        }

        [Fact]
        public async Task SecurityPageRejectsAMalformedNumberAndEmptyAnswers()
        {
            var phone = await Person.StartAppAsync();
            await SignInAsBuyerThroughAdminAsync(phone, "josefa");
            await phone.RunAsync("go SecurityPage");
            var entries = phone.Screen.Items.Where(i => i.Kind == "entry").Select(i => i.Number).ToList();

            // A number written with dashes is refused, and the view model must not stay busy after
            // the refusal.
            await phone.RunAsync($"type {entries[3]} 0917-555-01");
            Assert.Contains("Please input correct contact number", await phone.TapAsync("button", "Save"));
            Assert.False(((BaseViewModel)phone.Screen.Page.BindingContext).IsBusy);
            // A number in international form passes, so the next refusals come from the missing
            // answers.
            await phone.RunAsync($"type {entries[3]} +639170000011");
            await phone.TapAsync("tap", "[Select]");
            await phone.PickAsync("first pet");
            Assert.Contains("Please input security answer 1", await phone.TapAsync("button", "Save"));
            await phone.RunAsync($"type {entries[4]} Bantay");
            await phone.TapAsync("tap", "[Select]");
            await phone.PickAsync("favorite food");
            Assert.Contains("Please input security answer 2", await phone.TapAsync("button", "Save"));
            Assert.Equal("SecurityPage", phone.PageName());

            // The questions could not be loaded: the selector opens with none.
            AppFixture.CutOffTheServer();
            // Reloading the page while the server is cut off shows an alert; only its title is
            // checked.
            Assert.Contains("alert: Security Page / ", await phone.SettledAsync("go SecurityPage"));
            string select = await phone.TapAsync("tap", "[Select]");
            Assert.DoesNotContain("the app threw", select);
            Assert.Equal("DrawerSelectorPage", phone.PageName());
            // The selector must open without an exception and list no questions.
            Assert.DoesNotContain(phone.Screen.Items, i => i.Kind == "item");
        }
    }
}
