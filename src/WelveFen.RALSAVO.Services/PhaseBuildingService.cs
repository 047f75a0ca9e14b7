/*
 * Fetches the phase buildings of one project from the remote API. Each method joins
 * `Settings.BaseApiUrl` with an endpoint path, sends a GET through the inherited `ApiClient` and
 * converts the result to a list of `PhaseBuilding`. The two endpoints convert their results
 * differently: `GetAsync` uses `GetValue`, while `GetWithAvailableUnitsAsync` uses
 * `GetValueOnlyOnSuccess`. Exceptions from building the URL, sending the request or converting the
 * result reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Responses;

namespace WelveFen.RALSAVO.Services
{
    public class PhaseBuildingService : BaseService, IPhaseBuildingService
    {
        public PhaseBuildingService(ISecureSettingService secureSettingService, ISettingsService settingsService)
            : base(secureSettingService, settingsService)
        {
        }

        public async Task<IEnumerable<PhaseBuilding>> GetAsync(string projectCode)
        {
            try
            {
                var url = UrlHelper.Combine(Settings.BaseApiUrl, $"/api/phasebuilding/byproject/{projectCode}");

                var apiResult = await ApiClient.GetAsync(url);

                return apiResult.GetValue<IEnumerable<PhaseBuilding>>();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public async Task<IEnumerable<PhaseBuilding>> GetWithAvailableUnitsAsync(string projectCode)
        {
            try
            {
                // Same project path as `GetAsync`, with a suffix that restricts the list to
                // buildings that have available units.
                var url = UrlHelper.Combine(Settings.BaseApiUrl, $"/api/phasebuilding/byproject/{projectCode}/withavailableunits");

                var apiResult = await ApiClient.GetAsync(url);

                return apiResult.GetValueOnlyOnSuccess<IEnumerable<PhaseBuilding>>();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
