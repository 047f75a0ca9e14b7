/*
 * Supplies image and icon resources for the app from the API. Login asset URLs are built locally
 * from `Settings.BaseApiUrl` and the `WebSettings:Key` setting. Banners and icon sets are fetched
 * with a fresh `HttpClient` that sends the access token kept in secure storage. Banner and cached
 * icon URLs are rewritten by inserting the web key after the first '='. `LoadIconsAsync` writes
 * the icon set under `SecuredItem.Icons`, and `IconsUrl` reads it back. Banner and themed-icon
 * calls absorb errors and return an empty list or null. `LoadIconsAsync` lets errors reach the
 * caller.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Services.Settings;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WelveFen.RALSAVO.Services
{
    public class ResourcesService : BaseService, IResourcesService
    {
        private ISecureSettingService _secureSettingService;

        /// <summary>
        /// Reads from secure storage on every access, so it reflects the last `LoadIconsAsync` run.
        /// With `SecureSettingService` a missing entry yields null.
        /// </summary>
        public IconsModel IconsUrl
        {
            get
            {
                return _secureSettingService.GetValue<IconsModel>(SecuredItem.Icons);
            }
        }

        public ResourcesService(ISecureSettingService secureSettingService, ISettingsService settingsService)
            : base(secureSettingService, settingsService)
        {
            this._secureSettingService = secureSettingService;
        }

        /// <summary>
        /// Contains no awaits, so it completes synchronously. The URLs are joined by plain
        /// concatenation rather than `UrlHelper.Combine`, which relies on `BaseApiUrl` ending with
        /// '/'. For example, key K gives "&lt;base&gt;Asset/image?filename=K/Resources/logo.png".
        /// </summary>
        public async Task<LoginResourcesModel> GetLoginResoursesAsync()
        {
            string key = AppSettingsManager.Settings["WebSettings:Key"];
            string otpLogoPath = $"Asset/image?filename={key}/Resources/otplogo.png";
            string otpLogoUrl = this.Settings.BaseApiUrl + otpLogoPath;

            string backGroundImgPath = $"Asset/image?filename={key}/Resources/loginbg.jpg";
            string backGroundImgUrl = this.Settings.BaseApiUrl + backGroundImgPath;
            string logoImgPath = $"Asset/image?filename={key}/Resources/logo.png";
            string logoImgUrl = this.Settings.BaseApiUrl + logoImgPath;

            string loadingImgPath = $"Asset/image?filename={key}/Loading/loading.gif";
            string loadingImgUrl = this.Settings.BaseApiUrl + loadingImgPath;

            return new LoginResourcesModel
            { LoginBackGroundUrl = backGroundImgUrl, LoginLogoUrl = logoImgUrl, LoadingGIFurl = loadingImgUrl, OtpLogo = otpLogoUrl };
        }

        /// <summary>
        /// Fetches banners for a user with a direct `HttpClient` call, not `ApiClient`, and
        /// rewrites each image URL with the web key. A non-success status returns an empty list,
        /// and so does any exception.
        /// </summary>
        public async Task<IEnumerable<BannerModel>> GetBannerAsync(string userName)
        {
            List<BannerModel> bannerList = new List<BannerModel>();
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The bearer token is read synchronously from secure storage. If it was never
                    // stored, the header carries a null value.
                    var accessToken = this._secureSettingService.GetValue<string>(SecuredItem.AccessToken);
                    string query = $"/api/v1/Resources/banner?PageNumber={1}&PageSize={ 220 }&Username={ Uri.EscapeDataString(userName) }";
                    string url = UrlHelper.Combine(Settings.BaseApiUrl, query);

                    httpClient.BaseAddress = new Uri(url);
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    // `url` is absolute, so it is used as given. Setting `BaseAddress` to the same
                    // value does not change the request target.
                    HttpResponseMessage _apiResult = await httpClient.GetAsync(url);
                    var result = await _apiResult.Content.ReadAsStringAsync();

                    List<BannerModel> bannersList = new List<BannerModel>();

                    if (_apiResult.IsSuccessStatusCode)
                    {
                        var response = JsonConvert.DeserializeObject<Response<List<BannerModel>>>(result);
                        // A body that deserializes to null, or an envelope whose `Succeeded` is
                        // false, throws. The catch below turns both into an empty list.
                        if (response == null)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources");
                        }
                        if (!response.Succeeded)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources.");
                        }
                        string key = AppSettingsManager.Settings["WebSettings:Key"];
                        foreach (var banner in response.Data)
                        {
                            // `Split('=')` splits at every '=', but only the first two pieces are
                            // joined again. "img?f=a.png" becomes "img?f=K/a.png". A URL with no
                            // '=' makes `strArr[1]` throw, which empties the whole result.
                            var strArr = banner.ImageUrl.Split('=');
                            var imgUrl = strArr[0] + "=" + key + "/" + strArr[1];
                            // Only `Title`, `ImageLink` and the rewritten `ImageUrl` are carried
                            // into the returned banner.
                            BannerModel rewrittenBanner = new BannerModel()
                            { Title = banner.Title, ImageLink = banner.ImageLink, ImageUrl = imgUrl };
                            bannerList.Add(rewrittenBanner);
                        }
                        return bannerList;
                    }
                    return bannersList;
                }
            }
            catch (Exception exc)
            {
                // Every failure, including network errors and malformed data, gives the caller an
                // empty list rather than an exception.
                return new List<BannerModel>();
            }
        }
        /// <summary>
        /// Refreshes the icon set stored under `SecuredItem.Icons`. The old entry is removed before
        /// the request, so after a failed or non-success call no icons remain stored and `IconsUrl`
        /// returns none.
        /// </summary>
        public async Task LoadIconsAsync()
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    await this._secureSettingService.Remove(SecuredItem.Icons);

                    var accessToken = this._secureSettingService.GetValue<string>(SecuredItem.AccessToken);
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, "/api/v1/Resources/icons");

                    httpClient.BaseAddress = new Uri(url);
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    HttpResponseMessage _apiResult = await httpClient.GetAsync(url);
                    var result = await _apiResult.Content.ReadAsStringAsync();

                    if (_apiResult.IsSuccessStatusCode)
                    {
                        var response = JsonConvert.DeserializeObject<Response<IconsModel>>(result);
                        if (response == null)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources");
                        }
                        if (!response.Succeeded)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources.");
                        }
                        // Reflection visits every public property of `IconsModel`. Each value is
                        // turned into a string, split at '=' and written back as a string. This
                        // requires each property to be a writable string holding at least one '='.
                        // A null value or a missing '=' throws, and the exception reaches the
                        // caller.
                        var properties = response.Data.GetType().GetProperties();
                        string key = AppSettingsManager.Settings["WebSettings:Key"];
                        foreach (var prop in properties)
                        {
                            var strArr = prop.GetValue(response.Data).ToString().Split('=');
                            var imgUrl = strArr[0] + "=" + key + "/" + strArr[1];
                            prop.SetValue(response.Data, imgUrl);
                        }
                        // The icons are stored only on a successful, succeeded response. A
                        // non-success status ends the method quietly with nothing stored.
                        await this._secureSettingService.SetValueAsync<IconsModel>(SecuredItem.Icons, response.Data);
                    }
                }
            }
            catch (Exception exc)
            {
                // Unlike the banner and theme methods, failures here are passed on to the caller.
                throw exc;
            }
        }

        /// <summary>
        /// Returns the black icon theme directly. It neither caches the result nor inserts the web
        /// key into its URLs, unlike `LoadIconsAsync`.
        /// </summary>
        public async Task<IconsModel> GetBlackThemedIcon()
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, $"/api/v1/Resources/icons/theme/black");
                    var accessToken = this._secureSettingService.GetValue<string>(SecuredItem.AccessToken);

                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    // Asks for "application/json-patch+json", and the body is then parsed as a
                    // plain `Response` envelope.
                    httpClient.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json-patch+json"));

                    HttpResponseMessage _apiResult = await httpClient.GetAsync(url);
                    var result = await _apiResult.Content.ReadAsStringAsync();

                    if (_apiResult.IsSuccessStatusCode)
                    {
                        var response = JsonConvert.DeserializeObject<Response<IconsModel>>(result);
                        if (response == null)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources");
                        }
                        if (!response.Succeeded)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources.");
                        }
                        return response.Data;
                    }
                    // A non-success status returns null. So does any exception, in the catch
                    // below, so callers must handle a null set.
                    return null;
                }
            }
            catch (Exception exc)
            {
                return null;
            }
        }

        /// <summary>
        /// Same flow as `GetBlackThemedIcon`, against the blue theme endpoint: no caching and no
        /// URL rewriting. A failure of any kind returns null.
        /// </summary>
        public async Task<IconsModel> GetBlueThemedIcon()
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, $"/api/v1/Resources/icons/theme/blue");
                    var accessToken = this._secureSettingService.GetValue<string>(SecuredItem.AccessToken);

                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    httpClient.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json-patch+json"));

                    HttpResponseMessage _apiResult = await httpClient.GetAsync(url);
                    var result = await _apiResult.Content.ReadAsStringAsync();

                    if (_apiResult.IsSuccessStatusCode)
                    {
                        var response = JsonConvert.DeserializeObject<Response<IconsModel>>(result);
                        if (response == null)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources");
                        }
                        if (!response.Succeeded)
                        {
                            throw new ApplicationException("Somethin went wrong while loading resources.");
                        }
                        return response.Data;
                    }
                    return null;
                }
            }
            catch (Exception exc)
            {
                return null;
            }
        }
    }
}
