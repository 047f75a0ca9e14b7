/*
 * Keeps environment settings in Akavache's in-memory cache. InitializeAsync waits, then stores a
 * fixed environment's API URL and version along with whether that version matches the caller's,
 * and the properties read those keys back. Each getter blocks on Wait() and reads the cache again,
 * so reading a key before InitializeAsync has stored it throws rather than returning null, and
 * ClearStorage puts the service back in that state. Nothing survives a restart.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using Akavache;
using System.Threading.Tasks;
using System;
using System.Reactive.Linq;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockSettingsService : ISettingsService
    {
        private ISecureBlobCache _settingStorage { get; }

        public string BaseApiUrl => _settingStorage.GetObject<string>("__baseUrl").Wait();

        public string Env => throw new NotImplementedException();

        public string WebBrand => _settingStorage.GetObject<string>("__webBrand").Wait();

        public string WebSenderSms => _settingStorage.GetObject<string>("__webSenderSms").Wait();

        public string WebSenderEmail => _settingStorage.GetObject<string>("__webSenderEmail").Wait();

        public string Version => _settingStorage.GetObject<string>("__version").Wait();

        /// <summary>
        /// Holds true only when the stored version matches the version passed to InitializeAsync,
        /// ignoring case. For example, "ralsavo-1.0" matches "RALSAVO-1.0".
        /// </summary>
        public bool IsAppUpToDate => _settingStorage.GetObject<bool>("__isAppUpToDate").Wait();

        public string RalsavoWebUrl => _settingStorage.GetObject<string>("__ralsavoWebUrl").Wait();

        public MockSettingsService()
        {
            BlobCache.ApplicationName = "RALSAVO";
            _settingStorage = BlobCache.InMemory;
        }

        public async Task InitializeAsync(string version)
        {
            // The five-second delay runs before any write, so a property read during it finds no
            // keys.
            await Task.Delay(5000);
            EnvironmentDto model = new EnvironmentDto()
            {
                Id = 0,
                Type = "ENV",
                Version = "RALSAVO-1.0",
                AppHostUrl = "https://uat-ralsavo-api.example/",
                AppUploadUrl = "http://localhost:49606/API/UploadImage?callback=?",
                GeoIpApi = "https://uat-kioskpayment.example/qa/api/geoip/myip"
            };

            if (model != null)
            {
                await _settingStorage.InsertObject<string>("__baseUrl", model.AppHostUrl);
                await _settingStorage.InsertObject<string>("__version", model.Version);
                await _settingStorage.InsertObject<string>("__targetEnv", model.SubType);
                // The version argument must not be null, because ToUpper is called on it, and both
                // sides are upper-cased with the current culture.
                await _settingStorage.InsertObject<bool>("__isAppUpToDate", model.Version.ToUpper() == version.ToUpper());
            }
        }
        public async Task ClearStorage()
        {
            await _settingStorage.InvalidateAll();
        }
    }
}
