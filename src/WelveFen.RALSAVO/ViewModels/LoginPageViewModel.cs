/*
 * Drives the sign-in screen: it validates the username and password fields, signs in either as an
 * administrator or as a regular user, and routes to the right landing page. On first arrival, two
 * one-shot timers first show the busy overlay and then initialize settings. That step checks the
 * app version, loads the branding images and restores a remembered username. A regular sign-in
 * stores the current user, updates the remembered-username preference, and hands off to
 * RedirectToLandingPage, which picks the admin, welcome, one-time-code or main menu page. The
 * forgot-password path stores a minimal user record for the typed username before opening the
 * recovery page.
 */
using System;
using WelveFen.RALSAVO.Core;
using static WelveFen.RALSAVO.Core.Global;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Validations;
using WelveFen.RALSAVO.ViewServices;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Threading.Tasks;
using System.Windows.Input;
using WelveFen.RALSAVO.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class LoginPageViewModel : BaseViewModel
    {
        private readonly IPageDialogService _dialogService;
        private readonly ISettingsService _settingsService;
        private readonly IAccountService _accountService;
        private readonly IUserService _userService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IResourcesService _resourcesService;
        /// <summary>
        /// Preferences key for the remembered username. At startup, the presence of this key alone
        /// decides whether the username field is prefilled and Remember is ticked.
        /// </summary>
        private const string RememberedUsernameKey = "usernamekey";

        public LoginPageViewModel(INavigationService navigationService,
            ILoadingPageService loadingPageService,
            IPageDialogService dialogService,
            ISettingsService settingsService,
            IAccountService accountService,
            ISecureSettingService secureSettingService,
            IUserService userService,
            IResourcesService resourcesService)
            : base(navigationService, loadingPageService)
        {
            Title = "Login";
            _dialogService = dialogService;
            _settingsService = settingsService;
            _accountService = accountService;
            // Both fields must exist before AddValidations runs below, because the rules are
            // attached to these instances.
            _username = new ValidatableObject<string>();
            _password = new ValidatableObject<string>();
            _userService = userService;
            _secureSettingService = secureSettingService;
            _resourcesService = resourcesService;

            TapForgotPasswordCommand = new DelegateCommand(async () => { await ExecForgotPasswordCommandAsync(); });
            CloseNotifCommand = new DelegateCommand(async () => { await CloseNotifCommandAsync(); });
            ContactUsTapCommannd = new DelegateCommand(async () => { await OpenContactUsPageAsync(); });

            this.AddValidations();
            this.Version = Settings.Version;
            IsNotifVisible = false;
            NotficationMessage = "With lifing of the ECQ/MECQ, starting June 1, regular charges and payment schedules will be applied to your account.";
        }

        private async Task OpenContactUsPageAsync()
        {
            await NavigationService.NavigateAsync("ContactUsPage");
        }

        private async Task CloseNotifCommandAsync()
        {
            await Task.Delay(10);
            IsNotifVisible = false;
        }

        private async Task ExecForgotPasswordCommandAsync()
        {
            try
            {
                IsBusy = true;
                // Only the username is validated here. An empty one fails its required rule and
                // stops without any server call.
                if (!_username.Validate())
                {
                    IsBusy = false;
                    return;
                }
                var accountInfo = await _accountService.GetAccountInfoByUsernameAsync(_username.Value);
                // A null account means the username is unknown, so no user record is stored.
                if (accountInfo == null)
                {
                    await _dialogService.DisplayAlertAsync("Login", "Username not found.", "Ok");
                }
                else
                {
                    // The record uses the customer number as Id and carries no roles. It is saved
                    // in the secure CurrentUser slot before the recovery page opens.
                    var user = new User
                    {
                        Id = accountInfo.CustomerNumber,
                        Email = accountInfo.EmailAddress,
                        UserName = _username.Value,
                        Roles = null
                    };
                    await _secureSettingService.SetValueAsync<User>(SecuredItem.CurrentUser, user);
                    IsBusy = false;
                    await NavigationService.NavigateAsync("ForgotPasswordPage");
                }
            }
            catch (System.Exception ex)
            {
                await _dialogService.DisplayAlertAsync("Login", "Internal error occurred : " + ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a fresh arrival starts the timers: the overlay appears at 500 ms, and settings
            // initialization starts at 750 ms. Each callback returns false, so it fires once.
            // Coming back to this page by going back triggers neither.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                Device.StartTimer(TimeSpan.FromMilliseconds(500), ShowLoading);
                Device.StartTimer(TimeSpan.FromMilliseconds(750), InitizeSettings);
            }
        }

        private bool ShowLoading()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = true;
            });

            return false;
        }

        /// <summary>
        /// All the work is queued on the main thread and the callback returns false at once, so the
        /// timer never waits for the async steps.
        /// </summary>
        private bool InitizeSettings()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await _settingsService.InitializeAsync(Settings.Version);
                }
                catch (Exception)
                {
                    // If initialisation fails, the method returns early, so the version check,
                    // branding and username restore are all skipped; the busy overlay is cleared.
                    IsBusy = false;
                    await _dialogService.DisplayAlertAsync("Service Desk Online", "Something went wrong.", "Ok");
                    return;
                }


                // An outdated app shows an alert, opens the store page on Android or iOS, and then
                // kills its own process. Other platforms skip the store page but are still killed,
                // so nothing after this block runs for an outdated app.
                if (!_settingsService.IsAppUpToDate)
                {
                    await _dialogService.DisplayAlertAsync("App not Updated", "Please download the latest version.", "Ok");
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        await OpenBrowser(new Uri("https://play.google.com/store/apps/details?id=com.beldalix.ralsavo"));
                    }
                    else if (DeviceInfo.Platform == DevicePlatform.iOS)
                    {
                        await OpenBrowser(new Uri("https://apps.apple.com/ph/app/beldalix-service-desk-mobile/id0000000000"));
                    }

                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }

                // Branding images are applied only when resources come back; a null result keeps
                // the current LogoBg and LoginBg values.
                LoginResourcesModel loginResource = await this._resourcesService.GetLoginResoursesAsync();
                if (loginResource != null)
                {
                    LogoBg = loginResource.LoginLogoUrl;
                    LoginBg = loginResource.LoginBackGroundUrl;

                }

                try
                {
                    // A stored key restores the username and ticks Remember. A missing key leaves
                    // both as they are.
                    if (Preferences.ContainsKey(RememberedUsernameKey))
                    {
                        var username = Preferences.Get(RememberedUsernameKey, "");
                        Username.Value = username;
                        IsRemember = true;
                    }

                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    await _dialogService.DisplayAlertAsync("Service Desk Online", "Something went wrong.", "Ok");
                    return;
                }

                IsBusy = false;
            });
            return false;
        }

        #region Properties
        public DelegateCommand TapForgotPasswordCommand { get; private set; }
        public DelegateCommand CloseNotifCommand { get; private set; }
        public DelegateCommand ContactUsTapCommannd { get; private set; }

        private ValidatableObject<string> _username;
        /// <summary>
        /// Gets or sets the username of the user
        /// </summary>
        public ValidatableObject<string> Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        private ValidatableObject<string> _password;
        /// <summary>
        /// Gets or sets the password of the user
        /// </summary>
        public ValidatableObject<string> Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }
        private bool _IsNotifVisible;
        public bool IsNotifVisible
        {
            get => _IsNotifVisible;
            set => SetProperty(ref _IsNotifVisible, value);
        }
        private string _Version;
        public string Version
        {
            get => _Version;
            set => SetProperty(ref _Version, value);
        }

        private string _LogoBg;
        public string LogoBg
        {
            get => _LogoBg;
            set => SetProperty(ref _LogoBg, value);
        }

        private string _LoginBg;
        public string LoginBg
        {
            get => _LoginBg;
            set => SetProperty(ref _LoginBg, value);
        }

        private string _NotficationMessage;
        public string NotficationMessage
        {
            get => _NotficationMessage;
            set => SetProperty(ref _NotficationMessage, value);
        }

        private bool _IsRemember;
        public bool IsRemember
        {
            get => _IsRemember;
            set => SetProperty(ref _IsRemember, value);
        }

        /// <summary>
        /// When true, ExecuteLoginCommand uses the administrator sign-in and skips
        /// RedirectToLandingPage.
        /// </summary>
        private bool _IsAdmin;
        public bool IsAdmin
        {
            get => _IsAdmin;
            set => SetProperty(ref _IsAdmin, value);
        }
        #endregion

        private DelegateCommand _loginCommand;
        /// <summary>
        /// Gets the Login Command
        /// </summary>
        public DelegateCommand LoginCommand => _loginCommand ?? (_loginCommand = new DelegateCommand(async () =>
        {
            await ExecuteLoginCommand();
        }));

        private DelegateCommand _validateUsernameCommand;
        /// <summary>
        /// Gets the Command to validate the Username
        /// </summary>
        public DelegateCommand ValidateUsernameCommand => _validateUsernameCommand ?? (_validateUsernameCommand = new DelegateCommand(ValidateUsername));

        private DelegateCommand _validatePasswordCommand;
        /// <summary>
        /// Gets the Command to validate the password
        /// </summary>
        public DelegateCommand ValidatePasswordCommand => _validatePasswordCommand ?? (_validatePasswordCommand = new DelegateCommand(ValidatePassword));

        /// <summary>
        /// IsValid starts true and becomes false only when field validation fails. The 100 ms pause
        /// yields after IsBusy is raised and before the checks run.
        /// </summary>
        public async Task ExecuteLoginCommand()
        {
            IsBusy = true;
            IsValid = true;
            await Task.Delay(100);
            if (this.ValidateLogin())
            {
                // An exception during admin sign-in clears IsBusy and is shown in an alert.
                if (_IsAdmin)
                {
                    try
                    {
                        // A failed result shows the service's own error message and keeps the user
                        // on this page.
                        var signInResult = await _accountService.SignInAsAdminAsync(_username.Value, _password.Value);

                        if (!signInResult.IsSuccess)
                        {
                            IsBusy = false;
                            await _dialogService.DisplayAlertAsync("Login", signInResult.ErrorMessage, "Ok");
                            return;
                        }

                        await _resourcesService.LoadIconsAsync();
                        // Whatever user is in the CurrentUser slot is copied to OriginalUser
                        // before the buyer selection page opens. The leading slash makes that page
                        // start a new navigation stack.
                        var adminUser = await _secureSettingService.GetValueAsync<User>(SecuredItem.CurrentUser);
                        // Checked saves the typed username. Unchecked deletes any saved one, so
                        // the next startup leaves the field empty.
                        if (this.IsRemember)
                        {
                            Preferences.Set(RememberedUsernameKey, _username.Value);
                        }
                        else if (Preferences.ContainsKey(RememberedUsernameKey))
                        {
                            Preferences.Remove(RememberedUsernameKey);
                        }
                        IsBusy = false;
                        await _secureSettingService.SetValueAsync<User>(SecuredItem.OriginalUser, adminUser);
                        await NavigationService.NavigateAsync("/NavigationPage/AdminSelectBuyerPage");
                    }
                    catch (Exception ex)
                    {
                        IsBusy = false;
                        await _dialogService.DisplayAlertAsync("Login", "Internal error occurred : " + ex.Message, "Ok");
                    }
                }
                else
                {
                    try
                    {
                        var signInResult = await _accountService.SignInAsync(_username.Value, _password.Value);

                        if (!signInResult.IsSuccess)
                        {
                            IsBusy = false;
                            await _dialogService.DisplayAlertAsync("Login", signInResult.ErrorMessage, "Ok");
                            return;
                        }

                        // If the account service set no current user, the preference and the
                        // stored record are left untouched and analytics logs an empty name. The
                        // redirect still runs, and it reads CurrentUser.Id.
                        var currentUser = _userService.CurrentUser;
                        if (currentUser != null)
                        {
                            currentUser.IsRemember = this.IsRemember;
                            if (this.IsRemember)
                            {
                                Preferences.Set(RememberedUsernameKey, currentUser.UserName);
                            }
                            else if (Preferences.ContainsKey(RememberedUsernameKey))
                            {
                                Preferences.Remove(RememberedUsernameKey);
                            }
                            // The record, now carrying IsRemember, is written back to the secure
                            // CurrentUser slot.
                            await _secureSettingService.SetValueAsync<User>(SecuredItem.CurrentUser, currentUser);
                        }
                        Helper.AnalyticsOpenPageLog(currentUser?.UserName ?? "", "", Title, GetType().Name);
                        await RedirectToLandingPage();
                    }
                    catch (Exception ex)
                    {
                        IsBusy = false;
                        await _dialogService.DisplayAlertAsync("Login", "Internal error occurred : " + ex.Message, "Ok");
                    }
                }
            }
            else
            {
                IsValid = false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Opens the address in the system's preferred browser; the update check uses it for the
        /// store pages.
        /// </summary>
        public async Task OpenBrowser(Uri uri)
        {
            await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        /// <summary>
        /// Called after a successful regular sign-in. Exceptions from loading icons, the account
        /// lookup or navigation all reach the caller through the catch below.
        /// </summary>
        public async Task RedirectToLandingPage()
        {
            try
            {
                await _resourcesService.LoadIconsAsync();

                var accountInfo = await _accountService.GetAccountInfoAsync(_userService.CurrentUser.Id);

                // The order of checks matters: an admin account goes to buyer selection even on
                // its first login, and the welcome page comes before any one-time-code step.
                if (accountInfo.IsAdmin)
                {
                    IsBusy = false;
                    await _secureSettingService.SetValueAsync<User>(SecuredItem.OriginalUser, _userService.CurrentUser);
                    await NavigationService.NavigateAsync("/NavigationPage/AdminSelectBuyerPage");
                }
                else if (accountInfo.IsFirstLogin)
                {
                    IsBusy = false;
                    await NavigationService.NavigateAsync("/WelcomePage");
                }
                else
                {
                    // The OTP step is used only when the stored flag reads "true" in any letter
                    // case; no stored value means no OTP step.
                    if ((await _secureSettingService.GetValueAsync<string>(SecuredItem.SMSOTP_Required))?.ToUpper() == "TRUE")
                    {
                        //generate OTP
                        if (await _accountService.ResendSMSOTP(_userService.CurrentUser.UserName) == "")
                        {
                            IsBusy = false;
                            await _dialogService.DisplayAlertAsync("Service Desk Online", "Something went wrong.", "Ok");
                            return;
                        }

                        IsBusy = false;
                        // The code page opens only after the send call returns a non-empty string.
                        // An empty result shows a generic error and stays here.
                        await NavigationService.NavigateAsync("/OTPValidationPage");
                    }
                    else
                    {
                        IsBusy = false;
                        // Without the one-time-code flag, regular users land on the menu page in a
                        // new navigation stack.
                        await NavigationService.NavigateAsync("/NavigationPage/MenuPage");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing resets the stack trace; ExecuteLoginCommand's catch shows the message.
                throw ex;
            }
        }

        private void ExecuteUsernameCommand()
        {
            ValidateUsername();
            ValidatePassword();
        }

        private void ValidateUsername() => _username.Validate();
        private void ValidatePassword() => _password.Validate();

        /// <summary>
        /// Each field gets a single required rule, which ValidateLogin and both validate commands
        /// run.
        /// </summary>
        private void AddValidations()
        {
            _username.Validations.Add(new IsRequiredRule<string> { ErrorMessage = "Username is required." });
            _password.Validations.Add(new IsRequiredRule<string> { ErrorMessage = "Password is required." });
        }

        /// <summary>
        /// Both Validate calls run before their results are combined, so both fields update their
        /// error state even when the username already fails. Combining the calls directly with
        /// &amp;&amp; would skip the password check.
        /// </summary>
        private bool ValidateLogin()
        {
            var isValidUsername = _username.Validate();
            var isValidPassword = _password.Validate();

            return isValidUsername && isValidPassword;
        }

        /// <summary>
        /// Each read of TapCommand builds a new command. The launch is started without being
        /// awaited, and a malformed address throws from the Uri constructor.
        /// </summary>
        public ICommand TapCommand => new Command<string>((string url) =>
        {
            Launcher.OpenAsync(new System.Uri(url));
        }
        );
    }
}
