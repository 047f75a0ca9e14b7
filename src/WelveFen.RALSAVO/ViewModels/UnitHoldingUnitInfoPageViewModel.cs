using WelveFen.RALSAVO.Core;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.ViewServices;
using Prism.Navigation;

namespace WelveFen.RALSAVO.ViewModels
{
    /// <summary>
    /// First step of the unit hold: shows the unit named by the "ReferenceObject" navigation
    /// parameter, loaded from the server.
    /// </summary>
    public class UnitHoldingUnitInfoPageViewModel : BaseViewModel
    {
        private readonly IInventoryUnitService _inventoryUnitService;

        public UnitHoldingUnitInfoPageViewModel(INavigationService navigationService,
                                                ILoadingPageService loadingPageService,
                                                IInventoryUnitService inventoryUnitService) : base(navigationService, loadingPageService)
        {
            Title = UnitHoldingView.UnitInfo.Title;
            _inventoryUnitService = inventoryUnitService;
        }

        private InventoryUnit _unit;
        public InventoryUnit Unit
        {
            get { return _unit; }
            set { SetProperty(ref _unit, value); }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only the first arrival carries the reference; a return from a later page keeps the
            // unit already loaded.
            var referenceObject = parameters.GetValue<string>("ReferenceObject");
            if (string.IsNullOrEmpty(referenceObject))
            {
                return;
            }

            IsBusy = true;
            try
            {
                Unit = await _inventoryUnitService.GetUnitInfo(referenceObject);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
