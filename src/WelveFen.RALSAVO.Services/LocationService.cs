/*
 * Reads the list of locations from the API, either from /api/location or from its
 * withavailableunits sub-path. The body is deserialized straight into Location objects, with no
 * Response envelope.
 */
using System;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services
{
    public class LocationService : BaseService, ILocationService
    {
        public LocationService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService) { }

        /// <summary>
        /// These calls bypass RunExHandledOperationAsync, so exceptions from ApiClient reach the
        /// caller unmapped; the catch only rethrows.
        /// </summary>
        public async Task<IEnumerable<Location>> GetAsync()
        {
            try
            {
                string requestUrl = $"/api/location";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                return response.GetValue<IEnumerable<Location>>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<IEnumerable<Location>> GetWithAvailableUnitsAsync()
        {
            try
            {
                string requestUrl = $"/api/location/withavailableunits";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                // Both methods read the body with GetValue, and neither checks the status code
                // first.
                return response.GetValue<IEnumerable<Location>>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
