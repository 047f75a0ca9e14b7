/*
 * Starts the Prism application, fills its container with views and services, and opens the login
 * page. On start it initializes settings, asks the account service to fetch the brand theme, then
 * reads that theme back from secure settings. It copies the stored values into a BrandTheme and
 * publishes them as application resources that views look up by key. A false result or a thrown
 * exception anywhere on that path ends in one error alert.
 */
using WelveFen.RALSAVO.Core;
using WelveFen.RALSAVO.MobileSettings.ThemeBased;
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models.Responses;
using Prism;
using Prism.DryIoc;
using Prism.Ioc;
using Prism.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace WelveFen.RALSAVO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : PrismApplication
    {
        readonly IUserService _userService = default;
        /// <summary>
        /// These readonly fields can only be set in the constructor, so start-up always uses the
        /// instances resolved there.
        /// </summary>
        readonly IPageDialogService _dialogService = default;
        readonly IAccountService _accountService = default;
        readonly ISecureSettingService _secureSettingService = default;
        readonly ISettingsService _settingsService = default;
        public App(IPlatformInitializer initializer) : base(initializer)
        {
            // Resolving here relies on the base constructor having already built the container
            // through RegisterTypes; a service missing from those registrations fails construction
            // of the whole app.
            _accountService = Container.Resolve<IAccountService>();
            _settingsService = Container.Resolve<ISettingsService>();
            _secureSettingService = Container.Resolve<ISecureSettingService>();
            _dialogService = Container.Resolve<IPageDialogService>();
        }

        protected override async void OnInitialized()
        {
            InitializeComponent();
            // The leading slash makes this an absolute Prism navigation: it replaces the
            // navigation stack with LoginPage wrapped in a NavigationPage, so both pages must be
            // registered by RegisterViews.
            await NavigationService.NavigateAsync("/NavigationPage/LoginPage");
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterViews();
            containerRegistry.RegisterDeviceServices();
            containerRegistry.RegisterMockServices();
            containerRegistry.RegisterServices();
        }

        protected override void OnStart()
        {

            // Runs on the main thread because ApplyTheme writes to Application resources and the
            // failure alert is shown from here. A failure thrown while the settings or the theme
            // load (for example with no network) counts as not initialized, so it reaches the alert.
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool initialized;
                try
                {
                    initialized = await InitializedSettingsAsync();
                }
                catch (Exception)
                {
                    initialized = false;
                }

                // Handle when your app starts
                if (initialized == false)
                {
                    // Start-up is not retried; the app stays on the login page without the theme
                    // resources.
                    await _dialogService.DisplayAlertAsync("Error Occured", "Something went wrong", "Ok");
                }
            });
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        private async Task<bool> InitializedSettingsAsync()
        {
            // Settings are initialized with the global version before the theme request, which
            // runs after it.
            await _settingsService.InitializeAsync(Global.Settings.Version);

            await _accountService.GetThemedColor();

            var Theme = new BrandTheme();
            // The theme is read back from secure settings rather than taken from the
            // GetThemedColor call above. That call must finish first for the stored value to be
            // current. If nothing is stored (the theme request failed), no theme is applied and
            // start-up reports the failure.
            var themeResponse = await _secureSettingService.GetValueAsync<ThemeResponse>(SecuredItem.AppTheme);
            if (themeResponse == null)
                return false;
            Theme.NavBarBgColor = themeResponse.NavBarBackgroundColor; Theme.NavBarTxtColor = themeResponse.NavBarTxtColor; Theme.NavMenuBottomBgColor = themeResponse.NavMenuBottomBgColor; Theme.PrimaryBtnTxtColor = themeResponse.ButtonTextColor;
            Theme.PrimaryBtnBGColor = themeResponse.ButtonBgColor; Theme.SecondaryBtnTxtColor = themeResponse.SecondBtnTextColor; Theme.SecondaryBtnBGColor = themeResponse.SecondBgColor; Theme.CopyrightMessage = themeResponse.MobileTitle;
            Theme.TitleLabelColor = themeResponse.TitleLabelColor; Theme.BaseLabelTextColor = themeResponse.LabelColor; Theme.BaseTextColor = themeResponse.TextColor; Theme.GradientStart = themeResponse.GradientStart; Theme.GradientEnd = themeResponse.GradientEnd;
            Theme.BaseBgColor = themeResponse.BaseBgColor; Theme.BaseFontColor = themeResponse.FontColor;

            // The theme is never null on this path, so the result depends only on whether adding
            // the resources succeeds.
            return ApplyTheme(Theme);
        }

        /// <summary>
        /// Returns false when adding a resource throws. Entries added before the failing line stay
        /// in the resources, so a failure can leave a partly applied theme.
        /// </summary>
        private bool ApplyTheme(BrandTheme theme)
        {
            bool retVal = false;

            try
            {
                if (theme != null)
                {
                    // ResourceDictionary.Add throws when the key is already present. If this runs
                    // a second time in the same process, it fails at the first key and returns
                    // false.
                    Current.Resources.Add("CopyRightMessage", theme.CopyrightMessage);
                    Current.Resources.Add("TitleLabelColor", Color.FromHex(theme.TitleLabelColor));
                    Current.Resources.Add("BaseFontColor", Color.FromHex(theme.BaseFontColor));
                    Current.Resources.Add("BaseLabelTextColor", Color.FromHex(theme.BaseLabelTextColor));
                    Current.Resources.Add("BaseTextColor", Color.FromHex(theme.BaseTextColor));
                    Current.Resources.Add("BaseBgColor", Color.FromHex(theme.BaseBgColor));
                    // The indexer overwrites instead of adding, so this key never fails as a
                    // duplicate. Points (0,0) to (1,0) make a left-to-right gradient, with
                    // GradientStart at the left edge and GradientEnd at the right.
                    Current.Resources["LGB"] = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0), GradientStops = { new GradientStop { Color = Color.FromHex(theme.GradientStart), Offset = 0 }, new GradientStop { Color = Color.FromHex(theme.GradientEnd), Offset = 1 } } };
                    Current.Resources.Add("PrimaryBtnTextColor", Color.FromHex(theme.PrimaryBtnTxtColor));
                    Current.Resources.Add("PrimaryBtnBGColor", Color.FromHex(theme.PrimaryBtnBGColor));
                    Current.Resources.Add("SecondaryBtnTextColor", Color.FromHex(theme.SecondaryBtnTxtColor));
                    Current.Resources.Add("SecondaryBtnBGColor", Color.FromHex(theme.SecondaryBtnBGColor));
                    Current.Resources.Add("NavBarBgColor", Color.FromHex(theme.NavBarBgColor));
                    Current.Resources.Add("NavBarTxtColor", Color.FromHex(theme.NavBarTxtColor));
                    Current.Resources.Add("NavMenuBottomBgColor", Color.FromHex(theme.NavMenuBottomBgColor));
                }
                retVal = true;
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }
    }
}
