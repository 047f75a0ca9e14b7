/*
 * View model for the unit menu. It shows the unit selected in the inventory unit service, logs an
 * analytics page-open event when built, and offers three commands, each of which navigates to a
 * fixed page by relative name. The unit name is read once in the constructor, so a later change to
 * the selected unit shows only in a new instance.
 */
using Prism.Commands;
using Prism.Navigation;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services;
using System;
using Prism.Services;

namespace WelveFen.RALSAVO.ViewModels
{
    public class UnitMenuPageViewModel : BaseViewModel
    {
        private IInventoryUnitService _unitService;
        private IUserService _userService;
        private IPropertyService _propertyService;
        private string _unitName;

        public UnitMenuPageViewModel(INavigationService navigationService, IPropertyService propertyService, IUserService userService, IInventoryUnitService unitService, IFinancingSchemeService finSchemeService)
            : base(navigationService)
        {
            Title = "Menu";
            _unitService = unitService;
            _userService = userService;
            _propertyService = propertyService;
            UnitName = _unitService.SelectedUnit;

            // A missing user or selected property is logged as an empty string rather than
            // skipped.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);

            // DelegateCommand takes a synchronous action, so each async lambda starts navigation
            // and returns at its first await.
            YourPaymentCommand = new DelegateCommand(async () => await ExecYourPaymentCommand());
            OnlineRequestsCommand = new DelegateCommand(async () => await ExecOnlineRequestsCommand());
            YourAccountCommand = new DelegateCommand(async () => await ExecYourAccountCommand());
        }


        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }


        public DelegateCommand YourAccountCommand { get; private set; }


        public DelegateCommand YourPaymentCommand { get; private set; }


        public DelegateCommand OnlineRequestsCommand { get; private set; }


        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        private async Task ExecYourAccountCommand()
        {
            // A relative name pushes the page onto the current stack, so going back returns here.
            await NavigationService.NavigateAsync("PropertyMenuPage");
        }

        private async Task ExecYourPaymentCommand()
        {
            await NavigationService.NavigateAsync("PaymentMenuPage");
        }

        private async Task ExecOnlineRequestsCommand()
        {
            await NavigationService.NavigateAsync("OnlineRequestsPage");
        }
    }
}
