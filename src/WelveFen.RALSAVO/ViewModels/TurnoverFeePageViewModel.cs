/*
 * Loads and shows the turnover fees for the contract of the property selected before this page
 * opened, together with contact info and status colours. The constructor captures the selected
 * property, then starts an async load that fetches contact info and the fee list by contract
 * number. From the property and the fees, the load derives the status colours, the IsForTurnover
 * flag and the fee total. Because the load is fire-and-forget, bound properties start at their
 * defaults and fill in as each await completes. IsBusy stays set for the whole load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.AppModel;
using Prism.Commands;
using Prism.Behaviors;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;


using WelveFen.RALSAVO.ViewServices;
using System.Drawing;

namespace WelveFen.RALSAVO.ViewModels
{
    public class TurnoverFeePageViewModel : BaseViewModel
    {
        private ITurnoverFeeService _turnoverFeeService;
        private IUserService _userService;
        private IPropertyService _propertyService;
        private readonly IFLIContactInfoService _lanveNoContactInfoService;
        private readonly IPageDialogService _dialogService;
        private BuyerPropertyModel _property;

        /// <summary>
        /// Compared to Property.TurnoverStatus by exact, case-sensitive string equality, so a
        /// status text that differs in case or spacing counts as a different status.
        /// </summary>
        private class TurnoverFeeStatuses
        {
            public const string Turnover = "Turned Over";
            public const string ReadyForTurnover = "Your Property is Ready for Turnover";
            public const string OngoingForTurnover = "On-going Preparations for Turnover";
            public const string NotQualifiedForTurnover = "Your Property is not yet Qualified for Turnover";
        }

        public TurnoverFeePageViewModel(INavigationService navigationService, 
            IFLIContactInfoService lanveNoContactInfoService, IPropertyService propertyService, ITurnoverFeeService turnoverFeeService,
            IResourcesService assetService, IUserService userService, IAccountService accountService, ILoadingPageService loadingPageService,
            IPageDialogService dialogService)
            : base(navigationService, loadingPageService, accountService, assetService)
        {
            Title = "Contract and Turnover Fee";

            _userService = userService;
            _propertyService = propertyService;
            _lanveNoContactInfoService = lanveNoContactInfoService;
            _turnoverFeeService = turnoverFeeService;
            _dialogService = dialogService;

            // Must be assigned before the load starts, because the load reads
            // Property.ContractNumber and the qualification and status fields.
            Property = _propertyService.SelectedProperty;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", Title, GetType().Name);

            // Started as async void from the constructor, so loading finishes after construction
            // and any error is caught and shown inside the method.
            ExecuteLoadPropertyCommand();
        }

        public BuyerPropertyModel Property
        {
            get { return _property; }
            set { SetProperty(ref _property, value); }
        }

        private LANVENOContactInfo lanveNoContactInfo;
        public LANVENOContactInfo LANVENOContactInfo
        {
            get { return lanveNoContactInfo; }
            set { SetProperty(ref lanveNoContactInfo, value); }
        }

        private Color _turnoverStatusColor;
        public Color TurnoverStatusColor
        {
            get { return _turnoverStatusColor; }
            set { SetProperty(ref _turnoverStatusColor, value); }
        }

        private bool _isForTurnover;

        public bool IsForTurnover
        {
            get { return _isForTurnover; }
            set { SetProperty(ref _isForTurnover, value); }
        }


        private List<ContractTurnoverFee> _turnoverFees;
        public List<ContractTurnoverFee> TurnoverFees
        {
            get { return _turnoverFees; }
            set { SetProperty(ref _turnoverFees, value); }
        }

        private decimal _totalTurnoverFee;
        public decimal TotalTurnoverFee
        {
            get { return _totalTurnoverFee; }
            set { SetProperty(ref _totalTurnoverFee, value); }
        }

        private Color _accountStatusColor;
        public Color AccountStatusColor
        {
            get { return _accountStatusColor; }
            set { SetProperty(ref _accountStatusColor, value); }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// A failed load leaves the fees, total and colours at their defaults and shows the error
        /// in an alert.
        /// </summary>
        private async void ExecuteLoadPropertyCommand()
        {
            // Set before the first await so the indicator shows for the whole load. The finally
            // block clears it on success and on failure alike.
            IsBusy = true;
            try
            {
                LANVENOContactInfo = await _lanveNoContactInfoService.GetLANVENOContact();

                // ToList gives a concrete list for binding and for the Sum below. An empty result
                // yields an empty list and a total of zero.
                TurnoverFees = (await _turnoverFeeService.GetTurnoverFeeById(Property.ContractNumber)).ToList();

                #region Contract Info
                
                // The colour depends only on the qualification flag, inverted from the model's
                // negative field, and not on the fees just loaded.
                TurnoverStatusColor = Helper.GetTurnoverStatusColor(!Property.IsNotQualifiedForTurnover);

                #endregion

                #region Account Status Info

                // Only the not-qualified and turned-over texts exclude turnover. Any other status,
                // including the ready and on-going texts or null, sets IsForTurnover to true. For
                // example, "On-going Preparations for Turnover" gives true, and "Turned Over"
                // gives false.
                IsForTurnover = Property.TurnoverStatus != TurnoverFeeStatuses.NotQualifiedForTurnover
                              && Property.TurnoverStatus != TurnoverFeeStatuses.Turnover;

                // Sums Amount across all fee rows. For example, rows of 1500 and 2500 give 4000,
                // and no rows give 0.
                TotalTurnoverFee = TurnoverFees.Sum(t => t.Amount);

                // The colour comes from the account status and is independent of the turnover
                // status checked above.
                AccountStatusColor = Helper.GetAccountStatusColor(Property.AccountStatus);
                #endregion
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
    }

   
}
