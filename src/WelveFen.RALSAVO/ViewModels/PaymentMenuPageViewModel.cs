/*
 * Backs a payment menu page. On construction it records the selected unit name, logs the page open
 * and wires two commands. Each command only sends a navigation request to a fixed page name
 * through the shared navigation service; no data is loaded here.
 */
using System;

using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class PaymentMenuPageViewModel : BaseViewModel
    {
        #region "Private member variables"
        private IInventoryUnitService _unitService;
        private IUserService _userService;
        private IPropertyService _propertyService;
        private string _unitName;
        #endregion

        #region "Public Properties"
        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }

        public DelegateCommand TapPaymentSummaryCommand { get; private set; }
        public DelegateCommand TapHowPaymentsAppliedCommand { get; private set; }
        #endregion

        #region "Constructor region"
        public PaymentMenuPageViewModel(
            INavigationService navigationService,
            IPropertyService propertyService,
            IUserService userService,
            IInventoryUnitService unitService,
            IFinancingSchemeService finSchemeService)
            : base(navigationService)
        {
            Title = "Menu";
            _unitService = unitService;
            _userService = userService;
            _propertyService = propertyService;

            // UnitName is read once from the unit service, so a unit selected later is not
            // reflected until a new instance is built.
            UnitName = _unitService.SelectedUnit;

            // Each command wraps an async method in a synchronous DelegateCommand, so the command
            // returns before navigation completes and no caller observes its task.
            TapPaymentSummaryCommand = new DelegateCommand(async () => await ExecPaymentSummaryCommand());
            TapHowPaymentsAppliedCommand = new DelegateCommand(async () => await ExecHowPaymentsAppliedCommand());

            // A missing current user or selected property is logged as an empty string rather than
            // skipping the log call.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "",
                _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, this.GetType().Name);
        }


        #endregion


        #region "Navigation Functions"
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
        #endregion

        async Task ExecPaymentSummaryCommand()
        {
            await NavigationService.NavigateAsync("PaymentSummaryPage");
        }

        async Task ExecHowPaymentsAppliedCommand()
        {
            await NavigationService.NavigateAsync("PaymentHowsYourPaymentsPage");
        }
    }
}
