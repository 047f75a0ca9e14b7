/*
 * Holds the account status screen's title, the unit name copied once from the inventory unit
 * service's selection, and one command that pushes the payment menu page.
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

using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class TemplateViewModel : BaseViewModel
    {
        IInventoryUnitService _unitService;
        
        private string _unitName;

        public string UnitName
        {
            get { return _unitName; }
            set { SetProperty(ref _unitName, value); }
        }

        public DelegateCommand YourPaymentCommand { get; private set; }

        public TemplateViewModel(INavigationService navigationService, IInventoryUnitService unitService
                                                , IFinancingSchemeService finSchemeService) : base(navigationService)
        {
            Title = "Account Status";

            _unitService = unitService;
            // Read once at construction, so a later change to the unit selection is not shown
            // unless UnitName is set again.
            UnitName = _unitService.SelectedUnit;

            // Built once in the constructor. It pushes the payment menu by relative name on top of
            // this page and passes no parameters.
            YourPaymentCommand = new DelegateCommand(async () => await ExecYourPaymentCommand());
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        async Task ExecYourPaymentCommand()
        {
            await NavigationService.NavigateAsync("PaymentMenuPage");
        }
    }
}
