/*
 * Holds the title and unit name for the required documents screen. The unit name is copied from
 * the inventory unit service's selection, and a page-open analytics event is logged with the
 * current user and the selected contract.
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
    public class RequiredDocumentsPageViewModel : BaseViewModel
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

        public RequiredDocumentsPageViewModel(INavigationService navigationService, IPropertyService propertyService,
            IUserService userService, IInventoryUnitService unitService
                                                , IFinancingSchemeService finSchemeService) : base(navigationService)
        {
            Title = "Required Documents";

            _unitService = unitService;
            _propertyService = propertyService;
            _userService = userService;
            // Copied once at construction, so the page shows whichever unit was selected when it
            // was created.
            UnitName = _unitService.SelectedUnit;
            // The analytics call tolerates a missing user or selected property by logging empty
            // strings instead.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
    }
}
