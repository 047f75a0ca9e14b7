/*
 * Backs the unit details screen for the property that was selected in the property service before
 * the page opened. It exposes that property as Property, along with a turnover-qualification flag.
 * The constructor reads the selection once and logs a page-open analytics event. If the service's
 * selection is later replaced, this instance does not pick up the change. Seven tap commands each
 * push one detail page by its registered name and pass no navigation parameters.
 */
using System;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Commands;
using Prism.Behaviors;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.ViewServices;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class PropertyDetailsPageViewModel : BaseViewModel
    {
        IUserService _userService;
        IPropertyService _propertyService;
        private readonly ISecureSettingService _secureSettingService;

        public PropertyDetailsPageViewModel(INavigationService navigationService,
            IPropertyService propertyService,
            IResourcesService assetService,
            IAccountService accountService,
            IUserService userService,
            ISecureSettingService secureSettingService,
            ILoadingPageService loadingPageService) : base(navigationService, loadingPageService, accountService, assetService)
        {
            Title = "Unit Details";

            _userService = userService;
            _propertyService = propertyService;
            // Reads the selection made before this page opened. A null selection makes the
            // qualification read two lines below throw, so a property must already be selected
            // when this view model is built.
            Property = _propertyService.SelectedProperty;
            _secureSettingService = secureSettingService;
            // Stored as the inverse of the model's negative flag. For example,
            // IsNotQualifiedForTurnover false gives IsQualifiedForTurnover true.
            IsQualifiedForTurnover = !Property.IsNotQualifiedForTurnover;

            // A missing user name or contract number is logged as an empty string instead of
            // failing the constructor.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);

        }

        private BuyerPropertyModel _property;
        public BuyerPropertyModel Property
        {
            get { return _property; }
            set { SetProperty(ref _property, value); }
        }

        /// <summary>
        /// Starts true, but the constructor overwrites it from the selected property before any
        /// binding can read it.
        /// </summary>
        private bool _IsQualifiedForTurnover=true;
        public bool IsQualifiedForTurnover
        {
            get { return _IsQualifiedForTurnover; }
            set { SetProperty(ref _IsQualifiedForTurnover, value); }
        }

        /// <summary>
        /// Each getter call returns a new DelegateCommand, so two reads give two distinct command
        /// objects. All seven commands await a navigation by relative page name, which pushes the
        /// target on top of this page.
        /// </summary>
        public DelegateCommand ClickContractInfoCommand { get { return new DelegateCommand(async () => await ExecOpenContractDetailsPageCommand()); } }
        public DelegateCommand ClickDocumentComplianceCommand { get { return new DelegateCommand(async () => await ExecOpenDocumentComplianceCommand()); } }
        public DelegateCommand ClickTurnoverFeeCommand { get { return new DelegateCommand(async () => await ExecOpenTurnoverFeeCommand()); } }
        public DelegateCommand ClickConstructionStatusCommand { get { return new DelegateCommand(async () => await ExecOpenConstructionStatusCommand()); } }
        public DelegateCommand ClickPaymentSummaryCommand { get { return new DelegateCommand(async () => await ExecOpenPaymentSummaryCommand()); } }
        public DelegateCommand ClickOutstandingBalanceCommand { get { return new DelegateCommand(async () => await ExecOpenOutstandingBalanceCommand()); } }
        public DelegateCommand ClickMyChecksCommand { get { return new DelegateCommand(async () => await ExecOpenPdcCommand()); } }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
        async Task ExecOpenContractDetailsPageCommand()
        {
            await NavigationService.NavigateAsync("ContractDetailsPage");
        }

        async Task ExecOpenDocumentComplianceCommand()
        {
            await NavigationService.NavigateAsync("DocumentCompliancePage");
        }

        async Task ExecOpenTurnoverFeeCommand()
        {
            await NavigationService.NavigateAsync("TurnoverFeePage");
        }

        async Task ExecOpenPaymentSummaryCommand()
        {
            await NavigationService.NavigateAsync("PaymentSummaryPage");
        }

        async Task ExecOpenConstructionStatusCommand()
        {
            await NavigationService.NavigateAsync("ConstructionStatusPage");
        }

        async Task ExecOpenOutstandingBalanceCommand()
        {
            await NavigationService.NavigateAsync("OutstandingBalancePage");
        }

        async Task ExecOpenPdcCommand()
        {
            await NavigationService.NavigateAsync("PdcPage");
        }
    }
}
