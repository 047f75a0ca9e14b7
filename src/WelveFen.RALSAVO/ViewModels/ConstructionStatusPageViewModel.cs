/*
 * Shows the construction status of the property chosen elsewhere, reading it from the shared
 * property service when the view model is created. The status text is turned into a color by
 * Helper during construction, and the work is wrapped so that any failure leaves the default
 * color. A logout command resets navigation to the login page.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.ViewServices;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ConstructionStatusPageViewModel : BaseViewModel
    {
        private IUserService _userService;
        private IPropertyService _propertyService;
        private BuyerPropertyModel _property;
        /// <summary>
        /// A snapshot taken in the constructor; later changes to SelectedProperty are not reflected
        /// here.
        /// </summary>
        public BuyerPropertyModel Property {
            get { return this._property; }
            set { SetProperty(ref this._property, value); }
        }
        /// <summary>
        /// Because System.Drawing is imported and Xamarin.Forms is not, this is
        /// System.Drawing.Color.
        /// </summary>
        private Color _consStatusColor;
        public Color ConsStatusColor {
            get { return this._consStatusColor; }
            set { SetProperty(ref this._consStatusColor, value); }
        }

        public ConstructionStatusPageViewModel(INavigationService navigationService, IPropertyService propertyService, IResourcesService assetService, IAccountService accountService, IUserService userService, ILoadingPageService loadingPageService) :base(navigationService, loadingPageService, accountService, assetService)
        {
            this.Title = "Construction Status";
            this._userService = userService;
            this._propertyService = propertyService;
            this.Property = this._propertyService.SelectedProperty;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", this.Title, this.GetType().Name);

            this.ExecuteLoadPropertyCommand();
        }

        /// <summary>
        /// Each read of this property builds a new DelegateCommand.
        /// </summary>
        public DelegateCommand LogoutCommand
        {
            get
            {
                return new DelegateCommand(async () => await ExecLogoutCommand());
            }
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        private async Task ExecLogoutCommand()
        {
            // Only resets the navigation stack to the login page; this method makes no
            // account-service call.
            await NavigationService.NavigateAsync("/NavigationPage/LoginPage");
        }

        /// <summary>
        /// Contains no await, so it runs to completion inside the constructor. If Property is null,
        /// the exception is caught, and ConsStatusColor keeps its default value.
        /// </summary>
        private async void ExecuteLoadPropertyCommand()
        {

            this.IsBusy = true;
            try
            {
          
                this.ConsStatusColor = Helper.GetConstructionStatusColor( this.Property.ConstructionStatus );
            }
            catch (Exception ex)
            {
            }
            finally
            {
                this.IsBusy = false;
            }
        }
    }
}
