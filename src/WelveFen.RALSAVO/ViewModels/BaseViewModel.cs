/*
 * A shared Prism view model base for Xamarin.Forms pages. It holds the navigation service and
 * optional loading-page, account and resource services, and exposes bindable busy, title, validity
 * and cache-day state, shared tap commands and many icon URIs. The constructors chain from the
 * fewest services to the most. The three-service overload creates the commands, and the
 * four-service overload also builds the icon URIs. Setting IsBusy drives a delayed loading
 * overlay. Validate walks the runtime type's public properties by reflection and folds every
 * validatable child's result into IsValid.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Helpers;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.ViewServices;
using Prism.AppModel;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;
using WelveFen.RALSAVO.Validations;

namespace WelveFen.RALSAVO.ViewModels
{
    /// <summary>
    /// The Prism lifecycle interfaces let the navigation service call Initialize, OnNavigatedTo,
    /// OnNavigatedFrom and Destroy on derived view models. IAutoInitialize lets Prism copy
    /// navigation parameters onto matching properties.
    /// </summary>
    public class BaseViewModel : BindableBase, IInitialize, INavigationAware, IDestructible, IAutoInitialize, IViewModel, IIsValid
	{
        /// <summary>
        /// This can be null, because the single-argument constructor passes null.
        /// OnBusyStatusChanged therefore reaches it only through the null-conditional operator.
        /// </summary>
        private readonly ILoadingPageService _loadingPageService;
        /// <summary>
        /// Assigned only by the four-service constructor, and read there once to build the icon
        /// URIs.
        /// </summary>
        private readonly IResourcesService _resourcesService;
        /// <summary>
        /// Assigned by the three- and four-service constructors. Only the logout command uses it.
        /// </summary>
        private readonly IAccountService _accountService;
        private bool isBusy;
		/// <summary>
		/// Starts true. Nothing in this class changes it, but the public IsFirstLogin setter can.
		/// </summary>
		private bool isFirstLogin = true;
        /// <summary>
        /// Starts true, so a view model that never calls Validate reports itself valid.
        /// </summary>
        private bool isValid = true;
        /// <summary>
        /// Default of 10 behind CacheDayValidity. The public setter replaces it and raises change
        /// notification.
        /// </summary>
        private int intCacheDayValidity = 10;
        private string title = string.Empty;
        /// <summary>
        /// Chains to the two-service overload with a null loading service. No overlay is ever
        /// shown, and because the three-service constructor is never reached, every tap command and
        /// icon URI stays null.
        /// </summary>
        public BaseViewModel(INavigationService navigationService) : this(navigationService, null)
		{ }
		/// <summary>
		/// A private setter, so only the constructors assign it. Derived classes use it for their
		/// own navigation.
		/// </summary>
		protected INavigationService NavigationService { get; private set; }
		/// <summary>
		/// These commands are created only on the three- and four-service constructor paths. Views
		/// bound to them under the shorter constructors bind to null.
		/// </summary>
		public DelegateCommand LogoutTapCommand { get; private set; }
		public DelegateCommand ChatWithUsCommand { get; private set; }
		public DelegateCommand BookAnAppointmentTapCommand { get; private set; }
		public DelegateCommand ServicesTapCommand { get; private set; }
		public DelegateCommand SettingsTapCommand { get; private set; }
		public DelegateCommand BackTapCommand { get; private set; }

		/// <summary>
		/// The root of the constructor chain. It only stores the two services, and the loading
		/// service may be null here.
		/// </summary>
		public BaseViewModel(INavigationService navigationService,
                             ILoadingPageService loadingPageService)
        {
			NavigationService = navigationService;
			_loadingPageService = loadingPageService;
		}

        /// <summary>
        /// Builds on the two-service overload and adds the account service plus all shared tap
        /// commands.
        /// </summary>
        public BaseViewModel(INavigationService navigationService,
                             ILoadingPageService loadingPageService,
                             IAccountService accountService) : this(navigationService, loadingPageService)
        {
            _accountService = accountService;

            // DelegateCommand takes a plain Action, so each async lambda runs without being
            // awaited by the caller. Execute returns before the navigation or sign-out finishes.
            LogoutTapCommand = new DelegateCommand(async () => await ExecLogoutCommandAsync());
            ChatWithUsCommand = new DelegateCommand(async () => await ExecChatWithUsCommand());
            BookAnAppointmentTapCommand = new DelegateCommand(async () => await OpenBookAnAppointmentPageAsync());
            // ServicesTapCommand opens the contact-us page, not a page named after services.
            ServicesTapCommand = new DelegateCommand(async () => await OpenContactUsPageAsync());
            SettingsTapCommand = new DelegateCommand(async () => await OpenSettingsPageAsync());
            BackTapCommand = new DelegateCommand(async () => await BackPageAsync());
        }

        /// <summary>
        /// The chain runs the three-service constructor first, so the commands exist before the
        /// icon URIs are built here.
        /// </summary>
        public BaseViewModel(INavigationService navigationService,
                             ILoadingPageService loadingPageService,
                             IAccountService accountService,
                             IResourcesService resourcesService)
                             : this(navigationService, loadingPageService, accountService)
                             
        {
            _resourcesService = resourcesService;

            // Uri(string) throws on a null or relative string. Every IconsUrl entry read below
            // must therefore hold an absolute URI, or construction of the view model fails.
            IconLogoutUrl = new Uri (_resourcesService.IconsUrl.LogOut);
            IconNotificationUrl = new Uri (_resourcesService.IconsUrl.Notification);
            IconMyProperties = new Uri (_resourcesService.IconsUrl.MyProperties);
            IconChatWithUs = new Uri (_resourcesService.IconsUrl.ChatWithUs);
            IconBookAnAppointment = new Uri (_resourcesService.IconsUrl.BookAnAppointment);
            IconServices = new Uri (_resourcesService.IconsUrl.Services);
            IconSettings = new Uri (_resourcesService.IconsUrl.Settings);
            IconPostDatedChecksUrl = new Uri (_resourcesService.IconsUrl.PostDatedChecks);
            IconContractAndFinancingsUrl = new Uri (_resourcesService.IconsUrl.ContractAndFinancing);
            IconPaymentSummaryUrl = new Uri (_resourcesService.IconsUrl.PaymentSummary);
            IconTurnoverStatusUrl = new Uri (_resourcesService.IconsUrl.TurnoverStatus);
            IconConstructionUrl = new Uri (_resourcesService.IconsUrl.Construction);
            IconDocumentComplianceUrl = new Uri (_resourcesService.IconsUrl.DocumentCompliance);
            IconBackUrl = new Uri (_resourcesService.IconsUrl.Back);
            IconOutstandingBalanceUrl = new Uri(_resourcesService.IconsUrl.OutstandingBalance);

            // This is the main-menu icon set. The turnover-status and construction main-menu URIs,
            // along with every White, _Black and _Blue variant, are not assigned here and stay
            // null unless set elsewhere.
            IconLogoutUrlMainMenu = new Uri(_resourcesService.IconsUrl.LogOut_MainMenu);
            IconMyPropertiesMainMenu = new Uri(_resourcesService.IconsUrl.MyProperties_MainMenu);
            IconChatWithUsMainMenu = new Uri(_resourcesService.IconsUrl.ChatWithUs_MainMenu);
            IconBookAnAppointmentMainMenu = new Uri(_resourcesService.IconsUrl.BookAnAppointment_MainMenu);
            IconServicesMainMenu = new Uri(_resourcesService.IconsUrl.Services_MainMenu);
            IconSettingsMainMenu = new Uri(_resourcesService.IconsUrl.Settings_MainMenu);
            IconContractAndFinancingsUrlMainMenu = new Uri(_resourcesService.IconsUrl.ContractAndFinancing_MainMenu);
            IconPaymentSummaryUrlMainMenu = new Uri(_resourcesService.IconsUrl.PaymentSummary_MainMenu);
            IconDocumentComplianceUrlMainMenu = new Uri(_resourcesService.IconsUrl.DocumentCompliance_MainMenu);
            IconOutstandingBalanceUrlMainMenu = new Uri(_resourcesService.IconsUrl.OutstandingBalance_MainMenu);
            // The post-dated-checks main-menu URI is fed from the MyChecks_MainMenu entry.
            IconPostDatedChecksUrlMainMenu = new Uri(_resourcesService.IconsUrl.MyChecks_MainMenu);
        }

        public bool IsBusy
        {
            get => isBusy;
            // Prism's SetProperty runs OnBusyStatusChanged only when the value actually changes.
            // Assigning true twice in a row starts only one timer.
            set => SetProperty(ref isBusy, value, OnBusyStatusChanged);
        }

        public bool IsFirstLogin
        {
            get => isFirstLogin;
            set => SetProperty(ref isFirstLogin, value);
        }

        /// <summary>
        /// Showing the overlay is deferred by 250 ms, and IsBusy is checked again when the timer
        /// fires. Example: true at 0 ms and false at 100 ms calls HideLoadingPage at 100 ms, and at
        /// 250 ms the check fails, so nothing flashes. Each change from false to true starts its
        /// own timer.
        /// </summary>
        void OnBusyStatusChanged()
        {
            if (IsBusy)
            {
                // In Xamarin.Forms the StartTimer callback runs on the UI thread, so the loading
                // page is shown from the main thread.
                Device.StartTimer(TimeSpan.FromMilliseconds(250), () =>
                {
                    // Re-checking here is what suppresses the overlay for work that finished
                    // within the delay.
                    if (IsBusy)
                    {
                        _loadingPageService?.ShowLoadingPage();
                    }
                    // Returning false stops the timer after a single tick.
                    return false;
                });
            }
            else
            {
                // Hiding happens immediately, with no delay, whenever IsBusy turns false.
                _loadingPageService?.HideLoadingPage();
            }
        }

        public string Title
		{
			get => title;
			set => SetProperty(ref title, value);
		}

        /// <summary>
        /// Written by Validate and bindable, so views can react when the aggregate validity
        /// changes.
        /// </summary>
        public bool IsValid
        {
            get => isValid;
            set => SetProperty(ref isValid, value);
        }

        public int CacheDayValidity
        {
            get => intCacheDayValidity;
            set => SetProperty(ref intCacheDayValidity, value);
        }

        /// <summary>
        /// Empty lifecycle hooks for derived view models to override. Since the bases do nothing,
        /// overrides need not call them.
        /// </summary>
        public virtual void Initialize(INavigationParameters parameters)
		{ }

		public virtual void OnNavigatedFrom(INavigationParameters parameters)
		{ }

		public virtual void OnNavigatedTo(INavigationParameters parameters)
		{ }

        /// <summary>
        /// Resets IsValid to true, then checks each public instance property of the runtime type,
        /// which includes properties declared by subclasses. Example: properties A (valid) and B
        /// (invalid) both get Validate called, and the method returns false. With no validatable
        /// properties it returns true.
        /// </summary>
        public virtual bool Validate()
        {
            IsValid = true;

            // GetType() uses the runtime type rather than BaseViewModel, which is how subclass
            // fields get validated.
            PropertyInfo[] properties = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                // The test uses the property's declared type. A property typed as object that
                // holds a validatable value is skipped.
                if (typeof(IValidatableObject).IsAssignableFrom(property.PropertyType))
                {
                    IValidatableObject validatable = property.GetValue(this) as IValidatableObject;
                    // Null values are skipped and do not affect the result.
                    if (validatable != null)
                    {
                        // Every non-null validatable runs its own Validate, even after an earlier
                        // one failed. Each child's own IsValid is therefore refreshed on every
                        // pass.
                        validatable.Validate();
                        // Once IsValid has turned false, later results cannot set it back. The
                        // first failure decides the outcome.
                        if (IsValid)
                        {
                            if (!validatable.IsValid)
                            {
                                IsValid = false;
                            }
                        }
                    }
                }
            }
			return IsValid;
        }

		/// <summary>
		/// Empty Prism cleanup hook, called when the page is removed. Override it to release
		/// subscriptions.
		/// </summary>
		public virtual void Destroy()
		{ }

        /// <summary>
        /// Navigation happens only after sign-out completes. The leading slash makes this an
        /// absolute Prism navigation that replaces the whole stack, so going back cannot return to
        /// signed-in pages.
        /// </summary>
        private async Task ExecLogoutCommandAsync()
        {
            try
            {
                await _accountService.SignoutAsync();
            }
            catch (Exception)
            {
                // Any sign-out exception ends the command silently, and the user stays on the
                // current page.
                return;
            }
            await NavigationService.NavigateAsync("/NavigationPage/LoginPage");
        }

        /// <summary>
        /// A relative navigation that pushes onto the current stack. The name must match a
        /// registered page.
        /// </summary>
        private async Task ExecChatWithUsCommand()
        {
            await NavigationService.NavigateAsync("ChatWithUsPage");
        }

        private async Task OpenBookAnAppointmentPageAsync()
        {
            await NavigationService.NavigateAsync("BookAnAppointmentPage");
        }


        private async Task OpenSettingsPageAsync()
        {
            await NavigationService.NavigateAsync("SettingsPage");
        }

        private async Task OpenContactUsPageAsync()
        {
            await NavigationService.NavigateAsync("ContactUsPage");
        }

        /// <summary>
        /// Pops one page from the current navigation stack.
        /// </summary>
        private async Task BackPageAsync()
        {
            await NavigationService.GoBackAsync();
        }

        /// <summary>
        /// The main-menu icon properties below are filled only by the four-service constructor.
        /// Each setter raises PropertyChanged, so views can swap icons at runtime.
        /// </summary>
        private Uri _IconLogoutUrlMainMenu;
        public Uri IconLogoutUrlMainMenu
        {
            get => _IconLogoutUrlMainMenu;
            set => SetProperty(ref _IconLogoutUrlMainMenu, value);
        }

        private Uri _IconBookAnAppointmentMainMenu;
        public Uri IconBookAnAppointmentMainMenu
        {
            get => _IconBookAnAppointmentMainMenu;
            set => SetProperty(ref _IconBookAnAppointmentMainMenu, value);
        }

        private Uri _IconChatWithUsMainMenu;
        public Uri IconChatWithUsMainMenu
        {
            get => _IconChatWithUsMainMenu;
            set => SetProperty(ref _IconChatWithUsMainMenu, value);
        }

        private Uri _IconMyPropertiesMainMenu;
        public Uri IconMyPropertiesMainMenu
        {
            get => _IconMyPropertiesMainMenu;
            set => SetProperty(ref _IconMyPropertiesMainMenu, value);
        }

        private Uri _IconSettingsMainMenu;
        public Uri IconSettingsMainMenu
        {
            get => _IconSettingsMainMenu;
            set => SetProperty(ref _IconSettingsMainMenu, value);
        }

        private Uri _IconServicesMainMenu;
        public Uri IconServicesMainMenu
        {
            get => _IconServicesMainMenu;
            set => SetProperty(ref _IconServicesMainMenu, value);
        }

        private Uri _IconPostDatedChecksUrlMainMenu;
        public Uri IconPostDatedChecksUrlMainMenu
        {
            get => _IconPostDatedChecksUrlMainMenu;
            set => SetProperty(ref _IconPostDatedChecksUrlMainMenu, value);
        }

        private Uri _IconContractAndFinancingsUrlMainMenu;
        public Uri IconContractAndFinancingsUrlMainMenu
        {
            get => _IconContractAndFinancingsUrlMainMenu;
            set => SetProperty(ref _IconContractAndFinancingsUrlMainMenu, value);
        }

        private Uri _IconPaymentSummaryUrlMainMenu;
        public Uri IconPaymentSummaryUrlMainMenu
        {
            get => _IconPaymentSummaryUrlMainMenu;
            set => SetProperty(ref _IconPaymentSummaryUrlMainMenu, value);
        }

        /// <summary>
        /// This main-menu URI is not assigned by the constructor.
        /// </summary>
        private Uri _IconTurnoverStatusUrlMainMenu;
        public Uri IconTurnoverStatusUrlMainMenu
        {
            get => _IconTurnoverStatusUrlMainMenu;
            set => SetProperty(ref _IconTurnoverStatusUrlMainMenu, value);
        }

        private Uri _IconConstructionUrlMainMenu;
        public Uri IconConstructionUrlMainMenu
        {
            get => _IconConstructionUrlMainMenu;
            set => SetProperty(ref _IconConstructionUrlMainMenu, value);
        }

        private Uri _IconDocumentComplianceUrlMainMenu;
        public Uri IconDocumentComplianceUrlMainMenu
        {
            get => _IconDocumentComplianceUrlMainMenu;
            set => SetProperty(ref _IconDocumentComplianceUrlMainMenu, value);
        }

        private Uri _IconOutstandingBalanceUrlMainMenu;
        public Uri IconOutstandingBalanceUrlMainMenu
        {
            get => _IconOutstandingBalanceUrlMainMenu;
            set => SetProperty(ref _IconOutstandingBalanceUrlMainMenu, value);
        }

        /// <summary>
        /// The default icon set, filled from the matching IconsUrl entries by the four-service
        /// constructor.
        /// </summary>
        private Uri _IconLogoutUrl;
        public Uri IconLogoutUrl
        {
            get => _IconLogoutUrl;
            set => SetProperty(ref _IconLogoutUrl, value);
        }
        private Uri _IconNotificationUrl;
        public Uri IconNotificationUrl
        {
            get => _IconNotificationUrl;
            set => SetProperty(ref _IconNotificationUrl, value);
        }
        private Uri _IconMyProperties;
        public Uri IconMyProperties
        {
            get => _IconMyProperties;
            set => SetProperty(ref _IconMyProperties, value);
        }
        private Uri _IconChatWithUs;
        public Uri IconChatWithUs
        {
            get => _IconChatWithUs;
            set => SetProperty(ref _IconChatWithUs, value);
        }
        private Uri _IconBookAnAppointment;
        public Uri IconBookAnAppointment
        {
            get => _IconBookAnAppointment;
            set => SetProperty(ref _IconBookAnAppointment, value);
        }
        private Uri _IconSettings;
        public Uri IconSettings
        {
            get => _IconSettings;
            set => SetProperty(ref _IconSettings, value);
        }
        private Uri _IconServices;
        public Uri IconServices
        {
            get => _IconServices;
            set => SetProperty(ref _IconServices, value);
        }


        /// <summary>
        /// The White variants are never assigned in this class and remain null unless a derived
        /// class or binding sets them.
        /// </summary>
        private Uri _IconLogoutUrlWhite;
        public Uri IconLogoutUrlWhite
        {
            get => _IconLogoutUrlWhite;
            set => SetProperty(ref _IconLogoutUrlWhite, value);
        }

        private Uri _IconNotificationUrlWhite;
        public Uri IconNotificationUrlWhite
        {
            get => _IconNotificationUrlWhite;
            set => SetProperty(ref _IconNotificationUrlWhite, value);
        }

        private Uri _IconPostDatedChecksUrl;
        public Uri IconPostDatedChecksUrl
        {
            get => _IconPostDatedChecksUrl;
            set => SetProperty(ref _IconPostDatedChecksUrl, value);
        }

        private Uri _IconContractAndFinancingsUrl;
        public Uri IconContractAndFinancingsUrl
        {
            get => _IconContractAndFinancingsUrl;
            set => SetProperty(ref _IconContractAndFinancingsUrl, value);
        }

        private Uri _IconPaymentSummaryUrl;
        public Uri IconPaymentSummaryUrl
        {
            get => _IconPaymentSummaryUrl;
            set => SetProperty(ref _IconPaymentSummaryUrl, value);
        }

        private Uri _IconTurnoverStatusUrl;
        public Uri IconTurnoverStatusUrl
        {
            get => _IconTurnoverStatusUrl;
            set => SetProperty(ref _IconTurnoverStatusUrl, value);
        }

        private Uri _IconConstructionUrl;
        public Uri IconConstructionUrl
        {
            get => _IconConstructionUrl;
            set => SetProperty(ref _IconConstructionUrl, value);
        }

        private Uri _IconDocumentComplianceUrl;
        public Uri IconDocumentComplianceUrl
        {
            get => _IconDocumentComplianceUrl;
            set => SetProperty(ref _IconDocumentComplianceUrl, value);
        }

        /// <summary>
        /// The _Black variants are never assigned in this class.
        /// </summary>
        private Uri _IconBackUrl_Black;
        public Uri IconBackUrl_Black
        {
            get => _IconBackUrl_Black;
            set => SetProperty(ref _IconBackUrl_Black, value);
        }

        private Uri _IconOutstandingBalanceUrl;
        public Uri IconOutstandingBalanceUrl
        {
            get => _IconOutstandingBalanceUrl;
            set => SetProperty(ref _IconOutstandingBalanceUrl, value);
        }

        private Uri _IconLogoutUrl_Black;
        public Uri IconLogoutUrl_Black
        {
            get => _IconLogoutUrl_Black;
            set => SetProperty(ref _IconLogoutUrl_Black, value);
        }

        private Uri _IconNotificationUrl_Black;
        public Uri IconNotificationUrl_Black
        {
            get => _IconNotificationUrl_Black;
            set => SetProperty(ref _IconNotificationUrl_Black, value);
        }

        private Uri _IconMyProperties_Black;
        public Uri IconMyProperties_Black
        {
            get => _IconMyProperties_Black;
            set => SetProperty(ref _IconMyProperties_Black, value);
        }

        private Uri _IconChatWithUs_Black;
        public Uri IconChatWithUs_Black
        {
            get => _IconChatWithUs_Black;
            set => SetProperty(ref _IconChatWithUs_Black, value);
        }

        private Uri _IconBookAnAppointment_Black;
        public Uri IconBookAnAppointment_Black
        {
            get => _IconBookAnAppointment_Black;
            set => SetProperty(ref _IconBookAnAppointment_Black, value);
        }

        private Uri _IconSettings_Black;
        public Uri IconSettings_Black
        {
            get => _IconSettings_Black;
            set => SetProperty(ref _IconSettings_Black, value);
        }

        private Uri _IconServices_Black;
        public Uri IconServices_Black
        {
            get => _IconServices_Black;
            set => SetProperty(ref _IconServices_Black, value);
        }

        private Uri _IconPostDatedChecksUrl_Black;
        public Uri IconPostDatedChecksUrl_Black
        {
            get => _IconPostDatedChecksUrl_Black;
            set => SetProperty(ref _IconPostDatedChecksUrl_Black, value);
        }

        private Uri _IconContractAndFinancingsUrl_Black;
        public Uri IconContractAndFinancingsUrl_Black
        {
            get => _IconContractAndFinancingsUrl_Black;
            set => SetProperty(ref _IconContractAndFinancingsUrl_Black, value);
        }

        private Uri _IconPaymentSummaryUrl_Black;
        public Uri IconPaymentSummaryUrl_Black
        {
            get => _IconPaymentSummaryUrl_Black;
            set => SetProperty(ref _IconPaymentSummaryUrl_Black, value);
        }

        private Uri _IconTurnoverStatusUrl_Black;
        public Uri IconTurnoverStatusUrl_Black
        {
            get => _IconTurnoverStatusUrl_Black;
            set => SetProperty(ref _IconTurnoverStatusUrl_Black, value);
        }

        private Uri _IconConstructionUrl_Black;
        public Uri IconConstructionUrl_Black
        {
            get => _IconConstructionUrl_Black;
            set => SetProperty(ref _IconConstructionUrl_Black, value);
        }

        private Uri _IconDocumentComplianceUrl_Black;
        public Uri IconDocumentComplianceUrl_Black
        {
            get => _IconDocumentComplianceUrl_Black;
            set => SetProperty(ref _IconDocumentComplianceUrl_Black, value);
        }

        /// <summary>
        /// Filled by the four-service constructor from the Back entry.
        /// </summary>
        private Uri _IconBackUrl;
        public Uri IconBackUrl
        {
            get => _IconBackUrl;
            set => SetProperty(ref _IconBackUrl, value);
        }

        private Uri _IconOutstandingBalanceUrl_Black;
        public Uri IconOutstandingBalanceUrl_Black
        {
            get => _IconOutstandingBalanceUrl_Black;
            set => SetProperty(ref _IconOutstandingBalanceUrl_Black, value);
        }

        /// <summary>
        /// The _Blue variants are never assigned in this class and remain null until set.
        /// </summary>
        private Uri _IconLogoutUrl_Blue;
        public Uri IconLogoutUrl_Blue
        {
            get => _IconLogoutUrl_Blue;
            set => SetProperty(ref _IconLogoutUrl_Blue, value);
        }

        private Uri _IconNotificationUrl_Blue;
        public Uri IconNotificationUrl_Blue
        {
            get => _IconNotificationUrl_Blue;
            set => SetProperty(ref _IconNotificationUrl_Blue, value);
        }

        private Uri _IconMyProperties_Blue;
        public Uri IconMyProperties_Blue
        {
            get => _IconMyProperties_Blue;
            set => SetProperty(ref _IconMyProperties_Blue, value);
        }

        private Uri _IconChatWithUs_Blue;
        public Uri IconChatWithUs_Blue
        {
            get => _IconChatWithUs_Blue;
            set => SetProperty(ref _IconChatWithUs_Blue, value);
        }

        private Uri _IconBookAnAppointment_Blue;
        public Uri IconBookAnAppointment_Blue
        {
            get => _IconBookAnAppointment_Blue;
            set => SetProperty(ref _IconBookAnAppointment_Blue, value);
        }

        private Uri _IconSettings_Blue;
        public Uri IconSettings_Blue
        {
            get => _IconSettings_Blue;
            set => SetProperty(ref _IconSettings_Blue, value);
        }

        private Uri _IconServices_Blue;
        public Uri IconServices_Blue
        {
            get => _IconServices_Blue;
            set => SetProperty(ref _IconServices_Blue, value);
        }

        private Uri _IconPostDatedChecksUrl_Blue;
        public Uri IconPostDatedChecksUrl_Blue
        {
            get => _IconPostDatedChecksUrl_Blue;
            set => SetProperty(ref _IconPostDatedChecksUrl_Blue, value);
        }

        private Uri _IconContractAndFinancingsUrl_Blue;
        public Uri IconContractAndFinancingsUrl_Blue
        {
            get => _IconContractAndFinancingsUrl_Blue;
            set => SetProperty(ref _IconContractAndFinancingsUrl_Blue, value);
        }

        private Uri _IconPaymentSummaryUrl_Blue;
        public Uri IconPaymentSummaryUrl_Blue
        {
            get => _IconPaymentSummaryUrl_Blue;
            set => SetProperty(ref _IconPaymentSummaryUrl_Blue, value);
        }

        private Uri _IconTurnoverStatusUrl_Blue;
        public Uri IconTurnoverStatusUrl_Blue
        {
            get => _IconTurnoverStatusUrl_Blue;
            set => SetProperty(ref _IconTurnoverStatusUrl_Blue, value);
        }

        private Uri _IconConstructionUrl_Blue;
        public Uri IconConstructionUrl_Blue
        {
            get => _IconConstructionUrl_Blue;
            set => SetProperty(ref _IconConstructionUrl_Blue, value);
        }

        private Uri _IconDocumentComplianceUrl_Blue;
        public Uri IconDocumentComplianceUrl_Blue
        {
            get => _IconDocumentComplianceUrl_Blue;
            set => SetProperty(ref _IconDocumentComplianceUrl_Blue, value);
        }

        private Uri _IconBackUrl_Blue;
        public Uri IconBackUrl_Blue
        {
            get => _IconBackUrl_Blue;
            set => SetProperty(ref _IconBackUrl_Blue, value);
        }

        private Uri _IconOutstandingBalanceUrl_Blue;
        public Uri IconOutstandingBalanceUrl_Blue
        {
            get => _IconOutstandingBalanceUrl_Blue;
            set => SetProperty(ref _IconOutstandingBalanceUrl_Blue, value);
        }
    }
}
