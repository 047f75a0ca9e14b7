/*
 * Lets the signed-in customer enter contact details and two security questions with answers, then
 * saves them through the account service. Account info and the question list are fetched once
 * through InitializeAsync. Each question is chosen on a separate DrawerSelectorPage visit, and the
 * choice comes back through OnNavigatedTo, tagged with the command key that opened that picker.
 * Each picker hides the question already chosen in the other slot, so the pickers cannot put one
 * question in both slots. Saving validates fields in a fixed order and stops at the first failure
 * with an alert. On success it reloads icons and resets navigation to the menu page.
 */
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

using WelveFen.RALSAVO.Helpers;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Views.DrawerSelectorViews;

namespace WelveFen.RALSAVO.ViewModels
{
    public class SecurityPageViewModel : BaseViewModel, IInitializeAsync
    {
        /// <summary>
        /// Each string serves both as the selector page title and as the CommandName expected on
        /// return. OnSelectQuestion1Command and OnSelectQuestion2Command compare against these
        /// strings to route the returned item to the right slot, so changing a value changes both
        /// the title and the routing key.
        /// </summary>
        private class SelectFiltersCommandKeys
        {
            public const string Question1 = "Security Question 1";
            public const string Question2 = "Security Question 2";
        }

        #region -- Private helpers --

        /// <summary>
        /// Filled by LoadInitialDataAsync; it stays empty if that load fails, so the question
        /// selectors then open with no questions.
        /// </summary>
        private List<SecretQuestion> _questions = new List<SecretQuestion>();

        readonly IAccountService _accountService;
        readonly IUserService _userService;
        readonly IPageDialogService _dialogService;
        readonly ILookUpService _lookUpService;
        readonly IResourcesService _resourcesService;

        #endregion

        #region -- Public properties --

        private string _welcomeUrl;
        public string WelcomeUrl
        {
            get { return _welcomeUrl; }
            set { SetProperty(ref _welcomeUrl, value); }
        }

        /// <summary>
        /// Filled from the selector result in OnSelectQuestion1Command. Its Id is excluded from the
        /// question 2 picker and sent as SecurityQuestion1 on save.
        /// </summary>
        private SecretQuestion _selectedQuestion1;
        public SecretQuestion SelectedQuestion1
        {
            get { return _selectedQuestion1; }
            set { SetProperty(ref _selectedQuestion1, value); }
        }

        private SecretQuestion _selectedQuestion2;
        public SecretQuestion SelectedQuestion2
        {
            get { return _selectedQuestion2; }
            set { SetProperty(ref _selectedQuestion2, value); }
        }

        private string _fullName;
        public string FullName
        {
            get { return _fullName; }
            set { SetProperty(ref _fullName, value); }
        }

        /// <summary>
        /// Populated from account info, falling back to the current time when the account has no
        /// birth date. It is not part of the save request.
        /// </summary>
        private DateTime _birthDate;
        public DateTime BirthDate
        {
            get { return _birthDate; }
            set { SetProperty(ref _birthDate, value); }
        }

        /// <summary>
        /// Prefilled from account info and required on save. Validation reads the backing field, so
        /// it sees whatever value the binding last set.
        /// </summary>
        private string _emailAddress;
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { SetProperty(ref _emailAddress, value); }
        }

        /// <summary>
        /// Not prefilled by LoadInitialDataAsync, so the user must enter it before save passes
        /// validation.
        /// </summary>
        private string _contactNumber;
        public string ContactNumber
        {
            get { return _contactNumber; }
            set { SetProperty(ref _contactNumber, value); }
        }

        private string _answer1;
        public string Answer1
        {
            get { return _answer1; }
            set { SetProperty(ref _answer1, value); }
        }

        private string _answer2;
        public string Answer2
        {
            get { return _answer2; }
            set { SetProperty(ref _answer2, value); }
        }

        public DelegateCommand SelectQuestion1Command { get; private set; }
        public DelegateCommand SelectQuestion2Command { get; private set; }
        public DelegateCommand TapSaveCommand { get; private set; }

        #endregion

        #region -- Constructor --

        public SecurityPageViewModel(INavigationService navigationService, IAccountService accountService,
            IUserService userService, ILookUpService lookUpService, IPageDialogService dialogService, IResourcesService resourcesService) : base(navigationService)
        {
            Title = "Security Page";

            _accountService = accountService;
            _userService = userService;
            _dialogService = dialogService;
            _lookUpService = lookUpService;
            _resourcesService = resourcesService;

            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", "", Title, GetType().Name);

            SelectQuestion1Command = new DelegateCommand(async () => await ExecuteQuestion1Command());
            SelectQuestion2Command = new DelegateCommand(async () => await ExecuteQuestion2Command());
            TapSaveCommand = new DelegateCommand(async () => await ExecuteSaveCommand());

        }

        #endregion

        #region -- Overrides --

        /// <summary>
        /// Runs the one-time load of account info and questions. OnNavigatedTo does not load data
        /// itself.
        /// </summary>
        public async Task InitializeAsync(INavigationParameters parameters)
        {
            await LoadInitialDataAsync();
        }

        /// <summary>
        /// Declared async void because the overridden method returns void. A return from the
        /// selector arrives with a non-New navigation mode. It is offered to the question 1 handler
        /// first, then to the question 2 handler. Parameters without a matching CommandName change
        /// neither selection.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // before we do anything we need to show the busy indicator so that the screen wont be empty
                Device.StartTimer(TimeSpan.FromMilliseconds(25), SetBusy);

                // clear the busy indicator after 250ms, once the screen has had time to load
                Device.StartTimer(TimeSpan.FromMilliseconds(250), InitializeFilters);

                // A newly created page only schedules the busy indicator and does not look for a
                // selector result.
                return;
            }

            if (await OnSelectQuestion1Command(parameters))             
                return;

            await OnSelectQuestion2Command(parameters);
        }

        #endregion

        #region -- Private helpers --

        /// <summary>
        /// Timer callback that fires once, because returning false stops Device.StartTimer from
        /// repeating. The flag is set on the main thread because bindings update the UI from it.
        /// </summary>
        private bool SetBusy()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = true;
            });

            return false;
        }

        /// <summary>
        /// Only clears IsBusy, once, on the main thread. Returning false ends the timer.
        /// </summary>
        private bool InitializeFilters()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = false;
            });

            return false;
        }

        /// <summary>
        /// The item source is a deferred Where over _questions, so it is evaluated when the
        /// selector enumerates it, and it excludes the question chosen for slot 2. With slot 2
        /// unset, the comparison is against null and every question with an Id is offered. Example:
        /// questions with Ids A, B and C, with B in slot 2, give A and C.
        /// </summary>
        private async Task ExecuteQuestion1Command()
        {
            // provide a list of items from our choosing
            var itemSource = _questions.Where(o => o.Id != _selectedQuestion2?.Id);

            // prepare our navigation parameters with the item source and command key
            // as well as any other keys needed in the drawer selector page
            var tmpNavParams = new NavigationParameters
            {
                { "ItemSource", itemSource },
                { "CommandName", SelectFiltersCommandKeys.Question1 },
                { "ViewType", ViewType.NameView },
                { "Title", SelectFiltersCommandKeys.Question1 }
            };

            // navigate to the selector page with our own parameters
            await NavigationService.NavigateAsync("DrawerSelectorPage", tmpNavParams);
        }

        /// <summary>
        /// Mirrors ExecuteQuestion1Command with the slots swapped. It hides the slot 1 choice and
        /// tags the request with the Question2 key.
        /// </summary>
        private async Task ExecuteQuestion2Command()
        {
            // provide a list of items from our choosing
            var itemSource = _questions.Where(o => o.Id != _selectedQuestion1?.Id);

            // prepare our navigation parameters with the item source and command key
            // as well as any other keys needed in the drawer selector page
            var tmpNavParams = new NavigationParameters
            {
                { "ItemSource", itemSource },
                { "CommandName", SelectFiltersCommandKeys.Question2 },
                { "ViewType", ViewType.NameView },
                { "Title", SelectFiltersCommandKeys.Question2 }
            };

            // navigate to the selector page with our own parameters
            await NavigationService.NavigateAsync("DrawerSelectorPage", tmpNavParams);
        }

        /// <summary>
        /// Returns true only when the returned CommandName is the Question1 key, which tells
        /// OnNavigatedTo to skip the question 2 check. Task.FromResult makes the method complete
        /// synchronously.
        /// </summary>
        private async Task<bool> OnSelectQuestion1Command(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.Question1)
                return await Task.FromResult(false);

            SelectedQuestion1 = parameters.GetValue<SecretQuestion>("SelectedItem");

            return await Task.FromResult(true);
        }

        /// <summary>
        /// Runs the same check for the Question2 key. OnNavigatedTo ignores the result, since it
        /// ends after this call either way.
        /// </summary>
        private async Task<bool> OnSelectQuestion2Command(INavigationParameters parameters)
        {
            if (parameters.GetValue<string>("CommandName") != SelectFiltersCommandKeys.Question2)
                return await Task.FromResult(false);

            SelectedQuestion2 = parameters.GetValue<SecretQuestion>("SelectedItem");

            return await Task.FromResult(true);
        }

        private async Task ExecuteSaveCommand()
        {
            // before we do anything we need to show the busy indicator so that the app
            // wont look like it's stalling

            IsBusy = true;

            try
            {
                // Read before validation, so a null CurrentUser throws here. That error is
                // reported through the catch alert instead of a validation message.
                var customerId = _userService.CurrentUser.Id;

                // validate

                if (string.IsNullOrEmpty(_emailAddress))
                {
                    // Checks run in this order: email, contact number, contact format, question 1,
                    // answer 1, question 2, answer 2. Only the first failure is reported. Every
                    // early return still passes through finally, which clears IsBusy.
                    await _dialogService.DisplayAlertAsync(Title, "Please input email address", "Ok");
                    return;
                }

                if (string.IsNullOrEmpty(_contactNumber))
                {
                    await _dialogService.DisplayAlertAsync(Title, "Please input contact number", "Ok");
                    return;
                }

                // Runs only after the emptiness check, so IsValidContactNumber never receives null
                // or empty text.
                if (!IsValidContactNumber(_contactNumber))
                {
                    await _dialogService.DisplayAlertAsync(Title, "Please input correct contact number", "Ok");
                    return;
                }

                if (_selectedQuestion1 == null)
                {
                    await _dialogService.DisplayAlertAsync(Title, "Please select security question 1", "Ok");
                    return;
                }

                if (string.IsNullOrEmpty(_answer1))
                {
                    await _dialogService.DisplayAlertAsync(Title, "Please input security answer 1", "Ok");
                    return;
                }

                if (_selectedQuestion2 == null)
                {
                    await _dialogService.DisplayAlertAsync(Title, "Please select security question 2", "Ok");
                    return;
                }

                if (string.IsNullOrEmpty(_answer2))
                {
                    await _dialogService.DisplayAlertAsync(Title, "Please input security answer 2", "Ok");
                    return;
                }

                // execute

                SecurityUpdateRequest securityUpdate = new SecurityUpdateRequest();
                // The same customer id goes into the request body and also as the separate
                // argument to UpdateAccountSecurityInfoAsync. Questions are sent by Id only.
                securityUpdate.Id = customerId;
                securityUpdate.SecurityQuestion1 = _selectedQuestion1.Id;
                securityUpdate.SecurityQuestion2 = _selectedQuestion2.Id;
                securityUpdate.Answer1 = _answer1;
                securityUpdate.Answer2 = _answer2;
                securityUpdate.ContactNumber = _contactNumber;
                securityUpdate.EmailAddress = _emailAddress;

                // If this throws, the success alert, icon reload and navigation are all skipped.
                // The catch shows the exception message and the user stays on the page with the
                // inputs unchanged.
                await _accountService.UpdateAccountSecurityInfoAsync(customerId, securityUpdate);

                await _dialogService.DisplayAlertAsync("Security Page", "Security details updated successfully", "Ok");
                // Starts only after the awaited success alert completes, and before the page is
                // left.
                await _resourcesService.LoadIconsAsync();

                // The leading slash makes this an absolute URI, so Prism replaces the navigation
                // stack with NavigationPage then MenuPage instead of pushing on top.
                await NavigationService.NavigateAsync("/NavigationPage/MenuPage");
            }
            catch (Exception ex)
            {
                // Cleared before the alert here, and by the finally block on every other path.
                IsBusy = false;
                await _dialogService.DisplayAlertAsync("Security Page", ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Sets the displayed account fields, then rebuilds _questions from the lookup list. A
        /// failure shows its message and keeps any assignments already made. Because _questions is
        /// only replaced after GetSecretQuestions returns, a failed lookup keeps the previous list.
        /// </summary>
        private async Task LoadInitialDataAsync()
        {
            try
            {
                IsBusy = true;

                var customerId = _userService.CurrentUser.Id;

                var accountInfo = await _accountService.GetAccountInfoAsync(customerId);

                FullName = accountInfo.CustomerName;
                // An account without a birth date falls back to the current moment, so the field
                // never stays at DateTime.MinValue after a successful account read.
                BirthDate = accountInfo.BirthDate.HasValue ? accountInfo.BirthDate.Value : DateTime.Now;
                EmailAddress = accountInfo.EmailAddress;


                var allQuestions = await _lookUpService.GetSecretQuestions();
                // A new list replaces the old one, so loading again does not duplicate entries.
                _questions = new List<SecretQuestion>();
                foreach (var itm in allQuestions)
                {
                    // Each lookup item becomes a SecretQuestion, with Value as the Id and Text as
                    // both Code and Name. The Id is what filters the pickers and what the save
                    // request sends.
                    _questions.Add(new SecretQuestion()
                    {
                        Id = itm.Value,
                        Code = itm.Text,
                        Name = itm.Text
                    });
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(Title, ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Accepts either 09 or +639 followed by exactly nine digits, with nothing before or after.
        /// For example, 09171234567 and +639171234567 pass. 0917123456 fails because it has only
        /// eight digits after 09, and spaces or dashes also fail. IgnoreCase has no effect, since
        /// the pattern has no letters.
        /// </summary>
        private bool IsValidContactNumber(string ContactNumber)
        {
            string pattern = @"^(09|\+639)\d{9}$";

            Match match = Regex.Match(ContactNumber, pattern, RegexOptions.IgnoreCase);
            return match.Success;
        }

        #endregion
    }
}
