/*
 * Holds the turnover status screen's title and the unit name, copied once from the inventory unit
 * service's selection. It also logs a page-open analytics event with the current user and the
 * selected contract.
 */
using Prism.AppModel;
using Prism.Commands;
using Prism.Behaviors;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;


using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class TurnoverStatusPageViewModel : BaseViewModel
    {
        IInventoryUnitService _unitService;
        IPropertyService _propertyService;
        IUserService _userService;
        
        private string _unitName;

        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }

        public TurnoverStatusPageViewModel(INavigationService navigationService, IPropertyService propertyService,
            IUserService userService, IInventoryUnitService unitService, 
            IFinancingSchemeService finSchemeService) : base(navigationService)
        {
            Title = "Turnover Status";

            _unitService = unitService;
            _propertyService = propertyService;
            _userService = userService;
            // Read once at construction. This unit selection comes from the inventory unit
            // service, separate from the property service selection that supplies the analytics
            // contract number.
            UnitName = _unitService.SelectedUnit;

            // A missing user or selected property is logged as an empty string instead of failing
            // construction.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

    }
}
