/*
 * Queries inventory units from the API by location codes, by reference or through a paged search,
 * optionally limited to available ones. Each method builds a path and joins it onto
 * Settings.BaseApiUrl with UrlHelper.Combine. It then runs the request inside
 * RunExHandledOperationAsync. As a result, a 401, a failed connection or a cancelled request
 * reaches the caller as UserUnauthorizedException, WebConnectFailureException or
 * RequestTimedOutException.
 */
using System;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services
{
    public class InventoryUnitService : BaseService, IInventoryUnitService
    {
        /// <summary>
        /// A caller-set holder for the chosen unit; none of the methods here read it.
        /// </summary>
        public string SelectedUnit { get; set; }
        public InventoryUnitService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService) { }

        public async Task<IEnumerable<InventoryUnit>> GetAvailableUnits(string projectCode, string phaseBuildingCode, string blockFloorClusterCode)
        {
            return await RunExHandledOperationAsync(async () =>
            {
                // The codes are inserted into the path unescaped, so one containing '/' or '?'
                // points the request at a different route.
                string requestUrl = $"/api/InventoryUnit/{projectCode}/{phaseBuildingCode}/{blockFloorClusterCode}/available";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                // The available-unit lookups and GetUnitInfo read through GetValueOnlyOnSuccess,
                // while GetUnitsByPhaseBuilding and GetUnits use GetValue.
                return response.GetValueOnlyOnSuccess<IEnumerable<InventoryUnit>>();
            });
        }

        public async Task<IEnumerable<InventoryUnit>> GetAvailableUnitsByPhaseBuilding(string projectCode, string phaseBuildingCode)
        {
            return await RunExHandledOperationAsync(async () =>
            {
                string requestUrl = $"/api/InventoryUnit/{projectCode}/{phaseBuildingCode}/available";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                return response.GetValueOnlyOnSuccess<IEnumerable<InventoryUnit>>();
            });
        }

        /// <summary>
        /// offset and pageLength pass straight to the server. searchKey is escaped, so characters
        /// such as &amp; or # reach the server as part of the key.
        /// </summary>
        public async Task<IEnumerable<InventoryUnit>> GetAvailableUnitsWithSearchKey(string searchKey, int offset, int pageLength)
        {
            return await RunExHandledOperationAsync(async () =>
            {
                // A null searchKey is sent as an empty key. With offset 20, pageLength 10 and key
                // A&B the query is offset=20&pageLength=10&searchKey=A%26B.
                var searchInventoryUnitRequest = $"/api/InventoryUnit/search/available?offset={offset}&pageLength={pageLength}&searchKey={Uri.EscapeDataString(searchKey ?? "")}";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, searchInventoryUnitRequest);
                var response = await ApiClient.GetAsync(url);

                return response.GetValueOnlyOnSuccess<IEnumerable<InventoryUnit>>();
            });
        }

        public async Task<InventoryUnit> GetUnitInfo(string referenceObject)
        {
            return await RunExHandledOperationAsync(async () =>
            {
                // referenceObject becomes one path segment and is not escaped.
                string requestUrl = $"/api/InventoryUnit/{referenceObject}";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                return response.GetValueOnlyOnSuccess<InventoryUnit>();
            });
        }

        public async Task<IEnumerable<InventoryUnit>> GetUnitsByPhaseBuilding(string projectCode, string phaseBuildingCode)
        {
            return await RunExHandledOperationAsync(async () =>
            {
                // This path matches GetAvailableUnitsByPhaseBuilding's without the trailing
                // /available segment.
                string requestUrl = $"/api/InventoryUnit/{projectCode}/{phaseBuildingCode}";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                return response.GetValue<IEnumerable<InventoryUnit>>();
            });
        }

        public async Task<IEnumerable<InventoryUnit>> GetUnits(string projectCode, string phaseBuildingCode, string blockFloorClusterCode)
        {
            return await RunExHandledOperationAsync(async () =>
            {
                string requestUrl = $"/api/InventoryUnit/{projectCode}/{phaseBuildingCode}/{blockFloorClusterCode}";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                return response.GetValue<IEnumerable<InventoryUnit>>();
            });
        }
    }
}
