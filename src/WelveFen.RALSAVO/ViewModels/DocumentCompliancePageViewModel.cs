/*
 * Loads the contract documents for the property picked on the property list, splits them into
 * submitted and lacking lists, and derives a completeness flag, two status colours and contact
 * details for the page. The constructor captures the shared selected property and then starts the
 * loader, which reads that property's contract number and account and document status fields. The
 * loader runs its steps in a fixed order; the first exception skips all later steps and shows its
 * message in an alert. Logout is a plain absolute navigation back to the login page.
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
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.ViewModels
{
    /// <summary>
    /// Shows which contract documents were submitted or are lacking, plus document and account
    /// status colours and contact info.
    /// </summary>
    public class DocumentCompliancePageViewModel : BaseViewModel
    {
        #region Fields
        private IDocumentComplianceService _documentComplianceService;
        private IUserService _userService;
        private IPropertyService _propertyService;
        /// <summary>
        /// Used only at the end of the load, to fetch the contact details shown on the page.
        /// </summary>
        private IFLIContactInfoService _lanveNoContactInfoService;
        private readonly ISecureSettingService _secureSettingService;
        private readonly IPageDialogService _dialogService;
        #endregion

        #region Private Models
        private LANVENOContactInfo lanveNoContactInfo;
        /// <summary>
        /// Set from the property's document status text; DocStatusColor is derived from it right
        /// after.
        /// </summary>
        private bool _isCompleteDocument;
        private Color _docsStatusColor;
        private Color _accountStatusColor;
        private BuyerPropertyModel _property;
        /// <summary>
        /// Both document lists stay null until a load succeeds, so the view must cope with null.
        /// </summary>
        private List<ContractDocuments> _submittedDocuments;
        private List<ContractDocuments> _lackingDocuments;

        #endregion

        #region Public Models
        public LANVENOContactInfo LANVENOContactInfo
        {
            get { return this.lanveNoContactInfo; }
            set { SetProperty(ref this.lanveNoContactInfo, value); }
        }
        /// <summary>
        /// True only when the property's document status text equals the Complete constant exactly.
        /// </summary>
        public bool IsCompleteDocument
        {
            get { return this._isCompleteDocument; }
            set { SetProperty(ref this._isCompleteDocument, value); }
        }
        public Color DocStatusColor
        {
            get { return this._docsStatusColor; }
            set { SetProperty(ref this._docsStatusColor, value); }
        }
        public Color AccountStatusColor
        {
            get { return this._accountStatusColor; }
            set { SetProperty(ref this._accountStatusColor, value); }
        }
        public BuyerPropertyModel Property
        {
            get { return this._property; }
            set { SetProperty(ref this._property, value); }
        }
        public List<ContractDocuments> SubmittedDocuments
        {
            get { return this._submittedDocuments; }
            set { SetProperty(ref this._submittedDocuments, value); }
        }
        public List<ContractDocuments> LackingDocuments
        {
            get { return this._lackingDocuments; }
            set { SetProperty(ref this._lackingDocuments, value); }
        }
        #endregion


        /// <summary>
        /// The property is taken before the load starts, because the load reads its contract number
        /// straight away.
        /// </summary>
        public DocumentCompliancePageViewModel(INavigationService navigationService, IFLIContactInfoService lanveNoContactInfoService, IPropertyService propertyService, IDocumentComplianceService documentComplianceService, IResourcesService assetService, IUserService userService, ISecureSettingService secureSettingService, IAccountService accountService, ILoadingPageService loadingPageService, IPageDialogService dialogService) : base(navigationService, loadingPageService, accountService, assetService)
        {
            this.Title = "Document and Compliance";
            this._dialogService = dialogService;
            this._userService = userService;
            this._propertyService = propertyService;
            this._documentComplianceService = documentComplianceService;
            // The page depends on the shared selected property; without it the load throws, the
            // lists stay null and the error is shown.
            this.Property = this._propertyService.SelectedProperty;
            this._lanveNoContactInfoService = lanveNoContactInfoService;
            this._secureSettingService = secureSettingService;
            Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", _propertyService?.SelectedProperty?.ContractNumber ?? "", this.Title, this.GetType().Name);


            this.ExecuteLoadPropertyCommand();
        }

        /// <summary>
        /// Each read builds a fresh command object that performs the same logout navigation.
        /// </summary>
        public DelegateCommand LogoutCommand
        {
            get
            {
                return new DelegateCommand(async () => await ExecLogoutCommand());
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        private async Task ExecLogoutCommand()
        {
            // A path starting with "/" replaces the whole navigation stack, so back navigation
            // cannot return here.
            await NavigationService.NavigateAsync("/NavigationPage/LoginPage");
        }
        /// <summary>
        /// Declared async void and started from the constructor, so nothing awaits it and every
        /// failure must be handled in its own catch.
        /// </summary>
        private async void ExecuteLoadPropertyCommand()
        {

            this.IsBusy = true;
            try
            {

                // Materialized once, so both queries below filter the same in-memory list instead
                // of each enumerating the service result.
                var documents = (await _documentComplianceService.GetAllDocuments(Property.ContractNumber)).ToList();
                // Submitted documents are shown newest first.
                this.SubmittedDocuments = (from d in documents where d.DateSubmitted.HasValue orderby d.DateSubmitted descending select d).ToList();
                // Every entry here has no date, so the ordering keeps the service's order.
                this.LackingDocuments = (from d in documents where !d.DateSubmitted.HasValue orderby d.DateSubmitted descending select d).ToList();
              
                // Completeness comes from the property's status text, not from whether the lacking
                // list is empty.
                this.IsCompleteDocument = isComplete(this._property.RequiredDocuments);
                // The colour comes from the flag alone, so any status other than Complete gets the
                // incomplete colour.
                this.DocStatusColor = Helper.GetDocumentStatusColor(this.IsCompleteDocument);
                // The account colour is looked up from the property's account status text.
                this.AccountStatusColor = Helper.GetAccountStatusColor(this.Property.AccountStatus );
                // Fetched last, so any earlier failure leaves the contact info unset.
                this.LANVENOContactInfo = await _lanveNoContactInfoService.GetLANVENOContact();
                // Busy is cleared here only on success; the catch clears it on failure, since
                // there is no finally block.
                this.IsBusy = false;

            }
            catch (Exception ex)
            {

                this.IsBusy = false;
                // Whatever failed, whether the document call, a null property or the contact call,
                // shows only its message text.
                await _dialogService.DisplayAlertAsync(this.Title, ex.Message, "Ok");
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against "Complete"; any other text counts as incomplete.
        /// </summary>
        private bool isComplete(string documentStatus) {
            return documentStatus == DocumentStatuses.Complete;           
        }


        /// <summary>
        /// Holds the status text that isComplete compares against.
        /// </summary>
        private class DocumentStatuses  {
            public const string Complete = "Complete";
            public const string WithLackingReq = "You Have Lacking Requirements";
        }

        
    }
}
