/*
 * Loads and shows the amounts owed on the selected property's contract. The constructor takes the
 * selected property once, logs a page-open event and starts an unawaited load. That load fetches
 * the due rows, the balance summary and the contact info one after another, then copies the
 * summary totals into separate properties. A failure anywhere in that chain clears IsBusy, shows
 * the exception message and leaves the later properties unset. A download command asks the service
 * for a link for the same contract and opens it in the browser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using WelveFen.RALSAVO.ViewServices;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Views;
using Xamarin.Essentials;

namespace WelveFen.RALSAVO.ViewModels
{
    public class OutstandingBalancePageViewModel : BaseViewModel
    {
        IOutstandingBalanceService _outstandingBalanceService;
        IUserService _userService;
        IPropertyService _propertyService;
        IFLIContactInfoService _lanveNoContactInfoService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IPageDialogService _dialogService;

        LANVENOContactInfo lanveNoContactInfo;
		public LANVENOContactInfo LANVENOContactInfo
		{
			get { return lanveNoContactInfo; }
			set { SetProperty(ref lanveNoContactInfo, value); }
		}

		private DateTime _asOfDate;
		public DateTime AsOfDate
		{
			get { return _asOfDate; }
			set { SetProperty(ref _asOfDate, value); }
		}

		private decimal _totalAmount;
		public decimal TotalAmount
		{
			get { return _totalAmount; }
			set { SetProperty(ref _totalAmount, value); }
		}

		private decimal _totalUnpaid;
		public decimal TotalUnpaid
		{
			get { return _totalUnpaid; }
			set { SetProperty(ref _totalUnpaid, value); }
		}

		private System.Drawing.Color _summaryColor;
		public System.Drawing.Color SummaryColor
		{
			get { return _summaryColor; }
			set { SetProperty(ref _summaryColor, value); }
		}

		private decimal _totalLPC;
		public decimal TotalLPC
		{
			get { return _totalLPC; }
			set { SetProperty(ref _totalLPC, value); }
		}

		private decimal _totalInsurance;
		public decimal TotalInsurance
		{
			get { return _totalInsurance; }
			set { SetProperty(ref _totalInsurance, value); }
		}
		BuyerPropertyModel _property;
		public BuyerPropertyModel Property
		{
			get { return _property; }
			set { SetProperty(ref _property, value); }
		}

		private ContractOutstandingBalanceSummary _summary;
		public ContractOutstandingBalanceSummary Summary
		{
			get { return _summary; }
			set { SetProperty(ref _summary, value); }
		}

		private List<ContractPaymentDue> _outstandingBalances;
		public List<ContractPaymentDue> OutstandingBalances
		{
			get { return _outstandingBalances; }
			set { SetProperty(ref _outstandingBalances, value); }
		}

		/// <summary>
		/// True only when at least one due row was returned.
		/// </summary>
		private bool _hasBalance;
		public bool HasBalances
		{
			get { return _hasBalance; }
			set { SetProperty(ref _hasBalance, value); }
		}

		private System.Drawing.Color _accountStatusColor;
		public System.Drawing.Color AccountStatusColor
		{
			get { return _accountStatusColor; }
			set { SetProperty(ref _accountStatusColor, value); }
		}

		private System.Drawing.Color _boxColor;
		public System.Drawing.Color BoxColor
		{
			get { return _boxColor; }
			set { SetProperty(ref _boxColor, value); }
		}

		public OutstandingBalancePageViewModel(INavigationService navigationService
			,IFLIContactInfoService lanveNoContactInfoService
			, IPropertyService propertyService
			, IOutstandingBalanceService outstandingBalanceService
			, IResourcesService assetService
			, IUserService userService
			, ISecureSettingService secureSettingService
			, IAccountService accountService
			, ILoadingPageService loadingPageService
			, IPageDialogService dialogService
			)
			: base(navigationService, loadingPageService,accountService, assetService)
		{
			Title = "Amount to Update";
			_userService = userService;
			_propertyService = propertyService;
			_outstandingBalanceService = outstandingBalanceService;
			// A snapshot taken once; both the load and the download command use this object's
			// ContractNumber.
			Property = _propertyService.SelectedProperty;
			_lanveNoContactInfoService = lanveNoContactInfoService;
			_dialogService = dialogService;
			// This page passes its Title both as the page name and as the last argument, where
			// other pages pass GetType().Name.
			Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, Title);
			// Async void: the constructor returns while the load runs, so the decimal totals read
			// zero until it completes.
			ExecuteLoadPropertyCommand();
		}


		/// <summary>
		/// Each read of this property builds a new DelegateCommand; the command holds no state, so
		/// every instance behaves the same.
		/// </summary>
		public DelegateCommand TapDownloadCommand
		{
			get
			{
				return new DelegateCommand(async () => await OpenDownloadCommandAsync());
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
		}

		private async Task OpenDownloadCommandAsync()
		{
            IsBusy = true;
            try
            {
				string contractNumber = Property.ContractNumber;
				// A null link makes the Uri constructor throw ArgumentNullException and a relative
				// one UriFormatException; the catch turns either into an alert.
				string downloadUrl = _outstandingBalanceService.GetDownloadLink(contractNumber);
				await OpenBrowser(new Uri(downloadUrl));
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
			// SystemPreferred opens the link in the platform's system browser view while keeping
			// the user inside the app.
			await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
		}

		private async void ExecuteLoadPropertyCommand()
		{
			IsBusy = true;

			try
			{
				// A null Property throws here and reaches the catch, just as a service failure
				// does.
				var outstandingBalances = await _outstandingBalanceService.GetOutstandingBalancesAsync(Property.ContractNumber);
				// Newest due dates come first; a null result throws here and the catch shows the
				// error.
				OutstandingBalances = outstandingBalances.OrderByDescending(p => p.DueDate).ToList();

				// An empty list gives false; HasBalances is set before the summary is fetched, so
				// it holds even if a later step throws.
				HasBalances = OutstandingBalances?.Count() > 0;

				Summary = await _outstandingBalanceService.GetOutstandingBalanceSummaryAsync(Property.ContractNumber);

                // Fetched before the totals are copied, so a failure here leaves all four totals
                // and AsOfDate unset.
                LANVENOContactInfo = await _lanveNoContactInfoService.GetLANVENOContact();

                // A null summary throws here and the catch shows the error.
                TotalAmount = Summary.TotalAmount;
				TotalUnpaid = Summary.TotalUnpaid;
				TotalLPC = Summary.TotalLPC;
				TotalInsurance = Summary.TotalInsurance;
				// Max throws on an empty sequence, hence the Any check, and with no rows the
				// current time is shown. When the rows carry two different DateUploaded values,
				// the later one is used.
				AsOfDate = OutstandingBalances.Any() ? OutstandingBalances.Select(o => o.DateUploaded).Max() : DateTime.Now;
				SummaryColor = Helper.AppColors.LightBlue;

				// Only this colour depends on the data; the summary and box colours are fixed.
				AccountStatusColor = Helper.GetAccountStatusColor(Property.AccountStatus);

				BoxColor = Helper.AppColors.Blue;
				IsBusy = false;
			}
			catch (Exception ex)
			{
				IsBusy = false;
				await _dialogService.DisplayAlertAsync(Title, ex.Message, "Ok");
			}
		}
    }
}
