/*
 * Shows the payment history for the property selected at construction. After navigation,
 * InitializeAsync waits briefly and queues ExecuteLoadPropertyCommand on the main thread. That
 * load fetches the contract's payment summaries, sorts them newest first, totals the successful
 * ones, loads contact info and sets the status colours. Two commands open the browser: one on a
 * per-contract download link from the payment summary service, the other on a web address from
 * settings. The busy flag is raised before each load or download and cleared on both success and
 * failure, with failures shown in an alert.
 */
using System;
using System.Collections.Generic;

using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using WelveFen.RALSAVO.ViewServices;
using Xamarin.Forms;
using Xamarin.Essentials;
using Color = System.Drawing.Color;

namespace WelveFen.RALSAVO.ViewModels
{
    public class PaymentSummaryPageViewModel : BaseViewModel, IInitializeAsync
    {
        #region "Private member variables"        
        private IPaymentSummaryService _paymentSummaryService;
        private IUserService _userService;
        private IPropertyService _propertyService;
        private IFLIContactInfoService _lanveNoContactInfoService;
        private ISettingsService _settingsService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IPageDialogService _dialogService;

        /// <summary>
        /// Filled by the load from the contact info service and stays null until that load
        /// succeeds.
        /// </summary>
        private LANVENOContactInfo lanveNoContactInfo;

        private decimal _totalAmount;
        private Color _accountStatusColor;
        private Color _paymentStatusColor;
        /// <summary>
        /// The property selected at construction; its ContractNumber keys every load and download
        /// link, and its AccountStatus picks the account colour.
        /// </summary>
        private BuyerPropertyModel _property;

        private List<ContractPaymentSummary> _paymentdetails;

        #endregion

        #region "Public Properties"


        public LANVENOContactInfo LANVENOContactInfo
        {
            get { return lanveNoContactInfo; }
            set { SetProperty(ref lanveNoContactInfo, value); }
        }

        

        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set { SetProperty(ref _totalAmount, value); }
        }

        public Color AccountStatusColor
        {
            get { return _accountStatusColor; }
            set { SetProperty(ref _accountStatusColor, value); }
        }

        public Color PaymentStatusColor
        {
            get { return _paymentStatusColor; }
            set { SetProperty(ref _paymentStatusColor, value); }
        }

        public BuyerPropertyModel Property
        {
            get { return this._property; }
            set { SetProperty(ref _property, value); }
        }

        public List<ContractPaymentSummary> PaymentDetails
        {
            get { return _paymentdetails; }
            set { SetProperty(ref _paymentdetails, value); }
        }

        /// <summary>
        /// The getter builds a new DelegateCommand on every read, so each binding gets its own
        /// instance.
        /// </summary>
        public DelegateCommand TapDownloadCommand => new DelegateCommand(
               async () => await OpenDownloadCommandAsync()
                );

        public DelegateCommand TapOpenRalsavoWebCommand => new DelegateCommand(
                async () => await OpenRalsavoWebCommand()
                );
        #endregion

        #region "Constructor region"

        public PaymentSummaryPageViewModel(
                                          INavigationService navigationService
                                        , IFLIContactInfoService lanveNoContactInfoService
                                        , IPropertyService propertyService
                                        , IPaymentSummaryService paymentSummaryService
                                        , IResourcesService assetService
                                        , IAccountService accountService
                                        , IUserService userService
                                        , ISecureSettingService secureSettingService
                                        , ILoadingPageService loadingPageService
                                        , ISettingsService settingsService
                                        , IPageDialogService dialogService
            )
            : base(navigationService, loadingPageService, accountService, assetService)
        {
            Title = "Payment Summary";
            _userService = userService;
            _propertyService = propertyService;
            _paymentSummaryService = paymentSummaryService;
            
            
            // Property is read once here, so a property selected afterwards is not picked up by
            // this instance.
            Property = _propertyService.SelectedProperty;
            _lanveNoContactInfoService = lanveNoContactInfoService;
            _settingsService = settingsService;
            _secureSettingService = secureSettingService;
            _dialogService = dialogService;

            // A missing user or selected property is logged as an empty string.
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "",
                _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, this.GetType().Name);
        }
        #endregion




        #region "Navigation Functions"
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
        #endregion


        async Task OpenRalsavoWebCommand()
        {
            // A missing or malformed RalsavoWebUrl makes the Uri constructor throw, and this method
            // does not catch it.
            await OpenBrowser(new Uri(_settingsService.RalsavoWebUrl));

            

        }
        /// <summary>
        /// Any failure to build the link or open the browser clears the busy flag and is shown in an
        /// alert.
        /// </summary>
        async Task OpenDownloadCommandAsync()
        {
            IsBusy = true;
            try
            {
                // A null Property throws here and is reported through the alert below.
                var _ContractNum = Property.ContractNumber;
                // Wrapping the returned link in a Uri also throws for a null or relative link
                // string, which lands in the same alert path.
                var directlink = _paymentSummaryService.GetDownloadLink(_ContractNum);
                await OpenBrowser(new Uri(directlink));
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(Title, ex.Message, "Ok");
            }
        }

        public async Task OpenBrowser(Uri uri)
        {
            // SystemPreferred lets the platform choose an in-app browser view when it offers one,
            // instead of switching to the external browser.
            await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        async Task ExecuteLoadPropertyCommand()
        {
            IsBusy = true;

            try
            {

                var paymentSummaries = await _paymentSummaryService.GetPaymentSummaryAsync(Property.ContractNumber);


                // Rows are sorted by ORDate with the newest first, so the bound list shows
                // payments in reverse date order.
                PaymentDetails = paymentSummaries.OrderByDescending(p => p.ORDate).ToList();
                // Only rows whose PaymentStatus equals "Successful" exactly, with case counting,
                // are summed, and a null ORAmount adds 0; for amounts 100 Successful, null
                // Successful and 50 Pending, the total is 100.
                TotalAmount = PaymentDetails.Where(p => p.PaymentStatus == "Successful").Sum(p => p.ORAmount ?? 0);

                LANVENOContactInfo = await _lanveNoContactInfoService.GetLANVENOContact();

                // The payment colour is fixed; only the account colour depends on loaded data.
                PaymentStatusColor = Helper.AppColors.Blue;
                AccountStatusColor = Helper.GetAccountStatusColor(Property.AccountStatus);

                IsBusy = false;
            }
            catch (Exception ex)
            {
                // On a failure, properties already assigned earlier in the try keep their new
                // values, and the busy flag is cleared before the alert.
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(Title, ex.Message, "Ok");
            }
        }

        public async Task InitializeAsync(INavigationParameters parameters)
        {
            // Waits 100 ms, then queues the load on the main thread and returns at once. The
            // returned task therefore completes before any data is loaded, and load errors are
            // handled inside the load, not by the caller.
            await Task.Delay(100);
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsBusy = true;
                await ExecuteLoadPropertyCommand();
            });

        }
    }
}
