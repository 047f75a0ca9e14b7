/*
 * Gives a web view the chat address, built once from the configured base API URL plus "/chat", and
 * a command that closes the page by going back.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using WelveFen.RALSAVO.Services.Interfaces;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services;
using static WelveFen.RALSAVO.Core.Global;


namespace WelveFen.RALSAVO.ViewModels
{
    public class ChatWithUsPageViewModel : BaseViewModel
    {
        private IUserService _userService;
        private IPropertyService _propertyService;
        private string _WebUrl;
        public string WebUrl
        {
            get { return _WebUrl; }
            set { SetProperty(ref _WebUrl, value); }
        }
        public DelegateCommand CloseCommand { get; private set; }

        public ChatWithUsPageViewModel(INavigationService navigationService, IUserService userService, IPropertyService propertyService, ISettingsService settingsService) : base(navigationService)
        {
            Title = "Chat With Us";
            _userService = userService;
            _propertyService = propertyService;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", this.Title, this.GetType().Name);

            // Built once in the constructor; a later change to BaseApiUrl does not update WebUrl.
            WebUrl = UrlHelper.Combine(settingsService.BaseApiUrl, "/chat");
            CloseCommand = new DelegateCommand(async () => await ExecCloseCommand());
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
        /// <summary>
        /// Pops this page off the navigation stack.
        /// </summary>
        private async Task ExecCloseCommand()
        {
            await NavigationService.GoBackAsync();
        }
    }


}
