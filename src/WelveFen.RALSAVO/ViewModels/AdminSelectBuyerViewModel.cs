/*
 * Lets an admin choose a customer account to act as. Customers come from the admin service one
 * page at a time into a bindable list. A search restarts at the first page, and infinite scroll
 * appends later pages. _currentPageNumber is shared by every fetch: each one reads it and then
 * advances it, so the next fetch continues where the last ended. Choosing a customer logs the
 * impersonation, stores that customer as the secured current user and navigates to the menu page
 * by an absolute route.
 */
using System;
using System.Collections.Generic;
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Models.Requests;
using WelveFen.RALSAVO.Services.Interfaces;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using WelveFen.RALSAVO.ViewServices;
using System.Threading.Tasks;
using Prism.Commands;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace WelveFen.RALSAVO.ViewModels
{
    public class AdminSelectBuyerViewModel : BaseViewModel
    {
        private readonly IAdminService _adminService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IUserService _userService;
        private readonly IPageDialogService _dialogService;
        /// <summary>
        /// The next page to request. It starts at 1, goes up by one after each successful fetch and
        /// is reset to 1 by a search.
        /// </summary>
        private int _currentPageNumber =1;
        private int _pagesize = 10;

        public AdminSelectBuyerViewModel(INavigationService navigationService, IUserService userService, IResourcesService assetService, IAccountService accountService, ILoadingPageService loadingPageService, 
            ISecureSettingService secureSettingService, IAdminService adminService, IPageDialogService dialogService)
            : base(navigationService, loadingPageService, accountService, assetService)
        {
            Title = "Select Buyer";
            _adminService = adminService;
            _userService = userService;
            _secureSettingService = secureSettingService;
            _dialogService = dialogService;
            Users = new ObservableCollection<AccountInfo>();
            // The loader is async void, so the constructor returns before Users is filled; the
            // first load fetches page 1 and leaves the counter at 2.
            ExecuteLoadPropertyCommand();

            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", "", Title, GetType().Name);
        }
        #region Properties
        private ObservableCollection<AccountInfo> users;
        public ObservableCollection<AccountInfo> Users
        {
            get { return users; }
            set { SetProperty(ref users, value); }
        }

        private AccountInfo selectedUser;
        public AccountInfo SelectedUser
        {
            get { return selectedUser; }
            set { SetProperty(ref selectedUser, value, OnSelectedItemChangedAsync); }
        }

        private string searchQuery;
        public string SearchQuery
        {
            get { return searchQuery; }
            set
            {
                SetProperty(ref searchQuery, value);
            }
        }
        #endregion
        /// <summary>
        /// The expression-bodied getter builds a new command on each read; executing it appends the
        /// next page for infinite scrolling.
        /// </summary>
        public DelegateCommand infiniteScrollLoadMoreCommand => new DelegateCommand(
      async () =>
      {
          await ListLoadMore();
      });

        /// <summary>
        /// This runs after the SelectedUser setter stores a changed value, and a null selection
        /// does nothing. The impersonation is logged before the selected customer is saved as the
        /// current user. The absolute route then replaces the navigation stack.
        /// </summary>
        protected virtual async void OnSelectedItemChangedAsync()
        {
            if (SelectedUser == null)
                return;
            // The stored user takes its Id from the customer number and carries no roles.
            var _user = new User()
            {
                Id = SelectedUser.CustomerNumber,
                Email = SelectedUser.EmailAddress,
                UserName = SelectedUser.Username,
                Roles = null
            };
            // The request pairs the signed-in user's name with the chosen customer's username.
            var request = new LogImpersonatedUserRequest
            {
                Username = _userService.CurrentUser.UserName,
                ImpersonatedUsername = SelectedUser.Username
            };

            await _adminService.LogImpersonatedUserAsync(request);
            await _secureSettingService.SetValueAsync(SecuredItem.User, _user);
           
            await NavigationService.NavigateAsync("/NavigationPage/MenuPage");
        }

        /// <summary>
        /// Async void, so callers cannot await it. Any exception from loading is caught and shown
        /// here, and the busy flag is always cleared.
        /// </summary>
        private async void ExecuteLoadPropertyCommand()
        {
            IsBusy = true;
            try
            {
                var users = await GetUsers();
                Users = new ObservableCollection<AccountInfo>(users);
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

        public ICommand PerformSearch => new Command<string>(async (string query) =>
        {
            await SearchUser(query);
        });

        /// <summary>
        /// The query is stored in SearchQuery because GetUsers reads the filter from there. For
        /// example, after pages 1 to 3 have loaded, a search requests page 1 again and leaves the
        /// counter at 2.
        /// </summary>
        private async Task SearchUser(string query)
        {
            _currentPageNumber = 1;
            SearchQuery = query;
            // The visible list is emptied while the request runs, then replaced with the new
            // results.
            Users.Clear();
            var users = await GetUsers();
            Users = new ObservableCollection<AccountInfo>(users);
        }

        /// <summary>
        /// This fetches the page at _currentPageNumber, filtered by SearchQuery and the signed-in
        /// user's name. The counter goes up even when the page comes back empty. If the service
        /// throws, the increment is skipped, so the same page is asked for next time.
        /// </summary>
        private async Task<IEnumerable<AccountInfo>> GetUsers()
        {
            var users = await _adminService.GetCustomersInfoByPageAsync(_currentPageNumber, _pagesize, SearchQuery, _userService.CurrentUser.UserName);
            _currentPageNumber++;
            return users;
        }
        /// <summary>
        /// New results are appended to the existing collection instead of replacing it. Each
        /// account's five fields are copied into a fresh AccountInfo.
        /// </summary>
        private async Task ListLoadMore()
        {
            var users = await GetUsers();
            foreach (var user in users)
            {
                Users.Add(new AccountInfo()
                {
                    CustomerName = user.CustomerName,
                    CustomerNumber = user.CustomerNumber,
                    Gender = user.Gender,
                    EmailAddress = user.EmailAddress,
                    Username = user.Username
                });
            }
        }
    }
}
