/*
 * Reads block/floor/cluster records for one project and phase building from the API, either from
 * the base path or from its withavailableunits sub-path.
 */
using System;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services
{
    public class BlockFloorClusterService : BaseService, IBlockFloorClusterService
    {
        public BlockFloorClusterService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService) { }

        /// <summary>
        /// Unlike InventoryUnitService, these calls do not go through RunExHandledOperationAsync.
        /// An unauthorized, offline or timed-out request therefore reaches the caller as whatever
        /// ApiClient raised; the catch only rethrows.
        /// </summary>
        public async Task<IEnumerable<BlockFloorCluster>> GetAsync(string projectCode, string phaseBuildingCode)
        {
            try
            {
                // Both codes go into the path unescaped, so a code containing '/' or '?' changes
                // which route is called.
                string requestUrl = $"/api/blockfloorcluster/byphasebuilding/{projectCode}/{phaseBuildingCode}";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                return response.GetValue<IEnumerable<BlockFloorCluster>>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<IEnumerable<BlockFloorCluster>> GetWithAvailableUnitsAsync(string projectCode, string phaseBuildingCode)
        {
            try
            {
                string requestUrl = $"/api/blockfloorcluster/byphasebuilding/{projectCode}/{phaseBuildingCode}/withavailableunits";

                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                // This variant reads the body through GetValueOnlyOnSuccess, where GetAsync uses
                // GetValue.
                return response.GetValueOnlyOnSuccess<IEnumerable<BlockFloorCluster>>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
