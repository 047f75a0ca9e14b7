/*
 * Backs the menu screen. The constructor copies the selected unit name, logs a page-open analytics
 * event and wires the property tap command. It then starts a banner load without awaiting it, so
 * the page can appear before any banners arrive. Banners begins as an empty collection and is
 * later replaced as a whole by the loaded list, which notifies the view through SetProperty. A
 * failed load is shown as an alert instead of being thrown.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.ViewServices;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.ViewModels
{
	public class MenuPageViewModel : BaseViewModel
	{
		IInventoryUnitService _unitService;
		readonly IAccountService _accountService;
		readonly IResourcesService _resourcesService;
		IUserService _userService;
		private readonly IPageDialogService _dialogService;
		private readonly ISecureSettingService _secureSettingService;

		private ObservableCollection<BannerModel> _Banners;
		private string _unitName;
		private string _IconLogoutAbsoluteUrl;
		private int _cacheValidity;

		public ObservableCollection<BannerModel> Banners
		{
			get => _Banners;
			set => SetProperty(ref _Banners, value);
		}


		public string UnitName
		{
			get { return _unitName; }
			set { SetProperty(ref _unitName, value); }
		}

		public string IconLogoutAbsoluteUrl
		{
			get { return _IconLogoutAbsoluteUrl; }
			set { SetProperty(ref _IconLogoutAbsoluteUrl, value); }
		}

		public int CacheValidity
		{
			get { return _cacheValidity; }
			set { SetProperty(ref _cacheValidity, value); }
		}

		public DelegateCommand MyPropertyTapCommand { get; private set; }

		public MenuPageViewModel(INavigationService navigationService
			, IInventoryUnitService unitService, IPageDialogService dialogService
			, IResourcesService resourcesService
			, IAccountService accountService
			, ISecureSettingService secureSettingService
			, IUserService userService
			, ILoadingPageService loadingPageService
			) : base(navigationService, loadingPageService, accountService, resourcesService)
		{
			Title = "Menu";
			_unitService = unitService;
			// Read once here, so a later change to the selected unit does not show until a new
			// instance of this view model is built.
			UnitName = _unitService.SelectedUnit;
			_accountService = accountService;
			_resourcesService = resourcesService;
			_userService = userService;

			_secureSettingService = secureSettingService;
			_dialogService = dialogService;
			// An empty collection gives the view something non-null to bind to while LoadBanner is
			// still running.
			Banners = new ObservableCollection<BannerModel>();
			// An empty user name is logged when no user is signed in, and the second argument is
			// always empty on this page.
			Helper.AnalyticsOpenPageLog(_userService.CurrentUser?.UserName ?? "", "", Title, GetType().Name);
			MyPropertyTapCommand = new DelegateCommand(async () => await ExecMyPropertyTapCommand());
			// LoadBanner is async void, so the constructor carries on and CacheValidity is set
			// before any banner has arrived.
			LoadBanner();
			CacheValidity = CacheDayValidity;
		}

		async void LoadBanner()
		{
			try { 
				// Unlike the analytics call, CurrentUser is dereferenced directly here, so a
				// missing user throws and ends in the alert below.
				var banners = await _resourcesService.GetBannerAsync(_userService.CurrentUser.UserName);
				// Assigning a new collection, instead of adding to the existing one, raises a
				// single property change for the whole list.
				Banners = new ObservableCollection<BannerModel>(banners);
			}
			catch (Exception ex)
			{
				await _dialogService.DisplayAlertAsync("Main Page", "Something went wrong while loading banner." + ex.Message, "Ok");
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
		}

		private async Task ExecMyPropertyTapCommand()
		{
			// A relative name pushes the page onto the current navigation stack, so going back
			// returns to the menu.
			await NavigationService.NavigateAsync("BuyerPropertyPage");
		}

	}
}
