/*
 * Checks a new password and its confirmation, sends a change request for the current user, and
 * then resets navigation to the login page. Each failed check clears the busy flag and shows an
 * alert, and no request is sent. Any exception from the request or the navigation is shown by
 * message in an alert. On first arrival, two one-shot timers show a short busy period: it turns on
 * at 25 ms and off at 250 ms.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models.Requests;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ChangePasswordPageViewModel : BaseViewModel, IInitializeAsync
    {
        private readonly IAccountService _accountService;
        private readonly IUserService _userService;
        private readonly IPageDialogService _dialogService;
        private readonly ISecureSettingService _secureSettingService;

        private string _password;
        public string Password
        {
            get { return _password; }
            set { SetProperty(ref _password, value); }
        }
        private string _confirmPassword;
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set { SetProperty(ref _confirmPassword, value); }
        }
        public DelegateCommand SelectQuestion1Command { get; private set; }
        public DelegateCommand SelectQuestion2Command { get; private set; }
        public DelegateCommand TapSaveCommand { get; private set; }

        public ChangePasswordPageViewModel(
                        INavigationService navigationService,
                        IAccountService accountService,
                        IUserService userService,
                        IPageDialogService dialogService,
                        ISecureSettingService secureSettingService) : base(navigationService)
        {
            Title = "Change Password";
            _accountService = accountService;
            _userService = userService;
            _dialogService = dialogService;
            _secureSettingService = secureSettingService;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", "", this.Title, this.GetType().Name);

            // Exceptions raised inside ExecuteSaveCommand are caught there, so the command itself
            // does not surface them.
            TapSaveCommand = new DelegateCommand(async () => await ExecuteSaveCommand());
        }

        /// <summary>
        /// Prism awaits this during navigation; it only waits 10 ms and reads no parameters.
        /// </summary>
        public async Task InitializeAsync(INavigationParameters parameters)
        {

            await Task.Delay(10);
        }
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);


            // NavigationMode.New is the first arrival on this page, not a return from a later
            // page, so the busy period runs once per page instance.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                Device.StartTimer(TimeSpan.FromMilliseconds(25), SetBusy); //fast start
                Device.StartTimer(TimeSpan.FromMilliseconds(250), InitializeFilters); // Slow Start
            }
            else
            {
                await Task.Delay(10);
            }
        }



        /// <summary>
        /// Timer callbacks may not run on the UI thread, so IsBusy is set through the main thread.
        /// Returning false stops the timer after this one call.
        /// </summary>
        bool SetBusy()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = true;
            });
            return false;
        }

        /// <summary>
        /// Fires 250 ms after arrival and clears the flag that SetBusy set at 25 ms; returning
        /// false makes it one-shot.
        /// </summary>
        bool InitializeFilters()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = false;
            });

            return false;
        }

        private async Task ExecuteSaveCommand()
        {

            try
            {

                IsBusy = true;
                // Checks run in this order: empty, whitespace-only, empty confirmation, then
                // mismatch. For example, "   " passes the first check but trims to "" and gets the
                // same alert.
                if (string.IsNullOrEmpty(Password))
                {

                    IsBusy = false;
                    await _dialogService.DisplayAlertAsync(this.Title, "Please enter new password", "Ok");
                    return;

                }

                if (string.IsNullOrEmpty(Password.Trim()))
                {

                    IsBusy = false;
                    await _dialogService.DisplayAlertAsync(this.Title, "Please enter new password", "Ok");
                    return;

                }

                if (string.IsNullOrEmpty(ConfirmPassword))
                {
                    IsBusy = false;
                    await _dialogService.DisplayAlertAsync(this.Title, "Please re-enter your new password", "Ok");
                    return;

                }

                // Exact ordinal comparison of the untrimmed values: "abc " and "abc" count as a
                // mismatch, and a matching password is sent with its spaces as typed.
                if (Password != ConfirmPassword)
                {
                    IsBusy = false;
                    await _dialogService.DisplayAlertAsync(this.Title, "Password mismatch", "Ok");
                    return;

                }





                // A null CurrentUser throws here; the catch shows the message and nothing is sent.
                var userId = _userService.CurrentUser.Id;
                var username = _userService.CurrentUser.UserName;
                var request = new ChangePasswordRequest { Id = userId, Username = username, Password = Password };
                // If this throws, no success alert is shown and navigation does not happen.
                await _accountService.ChangePasswordAsync(userId, request);

                await _dialogService.DisplayAlertAsync(this.Title, "Update password successfully", "Ok");
                // An absolute URI replaces the whole navigation stack with the login page, so the
                // user cannot go back into the signed-in pages.
                await NavigationService.NavigateAsync("/NavigationPage/LoginPage");
                
                IsBusy = false;
            }
            catch (Exception ex)
            {


                IsBusy = false;
                await _dialogService.DisplayAlertAsync(this.Title, ex.Message, "Ok");
                return;


            }

        }




    }


}
