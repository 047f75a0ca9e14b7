/*
 * Older unit details view model that only exposes the unit name, taken from the inventory unit
 * service's current selection when the instance is constructed.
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
    public class PropertyDetailsPageViewModelOld : BaseViewModel
    {
        IInventoryUnitService _unitService;
        
        private string _unitName;

        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }

        public PropertyDetailsPageViewModelOld(INavigationService navigationService, IInventoryUnitService unitService
                                                , IFinancingSchemeService finSchemeService) : base(navigationService)
        {
            Title = "Unit Details";

            _unitService = unitService;
            // Copied once, so a later change to SelectedUnit is not reflected unless UnitName is
            // set again.
            UnitName = _unitService.SelectedUnit;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

    }
}
