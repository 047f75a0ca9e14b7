/*
 * Builds the address of the loading animation from the configured assets folder and the API base
 * address, and exposes it as Loading for binding.
 */
using System;
using System.Runtime.CompilerServices;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Settings;
using Prism.Navigation;
using WelveFen.RALSAVO.ViewServices;

namespace WelveFen.RALSAVO.ViewModels
{
    public class LoadingPageViewModel : BaseViewModel
    {
        private ISecureSettingService _secureSettingService;
        private ISettingsService _settingsService;

        public LoadingPageViewModel(INavigationService navigationService, ILoadingPageService loadingPageService, ISettingsService settingsService,
           ISecureSettingService secureSettingService) : base(navigationService, loadingPageService)
        {
            _secureSettingService = secureSettingService;
            _settingsService = settingsService;
        }
        private string _Loading;
        public string Loading
        {
            get => _Loading;
            set => SetProperty(ref _Loading, value);
        }

        public void LoadingAnimation()
        {
            try { 
                // The value under this settings key names the asset folder. For folder X, Loading
                // becomes BaseApiUrl followed by "Asset/image?filename=X/Loading/loading.gif".
                // BaseApiUrl is joined directly, with no separator added.
                string AssetsPath = AppSettingsManager.Settings["WebSettings:Key"];
                string url = $"Asset/image?filename={AssetsPath + "/Loading/loading.gif"}";
                Loading = _settingsService.BaseApiUrl + url;
            }
            catch (Exception x)
            {
                throw x;
            }
        }
    }
}
