/*
 * Drives the one-time-code screen: six PIN properties are joined into one code and sent with the
 * current user name to the account service. The reply text decides the outcome: only the exact
 * text "OTP is valid." leads to the menu, and any other reply is shown as an alert. A resend
 * command asks the account service for a new SMS code and shows its reply. The constructor also
 * starts an unawaited load of login theme images into LogoBg, LoginBg and OtpLogo.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using Prism.Services;
using WelveFen.RALSAVO.Views;

namespace WelveFen.RALSAVO.ViewModels
{
    public class OTPValidationViewModel : BaseViewModel
    {
        IInventoryUnitService _unitService;
        IAccountService _accountService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IResourcesService _resourcesService;
        IPageDialogService _dialogService;
        IUserService _userService;
        IPropertyService _propertyService;

        /// <summary>
        /// Starts as the selected unit name set in the constructor, and is overwritten with the
        /// joined PINs each time SendCommand runs.
        /// </summary>
        private string _otpNumber;
        /// <summary>
        /// Each PIN property holds one position of the code; Pin1 is the first character sent and
        /// Pin6 the last.
        /// </summary>
        private string _pin1;
        private string _pin2;
        private string _pin3;
        private string _pin4;
        private string _pin5;
        private string _pin6;

        public string OTPNumber
        {
            get => _otpNumber;
            set => SetProperty(ref _otpNumber, value);
        }
        public string Pin1
        {
            get { return _pin1; }
            set { SetProperty(ref _pin1, value); }
        }

        public string Pin2
        {
            get { return _pin2; }
            set { SetProperty(ref _pin2, value); }
        }

        public string Pin3
        {
            get { return _pin3; }
            set { SetProperty(ref _pin3, value); }
        }

        public string Pin4
        {
            get { return _pin4; }
            set { SetProperty(ref _pin4, value); }
        }

        public string Pin5
        {
            get { return _pin5; }
            set { SetProperty(ref _pin5, value); }
        }

        public string Pin6
        {
            get { return _pin6; }
            set { SetProperty(ref _pin6, value); }
        }

        private string _LogoBg;
        public string LogoBg
        {
            get { return _LogoBg; }
            set { SetProperty(ref _LogoBg, value); }
        }

        private string _LoginBg;
        public string LoginBg
        {
            get { return _LoginBg; }
            set { SetProperty(ref _LoginBg, value); }
        }

        private string _OtpLogo;
        public string OtpLogo
        {
            get { return _OtpLogo; }
            set { SetProperty(ref _OtpLogo, value); }
        }

        public DelegateCommand SendCommand { get; private set; }
        public DelegateCommand ResendCommand { get; private set; }

        public OTPValidationViewModel(INavigationService navigationService,
            IPropertyService propertyService,
            IUserService userService, 
            IInventoryUnitService unitService,
            IPageDialogService dialogService, 
            IAccountService accountService, 
            IFinancingSchemeService finSchemeService,
            ISecureSettingService secureSettingService,
            IResourcesService resourcesService
            ) : base(navigationService)
        {
            Title = "OTP Validation";
            _unitService = unitService;
            _dialogService = dialogService;
            _userService = userService;
            _propertyService = propertyService;
            _accountService = accountService;
            _secureSettingService = secureSettingService;
            _resourcesService = resourcesService;
            OTPNumber = _unitService.SelectedUnit;
            // Both analytics values fall back to empty strings, so a missing user or property does
            // not stop the page from opening.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);
            SendCommand = new DelegateCommand(async () => await ExecSendCommand());
            ResendCommand = new DelegateCommand(async () => await ExecResendCommand());
            // Async void call: the constructor returns before the theme is loaded, and the image
            // properties stay null until the service replies.
            InitializedTheme();
        }

        private async void InitializedTheme()
        {
            try
            {
                var resourcesModel = await _resourcesService.GetLoginResoursesAsync();
                // A null model leaves the current image values in place, so an empty reply clears
                // nothing.
                if (resourcesModel != null)
                {
                    LogoBg = resourcesModel.LoginLogoUrl;
                    LoginBg = resourcesModel.LoginBackGroundUrl;
                    OtpLogo = resourcesModel.OtpLogo;
                }
            }
            catch (Exception ex)
            {
                // The theme properties keep their earlier values when the load fails.
                await _dialogService.DisplayAlertAsync("Main Page", "Something went wrong while loading banner." + ex.Message, "Ok");
                return;
            }
        }

        private async Task ExecSendCommand()
        {
            IsBusy = true;

            // String concatenation treats a null PIN as empty, so pins of "1","2",null,"4","5","6"
            // give "12456", a five-character code that is still sent.
            OTPNumber = Pin1 + Pin2 + Pin3 + Pin4 + Pin5 + Pin6;

            string usernName = _userService.CurrentUser?.UserName ?? "";
            string otpValidationMessage = await _accountService.ValidateOTP(usernName, OTPNumber);

            // Success is an exact, case-sensitive match on the reply text, so any other wording
            // from the service is handled as a failure and shown as an alert.
            if (otpValidationMessage == "OTP is valid.")
            {
                // IsBusy is cleared before navigating or alerting in both branches, so the busy
                // state does not carry over onto the next screen or sit under the alert.
                IsBusy = false;
                // The leading slash makes this an absolute navigation that replaces the stack with
                // NavigationPage and MenuPage, so going back does not return to this screen.
                await NavigationService.NavigateAsync("/NavigationPage/MenuPage");
            }
            else
            {
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(Title, otpValidationMessage, "Ok");
            }
        }

        private async Task ExecResendCommand()
        {
            // No busy flag is set here, and the service's reply text is shown as it is, whatever
            // it says.
            string usernName = _userService.CurrentUser?.UserName ?? "";
            string resendOTPMessage = await _accountService.ResendSMSOTP(usernName);
            await _dialogService.DisplayAlertAsync(Title, resendOTPMessage, "Ok");
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

    }
}
