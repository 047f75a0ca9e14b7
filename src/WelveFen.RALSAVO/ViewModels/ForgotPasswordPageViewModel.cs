/*
 * Lets a user who has not signed in prove who they are by answering one of their own security
 * questions, then moves on to the password change page. On first arrival, InitializeAsync loads
 * the account info for the current username and keeps only the catalogue questions that match the
 * account's two stored questions. Tapping the question field sends that list to
 * DrawerSelectorPage. When the picker navigates back, OnNavigatedTo reads the chosen question into
 * SelectedQuestion1. Save checks that a question and an answer are present, has the account
 * service verify them, and navigates only when the answer is correct.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Views.DrawerSelectorViews;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ForgotPasswordPageViewModel : BaseViewModel, IInitializeAsync
    {
        /// <summary>
        /// Holds only the account's own questions. It stays null if loading fails before the list
        /// is created.
        /// </summary>
        private List<SecretQuestion> _questions;
        private readonly IAccountService _accountService;
        private readonly IUserService _userService;
        private readonly IPageDialogService _dialogService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly ILookUpService _lookUpService;
        /// <summary>
        /// Account info fetched by username during loading. Its two question fields decide which
        /// catalogue questions are offered.
        /// </summary>
        private AccountInfo currentUserInfo;
        public ForgotPasswordPageViewModel(INavigationService navigationService,
            IAccountService accountService,
            IUserService userService,
            ILookUpService lookUpService,
            IPageDialogService dialogService,
            ISecureSettingService secureSettingService) : base(navigationService)
        {
            Title = "Forgot Password";
            _accountService = accountService;
            _userService = userService;
            _dialogService = dialogService;
            _secureSettingService = secureSettingService;
            _lookUpService = lookUpService;
            // The null-conditional logs an empty name when no current user is set yet.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", "", Title, GetType().Name);
            SelectQuestion1Command = new DelegateCommand(async () => { await ExecuteQuestion1Command(); });
            TapSaveCommand = new DelegateCommand(async () => { await ExecuteSaveCommand(); });
        }

        private SecretQuestion _selectedQuestion1;

        public SecretQuestion SelectedQuestion1
        {
            get => _selectedQuestion1;
            set => SetProperty(ref _selectedQuestion1, value);
        }

        private string _answer1;

        public string Answer1
        {
            get => _answer1;
            set => SetProperty(ref _answer1, value);
        }

        public DelegateCommand SelectQuestion1Command { get; private set; }
        public DelegateCommand SelectQuestion2Command { get; private set; }
        public DelegateCommand TapSaveCommand { get; private set; }

        public async Task InitializeAsync(INavigationParameters parameters)
        {
            await LoadInitialDataAsync();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // A new navigation is the first arrival. Any other mode, such as coming back from the
            // picker, is treated as a possible picker result.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // These one-shot timers raise the busy flag at 25 ms and lower it at 250 ms. Each
                // callback returns false, so it fires once.
                Device.StartTimer(TimeSpan.FromMilliseconds(25), SetBusy);
                Device.StartTimer(TimeSpan.FromMilliseconds(250), InitializeFilters);
            }
            else
            {
                // Parameters whose CommandName is not the question key are ignored, so other
                // back-navigations keep the current selection.
                await OnSelectQuestion1Command(parameters);
            }
        }

        private bool SetBusy()
        {
            Device.BeginInvokeOnMainThread(() => { IsBusy = true; });
            return false;
        }

        private bool InitializeFilters()
        {
            Device.BeginInvokeOnMainThread(() => { IsBusy = false; });
            return false;
        }

        private async Task ExecuteQuestion1Command()
        {
            // The picker echoes CommandName back, which is how OnNavigatedTo recognises this
            // result. ItemSource is null if loading has not finished.
            var navParams = new NavigationParameters {
                { "ItemSource", _questions },
                { "CommandName", SelectFiltersCommandKeys.Question1 },
                { "ViewType", ViewType.NameView},
                { "Title", "Security Question"}
            };
            await NavigationService.NavigateAsync("DrawerSelectorPage", navParams);
        }

        private async Task<bool> OnSelectQuestion1Command(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.Question1) return false;

            SelectedQuestion1 = parameters.GetValue<SecretQuestion>("SelectedItem");

            return await Task.FromResult(true);
        }

        private async Task ExecuteSaveCommand()
        {
            try
            {
                IsBusy = true;
                if (_selectedQuestion1 == null)
                {
                    await _dialogService.DisplayAlertAsync(this.Title, "Please select security question first", "Ok");
                    return;
                }
                // An answer made only of spaces passes this check and is sent to the server.
                if (string.IsNullOrEmpty(_answer1))
                {
                    await _dialogService.DisplayAlertAsync(this.Title, "Please input security answer", "Ok");
                    return;
                }
                // The request needs a current user for its Id and username, plus the question Id
                // taken from the picker item.
                CheckSecurityAnswerRequest req = new CheckSecurityAnswerRequest();
                req.Id = _userService.CurrentUser.Id;
                req.QuestionId = _selectedQuestion1.Id;
                req.Answer = _answer1;
                req.Username = _userService.CurrentUser.UserName;
                if (await _accountService.IsValidSecurityAnswerAsync(_userService.CurrentUser.Id, req))
                {
                    await NavigationService.NavigateAsync("ChangePasswordPage");
                }
                else
                {
                    await _dialogService.DisplayAlertAsync(this.Title, "Incorrect security answer", "Ok");
                }
            }
            catch (System.Exception ex)
            {
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(this.Title, ex.Message, "Ok");
            }
            finally
            {
                // The finally block clears the busy flag on every path, including the early
                // returns after a validation alert.
                IsBusy = false;
            }
        }

        private async Task LoadInitialDataAsync()
        {
            try
            {
                IsBusy = true;
                // If no current user is set, this line throws; the catch shows the message and
                // _questions stays null.
                string username = _userService.CurrentUser.UserName;
                currentUserInfo = await _accountService.GetAccountInfoByUsernameAsync(username);
                var allQuestions = await _lookUpService.GetSecretQuestions();
                _questions = new List<SecretQuestion>();
                foreach (var item in allQuestions)
                {
                    // A catalogue entry is kept when its Value equals either stored question
                    // value; Value becomes the Id and Text becomes both Code and Name. For
                    // example, if the account stores values matching two catalogue entries, the
                    // list holds exactly those two, in catalogue order.
                    if (currentUserInfo.SecurityQuestion1 == item.Value || currentUserInfo.SecurityQuestion2 == item.Value)
                    {
                        _questions.Add(new SecretQuestion { Id = item.Value, Code = item.Text, Name = item.Text});
                    }
                }

            }
            catch (System.Exception ex)
            {
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(this.Title, ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The key is sent as CommandName and compared when the picker returns.
        /// </summary>
        class SelectFiltersCommandKeys
        {
            public const string Question1 = "Security Question";
        }
    }
}
