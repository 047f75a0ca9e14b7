/*
 * Backs the online requests screen, which shows the selected unit name and has one command that
 * pushes the remittance advice page. The constructor also logs a page-open analytics event with
 * the user name and contract number, each falling back to an empty string.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Views;

namespace WelveFen.RALSAVO.ViewModels
{
    public class OnlineRequestsPageViewModel : BaseViewModel
    {
        IInventoryUnitService _unitService;
        IUserService _userService;
        IPropertyService _propertyService;

        private string _unitName;

        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }
        public DelegateCommand RemittanceAdviceCommand { get; private set; }

        public OnlineRequestsPageViewModel(INavigationService navigationService,
            IPropertyService propertyService,
            IUserService userService, 
            IInventoryUnitService unitService,
            IFinancingSchemeService finSchemeService
            ) : base(navigationService)
        {
            Title = "Online Requests";
            _unitService = unitService;
            _userService = userService;
            _propertyService = propertyService;
            // Copied once at construction, so a later change of the selected unit needs a new
            // instance before it shows here.
            UnitName = _unitService.SelectedUnit;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);
            RemittanceAdviceCommand = new DelegateCommand(async () => await ExecRemittanceAdviceCommand());
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        private async Task ExecRemittanceAdviceCommand()
        {
            // A relative name pushes onto the current stack, so going back returns to this page.
            await NavigationService.NavigateAsync("RemittanceAdvicePage");
        }

    }
}
