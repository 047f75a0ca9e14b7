/*
 * Backs the account status page by exposing the selected unit's name for binding. The constructor
 * sets the title, keeps the property, user and unit services, and copies the unit service's
 * selected unit into UnitName. It then logs a page-open analytics event. Navigating to the page
 * adds nothing beyond the base handling.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Models.Requests;
using WelveFen.RALSAVO.Services.Interfaces;
using Prism.Navigation;
using Xamarin.Forms;
using WelveFen.RALSAVO.ViewServices;
using Prism.Commands;
using Prism.Services;

namespace WelveFen.RALSAVO.ViewModels
{
    public class AccountStatusPageViewModel : BaseViewModel
    {
        private IInventoryUnitService _unitService;
        private IPropertyService _propertyService;
        private IUserService _userService;

        #region Constructors
        private string _unitName;

        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }

        public AccountStatusPageViewModel(INavigationService navigationService, IPropertyService propertyService, IUserService userService, IInventoryUnitService unitService, IFinancingSchemeService finSchemeService)
            : base(navigationService)
        {
            Title = "Account Status";
            _unitService = unitService;
            _propertyService = propertyService;
            _userService = userService;
            // UnitName is read only once, at construction, so later changes to the unit service's
            // selection do not show here.
            UnitName = _unitService.SelectedUnit;
            // A missing user name or contract number is passed as an empty string, so the log call
            // never gets null for either.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);
        }
        #endregion

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

    }
}
