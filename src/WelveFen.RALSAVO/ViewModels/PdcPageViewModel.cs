/*
 * Shows post-dated checks for the property selected at construction, grouped by check status.
 * After navigation, InitializeAsync waits briefly and queues ExecuteLoadPropertyCommand on the
 * main thread. That load fetches the contract's summary, all of its checks and the list of
 * statuses, then sets the as-of date and account colour. The full list lives in PDCDetailsAll, and
 * PDCDetails holds only the checks whose CheckStatusGroup matches the chosen status. A status can
 * be chosen by setting SelectedStatus, whose change runs the filter, or through
 * ChangeCheckStatusCommand, which filters and also sorts by check date.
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
using Xamarin.Forms.Internals;
using Color = Xamarin.Forms.Color;

namespace WelveFen.RALSAVO.ViewModels
{
    public class PdcPageViewModel : BaseViewModel, IInitializeAsync
    {
        #region "Private member variables"
        private IPDCService _pdcService;
        private IUserService _userService;
        private IPropertyService _propertyService;
        private IFLIContactInfoService _lanveNoContactInfoService;
        private readonly ILoadingPageService _loadingPageService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IPageDialogService _dialogService;

        private LANVENOContactInfo lanveNoContactInfo;

        private DateTime _asOfDate;

        private BuyerPropertyModel _property;

        private List<string> _pdcChecks;
        private List<ContractPDCSummary> _pdcSummary;
        private List<ContractPDC> _pdcDetails;
        /// <summary>
        /// Holds the unfiltered checks from the last load. Both filters read from it, so it must be
        /// loaded before a filter runs, or the Where call throws on null.
        /// </summary>
        private IEnumerable<ContractPDC> _pdcDetailsAll;
        private Color _accountStatusColor;

        /// <summary>
        /// The filter compares this with CheckStatusGroup by exact string equality, so a value that
        /// matches no check yields an empty list.
        /// </summary>
        private string _SelectedStatus;
        #endregion

        #region "Public Properties"
        public LANVENOContactInfo LANVENOContactInfo
        {
            get { return lanveNoContactInfo; }
            set { SetProperty(ref lanveNoContactInfo, value); }
        }


        public DateTime AsOfDate
        {
            get { return _asOfDate; }
            set { SetProperty(ref _asOfDate, value); }
        }

        public BuyerPropertyModel Property
        {
            get { return this._property; }
            set { SetProperty(ref _property, value); }
        }

        public List<string> PDCChecks
        {
            get { return _pdcChecks; }
            set { SetProperty(ref _pdcChecks, value); }
        }

        public List<ContractPDCSummary> PDCSummary
        {
            get { return _pdcSummary; }
            set { SetProperty(ref _pdcSummary, value); }
        }

        public List<ContractPDC> PDCDetails
        {
            get { return _pdcDetails; }
            set { SetProperty(ref _pdcDetails, value); }
        }

        public IEnumerable<ContractPDC> PDCDetailsAll
        {
            get { return _pdcDetailsAll; }
            set { SetProperty(ref _pdcDetailsAll, value); }
        }


        public Color AccountStatusColor
        {
            get { return _accountStatusColor; }
            set { SetProperty(ref _accountStatusColor, value); }
        }

        public string SelectedStatus
        {
            get { return _SelectedStatus; }
            set
            {
                // Prism's SetProperty runs the callback only when the new value differs, so
                // assigning the status that is already selected does not filter again.
                SetProperty(ref _SelectedStatus, value, ExecChangeChecksCommandAsync);
            }
        }

        Command _ChangeCheckStatusCommand;
        public Command ChangeCheckStatusCommand
        {
            get
            {
                // Created on the first read and then cached; the command parameter is the status
                // string handed to the filter.
                return _ChangeCheckStatusCommand ?? (_ChangeCheckStatusCommand = new Command<string>(async (string x) => await ExecChangeChecksCommand(x)));
            }
        }

        public DelegateCommand TapDownloadCommand => new DelegateCommand(
               async () => await OpenDownloadCommandAsync()
                );


        /// <summary>
        /// Like TapDownloadCommand, a new instance is built on every read; it only raises the busy
        /// flag on the main thread.
        /// </summary>
        public DelegateCommand ShowLoadingCommand => new DelegateCommand(
                () => ShowLoading()
                );
        #endregion


        #region "Constructor region"
        public PdcPageViewModel(INavigationService navigationService,
                                IUserService userService,
                                IFLIContactInfoService lanveNoContactInfoService,
                                IPropertyService propertyService,
                                IPDCService pdcService,
                                IResourcesService assetService,
                                IAccountService accountService,
                                ISecureSettingService secureSettingService,
                                ILoadingPageService loadingPageService,
                                IPageDialogService dialogService)
            : base(navigationService, loadingPageService, accountService, assetService)
        {
            Title = "Post Dated Checks";
            _userService = userService;
            _propertyService = propertyService;
            _pdcService = pdcService;
            Property = _propertyService.SelectedProperty;
            _lanveNoContactInfoService = lanveNoContactInfoService;
            _loadingPageService = loadingPageService;
            _secureSettingService = secureSettingService;
            _dialogService = dialogService;

            Helper.AnalyticsOpenPageLog(
                userService.CurrentUser?.UserName ?? "",
                _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, this.GetType().Name);
        }
        #endregion




        #region "Navigation Functions"
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
        #endregion

        async Task ExecChangeChecksCommand(string checks)
        {
            // Filters by exact match on CheckStatusGroup and sorts by CheckDate, newest first.
            // Task.FromResult only wraps the synchronous result, so nothing here runs
            // asynchronously.
            PDCDetails = await Task.FromResult<List<ContractPDC>>(PDCDetailsAll.Where(s => s.CheckStatusGroup == checks).OrderByDescending(p=>p.CheckDate).ToList());
        }

        /// <summary>
        /// Runs as the SelectedStatus change callback: it raises the busy flag, then queues the
        /// filter on the main thread. Unlike ExecChangeChecksCommand, it keeps the service's order
        /// and does not sort.
        /// </summary>
        protected virtual void ExecChangeChecksCommandAsync()
        {
            // The catch covers only queuing the work; the queued filter runs later on the main
            // thread, outside this try.
            try
            {
                IsBusy = true;
                Device.BeginInvokeOnMainThread(()=>
                {
                PDCDetails = PDCDetailsAll.Where(s => s.CheckStatusGroup == SelectedStatus).ToList();

                IsBusy = false;
                });
            }
            catch (Exception)
            {
                IsBusy = false;
                throw;
            }

        }

        bool ShowLoading()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
             IsBusy = true;
            });

            return false;
        }

        bool HideLoading()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = false;
            });            

            return false;
        }

        async Task ExecuteLoadPropertyCommand()
        {
            IsBusy = true;

            try
            {

                // ContractNumber from the Property set at construction keys both check requests,
                // and the fetches run one after another, not in parallel.
                var summaries = await _pdcService.GetContractPDCSummaryAsync(Property.ContractNumber);
                PDCSummary = summaries.ToList();

                var pdcList = await _pdcService.GetContractPDCAsync(Property.ContractNumber);
                PDCDetailsAll = pdcList.ToList();

                var checks = await _pdcService.GetCheckStatusesAsync();
                PDCChecks = checks.ToList();

                LANVENOContactInfo = await _lanveNoContactInfoService.GetLANVENOContact();

                // AsOfDate is the latest DateUploaded among all checks, or the current time when
                // there are none.
                AsOfDate = PDCDetailsAll.Any() ? PDCDetailsAll.Select(o => o.DateUploaded).Max() : DateTime.Now;

                // The cast converts the helper's result to Xamarin.Forms.Color, which is what
                // Color names in this file.
                AccountStatusColor = (Color)Helper.GetAccountStatusColor(Property.AccountStatus);

                // Selecting the first status filters the list and clears IsBusy. If there are no
                // statuses, this is null and no filter runs, so IsBusy is cleared here as well.
                SelectedStatus = PDCChecks.FirstOrDefault();
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(Title, ex.Message, "Ok");
            }
        }

        async Task OpenDownloadCommandAsync()
        {
            // No busy flag is raised here, but it is cleared on both success and failure, so a
            // busy state already raised elsewhere also ends.
            try
            {
                var _ContractNum = Property.ContractNumber;
                var directlink = _pdcService.GetDownloadLink(_ContractNum);
                // A null or relative link makes the Uri constructor throw, and the catch reports
                // that in an alert.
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
            await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        public async Task InitializeAsync(INavigationParameters parameters)
        {
            // Waits 100 ms, queues the load on the main thread and returns at once. The returned
            // task does not track the load, which handles its own errors.
            await Task.Delay(100);
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsBusy = true;
                await ExecuteLoadPropertyCommand();
            });

        }
    }
}
