using Prism.Ioc;
using Prism.DryIoc;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;
using Xunit;

namespace WelveFen.RALSAVO.Tests
{
    /// <summary>
    /// The 003 services as the app registers them, against the backend stand-in.
    /// </summary>
    [Collection("App")]
    public class ServicesTests
    {
        static async Task<IContainerProvider> StartAsync()
        {
            var phone = await Person.StartAppAsync();
            return ((PrismApplication)phone.App).Container;
        }

        [Fact]
        public async Task JoinedSecuredItemNamesReachOneStoredValue()
        {
            var container = await StartAsync();
            var storage = container.Resolve<ISecureSettingService>();

            await storage.SetValueAsync(SecuredItem.User, new User { Id = "1000010007", UserName = "melchora.aquino" });
            await storage.SetValueAsync(SecuredItem.Impersonator, new User { UserName = "admin.user" });
            await storage.SetValueAsync(SecuredItem.OTPStatus, "TRUE");

            Assert.Equal("melchora.aquino", container.Resolve<IUserService>().CurrentUser.UserName);
            Assert.Equal("admin.user", storage.GetValue<User>(SecuredItem.OriginalUser).UserName);
            Assert.Equal("TRUE", await storage.GetValueAsync<string>(SecuredItem.SMSOTP_Required));
            await container.Resolve<IAccountService>().GetThemedColor();
            Assert.NotNull((await storage.GetValueAsync<Services.Models.Responses.ThemeResponse>(SecuredItem.AppTheme)).GradientStart);
        }

        [Fact]
        public async Task BuyerSignsInAndGetsTheirOwnData()
        {
            var container = await StartAsync();
            var accounts = container.Resolve<IAccountService>();

            var wrong = await accounts.SignInAsync("juan.buyer", "Wrong#1");
            Assert.False(wrong.IsSuccess);
            Assert.Equal("Invalid username or password.", wrong.ErrorMessage);
            Assert.True((await accounts.SignInAsync("juan.buyer", "Buyer#123")).IsSuccess);
            Assert.Equal("1000010001", container.Resolve<IUserService>().CurrentUser.Id);

            var properties = (await container.Resolve<IPropertyService>().GetProperties("juan.buyer")).ToList();
            Assert.Equal(4, properties.Count);
            string contract = properties.Single(p => p.AccountStatus == "On-going Payments").ContractNumber;

            Assert.Equal(contract, (await container.Resolve<IContractDetailsService>().GetContractInfos(contract)).ContractNumber);
            Assert.All(await container.Resolve<IPaymentSummaryService>().GetPaymentSummaryAsync(contract), p => Assert.Equal(contract, p.ContractNumber));
            var balances = container.Resolve<IOutstandingBalanceService>();
            Assert.NotEmpty(await balances.GetOutstandingBalancesAsync(contract));
            Assert.NotNull(await balances.GetOutstandingBalanceSummaryAsync(contract));
            var checks = container.Resolve<IPDCService>();
            Assert.NotEmpty(await checks.GetContractPDCAsync(contract));
            Assert.NotEmpty(await checks.GetContractPDCSummaryAsync(contract));
            Assert.Contains("Cleared", await checks.GetCheckStatusesAsync());
            Assert.NotEmpty(await container.Resolve<IDocumentComplianceService>().GetAllDocuments(contract));
            Assert.NotEmpty(await container.Resolve<ITurnoverFeeService>().GetTurnoverFeeById(contract));

            var resources = container.Resolve<IResourcesService>();
            Assert.NotEmpty(await resources.GetBannerAsync("juan.buyer"));
            await resources.LoadIconsAsync();
            Assert.Contains("=", resources.IconsUrl.MyProperties);
            Assert.Equal(5, (await container.Resolve<ILookUpService>().GetSecretQuestions()).Count());
        }

        [Fact]
        public async Task ChangedPasswordAndSecurityAnswersAreKept()
        {
            var container = await StartAsync();
            var accounts = container.Resolve<IAccountService>();

            await accounts.ChangePasswordAsync("1000010006", new ChangePasswordRequest { Id = "1000010006", Username = "jose.rizal", Password = "Noli#1887" });
            Assert.False((await accounts.SignInAsync("jose.rizal", "Welcome#1")).IsSuccess);
            Assert.True((await accounts.SignInAsync("jose.rizal", "Noli#1887")).IsSuccess);

            await accounts.UpdateAccountSecurityInfoAsync("1000010007", new SecurityUpdateRequest
            {
                Id = "1000010007", EmailAddress = "melchora@mail.example", ContactNumber = "09175551234",
                SecurityQuestion1 = "5", Answer1 = "Sinigang", SecurityQuestion2 = "2", Answer2 = "Aquino"
            });
            Assert.True(await accounts.IsValidSecurityAnswerAsync("1000010007", new CheckSecurityAnswerRequest { Id = "1000010007", Username = "melchora.aquino", QuestionId = "5", Answer = "Sinigang" }));
            Assert.False(await accounts.IsValidSecurityAnswerAsync("1000010007", new CheckSecurityAnswerRequest { Id = "1000010007", Username = "melchora.aquino", QuestionId = "5", Answer = "Adobo" }));
        }

        [Fact]
        public async Task AdminSignsInThroughOidcAndPagesAndSearchesCustomers()
        {
            var container = await StartAsync();
            var accounts = container.Resolve<IAccountService>();

            Assert.Equal("Invalid Username or Password", (await accounts.SignInAsAdminAsync("admin.user", "nope")).ErrorMessage);
            Assert.True((await accounts.SignInAsAdminAsync("admin.user", "Admin#123")).IsSuccess);
            Assert.Equal("admin.user", container.Resolve<IUserService>().CurrentUser.UserName);

            var admin = container.Resolve<IAdminService>();
            var first = (await admin.GetCustomersInfoByPageAsync(1, 10, "", "admin.user")).ToList();
            var second = (await admin.GetCustomersInfoByPageAsync(2, 10, "", "admin.user")).ToList();
            Assert.Equal(10, first.Count);
            Assert.Empty(first.Select(c => c.Username).Intersect(second.Select(c => c.Username)));
            var found = (await admin.GetCustomersInfoByPageAsync(1, 10, "rizal", "admin.user")).ToList();
            Assert.Equal("jose.rizal", Assert.Single(found).Username);
        }
    }
}
