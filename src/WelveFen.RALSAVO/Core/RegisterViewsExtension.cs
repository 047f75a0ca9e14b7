/*
 * Makes every page reachable through Prism navigation, keyed by its class name. It also links most
 * pages to an explicit view model. Pages registered without a view model are left to Prism's
 * naming-convention lookup. A navigation string must match a registered class name exactly, or the
 * navigation fails.
 */
using WelveFen.RALSAVO.ViewModels;
using WelveFen.RALSAVO.Views;
using Prism.Ioc;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.Core
{
    public static class RegisterViewsExtension
    {
        public static void RegisterViews(this IContainerRegistry containerRegistry)
        {
            // NavigationPage must be registered so that navigation paths can wrap a page in a
            // navigation stack, for example "NavigationPage/LoginPage".
            containerRegistry.RegisterForNavigation<NavigationPage>();
            // Registered without a view model type, so Prism finds one by naming convention, if
            // any exists. The same applies to PropertyMenuPage and RemittanceAdvicePage.
            containerRegistry.RegisterForNavigation<MainPage>();
            containerRegistry.RegisterForNavigation<DrawerSelectorPage, DrawerSelectorViewModel>();
            containerRegistry.RegisterForNavigation<LoginPage, LoginPageViewModel>();
            containerRegistry.RegisterForNavigation<PropertyMenuPage>();
            containerRegistry.RegisterForNavigation<BuyerPropertyPage, BuyerPropertyPageViewModel>();
            containerRegistry.RegisterForNavigation<AccountStatusPage, AccountStatusPageViewModel>();
            containerRegistry.RegisterForNavigation<RequiredDocumentsPage, RequiredDocumentsPageViewModel>();
            containerRegistry.RegisterForNavigation<TurnoverStatusPage, TurnoverStatusPageViewModel>();
            containerRegistry.RegisterForNavigation<PropertyDetailsPage, PropertyDetailsPageViewModel>();
            containerRegistry.RegisterForNavigation<ConstructionStatusPage, ConstructionStatusPageViewModel>();
            containerRegistry.RegisterForNavigation<ContractDetailsPage, ContractDetailsPageViewModel>();
            containerRegistry.RegisterForNavigation<DocumentCompliancePage, DocumentCompliancePageViewModel>();
            containerRegistry.RegisterForNavigation<TurnoverFeePage, TurnoverFeePageViewModel>();
            containerRegistry.RegisterForNavigation<OutstandingBalancePage, OutstandingBalancePageViewModel>();
            containerRegistry.RegisterForNavigation<UnitMenuPage, UnitMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<PaymentMenuPage, PaymentMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<PaymentSummaryPage, PaymentSummaryPageViewModel>();
            containerRegistry.RegisterForNavigation<OnlineRequestsPage, OnlineRequestsPageViewModel>();
            containerRegistry.RegisterForNavigation<RemittanceAdvicePage>();
            containerRegistry.RegisterForNavigation<PaymentHowsYourPaymentsPage, PaymentHowsYourPaymentsPageViewModel>();
            containerRegistry.RegisterForNavigation<MenuPage, MenuPageViewModel>();
            containerRegistry.RegisterForNavigation<WelcomePage, WelcomePageViewModel>();
            containerRegistry.RegisterForNavigation<SecurityPage, SecurityPageViewModel>();

            // Here the view model name does not follow the page-name-plus-ViewModel pattern, so
            // this explicit pairing is what connects them. The same is true for
            // AdminSelectBuyerPage, DevInitPage and the item pages.
            containerRegistry.RegisterForNavigation<OTPValidationPage, OTPValidationViewModel>();
            containerRegistry.RegisterForNavigation<ChangePasswordPage, ChangePasswordPageViewModel>();
            containerRegistry.RegisterForNavigation<ForgotPasswordPage, ForgotPasswordPageViewModel>();

            containerRegistry.RegisterForNavigation<ChatWithUsPage, ChatWithUsPageViewModel>();
            containerRegistry.RegisterForNavigation<BookAnAppointmentPage, BookAnAppointmentPageViewModel>();
            containerRegistry.RegisterForNavigation<ContactUsPage, ContactUsPageViewModel>();
            containerRegistry.RegisterForNavigation<SettingsPage, SettingsPageViewModel>();

            containerRegistry.RegisterForNavigation<PdcPage, PdcPageViewModel>();
            containerRegistry.RegisterForNavigation<LoadingPage, LoadingPageViewModel>();

            containerRegistry.RegisterForNavigation<AdminSelectBuyerPage, AdminSelectBuyerViewModel>();

            containerRegistry.RegisterForNavigation<DevInitPage, DevInitViewModel>();
            // Its key, "UnitHoldingUnitInfoPage", is the View string of UnitHoldingView.UnitInfo,
            // which is the first step of the unit hold flow.
            containerRegistry.RegisterForNavigation<UnitHoldingUnitInfoPage, UnitHoldingUnitInfoPageViewModel>();

            // The item pages pair with the item store that the mock set registers as a singleton.
            containerRegistry.RegisterForNavigation<ItemsPage, ItemsViewModel>();
            containerRegistry.RegisterForNavigation<ItemDetailPage, ItemDetailViewModel>();
            containerRegistry.RegisterForNavigation<NewItemPage, NewItemViewModel>();
            containerRegistry.RegisterForNavigation<ItemFilteredSearchPage, ItemFilteredSearchViewModel>();
            containerRegistry.RegisterForNavigation<FilteredSearchPage, FilteredSearchPageViewModel>();
        }
    }
}
