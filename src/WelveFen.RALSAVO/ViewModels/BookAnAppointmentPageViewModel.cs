/*
 * Backs the appointment page. On construction it sets the title and logs a page-open analytics
 * event with the current user name and selected contract number. It offers a close command that
 * pops the page, while WebUrl is a bindable string nothing here assigns.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using WelveFen.RALSAVO.Services.Interfaces;
using Plugin.FirebaseAnalytics;

namespace WelveFen.RALSAVO.ViewModels
{
    public class BookAnAppointmentPageViewModel : BaseViewModel
    {
        private IUserService _userService;
        private IPropertyService _propertyService;
        private String _WebUrl;
        /// <summary>
        /// Uses the single-argument base constructor, so the inherited tap commands and icon URIs
        /// stay null. settingsService is accepted but not stored.
        /// </summary>
        public BookAnAppointmentPageViewModel(INavigationService navigationService,
                                              IUserService userService,
                                              IPropertyService propertyService,
                                              ISettingsService settingsService) : base(navigationService)
        {
            Title = "Book an appointment";
            _userService = userService;
            _propertyService = propertyService;
            // The null fallbacks pass empty strings when no user or property is selected.
            // _userService itself is not null-guarded.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, this.GetType().Name);
            CloseCommand = new DelegateCommand(async () => await ExecCloseCommand());
        }

        public String WebUrl
        {
            get
            {
                return _WebUrl;
            }
            set
            {
                SetProperty(ref _WebUrl, value);
            }
        }


        public DelegateCommand CloseCommand { get; private set; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Pops this page off the current navigation stack.
        /// </summary>
        private async Task ExecCloseCommand()
        {
            await NavigationService.GoBackAsync();
        }
    }
}
