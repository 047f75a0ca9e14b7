/*
 * Settings screen view model that logs a page-open analytics event on construction. It offers two
 * commands: one closes the page by going back, and one pushes the change password page.
 */
using Prism.Commands;
using Prism.Navigation;
using System;

using WelveFen.RALSAVO.Helpers;
using WelveFen.RALSAVO.Services.Interfaces;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class SettingsPageViewModel : BaseViewModel
    {
        #region -- Public properties --

        private string _WebUrl;
        public string WebUrl
        {
            get { return _WebUrl; }
            set { SetProperty(ref _WebUrl, value); }
        }

        public DelegateCommand CloseCommand { get; private set; }
        public DelegateCommand ChangePasswordTapCommand { get; private set; }

        #endregion

        #region -- Private helpers --

        IUserService _userService;
        IPropertyService _propertyService;

        #endregion

        private readonly ISecureSettingService _secureSettingService;

        public SettingsPageViewModel(INavigationService navigationService, IUserService userService,
            IPropertyService propertyService, ISettingsService settingsService, 
            ISecureSettingService secureSettingService) : base(navigationService)
        {
            Title = "Settings";
            _userService = userService;
            _propertyService = propertyService;
            _secureSettingService = secureSettingService;

            // A missing user or selected property is logged as an empty string instead of failing
            // construction.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);

            // Created once in the constructor, so every binding read returns the same command
            // instance.
            CloseCommand = new DelegateCommand(async () => await ExecCloseCommand());
            ChangePasswordTapCommand = new DelegateCommand(async () => await OpenChangePasswordPageAsync());
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Pops this page off the current navigation stack, returning to the page that pushed it.
        /// </summary>
        async Task ExecCloseCommand()
        {
            await NavigationService.GoBackAsync();
        }

        /// <summary>
        /// Uses a relative name, so the change password page is pushed on top of settings and going
        /// back from it returns here.
        /// </summary>
        async Task OpenChangePasswordPageAsync()
        {
            await NavigationService.NavigateAsync("ChangePasswordPage");
        }
    }
}
