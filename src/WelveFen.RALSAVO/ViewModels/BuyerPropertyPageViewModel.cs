/*
 * Loads the signed-in user's properties into a bindable list and, when one is picked, stores it in
 * shared services before opening the property details page. Loading starts from the constructor
 * without being awaited, so the page binds to an empty collection first and receives a new
 * collection when the fetch finishes. Pages reached from here read the shared selection instead of
 * navigation parameters, so the selection must be written before navigating. A failed load leaves
 * the list empty and shows the exception message in an alert.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.ViewServices;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class BuyerPropertyPageViewModel : BaseViewModel
    {
        private IInventoryUnitService _unitService;
        private IPropertyService _propertyService;
        private IUserService _userService;
        private readonly IResourcesService _assetService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IPageDialogService _dialogService;

        /// <summary>
        /// Maps account status text to a hex color string; lookups use the default comparer, so
        /// keys must match exactly, including case.
        /// </summary>
        Dictionary<string, string> AccountStatusesColor;

        private ObservableCollection<BuyerPropertyModel> _buyerProperties;
        /// <summary>
        /// After a load the whole collection is replaced rather than filled item by item, so
        /// bindings are told once through the property change.
        /// </summary>
        public ObservableCollection<BuyerPropertyModel> BuyerProperties
        {
            get { return _buyerProperties; }
            set { SetProperty(ref _buyerProperties, value); }
        }

        private string _accountStatusColor;
        public string AccountStatusColor
        {
            get { return _accountStatusColor; }
            set { SetProperty(ref _accountStatusColor, value); }
        }
        private BuyerPropertyModel _selectedItem;

        public BuyerPropertyModel SelectedItem
        {

            get
            {
                return _selectedItem;
            }
            set
            {

                // Prism's SetProperty runs the callback only when the new value differs from the
                // old one. Setting null after navigation also triggers it, and the callback then
                // returns at its null check.
                SetProperty(ref _selectedItem, value, this.OnSelectedItemChangedAsync);

            }
        }


        /// <summary>
        /// The collection and dictionary are created before the load starts, so the loader's Clear
        /// always has a collection to act on. Missing user or property values are logged as empty
        /// strings.
        /// </summary>
        public BuyerPropertyPageViewModel(INavigationService navigationService,
                                     IInventoryUnitService unitService,
                                                 IPropertyService propertyService,
                                                 ISecureSettingService secureSettingService,
                                                 IUserService userService,
                                    IResourcesService assetService, IAccountService accountService, ILoadingPageService loadingPageService,
                                    IPageDialogService dialogService)
                                    : base(navigationService, loadingPageService, accountService, assetService)
        {

            Title = "My Properties";
            _unitService = unitService;
            _propertyService = propertyService;
            _userService = userService;
            _assetService = assetService;
            _secureSettingService = secureSettingService;
            _dialogService = dialogService;

            BuyerProperties = new ObservableCollection<BuyerPropertyModel>();
            AccountStatusesColor = new Dictionary<string, string>();
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", this.Title, this.GetType().Name);

            // Async void and not awaited, so the constructor returns while the fetch is still
            // running.
            ExecuteLoadPropertyCommand();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Fire-and-forget loader: a failure leaves an empty list and is shown in an alert, with
        /// IsBusy always reset.
        /// </summary>
        private async void ExecuteLoadPropertyCommand()
        {



            IsBusy = true;

            try
            {
                // Clearing first empties the list the page already shows, so old rows disappear
                // while the fetch runs.
                BuyerProperties.Clear();
                // CurrentUser is dereferenced without a null check; with no signed-in user this
                // throws, and the catch shows the message.
                var models = await _propertyService.GetProperties(_userService.CurrentUser.UserName);
                BuyerProperties = new ObservableCollection<BuyerPropertyModel>(models);

            }
            catch (Exception ex)
            {
                // The busy flag is cleared before the alert is awaited, because finally runs only
                // after the alert is dismissed.
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(Title, ex.Message, "Ok");
            }
            finally
            {
                IsBusy = false;
            }
        }
        #region -- Filter Handlers --
        /// <summary>
        /// Writes SelectedProperty and SelectedUnit first, because view models in this code read
        /// SelectedProperty in their constructors during navigation.
        /// </summary>
        protected virtual async void OnSelectedItemChangedAsync()
        {
            if (SelectedItem == null)
                return;

            NavigationParameters parameters = new NavigationParameters();


            _propertyService.SelectedProperty = SelectedItem;
            _unitService.SelectedUnit = SelectedItem.UnitName;

            await NavigationService.NavigateAsync("PropertyDetailsPage");
            // Runs after navigation completes, so picking the same row again counts as a change
            // and navigates again.
            SelectedItem = null;

        }
        #endregion

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a key that is already present, so this can
        /// run only once per instance unless the dictionary is cleared first.
        /// </summary>
        private void InitAccountStatusesColor()
        {
            AccountStatusesColor.Add("Fully Paid", "#2CA648");
            AccountStatusesColor.Add("Account Closed", "#DA3248");
            AccountStatusesColor.Add("On-going Payments", "#207AFC");
            AccountStatusesColor.Add("In Need of Immediate Attention", "#FCC02C");
        }
        #region -- Model Bind --

        private class SelectFiltersCommandKeys
        {
            public const string Name = "Name";
        }
        #endregion


    }
}
