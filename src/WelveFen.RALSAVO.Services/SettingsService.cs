/*
 * Fetches environment settings for a given app version from a remote configuration API, keeps them
 * in Akavache's in-memory cache and exposes each one as a synchronous property. InitializeAsync
 * must run first: it obtains a bearer token, requests the configuration and writes the values that
 * the properties read back by key. When the configuration cannot be used, the app is marked as not
 * up to date. Connection and authorization errors are mapped to the service's own exceptions.
 * ClearStorage wipes everything, so the properties have no stored values until InitializeAsync
 * runs again.
 */
using System;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;

using Akavache;

using WelveFen.RALSAVO.Services.Exceptions;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Settings;

namespace WelveFen.RALSAVO.Services
{
    public class SettingsService : ISettingsService
    {
        public string BaseApiUrl
        {
            // Each getter blocks the calling thread on the cache observable through Wait. This key
            // is written only when InitializeAsync gets a configuration with a non-null Version.
            get { return _settingStorage.GetObject<string>("__baseUrl").Wait(); }
        }

        public string Version
        {
            get { return _settingStorage.GetObject<string>("__version").Wait(); }
        }

        public string Env
        {
            get { return _settingStorage.GetObject<string>("__targetEnv").Wait(); }
        }

        public string RalsavoWebUrl
        {
            get { return _settingStorage.GetObject<string>("__ralsavoWebUrl").Wait(); }
        }

        public bool IsAppUpToDate
        {
            // Unlike the other keys, this flag is written on every path of InitializeAsync that
            // does not throw, so after a completed initialization it always has a value.
            get { return _settingStorage.GetObject<bool>("__isAppUpToDate").Wait(); }
        }

        public string WebBrand
        {
            get { return _settingStorage.GetObject<string>("__webBrand").Wait(); }
        }

        public string WebSenderSms
        {
            get { return _settingStorage.GetObject<string>("__webSenderSms").Wait(); }
        }

        public string WebSenderEmail
        {
            get { return _settingStorage.GetObject<string>("__webSenderEmail").Wait(); }
        }

        /// <summary>
        /// BlobCache.InMemory is a static shared cache, so every SettingsService instance reads and
        /// writes the same keys, and nothing survives the process ending.
        /// </summary>
        private Akavache.ISecureBlobCache _settingStorage { get; }


        public SettingsService()
        {
            Akavache.BlobCache.ApplicationName = "RALSAVO";
            _settingStorage = Akavache.BlobCache.InMemory;
        }

        public async Task InitializeAsync(string version)
        {
            try
            {
                var username = AppSettingsManager.Settings["MobileVersionAPI:Username"];
                var password = AppSettingsManager.Settings["MobileVersionAPI:Password"];
                // The credentials travel in the token URL's query string, and the POST body is an
                // empty object. The configured base URL must end with a slash, because both this
                // URL and getUrl join it by plain concatenation.
                var tokenUrl = $"{AppSettingsManager.Settings["MobileVersionAPI:BaseUrl"]}token?username={username}&password={password}";
                var getUrl = string.Concat(AppSettingsManager.Settings["MobileVersionAPI:BaseUrl"], $"api/v1/Mobile/Config/Version/{version}");
                var api = new ApiClient();

                api.DisableThrowErrorWhenUnauthorized();

                var postRespone = await api.PostAsync(tokenUrl, new { });

                if (postRespone.IsSuccessStatusCode)
                {
                    // The token response is read as a bare string and sent as a Bearer header on
                    // the following GET.
                    var token = postRespone.GetValueOnlyOnSuccess<string>();

                    api.AuthTokenType = "Bearer";
                    api.AuthToken = token;

                    var response = await api.GetAsync(getUrl);

                    var setting = response.GetValueOnlyOnSuccess<EnvironmentDto>();

                    // A missing configuration, or one without a Version, stores only the false
                    // up-to-date flag and returns, leaving the URL, version and environment keys
                    // unset.
                    if (setting == null)
                    {
                        await _settingStorage.InsertObject<bool>("__isAppUpToDate", false);
                        return;
                    }

                    if (setting.Version == null)
                    {
                        await _settingStorage.InsertObject<bool>("__isAppUpToDate", false);
                        return;
                    }

                    await _settingStorage.InsertObject<string>("__baseUrl", setting.AppHostUrl);
                    await _settingStorage.InsertObject<string>("__ralsavoWebUrl", setting.RalsavoWebUrl);
                    await _settingStorage.InsertObject<string>("__version", setting.Version);
                    await _settingStorage.InsertObject<string>("__targetEnv", setting.SubType);
                    // Versions are compared case-insensitively through ToUpper, so a server
                    // "1.4.0-RC" and an app "1.4.0-rc" count as up to date. A null version
                    // argument throws here, after the other four keys are already stored.
                    await _settingStorage.InsertObject<bool>("__isAppUpToDate", setting.Version.ToUpper() == version.ToUpper());

                }
                else
                {
                    await _settingStorage.InsertObject<bool>("__isAppUpToDate", false);
                }

            }
            catch (ApiClientException apiEx)
            {
                // A 401 from the API client becomes UserUnauthorizedException for callers; any
                // other API error is rethrown as it is.
                if (apiEx.HttpCode == HttpStatusCode.Unauthorized)
                {
                    throw new UserUnauthorizedException();
                }
                else
                {
                    throw apiEx;
                }
            }
            catch (WebException webEx)
            {
                // Only a connect failure is wrapped, keeping the original as the inner exception;
                // any other web error propagates.
                if (webEx.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new WebConnectFailureException("Cannot connect to internet", webEx);
                }
                else
                {
                    throw webEx;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task ClearStorage()
        {
            try
            {
                // Empties the shared in-memory cache, after which the property getters have no
                // stored values until InitializeAsync runs again.
                await _settingStorage.InvalidateAll();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
