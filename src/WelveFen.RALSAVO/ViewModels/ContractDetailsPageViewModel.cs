/*
 * Fetches contract and financing data for the property selected elsewhere and turns its loan and
 * down-payment dates into two text lines. Each line names the monthly due day as an ordinal, along
 * with the start and end dates. The load starts from the constructor without being awaited. Any
 * failure, including a missing property or a null date, is shown by message in an alert.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.ViewServices;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewModels
{
    public class ContractDetailsPageViewModel : BaseViewModel
    {
        private IContractDetailsService _contractInfoService;
        private IUserService _userService;
        private IPropertyService _propertyService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IPageDialogService _dialogService;


        private BuyerPropertyModel _property;
        public BuyerPropertyModel Property {
            get { return this._property; }
            set { SetProperty(ref this._property, value); }
        }
        private ContractInfo _contractInfo;

        public ContractInfo ContractInfo
        {
            get { return _contractInfo; }
            set { SetProperty(ref _contractInfo, value); }
        }

        private string _dpDueDay;
        public string DPDueDay
        {
            get { return _dpDueDay; }
            set { SetProperty(ref _dpDueDay, value); }
        }

        private string _loanDueDay;
        public string LoanDueDay
        {
            get { return _loanDueDay; }
            set { SetProperty(ref _loanDueDay, value); }
        }

        public ContractDetailsPageViewModel(INavigationService navigationService, IContractDetailsService contractInfoService, IPropertyService propertyService, IResourcesService assetService, IUserService userService, ISecureSettingService secureSettingService, IAccountService accountService, ILoadingPageService loadingPageService, IPageDialogService dialogService) : base(navigationService, loadingPageService, accountService, assetService)
        {
            this.Title = "Contract and Financing Details";
            _dialogService = dialogService;
            _contractInfoService = contractInfoService;
            _userService = userService;
            _propertyService = propertyService;
            // Must be set before the load starts, because the loader reads
            // Property.ContractNumber.
            Property = _propertyService.SelectedProperty;
            _secureSettingService = secureSettingService;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", this.Title, this.GetType().Name);


            // Async void and not awaited, so the constructor returns while the fetch is still
            // running.
            this.ExecuteLoadPropertyCommand();
        }


        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        private async void ExecuteLoadPropertyCommand()
        {

            this.IsBusy = true;
            try
            {

                // If Property is null, this throws before the fetch, and the catch shows the
                // message.
                ContractInfo = await _contractInfoService.GetContractInfos(Property.ContractNumber);

                // Each date is read with .Value; a null date throws, and the catch shows the error
                // and leaves whatever schedule text was already set.
                var loanstart = ContractInfo.LoanStartDate.Value.ToString("MMMM dd, yyyy");
                var loanend = ContractInfo.LoanEndDate.Value.ToString("MMMM dd, yyyy");
                // For a loan due date on day 21, this reads "Every 21st of the month, starting
                // <start> until <end>". The month names come from the current culture.
                LoanDueDay = "Every " + NumbersToOrdinal(ContractInfo.LoanDueDate.Value.Day) + " of the month, starting " + loanstart + " until " + loanend;

                var dpstart = ContractInfo.DPStartDate.Value.ToString("MMMM dd, yyyy");
                var dpend = ContractInfo.DPEndDate.Value.ToString("MMMM dd, yyyy");
                DPDueDay = "Every " + NumbersToOrdinal(ContractInfo.DPDueDate.Value.Day) + " of the month, starting " + dpstart + " until " + dpend;

                // There is no finally block, so the busy flag is cleared separately on this path
                // and in the catch.
                this.IsBusy = false;

            }
            catch (Exception ex)
            {
                this.IsBusy = false;
                await _dialogService.DisplayAlertAsync(this.Title, ex.Message, "Ok");
            }

        }

        /// <summary>
        /// Turns a day number into English ordinal text. Examples: 1→"1st", 2→"2nd", 3→"3rd",
        /// 11→"11th", 13→"13th", 21→"21st", 22→"22nd", 31→"31st". Values of zero or below come back
        /// without a suffix, so 0 gives "0". Callers pass DateTime.Day, so only 1–31 reach it here.
        /// </summary>
        private string NumbersToOrdinal(int day)
        {
            decimal self = 0;
            if (!decimal.TryParse(day.ToString(), out self))
                return "0";

            if (self <= 0) return self.ToString();
            // The remainder by 100 is checked first so that 11, 12 and 13 get "th" before the
            // last-digit rule would give "st", "nd" or "rd".
            Decimal mod = self % 100;
            if (mod == 11 || mod == 12 || mod == 13) return $"{self}th";
            mod = self % 10;
            return mod == 1 ? $"{self}st" : mod == 2 ? $"{self}nd" : mod == 3 ? $"{self}rd" : $"{self}th";
        }
    }
}
