/*
 * View model for the welcome page. It logs an analytics page-open event, builds the welcome
 * address from the configured base API URL, and offers one command that moves on to
 * OTPValidationPage.
 */
using System;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using Prism.Commands;
using Prism.Navigation;

namespace WelveFen.RALSAVO.ViewModels
{
    public class WelcomePageViewModel : BaseViewModel
    {
        private IUserService _userService;
        private IPropertyService _propertyService;
        private string _welcomeUrl;

        public WelcomePageViewModel(INavigationService navigationService, IPropertyService propertyService, IUserService userService, ISettingsService settingsService)
            : base(navigationService)
        {
            Title = "Welcome";
            _userService = userService;
            _propertyService = propertyService;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);

            // Computed once at construction, so a later change to BaseApiUrl does not update it.
            WelcomeUrl = UrlHelper.Combine(settingsService.BaseApiUrl, "/welcome");

            TapNextCommand = new DelegateCommand(async () => await ExecNextCommand());
        }

        public string WelcomeUrl
        {
            get { return _welcomeUrl; }
            set { SetProperty(ref _welcomeUrl, value); }
        }

        public DelegateCommand TapNextCommand { get; private set; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        private async Task ExecNextCommand()
        {
            // The leading slash makes Prism navigate absolutely, replacing the stack so that going
            // back does not return to the welcome page.
            await NavigationService.NavigateAsync("/OTPValidationPage");
        }
    }
}
