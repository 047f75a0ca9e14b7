/*
 * Builds the contact-us page address from the base API URL, a key and an environment name taken
 * from app settings, and exposes it to the page with a close command. A helper can also fetch
 * contact-us HTML into HtmlContent on the main thread.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Settings;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ContactUsPageViewModel : BaseViewModel
    {
        private IUserService _userService;
        private IPropertyService _propertyService;
        private readonly IAccountService _accountService;
        private string _WebUrl;
        public string WebUrl
        {
            get { return _WebUrl; }
            set { SetProperty(ref _WebUrl, value); }
        }
        private string _HtmlContent;
        public string HtmlContent
        {
            get { return _HtmlContent; }
            set { SetProperty(ref _HtmlContent, value); }
        }
        public DelegateCommand CloseCommand { get; private set; }
        public ContactUsPageViewModel(INavigationService navigationService, IUserService userService, IPropertyService propertyService, ISettingsService settingsService, IAccountService accountService) : base(navigationService)
        {
            Title = "Contact Us";
            _userService = userService;
            _propertyService = propertyService;
            _accountService = accountService;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", this.Title, this.GetType().Name);

            // Joined by plain concatenation with no encoding. For example, key "k1" and
            // environment "Dev" give "/contactus/k1?Env=Dev", which is then joined to the base
            // URL.
            WebUrl = UrlHelper.Combine(settingsService.BaseApiUrl, "/contactus/" + AppSettingsManager.Settings["WebSettings:Key"] + "?Env=" + AppSettingsManager.Settings["Application:ApplicationEnv"]);
            CloseCommand = new DelegateCommand(async () => await ExecCloseCommand());
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Only queues the fetch on the main thread and returns at once. HtmlContent is set later,
        /// when GetContactUs completes, and the catch here covers only the queuing.
        /// </summary>
        private void RetrieveContactUsPage() {
            try
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => {
                    this.HtmlContent = await this._accountService.GetContactUs();
                });
                
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Pops this page off the navigation stack.
        /// </summary>
        private async System.Threading.Tasks.Task ExecCloseCommand()
        {
            await NavigationService.GoBackAsync();
        }
    }
}
